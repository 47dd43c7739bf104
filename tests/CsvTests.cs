/*
 * Tests the CSV source plugin from its tool dialogs through list creation, transfer to a box and
 * scheduled execution. One BoxStandIn fixture is shared by every test in the class; each test
 * instance gets its own temp folder with a fresh people.csv, and the box's Data folder is emptied
 * first, so upload checks see only files written by that test. WriteConfig saves the main
 * configuration that the dialogs, Saved and DLLInformation read back, so it has to run before a
 * dialog is opened or Execute is called. People builds the list whose expected output is
 * PeopleNumbers.
 */
extern alias csv;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;
using csv::BrareMex.DirectoryService.Configuration.CSV;
using Xunit;
using DLLInformation = csv::BrareMex.DirectoryService.Configuration.DLLInformation;
using static BrareMex.DirectoryService.Tests.Ui;

namespace BrareMex.DirectoryService.Tests
{
	/// <summary>
	/// IClassFixture makes xUnit create one BoxStandIn for the whole class and pass it to the
	/// constructor of every test instance.
	/// </summary>
	public class CsvTests : IClassFixture<BoxStandIn>
	{
		private readonly BoxStandIn m_box;
		/// <summary>
		/// xUnit creates a new instance for every test, so this initializer gives each test its own
		/// empty folder.
		/// </summary>
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "csv-" + Guid.NewGuid().ToString("N"));

		public CsvTests(BoxStandIn box)
		{
			m_box = box;
			Directory.CreateDirectory(m_dir);
			// Clearing the box's uploads at the start rather than the end also removes whatever
			// the previous test of the class left behind.
			foreach (string f in Directory.GetFiles(box.Data))
				File.Delete(f);
			// Semicolon-separated with a header row; column 1 (counted from zero) is the
			// department and column 2 the phone, the indexes the criteria below use.
			File.WriteAllLines(P("people.csv"), new[] { "First Name;Dept;Phone", "Ann Lee;Sales;0301234", "Bob;IT;0305678", "Cid;Sales;0309999", "Dan;Sales-East;0401111" });
		}

		private string P(string name) { return Path.Combine(m_dir, name); }

		/// <summary>Writes the configuration file: box b1 on the stand-in, box b2 with a wrong password; schedules s1 (due at the
		/// minute of the start, to b1), s2 (due, to b2), s3 (disabled, to b1), s4 (not due now); and the given CSV lists.</summary>
		private void WriteConfig(params CSVListItemConfig[] configs)
		{
			MainConfigurationData data = new MainConfigurationData();
			data.CreateUserInterfaceConfig().LastNode = "";
			data.HardwareItems.Add(new ConfigHardwareItem { DisplayName = "Box 1", Address = "127.0.0.1", Password = BoxStandIn.Password, BoxID = "b1" });
			data.HardwareItems.Add(new ConfigHardwareItem { DisplayName = "Box 2", Address = "127.0.0.1", Password = "wrong", BoxID = "b2" });
			string[] boxes = { "b1", "b2", "b1" };
			for (int i = 0; i < 3; i++)
			{
				// Enable is 0 only for the third schedule, which makes s3 the disabled one; all
				// three repeat every 60 minutes.
				ConfigScheduleItem s = new ConfigScheduleItem { DisplayName = "S" + (i + 1), ScheduleId = "s" + (i + 1), ScheduleType = ScheduleType.ScheduleTypeMinute, MinuteInterval = 60, Enable = i == 2 ? 0 : 1 };
				s.HardwareLinks.Add(boxes[i]);
				data.ScheduleItems.Add(s);
			}
			// Due twelve hours from now, so a daily run at the current time never finds s4 due.
			data.ScheduleItems.Add(new ConfigScheduleItem { DisplayName = "S4", ScheduleId = "s4", ScheduleType = ScheduleType.ScheduleTypeDaily, Time = DateTime.Now.AddHours(12) });
			CSVListItemConfigCollection col = new CSVListItemConfigCollection();
			// Each config is encoded before it joins the collection, the same order ServiceTests
			// follows for every plugin's lists.
			foreach (CSVListItemConfig c in configs) { c.EncodeXml(); col.Add(c); }
			// All CSV lists are stored together as the XmlData of one plugin item named after the
			// CSV plugin.
			data.CreatePluginItem(SourceCSV.PLUGIN_NAME_CSV).XmlData = col.GetXmlData();
			data.Save();
		}

