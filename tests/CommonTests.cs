using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;
using Microsoft.CSharp;
using Xunit;
using static BrareMex.DirectoryService.Tests.Ui;

namespace BrareMex.DirectoryService.Tests
{
	public class CommonTests
	{
		private static string TempFile(string extension)
		{
			return Path.Combine(Path.GetTempPath(), "common-test-" + Guid.NewGuid().ToString("N") + extension);
		}

		[Fact]
		public void ImportedFileBecomesTheConfigurationWithAllItsValues()
		{
			string other = TempFile(".config");
			try
			{
				MainConfigurationData exported = new MainConfigurationData();
				exported.CreateUserInterfaceConfig().LastNode = "Sources";
				exported.LogFile = "/tmp/imported.log";
				exported.HardwareItems.Add(new ConfigHardwareItem { DisplayName = "Gate", Address = "10.0.0.9", Password = "p<w>&d", Description = "hall", BoxID = "g1" });
				ConfigScheduleItem schedule = new ConfigScheduleItem { DisplayName = "Monthly", ScheduleType = ScheduleType.ScheduleTypeMonthly, WeekDay = 14, Enable = 0, ScheduleId = "m1", Description = "mid" };
				schedule.HardwareLinks.Add("g1");
				exported.ScheduleItems.Add(schedule);
				exported.PluginItems.Add(new ConfigPluginItem { DisplayName = "TXT", XmlData = "<TXT><Path>a b</Path></TXT>" });
				exported.Save(other);

				// The import of the configuration tool: load the other file, save it as the configuration.
				MainConfigurationData import = new MainConfigurationData();
				import.Load(other);
				import.Save();

				MainConfigurationData loaded = new MainConfigurationData();
				loaded.Load();
				Assert.Equal("Sources", loaded.UserInterface.LastNode);
				Assert.Equal("/tmp/imported.log", loaded.LogFile);
				ConfigHardwareItem box = loaded.GetHardwareItem("g1");
				Assert.Equal(new[] { "Gate", "10.0.0.9", "p<w>&d", "hall" }, new[] { box.DisplayName, box.Address, box.Password, box.Description });
				ConfigScheduleItem back = loaded.GetScheduleItem("m1");
				Assert.Equal(ScheduleType.ScheduleTypeMonthly, back.ScheduleType);
				Assert.Equal(new[] { 14, 0 }, new[] { back.WeekDay, back.Enable });
				Assert.Equal("g1", back.HardwareLinks[0]);
				Assert.Equal("<TXT><Path>a b</Path></TXT>", loaded.GetPluginItem("TXT").XmlData);
			}
			finally
			{
				File.Delete(other);
			}
		}

