using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration
{
	/// <summary>
	/// Zusammenfassung für HardwareFinder.
	/// </summary>
	public class HardwareFinder : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs the network search; its finished and progress events drive the progress bar, the
		/// status text and the list.
		/// </summary>
		private UdpBoxFinder m_finder;
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button m_cancel;
		private System.Windows.Forms.Button m_ok;
        private System.Windows.Forms.ListView m_list;
        private System.Windows.Forms.ColumnHeader col_name;
		private System.Windows.Forms.ColumnHeader col_version;
		private System.Windows.Forms.ColumnHeader col_ip;
		private System.Windows.Forms.ImageList m_imagelist;
		private System.Windows.Forms.ProgressBar m_progress;
		
		private string m_name = "";
		private string m_ipaddress = "";
		private string m_version = "";
		private string m_channels = "";
		private System.Windows.Forms.TabControl m_tab;
		private System.Windows.Forms.TabPage m_main_page;
		private System.Windows.Forms.Label m_status;
		private System.Windows.Forms.ColumnHeader col_channels;
		/// <summary>
		/// Index of the column whose header shows the sort arrow. It starts at 0, so the first
		/// click on another column clears the arrow from column 0.
		/// </summary>
		private int m_col;
		private BrareMex.DirectoryService.Configuration.Common.ListViewColumnSorter m_lvwColumnSorter;

		/// <summary>
		/// Call this function to send a message to any window
		/// </summary>
		/// <param name="hWnd">window handle</param>
		/// <param name="Msg">message ID</param>
		/// <param name="wParam"></param>
		/// <param name="lParam"></param>
		/// <returns></returns> 
		[DllImport("user32.dll", EntryPoint = "SendMessage")] 
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam); 

		///
		/// This function lets us change the attributes of certain columns in a
		/// list view control
		/// 
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessageITEM(IntPtr Handle, int msg, IntPtr wParam, ref HDITEM lParam);

		/// <summary>
		/// Bits of the header item's format field. The code clears one arrow whenever it sets the
		/// other, so a header never shows both.
		/// </summary>
		private const int HDI_FORMAT =	0x0004;  
		private const int HDF_LEFT =	0x000000;
		private const int HDF_STRING =	0x004000;
		private const int HDF_SORTUP =		0x0400;
		private const int HDF_SORTDOWN =	0x0200;

		/// <summary>
		/// LVM_GETHEADER returns the list view's header control handle. The two item messages are
		/// offsets 11 and 12 from the header message base 0x1200.
		/// </summary>
		private const int LVM_GETHEADER =	0x101F;
		private const int HDM_GETITEM		= 0x1200 + 11;
		private const int HDM_SETITEM		= 0x1200 + 12;

		/// 
		/// This structure contians information about an item in the header control
		/// You'll need it to alter the columns of a listview
		/// 
		private struct HDITEM
		{
			/// <summary>
			/// Field order and sizes mirror the native header item structure, and marshalling
			/// depends on that. Keep every field in place even though only mask and fmt are used.
			/// </summary>
			public Int32 mask;
			public int cxy;

			[MarshalAs(UnmanagedType.LPTStr)]
			public string pszText;

			public IntPtr hbm;
			public Int32 cchTextMax;
			public Int32 fmt;
			public Int32 lParam;

			public Int32 iImage;
			public Int32 iOrder;
		} 

		public HardwareFinder()
		{
			//
			// Pflichtaufruf für Windows Form-Designer-Unterstützung
			//
			InitializeComponent();
			
			// create Listview object
			m_lvwColumnSorter = new ListViewColumnSorter();
			// Images are added in this order, so the box image is index 0 and the hardware image
			// is index 1. List items pick index 0.
			m_imagelist = new ImageList ();
			m_imagelist.Images.Add (BrareMex.DirectoryService.Configuration.Properties.Resources.box);
			m_imagelist.Images.Add (BrareMex.DirectoryService.Configuration.Properties.Resources.hardware);
			
			// init
			m_finder = new UdpBoxFinder();
			m_finder._OnBoxFindingFinished += new OnBoxFindingFinished(this.m_finder__OnBoxFindingFinished);
			m_finder._OnBoxFindingPercentageChanged += new OnBoxFindingPercentageChanged(this.m_finder__OnBoxFindingPercentageChanged);
			
			// init progress bar
			m_progress.Maximum = 100;
			m_progress.Minimum = 0;
			
			// init listview
			m_list.SmallImageList = m_imagelist;
			m_list.ListViewItemSorter = m_lvwColumnSorter;
			
			// disable buttons
			m_ok.Enabled = false;
			// The list stays disabled until the finished handler enables it, so nothing can be
			// selected while a search runs.
			m_list.Enabled = false;
			
			// clear list
			m_list.Items.Clear ();
			
			// refresh item list with the initial search
			RefreshItemList ();
		}
   
		/// <summary>
		/// Called when the search progress has changed. Updates the progress bar.
		/// </summary>
		/// <param name="sender">hardware finder</param>
		/// <param name="e">progress data</param>
		private void m_finder__OnBoxFindingPercentageChanged(object sender, BoxFindingEventArgs e)
		{
			// update progress bar
			m_progress.Maximum = e.Maximum;
			// Maximum is set before Value because ProgressBar throws ArgumentOutOfRangeException
			// if Value falls outside Minimum..Maximum.
			m_progress.Value = e.Percentage;
		}
    
		/// <summary>
		/// Called when hardware search has finished.
		/// </summary>
		/// <param name="sender">hardware finder</param>
		/// <param name="e">ignored</param>
		private void m_finder__OnBoxFindingFinished(object sender, System.EventArgs e)
		{
			// output result
			m_status.Visible = true;
			m_progress.Visible = false;
			m_status.Text = String.Format ("Found {0} hardware devices.", m_finder.Items.Count);
			// A search that F5 started while another ran finishes after it: its rows replace the
			// earlier ones.
			m_list.Items.Clear ();
			// add items
			foreach (BoxItem item in m_finder.Items)
			{
				// Each row wraps one found BoxItem. The selection handlers rely on every row being
				// a BoxListViewItem when they cast.
				m_list.Items.Add (new BoxListViewItem (item));
			}
			// enable listview
			m_list.Enabled     = true;
		}
		
		/// <summary>
		/// Refreshes the item list. Searches for hardware devices.
		/// </summary>
		private void RefreshItemList ()
		{
			// show status
			m_status.Visible = false;
			// The status label and the progress bar swap visibility at the start and end of each
			// search.
			m_progress.Visible = true;
			m_status.Text = String.Format ("Searching...");
			// disable gui for now
			m_list.Enabled     = false;
			// A new search shows only what it finds.
			m_list.Items.Clear ();
			m_finder.Items.Clear ();
			
			// start search
			m_finder.StartBoxFinding();
		}
		
		/// <summary>
		/// Called when the selection has been changed.
		/// </summary>
		/// <param name="sender">list view/item</param>
		/// <param name="e">additional event arguments</param>
		private void OnSelChange(object sender, System.EventArgs e)
		{
			// OK is enabled only while a row is selected. If the selection is cleared, the stored
			// name, address, version and channels keep their last values.
			if (m_list.SelectedIndices.Count > 0)
			{
				m_ok.Enabled = true;
			}
			else
			{
				m_ok.Enabled = false;
			}
			
			// fill in selection properties
			if (m_list.SelectedItems.Count > 0)
			{
				// MultiSelect is off, so at most one row is selected and index 0 is that row.
				BoxListViewItem item = (BoxListViewItem)m_list.SelectedItems[0];
				m_name = item.BoxName;
				m_ipaddress = item.BoxIPAddress;
				m_version = item.BoxVersion;
				m_channels = item.BoxChannels;
			}
		}
    
		/// <summary>
		/// Column has been clicked. Sort data.
		/// </summary>
		/// <param name="sender">button</param>
		/// <param name="e">event</param>
		private void OnColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// store old column for removal of visual feedback
			int oldcolumn = m_col;

			// remember column column to add visual feedback
			m_col = e.Column;

			// get the header
			IntPtr hWndHeader = SendMessage (this.m_list.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);

			// that's the what will store our column
			IntPtr hColumnNew = new System.IntPtr(this.m_col);
      
			// index of the previously sorted column
			IntPtr hColumnOld = new System.IntPtr(oldcolumn);
			// Clicking the sorted column again flips the order. Clicking a different column always
			// starts ascending.
			if (e.Column == m_lvwColumnSorter.SortColumn)
			{
				if (m_lvwColumnSorter.Order == SortOrder.Ascending)
				{
					m_lvwColumnSorter.Order = SortOrder.Descending;
				}
				else
				{
					m_lvwColumnSorter.Order = SortOrder.Ascending;
				}
			}
			else
			{
				// set shown column
				m_lvwColumnSorter.SortColumn = e.Column;
				m_lvwColumnSorter.Order = SortOrder.Ascending;
			}
	  
			{
				// -> now, if the old column is not the new column, then we want to remove
				// the visual feedback from the old column
				if (m_col != oldcolumn)
				{
					// so, get the old column and remove its sort markers
					//
					HDITEM hdi = new HDITEM();
					// The mask requests only the format field, so the header's text and width are
					// neither read nor written.
					hdi.mask = HDI_FORMAT;
					// The header item index goes in wParam; here it is the previously marked
					// column.
					SendMessageITEM (hWndHeader, HDM_GETITEM, hColumnOld, ref hdi);
					// Removes both arrows from the old column and keeps its other format bits.
					hdi.fmt &= ~(HDF_SORTDOWN | HDF_SORTUP);
					SendMessageITEM (hWndHeader, HDM_SETITEM, hColumnOld, ref hdi);
				}
	
				// -> now we want to put the marker into our selected column
				// so first we again get our column
				//
				HDITEM hditem = new HDITEM();
				hditem.mask = HDI_FORMAT;
				// The current format is read first so that alignment and string bits survive the
				// update.
				SendMessageITEM (hWndHeader, HDM_GETITEM, hColumnNew, ref hditem);
	  
				// (again) -> we check which sorting method has been chosen
				if (m_lvwColumnSorter.Order == SortOrder.Ascending)
				{
					// and set/remove the matching marker
					hditem.fmt &= ~HDF_SORTDOWN;
					// Exactly one arrow is set, matching the order just chosen.
					hditem.fmt |= HDF_SORTUP;
				} 
				else
				{
					hditem.fmt &= ~HDF_SORTUP;
					hditem.fmt |= HDF_SORTDOWN;
				}
	  
				// and finally - send the resulting struct to the WINAPI function
				SendMessageITEM (hWndHeader, HDM_SETITEM, hColumnNew, ref hditem);
			}
			
			// set column
			m_col = e.Column;
			// continue with Listview action...
			m_list.ListViewItemSorter = m_lvwColumnSorter;
			// ...and sort it.
			m_list.Sort();
			// also, refresh the list so that we have no "shadows" after clicking
			m_list.Invalidate();
		}
    
		/// <summary>
		/// Called when an item has been clicked. Selects it.
		/// </summary>
		/// <param name="sender">list view/item</param>
		/// <param name="e">additional event arguments</param>
		private void OnItemClick(object sender, System.EventArgs e)
		{
			m_ok.Enabled = true;
		}
		
		/// <summary>
		/// Called when an item has been doubleclicked. Selects it and closes window immediately.
		/// </summary>
		/// <param name="sender">list view/item</param>
		/// <param name="e">additional event arguments</param>
		private void OnItemDoubleClick(object sender, System.EventArgs e)
		{
			// fill in selection properties
			if (m_list.SelectedItems.Count > 0)
			{
				// Double-click copies the selection the same way as a selection change and then
				// closes with OK. It does nothing when no row is selected.
				BoxListViewItem item = (BoxListViewItem)m_list.SelectedItems[0];
				m_name = item.BoxName;
				m_ipaddress = item.BoxIPAddress;
				m_version = item.BoxVersion;
				m_channels = item.BoxChannels;
				// Complete dialog when user selects OK         
				OnOK (this, new System.EventArgs ());
			}
		}
		
		/// <summary>
		/// Called when OK has been clicked. Closes window.
		/// </summary>
		/// <param name="sender">button</param>
		/// <param name="e">event data</param>
		private void OnOK(object sender, System.EventArgs e)
		{
			// The ShowDialog caller reads this result. The selection properties are meaningful
			// only after OK.
			DialogResult = DialogResult.OK;
			Close();
		}
    
		/// <summary>
		/// Called when Cancel has been clicked. Cancels and closes window.
		/// </summary>
		/// <param name="sender">button</param>
		/// <param name="e">event data</param>
		private void OnCancel(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
    
		/// <summary>
		/// Called when a key has been released. Processed keys are:
		/// <ul>
		/// <li>F5: Refresh box list.
		/// </ul>
		/// </summary>
		/// <param name="sender">unknown object</param>
		/// <param name="e">key event data</param>
		private void OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyUp is wired on the form, the tab and the list, so F5 starts a new search wherever
			// focus is.
			if (e.KeyCode == Keys.F5)
			{
				RefreshItemList();
			}
		}
		
		// public functions
		/// <summary>
		/// Gets selected ip address.
		/// </summary>
		public string IPAddress
		{
			get
			{
				// Empty string until a row has been selected.
				return m_ipaddress;
			}
		}
		
		/// <summary>
		/// Gets selected name.
		/// </summary>
		public string BoxName
		{
			get
			{
				return m_name;
			}
		}
		
		/// <summary>
		/// Gets selected version.
		/// </summary>
		public string Version
		{
			get
			{
				return m_version;
			}
		}
		
		/// <summary>
		/// Gets selected ip address.
		/// </summary>
		public string BoxIPAddress
		{
			get
			{
				// Returns the same field as IPAddress.
				return m_ipaddress;
			}
		}


		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				m_imagelist.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardwareFinder));
			this.m_cancel = new System.Windows.Forms.Button();
			this.m_ok = new System.Windows.Forms.Button();
			this.m_list = new System.Windows.Forms.ListView();
			this.col_name = new System.Windows.Forms.ColumnHeader();
			this.col_version = new System.Windows.Forms.ColumnHeader();
			this.col_ip = new System.Windows.Forms.ColumnHeader();
			this.col_channels = new System.Windows.Forms.ColumnHeader();
			this.m_progress = new System.Windows.Forms.ProgressBar();
			this.m_tab = new System.Windows.Forms.TabControl();
			this.m_main_page = new System.Windows.Forms.TabPage();
			this.m_status = new System.Windows.Forms.Label();
			this.m_tab.SuspendLayout();
			this.m_main_page.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_cancel
			// 
			resources.ApplyResources(this.m_cancel, "m_cancel");
			this.m_cancel.Name = "m_cancel";
			this.m_cancel.UseVisualStyleBackColor = true;
			this.m_cancel.Click += new System.EventHandler(this.OnCancel);
			// 
			// m_ok
			// 
			resources.ApplyResources(this.m_ok, "m_ok");
			this.m_ok.Name = "m_ok";
			this.m_ok.UseVisualStyleBackColor = true;
			this.m_ok.Click += new System.EventHandler(this.OnOK);
			// 
			// m_list
			// 
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_name,
            this.col_version,
            this.col_ip,
            this.col_channels});
			resources.ApplyResources(this.m_list, "m_list");
			this.m_list.FullRowSelect = true;
			this.m_list.MultiSelect = false;
			this.m_list.Name = "m_list";
			this.m_list.UseCompatibleStateImageBehavior = false;
			this.m_list.View = System.Windows.Forms.View.Details;
			this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
			this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelChange);
			this.m_list.Click += new System.EventHandler(this.OnItemClick);
			this.m_list.DoubleClick += new System.EventHandler(this.OnItemDoubleClick);
			this.m_list.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			// 
			// col_name
			// 
			resources.ApplyResources(this.col_name, "col_name");
			// 
			// col_version
			// 
			resources.ApplyResources(this.col_version, "col_version");
			// 
			// col_ip
			// 
			resources.ApplyResources(this.col_ip, "col_ip");
			// 
			// col_channels
			// 
			resources.ApplyResources(this.col_channels, "col_channels");
			// 
			// m_progress
			// 
			resources.ApplyResources(this.m_progress, "m_progress");
			this.m_progress.Name = "m_progress";
			// 
			// m_tab
			// 
			this.m_tab.Controls.Add(this.m_main_page);
			resources.ApplyResources(this.m_tab, "m_tab");
			this.m_tab.Name = "m_tab";
			this.m_tab.SelectedIndex = 0;
			this.m_tab.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			// 
			// m_main_page
			// 
			this.m_main_page.Controls.Add(this.m_list);
			resources.ApplyResources(this.m_main_page, "m_main_page");
			this.m_main_page.Name = "m_main_page";
			this.m_main_page.UseVisualStyleBackColor = true;
			// 
			// m_status
			// 
			resources.ApplyResources(this.m_status, "m_status");
			this.m_status.Name = "m_status";
			// 
			// HardwareFinder
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_status);
			this.Controls.Add(this.m_tab);
			this.Controls.Add(this.m_progress);
			this.Controls.Add(this.m_ok);
			this.Controls.Add(this.m_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "HardwareFinder";
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUp);
			this.m_tab.ResumeLayout(false);
			this.m_main_page.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

    }
}
