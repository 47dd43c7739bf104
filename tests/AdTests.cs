extern alias msad;

using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;
using msad::BrareMex.DirectoryService.Configuration.MSAD;
using Xunit;
using AdPlugin = msad::BrareMex.DirectoryService.Configuration.DLLInformation;
using static BrareMex.DirectoryService.Tests.Ui;

namespace BrareMex.DirectoryService.Tests
{
	/// <summary>
	/// A throwaway slapd (stubs/ad/slapd.sh) on 127.0.0.1 holding the test entries below.
	/// </summary>
	public class AdDirectory : IDisposable
	{
		public const string Root = "ou=Staff,dc=ad,dc=test";
		public const string User = "cn=Alice,ou=Staff,dc=ad,dc=test";
		public const string Password = "alice-pw";
		private const string Entries = @"dn: ou=Staff,dc=ad,dc=test
objectClass: organizationalUnit
ou: Staff

dn: cn=Alice,ou=Staff,dc=ad,dc=test
objectClass: user
cn: Alice
displayName: Alice
msRTCSIP-Line: tel:+49 30 1234-10
proxyAddresses: FAX:+49 30 1234-99
proxyAddresses: SMTP:alice@ad.test
userPassword: alice-pw

dn: cn=Bob,ou=Staff,dc=ad,dc=test
objectClass: contact
cn: Bob
msRTCSIP-PrivateLine: +49 30 1234-20

dn: ou=Other,dc=ad,dc=test
objectClass: organizationalUnit
ou: Other

dn: cn=Eve,ou=Other,dc=ad,dc=test
objectClass: user
cn: Eve
msRTCSIP-Line: tel:+49 30 1234-50
";
		private static readonly string Script = "\"" + Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "stubs", "ad", "slapd.sh")) + "\" ";
		private readonly string m_dir = Path.Combine(Path.GetTempPath(), "ad-" + Guid.NewGuid().ToString("N"));
		public readonly string Dc;

		public AdDirectory()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			Dc = "127.0.0.1:" + port;
			string ldif = m_dir + ".ldif";
			File.WriteAllText(ldif, Entries);
			Run("/bin/sh", Script + string.Format("start {0} \"{1}\" secret \"{2}\"", port, m_dir, ldif));
			File.Delete(ldif);
		}

		public void Dispose()
		{
			Run("/bin/sh", Script + "stop \"" + m_dir + "\"");
		}
	}

	public class AdTests : IClassFixture<AdDirectory>, IClassFixture<BoxStandIn>, IDisposable
	{
		private readonly AdDirectory m_ad;
		private readonly BoxStandIn m_box;
		private readonly string m_work = Path.Combine(Path.GetTempPath(), "adtests-" + Guid.NewGuid().ToString("N"));

		public AdTests(AdDirectory ad, BoxStandIn box)
		{
			m_ad = ad;
			m_box = box;
			Directory.CreateDirectory(m_work);
		}

		public void Dispose()
		{
			Directory.Delete(m_work, true);
		}

		/// <summary>Staff numbers from msRTCSIP-Line/-PrivateLine and FAX proxies, "+4930" rewritten to "0".</summary>
		internal static MSADListItemConfig StaffList(string dc, string folder, string name, string password)
		{
			MSADListItemConfig list = new MSADListItemConfig();
			list.Guid = Guid.NewGuid().ToString();
			list.ConfigName = name;
			list.SpecificDC = true;
			list.Dc = dc;
			list.RootPath = AdDirectory.Root;
			list.Username = AdDirectory.User;
			list.Password = password;
			list.DestinationPath = Path.Combine(folder, name + ".txt");
			list.EnableLog = true;
			list.LogfilePath = Path.Combine(folder, name + ".log");
			MSADFilterCriterion criterion = new MSADFilterCriterion();
			criterion.Displayname = "Staff";
			criterion.Selection_Attributes = "msRTCSIP-Line, msRTCSIP-PrivateLine, proxyAddresses";
			criterion.Selection_Use_Global_Response = false;
			criterion.Selection_Proxy_Fax = true;
			criterion.Selection_RegularExpressionEnabled = true;
			criterion.Selection_ExpressionItems.Add(new RegularExpressionItem { Expression = @"^\+4930(\d+)$", Replacement = @"0\1" });
			list.SearchCriteria.Add(criterion);
			return list;
		}

		/// <summary>Saves the lists and, for each given schedule, one box on 127.0.0.1 it serves.</summary>
		private static void SaveConfiguration(ConfigScheduleItem[] schedules, params MSADListItemConfig[] lists)
		{
			MainConfigurationData data = new MainConfigurationData();
			data.CreateUserInterfaceConfig();
			data.HardwareItems.Add(new ConfigHardwareItem { DisplayName = "Box", Address = "127.0.0.1", Password = BoxStandIn.Password, BoxID = "box1" });
			foreach (ConfigScheduleItem schedule in schedules)
			{
				schedule.Enable = 1;
				schedule.HardwareLinks.Add("box1");
				data.ScheduleItems.Add(schedule);
			}
			MSADListItemConfigCollection collection = new MSADListItemConfigCollection();
			foreach (MSADListItemConfig list in lists)
			{
				list.EncodeXml();
				collection.Add(list);
			}
			data.PluginItems.Add(new ConfigPluginItem { DisplayName = SourceMSAD.PLUGIN_NAME_MSAD, XmlData = collection.GetXmlData() });
			data.Save();
		}

		private static MSADListItemConfig StoredList(int index)
		{
			MainConfigurationData data = new MainConfigurationData();
			data.Load();
			return new MSADListItemConfigCollection(data.GetPluginItem(SourceMSAD.PLUGIN_NAME_MSAD).XmlData)[index];
		}

		[Fact]
		public void ToolShowsTheAdNodeWhosePageAddsEditsClonesAndRemovesConfigurations()
		{
			SaveConfiguration(new ConfigScheduleItem[0]);
			// As the tool loads each plugin of its folder (the test host's startup folder holds none).
			OmServicePlugin plugin = new OmServicePlugin(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrareMex.DirectoryService.Configuration.MSAD.dll"));
			Assert.Equal("Active Directory", plugin.PluginName);
			Assert.NotNull(plugin.NodeImage);
			TreeView tree = new TreeView();
			CfgTreeNode sources = new CfgTreeNode(CfgNodeType.CfgNodeTypeSources, "Sources", "");
			tree.Nodes.Add(sources);
			Form host = new Form();
			host.Controls.Add(plugin.SubDialog);
			plugin.InitList(tree, sources);
			host.Show();
			plugin.UpdateList(sources);
			ListView list = F<ListView>(plugin.SubDialog, "m_ads_list");
			Assert.Empty(list.Items);

			Drive(F<ToolStripButton>(plugin.SubDialog, "m_add_ads").PerformClick, Ok("ADListConfiguration", dlg =>
			{
				F<TextBox>(dlg, "m_name").Text = "Staff";
				TextBox password = F<TextBox>(dlg, "m_password");
				password.Focus();
				password.Text = "pw-secret";
				F<TextBox>(dlg, "m_description").Focus();
			}));
			Assert.Equal("Staff", list.Items[0].Text);
			Assert.DoesNotContain("pw-secret", File.ReadAllText(Path.Combine(Application.StartupPath, MainConfigurationData.CONFIGURATION_FILE)));
			Assert.Equal("pw-secret", StoredList(0).Password);

			list.Items[0].Selected = true;
			Drive(F<ToolStripButton>(plugin.SubDialog, "m_prop_ads").PerformClick, Ok("ADListConfiguration", dlg => F<TextBox>(dlg, "m_description").Text = "edited"));
			Assert.Equal("edited", list.Items[0].SubItems[1].Text);

			list.Items[0].Selected = true;
			F<ToolStripButton>(plugin.SubDialog, "m_clone_ads").PerformClick();
			Assert.Equal(new[] { "Staff", "Staff (Copy)" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			Assert.NotEqual(StoredList(0).Guid, StoredList(1).Guid);
			Assert.Equal("pw-secret", StoredList(1).Password);

			list.Items[0].Selected = false;
			list.Items[1].Selected = true;
			Drive(F<ToolStripButton>(plugin.SubDialog, "m_remove_ads").PerformClick, box =>
			{
				if (box.GetType().Name != "MessageBoxForm") return false;
				box.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == "Yes").PerformClick();
				return true;
			});
			Assert.Equal(new[] { "Staff" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			host.Close();
		}

		[Fact]
		public void ListDialogSavesItsSettingsAndACriterionWhoseExpressionIsTestedOnDirectoryEntries()
		{
			ConfigScheduleItem nightly = new ConfigScheduleItem { DisplayName = "Nightly", ScheduleId = "s1", ScheduleType = ScheduleType.ScheduleTypeDaily };
			SaveConfiguration(new[] { nightly });
			ADListConfiguration dlg = new ADListConfiguration(MSADListConfigurationType.MSADListConfigurationTypeAdd, "");
			dlg.Show();
			F<RadioButton>(dlg, "m_dc_2").Checked = true;
			F<TextBox>(dlg, "m_dc").Text = m_ad.Dc;
			F<TextBox>(dlg, "m_source_root").Text = AdDirectory.Root;
			F<TextBox>(dlg, "m_username").Text = AdDirectory.User;
			TextBox password = F<TextBox>(dlg, "m_password");
			password.Focus();
			password.Text = AdDirectory.Password;
			F<TextBox>(dlg, "m_username").Focus();
			F<CheckBox>(dlg, "m_enable_log").Checked = true;

			Drive(F<ToolStripButton>(dlg, "m_add_schedule").PerformClick, Ok("ScheduleSelector", sel => F<ListView>(sel, "m_list").Items[0].Selected = true));

			string tested = null;
			Drive(F<ToolStripButton>(dlg, "m_add_filter").PerformClick, item =>
			{
				if (item.GetType().Name != "ADItemConfiguration") return false;
				// A new criterion comes with its defaults; a raw LDAP filter is checked without losing them.
				Assert.Equal("New filter criterion", F<TextBox>(item, "m_displayname").Text);
				Assert.Equal(MSADFilterCriterion.DEFAULT_ATTRIBUTES, F<TextBox>(item, "m_attributes").Text);
				Assert.True(F<CheckBox>(item, "m_use_resp_groups").Checked);
				TextBox classes = F<TextBox>(item, "m_objectclass");
				Assert.Equal(MSADFilterCriterion.DEFAULT_CLASSES, classes.Text);
				classes.Text = "(objectClass=user)";
				classes.Text = "user";
				F<TextBox>(item, "m_attributes").Text = "msRTCSIP-Line, proxyAddresses";
				F<CheckBox>(item, "m_use_resp_groups").Checked = false;
				F<CheckBox>(item, "m_proxy_fax").Checked = true;
				F<CheckBox>(item, "m_src_regexp").Checked = true;
				item.BeginInvoke((Action)F<ToolStripButton>(item, "m_add_src_reg").PerformClick);
				return true;
			}, Ok("RegularExpressionEditor", editor =>
			{
				editor.GetType().GetProperty("Content").SetValue(editor, new RegularExpressionItem { Expression = @"^\+4930(\d+)$", Replacement = @"0\1" });
				F<Button>(editor, "m_test_forward").PerformClick();
				tested = F<TextBox>(editor, "m_test_replacement").Text;
			}), Ok("ADItemConfiguration", item => { }));
			F<Button>(dlg, "m_ok").PerformClick();

			// Alice is the only user under the root path; her line is the editor's first test entry.
			Assert.Equal("0123410", tested);
			MSADListItemConfig saved = StoredList(0);
			Assert.True(saved.SpecificDC);
			Assert.Equal(m_ad.Dc, saved.Dc);
			Assert.Equal(AdDirectory.Root, saved.RootPath);
			Assert.Equal(AdDirectory.User, saved.Username);
			Assert.Equal(AdDirectory.Password, saved.Password);
			Assert.True(saved.EnableLog);
			Assert.Equal("s1", saved.ScheduleItems[0]);
			MSADFilterCriterion criterion = saved.SearchCriteria[0];
			Assert.Equal("user", criterion.Selection_ObjectClasses);
			Assert.Equal("msRTCSIP-Line, proxyAddresses", criterion.Selection_Attributes);
			Assert.False(criterion.Selection_Use_Global_Response);
			Assert.True(criterion.Selection_Proxy_Fax);
			Assert.True(criterion.Selection_RegularExpressionEnabled);
			Assert.Equal(@"0\1", criterion.Selection_ExpressionItems[0].Replacement);
		}

		[Fact]
		public void CreateNowWritesTheRewrittenNumbersOfTheMatchingEntriesAndTheLst()
		{
			MSADListItemConfig list = StaffList(m_ad.Dc, m_work, "staff", AdDirectory.Password);
			SaveConfiguration(new ConfigScheduleItem[0], list);
			ADListConfiguration dlg = new ADListConfiguration(MSADListConfigurationType.MSADListConfigurationTypeEdit, list.Guid);
			dlg.Show();
			F<ToolStripButton>(dlg, "m_create_destination").PerformClick();
			dlg.Close();

			// Alice's line and FAX proxy, Bob's private line; Eve lies outside the root path.
			Assert.Equal(new[] { "0123410", "0123420", "0123499" }, File.ReadAllLines(list.DestinationPath).OrderBy(n => n));
			Assert.True(new FileInfo(Path.Combine(m_work, "staff.lst")).Length > 0);
		}

		[Fact]
		public void AFailedDirectorySearchIsLoggedAndKeepsThePreviousList()
		{
			MSADListItemConfig wrongPassword = StaffList(m_ad.Dc, m_work, "wrongpw", "wrong");
			File.WriteAllText(wrongPassword.DestinationPath, "previous\n");
			Assert.False(AdPlugin.CreateAsciiNumberListFile(wrongPassword));
			Assert.Equal("previous\n", File.ReadAllText(wrongPassword.DestinationPath));
			Assert.Contains("Invalid Credentials", File.ReadAllText(wrongPassword.LogfilePath));

			MSADListItemConfig wrongRoot = StaffList(m_ad.Dc, m_work, "wrongroot", AdDirectory.Password);
			wrongRoot.RootPath = "ou=Nowhere,dc=ad,dc=test";
			Assert.False(AdPlugin.CreateAsciiNumberListFile(wrongRoot));
			Assert.False(File.Exists(wrongRoot.DestinationPath));
			Assert.Contains("No Such Object", File.ReadAllText(wrongRoot.LogfilePath));

			// Without a root path the domain is asked of the controller; a controller that can't be
			// reached ends the search there instead of searching without a root.
			TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
			closed.Start();
			int port = ((IPEndPoint)closed.LocalEndpoint).Port;
			closed.Stop();
			MSADListItemConfig unreachable = StaffList("127.0.0.1:" + port, m_work, "unreachable", AdDirectory.Password);
			unreachable.RootPath = "";
			Assert.False(AdPlugin.CreateAsciiNumberListFile(unreachable));
			string log = File.ReadAllText(unreachable.LogfilePath);
			Assert.Contains("cannot create a connection to 127.0.0.1:" + port, log);
			Assert.DoesNotContain("cannot collect the search values", log);
		}

		[Fact]
		public void TransferNowUploadsTheLstToTheBoxesOfTheSchedules()
		{
			MSADListItemConfig list = StaffList(m_ad.Dc, m_work, "upload", AdDirectory.Password);
			list.ScheduleItems.Add("s1");
			SaveConfiguration(new[] { new ConfigScheduleItem { DisplayName = "Nightly", ScheduleId = "s1", ScheduleType = ScheduleType.ScheduleTypeDaily } }, list);
			ADListConfiguration dlg = new ADListConfiguration(MSADListConfigurationType.MSADListConfigurationTypeEdit, list.Guid);
			dlg.Show();
			F<ToolStripButton>(dlg, "m_create_destination").PerformClick();
			F<ToolStripButton>(dlg, "m_transfer").PerformClick();
			dlg.Close();

			Assert.Equal(File.ReadAllBytes(Path.Combine(m_work, "upload.lst")), File.ReadAllBytes(Path.Combine(m_box.Data, "upload.lst")));
		}

		[Fact]
		public void ServiceExecuteBuildsAndUploadsOnlyTheListsOfDueSchedules()
		{
			MSADListItemConfig due = StaffList(m_ad.Dc, m_work, "due", AdDirectory.Password);
			due.ScheduleItems.Add("every-minute");
			MSADListItemConfig later = StaffList(m_ad.Dc, m_work, "later", AdDirectory.Password);
			later.ScheduleItems.Add("later");
			SaveConfiguration(new[] {
				new ConfigScheduleItem { DisplayName = "Every minute", ScheduleId = "every-minute", ScheduleType = ScheduleType.ScheduleTypeMinute, MinuteInterval = 1 },
				new ConfigScheduleItem { DisplayName = "Later", ScheduleId = "later", ScheduleType = ScheduleType.ScheduleTypeDaily, Time = DateTime.Now.AddHours(2) } },
				due, later);

			OmServicePlugin plugin = new OmServicePlugin(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BrareMex.DirectoryService.Configuration.MSAD.dll"));
			JobExecutionInfo result = plugin.Execute(DateTime.Now, new CsLog(""));

			Assert.Equal(0u, result.ErrorCode);
			Assert.True(File.Exists(Path.Combine(m_box.Data, "due.lst")));
			Assert.False(File.Exists(Path.Combine(m_box.Data, "later.lst")));
			Assert.False(File.Exists(later.DestinationPath));
		}
	}
}