		[Fact]
		public void PasswordThatWasNeverEncodedIsRefusedAndLoadsAsStored()
		{
			CSVarCrypt crypt = new CSVarCrypt();
			Assert.Throws<FormatException>(() => crypt.Decode("admin123", true));
			Assert.Throws<FormatException>(() => crypt.Decode("plain text", true));

			string file = TempFile(".config");
			try
			{
				File.WriteAllText(file, "<Document><HardwareConfiguration><HardwareDevices><HardwareDevice>"
					+ "<Name>Old</Name><Password>admin123</Password><UniqueID>o1</UniqueID>"
					+ "</HardwareDevice></HardwareDevices></HardwareConfiguration></Document>");
				MainConfigurationData data = new MainConfigurationData();
				data.Load(file);
				Assert.Equal("admin123", data.GetHardwareItem("o1").Password);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ScheduleIsDueOnlyAtItsTime()
		{
			// All checks must fall into one minute of DateTime.Now.
			if (DateTime.Now.Second > 50)
				System.Threading.Thread.Sleep((61 - DateTime.Now.Second) * 1000);
			DateTime now = DateTime.Now;

			MainConfigurationData data = new MainConfigurationData();
			Func<ScheduleType, int, int, DateTime, bool> due = (type, minutes, weekday, time) =>
			{
				ConfigScheduleItem item = new ConfigScheduleItem { ScheduleType = type, MinuteInterval = minutes, WeekDay = weekday, Time = time, ScheduleId = "due" };
				data.ScheduleItems.Clear();
				data.ScheduleItems.Add(item);
				return data.MustExecuteScheduleItem("due", now.AddMinutes(-30), null);
			};
			int day = (int)now.DayOfWeek;

			Assert.True(due(ScheduleType.ScheduleTypeMinute, 15, 0, now));
			Assert.False(due(ScheduleType.ScheduleTypeMinute, 7, 0, now));
			Assert.True(due(ScheduleType.ScheduleTypeHourly, now.Minute, 0, now));
			Assert.False(due(ScheduleType.ScheduleTypeHourly, (now.Minute + 1) % 60, 0, now));
			Assert.True(due(ScheduleType.ScheduleTypeDaily, 0, 0, now.AddDays(-3)));
			Assert.False(due(ScheduleType.ScheduleTypeDaily, 0, 0, now.AddHours(1)));
			Assert.True(due(ScheduleType.ScheduleTypeWeekly, 0, day, now));
			Assert.False(due(ScheduleType.ScheduleTypeWeekly, 0, (day + 1) % 7, now));
			Assert.False(due(ScheduleType.ScheduleTypeWeekly, 0, day, now.AddMinutes(1)));
			Assert.True(due(ScheduleType.ScheduleTypeMonthly, 0, now.Day - 1, now));
			Assert.False(due(ScheduleType.ScheduleTypeMonthly, 0, now.Day, now));
			Assert.False(data.MustExecuteScheduleItem("unknown", now, null));
		}

		private static string BuildLibrary(string name, string source)
		{
			string path = Path.Combine(Application.StartupPath, name + ".dll");
			CompilerParameters options = new CompilerParameters { OutputAssembly = path, GenerateInMemory = false };
			CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
			Assert.False(results.Errors.HasErrors, results.Errors.Count > 0 ? results.Errors[0].ToString() : "");
			return path;
		}

		[Fact]
		public void PluginDiscoveryTakesOnlySourcePluginsOfTheStartupFolder()
		{
			string id = Guid.NewGuid().ToString("N");
			string plugin = BuildLibrary("TestPlugin" + id, "namespace BrareMex.DirectoryService.Configuration { public class DLLInformation {"
				+ " public static bool IsSourcePlugin() { return true; }"
				+ " public static string GetLocalizedDisplayname() { return \"Test source\"; } } }");
			string other = BuildLibrary("TestLibrary" + id, "namespace Other { public class DLLInformation { public static bool IsSourcePlugin() { return true; } } }");
			try
			{
				OmServicePlugin found = null;
				foreach (OmServicePlugin p in PluginInformation.RetrievePlugins(new CsLog("")))
				{
					Assert.NotEqual(other, p.Path);
					if (p.Path == plugin)
						found = p;
				}
				Assert.NotNull(found);
				Assert.Equal("Test source", found.PluginName);
			}
			finally
			{
				File.Delete(plugin);
				File.Delete(other);
			}
		}

		[Fact]
		public void LogWritesTimestampedLinesAndNothingWithoutPath()
		{
			string file = TempFile(".log");
			try
			{
				CsLog log = new CsLog(file);
				log.LogString("started");
				log.LogFormat("{0} plugins", 3);
				log.LogFormat("{1} bad format", 3);
				string[] lines = File.ReadAllLines(file);
				Assert.Equal(2, lines.Length);
				Assert.Matches(@"^\[\d\d\.\d\d\.\d{4} \d\d:\d\d:\d\d\.\d{3}\] started$", lines[0]);
				Assert.Matches(@"^\[\d\d\.\d\d\.\d{4} \d\d:\d\d:\d\d\.\d{3}\] 3 plugins$", lines[1]);

				string[] before = Directory.GetFiles(Environment.CurrentDirectory);
				new CsLog("").LogString("nowhere");
				Assert.Equal(before, Directory.GetFiles(Environment.CurrentDirectory));
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void BinaryListHoldsCountThenEachNumberWithItsLength()
		{
			string ascii = TempFile(".txt");
			string lst = TempFile(".lst");
			try
			{
				File.WriteAllText(ascii, " 0301234 \r\n\r\n+4930\n");
				Assert.True(new Blacklist().CreateLST(ascii, lst));
				byte[] expected = { 2, 0, 0, 0, 7, (byte)'0', (byte)'3', (byte)'0', (byte)'1', (byte)'2', (byte)'3', (byte)'4', 5, (byte)'+', (byte)'4', (byte)'9', (byte)'3', (byte)'0' };
				Assert.Equal(expected, File.ReadAllBytes(lst));

				File.WriteAllText(ascii, new string('1', 256));
				Assert.False(new Blacklist().CreateLST(ascii, lst));
				Assert.False(new Blacklist().CreateLST(ascii + ".missing", lst));
			}
			finally
			{
				File.Delete(ascii);
				File.Delete(lst);
			}
		}

		[Fact]
		public void RegexEditorStepsThroughTestDataAndGivesBackItsContent()
		{
			RegularExpressionEditorTestData data = new RegularExpressionEditorTestData();
			data.Add(new RegularExpressionEditorTestDataItem { OptionalDisplayname = "Alice", Value = "030 1234" });
			data.Add(new RegularExpressionEditorTestDataItem { OptionalDisplayname = "Bob", Value = "089 55" });
			RegularExpressionEditor editor = new RegularExpressionEditor(data);
			editor.EnableReplacement(true);
			editor.Content = new RegularExpressionItem { Expression = @"(\d+) (\d+)", Replacement = @"\2" };

			StringBuilder seen = new StringBuilder();
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				timer.Stop();
				try
				{
					InfoTextBox text = F<InfoTextBox>(editor, "m_testtext");
					TextBox result = F<TextBox>(editor, "m_test_replacement");
					Button forward = F<Button>(editor, "m_test_forward");
					Button back = F<Button>(editor, "m_test_backward");
					foreach (Button step in new[] { forward, forward, back, back })
					{
						step.PerformClick();
						seen.AppendFormat("{0}/{1}/{2};", text.Displayname, text.Text, result.Text);
					}
					// An invalid pattern shows the resource text; the menus append their elements.
					TextBox pattern = F<TextBox>(editor, "m_search_pattern");
					pattern.Text = "(";
					seen.Append(F<Label>(editor, "m_label_errortext").Text + ";");
					pattern.Text = "";
					F<ToolStripMenuItem>(editor, "m_menu_pattern_11").PerformClick();
					F<ToolStripMenuItem>(editor, "m_menu_pattern_3").PerformClick();
					F<ToolStripMenuItem>(editor, "m_menu_pattern_9").PerformClick();
					F<ToolStripMenuItem>(editor, "m_menu_pattern_12").PerformClick();
					F<TextBox>(editor, "m_replacement_pattern").Text = "";
					F<ToolStripMenuItem>(editor, "m_menu_replacement_1").PerformClick();
					seen.Append(result.Text);
					// A test text that doesn't match gives an empty result, not the previous one.
					text.Text = "abc";
					seen.AppendFormat(";[{0}]", result.Text);
				}
				finally
				{
					F<Button>(editor, "m_ok").PerformClick();
				}
			};
			timer.Start();

			Assert.Equal(DialogResult.OK, editor.ShowDialog());
			Assert.Equal("Bob/089 55/55;Bob/089 55/55;Alice/030 1234/1234;Alice/030 1234/1234;"
				+ "The search pattern is not a valid regular expression.;030;[]", seen.ToString());
			RegularExpressionItem content = editor.Content;
			Assert.Equal(@"(\d+)", content.Expression);
			Assert.Equal(@"\1", content.Replacement);
			Assert.Equal(RegularExpressionType.RegularExpressionTypeItemSubstitute, content.ExpressionType);

			editor.Content = new RegularExpressionItem { Expression = "^a", Replacement = "" };
			Assert.Equal(RegularExpressionType.RegularExpressionTypeItemMatching, editor.Content.ExpressionType);
			editor.Dispose();

			// A directory search that found nothing gives no test values: the steps do nothing.
			editor = new RegularExpressionEditor(new RegularExpressionEditorTestData());
			editor.Show();
			F<Button>(editor, "m_test_forward").PerformClick();
			F<Button>(editor, "m_test_backward").PerformClick();
			Assert.Equal("", F<InfoTextBox>(editor, "m_testtext").Text);
			editor.Close();
		}
	}
}