		/// <summary>A list of people.csv: the phone of IT rows (plain match), then the phones of rows whose department starts with
		/// "Sales", rewritten from 0... to +49... (regex match and replacement).</summary>
		private CSVListItemConfig People(string guid, params string[] schedules)
		{
			CSVListItemConfig c = new CSVListItemConfig { ConfigName = guid, Guid = guid, SourcePath = P("people.csv"), DestinationPath = P(guid + ".txt"), EnableLog = true, LogfilePath = P(guid + ".log") };
			// Plain criterion: rows whose department cell is "IT" give their phone, which with
			// this file is Bob's 0305678.
			c.SearchCriteria.Add(new CSVFilterCriterion { Selection_SourceColumn = 1, Selection_SimpleTextMatch = "IT", Number_SourceColumn = 2 });
			CSVFilterCriterion regex = new CSVFilterCriterion { Selection_SourceColumn = 1, Selection_RegularExpressionEnabled = true, Number_SourceColumn = 2, Number_RegularExpressionEnabled = true };
			regex.Selection_ExpressionItems.Add(new RegularExpressionItem { Expression = "^Sales", Replacement = "" });
			// Example: 0301234 matches with group 1 "301234" and becomes +49301234; since ^Sales
			// also matches "Sales-East", Dan's 0401111 becomes +49401111.
			regex.Number_ExpressionItems.Add(new RegularExpressionItem { Expression = @"^0(\d+)$", Replacement = @"+49\1" });
			c.SearchCriteria.Add(regex);
			foreach (string s in schedules)
				c.ScheduleItems.Add(s);
			return c;
		}

		/// <summary>
		/// The IT number comes first although Bob is not the first data row, so the output is
		/// grouped by criterion, not by row order.
		/// </summary>
		private static readonly string[] PeopleNumbers = { "0305678", "+49301234", "+49309999", "+49401111" };

		private static List<CSVListItemConfig> Saved()
		{
			MainConfigurationData data = new MainConfigurationData();
			data.Load();
			// Loads the saved configuration and rebuilds the CSV collection from its plugin XML,
			// letting tests check what a dialog stored.
			return new CSVListItemConfigCollection(data.GetPluginItem(SourceCSV.PLUGIN_NAME_CSV).XmlData).Cast<CSVListItemConfig>().ToList();
		}

		[Fact]
		public void ToolPageAddsEditsClonesAndRemovesLists()
		{
			WriteConfig();
			// As PluginInformation.RetrievePlugins takes each library of the tool's folder.
			OmServicePlugin plugin = new OmServicePlugin(typeof(SourceCSV).Assembly.Location);
			Assert.IsType<SourceCSV>(plugin.SubDialog);
			Assert.Equal("CSV", plugin.PluginName);
			// After the add, edit, clone and remove steps only the clone is left; the saved
			// collection below confirms it and that the edit reached it.
			Assert.Equal(new[] { "Name (Copy)" }, AddEditCloneRemove(plugin, "csv", "CSVListConfiguration"));
			CSVListItemConfig copy = Saved().Single();
			Assert.Equal(new[] { "Name (Copy)", "edited" }, new[] { copy.ConfigName, copy.Description });
		}

