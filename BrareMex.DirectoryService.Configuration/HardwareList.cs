/*
 * Shows the configured hardware boxes in an owner-drawn details list view, with a toolbar and a
 * context menu for adding, editing and removing them. InitList stores the tree context, creates
 * the tooltip and image list, attaches the column sorter and calls FillList, which loads
 * MainConfigurationData and turns each ConfigHardwareItem into a HardwareListViewItem. Each
 * confirmed add, edit or remove then calls SaveConfig, which replaces the stored hardware
 * collection with the rows currently in the list. Column clicks flip the sorter and set the native
 * header's sort arrow through SendMessage. SubWindowListener subclasses a control's window and
 * passes WM_DROPFILES on to that control's form. InitList must run before rows are drawn or
 * hovered, because m_ilist and m_tooltip are only created there.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace BrareMex.DirectoryService.Configuration
{
    /// <summary>
    /// This class enables us to use windows messages
    /// </summary>
    public class SubWindowListener : NativeWindow
    {
        /// <summary>
        /// Used only to pass a forwarded message on to the parent form; its return value is
        /// ignored.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        protected static extern long  SendMessage(IntPtr hwnd,int Message,IntPtr wParam,IntPtr lParam);
        
        /// <summary>
        /// Looked up once in the constructor, so the control should already sit on its form when
        /// the listener is created.
        /// </summary>
        private Form  m_parent;

        /// <summary>
        /// Subclasses the control's existing native window, so WndProc below sees its messages
        /// before the control's own processing does.
        /// </summary>
        public SubWindowListener(Control Control)
        {
            m_parent = Control.FindForm();
            // Reading Control.Handle creates the native window if it does not exist yet, so the
            // assignment always has a handle to attach to.
            AssignHandle(Control.Handle);
        }

        /// <summary>
        /// Only WM_DROPFILES is intercepted; every other message goes on to the default processing.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            //Forward WM_DROPFILES to the parent form.
            if (m.Msg==HardwareConfiguration.WM_DROPFILES)
            {
                // SendMessage is synchronous, so the form handles the drop with the same wParam
                // and lParam before this method returns.
                SendMessage(m_parent.Handle,m.Msg,m.WParam,m.LParam);
                // Returning here skips base.WndProc, so the subclassed control itself never
                // processes the drop.
                return;
            }
            base.WndProc(ref m);
        }
    }

    /// <summary>
    /// Hardware listview. This class manages the listview of hardware items.
    /// </summary>
    public class HardwareList : System.Windows.Forms.UserControl
    {

        /// <summary>
        /// WinApi function that sends a message to the given window handle. This function is
        /// used to get a handle to the native ListView Header.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// A reference to the ListView used in this UserControl.
        /// </summary>
        private System.Windows.Forms.ListView m_list;

        /// <summary>
        /// A reference to the ColumnHeader displaying the hardware displayname.
        /// </summary>
        private System.Windows.Forms.ColumnHeader m_col_header1;
        
        /// <summary>
        /// A reference to the ColumnHeader displaying the hardware description.
        /// </summary>
        private System.Windows.Forms.ColumnHeader m_col_header2;

        /// <summary>
        /// A reference to the TableLayoutPanel used in this UserControl.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel m_table;
      
        /// <summary>
        /// A reference to the colored header Panel used in this UserControl.
        /// </summary>
        private System.Windows.Forms.Panel m_color_panel;
        
        /// <summary>
        /// A reference to the toolbar used in this UserControl.
        /// </summary>
        private System.Windows.Forms.ToolStrip m_toolbar;

        /// <summary>
        /// A reference to the ImageList used within this UserControl.
        /// </summary>
        private System.Windows.Forms.ImageList m_ilist;
        
        /// <summary>
        /// A reference to the "add hardware" button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_add_hardware;
        
        /// <summary>
        /// A reference to the "edit hardware" button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_edit_hardware;

        /// <summary>
        /// A reference to the "remove hardware" button.
        /// </summary>
        private System.Windows.Forms.ToolStripButton m_remove_hardware;

        /// <summary>
        /// A reference to a panel label.
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// A reference to a panel image.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// A reference to the list columns sorter.
        /// </summary>
        private BrareMex.DirectoryService.Configuration.Common.ListViewColumnSorter m_lvwColumnSorter = new BrareMex.DirectoryService.Configuration.Common.ListViewColumnSorter();

        /// <summary>
        /// Tooltip.
        /// </summary>
        private System.Windows.Forms.ToolTip m_tooltip;

        /// <summary>
        /// A value describing the actual column.
        /// </summary>
        private int m_col = 0;


        #region Contexmenu
        /// <summary>
        /// A reference to the context menu strip of the listview
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip m_context_menu;
        
        /// <summary>
        /// The add and remove menu items share their Click handlers with the toolbar buttons, and
        /// m_list_prop opens the edit dialog; OnMouseClick disables m_list_prop when more than one
        /// row is selected.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem addHardwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeHardwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem m_list_prop;
        #endregion



        /// <summary>
        /// The TreeView associated with this viewer.
        /// </summary>
        private TreeView m_treeview;

        /// <summary>
        /// The tree node this view is associated with.
        /// </summary>
        private TreeNode m_parent_treenode;

        #region Initialize dialog compontents
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only components in the container (the designer's, the tooltip and the image list) are
            // disposed here.
            if (disposing && (components != null))
            {
                // The container holds the context menu, plus the tooltip and image list that
                // InitList creates with it as their owner.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardwareList));
            this.m_list = new System.Windows.Forms.ListView();
            this.m_col_header1 = new System.Windows.Forms.ColumnHeader();
            this.m_col_header2 = new System.Windows.Forms.ColumnHeader();
            this.m_table = new System.Windows.Forms.TableLayoutPanel();
            this.m_color_panel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_toolbar = new System.Windows.Forms.ToolStrip();
            this.m_add_hardware = new System.Windows.Forms.ToolStripButton();
            this.m_edit_hardware = new System.Windows.Forms.ToolStripButton();
            this.m_remove_hardware = new System.Windows.Forms.ToolStripButton();
            this.m_context_menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addHardwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeHardwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_list_prop = new System.Windows.Forms.ToolStripMenuItem();
            this.m_table.SuspendLayout();
            this.m_color_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.m_toolbar.SuspendLayout();
            this.m_context_menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_list
            // 
            this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_col_header1,
            this.m_col_header2});
            resources.ApplyResources(this.m_list, "m_list");
            this.m_list.FullRowSelect = true;
            this.m_list.HideSelection = false;
            this.m_list.Name = "m_list";
            this.m_list.OwnerDraw = true;
            this.m_list.UseCompatibleStateImageBehavior = false;
            this.m_list.View = System.Windows.Forms.View.Details;
            this.m_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
            this.m_list.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.OnDrawHeader);
            this.m_list.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.OnDrawSubItem);
            this.m_list.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.OnListItemMouseHover);
            this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelChange);
            this.m_list.DoubleClick += new System.EventHandler(this.OnItemDoubleClick);
            this.m_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListKeyDown);
            this.m_list.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            this.m_list.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            this.m_list.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // m_col_header1
            // 
            resources.ApplyResources(this.m_col_header1, "m_col_header1");
            // 
            // m_col_header2
            // 
            resources.ApplyResources(this.m_col_header2, "m_col_header2");
            // 
            // m_table
            // 
            resources.ApplyResources(this.m_table, "m_table");
            this.m_table.Controls.Add(this.m_color_panel, 0, 0);
            this.m_table.Controls.Add(this.m_list, 0, 2);
            this.m_table.Controls.Add(this.m_toolbar, 0, 1);
            this.m_table.Name = "m_table";
            // 
            // m_color_panel
            // 
            this.m_color_panel.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.m_color_panel, "m_color_panel");
            this.m_color_panel.Controls.Add(this.label1);
            this.m_color_panel.Controls.Add(this.pictureBox1);
            this.m_color_panel.Name = "m_color_panel";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label1.Name = "label1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.hardware;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // m_toolbar
            // 
            resources.ApplyResources(this.m_toolbar, "m_toolbar");
            this.m_toolbar.BackColor = System.Drawing.Color.Transparent;
            this.m_toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_add_hardware,
            this.m_edit_hardware,
            this.m_remove_hardware});
            this.m_toolbar.Name = "m_toolbar";
            // 
            // m_add_hardware
            // 
            resources.ApplyResources(this.m_add_hardware, "m_add_hardware");
            this.m_add_hardware.Name = "m_add_hardware";
            this.m_add_hardware.Click += new System.EventHandler(this.OnAddHardware);
            // 
            // m_edit_hardware
            // 
            resources.ApplyResources(this.m_edit_hardware, "m_edit_hardware");
            this.m_edit_hardware.Name = "m_edit_hardware";
            this.m_edit_hardware.Click += new System.EventHandler(this.OnEditHardware);
            // 
            // m_remove_hardware
            // 
            this.m_remove_hardware.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.m_remove_hardware, "m_remove_hardware");
            this.m_remove_hardware.Name = "m_remove_hardware";
            this.m_remove_hardware.Click += new System.EventHandler(this.OnRemoveHardware);
            // 
            // m_context_menu
            // 
            this.m_context_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addHardwareToolStripMenuItem,
            this.removeHardwareToolStripMenuItem,
            this.toolStripSeparator2,
            this.m_list_prop});
            this.m_context_menu.Name = "m_context_menu";
            resources.ApplyResources(this.m_context_menu, "m_context_menu");
            // 
            // addHardwareToolStripMenuItem
            // 
            resources.ApplyResources(this.addHardwareToolStripMenuItem, "addHardwareToolStripMenuItem");
            this.addHardwareToolStripMenuItem.Name = "addHardwareToolStripMenuItem";
            this.addHardwareToolStripMenuItem.Click += new System.EventHandler(this.OnAddHardware);
            // 
            // removeHardwareToolStripMenuItem
            // 
            this.removeHardwareToolStripMenuItem.Name = "removeHardwareToolStripMenuItem";
            resources.ApplyResources(this.removeHardwareToolStripMenuItem, "removeHardwareToolStripMenuItem");
            this.removeHardwareToolStripMenuItem.Click += new System.EventHandler(this.OnRemoveHardware);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // m_list_prop
            // 
            this.m_list_prop.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.properties;
            this.m_list_prop.Name = "m_list_prop";
            resources.ApplyResources(this.m_list_prop, "m_list_prop");
            this.m_list_prop.Click += new System.EventHandler(this.OnEditHardware);
            // 
            // HardwareList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_table);
            this.Name = "HardwareList";
            this.m_table.ResumeLayout(false);
            this.m_color_panel.ResumeLayout(false);
            this.m_color_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.m_toolbar.ResumeLayout(false);
            this.m_toolbar.PerformLayout();
            this.m_context_menu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region ColumnHeader Graphics
        /// <summary>
        /// Win32 header-control values: HDI_FORMAT marks fmt as the only HDITEM field read or
        /// written, and HDF_SORTUP and HDF_SORTDOWN are the arrow bits inside fmt.
        /// </summary>
        const int HDI_FORMAT = 0x0004; 
        const int HDF_LEFT = 0x0000; 
        const int HDF_STRING = 0x4000; 
        const int HDF_SORTUP = 0x0400;
        const int HDF_SORTDOWN = 0x0200;
        /// <summary>
        /// The list-view message that returns the header control's handle; the two messages after
        /// it read and write one header item.
        /// </summary>
        const int LVM_GETHEADER = 0x1000 + 31;
        const int HDM_GETITEM = 0x1200 + 11;
        const int HDM_SETITEM = 0x1200 + 12;

        /// <summary>
        /// Takes HDITEM by ref so that HDM_GETITEM can fill the struct and HDM_SETITEM can read it
        /// back.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern IntPtr SendMessageITEM(IntPtr Handle, int msg, IntPtr wParam, ref HDITEM lParam);

        /// <summary>
        /// Field order and sequential layout must match the native header item structure; here only
        /// mask and fmt are set or read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        struct HDITEM 
        {
            /// <summary>
            /// Bit mask of valid fields; OnColumnClick sets it to HDI_FORMAT so the header touches
            /// only fmt.
            /// </summary>
            public int mask; 
            public int cxy; 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string pszText; 
            public IntPtr hbm; 
            public int cchTextMax; 
            /// <summary>
            /// Format flags, including alignment and the sort-arrow bits toggled in OnColumnClick.
            /// </summary>
            public int fmt; 
            public int lParam; 
            public int iImage; 
            public int iOrder; 
        };
        #endregion



        /// <summary>
        /// Fills its container; InitList must still be called before the list is used.
        /// </summary>
        public HardwareList()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Stores the tree context, prepares the tooltip, image list and sorter, loads the rows and
        /// selects the first one if there is any.
        /// </summary>
        public void InitList( TreeView AssociatedView, TreeNode Parent )
        {
            /// Store tree parameter
            m_treeview = AssociatedView;
            m_parent_treenode = Parent;

            /// Create tooltip
            m_tooltip = new ToolTip(components);

            // Create the image list with the "box" image.
            m_ilist = new ImageList(components);
            // This image sits at index 0, and every HardwareListViewItem uses ImageIndex 0, so its
            // width sets the icon and text offsets in OnDrawSubItem.
            m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.Properties.Resources.box);

            /// Assign imagelist
            m_list.SmallImageList = m_ilist;

            /// Set ColumnSorter
            m_list.ListViewItemSorter = m_lvwColumnSorter;

            /// Fill the list with stuff.
            FillList();

            /// If an item exists in the list; make the first item selected.
            if (m_list.Items.Count>0)
            {
                // Giving the list focus and selecting the first row raises SelectedIndexChanged,
                // so OnSelChange enables the edit and remove buttons.
                m_list.Select();
                m_list.Items[0].Selected = true;
                m_list.Items[0].Focused = true;
                m_list.Update();
            }
            else
            {
                // With no rows no selection event fires, so both buttons have to be disabled here.
                m_remove_hardware.Enabled = false;
                m_edit_hardware.Enabled = false;
            }

        }

        /// <summary>
        /// Shows the control again and reloads rows only while the list is empty; call UpdateItems
        /// to force a reload.
        /// </summary>
        public void UpdateList( BrareMex.DirectoryService.Configuration.Common.CfgTreeNode Parent )
        {
            /// Bring this dialog to the front
            BringToFront();

            /// Store node
            m_parent_treenode = Parent;

            // For example, with three rows already shown nothing is reloaded, so configuration
            // changes made elsewhere appear only after UpdateItems.
            if (m_list.Items.Count==0)
            {
                /// Remove listviewitems
                m_list.Items.Clear();

                /// Fill list
                FillList();
            }

            /// Select the listitem
            m_list.Select();
        }

        /// <summary>
        /// Unconditional reload: Clear comes before FillList because FillList only appends.
        /// </summary>
        public void UpdateItems()
        {
            /// Remove listviewitems
            m_list.Items.Clear();

            /// Fill list
            FillList();
        }

        /// <summary>
        /// Appends one row per stored hardware item without clearing first, so a second call
        /// without Clear would duplicate every row.
        /// </summary>
        public void FillList()
        {
            BrareMex.DirectoryService.Configuration.Common.MainConfigurationData config = new BrareMex.DirectoryService.Configuration.Common.MainConfigurationData();
            // A fresh configuration object is loaded on each call, so the rows reflect what is
            // stored at that moment.
            config.Load();
            foreach (BrareMex.DirectoryService.Configuration.Common.ConfigHardwareItem hw_item in config.HardwareItems)
            {
                // Argument order is name, address, description, password and ID; these feed
                // BoxName, BoxAddress, BoxDescription, BoxPassword and BoxID.
                HardwareListViewItem list_item = new HardwareListViewItem(hw_item.DisplayName,hw_item.Address,hw_item.Description,hw_item.Password,hw_item.BoxID);
                m_list.Items.Add(list_item);
            }
        }

        #region InitializeComponent
        /// <summary>
        /// Looks a key up in the satellite resources first and then in the built-in resources. If
        /// the satellite lookup throws, it retries the built-in one. If that also throws, it
        /// returns "&lt;?&gt;". When neither set has the key without throwing, the result is null.
        /// </summary>
        private string GetResourceString( string str )
        {
            // Both managers are created again on every call.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("BrareMex.DirectoryService.Configuration.Satellite_Resources.Resources",this.GetType().Assembly);
            System.Resources.ResourceManager int_rm = global::BrareMex.DirectoryService.Configuration.Properties.Resources.ResourceManager;

            string outstr;
            try 
            {
                // The ?? falls back to the built-in resources when the satellite set has no entry
                // for the key.
                outstr = rm.GetString(str) ?? int_rm.GetString(str);
            }
            catch 
            {
                try
                {
                    outstr = int_rm.GetString(str);
                }
                catch
                {
                    // Placeholder text shown when both lookups throw.
                    outstr = "<?>";
                }
            }
            return outstr;
        }
        #endregion

        #region ListViewEvents
        /// <summary>
        /// Only a right click opens the menu. Properties is disabled for a multiple selection
        /// because the edit handler only ever works on the first selected row.
        /// </summary>
        private void OnMouseClick( object sender, MouseEventArgs e )
        {
            if (e.Button == MouseButtons.Right)
            {
                ///A right click has been pinched. Popup the Contextmenu.
                if(m_list.SelectedItems.Count>1)
                    m_list_prop.Enabled = false;
                else
                    m_list_prop.Enabled = true;
                // MousePosition is in screen coordinates, which is what Show(Point) expects.
                m_context_menu.Show(MousePosition);
            }
        }
        #endregion

        #region Handlers (Hardware)
        /// <summary>
        /// Opens the dialog in add mode. On OK it appends a new row and saves the whole list; on
        /// cancel nothing changes.
        /// </summary>
        private void OnAddHardware(object sender, EventArgs e)
        {
            HardwareConfiguration h = new HardwareConfiguration(HardwareConfigurationType.HardwareConfigurationTypeAdd);
            h.InitDialog();

            if (h.ShowDialog()==DialogResult.OK)
            {
                // The dialog's IPAddress becomes the row's address and its UniqueID becomes the
                // row's BoxID.
                HardwareListViewItem LV = new HardwareListViewItem(h.Displayname,h.IPAddress,h.Description,h.Password,h.UniqueID);

                m_list.Items.Add(LV);
                // Writes every row, including the new one, back to the stored configuration.
                SaveConfig();
            }
        }

        /// <summary>
        /// Edits the first selected row: its values go into the dialog, and on OK they are written
        /// back through the row's properties, which refresh the shown text, and then saved.
        /// </summary>
        private void OnEditHardware(object sender, EventArgs e)
        {
            try
            {
                if (m_list.SelectedItems.Count > 0)
                {
                    HardwareListViewItem LI = (HardwareListViewItem)m_list.SelectedItems[0];

                    HardwareConfiguration h = new HardwareConfiguration(HardwareConfigurationType.HardwareConfigurationTypeEdit);
                    h.Password = LI.BoxPassword;
                    h.Displayname = LI.BoxName;
                    h.IPAddress = LI.BoxAddress;
                    h.Description = LI.BoxDescription;
                    h.UniqueID = LI.BoxID;
                    // InitDialog runs after the properties are set, so the dialog opens showing
                    // the row's current values.
                    h.InitDialog();

                    if (h.ShowDialog() == DialogResult.OK)
                    {
                        LI.BoxPassword = h.Password;
                        LI.BoxName = h.Displayname;
                        LI.BoxAddress = h.IPAddress;
                        LI.BoxDescription = h.Description;
                        LI.BoxID = h.UniqueID;
                        SaveConfig();
                    }		
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed cast of the selected row, is logged through
                // CsLog and not rethrown.
                BrareMex.DirectoryService.Configuration.Common.CsLog.Log("Remove Hardware: A selected box cannot be removed.");
                BrareMex.DirectoryService.Configuration.Common.CsLog.Log("Remove Hardware: " + ex.Message);
            }
        }

        /// <summary>
        /// Asks for confirmation, then removes every selected row and saves once.
        /// </summary>
        private void OnRemoveHardware(object sender, EventArgs e)
        {
            // Button2 makes No the default, so pressing Enter keeps the hardware.
            DialogResult res = MessageBox.Show(GetResourceString("ids_hw_remove_warning_text"),GetResourceString("ids_hw_remove_warning_caption"),MessageBoxButtons.YesNo,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button2);
            if (res == DialogResult.Yes)
            {
                if (m_list.SelectedItems.Count > 0)
                {
                    try
                    {
                        // Each selected row is removed in turn; nothing is saved until the loop
                        // ends.
                        foreach (HardwareListViewItem LI in m_list.SelectedItems)
                        {
                            m_list.Items.Remove(LI);
                        }
                        // If removal throws, this call is skipped and the error is logged, so the
                        // stored configuration keeps its earlier contents.
                        SaveConfig();
                    }
                    catch (Exception ex)
                    {
                        BrareMex.DirectoryService.Configuration.Common.CsLog.Log("Remove Hardware: A selected box cannot be removed.");
                        BrareMex.DirectoryService.Configuration.Common.CsLog.Log("Remove Hardware: " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// A double click acts like Properties and edits the first selected row.
        /// </summary>
        private void OnItemDoubleClick(object sender, EventArgs e)
        {
            OnEditHardware(sender, e);
        }

        /// <summary>
        /// Loads the configuration so that its other settings are kept, replaces its hardware
        /// collection with the rows in their current display order, and saves it. For example,
        /// removing one of three rows leaves two stored items.
        /// </summary>
        private void SaveConfig()
        {
            /// Load config
            BrareMex.DirectoryService.Configuration.Common.MainConfigurationData config = new BrareMex.DirectoryService.Configuration.Common.MainConfigurationData();
            config.Load();

           
            /// Remove all hardware items
            config.HardwareItems.Clear();

            /// Go through list and add all items
            foreach (HardwareListViewItem LI in m_list.Items)
            {
                // A field-by-field copy of a row, the reverse of the mapping used in FillList.
                BrareMex.DirectoryService.Configuration.Common.ConfigHardwareItem hw_item = new BrareMex.DirectoryService.Configuration.Common.ConfigHardwareItem();
                hw_item.Address = LI.BoxAddress;
                hw_item.Description = LI.BoxDescription;
                hw_item.DisplayName = LI.BoxName;
                hw_item.Password = LI.BoxPassword;
                hw_item.BoxID = LI.BoxID;

                /// Add hardware item to hardware list
                config.HardwareItems.Add(hw_item);
            }

            /// Save configuration
            config.Save();
        }
        #endregion

        #region Columnhandling
        /// <summary>
        /// Sets sort column order and sorts list.
        /// This event is fired when user hit one column in listctrl.
        /// </summary>
        private void OnColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // The previously sorted column, whose header arrow may need clearing.
            int col2erase = m_col;
            m_col = e.Column;

            // Header handle needed for the HDM_GETITEM and HDM_SETITEM messages below.
            IntPtr headerHandle = SendMessage(m_list.Handle, LVM_GETHEADER, System.IntPtr.Zero, System.IntPtr.Zero);
            IntPtr ptr_new = new IntPtr(m_col);
            IntPtr ptr_old = new IntPtr(col2erase);

            // A new column starts ascending and a repeated click toggles the order; clicking one
            // column three times gives ascending, descending, ascending.
            if (e.Column!=m_lvwColumnSorter.SortColumn)
            {
                m_lvwColumnSorter.SortColumn = e.Column;
                m_lvwColumnSorter.Order = SortOrder.Ascending;
            }
            else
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


            // The old arrow is cleared only when the column changed; for the same column the flags
            // are rewritten below anyway.
            if (m_col != col2erase)
            {
                HDITEM hd_old = new HDITEM();
                hd_old.mask = HDI_FORMAT;
                // Reads the current fmt first so that the mask below keeps alignment and string
                // flags and drops only the arrow bits.
                SendMessageITEM(headerHandle, HDM_GETITEM, ptr_old, ref hd_old);
                hd_old.fmt = (hd_old.fmt & ~(HDF_SORTUP | HDF_SORTDOWN));
                SendMessageITEM(headerHandle, HDM_SETITEM, ptr_old, ref hd_old);
                
            }

            // Sets the arrow on the clicked column, again starting from its current fmt.
            HDITEM hdItem = new HDITEM();
            hdItem.mask = HDI_FORMAT;
            SendMessageITEM(headerHandle, HDM_GETITEM, ptr_new, ref hdItem);

            if (m_lvwColumnSorter.Order == SortOrder.Ascending)
            {
                // Clears the opposite bit first, so a header that showed SORTDOWN ends up with
                // SORTUP alone.
                hdItem.fmt = (hdItem.fmt & ~HDF_SORTDOWN);
                hdItem.fmt = (hdItem.fmt | HDF_SORTUP) ;
            }
            else
            {
                hdItem.fmt = (hdItem.fmt & ~HDF_SORTUP);
                hdItem.fmt = (hdItem.fmt | HDF_SORTDOWN);
            }


            SendMessageITEM(headerHandle, HDM_SETITEM, ptr_new, ref hdItem);

            m_col = e.Column;

            // Perform the sort with these new sort options.
            m_list.ListViewItemSorter = m_lvwColumnSorter;
            // Sorts with the updated sorter and repaints, since the rows are owner-drawn.
            m_list.Sort();
            m_list.Invalidate();
        }

        /// <summary>
        /// Draws every cell. Column 0 gets the icon and then the text to its right; other columns
        /// get text only. Selected rows get a highlight background and white text; unselected cells
        /// get no background fill.
        /// </summary>
        private void OnDrawSubItem(object Sender, DrawListViewSubItemEventArgs Event)
        {
            Brush BackgroundBrush = new SolidBrush(Color.White);
            Brush ForegroundBrush = new SolidBrush(m_list.ForeColor);

            if (Event.ColumnIndex==0)
            {
                if (Event.Item.Selected)
                {
                    ForegroundBrush = BackgroundBrush;

                    Rectangle rc = Event.Bounds;
                    // The highlight starts right of the icon, so the icon area is not filled.
                    rc.X += m_ilist.Images[Event.Item.ImageIndex].Width;
                    rc.Width -= m_ilist.Images[Event.Item.ImageIndex].Width;
                    Event.Graphics.FillRectangle(SystemBrushes.Highlight, rc);

                    ImageAttributes ImgAttr = new ImageAttributes();
                    Image img = m_ilist.Images[Event.Item.ImageIndex];
                    int w = img.Width;
                    int h = img.Height;

                    Rectangle rcDest = Event.Bounds;
                    rcDest.Width = img.Width;

                    // Colour matrix for the selected icon: red and green are scaled by 0.8, blue
                    // by 2.0, 0.2 is added to each and alpha is left as it is. A mid-grey pixel
                    // (0.5, 0.5, 0.5) becomes (0.6, 0.6, 1.0 after clamping), a blue tint.
                    float[][] ptsArray ={
					new float[] {0.8f,  0,  0,  0, 0},
					new float[] { 0, 0.8f,  0,  0, 0},
					new float[] { 0,  0, 2.0f,  0, 0},
					new float[] { 0,  0,  0,  1, 0},
					new float[] { 0.2f, 0.2f, 0.2f, 0, 1}};

                    ColorMatrix clrMatrix = new ColorMatrix(ptsArray);
                    ImgAttr.SetColorMatrix(clrMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                
                    Event.Graphics.DrawImage(img,
                        rcDest, //Bounding rectangle of iamge
                        0, 0, w, h, //Select entire image
                        GraphicsUnit.Pixel, //Units of iamge
                        ImgAttr
                        );

                }
                else
                {
                    // Unselected rows draw the icon at its natural size at the cell's top-left
                    // corner.
                    Event.Graphics.DrawImage(m_ilist.Images[Event.Item.ImageIndex],Event.Bounds.Location);
                }

                // The text starts right after the icon, 2 px lower, so it lines up vertically with
                // the other columns.
                int offset = 2;
                // LineLimit shows only whole lines, and EllipsisCharacter trims overflowing text
                // with "...".
                StringFormat StrFormat = new StringFormat(StringFormatFlags.LineLimit);
                StrFormat.Trimming = StringTrimming.EllipsisCharacter;
                Point RawLocation = Event.Bounds.Location; RawLocation.X += m_ilist.Images[Event.Item.ImageIndex].Width;  RawLocation.Y += offset;
                PointF Location = RawLocation;
                // Available width is the column width minus icon width minus the offset; a 200 px
                // column with a 16 px icon leaves 182 px.
                RectangleF Rect = new RectangleF(Location,new SizeF(m_list.Columns[Event.ColumnIndex].Width - m_ilist.Images[Event.Item.ImageIndex].Width - offset,Event.Bounds.Height));
                Event.Graphics.DrawString(Event.SubItem.Text, m_list.Font, ForegroundBrush, Rect, StrFormat);
            }
            else
            {

                if (Event.Item.Selected)
                {
                    ForegroundBrush = BackgroundBrush;
                    Event.Graphics.FillRectangle(SystemBrushes.Highlight, Event.Bounds);
                }

                // Other columns indent the text 2 px horizontally as well as vertically.
                int offset = 2;
                StringFormat StrFormat = new StringFormat(StringFormatFlags.LineLimit);
                StrFormat.Trimming = StringTrimming.EllipsisCharacter;
                Point RawLocation = Event.Bounds.Location; RawLocation.Y += offset; RawLocation.X += offset;
                PointF Location = RawLocation;
                RectangleF Rect = new RectangleF(Location,new SizeF(m_list.Columns[Event.ColumnIndex].Width - offset,Event.Bounds.Height));
                Event.Graphics.DrawString(Event.SubItem.Text, m_list.Font, ForegroundBrush, Rect, StrFormat);
            }
        }


        /// <summary>
        /// With OwnerDraw on, headers would otherwise not be drawn; default drawing keeps the
        /// native sort arrows set in OnColumnClick.
        /// </summary>
        private void OnDrawHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }
        #endregion

        #region Misc
        /// <summary>
        /// Remove needs at least one selected row and edit exactly one; with three rows selected,
        /// remove is enabled and edit is disabled.
        /// </summary>
        private void OnSelChange(object sender, EventArgs e)
        {
            if (m_list.SelectedIndices.Count > 1)
            {
                m_remove_hardware.Enabled = true;
                m_edit_hardware.Enabled = false;
            }
            else if (m_list.SelectedIndices.Count == 1)
            {
                m_remove_hardware.Enabled = true;
                m_edit_hardware.Enabled = true;
            }
            else
            {
                m_remove_hardware.Enabled = false;
                m_edit_hardware.Enabled = false;
            }
        }

        /// <summary>
        /// Hides the tooltip when the pointer rests over an empty part of the list.
        /// </summary>
        private void OnMouseHover(object sender, EventArgs e)
        {
            // HitTest needs client coordinates; when no row is under the pointer, Item is null and
            // the cast keeps it null.
            HardwareListViewItem LI = (HardwareListViewItem)m_list.HitTest(m_list.PointToClient(Control.MousePosition)).Item;
            if (LI==null)
                m_tooltip.Hide(m_list);
        }

        /// <summary>
        /// Shows the hovered row's name, address and description as an info tooltip.
        /// </summary>
        private void OnListItemMouseHover( object sender, ListViewItemMouseHoverEventArgs e )
        {
            HardwareListViewItem LI = (HardwareListViewItem)m_list.HitTest(m_list.PointToClient(Control.MousePosition)).Item;

            if (LI!=null)
            {
                m_tooltip.ToolTipIcon = ToolTipIcon.Info;
                m_tooltip.ToolTipTitle = GetResourceString("ids_hardware_item");
                m_tooltip.UseFading = true;
                m_tooltip.AutomaticDelay = 500;
                m_tooltip.ReshowDelay=500;
                Point mousePoint = Control.MousePosition;
                mousePoint.X += 10;
                // Clears any static tooltip text on the list, so only the text passed to Show
                // below is displayed.
                m_tooltip.SetToolTip(m_list, "");
                // Three lines of text, placed 10 px right of the pointer and shown for 5000 ms;
                // the password is not included.
                m_tooltip.Show(LI.BoxName + "\r\n" + LI.BoxAddress + "\r\n" + LI.BoxDescription,m_list,m_list.PointToClient(mousePoint),5000);
            }
            else
                m_tooltip.Hide(m_list);
        }

        /// <summary>
        /// Leaving the list always hides the tooltip.
        /// </summary>
        private void OnMouseLeave(object sender, EventArgs e)
        {
            m_tooltip.Hide(m_list);
        }

        /// <summary>
        /// Delete goes through the same confirmation as the remove button.
        /// </summary>
        private void OnListKeyDown( object sender, KeyEventArgs e )
        {
            if (e.KeyCode == Keys.Delete)
                OnRemoveHardware(sender, null);
            // Ctrl+A selects every row; each change raises SelectedIndexChanged, so OnSelChange
            // updates the buttons.
            if (e.KeyCode==Keys.A && e.Control)
            {
                foreach (var item in m_list.Items)
                {
                    ((ListViewItem)item).Selected = true;
                }
            }

        }

        #endregion
    } // End class
} // End namespace
