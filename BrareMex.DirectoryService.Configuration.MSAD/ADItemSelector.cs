  /*
   * Loads Active Directory schema class names or attribute names on a BackgroundWorker and lets
   * the user tick entries in a grouped, checkable list. The constructor starts the worker, fills a
   * "typical" group with fixed names and disables the dialog. DoWork reports a total first and
   * then one name per result, which OnProgressChanged turns into progress-bar setup or new items
   * in the "all" group. OnRunWorkerCompleted shows any error, pre-checks names from the initial
   * list, swaps the placeholder list for the real one and re-enables the dialog. Objects then
   * returns the checked names.
   */
  using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using Microsoft.Win32;
using System.ComponentModel;
using System.DirectoryServices;
using BrareMex.DirectoryService.Configuration;
using BrareMex.DirectoryService.Configuration.MSAD.Properties;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
	public partial class ADItemSelector : System.Windows.Forms.Form
	{
		/// <summary>
		/// Carries one report from DoWork to OnProgressChanged: with progress 0, Max sets the bar
		/// range; otherwise Name is the entry to add.
		/// </summary>
		private class ProgressParam
		{
			public int Max = 0;
			public int Min = 0;
			public string Name = "";

			public ProgressParam()
			{
			}
		}

		/// <summary>
		/// Created and started in the constructor and cancelled by OnCancel; its handlers are the
		/// only code that fills the "all" group.
		/// </summary>
		private System.ComponentModel.BackgroundWorker m_worker = null;
		private ADItemSelectionMode m_mode;
		private System.Windows.Forms.ImageList m_ilist = null;

		private string m_dc = "";
		private string m_username = "";
		private string m_password = "";
		/// <summary>
		/// Comma, semicolon or space separated names that are checked once loading completes.
		/// </summary>
		private string m_objectlist = "";


		public ADItemSelector(ADItemSelectionMode Mode, string Objects, string DC, string Username, string Password)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_dc = DC;
			m_username = Username;
			m_password = Password;

			m_mode = Mode;
			m_worker = new System.ComponentModel.BackgroundWorker();
			m_worker.WorkerReportsProgress = true;
			m_worker.WorkerSupportsCancellation = true;
			m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunWorkerCompleted);
			m_worker.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);
			m_worker.DoWork += new DoWorkEventHandler(DoWork);

			// Progress and completion handlers are marshalled to the UI thread, so the groups
			// added below already exist when OnProgressChanged looks up "all".
			m_worker.RunWorkerAsync(Mode);

			m_list.Dock = System.Windows.Forms.DockStyle.Fill;
			m_dummy_list.Dock = System.Windows.Forms.DockStyle.Fill;

			m_ilist = new System.Windows.Forms.ImageList();

			// The placeholder list holds one owner-drawn item while loading runs;
			// OnRunWorkerCompleted hides it and shows m_list.
			m_list.Visible = false;
			m_dummy_list.Visible = true;
			m_dummy_list.Items.Add("dummy");
			// Every item created in this class uses image index 0, which is this first image.
			m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.msaditem);
			m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.msad);
			m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.server);
			m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.service);
			m_list.SmallImageList = m_ilist;
			m_list.LargeImageList = m_ilist;

			m_objectlist = Objects;

			// Stretches both the bar and the label from the label's left edge to the bar's old
			// right edge, so they share one spot and are shown in turn.
			int rt = m_progress.Right;
			m_progress.Location = m_status_label.Location;
			m_progress.Width = rt - m_progress.Location.X;
			m_status_label.Width = rt - m_progress.Location.X;

			m_progress.Visible = false;
			m_status_label.Visible = true;

			if (Mode == ADItemSelectionMode.ADItemSelectionObjectClass)
			{
				// Add list of typical classes...
				m_list.Groups.Add("typical", GetResourceString("ids_typical_classes"));
				m_list.Groups.Add("all", GetResourceString("ids_all_classes"));

				foreach (string item in new string[] {"user", "contact", "publicFolder"})
				{
					// Fixed names go into "typical", and loaded names go into "all", so the same
					// text can appear twice in the list.
					ListViewItem new_item = new ListViewItem(item, 0, m_list.Groups["typical"]);
					m_list.Items.Add(new_item);
				}
			}
			else
			{
				// Add attributes manually...
				m_list.Groups.Add("typical", GetResourceString("ids_typical_properties"));
				m_list.Groups.Add("all", GetResourceString("ids_all_properties"));

				foreach (string item in new string[] {"proxyAddresses", "msRTCSIP-Line", "msRTCSIP-PrivateLine", "homePhone", "facsimileTelephoneNumber", "mobile", "ipPhone", "otherFacsimileTelephoneNumber", "otherHomePhone", "otherIpPhone"})
				{
					ListViewItem new_item = new ListViewItem(item, 0, m_list.Groups["typical"]);
					m_list.Items.Add(new_item);
				}
			}

			// Stays disabled until OnRunWorkerCompleted calls ActivateDialog(true).
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			ActivateDialog(false);
		}

		/// <summary>
		/// Cancel is left enabled, so loading can be abandoned while the tab and OK are off.
		/// </summary>
		private void ActivateDialog(bool activate)
		{
			m_main_tab.Enabled = activate;
			m_ok.Enabled = activate;
			m_list.Select();
		}

		/// <summary>
		/// Runs on the worker thread and touches no controls; everything reaches the UI through
		/// ReportProgress. Exceptions are stored in e.Result instead of thrown.
		/// </summary>
		private void DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker worker = (BackgroundWorker)sender;
			// The given domain controller and credentials are used; without a user name the current
			// identity binds, as before.
			string server = (m_dc != "") ? m_dc + "/" : "";
			string username = (m_username != "") ? m_username : null;
			string password = (m_username != "") ? m_password : null;
			System.DirectoryServices.DirectoryEntry rootDse = new System.DirectoryServices.DirectoryEntry("LDAP://" + server + "rootdse", username, password);

			if ((ADItemSelectionMode)e.Argument == ADItemSelectionMode.ADItemSelectionObjectClass)
			{
				// Directory class...
				string schema = (string)rootDse.Properties["schemaNamingContext"].Value;
				// The schema container path comes from rootDSE's schemaNamingContext, and every
				// classSchema object in it is searched.
				System.DirectoryServices.DirectorySearcher search = new System.DirectoryServices.DirectorySearcher(new System.DirectoryServices.DirectoryEntry("LDAP://" + server + schema, username, password), "(objectClass=classSchema)");
				search.PropertiesToLoad.Add("lDAPDisplayName");
				System.DirectoryServices.SearchResultCollection results = null;
				ProgressParam p = new ProgressParam();

				try
				{
					results = search.FindAll();

					p.Max = results.Count;
					p.Min = 0;
					p.Name = "";
					// Progress 0 is a marker meaning "set up the bar with Max"; 1 means "add this
					// name". Neither value is a real percentage.
					worker.ReportProgress(0, p);

					foreach (System.DirectoryServices.SearchResult result in results)
					{
						string dispname = (string)result.GetDirectoryEntry().Properties["lDAPDisplayName"].Value;
						p = new ProgressParam();
						p.Max = results.Count;
						p.Min = 0;
						p.Name = dispname;
						worker.ReportProgress(1, p);

						// Cancellation is checked after each reported name. The loop just stops
						// and does not set e.Cancel.
						if (worker.CancellationPending)
							break;
					}
				}
				catch (Exception ex)
				{
					e.Result = ex;
				}
			}
			else if ((ADItemSelectionMode)e.Argument == ADItemSelectionMode.ADItemSelectionAttribute)
			{
				string schema = (string)rootDse.Properties["schemaNamingContext"].Value;
				// Only attributes whose attributeSyntax is one of the six listed values are
				// returned.
				System.DirectoryServices.DirectorySearcher search = new System.DirectoryServices.DirectorySearcher(new System.DirectoryServices.DirectoryEntry("LDAP://" + server + schema, username, password), "(&(objectClass=attributeSchema)(|(attributeSyntax=2.5.5.1)(attributeSyntax=2.5.5.3)(attributeSyntax=2.5.5.4)(attributeSyntax=2.5.5.5)(attributeSyntax=2.5.5.6)(attributeSyntax=2.5.5.12)))");
				search.PropertiesToLoad.Add("lDAPDisplayName");
				// Results come back in pages of 150; the class search above sets no page size.
				search.PageSize = 150;
				System.DirectoryServices.SearchResultCollection results = null;
				ProgressParam p = new ProgressParam();

				try
				{
					results = search.FindAll();

					p.Max = results.Count;
					p.Min = 0;
					p.Name = "";
					worker.ReportProgress(0, p);

					foreach (System.DirectoryServices.SearchResult result in results)
					{
						string dispname = (string)result.GetDirectoryEntry().Properties["lDAPDisplayName"].Value;
						p = new ProgressParam();
						p.Max = results.Count;
						p.Min = 0;
						p.Name = dispname;
						worker.ReportProgress(1, p);

						if (worker.CancellationPending)
							break;
					}
				}
				catch (Exception ex)
				{
					e.Result = ex;
				}
			}
		}

		/// <summary>
		/// Checked texts are de-duplicated in list order and joined with ", ". For example,
		/// "mobile" checked in both groups plus "ipPhone" gives two names, not three. The setter
		/// only stores the text, which is applied in OnRunWorkerCompleted.
		/// </summary>
		public string Objects
		{
			get
			{
				System.Collections.Generic.List<string> lst = new System.Collections.Generic.List<string>();	
				string ret = "";

				// Check to see which items have been selected...
				foreach (ListViewItem r in m_list.Items)
				{
					if (r.Checked)
					{
						if (!lst.Contains(r.Text))
							lst.Add(r.Text);
					}
				}

				foreach (string r in lst)
				{
					if (ret.Length > 0)
						ret += ", ";
					ret += r;
				}

				return ret;
			}
			set
			{
				m_objectlist = value;
			}
		}

		private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			ProgressParam p = (ProgressParam)e.UserState;

			if (e.ProgressPercentage == 0)
			{
				//
				// Initialize progress bar...
				//
				m_progress.Maximum = p.Max;
				m_progress.Minimum = p.Min;
				m_progress.Step = 1;
				m_progress.Visible = true;
				// The label is hidden while the bar shows; the count text set here appears once
				// loading ends.
				m_status_label.Visible = false;
				m_status_label.Text = string.Format(GetResourceString("ids_item_count_format"), p.Max);
			}
			else
			{
				//
				// Add items...
				//
				ListViewItem item = new ListViewItem(p.Name, 0, m_list.Groups["all"]);
				m_list.Items.Add(item);
				// Each name advances the bar by one step, so it reaches Max when every result has
				// been reported.
				m_progress.PerformStep();
			}
		}

		/// <summary>
		/// e.Error holds exceptions that escaped DoWork, such as a failed rootDSE read outside the
		/// try; e.Result holds the ones caught inside.
		/// </summary>
		private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A failed directory read is shown; the list keeps what was loaded.
			Exception error = (e.Error != null) ? e.Error : e.Result as Exception;
			if (error != null)
				MessageBox.Show(this, error.Message);

			if (m_objectlist != "")
			{
				// For example, "user; contact,publicFolder" yields three tags. Matching ignores
				// case, and every matching item in either group is checked and selected.
				string[] ObjectTags = m_objectlist.Split(new string[] {",", ";", " "}, StringSplitOptions.RemoveEmptyEntries);

				if (ObjectTags.Length != 0)
				{
					foreach (string s in ObjectTags)
					{
						foreach (ListViewItem item in m_list.Items)
						{
							if (item.Text.ToLower() == s.ToLower())
							{
								item.Checked = true;
								item.Selected = true;
							}
						}
					}
				}
			}

			m_progress.Value = 0;
			m_list.Visible = true;
			m_dummy_list.Visible = false;

			m_progress.Visible = false;
			m_status_label.Visible = true;

			ActivateDialog(true);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			// ActivateDialog has just enabled OK unconditionally; this call disables it again when
			// nothing is checked.
			OnCheckChanged(m_list, null);
		}

		/// <summary>
		/// Tries the satellite resources first, then the Properties resources, and returns
		/// "&lt;?&gt;" only when both lookups throw.
		/// </summary>
		private string GetResourceString(string str)
		{
			ResourceManager r1 = new ResourceManager("BrareMex.DirectoryService.Configuration.MSAD.Satellite_Resources.Resources", this.GetType().Assembly);
			// Try to locate the resource manager...
			ResourceManager r2 = BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.ResourceManager;

			try
			{
				return r1.GetString(str);
			}
			catch
			{
				try
				{
					return r2.GetString(str);
				}
				catch
				{
					return "<?>";
				}
			}
		}

		private void OnOK(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Sleeps and pumps messages until the worker stops, so queued progress and completion
		/// handlers run before the form closes. Each pass waits one second.
		/// </summary>
		private void OnCancel(object sender, System.EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			m_worker.CancelAsync();

			while (m_worker.IsBusy)
			{
				System.Threading.Thread.Sleep(1000);
				System.Windows.Forms.Application.DoEvents();
			}

			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Close();
		}

		/// <summary>
		/// Draws the localized "no items" text centred across the whole list width, on the
		/// placeholder row made 20 pixels taller.
		/// </summary>
		private void OnDummyDrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
		{
			System.Windows.Forms.ListView l = (System.Windows.Forms.ListView)sender;

			Rectangle r = e.Item.Bounds;
			r.Width = l.Width;
			r.Height = r.Height + 20;

			System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;

			e.Graphics.DrawString(GetResourceString("ids_no_items"), l.Font, new System.Drawing.SolidBrush(l.ForeColor), r, sf);
		}

		private void OnDummyDrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		/// <summary>
		/// OK is enabled when at least one item is checked. e is unused and may be null, as in the
		/// call from OnRunWorkerCompleted.
		/// </summary>
		private void OnCheckChanged(object sender, ItemCheckedEventArgs e)
		{
			foreach (ListViewItem r in m_list.Items)
			{
				if (r.Checked)
				{
					m_ok.Enabled = true;
					return;
				}
			}

			m_ok.Enabled = false;
		}
	}
}
