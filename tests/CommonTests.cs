/*
 * Tests the shared configuration library one piece at a time: refusing to decode a password that
 * was never encoded, finding plugins in the startup folder, the CsLog writer, the binary LST list
 * built by Blacklist, and the RegularExpressionEditor dialog driven through its controls. Each
 * test that touches the disk uses its own uniquely named temp files from TempFile and deletes them
 * in a finally block, so no two tests share a file. The editor test runs its checks from a
 * WinForms Timer tick because ShowDialog blocks until the dialog closes. The tick ends by clicking
 * OK so that the modal loop returns and the asserts can run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;
using Xunit;
using static BrareMex.DirectoryService.Tests.Ui;

namespace BrareMex.DirectoryService.Tests
{
	public class CommonTests
	{
		private static string TempFile(string extension)
		{
			// The Guid in "N" form is 32 hex digits with no hyphens, so repeated or parallel runs
			// never pick the same name; the extension is appended as given, dot included.
			return Path.Combine(Path.GetTempPath(), "common-test-" + Guid.NewGuid().ToString("N") + extension);
		}

		[Fact]
		public void PasswordThatWasNeverEncodedIsRefusedAndLoadsAsStored()
		{
			CSVarCrypt crypt = new CSVarCrypt();
			// With its second argument true, Decode rejects text that is not in encoded form by
			// throwing FormatException instead of returning it.
			Assert.Throws<FormatException>(() => crypt.Decode("admin123", true));
			Assert.Throws<FormatException>(() => crypt.Decode("plain text", true));

			string file = TempFile(".config");
			try
			{
				File.WriteAllText(file, "<Document><HardwareConfiguration><HardwareDevices><HardwareDevice>"
					+ "<Name>Old</Name><Password>admin123</Password><UniqueID>o1</UniqueID>"
					+ "</HardwareDevice></HardwareDevices></HardwareConfiguration></Document>");
				// Loading must not fail on such a password: the stored text is expected back
				// unchanged rather than the exception seen above.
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
		public void PluginDiscoveryTakesOnlySourcePluginsOfTheStartupFolder()
		{
			// The built TXT plugin, copied where the loader looks, beside the test host's own libraries.
			string plugin = Path.Combine(Application.StartupPath, "BrareMex.DirectoryService.Configuration.TXT.dll");
			// The source is the bin folder two levels above the test host's base directory;
			// overwrite is true so that a copy left by an earlier aborted run does not stop the
			// test.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "bin", Path.GetFileName(plugin)), plugin, true);
			try
			{
				List<string> found = new List<string>();
				// A CsLog with an empty path lets discovery log without creating any file, as the
				// last check of the log test shows.
				foreach (OmServicePlugin p in PluginInformation.RetrievePlugins(new CsLog("")))
				{
					found.Add(p.Path + " " + p.PluginName);
				}
				// Exactly one entry is expected, so none of the host's own libraries in the same
				// folder may be reported; each entry is the plugin's path, a space, then its name.
				Assert.Equal(new[] { plugin + " TXT" }, found);
			}
			finally
			{
				File.Delete(plugin);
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
				// Index 1 with only one argument makes String.Format throw; CsLog is expected to
				// swallow that and write no line, which is why only two lines are counted.
				log.LogFormat("{1} bad format", 3);
				string[] lines = File.ReadAllLines(file);
				Assert.Equal(2, lines.Length);
				// The timestamp is day.month.year hour:minute:second.milliseconds in square
				// brackets, followed by one space and the logged text.
				Assert.Matches(@"^\[\d\d\.\d\d\.\d{4} \d\d:\d\d:\d\d\.\d{3}\] started$", lines[0]);
				Assert.Matches(@"^\[\d\d\.\d\d\.\d{4} \d\d:\d\d:\d\d\.\d{3}\] 3 plugins$", lines[1]);

				// A size limit on a file not written yet still lets the first line create it.
				new CsLog(file + ".limited", 1000).LogString("limited");
				Assert.Single(File.ReadAllLines(file + ".limited"));

				// The file lists of the working folder before and after the call must match,
				// showing that an empty path writes nothing there.
				string[] before = Directory.GetFiles(Environment.CurrentDirectory);
				new CsLog("").LogString("nowhere");
				Assert.Equal(before, Directory.GetFiles(Environment.CurrentDirectory));
			}
			finally
			{
				File.Delete(file);
				File.Delete(file + ".limited");
			}
		}

		[Fact]
		public void BinaryListHoldsCountThenEachNumberWithItsLength()
		{
			string ascii = TempFile(".txt");
			string lst = TempFile(".lst");
			try
			{
				// The input has surrounding spaces, a blank line and mixed CRLF and LF endings;
				// the expected bytes show that values are trimmed and blank lines dropped.
				File.WriteAllText(ascii, " 0301234 \r\n\r\n+4930\n");
				Assert.True(new Blacklist().CreateLST(ascii, lst));
				// Trace: a 4-byte little-endian count (2, 0, 0, 0), then for each number one
				// length byte and its ASCII characters: 7 then "0301234", 5 then "+4930".
				byte[] expected = { 2, 0, 0, 0, 7, (byte)'0', (byte)'3', (byte)'0', (byte)'1', (byte)'2', (byte)'3', (byte)'4', 5, (byte)'+', (byte)'4', (byte)'9', (byte)'3', (byte)'0' };
				Assert.Equal(expected, File.ReadAllBytes(lst));

				// A 256-character number cannot be described by a one-byte length (at most 255),
				// so creation returns false; a missing input file also returns false.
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
			// The two groups split "030 1234" into "030" and "1234", and the replacement \2 keeps
			// the second, so the result shown is "1234".
			editor.Content = new RegularExpressionItem { Expression = @"(\d+) (\d+)", Replacement = @"\2" };

			StringBuilder seen = new StringBuilder();
			// The tick is raised on the UI thread once the dialog's modal loop pumps messages;
			// stopping at the first tick makes the body run only once.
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
					// Expected trace with two items: forward moves to Bob, a second forward stays
					// on Bob as the last item, then back moves to Alice and stays there as the
					// first item.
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
					// Starting from an empty pattern, these four menu clicks build the expression
					// read back later as (\d+); with the replacement cleared, the replacement item
					// gives \1, so "030 1234" yields "030".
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
					// OK is clicked in finally so the dialog closes even if a lookup above throws;
					// ShowDialog then returns and the test fails on its asserts instead of
					// hanging.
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
			// A non-empty replacement makes Content report the substitute type; the check after it
			// shows that an empty replacement reports the matching type.
			Assert.Equal(RegularExpressionType.RegularExpressionTypeItemSubstitute, content.ExpressionType);

			editor.Content = new RegularExpressionItem { Expression = "^a", Replacement = "" };
			Assert.Equal(RegularExpressionType.RegularExpressionTypeItemMatching, editor.Content.ExpressionType);
			editor.Dispose();

			// A directory search that found nothing gives no test values: the steps do nothing.
			editor = new RegularExpressionEditor(new RegularExpressionEditorTestData());
			// Show is modeless and does not block, so the clicks and checks can run right after it
			// without a timer.
			editor.Show();
			F<Button>(editor, "m_test_forward").PerformClick();
			F<Button>(editor, "m_test_backward").PerformClick();
			Assert.Equal("", F<InfoTextBox>(editor, "m_testtext").Text);
			editor.Close();
		}
	}
}