		[Fact]
		public void ListDialogSavesPathsOptionsSchedulesAndTheCriteriaChosenFromTheFileColumns()
		{
			WriteConfig();
			// A closing row without the chosen columns gives the editors an empty test value.
			File.AppendAllLines(P("people.csv"), new[] { "Total" });
			// Clicks forward five times and joins the test text after each click; four data rows
			// plus the closing "Total" row give five entries, the last one empty.
			Func<Form, string> stepToTheEnd = f => string.Join("|", Enumerable.Range(0, 5).Select(i => { C<Button>(f, "m_test_forward").PerformClick(); return C<Control>(f, "m_testtext").Text; }));
			CSVListConfiguration dialog = new CSVListConfiguration(CSVListConfigurationType.CSVListConfigurationTypeAdd, "");
			dialog.Show();
			C<TextBox>(dialog, "m_source_dir").Text = P("people.csv");
			C<TextBox>(dialog, "m_destination_dir").Text = P("out.txt");
			C<CheckBox>(dialog, "m_backup_lst").Checked = true;
			C<TextBox>(dialog, "m_lst_dir").Text = P("backup.lst");
			C<CheckBox>(dialog, "m_add_to_existing").Checked = true;
			// Picking the first entry of the schedule list is what stores s1 as the list's only
			// schedule.
			Drive(() => Tool(dialog, "m_schedule_toolbar", "m_add_schedule").PerformClick(), Ok("ScheduleSelector", f => C<ListView>(f, "m_list").Items[0].Selected = true));

			string[] plainColumns = null, headColumns = null, testCells = new string[2];
			Drive(Tool(dialog, "m_filter_toolbar", "m_add_filter").PerformClick,
				f => {
					if (!(f is CSVItemConfiguration)) return false;
					ComboBox column = C<ComboBox>(f, "m_src_column");
					plainColumns = column.Items.Cast<string>().ToArray();
					// Ticking the headline option swaps the generic column names for the header
					// cells, as the two arrays compared below show.
					Click(C<CheckBox>(f, "m_first_row_headline_1"));
					headColumns = column.Items.Cast<string>().ToArray();
					// Index 1 is Dept for the selection and index 2 is Phone for the number; the
					// filter list shows them one-based, as "2 / 3".
					column.SelectedIndex = 1;
					C<ComboBox>(f, "m_src_column_2").SelectedIndex = 2;
					Click(C<CheckBox>(f, "m_src_regexp_1"));
					Click(C<CheckBox>(f, "m_src_regexp_2"));
					// BeginInvoke posts the click to run after this callback returns, so the regex
					// editor it opens is not nested inside the callback.
					f.BeginInvoke((Action)Tool(f, "m_toolbar_regexp_src", "m_add_src_reg").PerformClick);
					return true;
				},
				Ok("RegularExpressionEditor", f => {
					testCells[0] = stepToTheEnd(f);
					C<TextBox>(f, "m_search_pattern").Text = "^Sales";
				}),
				f => {
					if (!(f is CSVItemConfiguration)) return false;
					f.BeginInvoke((Action)Tool(f, "m_toolbar_regexp_src_2", "m_add_src_reg_2").PerformClick);
					return true;
				},
				Ok("RegularExpressionEditor", f => {
					testCells[1] = stepToTheEnd(f);
					C<TextBox>(f, "m_search_pattern").Text = @"^0(\d+)$";
					C<TextBox>(f, "m_replacement_pattern").Text = @"+49\1";
				}),
				Ok("CSVItemConfiguration", f => { }));
			Assert.Equal("2 / 3", C<ListView>(dialog, "m_filter_list").Items[0].Text);
			C<Button>(dialog, "m_ok").PerformClick();

			Assert.Equal(new[] { "Column 1", "Column 2", "Column 3" }, plainColumns);
			Assert.Equal(new[] { "First Name", "Dept", "Phone" }, headColumns);
			// The header row is left out of the test values once the headline option is on, so
			// stepping starts at Ann's row.
			Assert.Equal(new[] { "Sales|IT|Sales|Sales-East|", "0301234|0305678|0309999|0401111|" }, testCells);
			CSVListItemConfig saved = Saved().Single();
			Assert.Equal(new[] { P("people.csv"), P("out.txt"), P("backup.lst") }, new[] { saved.SourcePath, saved.DestinationPath, saved.LST_DestinationPath });
			// Logging and deleting the LST after transfer were never touched in the dialog, so
			// they are saved as false.
			Assert.True(saved.BackupLST && saved.AddItemToExistingDestination && !saved.EnableLog && !saved.DeleteLSTAfterTransfer);
			Assert.Equal(new[] { "s1" }, saved.ScheduleItems.Cast<string>());
			CSVFilterCriterion criterion = saved.SearchCriteria.Cast<CSVFilterCriterion>().Single();
			Assert.Equal(new object[] { 1, 2, true, true, true }, new object[] { criterion.Selection_SourceColumn, criterion.Number_SourceColumn,
				criterion.Selection_FirstRowContainsHeadline, criterion.Selection_RegularExpressionEnabled, criterion.Number_RegularExpressionEnabled });
			Assert.Equal("^Sales", criterion.Selection_ExpressionItems[0].Expression);
			Assert.Equal(new[] { @"^0(\d+)$", @"+49\1" }, new[] { criterion.Number_ExpressionItems[0].Expression, criterion.Number_ExpressionItems[0].Replacement });
		}

