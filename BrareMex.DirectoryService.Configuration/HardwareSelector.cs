using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration
{
	/// <summary>
	/// Summary description for HardwareSelector.
	/// </summary>
	public class HardwareSelector : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl m_tab;
		private System.Windows.Forms.TabPage m_main_page;
		private System.Windows.Forms.ListView m_list;
		private System.Windows.Forms.ColumnHeader col_name;
		private System.Windows.Forms.ColumnHeader col_description;
		private System.Windows.Forms.ProgressBar m_progress;
		private System.Windows.Forms.Button m_ok;
		private System.Windows.Forms.Button m_cancel;
		private System.Windows.Forms.ImageList m_ilist;
		/// <summary>
		/// Created at field initialisation, so it exists before the constructor assigns it to the
		/// list.
		/// </summary>
		private ListViewColumnSorter m_lvwColumnSorter = new ListViewColumnSorter();
		private System.Windows.Forms.ToolTip m_tooltip = new System.Windows.Forms.ToolTip();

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

		private const int HDI_FORMAT =	0x0004;  
		private const int HDF_LEFT =	0x000000;
		private const int HDF_STRING =	0x004000;
		private const int HDF_SORTUP =		0x0400;
		private const int HDF_SORTDOWN =	0x0200;

		private const int LVM_GETHEADER =	0x101F;
		private const int HDM_GETITEM		= 0x1200 + 11;
		private const int HDM_SETITEM		= 0x1200 + 12;

		/// 
		/// This structure contians information about an item in the header control
		/// You'll need it to alter the columns of a listview
		/// 
		private struct HDITEM
		{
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
		/// <summary>
		/// Index of the column whose header shows the sort arrow. It starts at 0.
		/// </summary>
		private int m_col;

		/// <summary>
		/// Initializes a new instance of the <see cref="HardwareSelector"/> class.
		/// </summary>
		public HardwareSelector()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Only one image is added, so index 0 is the only valid image index.
			m_ilist = new ImageList ();
			m_ilist.Images.Add (BrareMex.DirectoryService.Configuration.Properties.Resources.box);
			m_list.SmallImageList = m_ilist;
			m_list.ListViewItemSorter = m_lvwColumnSorter;
			
			FillList ();
		}

		/// <summary>
		/// Obtain string from .resource according to tag.
		/// </summary>
		/// <param name="str">resource string tag</param>
		/// <returns>string from .resource</returns>
		private string GetResourceString(string str)
		{
			// A new manager is built on every call. Satellite resources are tried first.
			System.Resources.ResourceManager satelliteResource = 
				new System.Resources.ResourceManager ("BrareMex.DirectoryService.Configuration.Satellite_Resources.Resources",this.GetType().Assembly);
			System.Resources.ResourceManager resource = 
				Properties.Resources.ResourceManager;

				
			try
			{
				// For a missing key, GetString returns null rather than throwing, so that case
				// takes the main resources here; a thrown exception, such as a missing resource
				// set, reaches the fallback below.
				return satelliteResource.GetString(str) ?? resource.GetString(str);
			}
			catch
			{
				try
				{
					return resource.GetString(str);
				}
				catch
				{
					// Placeholder text used when both lookups throw.
					return "<?>";
				}
			}
		}

		/// <summary>
		/// Fills hardware list.
		/// </summary>
		private void FillList ()
		{
			//
			// fill in list of devices configured in config file
			//
			MainConfigurationData configItems  = new MainConfigurationData ();
			// Each configured hardware item becomes one row that carries its address, description,
			// password and box ID.
			configItems.Load ();
			foreach (ConfigHardwareItem item in configItems.HardwareItems)
			{
				HardwareListViewItem HWPItem = new HardwareListViewItem(item.DisplayName, item.Address, item.Description, item.Password, item.BoxID);
				m_list.Items.Add (HWPItem);
			}
			// The first row is preselected so OK can be pressed at once. With an empty
			// configuration, OK stays disabled.
			if (m_list.Items.Count > 0)
			{
				m_list.Items[0].Selected = true;
				m_list.Items[0].Focused  = true;
				// enable OK button
				m_ok.Enabled = true;
			}
			else
			{
				// disable OK button
				m_ok.Enabled = false;
			}

		}
				
		/// <summary>
		/// Gets called when mouse hovers over control.
		/// </summary>
		/// <param name="sender">unknown object</param>
		/// <param name="e">ignored</param>
		private void OnMouseHover(object sender, System.EventArgs e)
		{
			HardwareListViewItem lvitem;
			// HitTest at the current cursor position returns a null Item over empty list area,
			// which hides the tooltip there.
			lvitem =(HardwareListViewItem) m_list.HitTest(m_list.PointToClient(Control.MousePosition)).Item;
			if (lvitem == null)
			{
				m_tooltip.Hide(m_list);
			}
		}

    /// <summary>
    /// Called when user hovers a list item with the mouse.
    /// </summary>
    /// <param name="sender">unknown object</param>
    /// <param name="e">item revent data</param>
		private void OnListItemMouseHover(object sender, System.Windows.Forms.ListViewItemMouseHoverEventArgs e)
		{
			HardwareListViewItem lvitem;
			lvitem =(HardwareListViewItem) m_list.HitTest(m_list.PointToClient(Control.MousePosition)).Item;
			if (lvitem != null)
			{		
				// The tooltip settings are reapplied on every item hover.
				m_tooltip.ToolTipIcon = ToolTipIcon.Info;
				m_tooltip.ToolTipTitle=GetResourceString ("ids_hardware_item");
				m_tooltip.UseFading   = true;
				m_tooltip.AutomaticDelay = 500;
				m_tooltip.ReshowDelay    = 500;
			
				Point p = Control.MousePosition;
				// Shifted 10 pixels right so the tooltip does not sit under the cursor.
				p.X += 10;
				m_tooltip.SetToolTip (this.m_list, "");  
				// Name, address and description on separate lines, shown for 5000 ms.
				m_tooltip.Show(lvitem.BoxName + "\r\n"+
					lvitem.BoxAddress + "\r\n"+
					lvitem.BoxDescription,this.m_list,m_list.PointToClient(p),5000);
			}
			else
			{
				m_tooltip.Hide(m_list);
			}
		}

		/// <summary>
		/// Called when mouse leaves control.
		/// </summary>
		/// <param name="sender">list view control</param>
		/// <param name="e">mouse event data</param>
		private void OnMouseLeave(object sender, System.EventArgs e)
		{
			m_tooltip.Hide (m_list);
		}

    /// <summary>
    /// Called when user presses OK button.
    /// </summary>
    /// <param name="sender">unknown object</param>
    /// <param name="e">event data</param>
		private void OnOK(object sender, System.EventArgs e)
		{
			// After OK, the caller reads the chosen rows through GetSelectedItems.
			DialogResult = DialogResult.OK;
			Close();
		}
    
    /// <summary>
    /// Called when user presses cancel button.
    /// </summary>
    /// <param name="sender">unknown object</param>
    /// <param name="e">event data</param>
		private void OnCancel(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

    /// <summary>
    /// Gets selected items from item list.
    /// </summary>
    /// <returns>selected items from item list</returns>
		public string[] GetSelectedItems ()
		{
			// no items selected
			if (m_list.SelectedItems.Count < 1)
				{
				// Returns null, not an empty array, when nothing is selected, so callers must
				// check.
				return null;
				}
			
			// MultiSelect keeps the ListView default here, so the array can hold several box IDs
			// in list order.
			string[] arr = new string[m_list.SelectedItems.Count];
			// collect selection
			for (int i=0; i<m_list.SelectedItems.Count; i++)
			{
				HardwareListViewItem item = (HardwareListViewItem)m_list.SelectedItems[i];
				arr[i] = item.BoxID;
			}
			return arr;
		}

		/// <summary>
		/// Called when the selection of the list has changed. Enables/disables OK button.
		/// </summary>
		/// <param name="sender">list view</param>
		/// <param name="e">ignored</param>
		private void OnSelChange(object sender, System.EventArgs e)
		{
			if (m_list.SelectedItems.Count > 0)
			{
				// enable OK
				m_ok.Enabled = true;
			}
			else
			{
				// disable OK
				m_ok.Enabled = false;
			}
		}
		
		/// <summary>
		/// Called when a list column has been clicked.
		/// </summary>
		/// <param name="sender">columns collection</param>
		/// <param name="e">click event data</param>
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
	  
			// -> now, if the old column is not the new column, then we want to remove
			// the visual feedback from the old column
			if (m_col != oldcolumn)
			{
				// so, get the old column and remove its sort markers
				//
				HDITEM hdi = new HDITEM();
				// The mask requests only the format field, so the header's text and width stay
				// untouched.
				hdi.mask = HDI_FORMAT;
				SendMessageITEM (hWndHeader, HDM_GETITEM, hColumnOld, ref hdi);
				// Removes both arrows from the previously marked column and keeps its other format
				// bits.
				hdi.fmt &= ~(HDF_SORTDOWN | HDF_SORTUP);
				SendMessageITEM (hWndHeader, HDM_SETITEM, hColumnOld, ref hdi);
			}
	
			// -> now we want to put the marker into our selected column
			// so first we again get our column
			//
			HDITEM hditem = new HDITEM();
			hditem.mask = HDI_FORMAT;
			// Reads the current format first so that alignment and string bits survive the update.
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
		
			// set column
			m_col = e.Column;
			// continue with Listview action...
			this.m_list.ListViewItemSorter = this.m_lvwColumnSorter;
			// ...and sort it.
			this.m_list.Sort();
			// also, refresh the list so that we have no "shadows" after clicking
			this.m_list.Invalidate();
		}
    
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				m_tooltip.Dispose();
				m_ilist.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardwareSelector));
			this.m_tab = new System.Windows.Forms.TabControl();
			this.m_main_page = new System.Windows.Forms.TabPage();
			this.m_list = new System.Windows.Forms.ListView();
			this.col_name = new System.Windows.Forms.ColumnHeader();
			this.col_description = new System.Windows.Forms.ColumnHeader();
			this.m_progress = new System.Windows.Forms.ProgressBar();
			this.m_ok = new System.Windows.Forms.Button();
			this.m_cancel = new System.Windows.Forms.Button();
			this.m_tab.SuspendLayout();
			this.m_main_page.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tab
			// 
			resources.ApplyResources(this.m_tab, "m_tab");
			this.m_tab.Controls.Add(this.m_main_page);
			this.m_tab.Name = "m_tab";
			this.m_tab.SelectedIndex = 0;
			// 
			// m_main_page
			// 
			resources.ApplyResources(this.m_main_page, "m_main_page");
			this.m_main_page.Controls.Add(this.m_list);
			this.m_main_page.Name = "m_main_page";
			this.m_main_page.UseVisualStyleBackColor = true;
			// 
			// m_list
			// 
			resources.ApplyResources(this.m_list, "m_list");
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.col_name,
            this.col_description});
			this.m_list.FullRowSelect = true;
			this.m_list.Name = "m_list";
			this.m_list.UseCompatibleStateImageBehavior = false;
			this.m_list.View = System.Windows.Forms.View.Details;
			this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
			this.m_list.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.OnListItemMouseHover);
			this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelChange);
			this.m_list.MouseLeave += new System.EventHandler(this.OnMouseLeave);
			this.m_list.MouseHover += new System.EventHandler(this.OnMouseHover);
			// 
			// col_name
			// 
			resources.ApplyResources(this.col_name, "col_name");
			// 
			// col_description
			// 
			resources.ApplyResources(this.col_description, "col_description");
			// 
			// m_progress
			// 
			resources.ApplyResources(this.m_progress, "m_progress");
			this.m_progress.Name = "m_progress";
			// 
			// m_ok
			// 
			resources.ApplyResources(this.m_ok, "m_ok");
			this.m_ok.Name = "m_ok";
			this.m_ok.UseVisualStyleBackColor = true;
			this.m_ok.Click += new System.EventHandler(this.OnOK);
			// 
			// m_cancel
			// 
			resources.ApplyResources(this.m_cancel, "m_cancel");
			this.m_cancel.Name = "m_cancel";
			this.m_cancel.UseVisualStyleBackColor = true;
			this.m_cancel.Click += new System.EventHandler(this.OnCancel);
			// 
			// HardwareSelector
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_tab);
			this.Controls.Add(this.m_progress);
			this.Controls.Add(this.m_ok);
			this.Controls.Add(this.m_cancel);
			this.Name = "HardwareSelector";
			this.m_tab.ResumeLayout(false);
			this.m_main_page.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
