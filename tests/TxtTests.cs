extern alias txt;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;
using txt::BrareMex.DirectoryService.Configuration.TXT;
using Xunit;
using DLLInformation = txt::BrareMex.DirectoryService.Configuration.DLLInformation;

namespace BrareMex.DirectoryService.Tests
{
	public class TxtTests : IClassFixture<BoxStandIn>, IDisposable
	{
		private readonly BoxStandIn m_box;
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "txt-" + Guid.NewGuid().ToString("N"));

		public TxtTests(BoxStandIn box)
		{
			m_box = box;
			Directory.CreateDirectory(m_dir);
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
			data.ScheduleItems.Add(new ConfigScheduleItem { DisplayName = "Other", ScheduleId = "s2", ScheduleType = ScheduleType.ScheduleTypeDaily, Time = DateTime.Now.AddHours(12) });
			TXTListItemConfigCollection col = new TXTListItemConfigCollection();
			foreach (TXTListItemConfig c in configs) { c.EncodeXml(); col.Add(c); }
			data.CreatePluginItem(SourceTXT.PLUGIN_NAME_TXT).XmlData = col.GetXmlData();
			data.Save();
			File.WriteAllLines(P("numbers.txt"), new[] { "4711;Smith", "0815;Miller", "", "9999;Smith" });
		}

		/// <summary>A configuration reading numbers.txt: the lines holding "0815", then the numbers of Smith's lines.</summary>
		private TXTListItemConfig Numbers(string guid, params string[] schedules)
		{
			TXTListItemConfig c = new TXTListItemConfig { ConfigName = guid, Guid = guid, SourcePath = P("numbers.txt"), DestinationPath = P(guid + ".txt") };
			c.SearchCriteria.Add(new TXTFilterCriterion { Selection_SimpleTextMatch = "0815" });
			TXTFilterCriterion regex = new TXTFilterCriterion { Selection_RegularExpressionEnabled = true };
			regex.Selection_ExpressionItems.Add(new RegularExpressionItem { Expression = @"^(\d+);Smith$", Replacement = @"\1" });
			c.SearchCriteria.Add(regex);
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

		private static T C<T>(Control root, string name) where T : class
		{
			return (T)(object)root.Controls.Find(name, true)[0];
		}

		private static ToolStripItem Tool(Control root, string bar, string item)
		{
			return C<ToolStrip>(root, bar).Items[item];
		}

		/// <summary>A user's click on a control that has no PerformClick (check boxes).</summary>
		private static void Click(Control c)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
		}

		/// <summary>
		/// Runs start, which opens modal dialogs, while a timer hands each step in turn the top-most open form;
		/// a step returns false while its form is not up yet. Steps that open a further dialog post that click.
		/// </summary>
		private static void Drive(Action start, params Func<Form, bool>[] steps)
		{
			Queue<Func<Form, bool>> queue = new Queue<Func<Form, bool>>(steps);
			DateTime end = DateTime.Now.AddSeconds(30);
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate {
				Form top = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
				if (top != null && top.Modal && DateTime.Now > end)
					top.DialogResult = DialogResult.Cancel; // a step that never matches fails the test instead of hanging it
				else if (queue.Count > 0 && top != null && queue.Peek()(top))
					queue.Dequeue();
			};
			timer.Start();
			start();
			timer.Stop();
			Assert.Empty(queue);
		}

		/// <summary>A step that fills the dialog of the named class and clicks its OK (by class name, so that it also matches the dialogs
		/// of the copy of the assembly that the plugin loader loads with Assembly.LoadFile).</summary>
		private static Func<Form, bool> Ok(string dialog, Action<Form> fill)
		{
			return f => {
				if (f.GetType().Name != dialog) return false;
				fill(f);
				C<Button>(f, "m_ok").PerformClick();
				return true;
			};
		}

		private static bool Yes(Form f)
		{
			if (f.GetType().Name != "MessageBoxForm") return false;
			f.DialogResult = DialogResult.Yes;
			return true;
		}

		/// <summary>Shows the list's tab page, as a user does, and selects one row.</summary>
		private static void Select(ListView list, int index)
		{
			Control page = list;
			while (page != null && !(page is TabPage))
				page = page.Parent;
			if (page != null)
				((TabControl)page.Parent).SelectedTab = (TabPage)page;
			foreach (ListViewItem i in list.Items)
				i.Selected = i.Index == index;
			Application.DoEvents();
		}

