/*
 * Drives the configuration tool's main window and dialogs as a user would, then checks each action
 * against the configuration read back from the store. A test first writes a known configuration
 * with WriteConfig, opens MainDialog at a tree node with OpenMain, and clicks a toolbar or menu
 * item through Drive with a list of steps. Each step gets the form that came up and returns false
 * when that form isn't the one it handles. All tests share the one stored configuration, so each
 * test rewrites it before it starts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration;
using BrareMex.DirectoryService.Configuration.Common;
using Microsoft.Win32;
using Xunit;
using static BrareMex.DirectoryService.Tests.Ui;

namespace BrareMex.DirectoryService.Tests
{
	/// <summary>
	/// The configuration tool driven through its main window; modal dialogs are answered from a
	/// timer in the order they appear.
	/// </summary>
	public class ToolTests
	{
		/// <summary>
		/// Runs once before any test of the class, so the variable is set before the registry
		/// import test touches the registry.
		/// </summary>
		static ToolTests()
		{
			// Mono reads this before its first registry access only; later the store already in use stays.
			if (Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH") == null)
			{
				// The LocalMachine keys that the predecessor import test creates and deletes then
				// live in a folder under the temp path.
				Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "bmx-test-registry"));
			}
		}

		/// <summary>
		/// Calls a non-public instance method with the object as sender and EventArgs.Empty, which
		/// is an event handler's shape; an unknown name makes GetMethod return null, so the call
		/// throws.
		/// </summary>
		static void Call(object o, string name)
		{
			o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
		}

		/// <summary>
		/// Asserts compare against the tool's own resource strings for the current UI culture, not
		/// against literal wording.
		/// </summary>
		static string Res(string key)
		{
			return new System.Resources.ResourceManager("BrareMex.DirectoryService.Configuration.Properties.Resources", typeof(MainDialog).Assembly).GetString(key);
		}

		/// <summary>
		/// Replaces the store with an empty configuration plus whatever fill adds; the empty
		/// LastNode means no node is remembered unless fill sets one.
		/// </summary>
		static MainConfigurationData WriteConfig(Action<MainConfigurationData> fill)
		{
			MainConfigurationData data = new MainConfigurationData();
			data.CreateUserInterfaceConfig().LastNode = "";
			if (fill != null)
			{
				fill(data);
			}
			data.Save();
			return data;
		}

		/// <summary>
		/// A new instance read from the store, so asserts see what the tool saved rather than its
		/// in-memory copy.
		/// </summary>
		static MainConfigurationData Stored()
		{
			MainConfigurationData data = new MainConfigurationData();
			data.Load();
			return data;
		}

		/// <summary>
		/// Show and DoEvents let the window's load handling run first. A node name is looked up at
		/// every depth, and a name with no match makes [0] throw; null keeps the selection the
		/// window chose itself.
		/// </summary>
		static MainDialog OpenMain(string node)
		{
			MainDialog main = new MainDialog();
			main.Show();
			Application.DoEvents();
			if (node != null)
			{
				TreeView tree = F<TreeView>(main, "m_main_tree");
				tree.SelectedNode = tree.Nodes.Find(node, true)[0];
				Application.DoEvents();
			}
			return main;
		}

		/// <summary>A step that types a path into Mono's file dialog and presses its Save/Open button.</summary>
		static Func<Form, bool> ChooseFile(string path)
		{
			return f =>
			{
				if (f.GetType().Name != "DialogForm") return false;
				foreach (Control c in f.Controls)
				{
					// Only an editable ComboBox of exactly that type takes the path.
					if (c is ComboBox && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList && c.GetType() == typeof(ComboBox))
					{
						c.Text = path;
					}
				}
				foreach (Control c in f.Controls)
				{
					// Found by English caption; the click is posted, so it runs after this step
					// returns.
					if (c is Button && (c.Text == "Save" || c.Text == "Open"))
					{
						f.BeginInvoke((MethodInvoker)((Button)c).PerformClick);
					}
				}
				return true;
			};
		}

		/// <summary>A step that fills the box dialog and posts its OK, which may bring up a message.</summary>
		static Func<Form, bool> FillBox(string address, string name, string password, string description)
		{
			return f =>
			{
				if (!(f is HardwareConfiguration)) return false;
				F<TextBox>(f, "m_ip").Text = address;
				F<TextBox>(f, "m_displayname").Text = name;
				F<TextBox>(f, "m_description").Text = description;
				// Runs the focus handlers around the password entry, as focusing into and out of
				// the box would.
				Call(f, "EnterPasswordFocus");
				F<TextBox>(f, "m_password").Text = password;
				Call(f, "LeavePasswordFocus");
				// Posted so this step returns before OK is handled, since OK may open a message
				// that the next step answers.
				f.BeginInvoke((MethodInvoker)F<Button>(f, "m_ok").PerformClick);
				return true;
			};
		}

		static Func<Form, bool> Cancel(Type dialog)
		{
			return f =>
			{
				if (f.GetType() != dialog) return false;
				C<Button>(f, "m_cancel").PerformClick();
				return true;
			};
		}

		[Fact]
		public void MainWindowShowsTheTreeAndReopensAtTheLastNode()
		{
			WriteConfig(null);
			MainDialog main = OpenMain("ServiceNode");
			TreeView tree = F<TreeView>(main, "m_main_tree");
			TreeNode root = tree.Nodes[0];
			Assert.Equal(MainDialog.OMDS_ROOT_NODE, root.Name);
			// The root holds the hardware, service and sources nodes in that order, and sources
			// has one child per loaded plugin.
			Assert.Equal(new[] { MainDialog.OMDS_HARDWARE_NODE, MainDialog.OMDS_SERVICE_NODE, MainDialog.OMDS_SOURCES_NODE }, new[] { root.Nodes[0].Name, root.Nodes[1].Name, root.Nodes[2].Name });
			Assert.Equal(F<OmServicePlugins>(main, "m_plugins").Count, root.Nodes[2].Nodes.Count);
			main.Close();

			// No node is chosen here, so the service node must come from what the first window
			// stored on closing.
			main = OpenMain(null);
			Assert.Equal(MainDialog.OMDS_SERVICE_NODE, F<TreeView>(main, "m_main_tree").SelectedNode.Name);
			main.Close();

			// A stored node that no longer exists leaves none selected; Refresh then does nothing.
			WriteConfig(d => d.CreateUserInterfaceConfig().LastNode = "gone");
			main = OpenMain(null);
			Assert.Null(F<TreeView>(main, "m_main_tree").SelectedNode);
			F<ToolStripButton>(main, "m_toolbar_refresh").PerformClick();
			main.Close();
		}

		[Fact]
		public void HardwareIsAddedEditedRefusedTwiceAndRemoved()
		{
			WriteConfig(null);
			MainDialog main = OpenMain(MainDialog.OMDS_HARDWARE_NODE);
			HardwareList page = F<HardwareList>(main, "m_hardware_dlg");
			ListView list = F<ListView>(page, "m_list");

			// With no address the new box can't be confirmed.
			bool confirmable = true;
			// The step only reads whether OK is enabled and then cancels, so the store must stay
			// empty.
			Drive(F<ToolStripButton>(page, "m_add_hardware").PerformClick, f => {
				if (!(f is HardwareConfiguration)) return false;
				confirmable = C<Button>(f, "m_ok").Enabled;
				C<Button>(f, "m_cancel").PerformClick();
				return true;
			});
			Assert.False(confirmable);
			Assert.Empty(Stored().HardwareItems);

			Drive(F<ToolStripButton>(page, "m_add_hardware").PerformClick, FillBox("127.0.0.1", "Box 1", "pw;1", "first"));
			ConfigHardwareItem box = Stored().HardwareItems[0];
			Assert.Equal(new[] { "127.0.0.1", "Box 1", "pw;1", "first" }, new[] { box.Address, box.DisplayName, box.Password, box.Description });

			Select(list, 0);
			// Only the display name changes, and the stored password must survive the edit.
			Drive(F<ToolStripButton>(page, "m_edit_hardware").PerformClick, Ok("HardwareConfiguration", f => F<TextBox>(f, "m_displayname").Text = "Box A"));
			Assert.Equal("Box A", Stored().GetHardwareItem(box.BoxID).DisplayName);
			Assert.Equal("pw;1", Stored().GetHardwareItem(box.BoxID).Password);

			List<string> texts = new List<string>();
			// Same address again: FillBox's OK brings up a message, which is answered OK and its
			// text kept. The box dialog is still open after that, so it is cancelled.
			Drive(F<ToolStripButton>(page, "m_add_hardware").PerformClick,
				FillBox("127.0.0.1", "Box 2", "x", ""), Answer(DialogResult.OK, texts), Cancel(typeof(HardwareConfiguration)));
			Assert.Equal(new[] { Res("ids_box_already_exists") }, texts);
			Assert.Single(Stored().HardwareItems);

			Select(list, 0);
			Drive(F<ToolStripButton>(page, "m_remove_hardware").PerformClick, Yes);
			Assert.Empty(Stored().HardwareItems);
			Assert.Empty(list.Items);
			main.Close();
		}

		[Fact]
		public void SchedulesAreAddedWithBoxesEditedAndRemovedOnTheServicePage()
		{
			WriteConfig(d => d.HardwareItems.Add(new ConfigHardwareItem { DisplayName = "Box 1", Address = "127.0.0.1", Password = "", Description = "", BoxID = "b1" }));
			MainDialog main = OpenMain(MainDialog.OMDS_SERVICE_NODE);
			ServiceSchedule page = F<ServiceSchedule>(main, "m_service_dlg");
			ListView list = F<ListView>(page, "m_list");

			string title = null;
			// Posts the dialog's own add-hardware button, which opens HardwareSelector; its first
			// row is chosen, and then the schedule dialog is confirmed.
			Drive(F<ToolStripButton>(page, "m_add_schedule").PerformClick, f =>
			{
				if (!(f is ScheduleConfiguration)) return false;
				title = f.Text;
				F<TextBox>(f, "m_name").Text = "Nightly";
				F<RadioButton>(f, "m_dayly").Checked = true;
				F<DateTimePicker>(f, "m_day_time").Value = new DateTime(2000, 1, 1, 3, 15, 0);
				f.BeginInvoke((MethodInvoker)F<ToolStripButton>(f, "m_add_hardware").PerformClick);
				return true;
			}, Ok("HardwareSelector", f => Select(F<ListView>(f, "m_list"), 0)), Ok("ScheduleConfiguration", f => { }));
			Assert.Equal(Res("ids_add_schedule"), title);
			ConfigScheduleItem saved = Stored().ScheduleItems[0];
			Assert.Equal(ScheduleType.ScheduleTypeDaily, saved.ScheduleType);
			Assert.Equal(new[] { 3, 15 }, new[] { saved.Time.Hour, saved.Time.Minute });
			Assert.Equal("b1", saved.HardwareLinks[0]);
			ScheduleItem row = (ScheduleItem)list.Items[0];
			Assert.Equal("Nightly", row.Displayname);

			Select(list, 0);
			Drive(F<ToolStripButton>(page, "m_edit_schedule").PerformClick, Ok("ScheduleConfiguration", f =>
			{
				title = f.Text;
				F<RadioButton>(f, "m_weekly").Checked = true;
				// Weekday index 3 is expected back as WeekDay 3.
				F<ComboBox>(f, "m_week_weekday").SelectedIndex = 3;
			}));
			Assert.Equal(Res("ids_edit_schedule"), title);
			saved = Stored().GetScheduleItem(saved.ScheduleId);
			Assert.Equal(ScheduleType.ScheduleTypeWeekly, saved.ScheduleType);
			Assert.Equal(3, saved.WeekDay);

			Select(list, 0);
			List<string> texts = new List<string>();
			// The question names the schedule and is answered Yes; a message follows and is
			// answered OK.
			Drive(F<ToolStripButton>(page, "m_remove_schedule").PerformClick, Answer(DialogResult.Yes, texts), Answer(DialogResult.OK, texts));
			Assert.Equal(String.Format(Res("ids_remove_schedule_question"), "Nightly"), texts[0]);
			Assert.Empty(Stored().ScheduleItems);
			Assert.Empty(list.Items);
			main.Close();
		}

		/// <summary>
		/// Each kind, set in the dialog to the current minute, is due now for the service's check, and
		/// set one step later it is not. The month-day list reaches the 31st.
		/// </summary>
		[Fact]
		public void EachScheduleKindIsDueWhenTheDialogSaysSo()
		{
			WriteConfig(null);
			// Past second 45, sleep into the next minute so every check runs inside one minute; at
			// second 50 it sleeps 11 seconds.
			if (DateTime.Now.Second > 45)
			{
				Thread.Sleep((61 - DateTime.Now.Second) * 1000);
			}
			DateTime now = DateTime.Now;
			DateTime later = now.AddMinutes(1);
			DateTime time = new DateTime(2000, 1, 1, now.Hour, now.Minute, 0);

			Assert.True(Due("m_monthly", f => { F<ComboBox>(f, "m_month_day").SelectedIndex = now.Day - 1; F<DateTimePicker>(f, "m_month_time").Value = time; }, now));
			// Index i is day i+1, so Day % 31 picks the next day: on the 15th index 15, the 16th;
			// on the 31st index 0, the 1st.
			Assert.False(Due("m_monthly", f => { F<ComboBox>(f, "m_month_day").SelectedIndex = now.Day % 31; F<DateTimePicker>(f, "m_month_time").Value = time; }, now));
			Assert.True(Due("m_weekly", f => { F<ComboBox>(f, "m_week_weekday").SelectedIndex = (int)now.DayOfWeek; F<DateTimePicker>(f, "m_week_time").Value = time; }, now));
			Assert.False(Due("m_weekly", f => { F<ComboBox>(f, "m_week_weekday").SelectedIndex = (int)now.DayOfWeek; F<DateTimePicker>(f, "m_week_time").Value = time.AddMinutes(1); }, now));
			// Indexes follow DayOfWeek numbering; Saturday, 6, wraps to Sunday, 0.
			Assert.False(Due("m_weekly", f => { F<ComboBox>(f, "m_week_weekday").SelectedIndex = ((int)now.DayOfWeek + 1) % 7; F<DateTimePicker>(f, "m_week_time").Value = time; }, now));
			Assert.True(Due("m_dayly", f => F<DateTimePicker>(f, "m_day_time").Value = time, now));
			// Hour and minute both come from later, so 10:59 correctly gives 11:00.
			Assert.False(Due("m_dayly", f => F<DateTimePicker>(f, "m_day_time").Value = new DateTime(2000, 1, 1, later.Hour, later.Minute, 0), now));
			Assert.True(Due("m_hourly", f => F<DateTimePicker>(f, "m_hour").Value = time, now));
			Assert.False(Due("m_hourly", f => F<DateTimePicker>(f, "m_hour").Value = new DateTime(2000, 1, 1, 0, later.Minute, 0), now));
			// Started 14 minutes ago, a 7-minute interval is expected due; started 3 minutes ago,
			// it isn't.
			Assert.True(Due("m_minute_intervall", f => F<DateTimePicker>(f, "m_minute").Value = new DateTime(2000, 1, 1, 0, 7, 0), now.AddMinutes(-14)));
			Assert.False(Due("m_minute_intervall", f => F<DateTimePicker>(f, "m_minute").Value = new DateTime(2000, 1, 1, 0, 7, 0), now.AddMinutes(-3)));
			// Minutes are counted from the start, across hours; an interval of 0 is never due.
			Assert.True(Due("m_minute_intervall", f => F<DateTimePicker>(f, "m_minute").Value = new DateTime(2000, 1, 1, 0, 45, 0), now.AddMinutes(-90)));
			// With 60 minutes elapsed a 45-minute interval leaves 15 over, so it's not due; 90
			// minutes, as above, is due.
			Assert.False(Due("m_minute_intervall", f => F<DateTimePicker>(f, "m_minute").Value = new DateTime(2000, 1, 1, 0, 45, 0), now.AddMinutes(-60)));
			Assert.False(Due("m_minute_intervall", f => F<DateTimePicker>(f, "m_minute").Value = new DateTime(2000, 1, 1, 0, 0, 0), now));
			Assert.False(Stored().MustExecuteScheduleItem("unknown", now, null));

			ScheduleConfiguration dlg = new ScheduleConfiguration(ScheduleConfigurationType.ScheduleConfigurationTypeAdd, "");
			ComboBox days = F<ComboBox>(dlg, "m_month_day");
			Assert.Equal(31, days.Items.Count);
			// The last entry is the 31st, in the tool's own format.
			Assert.Equal(String.Format(Res("ids_month_day_format"), 31), days.Items[30]);
			dlg.Dispose();
		}

		/// <summary>
		/// Saves a schedule of the given kind through a shown add dialog, then asks the stored
		/// configuration whether it is due for start. Calls append to the same configuration, so
		/// the last stored item is the one just made.
		/// </summary>
		static bool Due(string kind, Action<Form> set, DateTime start)
		{
			ScheduleConfiguration dlg = new ScheduleConfiguration(ScheduleConfigurationType.ScheduleConfigurationTypeAdd, "");
			dlg.Show();
			F<RadioButton>(dlg, kind).Checked = true;
			set(dlg);
			F<TextBox>(dlg, "m_name").Text = kind;
			F<Button>(dlg, "m_ok").PerformClick();
			MainConfigurationData data = Stored();
			ConfigScheduleItem item = data.ScheduleItems[data.ScheduleItems.Count - 1];
			return data.MustExecuteScheduleItem(item, start, null);
		}

		[Fact]
		public void SaveAsWritesTheStoredConfigurationAndImportReadsItBack()
		{
			string file = Path.Combine(Path.GetTempPath(), "bmx-saveas-" + Guid.NewGuid().ToString("N") + ".config");
			WriteConfig(d => d.HardwareItems.Add(new ConfigHardwareItem { DisplayName = "Saved box", Address = "127.0.0.9", Password = "p", Description = "", BoxID = "s1" }));
			MainDialog main = OpenMain(MainDialog.OMDS_HARDWARE_NODE);
			try
			{
				Drive(F<ToolStripMenuItem>(main, "saveAsToolStripMenuItem").PerformClick, ChooseFile(file));
				MainConfigurationData copy = new MainConfigurationData();
				copy.Load(file);
				Assert.Equal("Saved box", copy.GetHardwareItem("s1").DisplayName);

				// Empties the store while the window stays open, so only the import can bring the
				// box back.
				WriteConfig(null);
				List<string> texts = new List<string>();
				Drive(F<ToolStripMenuItem>(main, "importToolStripMenuItem").PerformClick, ChooseFile(file), Answer(DialogResult.Yes, texts));
				Assert.Equal(new[] { Res("ids_overwrite_configuration") }, texts);
				Assert.Equal("127.0.0.9", Stored().GetHardwareItem("s1").Address);
				ListView list = F<ListView>(F<HardwareList>(main, "m_hardware_dlg"), "m_list");
				// The open hardware page shows the imported box.
				Assert.Equal("Saved box", list.Items[0].Text);

				// A file that is not a configuration leaves a whole, empty configuration that later saves reach.
				File.WriteAllText(file, "not a configuration");
				Drive(F<ToolStripMenuItem>(main, "importToolStripMenuItem").PerformClick, ChooseFile(file), Yes);
				Assert.Empty(Stored().HardwareItems);
				Drive(F<ToolStripButton>(F<HardwareList>(main, "m_hardware_dlg"), "m_add_hardware").PerformClick, FillBox("127.0.0.3", "New box", "p", ""));
				Assert.Equal("New box", Stored().HardwareItems[0].DisplayName);
			}
			finally
			{
				main.Close();
				File.Delete(file);
			}
		}

		[Fact]
		public void PredecessorRegistrySettingsAreImportedAndTheirAbsenceIsReported()
		{
			const string key = "SOFTWARE\\Priroza\\OMGADS";
			// Cleared first so the first import finds nothing; false keeps a missing key from
			// throwing.
			Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Priroza", false);
			WriteConfig(null);
			MainDialog main = OpenMain(MainDialog.OMDS_SERVICE_NODE);
			try
			{
				List<string> texts = new List<string>();
				// Without the key the import is confirmed and then reports an error, which is the
				// second collected text.
				Drive(F<ToolStripMenuItem>(main, "m_adsnr_import").PerformClick, Answer(DialogResult.Yes, texts), Answer(DialogResult.OK, texts));
				Assert.Equal(Res("ids_adsnr_import_error"), texts[1]);
				Assert.Empty(Stored().ScheduleItems);

				RegistryKey reg = Registry.LocalMachine.CreateSubKey(key);
				reg.SetValue("Sys_Ip", "127.0.0.5;127.0.0.6");
				// One encoded password for two addresses, so the second box gets an empty one, as
				// asserted below.
				reg.SetValue("Sys_Pw", new CSVarCrypt().Encode("secret") + ";");
				// Per the asserts below, this becomes a weekly schedule on weekday 3 at 14:30.
				reg.SetValue("Schedule", "W3:14:30");
				reg.Close();
				Drive(F<ToolStripMenuItem>(main, "m_adsnr_import").PerformClick, Yes);

				MainConfigurationData data = Stored();
				Assert.Equal(new[] { "127.0.0.5", "127.0.0.6" }, new[] { data.HardwareItems[0].Address, data.HardwareItems[1].Address });
				Assert.Equal(new[] { "secret", "" }, new[] { data.HardwareItems[0].Password, data.HardwareItems[1].Password });
				ConfigScheduleItem schedule = data.ScheduleItems[0];
				Assert.Equal(ScheduleType.ScheduleTypeWeekly, schedule.ScheduleType);
				Assert.Equal(new[] { 3, 14, 30 }, new[] { schedule.WeekDay, schedule.Time.Hour, schedule.Time.Minute });
				Assert.Equal(new[] { data.HardwareItems[0].BoxID, data.HardwareItems[1].BoxID }, new[] { schedule.HardwareLinks[0], schedule.HardwareLinks[1] });
				Assert.Equal(schedule.DisplayName, F<ListView>(F<ServiceSchedule>(main, "m_service_dlg"), "m_list").Items[0].Text);
			}
			finally
			{
				main.Close();
				Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Priroza", false);
			}
		}

		[Fact]
		public void ServicePageListsSchedulesAndInstallFailsWithAMessageWithoutServiceManager()
		{
			WriteConfig(d =>
			{
				d.ScheduleItems.Add(new ConfigScheduleItem { DisplayName = "On", ScheduleId = "s1", ScheduleType = ScheduleType.ScheduleTypeDaily });
				// Enable = 0 shows this row with image index 2; the enabled row shows 1.
				d.ScheduleItems.Add(new ConfigScheduleItem { DisplayName = "Off", ScheduleId = "s2", ScheduleType = ScheduleType.ScheduleTypeDaily, Enable = 0 });
			});
			MainDialog main = OpenMain(MainDialog.OMDS_SERVICE_NODE);
			ServiceSchedule page = F<ServiceSchedule>(main, "m_service_dlg");
			ListView list = F<ListView>(page, "m_list");
			Assert.Equal(new[] { "On", "Off" }, new[] { list.Items[0].Text, list.Items[1].Text });
			Assert.Equal(new[] { 1, 2 }, new[] { list.Items[0].ImageIndex, list.Items[1].ImageIndex });

			ToolStripButton install = F<ToolStripButton>(page, "m_add_service");
			Assert.True(install.Enabled);
			List<string> texts = new List<string>();
			// Install asks first and then reports. Here the report is non-empty but not the
			// success text, and the list is unchanged.
			Drive(install.PerformClick, Answer(DialogResult.Yes, texts), Answer(DialogResult.OK, texts));
			Assert.Equal(Res("ids_add_service_question"), texts[0]);
			Assert.False(String.IsNullOrEmpty(texts[1]));
			Assert.NotEqual(Res("ids_add_service_success"), texts[1]);
			Assert.Equal(2, list.Items.Count);
			main.Close();
		}
	}
}
