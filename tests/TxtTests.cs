/*
 * Tests the TXT source plugin, reached through the txt alias, from its tool page and dialogs down
 * to the files it writes and uploads. Each test gets a fresh temp folder and starts with
 * BoxStandIn's Data folder emptied, so any file found there came from that test. WriteConfig
 * stores one box, two schedules and the given configurations and writes numbers.txt. Numbers
 * builds a configuration over that file, and Saved reads the stored configurations back. Tests
 * drive TXTListConfiguration, call DLLInformation directly, or run Execute at a chosen time.
 */
extern alias txt;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;
using txt::BrareMex.DirectoryService.Configuration.TXT;
using Xunit;
using DLLInformation = txt::BrareMex.DirectoryService.Configuration.DLLInformation;
using static BrareMex.DirectoryService.Tests.Ui;

namespace BrareMex.DirectoryService.Tests
{
	/// <summary>
	/// One BoxStandIn serves every test of the class, while xUnit builds a new TxtTests for each
	/// test, so the constructor and Dispose bracket every test.
	/// </summary>
	public class TxtTests : IClassFixture<BoxStandIn>, IDisposable
	{
		private readonly BoxStandIn m_box;
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "txt-" + Guid.NewGuid().ToString("N"));

		public TxtTests(BoxStandIn box)
		{
			m_box = box;
			Directory.CreateDirectory(m_dir);
			// Removes uploads left by earlier tests, which would break the file counts below.
			foreach (string f in Directory.GetFiles(box.Data))
				File.Delete(f);
		}

		public void Dispose()
		{
			Directory.Delete(m_dir, true);
		}

		private string P(string name) { return Path.Combine(m_dir, name); }

		/// <summary>Writes the configuration file: box b1 on the stand-in, schedules s1 (due at the minute of the start, linked to b1)
		/// and s2 (not due now), the given TXT configurations, and the source file numbers.txt.</summary>
		private void WriteConfig(params TXTListItemConfig[] configs)
		{
			MainConfigurationData data = new MainConfigurationData();
			data.CreateUserInterfaceConfig().LastNode = "";
			data.HardwareItems.Add(new ConfigHardwareItem { DisplayName = "Box", Address = "127.0.0.1", Password = BoxStandIn.Password, BoxID = "b1" });
			ConfigScheduleItem s1 = new ConfigScheduleItem { DisplayName = "Hourly", ScheduleId = "s1", ScheduleType = ScheduleType.ScheduleTypeMinute, MinuteInterval = 60 };
			s1.HardwareLinks.Add("b1");
			data.ScheduleItems.Add(s1);
			// Twelve hours ahead, so s2 is due neither now nor half an hour later.
			data.ScheduleItems.Add(new ConfigScheduleItem { DisplayName = "Other", ScheduleId = "s2", ScheduleType = ScheduleType.ScheduleTypeDaily, Time = DateTime.Now.AddHours(12) });
			TXTListItemConfigCollection col = new TXTListItemConfigCollection();
			// Each configuration is encoded before it joins the collection, whose XML becomes the
			// TXT plugin item's data.
			foreach (TXTListItemConfig c in configs) { c.EncodeXml(); col.Add(c); }
			data.CreatePluginItem(SourceTXT.PLUGIN_NAME_TXT).XmlData = col.GetXmlData();
			data.Save();
			// The criteria of Numbers keep the 0815 line whole and cut the two regex lines down to
			// their numbers. The empty line matches neither.
			File.WriteAllLines(P("numbers.txt"), new[] { "4711;Smith", "0815;Miller", "", "9999;Smith" });
		}