		[Fact]
		public void CreateNowWritesTheSelectedNumbersThenTheListAndItsBackup()
		{
			CSVListItemConfig config = People("g1");
			// With the backup option on, the same LST is also written to LST_DestinationPath.
			config.BackupLST = true;
			config.LST_DestinationPath = P("backup.lst");
			WriteConfig(config);
			CSVListConfiguration dialog = new CSVListConfiguration(CSVListConfigurationType.CSVListConfigurationTypeEdit, "g1");
			dialog.Show();
			Tool(dialog, "m_filter_toolbar", "m_create_destination").PerformClick();
			dialog.Close();

			Assert.Equal(PeopleNumbers, File.ReadAllLines(P("g1.txt")));
			// The LST sits beside the destination with its extension changed, g1.txt becoming
			// g1.lst.
			byte[] lst = File.ReadAllBytes(P("g1.lst"));
			// Four numbers in total, the first being the seven-character 0305678 written after its
			// length byte.
			Assert.Equal(4, BitConverter.ToInt32(lst, 0));
			Assert.Equal(7, lst[4]);
			Assert.Equal("0305678", System.Text.Encoding.ASCII.GetString(lst, 5, 7));
			Assert.Equal(lst, File.ReadAllBytes(P("backup.lst")));
		}

		[Fact]
		public void CreateReplacesOrAppendsAsConfiguredAndSkipsACriterionWithABadColumn()
		{
			CSVListItemConfig config = People("g1");
			// Inserted at index 0, this criterion's number column 7 lies past the three columns;
			// the run logs it, skips it and keeps going with the other two.
			config.SearchCriteria.Insert(0, new CSVFilterCriterion { Selection_SourceColumn = 1, Selection_SimpleTextMatch = "IT", Number_SourceColumn = 7 });
			// A stale destination whose "111" must be gone after a run that replaces rather than
			// appends.
			File.WriteAllLines(P("g1.txt"), new[] { "111" });
			// A closing row with fewer cells than the chosen columns is passed over.
			File.AppendAllLines(P("people.csv"), new[] { "Total" });

			Assert.True(DLLInformation.CreateAsciiNumberListFile(config));
			Assert.Equal(PeopleNumbers, File.ReadAllLines(P("g1.txt")));
			Assert.Contains("The configured number column '7' is invalid.", File.ReadAllText(P("g1.log")));

			config.AddItemToExistingDestination = true;
			Assert.True(DLLInformation.CreateAsciiNumberListFile(config));
			// With appending on, the second run adds the four numbers after the first four, and
			// the LST count of 8 shows it is built from the whole destination file.
			Assert.Equal(PeopleNumbers.Concat(PeopleNumbers), File.ReadAllLines(P("g1.txt")));
			Assert.Equal(8, BitConverter.ToInt32(File.ReadAllBytes(P("g1.lst")), 0));

			// A replacement that Match.Result rejects (a group number past Int32.MaxValue) fails the run, and the draft is closed.
			config.SearchCriteria[2].Number_ExpressionItems[0].Replacement = "$99999999999";
			Assert.False(DLLInformation.CreateAsciiNumberListFile(config));
			Assert.Contains("Capture group numbers", File.ReadAllText(P("g1.log")));
			// Writing the draft file right away checks that the failed run left it free to be
			// written.
			File.WriteAllText(P("g1.txt.draft"), "");
			// A source whose first line has no separator fails the run, and the source is closed again.
			File.WriteAllLines(P("people.csv"), new[] { "Phone", "0301234" });
			Assert.False(DLLInformation.CreateAsciiNumberListFile(config));
			// Appending to the source right away checks that the failed run left it free to be
			// written.
			File.AppendAllLines(P("people.csv"), new[] { "0305678" });
		}

