/*
 * Runs the built service under mono-service inside a per-test temp folder that holds its registry
 * values and event log, and checks the entries it writes. Each test first calls Start, which
 * writes the SCS values and launches the service. Start returns only after the service's start
 * entry appears, and it takes the service's pid from the mono-service lock file. Signal and
 * WaitForEntry then drive and watch the service. Dispose kills the service and any copy of the
 * program, then deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace StartControlSync.Tests {
/// <summary>
/// Runs the built service under mono-service as the README does, with its own registry and event log folder.
/// </summary>
public class ServiceTests : IDisposable
{
	static readonly string Exe = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../src/bin/Debug/net48/StartControlSync.exe"));
	readonly string dir = Directory.CreateTempSubdirectory("scs").FullName;
	/// <summary>
	/// A name of "scs" plus eight GUID hex digits makes GetProcessesByName match only this test's
	/// copy of yes.
	/// </summary>
	readonly string process = "scs" + Guid.NewGuid().ToString("N").Substring(0, 8);
	Process service;

	/// <summary>
	/// Writes the SCS values, PROGRAM being a copy of yes under a unique name, and starts the service.
	/// </summary>
	void Start(int timer)
	{
		// The key path mirrors the registry layout under the folder that MONO_REGISTRY_PATH points
		// to.
		var key = Directory.CreateDirectory(Path.Combine(dir, "reg/LocalMachine/software/wow6432node/scs")).FullName;
		File.WriteAllText(Path.Combine(key, "values.xml"), "<values><value name=\"PROCESS\" type=\"string\">" + process + "</value><value name=\"PROGRAM\" type=\"string\">" + Path.Combine(dir, process) + "</value><value name=\"TIMER\" type=\"string\">" + timer + "</value></values>");
		File.Copy("/usr/bin/yes", Path.Combine(dir, process));
		var start = new ProcessStartInfo("mono-service", "-l:" + Path.Combine(dir, "lock") + " " + Exe);
		start.Environment["MONO_REGISTRY_PATH"] = Path.Combine(dir, "reg");
		start.Environment["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(dir, "log");
		// Only the launcher is waited for; the service keeps running, so its start is confirmed by
		// the log entry below.
		Process.Start(start).WaitForExit();
		// The two spaces before the timer are part of the exact start entry text.
		WaitForEntry("StartControlSync In Start 64 " + process + " - " + Path.Combine(dir, process) + " -  " + timer);
		service = Process.GetProcessById(int.Parse(File.ReadAllText(Path.Combine(dir, "lock"))));
	}

	static string Run(string file, string args, string workingDirectory)
	{
		var run = new ProcessStartInfo(file, args) { WorkingDirectory = workingDirectory, RedirectStandardOutput = true };
		using var p = Process.Start(run);
		var output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		Assert.Equal(0, p.ExitCode);
		return output;
	}

	void Signal(string signal)
	{
		// mono-service catches SIGTERM, SIGUSR1 and SIGUSR2 only once OnStart has returned
		while ((Convert.ToUInt64(File.ReadLines("/proc/" + service.Id + "/status").First(l => l.StartsWith("SigCgt:")).Substring(7).Trim(), 16) & 0x4000) == 0)
			Thread.Sleep(100);
		Run("kill", "-" + signal + " " + service.Id, dir);
	}

	/// <summary>
	/// Waits for an entry of StartControlSyncLog that holds message, and gives its number.
	/// </summary>
	int WaitForEntry(string message)
	{
		var log = Path.Combine(dir, "log/StartControlSyncLog");
		for (var waited = 0; waited < 300; waited++) {
			// A file matches only when message is its last line; file names are entry numbers, so
			// Min gives the earliest match. The loop polls 300 times at 100 ms, about 30 s.
			var found = Directory.Exists(log) ? Directory.GetFiles(log, "*.log").Where(f => File.ReadAllText(f).TrimEnd().EndsWith("\n" + message)).Select(f => int.Parse(Path.GetFileNameWithoutExtension(f))).ToList() : new();
			if (found.Count > 0)
				return found.Min();
			Thread.Sleep(100);
		}
		throw new Xunit.Sdk.XunitException("No entry: " + message);
	}

	[Fact]
	public void WatchdogStartsMissingProgramThenLogsItRunning()
	{
		Start(1);
		var notRunning = WaitForEntry("Process " + process + " Not Running");
		// A higher entry number means Running was logged after Not Running.
		Assert.True(WaitForEntry("Process " + process + " Running") > notRunning);
		Assert.Single(Process.GetProcessesByName(process));
	}

	[Fact]
	public void StopLogsStop()
	{
		Start(60);
		Signal("TERM");
		WaitForEntry("StartControlSync In Stop.");
		// The service must exit within 10 s of SIGTERM.
		Assert.True(service.WaitForExit(10000));
	}

	[Fact]
	public void PauseThenContinueLogsRunning()
	{
		Start(60);
		Signal("USR1");
		// mono-service misses a continue that comes before it has paused
		Thread.Sleep(1000);
		Signal("USR2");
		WaitForEntry("StartControlSync Running.");
	}

	[Fact]
	public void InstallutilRunsProjectInstaller()
	{
		// Run also fails the test unless installutil exits with code 0.
		Assert.Contains("OnCommitted", Run("mono", "/usr/lib/mono/4.5/installutil.exe StartControlSync.exe", Path.GetDirectoryName(Exe)));
		Assert.Contains("OnAfterUninstall", Run("mono", "/usr/lib/mono/4.5/installutil.exe /u StartControlSync.exe", Path.GetDirectoryName(Exe)));
	}

	public void Dispose()
	{
		service?.Kill();
		foreach (var p in Process.GetProcessesByName(process))
			p.Kill();
		Directory.Delete(dir, true);
	}
}
}