		/// <summary>A configuration reading numbers.txt: the lines holding "0815", then the numbers of Smith's lines.</summary>
		private TXTListItemConfig Numbers(string guid, params string[] schedules)
		{
			// The list is written next to the destination as <guid>.lst.
			TXTListItemConfig c = new TXTListItemConfig { ConfigName = guid, Guid = guid, SourcePath = P("numbers.txt"), DestinationPath = P(guid + ".txt") };
			c.SearchCriteria.Add(new TXTFilterCriterion { Selection_SimpleTextMatch = "0815" });
			TXTFilterCriterion regex = new TXTFilterCriterion { Selection_RegularExpressionEnabled = true };
			// The replacement keeps group 1, the leading digits.
			regex.Selection_ExpressionItems.Add(new RegularExpressionItem { Expression = @"^(\d+);Smith$", Replacement = @"\1" });
			c.SearchCriteria.Add(regex);
			// A configuration with no schedule id has no box to transfer to.
			foreach (string s in schedules)
				c.ScheduleItems.Add(s);
			return c;
		}

		private static List<TXTListItemConfig> Saved()
		{
			MainConfigurationData data = new MainConfigurationData();
			data.Load();
			return new TXTListItemConfigCollection(data.GetPluginItem(SourceTXT.PLUGIN_NAME_TXT).XmlData).Cast<TXTListItemConfig>().ToList();
		}

		[Fact]
		public void ToolPageAddsEditsClonesAndRemovesConfigurations()
		{
			WriteConfig();
			// Built as PluginInformation.RetrievePlugins builds each source plugin of the startup folder.
			OmServicePlugin plugin = new OmServicePlugin(typeof(SourceTXT).Assembly.Location);
			Assert.Equal("TXT", plugin.PluginName);
			// After the helper, the only configuration left is the clone, with the (Copy) suffix
			// and the edited description.
			Assert.Equal(new[] { "Name (Copy)" }, AddEditCloneRemove(plugin, "txt", "TXTListConfiguration"));
			TXTListItemConfig copy = Saved().Single();
			Assert.Equal(new[] { "Name (Copy)", "edited" }, new[] { copy.ConfigName, copy.Description });
		}

