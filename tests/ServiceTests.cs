/*
 * Runs the real service end to end. ServiceRun copies the built bin folder, without its
 * configuration file, into a temp folder, starts it under mono-service inside xvfb-run, and reads
 * the event log the service writes as local files. The test saves a configuration with one TXT,
 * two CSV and one AD list on a schedule due every minute, copies it into the service's folder and
 * starts the service. It then waits for the three uploaded lists and for the error about the
 * missing CSV source, stops the service with TERM, and checks that it ended within ten seconds and
 * removed its lock file. Dispose kills a process still running before it deletes the folder.
 */
extern alias txt;
extern alias csv;
extern alias msad;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;
using Xunit;
using CSV = csv::BrareMex.DirectoryService.Configuration.CSV;
using MSAD = msad::BrareMex.DirectoryService.Configuration.MSAD;
using TXT = txt::BrareMex.DirectoryService.Configuration.TXT;

namespace BrareMex.DirectoryService.Tests
{
	/// <summary>
	/// The service OMGDIR started by the README's command (mono-service under Xvfb) as a child process,
	/// from a copy of the built bin/ in a temp folder, with its own lock file and a local event log there.
	/// </summary>
	public class ServiceRun : IDisposable
	{
		/// <summary>
		/// Unique per run, so several test runs never share a service folder, lock file or event
		/// log.
		/// </summary>
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "omgdir-" + Guid.NewGuid().ToString("N"));
		public string ServiceFolder { get { return Path.Combine(Folder, "bin"); } }
		public string LockFile { get { return Path.Combine(Folder, "OMGDIR.lock"); } }
		private Process m_process;

		public ServiceRun()
		{
			string bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin"));
			Directory.CreateDirectory(ServiceFolder);
			// The configuration file is skipped so the service sees only the one the test copies
			// in later.
			foreach (string file in Directory.GetFiles(bin))
				if (Path.GetFileName(file) != MainConfigurationData.CONFIGURATION_FILE)
					File.Copy(file, Path.Combine(ServiceFolder, Path.GetFileName(file)));
		}

		public void Start()
		{
			// -a lets xvfb-run pick a free display number; -d:bin sets the folder mono-service
			// loads the service from, and -l: places the lock file Stop reads.
			ProcessStartInfo info = new ProcessStartInfo("xvfb-run", "-a mono bin/mono-service.exe -d:bin -l:" + LockFile + " OmDirectoryService.exe")
			{ UseShellExecute = false, WorkingDirectory = Folder, RedirectStandardOutput = true, RedirectStandardError = true };
			// MONO_IOMAP=all makes Mono tolerate differences in path case and separators.
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			info.EnvironmentVariables["MONO_EVENTLOG_TYPE"] = "local:" + Path.Combine(Folder, "eventlog");
			m_process = Process.Start(info);
			// Reading both redirected streams asynchronously keeps the child from blocking on a
			// full pipe.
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
			// Each entry is a .log file; its type is matched on an "EntryType: n" line holding the
			// enum's number, for example 1 for Error and 4 for Information.
			return Directory.GetFiles(log, "*.log", SearchOption.AllDirectories).Select(File.ReadAllText)
				.Where(text => text.Contains("EntryType: " + (int)type + "\n")).ToArray();
		}

		public bool WaitFor(EventLogEntryType type, string text)
		{
			return Ui.WaitFor(() => Entries(type).Any(entry => entry.Contains(text)));
		}

		/// <summary>Kills the service's process (its id is in the lock file) and returns how long it took to end.</summary>
		public TimeSpan Stop(string signal = "TERM")
		{
			Stopwatch watch = Stopwatch.StartNew();
			// The signal goes to the process id from the lock file rather than to m_process, which
			// is the xvfb-run wrapper; the wrapper is then awaited for up to a minute.
			Process.Start("kill", "-" + signal + " " + File.ReadAllText(LockFile).Trim()).WaitForExit();
			m_process.WaitForExit(60000);
			return watch.Elapsed;
		}