		[Fact]
		public void ToolPageAddsEditsClonesAndRemovesConfigurations()
		{
			WriteConfig();
			// Built as PluginInformation.RetrievePlugins builds each source plugin of the startup folder.
			OmServicePlugin plugin = new OmServicePlugin(typeof(SourceTXT).Assembly.Location);
			Assert.Equal("TXT", plugin.PluginName);
			Form host = new Form();
			host.Controls.Add(plugin.SubDialog);
			host.Show();
			plugin.InitList(new TreeView(), new TreeNode());
			plugin.UpdateList(new CfgTreeNode(plugin));
			ListView list = C<ListView>(host, "m_txt_list");

			Drive(() => Tool(host, "m_source_toolbar", "m_add_txt").PerformClick(),
				Ok("TXTListConfiguration", f => C<TextBox>(f, "m_name").Text = "Numbers"));
			Select(list, 0);
			Drive(() => Tool(host, "m_source_toolbar", "m_prop_txt").PerformClick(),
				Ok("TXTListConfiguration", f => C<TextBox>(f, "m_description").Text = "edited"));
			Select(list, 0);
			Tool(host, "m_source_toolbar", "m_clone_txt").PerformClick();
			Assert.Equal(new[] { "Numbers", "Numbers (Copy)" }, Saved().Select(c => c.ConfigName));
			Assert.Equal("edited", Saved()[1].Description);

			Select(list, 0);
			Drive(() => Tool(host, "m_source_toolbar", "m_remove_txt").PerformClick(), Yes);
			Assert.Equal(new[] { "Numbers (Copy)" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.Equal(new[] { "Numbers (Copy)" }, Saved().Select(c => c.ConfigName));
			host.Close();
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
					Click(C<CheckBox>(f, "m_src_regexp_1"));
					f.BeginInvoke((Action)Tool(f, "m_toolbar_regexp_src", "m_add_src_reg").PerformClick);
					return true;
				},
				Ok("RegularExpressionEditor", f => {
					C<Button>(f, "m_test_backward").PerformClick();
					testText = C<Control>(f, "m_testtext").Text;
					C<TextBox>(f, "m_search_pattern").Text = @"^(\d+);Smith$";
					C<TextBox>(f, "m_replacement_pattern").Text = @"\1";
				}),
				Ok("TXTItemConfiguration", f => { }));
			Drive(add.PerformClick, Ok("TXTItemConfiguration", f => C<TextBox>(f, "m_textmatch").Text = "gone"));
			Select(filters, 0);
			Drive(Tool(dialog, "m_filter_toolbar", "m_edit_filter").PerformClick, Ok("TXTItemConfiguration", f => C<TextBox>(f, "m_textmatch").Text += ";"));
			Select(filters, 2);
			Tool(dialog, "m_filter_toolbar", "m_remove_filter").PerformClick();
			C<Button>(dialog, "m_ok").PerformClick();

			Assert.Equal("4711;Smith", testText);
			TXTListItemConfig saved = Saved().Single();
			Assert.Equal(new[] { P("numbers.txt"), P("out.txt"), P("backup.lst"), P("txt.log") }, new[] { saved.SourcePath, saved.DestinationPath, saved.LST_DestinationPath, saved.LogfilePath });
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

			Assert.Equal(new[] { "0815;Miller", "4711", "9999" }, File.ReadAllLines(P("g1.txt")));
			byte[] lst = File.ReadAllBytes(P("g1.lst"));
			Assert.Equal(new byte[] { 3, 0, 0, 0, 11 }.Concat(System.Text.Encoding.ASCII.GetBytes("0815;Miller"))
				.Concat(new byte[] { 4 }).Concat(System.Text.Encoding.ASCII.GetBytes("4711"))
				.Concat(new byte[] { 4 }).Concat(System.Text.Encoding.ASCII.GetBytes("9999")), lst);
			Assert.Equal(lst, File.ReadAllBytes(P("backup.lst")));
		}

		[Fact]
		public void CreateAppendsToTheDestinationWhenSetAndLeavesItAloneWhenTheSourceIsMissing()
		{
			TXTListItemConfig config = Numbers("g1");
			config.AddItemToExistingDestination = true;
			WriteConfig();
			File.WriteAllLines(P("g1.txt"), new[] { "1234" });
			Assert.True(DLLInformation.CreateAsciiNumberListFile(config));
			Assert.Equal(new[] { "1234", "0815;Miller", "4711", "9999" }, File.ReadAllLines(P("g1.txt")));

			config.SourcePath = P("missing.txt");
			Assert.False(DLLInformation.CreateAsciiNumberListFile(config));
			Assert.Equal(new[] { "1234", "0815;Miller", "4711", "9999" }, File.ReadAllLines(P("g1.txt")));
		}

		[Fact]
		public void TransferNowUploadsToTheBoxesOfTheSchedulesAndIsRefusedWithoutOne()
		{
			WriteConfig(Numbers("none"), Numbers("g1", "s1"));
			string caption = null;
			TXTListConfiguration dialog = new TXTListConfiguration(TXTListConfigurationType.TXTListConfigurationTypeEdit, "none");
			dialog.Show();
			Tool(dialog, "m_filter_toolbar", "m_create_destination").PerformClick();
			Drive(Tool(dialog, "m_filter_toolbar", "m_transfer").PerformClick, f => { caption = f.Text; return Yes(f); });
			dialog.Close();
			Assert.Equal("No schedule", caption);
			Assert.Empty(Directory.GetFiles(m_box.Data));

			dialog = new TXTListConfiguration(TXTListConfigurationType.TXTListConfigurationTypeEdit, "g1");
			dialog.Show();
			Tool(dialog, "m_filter_toolbar", "m_create_destination").PerformClick();
			Tool(dialog, "m_filter_toolbar", "m_transfer").PerformClick();
			dialog.Close();
			Assert.Equal(File.ReadAllBytes(P("g1.lst")), File.ReadAllBytes(Path.Combine(m_box.Data, "g1.lst")));
			Assert.Single(Directory.GetFiles(m_box.Data));
		}

		[Fact]
		public void ServiceExecuteBuildsAndUploadsTheListsOnlyAtADueTime()
		{
			WriteConfig(Numbers("g1", "s1"), Numbers("other", "s2"));

			Assert.Equal(0u, DLLInformation.Execute(DateTime.Now.AddMinutes(30), null).ErrorCode);
			Assert.False(File.Exists(P("g1.txt")));
			Assert.Empty(Directory.GetFiles(m_box.Data));

			Assert.Equal(0u, DLLInformation.Execute(DateTime.Now, null).ErrorCode);
			Assert.Equal(new[] { "0815;Miller", "4711", "9999" }, File.ReadAllLines(P("g1.txt")));
			Assert.Equal(File.ReadAllBytes(P("g1.lst")), File.ReadAllBytes(Path.Combine(m_box.Data, "g1.lst")));
			Assert.Single(Directory.GetFiles(m_box.Data));
			Assert.False(File.Exists(P("other.txt")));
		}
	}
}
