/*
 * Each test seeds registry values into mono's file-backed registry and runs the program. It then
 * clicks through the program's dialogs by window title. Finally it checks two things: whether the
 * stub MsiExec logged a call, and whether the current user's Run value survived.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Xunit;

// Each test starts the built uninstHKS.exe under mono, as the README's start command does, with its
// own HKCU, HKLM and MsiExec log, and answers its dialogs with xdotool on the shared X display.
public class UninstallTests : IDisposable
{
    /// <summary>
    /// Subkey name the program looks up under each Uninstall parent key.
    /// </summary>
    const string App = "持持账务管理系统 4.2.2.3";
    /// <summary>
    /// The 32-bit view's Uninstall key; the plain key is the fallback, as the second test shows.
    /// </summary>
    const string Wow = "SOFTWARE\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall";
    const string Installed = "C:\\Windows\\System32\\MsiExec.exe /X{5E1A6C0B-2D3F-4A7B-9C8D-0E1F2A3B4C5D}";
    /// <summary>
    /// Repository root from assembly metadata; Single throws unless exactly one Root entry exists.
    /// </summary>
    static readonly string Root = typeof(UninstallTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "Root").Value;
    /// <summary>
    /// xUnit creates a new instance per test, so each test gets its own directory.
    /// </summary>
    readonly string dir = Directory.CreateTempSubdirectory("uninstHKS").FullName;
    readonly string runValues, msiLog;

    public UninstallTests()
    {
        foreach (string file in Directory.GetFiles(Path.Combine(Root, "src/bin/Debug/net48")))
            File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
        File.WriteAllText(Path.Combine(dir, "JYHKS.exe"), "");
        // The Run value the program should remove; the file path is kept so RunValueKept can
        // reread it.
        runValues = Seed("home/.mono/registry/CurrentUser", "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", "JYHKS.exe", "C:\\JYHKS\\JYHKS.exe");
        msiLog = Path.Combine(dir, "msiexec.log");
    }

    public void Dispose() => Directory.Delete(dir, true);

    string Seed(string hive, string key, string name, string value)
    {
        // Mono stores each key as nested folders of lower-cased segments holding values.xml, so
        // backslashes become folder separators.
        string folder = Path.Combine(dir, hive, key.Replace('\\', '/').ToLowerInvariant());
        string file = Path.Combine(folder, "values.xml");
        Directory.CreateDirectory(folder);
        File.WriteAllText(file, $"<values><value name=\"{name}\" type=\"string\">{value}</value></values>");
        return file;
    }

    void SeedUninstallKey(string parent, string uninstallPath) => Seed("hklm/LocalMachine", $"{parent}\\{App}", "UninstallPath", uninstallPath);

    static void WaitForExit(Process process, string what)
    {
        bool exited = process.WaitForExit(30000);
        // Kill(true) ends the whole process tree, so a hung run cannot outlive the test.
        if (!exited) process.Kill(true);
        Assert.True(exited, what + " did not exit");
    }

    static string Xdotool(params string[] args)
    {
        var start = new ProcessStartInfo("xdotool") { RedirectStandardOutput = true };
        foreach (string arg in args) start.ArgumentList.Add(arg);
        using var process = Process.Start(start);
        WaitForExit(process, "xdotool " + args[0]);
        return process.StandardOutput.ReadToEnd();
    }

    void Uninstall(params string[] buttons)
    {
        var start = new ProcessStartInfo("mono", Path.Combine(dir, "uninstHKS.exe"));
        // These point mono's current-user and local-machine hives into the test directory, where
        // Seed wrote them, and let Windows-style paths resolve.
        start.Environment["HOME"] = Path.Combine(dir, "home");
        start.Environment["MONO_REGISTRY_PATH"] = Path.Combine(dir, "hklm");
        start.Environment["MONO_IOMAP"] = "all";
        start.Environment["MSIEXEC_LOG"] = msiLog;
        // Stubs come first on PATH, so the program reaches the stub MsiExec, which records its
        // call in MSIEXEC_LOG.
        start.Environment["PATH"] = Path.Combine(Root, "stubs") + ":" + start.Environment["PATH"];
        using var process = Process.Start(start);
        try
        {
            foreach (string button in buttons)
            {
                // --sync blocks until a window titled exactly as the button appears; the anchors
                // stop partial matches, and only the first id is used.
                string window = Xdotool("search", "--sync", "--name", $"^{button}$").Split('\n')[0];
                Xdotool("mousemove", "--window", window, "10", "10", "click", "1");
            }
        }
        finally { WaitForExit(process, "uninstHKS"); }
        Assert.Equal(0, process.ExitCode);
    }

    bool RunValueKept => File.ReadAllText(runValues).Contains("JYHKS.exe");

    /// <summary>
    /// Waits up to 2 s for the stub's log; null means no Windows Installer call happened.
    /// </summary>
    string MsiExecCall => SpinWait.SpinUntil(() => File.Exists(msiLog), 2000) ? File.ReadAllText(msiLog).Trim() : null;

    [Fact]
    public void UninstallStartsWindowsInstallerAndRemovesTheRunValue()
    {
        SeedUninstallKey(Wow, Installed);
        Uninstall("Yes");
        // Expected call: MsiExec with the seeded /X argument plus /qr, without the System32 path.
        Assert.Equal("MsiExec /X{5E1A6C0B-2D3F-4A7B-9C8D-0E1F2A3B4C5D} /qr", MsiExecCall);
        Assert.False(RunValueKept);
    }

    [Fact]
    public void UninstallFallsBackToThePlainUninstallKey()
    {
        SeedUninstallKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall", "C:\\Windows\\System32\\MsiExec.exe /X{0A1B2C3D-4E5F-6071-8293-A4B5C6D7E8F9}");
        Uninstall("Yes");
        Assert.Equal("MsiExec /X{0A1B2C3D-4E5F-6071-8293-A4B5C6D7E8F9} /qr", MsiExecCall);
    }

    // The refusals: each shows its message and starts no Windows Installer.

    [Fact]
    public void RefusesWhileTheMainProgramRuns()
    {
        SeedUninstallKey(Wow, Installed);
        string jyhks = Path.Combine(dir, "JYHKS");
        // A copy of sleep named JYHKS runs for 60 s, so the program finds its main program
        // running.
        File.Copy("/bin/sleep", jyhks);
        using var mainProgram = Process.Start(jyhks, "60");
        try { Uninstall("OK"); }
        finally { mainProgram.Kill(); }
        Assert.Null(MsiExecCall);
        Assert.True(RunValueKept);
    }

    [Fact]
    public void RefusesWhenNoIsAnswered()
    {
        SeedUninstallKey(Wow, Installed);
        Uninstall("No");
        Assert.Null(MsiExecCall);
        Assert.True(RunValueKept);
    }

    [Fact]
    public void RefusesWithoutTheUninstallKey()
    {
        // With no key, Yes still removes the Run value; a second dialog, answered OK, ends the
        // run.
        Uninstall("Yes", "OK");
        Assert.Null(MsiExecCall);
        Assert.False(RunValueKept);
    }

    [Fact]
    public void RefusesAnEmptyUninstallPath()
    {
        SeedUninstallKey(Wow, "");
        Uninstall("Yes", "OK");
        Assert.Null(MsiExecCall);
    }
}