		public void Dispose()
		{
			// KILL is sent only while the process is still running, for a test that failed before
			// its own Stop.
			if (m_process != null && !m_process.HasExited)
				Stop("KILL");
			Directory.Delete(Folder, true);
		}
	}

	public class ServiceTests
	{
		[Fact]
		public void StartRunsACycleThatBuildsAndUploadsThePluginsListsAndLogsAPluginErrorAndKillStopsIt()
		{
			using (BoxStandIn box = new BoxStandIn())
			using (AdDirectory ad = new AdDirectory())
			using (ServiceRun service = new ServiceRun())
			{
				string P(string name) => Path.Combine(service.Folder, name);
				File.WriteAllLines(P("numbers.txt"), new[] { "4711", "0815" });
				File.WriteAllLines(P("people.csv"), new[] { "Name;Phone", "Ann;0301234" });

				// As the tool saves it: the box stand-in, a schedule due every minute, one TXT, two CSV (one source missing) and one AD list.
				MainConfigurationData data = new MainConfigurationData();
				data.CreateUserInterfaceConfig().LastNode = "";
				data.HardwareItems.Add(new ConfigHardwareItem { DisplayName = "Box", Address = "127.0.0.1", Password = BoxStandIn.Password, BoxID = "b1" });
				ConfigScheduleItem schedule = new ConfigScheduleItem { DisplayName = "Minutely", ScheduleId = "s1", ScheduleType = ScheduleType.ScheduleTypeMinute, MinuteInterval = 1 };
				schedule.HardwareLinks.Add("b1");
				data.ScheduleItems.Add(schedule);
				TXT.TXTListItemConfig text = new TXT.TXTListItemConfig { ConfigName = "numbers", Guid = "t1", SourcePath = P("numbers.txt"), DestinationPath = P("numbers-list.txt") };
				text.SearchCriteria.Add(new TXT.TXTFilterCriterion { Selection_SimpleTextMatch = "" });
				text.ScheduleItems.Add("s1");
				text.EncodeXml();
				TXT.TXTListItemConfigCollection texts = new TXT.TXTListItemConfigCollection { text };
				data.CreatePluginItem(TXT.SourceTXT.PLUGIN_NAME_TXT).XmlData = texts.GetXmlData();
				CSV.CSVListItemConfigCollection tables = new CSV.CSVListItemConfigCollection();
				foreach (string name in new[] { "people", "missing" })
				{
					CSV.CSVListItemConfig table = new CSV.CSVListItemConfig { ConfigName = name, Guid = name, SourcePath = P(name + ".csv"), DestinationPath = P(name + "-list.txt") };
					// Column 0 holds the name and column 1 the phone, so only Ann's 0301234 is
					// selected; the "missing" list has no source file and fails.
					table.SearchCriteria.Add(new CSV.CSVFilterCriterion { Selection_SourceColumn = 0, Selection_SimpleTextMatch = "Ann", Number_SourceColumn = 1 });
					table.ScheduleItems.Add("s1");
					table.EncodeXml();
					tables.Add(table);
				}
				data.CreatePluginItem(CSV.SourceCSV.PLUGIN_NAME_CSV).XmlData = tables.GetXmlData();
				MSAD.MSADListItemConfig staff = AdTests.StaffList(ad.Dc, service.Folder, "staff", AdDirectory.Password);
				staff.ScheduleItems.Add("s1");
				staff.EncodeXml();
				data.CreatePluginItem(MSAD.SourceMSAD.PLUGIN_NAME_MSAD).XmlData = new MSAD.MSADListItemConfigCollection { staff }.GetXmlData();
				data.Save();
				// Save writes beside the test host, so the file is copied into the folder the
				// service is started from.
				File.Copy(Path.Combine(Application.StartupPath, MainConfigurationData.CONFIGURATION_FILE), Path.Combine(service.ServiceFolder, MainConfigurationData.CONFIGURATION_FILE));

				service.Start();
				Assert.True(service.WaitFor(EventLogEntryType.Information, "The service has been started."));
				string[] lists = { "numbers-list.lst", "people-list.lst", "staff.lst" };
				// Only three LSTs are awaited, because the CSV list with the missing source
				// produces none.
				Assert.True(Ui.WaitFor(() => lists.All(l => File.Exists(Path.Combine(box.Data, l)))));
				foreach (string l in lists)
					Assert.Equal(File.ReadAllBytes(P(l)), File.ReadAllBytes(Path.Combine(box.Data, l)));
				Assert.Equal(new[] { "0301234" }, File.ReadAllLines(P("people-list.txt")));
				// Sorted first, so the check does not depend on the order in which the directory
				// returns its entries.
				Assert.Equal(new[] { "0123410", "0123420", "0123499" }, File.ReadAllLines(P("staff.txt")).OrderBy(n => n));
				Assert.True(service.WaitFor(EventLogEntryType.Error, "List creation"));

				// A kill ends the worker through OnStop, within its wait for the next minute.
				TimeSpan took = service.Stop();
				Assert.True(service.HasExited);
				// The elapsed time is the assert's message, so a failure shows how long the stop
				// took.
				Assert.True(took < TimeSpan.FromSeconds(10), took.ToString());
				Assert.Single(service.Entries(EventLogEntryType.Information), entry => entry.Contains("The service has been stopped."));
				// The lock file is gone only after a clean stop, which is what a TERM is expected
				// to give.
				Assert.False(File.Exists(service.LockFile));
			}
		}
	}
}
