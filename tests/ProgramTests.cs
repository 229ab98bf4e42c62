using SSDATaskManager;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using Xunit;

public class ProgramTests
{
    public ProgramTests()
    {
        Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
    }

    [Fact]
    public void SetAutoRunRegistersTemplateWithPath()
    {
        File.WriteAllText("t.xml", "<Exec>SSDAManager</Exec>");
        string error = null;
        Assert.True(Program.SetAutoRun("k", "/a/SSDAManager.exe", "t.xml", "SSDAManager", "T", ref error));
        Assert.Equal("<Exec>/a/SSDAManager.exe</Exec>", File.ReadAllText("Tasks/T"));
    }

    [Fact]
    public void SetAutoRunReportsMissingTemplateAndRegistrationError()
    {
        string error = null;
        Assert.False(Program.SetAutoRun("k", "p", "t.xml", "SSDAManager", "T", ref error));
        Assert.Equal("t.xml not exist!!", error);
        File.WriteAllText("t.xml", "<Exec>");
        error = null;
        Assert.False(Program.SetAutoRun("k", "p", "t.xml", "SSDAManager", "T", ref error));
        Assert.StartsWith("RegisterTask get error : ", error);
    }

    [Fact]
    public void MainStartsManagerOnlyAfterRegistration()
    {
        MethodInfo main = typeof(Program).Assembly.EntryPoint;
        main.Invoke(null, new object[] { null });
        Assert.False(Directory.Exists("Tasks"));
        File.WriteAllText("BRIVERIA SSDA.xml", "<Exec>SSDAManager</Exec>");
        var ex = Assert.Throws<TargetInvocationException>(() => main.Invoke(null, new object[] { null }));
        Assert.IsType<Win32Exception>(ex.InnerException);
        Assert.True(File.Exists("Tasks/Briveria SSDA"));
    }
}
