// Stand-in for the Windows Task Scheduler service, which is not on this machine: tasks are stored as files in Tasks/.
using System;
using System.IO;
using System.Xml;

namespace Microsoft.Win32.TaskScheduler
{
    public enum TaskCreation
    {
        CreateOrUpdate
    }

    public enum TaskLogonType
    {
        InteractiveToken
    }

    public class TaskService : IDisposable
    {
        public TaskFolder RootFolder { get; } = new TaskFolder();

        public void Dispose()
        {
        }
    }

    public class TaskFolder
    {
        public void RegisterTask(string path, string xmlText, TaskCreation createType, string userId, string password, TaskLogonType logonType, string sddl)
        {
            new XmlDocument().LoadXml(xmlText);
            Directory.CreateDirectory("Tasks");
            File.WriteAllText(Path.Combine("Tasks", path), xmlText);
        }
    }
}