		[Fact]
		public void ListDialogSavesPathsOptionsSchedulesAndCriteria()
		{
			WriteConfig();
			TXTListConfiguration dialog = new TXTListConfiguration(TXTListConfigurationType.TXTListConfigurationTypeAdd, "");
			dialog.Show();
			C<TextBox>(dialog, "m_source_dir").Text = P("numbers.txt");
			C<TextBox>(dialog, "m_destination_dir").Text = P("out.txt");
			C<CheckBox>(dialog, "m_backup_lst").Checked = true;
			C<TextBox>(dialog, "m_lst_dir").Text = P("backup.lst");
			C<CheckBox>(dialog, "m_enable_log").Checked = true;
			C<TextBox>(dialog, "m_logfile_dir").Text = P("txt.log");
			C<CheckBox>(dialog, "m_delete_lst").Checked = true;

			ListView schedules = C<ListView>(dialog, "m_schedule_list");
			// Every row is selected, so both schedules are added; removing s2 then leaves s1.
			Drive(() => Tool(dialog, "m_schedule_toolbar", "m_add_schedule").PerformClick(), Ok("ScheduleSelector", f => {
				foreach (ListViewItem i in C<ListView>(f, "m_list").Items) i.Selected = true;
			}));
			Assert.Equal(2, schedules.Items.Count);
			Select(schedules, schedules.Items.Cast<ScheduleItem>().Single(i => i.ScheduleId == "s2").Index);
			Tool(dialog, "m_schedule_toolbar", "m_remove_schedule").PerformClick();

			ListView filters = C<ListView>(dialog, "m_filter_list");
			ToolStripItem add = Tool(dialog, "m_filter_toolbar", "m_add_filter");
			string testText = null;
			Drive(add.PerformClick, Ok("TXTItemConfiguration", f => C<TextBox>(f, "m_textmatch").Text = "0815"));
			Drive(add.PerformClick,
				f => {
					if (f.GetType().Name != "TXTItemConfiguration") return false;
					// Switches this criterion to regular expressions and posts the add button,
					// which opens RegularExpressionEditor.
					Click(C<CheckBox>(f, "m_src_regexp_1"));
					f.BeginInvoke((Action)Tool(f, "m_toolbar_regexp_src", "m_add_src_reg").PerformClick);
					return true;
				},
				Ok("RegularExpressionEditor", f => {
					// The test text is expected to be the first line of the source file set above.
					C<Button>(f, "m_test_backward").PerformClick();
					testText = C<Control>(f, "m_testtext").Text;
					C<TextBox>(f, "m_search_pattern").Text = @"^(\d+);Smith$";
					C<TextBox>(f, "m_replacement_pattern").Text = @"\1";
				}),
				Ok("TXTItemConfiguration", f => { }));
			// A third criterion, added only so it can be removed at index 2.
			Drive(add.PerformClick, Ok("TXTItemConfiguration", f => C<TextBox>(f, "m_textmatch").Text = "gone"));
			Select(filters, 0);
			// Appends to the first criterion, so it is saved as "0815;".
			Drive(Tool(dialog, "m_filter_toolbar", "m_edit_filter").PerformClick, Ok("TXTItemConfiguration", f => C<TextBox>(f, "m_textmatch").Text += ";"));
			Select(filters, 2);
			Tool(dialog, "m_filter_toolbar", "m_remove_filter").PerformClick();
			C<Button>(dialog, "m_ok").PerformClick();

			Assert.Equal("4711;Smith", testText);
			TXTListItemConfig saved = Saved().Single();
			Assert.Equal(new[] { P("numbers.txt"), P("out.txt"), P("backup.lst"), P("txt.log") }, new[] { saved.SourcePath, saved.DestinationPath, saved.LST_DestinationPath, saved.LogfilePath });
			// Options left unchecked stay false.
			Assert.True(saved.BackupLST && saved.EnableLog && saved.DeleteLSTAfterTransfer && !saved.DeleteDestinationAfterTransfer && !saved.AddItemToExistingDestination);
			Assert.Equal(new[] { "s1" }, saved.ScheduleItems.Cast<string>());
			Assert.Equal(2, saved.SearchCriteria.Count);
			Assert.Equal("0815;", saved.SearchCriteria[0].Selection_SimpleTextMatch);
			Assert.False(saved.SearchCriteria[0].Selection_RegularExpressionEnabled);
			RegularExpressionItem item = saved.SearchCriteria[1].Selection_ExpressionItems.Cast<RegularExpressionItem>().Single();
			Assert.True(saved.SearchCriteria[1].Selection_RegularExpressionEnabled);
			Assert.Equal(new[] { @"^(\d+);Smith$", @"\1" }, new[] { item.Expression, item.Replacement });
		}

		[Fact]
		public void CreateNowWritesTheSelectedLinesThenTheListAndItsBackup()
		{
			TXTListItemConfig config = Numbers("g1");
			config.BackupLST = true;
			config.LST_DestinationPath = P("backup.lst");
			WriteConfig(config);
			TXTListConfiguration dialog = new TXTListConfiguration(TXTListConfigurationType.TXTListConfigurationTypeEdit, "g1");
			dialog.Show();
			Tool(dialog, "m_filter_toolbar", "m_create_destination").PerformClick();
			dialog.Close();

			// Lines come grouped by criterion: the 0815 line comes first although it is second in
			// the source, then the regex results in source order.
			Assert.Equal(new[] { "0815;Miller", "4711", "9999" }, File.ReadAllLines(P("g1.txt")));
			byte[] lst = File.ReadAllBytes(P("g1.lst"));
			// The list holds the same three lines as ASCII, in the same order, each after the
			// bytes given here.
			Assert.Equal(new byte[] { 3, 0, 0, 0, 11 }.Concat(System.Text.Encoding.ASCII.GetBytes("0815;Miller"))
				.Concat(new byte[] { 4 }).Concat(System.Text.Encoding.ASCII.GetBytes("4711"))
				.Concat(new byte[] { 4 }).Concat(System.Text.Encoding.ASCII.GetBytes("9999")), lst);
			Assert.Equal(lst, File.ReadAllBytes(P("backup.lst")));
		}

