using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using BrareMex.DirectoryService.Configuration.Common;
using Xunit;

namespace BrareMex.DirectoryService.Tests
{
	/// <summary>
	/// The service OMGDIR started by the README's command (mono-service under Xvfb) as a child process,
	/// from a copy of the built bin/ in a temp folder, with its own lock file and a local event log there.
	/// </summary>
	public class ServiceRun : IDisposable
	{
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "omgdir-" + Guid.NewGuid().ToString("N"));
		public string ServiceFolder { get { return Path.Combine(Folder, "bin"); } }
		public string LockFile { get { return Path.Combine(Folder, "OMGDIR.lock"); } }
		private Process m_process;

		public ServiceRun()
		{
			string bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin"));
			Directory.CreateDirectory(ServiceFolder);
			foreach (string file in Directory.GetFiles(bin))
				if (Path.GetFileName(file) != MainConfigurationData.CONFIGURATION_FILE)
					File.Copy(file, Path.Combine(ServiceFolder, Path.GetFileName(file)));
		}

		public void Start()
		{
			ProcessStartInfo info = new ProcessStartInfo("xvfb-run", "-a mono bin/mono-service.exe -d:bin -l:" + LockFile + " OmDirectoryService.exe")
			{ UseShellExecute = false, WorkingDirectory = Folder, RedirectStandardOutput = true, RedirectStandardError = true };
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			info.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(Folder, "eventlog");
			m_process = Process.Start(info);
			m_process.BeginOutputReadLine();
			m_process.BeginErrorReadLine();
		}

		public bool HasExited { get { return m_process.HasExited; } }

		/// <summary>The texts of the event log's entries of one type.</summary>
		public string[] Entries(EventLogEntryType type)
		{
			string log = Path.Combine(Folder, "eventlog");
			if (!Directory.Exists(log))
				return new string[0];
			return Directory.GetFiles(log, "*.log", SearchOption.AllDirectories).Select(File.ReadAllText)
				.Where(text => text.Contains("EntryType: " + (int)type + "\n")).ToArray();
		}

		public bool WaitFor(EventLogEntryType type, string text)
		{
			for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end; Thread.Sleep(200))
				if (Entries(type).Any(entry => entry.Contains(text)))
					return true;
			return false;
		}

		/// <summary>Kills the service's process (its id is in the lock file) and returns how long it took to end.</summary>
		public TimeSpan Stop(string signal = "TERM")
		{
			Stopwatch watch = Stopwatch.StartNew();
			Process.Start("kill", "-" + signal + " " + File.ReadAllText(LockFile).Trim()).WaitForExit();
			m_process.WaitForExit(60000);
			return watch.Elapsed;
		}

		public void Dispose()
		{
			if (m_process != null && !m_process.HasExited)
				Stop("KILL");
			Directory.Delete(Folder, true);
		}
	}

	public class ServiceTests
	{
		private const string NoConfiguration = "There is no configuration for plugin type";

		[Fact]
		public void StartLogsTheStartLoadsThePluginsAndRunsTheirFirstCycle()
		{
			using (ServiceRun service = new ServiceRun())
			{
				service.Start();
				Assert.True(service.WaitFor(EventLogEntryType.Information, "The service has been started."));
				// Without a configuration file each loaded plugin reports its run as an error, while the service runs.
				Assert.True(service.WaitFor(EventLogEntryType.Error, NoConfiguration));
				Assert.False(service.HasExited);
			}
		}

		[Fact]
		public void KillEndsTheCycleThroughOnStopWithinItsWait()
		{
			using (ServiceRun service = new ServiceRun())
			{
				service.Start();
				Assert.True(service.WaitFor(EventLogEntryType.Error, NoConfiguration));
				TimeSpan took = service.Stop();
				Assert.True(service.HasExited);
				// OnStop gives the worker about 20 s before it gives up.
				Assert.True(took < TimeSpan.FromSeconds(10), took.ToString());
				Assert.Single(service.Entries(EventLogEntryType.Information), entry => entry.Contains("The service has been stopped."));
				Assert.False(File.Exists(service.LockFile));
			}
		}
	}
}