		[Fact]
		public void TransferNowUploadsToTheBoxesOfEnabledSchedulesAndLogsTheFailures()
		{
			// g1 is linked to s1 (box b1), s2 (box b2 with the wrong password) and the disabled
			// s3; "off" is linked only to the disabled s3.
			WriteConfig(People("g1", "s1", "s2", "s3"), People("off", "s3"));
			CSVListConfiguration dialog = new CSVListConfiguration(CSVListConfigurationType.CSVListConfigurationTypeEdit, "off");
			dialog.Show();
			Tool(dialog, "m_filter_toolbar", "m_create_destination").PerformClick();
			Tool(dialog, "m_filter_toolbar", "m_transfer").PerformClick();
			dialog.Close();
			Assert.Contains("There was no hardware found to transfer to.", File.ReadAllText(P("off.log")));
			// Without any enabled schedule there is no box to use, so nothing may reach the box's
			// folder.
			Assert.Empty(Directory.GetFiles(m_box.Data));

			dialog = new CSVListConfiguration(CSVListConfigurationType.CSVListConfigurationTypeEdit, "g1");
			dialog.Show();
			Tool(dialog, "m_filter_toolbar", "m_create_destination").PerformClick();
			Tool(dialog, "m_filter_toolbar", "m_transfer").PerformClick();
			dialog.Close();
			Assert.Equal(File.ReadAllBytes(P("g1.lst")), File.ReadAllBytes(Path.Combine(m_box.Data, "g1.lst")));
			// One file only: the disabled s3 adds no second upload, and box 2 refused the wrong
			// password.
			Assert.Single(Directory.GetFiles(m_box.Data));
			string log = File.ReadAllText(P("g1.log"));
			Assert.Contains("Using hardware: 'Box 2'", log);
			Assert.Contains("could not be transferred", log);
		}

		[Fact]
		public void ServiceExecuteBuildsAndUploadsOnlyTheDueListsAndReportsAMissingSource()
		{
			CSVListItemConfig missing = People("missing", "s1");
			missing.SourcePath = P("none.csv");
			// "Delete after transfer" removes the files after a delivery, and keeps them after a failed upload (box 2).
			CSVListItemConfig delivered = People("ok", "s1"), failing = People("failing", "s2");
			delivered.DeleteDestinationAfterTransfer = delivered.DeleteLSTAfterTransfer = failing.DeleteDestinationAfterTransfer = failing.DeleteLSTAfterTransfer = true;
			WriteConfig(People("g1", "s1"), People("later", "s4"), delivered);

			// Thirty minutes on is not a due minute of the 60-minute schedules, and s4 is not due
			// either, so nothing is built or uploaded.
			Assert.Equal(0u, DLLInformation.Execute(DateTime.Now.AddMinutes(30), null).ErrorCode);
			Assert.False(File.Exists(P("g1.txt")));
			Assert.Empty(Directory.GetFiles(m_box.Data));

			// At the current minute s1 is due, so g1 and "ok" are built and uploaded, while
			// "later" on s4 is not.
			Assert.Equal(0u, DLLInformation.Execute(DateTime.Now, null).ErrorCode);
			Assert.Equal(PeopleNumbers, File.ReadAllLines(P("g1.txt")));
			Assert.Equal(File.ReadAllBytes(P("g1.lst")), File.ReadAllBytes(Path.Combine(m_box.Data, "g1.lst")));
			Assert.Equal(new[] { "g1.lst", "ok.lst" }, Directory.GetFiles(m_box.Data).Select(Path.GetFileName).OrderBy(n => n));
			Assert.False(File.Exists(P("later.txt")));
			// "ok" was delivered, so its delete options removed both the destination and the LST.
			Assert.False(File.Exists(P("ok.txt")) || File.Exists(P("ok.lst")));

			// WriteConfig replaces the whole configuration, so only "failing" on s2 runs, against
			// box b2 and its wrong password.
			WriteConfig(failing);
			Assert.Equal(JobExecutionInfo.E_FAIL, DLLInformation.Execute(DateTime.Now, null).ErrorCode);
			Assert.True(File.Exists(P("failing.txt")) && File.Exists(P("failing.lst")));

			WriteConfig(missing);
			// A missing source fails the whole job; the error text names the list creation step
			// and the list's own log gives the cause.
			JobExecutionInfo info = DLLInformation.Execute(DateTime.Now, null);
			Assert.Equal(JobExecutionInfo.E_FAIL, info.ErrorCode);
			Assert.Contains("List creation", info.ErrorText);
			Assert.Contains("Cannot compute source file", File.ReadAllText(P("missing.log")));
		}
	}
}
