/*
 * Registers a Windows scheduled task from an XML template in the current directory, then starts
 * SSDAManager.exe only if registration succeeded. SetAutoRun fills the template's placeholder with
 * the executable's full path, and reports failures through the ref message instead of throwing.
 */
using Microsoft.Win32.TaskScheduler;
using System;
using System.Diagnostics;
using System.IO;

namespace SSDATaskManager
{
    class Program
    {
        static void Main(string[] args)
        {
            string errorMessage = null;
            // Both paths depend on the working directory, not on where this program's executable
            // lives.
            bool KeepRun = SetAutoRun("SSDAManager.exe", Environment.CurrentDirectory + "\\SSDAManager.exe", "BRIVERIA SSDA.xml", "SSDAManager", "Briveria SSDA", ref errorMessage);
            if (KeepRun)
            {
                Process.Start(Environment.CurrentDirectory + "\\SSDAManager.exe");
            }
            else
            {
                Console.Error.WriteLine(errorMessage);
            }
        }

        public static bool SetAutoRun(string keyName, string filePath, string taskXMLPath, string keyStr, string taskName, ref string errorMessage)
        {
            bool isSuccessSetReg = false;

            if (File.Exists(Environment.CurrentDirectory + "\\" + taskXMLPath))
            {
                try
                {
                    StreamReader fileContent = new StreamReader(Environment.CurrentDirectory + "\\" + taskXMLPath);
                    String xmlContent = fileContent.ReadToEnd();
                    fileContent.Close();
                    // Every occurrence of the placeholder is replaced in one pass, so text
                    // elsewhere in the template that contains it changes too.
                    xmlContent = xmlContent.Replace(keyStr, filePath);

                    using (TaskService ts = new TaskService())
                    {
                        // CreateOrUpdate overwrites an existing task of the same name; with null
                        // credentials, InteractiveToken runs it as the logged-on user.
                        ts.RootFolder.RegisterTask(taskName, xmlContent, TaskCreation.CreateOrUpdate, null, null, TaskLogonType.InteractiveToken, null);
                    }

                    isSuccessSetReg = true;
                }
                catch (System.Exception ex)
                {
                    // Appending to a null string yields just the appended text, so the first
                    // message needs no initialisation.
                    errorMessage += "RegisterTask get error : " + ex.Message;
                }
            }
            else
            {
                errorMessage += taskXMLPath + " not exist!!";
            }
            return isSuccessSetReg;
        }
    }
}