		[Fact]
		public void CreateAppendsToTheDestinationWhenSetAndLeavesItAloneWhenTheSourceIsMissing()
		{
			// WriteConfig stores no TXT configuration here; the create call works only from the
			// object passed.
			TXTListItemConfig config = Numbers("g1");
			config.AddItemToExistingDestination = true;
			WriteConfig();
			File.WriteAllLines(P("g1.txt"), new[] { "1234" });
			Assert.True(DLLInformation.CreateAsciiNumberListFile(config));
			// With append set, new lines follow the existing one.
			Assert.Equal(new[] { "1234", "0815;Miller", "4711", "9999" }, File.ReadAllLines(P("g1.txt")));

			config.SourcePath = P("missing.txt");
			// A missing source returns false and leaves the destination untouched.
			Assert.False(DLLInformation.CreateAsciiNumberListFile(config));
			Assert.Equal(new[] { "1234", "0815;Miller", "4711", "9999" }, File.ReadAllLines(P("g1.txt")));
		}

		[Fact]
		public void TransferNowUploadsToTheBoxesOfTheSchedulesAndIsRefusedWithoutOne()
		{
			// none has no schedule; g1 reaches box b1 through s1.
			WriteConfig(Numbers("none"), Numbers("g1", "s1"));
			string caption = null;
			TXTListConfiguration dialog = new TXTListConfiguration(TXTListConfigurationType.TXTListConfigurationTypeEdit, "none");
			dialog.Show();
			Tool(dialog, "m_filter_toolbar", "m_create_destination").PerformClick();
			// The message's caption is kept and it is answered Yes; nothing is uploaded.
			Drive(Tool(dialog, "m_filter_toolbar", "m_transfer").PerformClick, f => { caption = f.Text; return Yes(f); });
			dialog.Close();
			Assert.Equal("No schedule", caption);
			Assert.Empty(Directory.GetFiles(m_box.Data));

			dialog = new TXTListConfiguration(TXTListConfigurationType.TXTListConfigurationTypeEdit, "g1");
			dialog.Show();
			Tool(dialog, "m_filter_toolbar", "m_create_destination").PerformClick();
			// No step is given, because a linked configuration transfers without a message.
			Tool(dialog, "m_filter_toolbar", "m_transfer").PerformClick();
			dialog.Close();
			Assert.Equal(File.ReadAllBytes(P("g1.lst")), File.ReadAllBytes(Path.Combine(m_box.Data, "g1.lst")));
			Assert.Single(Directory.GetFiles(m_box.Data));
		}

		[Fact]
		public void ServiceExecuteBuildsAndUploadsTheListsOnlyAtADueTime()
		{
			WriteConfig(Numbers("g1", "s1"), Numbers("other", "s2"));

			// Called with a time half an hour ahead, Execute returns 0 but builds and uploads
			// nothing.
			Assert.Equal(0u, DLLInformation.Execute(DateTime.Now.AddMinutes(30), null).ErrorCode);
			Assert.False(File.Exists(P("g1.txt")));
			Assert.Empty(Directory.GetFiles(m_box.Data));

			// At the current time s1 is due: g1 is built and uploaded, while other, on s2, isn't
			// built.
			Assert.Equal(0u, DLLInformation.Execute(DateTime.Now, null).ErrorCode);
			Assert.Equal(new[] { "0815;Miller", "4711", "9999" }, File.ReadAllLines(P("g1.txt")));
			Assert.Equal(File.ReadAllBytes(P("g1.lst")), File.ReadAllBytes(Path.Combine(m_box.Data, "g1.lst")));
			Assert.Single(Directory.GetFiles(m_box.Data));
			Assert.False(File.Exists(P("other.txt")));
		}
	}
}
