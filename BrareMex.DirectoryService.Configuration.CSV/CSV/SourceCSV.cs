/*
 * Shows the stored CSV configurations in a docked user control and lets the user add, edit, remove
 * and clone them. Each row of an owner-drawn ListView is one CSV configuration, read from this
 * plugin's entry in the main configuration data. InitList must run before the list is drawn,
 * because it builds the image list that OnDrawSubItem reads and attaches the column sorter. Every
 * change goes through the stored configuration. Add and edit open a CSVListConfiguration dialog,
 * while remove and clone rewrite the plugin XML. Each of these paths ends in UpdateCSVList, which
 * reloads the rows from a fresh load of that configuration.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;

using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration.CSV
{
    /// <summary>
    /// Csv configuration form
    /// </summary>

    public class SourceCSV : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds the icons that OnDrawSubItem reads by each item's ImageIndex; it stays null until
        /// InitList runs.
        /// </summary>
        private System.Windows.Forms.ImageList m_ilist;
        private System.Windows.Forms.TreeView m_treeview;
        private System.Windows.Forms.TreeNode m_parent_treenode;
        /// <summary>
        /// Index of the column clicked last, starting at 0; OnColumnClick uses it to find the
        /// header whose sort arrow must be cleared.
        /// </summary>
        private int m_col;

        /// <summary>
        /// With HDI_FORMAT as the only mask bit, the header messages read or write just the fmt
        /// field of HDITEM, so its other members are ignored.
        /// </summary>
        private const int HDI_FORMAT = 0x04;
        private const int HDF_LEFT = 0x0;
        private const int HDF_STRING = 0x4000;
        /// <summary>
        /// HDF_SORTUP and HDF_SORTDOWN are the header format bits that draw the up and down sort
        /// arrows; OnColumnClick sets at most one of them per column.
        /// </summary>
        private const int HDF_SORTUP = 0x0400;
        private const int HDF_SORTDOWN = 0x0200;

        /// <summary>
        /// Message numbers passed through SendMessage: one asks the ListView for its header
        /// control, and the other two read and write a single header item.
        /// </summary>
        private const int LVM_GETHEADER = 4127;
        private const int HDM_GETITEM = 4609 + 10;
        private const int HDM_SETITEM = 4609 + 11;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern IntPtr SendMessage(
            IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Second import of SendMessage whose lParam is a HDITEM passed by reference, so the header
        /// can fill in the struct or read it back.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern IntPtr SendMessageITEM(IntPtr Handle, int msg, IntPtr wParam, ref HDITEM lParam);

        /// <summary>
        /// Sequential layout keeps the fields in the order the native header item structure
        /// expects, so the order of these fields must not change.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct HDITEM
        {
            public int mask;
            public int cxy;
            [MarshalAs(UnmanagedType.LPTStr)]
            public String pszText;
            public IntPtr hbm;
            public int cchTextMax;
            public int fmt;
            public int lParam;
            public int iImage;
            public int iOrder;
        };

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SourceCSV()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Fill docking makes the control take the whole client area of the container it is
            // placed in.
            this.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Inital list for csv configuration view.
        /// </summary>
        /// <param name="AssociatedView">Associated TreeView.</param>
        /// <param name="Parent">Parent treenode.</param>
        public void InitList(TreeView AssociatedView, TreeNode Parent)
        {
            m_treeview = AssociatedView;
            m_parent_treenode = Parent;

            // Image order sets the ImageIndex values: 0 is the csv icon, which every CSVListItem
            // uses; 1 and 2 are the schedule icons.
            m_ilist = new ImageList();
            m_ilist.Images.Add(Properties.Resources.csv);
            m_ilist.Images.Add(Properties.Resources.schedule);
            m_ilist.Images.Add(Properties.Resources.schedule_disabled);

            m_csv_list.SmallImageList = m_ilist;
            // The same sorter instance is later changed by OnColumnClick, so sorting state lives
            // in m_lvwColumnSorter rather than in the ListView.
            m_csv_list.ListViewItemSorter = m_lvwColumnSorter;
            // Nothing is selected after setup, so only Add is enabled, both on the context menu
            // and on the toolbar.
            m_menu_add_csv.Enabled = true;
            m_menu_remove_csv.Enabled = false;
            m_menu_csv_prop.Enabled = false;
            m_menu_clone_csv.Enabled = false;
            m_add_csv.Enabled = true;
            m_prop_csv.Enabled = false;
            m_remove_csv.Enabled = false;
            m_clone_csv.Enabled = false;
        }
        /// <summary>
        /// Gets Plugin identify name
        /// </summary>
        public static string PLUGIN_NAME_CSV
        {
            get
            {
                // This string is both the key of the plugin entry in the main configuration and
                // the root element name that GetXmlData writes.
                return "BrareMexDirectoryServiceConfigurationCSV";
            }
        }


        /// <summary>
        /// Update items under the subtree of given node.
        /// </summary>
        /// <param name="Parent">Parent node.</param>
        public void UpdateList(CfgTreeNode Parent)
        {
            // Brings this view in front of the sibling controls sharing its area, then refreshes
            // it for the given node.
            this.BringToFront();
            m_parent_treenode = Parent;
            FillCSVList();

        }
        /// <summary>
        /// Reload list items in listview
        /// </summary>
        public void ReloadList()
        {
            FillCSVList();
        }
        /// <summary>
        /// Fill the listview using xml data.
        /// </summary>
        public void FillCSVList()
        {
            // Rows are rebuilt from scratch on every call, so any selection or unsaved list change
            // is lost.
            m_csv_list.Items.Clear();

            MainConfigurationData xmldata = new MainConfigurationData();

            xmldata.Load();

            ConfigPluginItem item = xmldata.GetPluginItem(PLUGIN_NAME_CSV);
            // Without a plugin entry the list stays empty rather than failing.
            if (item == null) return;

            // Each child element of the stored root becomes one row. Malformed XML makes LoadXml
            // throw here, and the exception reaches the caller.
            foreach (CSVListItemConfig i in new CSVListItemConfigCollection(item.XmlData))
            {
                CSVListItem listitem = new CSVListItem(i);
                m_csv_list.Items.Add(listitem);
            }
        }
        /// <summary>
        /// Save the content of listview into xml data format.
        /// </summary>
        public void SaveCSVList()
        {
            // The configuration is loaded again instead of reused, so the save replaces the stored
            // XML with the rows now in the ListView, in their current display order.
            MainConfigurationData xmldata = new MainConfigurationData();

            xmldata.Load();

            ConfigPluginItem item = xmldata.GetPluginItem(PLUGIN_NAME_CSV);
            // When the plugin entry is missing nothing is written, and removed rows come back on
            // the next reload.
            if (item == null) return;

            CSVListItemConfigCollection col = new CSVListItemConfigCollection();
            foreach (CSVListItem i in m_csv_list.Items)
            {
                col.Add(i.Content);
            }

            item.XmlData = col.GetXmlData();

            xmldata.Save();
        }
        private string GetResourceString(string str)
        {
            // Strings are looked up first in the satellite resources and then in the assembly's
            // default resources; "<?>" is returned only when both lookups throw.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("BrareMex.DirectoryService.Configuration.CSV.Satellite_Resources.Resources", this.GetType().Assembly);
            System.Resources.ResourceManager def_resource = BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.ResourceManager;
            try
            {
                return rm.GetString(str);
            }
            catch
            {
                try
                {
                    return def_resource.GetString(str);
                }
                catch
                {
                    return "<?>";
                }
            }
        }
        private void OnMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {

            }
        }

        /// <summary>
        /// Shared by add, edit, remove and clone to refresh the rows after a change, while trying
        /// to keep a sensible selection.
        /// </summary>
        private void UpdateCSVList(object sender, EventArgs e)
        {
            // update List.
            try
            {
                int selindex = -1;
                try
                {
                    // With no selection, indexing throws and selindex stays -1, so nothing is
                    // reselected afterwards.
                    selindex = m_csv_list.SelectedIndices[0];
                }
                catch
                {
                    CsLog.Output("No selection retrieved.");
                }

                m_csv_list.Items.Clear();

                FillCSVList();

                // A row is reselected only when the old index is now past the end. Example: with 3
                // rows and index 2 selected, removing one row leaves 2, so selindex becomes 1 and
                // the new last row is selected. When the index is still in range, the refilled
                // list has no selection.
                if (selindex >= m_csv_list.Items.Count)
                {
                    selindex--;

                    if (selindex >= 0)
                    {
                        m_csv_list.Items[selindex].Selected = true;
                        m_csv_list.Items[selindex].Focused = true;
                    }
                }
            }
            catch
            {
            }
        }

        private void OnColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            int pre;
            IntPtr ptr;
            IntPtr ptrColumn, ptrPre;
            HDITEM hItem;
            // The previous column is kept in pre before m_col is overwritten, because its header
            // arrow is cleared further down.
            pre = m_col;
            m_col = e.Column;

            // Get the header control from the ListView:
            ptr = SendMessage(m_csv_list.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);

            ptrColumn = new IntPtr(m_col);
            ptrPre = new IntPtr(pre);

            // Clicking the same column flips the order, while a new column always starts
            // ascending. Example: after column 0, clicking column 1 gives column 1 ascending, and
            // clicking it again gives descending.
            if (e.Column == m_lvwColumnSorter.SortColumn)
            {
                // Toggle the sort order.
                if (m_lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
                {
                    m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted.
                m_lvwColumnSorter.SortColumn = e.Column;
                m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
            }

            // The old header loses its arrow only when the column changed; for the same column,
            // the arrow is simply switched below.
            if (m_col != pre)
            {
                // Remove the old sort indicator.
                hItem = new HDITEM();
                hItem.mask = HDI_FORMAT;
                // The format is read before it is changed, so alignment and other fmt bits are
                // kept and only the arrow bits are altered.
                SendMessageITEM(ptr, HDM_GETITEM, ptrPre, ref hItem);

                hItem.fmt &= ~(HDF_SORTDOWN | HDF_SORTUP);

                SendMessageITEM(ptr, HDM_SETITEM, ptrPre, ref hItem);
            }

            // Update new sort indicator.
            hItem = new HDITEM();
            hItem.mask = HDI_FORMAT;
            SendMessageITEM(ptr, HDM_GETITEM, ptrColumn, ref hItem);

            // Only one arrow bit is set at a time: ascending clears SORTDOWN and sets SORTUP,
            // descending does the opposite.
            if (m_lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending)
            {
                hItem.fmt &= ~HDF_SORTDOWN;
                hItem.fmt |= HDF_SORTUP;
            }
            else
            {
                hItem.fmt &= ~HDF_SORTUP;
                hItem.fmt |= HDF_SORTDOWN;
            }

            SendMessageITEM(ptr, HDM_SETITEM, ptrColumn, ref hItem);
            // Save new last column clicked.
            m_col = e.Column;

            // Perform the sort with these new sort options.
            m_csv_list.ListViewItemSorter = m_lvwColumnSorter;
            // Sort uses the sorter's updated column and order, and Invalidate repaints the
            // owner-drawn cells in the new order.
            m_csv_list.Sort();
            m_csv_list.Invalidate();
        }

        private void OnDrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
        {
            // f_brush (white) is the text brush for selected rows; brush (the list's fore colour)
            // is used otherwise and is swapped for f_brush on selection.
            System.Drawing.Brush f_brush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
            System.Drawing.Brush brush = new System.Drawing.SolidBrush(m_csv_list.ForeColor);

            // draw first column with icon
            if (e.ColumnIndex == 0)
            {
                int margin;
                System.Drawing.StringFormat f;
                System.Drawing.Point point;
                System.Drawing.RectangleF rect;
                System.Drawing.Rectangle rect2;
                System.Drawing.Imaging.ImageAttributes imageAttr;
                System.Drawing.Image image;
                int image_width, image_height;
                System.Drawing.Rectangle bimage_rect;
                System.Drawing.Imaging.ColorMatrix cmatrix;

                // Each read of the image list makes a new copy of the icon, so one copy serves
                // the whole cell and is disposed at its end.
                image = m_ilist.Images[e.Item.ImageIndex];

                // On a selected row, the highlight starts after the icon so the icon area keeps
                // the background, and the icon itself is drawn tinted.
                if (e.Item.Selected == true)
                {
                    brush.Dispose();
                    brush = f_brush;
                    rect2 = e.Bounds;
                    rect2.X += image.Width;
                    rect2.Width -= image.Width;
                    e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, rect2);
                    imageAttr = new System.Drawing.Imaging.ImageAttributes();

                    image_width = image.Width;
                    image_height = image.Height;

                    bimage_rect = e.Bounds;
                    bimage_rect.Width = image.Width;

                    // The matrix scales red and green by 0.8 and blue by 2, then its last row adds
                    // 0.2 to each colour channel. Example: a grey pixel of 0.5 per channel becomes
                    // red 0.6, green 0.6 and blue 1.2, clipped to 1, which gives a bluish tint.
                    cmatrix = new System.Drawing.Imaging.ColorMatrix(
                        new float[][]{
                        new float[]{0.8f,0,0,0,0},
                        new float[]{0,0.8f,0,0,0},
                        new float[]{0,0,2,0,0},
                        new float[]{0,0,0,1,0},
                        new float[]{0.2f,0.2f,0.2f,0,1}
                    });

                    imageAttr.SetColorMatrix(cmatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

                    e.Graphics.DrawImage(image, bimage_rect, 0, 0, image_width, image_height, System.Drawing.GraphicsUnit.Pixel, imageAttr);
                    imageAttr.Dispose();

                }
                else
                {
                    e.Graphics.DrawImage(image, e.Bounds.Location);
                }
                margin = 2;

                // Align text to font base line
                f = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.LineLimit);
                f.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
                point = e.Bounds.Location;
                // Text starts 5 pixels right of the icon and 2 pixels down. Its width is the
                // column width minus the icon width and the margin, and text that does not fit
                // ends with an ellipsis.
                point.X += image.Width + 5;
                point.Y += margin;
                rect = new System.Drawing.RectangleF(point,
                    new System.Drawing.SizeF(m_csv_list.Columns[e.ColumnIndex].Width - image.Width - margin,
                                             e.Bounds.Height));

                e.Graphics.DrawString(e.SubItem.Text, m_csv_list.Font, brush, rect, f);
                f.Dispose();
                image.Dispose();
            }
            else
            {
                int margin;
                System.Drawing.StringFormat f;
                System.Drawing.Point point;
                System.Drawing.RectangleF rect;
                if (e.Item.Selected == true)
                {
                    brush.Dispose();
                    brush = f_brush;
                    // Cells after the first have no icon, so a selected row fills the whole cell
                    // bounds with the highlight colour.
                    e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, e.Bounds);
                }

                margin = 2;
                // Align text to font base line
                f = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.LineLimit);
                f.Trimming = System.Drawing.StringTrimming.EllipsisCharacter;
                point = e.Bounds.Location;
                point.Y += margin;
                point.X += margin;
                rect = new System.Drawing.RectangleF(point,
                    new System.Drawing.SizeF(m_csv_list.Columns[e.ColumnIndex].Width - margin,
                    e.Bounds.Height));

                e.Graphics.DrawString(e.SubItem.Text, m_csv_list.Font, brush, rect, f);
                f.Dispose();
            }

            // On a selected row brush is f_brush, and its second Dispose does nothing.
            f_brush.Dispose();
            brush.Dispose();
        }

        private void OnDrawHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Only cells are owner-drawn; headers keep default drawing, which also shows the sort
            // arrows set in OnColumnClick.
            e.DrawDefault = true;
        }

        private void OnAddCSV(object sender, System.EventArgs e)
        {
            // The dialog opens in add mode with an empty id. After it closes, whatever the dialog
            // result, the list reloads from the stored configuration.
            CSVListConfiguration csvlist = new CSVListConfiguration(CSVListConfigurationType.CSVListConfigurationTypeAdd, "");

            csvlist.ShowDialog();

            UpdateCSVList(sender, e);

        }

        private void OnRemoveCSV(object sender, System.EventArgs e)
        {
            try
            {
                // The prompt text depends on whether several rows or one row are selected, and in
                // both cases No is the default button.
                if (m_csv_list.SelectedItems.Count > 1)
                {
                    if (System.Windows.Forms.MessageBox.Show(GetResourceString("ids_item_remove_text_multi"),
                        GetResourceString("ids_item_remove_caption"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == 
                        DialogResult.No)
                    {
                        return;
                    }
                }
                else
                {
                    if (System.Windows.Forms.MessageBox.Show(GetResourceString("ids_item_remove_text"),
                        GetResourceString("ids_item_remove_caption"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) ==
                        DialogResult.No)
                    {
                        return;
                    }
                }
                // Rows are removed from the ListView first because SaveCSVList builds the stored
                // XML from the rows that remain.
                foreach (CSVListItem i in m_csv_list.SelectedItems)
                {
                    m_csv_list.Items.Remove(i);
                }

                SaveCSVList();

                UpdateCSVList(sender, e);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, GetResourceString("ids_error_caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnEditCSV(object sender, System.EventArgs e)
        {
            try
            {
                // Edit works on the first selected row only. With no selection, indexing throws
                // and the empty catch does nothing.
                CSVListItem listConfig = (CSVListItem)m_csv_list.SelectedItems[0];
                // The dialog is given the configuration's Guid rather than the item itself, so the
                // edited values are read back through the reload.
                CSVListConfiguration cfg = new CSVListConfiguration(CSVListConfigurationType.CSVListConfigurationTypeEdit, listConfig.Content.Guid);
                
                // Show dialog
                cfg.ShowDialog();

                UpdateCSVList(sender, e);
            }
            catch
            {
            }
        }

        private void CloneCSV(object sender, System.EventArgs e)
        {
            try
            {
                // The copy starts from the selected row's configuration, but the list it joins is
                // read fresh from the stored XML, not from the ListView.
                CSVListItemConfig cfg = ((CSVListItem)m_csv_list.SelectedItems[0]).Content;

                // initialize xml data
                MainConfigurationData xmldata = new MainConfigurationData();

                xmldata.Load();

                ConfigPluginItem item = xmldata.CreatePluginItem(PLUGIN_NAME_CSV);
                CSVListItemConfigCollection col = new CSVListItemConfigCollection(item.XmlData);

                CSVListItemConfig newCfg = cfg.Clone();

                // The copy's name is the source name followed by the localized ids_copy text in
                // parentheses.
                newCfg.ConfigName = cfg.ConfigName + string.Format(" ({0})", GetResourceString("ids_copy"));
                
                col.Add(newCfg);
                
                // Encode some of elements
                newCfg.EncodeXml();

                item.XmlData = col.GetXmlData();

                xmldata.Save();

                UpdateCSVList(sender, e);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, GetResourceString("ids_error_caption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnCSVDBLClick(object sender, System.EventArgs e)
        {
            // A double-click behaves exactly like the Edit toolbar button.
            this.OnEditCSV(sender, new EventArgs());
        }

        private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only right-clicks are handled here. An empty list offers only Add before the context
            // menu appears at the cursor.
            if (m_csv_list.Items.Count == 0)
            {
                if (e.Button == MouseButtons.Right)
                {
                    m_menu_add_csv.Enabled = m_add_csv.Enabled = true;
                    m_menu_remove_csv.Enabled = m_remove_csv.Enabled = false;
                    m_menu_csv_prop.Enabled = m_prop_csv.Enabled = false;
                    m_menu_clone_csv.Enabled = m_clone_csv.Enabled = false;

                    this.m_csv_source_context_menu.Show(System.Windows.Forms.Control.MousePosition);
                    return;
                }

            }
            else
            {
                if (e.Button == MouseButtons.Right)
                {
                    m_menu_add_csv.Enabled = m_add_csv.Enabled = true;
                    m_menu_remove_csv.Enabled = m_remove_csv.Enabled = false;
                    m_menu_csv_prop.Enabled = m_prop_csv.Enabled = false;
                    m_menu_clone_csv.Enabled = m_clone_csv.Enabled = false;
                    // Several selected rows enable Add and Remove only, since edit and clone work
                    // on one row.
                    if (m_csv_list.SelectedItems.Count > 1)
                    {
                        m_menu_add_csv.Enabled = m_add_csv.Enabled = true;
                        m_menu_remove_csv.Enabled = m_remove_csv.Enabled = true;
                        m_menu_csv_prop.Enabled = m_prop_csv.Enabled = false;
                        m_menu_clone_csv.Enabled = m_clone_csv.Enabled = false;
                    }
                    else
                    {
                        try
                        {
                            // With nothing selected, indexing throws and the catch disables
                            // Remove, Properties and Clone, which gives the same result as the
                            // else branch.
                            if (m_csv_list.SelectedItems[0] != null)
                            {
                                m_menu_remove_csv.Enabled = m_remove_csv.Enabled = true;
                                m_menu_csv_prop.Enabled = m_prop_csv.Enabled = true;
                                m_menu_clone_csv.Enabled = m_clone_csv.Enabled = true;
                            }
                            else
                            {
                                m_menu_remove_csv.Enabled = m_remove_csv.Enabled = false;
                                m_menu_csv_prop.Enabled = m_prop_csv.Enabled = false;
                                m_menu_clone_csv.Enabled = m_clone_csv.Enabled = false;
                            }
                        }
                        catch
                        {
                            m_menu_remove_csv.Enabled = m_remove_csv.Enabled = false;
                            m_menu_csv_prop.Enabled = m_prop_csv.Enabled = false;
                            m_menu_clone_csv.Enabled = m_clone_csv.Enabled = false;
                        }
                    }
                    this.m_csv_source_context_menu.Show(System.Windows.Forms.Control.MousePosition);
                    return;
                }
            }
        }


        private void OnCSVSelChange(object sender, System.EventArgs e)
        {
            UpdateCSVToolbar();
        }

        /// <summary>
        /// Sets the same button states as the right-click logic each time the selection changes.
        /// Everything except Add starts disabled, and with no selection the thrown index leaves
        /// those defaults in place.
        /// </summary>
        private void UpdateCSVToolbar()
        {
            m_menu_add_csv.Enabled = m_add_csv.Enabled = true;
            m_menu_remove_csv.Enabled = m_remove_csv.Enabled = false;
            m_menu_csv_prop.Enabled = m_prop_csv.Enabled = false;
            m_menu_clone_csv.Enabled = m_clone_csv.Enabled = false;

            try
            {
                if (m_csv_list.SelectedItems.Count > 1)
                {
                    m_menu_add_csv.Enabled = m_add_csv.Enabled = true;
                    m_menu_remove_csv.Enabled = m_remove_csv.Enabled = true;
                    m_menu_csv_prop.Enabled = m_prop_csv.Enabled = false;
                    m_menu_clone_csv.Enabled = m_clone_csv.Enabled = false;
                }
                else
                {
                    if (m_csv_list.SelectedItems[0] != null)
                    {
                        m_menu_remove_csv.Enabled = m_remove_csv.Enabled = true;
                        m_menu_csv_prop.Enabled = m_prop_csv.Enabled = true;
                        m_menu_clone_csv.Enabled = m_clone_csv.Enabled = true;
                    }
                }
            }
            catch
            {
            }
        }

        private void OnListKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The Delete key goes through the same confirmation as the Remove button. The null
                // event argument is passed on to UpdateCSVList, which does not read it.
                this.OnRemoveCSV(sender, null);
            }
            else if (e.KeyCode == Keys.A && e.Control == true)
            {
                // Ctrl+A selects every row, and each change raises SelectedIndexChanged, which
                // updates the toolbar.
                foreach (Object i in m_csv_list.Items)
                {
                    ((ListViewItem)i).Selected = true;
                }
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourceCSV));
            this.m_table = new System.Windows.Forms.TableLayoutPanel();
            this.m_csv_list = new System.Windows.Forms.ListView();
            this.m_col_schedule_name = new System.Windows.Forms.ColumnHeader();
            this.m_schedule_information = new System.Windows.Forms.ColumnHeader();
            this.m_source_toolbar = new System.Windows.Forms.ToolStrip();
            this.m_add_csv = new System.Windows.Forms.ToolStripButton();
            this.m_prop_csv = new System.Windows.Forms.ToolStripButton();
            this.m_remove_csv = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_clone_csv = new System.Windows.Forms.ToolStripButton();
            this.m_color_panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.m_csv_source_context_menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_menu_add_csv = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_remove_csv = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menu_clone_csv = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menu_csv_prop = new System.Windows.Forms.ToolStripMenuItem();
            this.m_table.SuspendLayout();
            this.m_source_toolbar.SuspendLayout();
            this.m_color_panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.m_csv_source_context_menu.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_table
            // 
            resources.ApplyResources(this.m_table, "m_table");
            this.m_table.Controls.Add(this.m_csv_list, 0, 3);
            this.m_table.Controls.Add(this.m_source_toolbar, 0, 2);
            this.m_table.Controls.Add(this.m_color_panel2, 0, 1);
            this.m_table.Name = "m_table";
            // 
            // m_csv_list
            // 
            this.m_csv_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_col_schedule_name,
            this.m_schedule_information});
            resources.ApplyResources(this.m_csv_list, "m_csv_list");
            this.m_csv_list.FullRowSelect = true;
            this.m_csv_list.HideSelection = false;
            this.m_csv_list.LabelEdit = true;
            this.m_csv_list.Name = "m_csv_list";
            this.m_csv_list.OwnerDraw = true;
            this.m_csv_list.ShowItemToolTips = true;
            this.m_csv_list.UseCompatibleStateImageBehavior = false;
            this.m_csv_list.View = System.Windows.Forms.View.Details;
            this.m_csv_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
            this.m_csv_list.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.OnDrawHeader);
            this.m_csv_list.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.OnDrawSubItem);
            this.m_csv_list.SelectedIndexChanged += new System.EventHandler(this.OnCSVSelChange);
            this.m_csv_list.DoubleClick += new System.EventHandler(this.OnCSVDBLClick);
            this.m_csv_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListKeyDown);
            this.m_csv_list.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            this.m_csv_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // m_col_schedule_name
            // 
            resources.ApplyResources(this.m_col_schedule_name, "m_col_schedule_name");
            // 
            // m_schedule_information
            // 
            resources.ApplyResources(this.m_schedule_information, "m_schedule_information");
            // 
            // m_source_toolbar
            // 
            resources.ApplyResources(this.m_source_toolbar, "m_source_toolbar");
            this.m_source_toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_source_toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_add_csv,
            this.m_prop_csv,
            this.m_remove_csv,
            this.toolStripSeparator1,
            this.m_clone_csv});
            this.m_source_toolbar.Name = "m_source_toolbar";
            // 
            // m_add_csv
            // 
            resources.ApplyResources(this.m_add_csv, "m_add_csv");
            this.m_add_csv.Name = "m_add_csv";
            this.m_add_csv.Click += new System.EventHandler(this.OnAddCSV);
            // 
            // m_prop_csv
            // 
            resources.ApplyResources(this.m_prop_csv, "m_prop_csv");
            this.m_prop_csv.Name = "m_prop_csv";
            this.m_prop_csv.Click += new System.EventHandler(this.OnEditCSV);
            // 
            // m_remove_csv
            // 
            this.m_remove_csv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.m_remove_csv, "m_remove_csv");
            this.m_remove_csv.Name = "m_remove_csv";
            this.m_remove_csv.Click += new System.EventHandler(this.OnRemoveCSV);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // m_clone_csv
            // 
            this.m_clone_csv.Image = global::BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.clone;
            resources.ApplyResources(this.m_clone_csv, "m_clone_csv");
            this.m_clone_csv.Name = "m_clone_csv";
            this.m_clone_csv.Click += new System.EventHandler(this.CloneCSV);
            // 
            // m_color_panel2
            // 
            this.m_color_panel2.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.m_color_panel2, "m_color_panel2");
            this.m_color_panel2.Controls.Add(this.label2);
            this.m_color_panel2.Controls.Add(this.pictureBox2);
            this.m_color_panel2.Name = "m_color_panel2";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // m_csv_source_context_menu
            // 
            this.m_csv_source_context_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menu_add_csv,
            this.m_menu_remove_csv,
            this.toolStripSeparator2,
            this.m_menu_clone_csv,
            this.toolStripSeparator6,
            this.m_menu_csv_prop});
            this.m_csv_source_context_menu.Name = "m_context_menu";
            resources.ApplyResources(this.m_csv_source_context_menu, "m_csv_source_context_menu");
            // 
            // m_menu_add_csv
            // 
            resources.ApplyResources(this.m_menu_add_csv, "m_menu_add_csv");
            this.m_menu_add_csv.Name = "m_menu_add_csv";
            this.m_menu_add_csv.Click += new System.EventHandler(this.OnAddCSV);
            // 
            // m_menu_remove_csv
            // 
            resources.ApplyResources(this.m_menu_remove_csv, "m_menu_remove_csv");
            this.m_menu_remove_csv.Name = "m_menu_remove_csv";
            this.m_menu_remove_csv.Click += new System.EventHandler(this.OnRemoveCSV);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // m_menu_clone_csv
            // 
            this.m_menu_clone_csv.Image = global::BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.clone;
            this.m_menu_clone_csv.Name = "m_menu_clone_csv";
            resources.ApplyResources(this.m_menu_clone_csv, "m_menu_clone_csv");
            this.m_menu_clone_csv.Click += new System.EventHandler(this.CloneCSV);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // m_menu_csv_prop
            // 
            resources.ApplyResources(this.m_menu_csv_prop, "m_menu_csv_prop");
            this.m_menu_csv_prop.Name = "m_menu_csv_prop";
            this.m_menu_csv_prop.Click += new System.EventHandler(this.OnEditCSV);
            // 
            // SourceCSV
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_table);
            this.Name = "SourceCSV";
            this.m_table.ResumeLayout(false);
            this.m_source_toolbar.ResumeLayout(false);
            this.m_source_toolbar.PerformLayout();
            this.m_color_panel2.ResumeLayout(false);
            this.m_color_panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.m_csv_source_context_menu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_table;
        private System.Windows.Forms.ToolStrip m_source_toolbar;
        private System.Windows.Forms.ToolStripButton m_add_csv;
        private System.Windows.Forms.ToolStripButton m_prop_csv;
        private System.Windows.Forms.ToolStripButton m_remove_csv;
        private System.Windows.Forms.Panel m_color_panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox2;
        /// <summary>
        /// The owner-drawn list whose rows are CSVListItem objects; handlers cast its items to
        /// CSVListItem, so only that type may be added.
        /// </summary>
        private System.Windows.Forms.ListView m_csv_list;
        private System.Windows.Forms.ColumnHeader m_col_schedule_name;
        private System.Windows.Forms.ColumnHeader m_schedule_information;
        private System.Windows.Forms.ContextMenuStrip m_csv_source_context_menu;
        private System.Windows.Forms.ToolStripMenuItem m_menu_add_csv;
        private System.Windows.Forms.ToolStripMenuItem m_menu_remove_csv;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;        
        private System.Windows.Forms.ToolStripMenuItem m_menu_csv_prop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_clone_csv;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem m_menu_clone_csv;

        /// <summary>
        /// Holds the current sort column and order across clicks; InitList and OnColumnClick both
        /// assign it as the ListView's item sorter.
        /// </summary>
        private BrareMex.DirectoryService.Configuration.Common.ListViewColumnSorter m_lvwColumnSorter = new ListViewColumnSorter();


    }
}
