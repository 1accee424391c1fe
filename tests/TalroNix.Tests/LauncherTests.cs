/*
 * Tests a launcher program, located through an assembly metadata entry, by copying it into a
 * temporary folder and running it under Mono with its output captured. One test puts a shell
 * script named TalroNix.exe in a TalroNix subfolder and waits for the file that the script
 * touches. The other runs the launcher in an empty folder and expects an error with a stack trace.
 */
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Versioning;
using Xunit;

namespace TalroNix.Tests;

public class LauncherTests
{
    private static readonly string LauncherPath = typeof(LauncherTests).Assembly
        .GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "Launcher").Value;

    private static string RunLauncherIn(string folder)
    {
        var launcher = Path.Combine(folder, "Launcher.exe");
        File.Copy(LauncherPath, launcher);
        var start = new ProcessStartInfo("mono", launcher) { RedirectStandardOutput = true, RedirectStandardInput = true };
        start.Environment["MONO_IOMAP"] = "all";
        using var process = Process.Start(start);
        // Closing standard input means any read from it gets end of input at once instead of
        // blocking.
        process.StandardInput.Close();
        var output = process.StandardOutput.ReadToEnd();
        // Output is read to the end before waiting, so a full pipe cannot stall the process; the
        // 30 seconds bound a hang.
        Assert.True(process.WaitForExit(30000));
        return output;
    }

    [Fact]
    [UnsupportedOSPlatform("windows")]
    public void StartsTheAppBesideIt()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        var app = Path.Combine(Directory.CreateDirectory(Path.Combine(folder, "TalroNix")).FullName, "TalroNix.exe");
        var mark = Path.Combine(folder, "started");
        File.WriteAllText(app, $"#!/bin/sh\ntouch '{mark}'\n");
        File.SetUnixFileMode(app, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

        var output = RunLauncherIn(folder);

        Assert.DoesNotContain("Can't open app", output);
        Assert.True(SpinWait.SpinUntil(() => File.Exists(mark), 10000));
    }

    [Fact]
    public void PrintsTheErrorWhenTheAppIsMissing()
    {
        var output = RunLauncherIn(Directory.CreateTempSubdirectory().FullName);

        Assert.Contains("Can't open app with error", output);
        Assert.Contains("StackTrace", output);
    }
}
