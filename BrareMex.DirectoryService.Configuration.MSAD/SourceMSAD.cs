/*
 * Hosts the list of MSAD configuration entries as a user control. It reads the entries from the
 * main configuration's plugin item named by PLUGIN_NAME_MSAD, shows each one as an MSADListItem in
 * an owner-drawn details list, and writes the list back after a removal. Add and edit open an
 * ADListConfiguration dialog and then reload the list from storage; clone writes a copy into the
 * stored XML and then reloads. Toolbar buttons and context-menu entries come in pairs and are
 * enabled together from the current selection. InitList must run first, since it installs the
 * image list that drawing indexes into and the sorter that header clicks drive.
 */
using BrareMex.DirectoryService.Configuration.Common;
using BrareMex.DirectoryService.Configuration.MSAD.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
    public class SourceMSAD : UserControl
    {
        private IContainer components;

        private TableLayoutPanel m_table;

        private ToolStrip m_source_toolbar;

        private ToolStripButton m_add_ads;

        private ToolStripButton m_prop_ads;

        private ToolStripButton m_remove_ads;

        private ToolStripSeparator toolStripSeparator1;

        private ToolStripButton m_clone_ads;

        private Panel m_color_panel2;

        private Label label2;

        private PictureBox pictureBox2;

        private ListView m_ads_list;

        private ColumnHeader m_col_schedule_name;

        private ColumnHeader m_schedule_information;

        private ContextMenuStrip m_ads_source_context_menu;

        private ToolStripMenuItem m_menu_add_ads;

        private ToolStripMenuItem m_menu_remove_ads;

        private ToolStripSeparator toolStripSeparator6;

        private ToolStripMenuItem m_menu_ads_prop;

        private ToolStripSeparator toolStripSeparator2;

        private ToolStripMenuItem m_menu_clone_ads;

        private ImageList m_ilist;

        private TreeView m_treeview;

        private TreeNode m_parent_treenode;

        /// <summary>
        /// Compares rows for m_ads_list. Its SortColumn and Order are toggled in OnColumnClick, and
        /// it is reassigned before each Sort call.
        /// </summary>
        private ListViewColumnSorter m_lvwColumnSorter = new ListViewColumnSorter();

        /// <summary>
        /// Index of the column last clicked, starting at 0. OnColumnClick uses it to find the
        /// header whose sort arrow must be cleared.
        /// </summary>
        private int m_col;

        /// <summary>
        /// Win32 header-control values.
        /// </summary>
        private const int HDI_FORMAT = 4;

        private const int HDF_LEFT = 0;

        private const int HDF_STRING = 16384;

        /// <summary>
        /// HDF_SORTUP and HDF_SORTDOWN are bits of a header item's fmt field. OnColumnClick keeps
        /// at most one of them set on the sorted column.
        /// </summary>
        private const int HDF_SORTUP = 1024;

        private const int HDF_SORTDOWN = 512;

        /// <summary>
        /// Asks the list view for the handle of its header control, which receives the HDM_
        /// messages below.
        /// </summary>
        private const int LVM_GETHEADER = 4127;

        /// <summary>
        /// HDM_GETITEM reads and HDM_SETITEM writes a header item, limited to the fields named in
        /// its mask.
        /// </summary>
        private const int HDM_GETITEM = 4619;

        private const int HDM_SETITEM = 4620;

        /// <summary>
        /// Plain form of SendMessage, used to fetch the header handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Same native entry point, but it passes an HDITEM by reference so the header can fill it
        /// or read it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageITEM(IntPtr Handle, int msg, IntPtr wParam, ref HDITEM lParam);

        public SourceMSAD()
        {
            InitializeComponent();
            // Docking is set after InitializeComponent, so it overrides any Dock value applied
            // from resources.
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Builds the image list in a fixed order, so the ImageIndex values 0, 1 and 2 used by the
        /// items map to msad, schedule and schedule_disabled. Only Add starts enabled, because
        /// nothing is selected yet.
        /// </summary>
        public void InitList(TreeView AssociatedView, TreeNode Parent)
        {
            m_treeview = AssociatedView;
            m_parent_treenode = Parent;
            m_ilist = new ImageList();
            m_ilist.Images.Add(Resources.msad);
            m_ilist.Images.Add(Resources.schedule);
            m_ilist.Images.Add(Resources.schedule_disabled);
            m_ads_list.SmallImageList = m_ilist;
            m_ads_list.ListViewItemSorter = m_lvwColumnSorter;
            m_menu_add_ads.Enabled = true;
            m_menu_remove_ads.Enabled = false;
            m_menu_ads_prop.Enabled = false;
            m_menu_clone_ads.Enabled = false;
            m_add_ads.Enabled = true;
            m_prop_ads.Enabled = false;
            m_remove_ads.Enabled = false;
            m_clone_ads.Enabled = false;
        }

        /// <summary>
        /// Key of the plugin item whose XmlData holds the serialized list. Load, save and clone all
        /// look it up by this name.
        /// </summary>
        public static string PLUGIN_NAME_MSAD => "BrareMexDirectoryServiceConfigurationMSAD";

        public void UpdateList(CfgTreeNode Parent)
        {
            // Brings this control in front of its siblings before refilling, so the refreshed list
            // is the one visible.
            BringToFront();
            m_parent_treenode = Parent;
            FillMSADList();
        }

        public void ReloadList()
        {
            FillMSADList();
        }

        /// <summary>
        /// Rebuilds the rows from a fresh load of the main configuration each time. If the plugin
        /// item is absent, the list is left empty.
        /// </summary>
        public void FillMSADList()
        {
            m_ads_list.Items.Clear();
            MainConfigurationData mainConfigurationData = new MainConfigurationData();
            mainConfigurationData.Load();
            ConfigPluginItem pluginItem = mainConfigurationData.GetPluginItem(PLUGIN_NAME_MSAD);
            if (pluginItem == null)
            {
                return;
            }
            foreach (MSADListItemConfig current in new MSADListItemConfigCollection(pluginItem.XmlData))
            {
                m_ads_list.Items.Add(new MSADListItem(current));
            }
        }

        /// <summary>
        /// Serializes every row's Content, in current list order, back into the plugin item and
        /// saves. If the plugin item is absent, nothing is written.
        /// </summary>
        public void SaveMSADList()
        {
            MainConfigurationData mainConfigurationData = new MainConfigurationData();
            mainConfigurationData.Load();
            ConfigPluginItem pluginItem = mainConfigurationData.GetPluginItem(PLUGIN_NAME_MSAD);
            if (pluginItem != null)
            {
                MSADListItemConfigCollection collection = new MSADListItemConfigCollection();
                foreach (MSADListItem item in m_ads_list.Items)
                {
                    collection.Add(item.Content);
                }
                pluginItem.XmlData = collection.GetXmlData();
                mainConfigurationData.Save();
            }
        }

        /// <summary>
        /// Looks in the satellite resource set first and falls back to the project resources only
        /// if that lookup throws. A key that is merely missing returns null from GetString and does
        /// not trigger the fallback.
        /// </summary>
        private string GetResourceString(string str)
        {
            ResourceManager resourceManager = new ResourceManager("BrareMex.DirectoryService.Configuration.MSAD.Satellite_Resources.Resources", GetType().Assembly);
            ResourceManager resourceManager2 = Resources.ResourceManager;
            try
            {
                return resourceManager.GetString(str);
            }
            catch
            {
                try
                {
                    return resourceManager2.GetString(str);
                }
                catch
                {
                    return "<?>";
                }
            }
        }

        private void OnMouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Reloads the rows after a change and tries to keep the selection near where it was. Any
        /// failure during the reload is swallowed.
        /// </summary>
        private void UpdateMSADList(object sender, EventArgs e)
        {
            try
            {
                int selectedIndex = -1;
                try
                {
                    // With no selection, SelectedIndices[0] throws, so selectedIndex stays -1.
                    selectedIndex = m_ads_list.SelectedIndices[0];
                }
                catch
                {
                    CsLog.Output("No selection retrieved.");
                }
                m_ads_list.Items.Clear();
                FillMSADList();
                // A selection is set only when the old index now lies past the end. For example,
                // with the third of three rows removed, index 2 becomes 1 and the new last row is
                // selected and focused.
                if (selectedIndex >= m_ads_list.Items.Count)
                {
                    selectedIndex--;
                    if (selectedIndex >= 0)
                    {
                        m_ads_list.Items[selectedIndex].Selected = true;
                        m_ads_list.Items[selectedIndex].Focused = true;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Toggles the sort for a repeated click on the same column; a new column starts ascending.
        /// It then moves the header arrow: the old column's arrow bits are cleared, and the clicked
        /// column gets SORTUP or SORTDOWN.
        /// </summary>
        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            int oldcol = m_col;
            m_col = e.Column;
            IntPtr header = SendMessage(m_ads_list.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
            IntPtr column = new IntPtr(m_col);
            IntPtr oldColumn = new IntPtr(oldcol);
            // Clicking column 1 twice gives Ascending and then Descending. Clicking column 0
            // afterwards resets to Ascending.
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
                m_lvwColumnSorter.SortColumn = e.Column;
                m_lvwColumnSorter.Order = SortOrder.Ascending;
            }
            if (m_col != oldcol)
            {
                HDITEM oldHeaderItem = default(HDITEM);
                oldHeaderItem.mask = HDI_FORMAT;
                // The header item is read first, so only the two arrow bits change and the rest of
                // fmt is written back as it was.
                SendMessageITEM(header, HDM_GETITEM, oldColumn, ref oldHeaderItem);
                oldHeaderItem.fmt &= ~(HDF_SORTUP | HDF_SORTDOWN);
                SendMessageITEM(header, HDM_SETITEM, oldColumn, ref oldHeaderItem);
            }
            HDITEM headerItem = default(HDITEM);
            headerItem.mask = HDI_FORMAT;
            SendMessageITEM(header, HDM_GETITEM, column, ref headerItem);
            if (m_lvwColumnSorter.Order == SortOrder.Ascending)
            {
                // The opposite bit is cleared before setting, so the header never carries both
                // arrows at once.
                headerItem.fmt &= ~HDF_SORTDOWN;
                headerItem.fmt |= HDF_SORTUP;
            }
            else
            {
                headerItem.fmt &= ~HDF_SORTUP;
                headerItem.fmt |= HDF_SORTDOWN;
            }
            SendMessageITEM(header, HDM_SETITEM, column, ref headerItem);
            m_col = e.Column;
            m_ads_list.ListViewItemSorter = m_lvwColumnSorter;
            m_ads_list.Sort();
            m_ads_list.Invalidate();
        }

        /// <summary>
        /// Draws every cell itself because the list is owner-drawn. Selected rows get a highlight
        /// fill with white text. Column 0 also draws the item's icon, tinted when selected, and
        /// offsets the text past it.
        /// </summary>
        private void OnDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            Brush whiteBrush = new SolidBrush(Color.White);
            Brush textBrush = new SolidBrush(m_ads_list.ForeColor);
            // foreBrush keeps the original text brush, so it can still be disposed after textBrush
            // is switched to the white brush.
            Brush foreBrush = textBrush;
            if (e.ColumnIndex == 0)
            {
                if (e.Item.Selected)
                {
                    textBrush = whiteBrush;
                    Rectangle bounds = e.Bounds;
                    // The highlight starts after the icon, so the icon area is not filled and the
                    // tinted icon is drawn beside the highlight.
                    bounds.X += m_ilist.Images[e.Item.ImageIndex].Width;
                    bounds.Width -= m_ilist.Images[e.Item.ImageIndex].Width;
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                    ImageAttributes imageAttrs = new ImageAttributes();
                    Image im = m_ilist.Images[e.Item.ImageIndex];
                    int width = im.Width;
                    int height = im.Height;
                    Rectangle iconBounds = e.Bounds;
                    iconBounds.Width = im.Width;
                    // Scales red and green by 0.8, doubles blue and adds 0.2 to each colour
                    // channel, leaving alpha alone. A mid-grey pixel at 0.5 becomes 0.6, 0.6 and
                    // 1.0, since 1.2 is capped at 1.
                    ColorMatrix newColorMatrix = new ColorMatrix(new float[5][]
                    {
                    new float[5] { 0.8f, 0f, 0f, 0f, 0f },
                    new float[5] { 0f, 0.8f, 0f, 0f, 0f },
                    new float[5] { 0f, 0f, 2f, 0f, 0f },
                    new float[5] { 0f, 0f, 0f, 1f, 0f },
                    new float[5] { 0.2f, 0.2f, 0.2f, 0f, 1f }
                    });
                    imageAttrs.SetColorMatrix(newColorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                    e.Graphics.DrawImage(im, iconBounds, 0f, 0f, width, height, GraphicsUnit.Pixel, imageAttrs);
                    imageAttrs.Dispose();
                }
                else
                {
                    e.Graphics.DrawImage(m_ilist.Images[e.Item.ImageIndex], e.Bounds.Location);
                }
                int padding = 2;
                StringFormat format = new StringFormat(StringFormatFlags.LineLimit);
                format.Trimming = StringTrimming.EllipsisCharacter;
                Point location = e.Bounds.Location;
                // Text starts 5 pixels past the icon and 2 pixels down. Text that does not fit the
                // column width is cut with an ellipsis.
                location.X += m_ilist.Images[e.Item.ImageIndex].Width + 5;
                location.Y += padding;
                float textWidth = m_ads_list.Columns[e.ColumnIndex].Width - m_ilist.Images[e.Item.ImageIndex].Width - padding;
                RectangleF textBounds = new RectangleF(location, new SizeF(textWidth, e.Bounds.Height));
                e.Graphics.DrawString(e.SubItem.Text, m_ads_list.Font, textBrush, textBounds, format);
                format.Dispose();
            }
            else
            {
                if (e.Item.Selected)
                {
                    textBrush = whiteBrush;
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                }
                int padding = 2;
                StringFormat format = new StringFormat(StringFormatFlags.LineLimit);
                format.Trimming = StringTrimming.EllipsisCharacter;
                Point location = e.Bounds.Location;
                location.Y += padding;
                location.X += padding;
                float textWidth = m_ads_list.Columns[e.ColumnIndex].Width - padding;
                RectangleF textBounds = new RectangleF(location, new SizeF(textWidth, e.Bounds.Height));
                e.Graphics.DrawString(e.SubItem.Text, m_ads_list.Font, textBrush, textBounds, format);
                format.Dispose();
            }
            whiteBrush.Dispose();
            foreBrush.Dispose();
        }

        /// <summary>
        /// Because OwnerDraw is on, header drawing must be handed back to the system here, or the
        /// headers would not appear.
        /// </summary>
        private void OnDrawHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// The dialog is modal, so the reload runs only after it closes.
        /// </summary>
        private void OnAddMSAD(object sender, EventArgs e)
        {
            new ADListConfiguration(MSADListConfigurationType.MSADListConfigurationTypeAdd, "").ShowDialog();
            UpdateMSADList(sender, e);
        }

        /// <summary>
        /// Asks for confirmation, with No as the default button, and uses different wording for one
        /// or several rows. It then removes the selected rows, saves the shortened list, and
        /// reloads it from storage.
        /// </summary>
        private void OnRemoveMSAD(object sender, EventArgs e)
        {
            try
            {
                if (m_ads_list.SelectedItems.Count > 1)
                {
                    if (MessageBox.Show(GetResourceString("ids_item_remove_text_multi"), GetResourceString("ids_item_remove_caption"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }
                }
                else if (MessageBox.Show(GetResourceString("ids_item_remove_text"), GetResourceString("ids_item_remove_caption"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    return;
                }
                foreach (MSADListItem selectedItem in m_ads_list.SelectedItems)
                {
                    m_ads_list.Items.Remove(selectedItem);
                }
                SaveMSADList();
                UpdateMSADList(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the edit dialog for the first selected row, identified by its Guid. With no
        /// selection, SelectedItems[0] throws and the handler does nothing.
        /// </summary>
        private void OnEditMSAD(object sender, EventArgs e)
        {
            try
            {
                MSADListItem item = (MSADListItem)m_ads_list.SelectedItems[0];
                new ADListConfiguration(MSADListConfigurationType.MSADListConfigurationTypeEdit, item.Content.Guid).ShowDialog();
                UpdateMSADList(sender, e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Copies the first selected entry and appends the copy with a localized copy suffix on its
        /// name. It then saves the configuration and reloads. Unlike removal, it edits the stored
        /// XML directly rather than the visible rows.
        /// </summary>
        private void CloneMSAD(object sender, EventArgs e)
        {
            try
            {
                MSADListItemConfig content = ((MSADListItem)m_ads_list.SelectedItems[0]).Content;
                MainConfigurationData mainConfigurationData = new MainConfigurationData();
                mainConfigurationData.Load();
                ConfigPluginItem configPluginItem = mainConfigurationData.CreatePluginItem(PLUGIN_NAME_MSAD);
                MSADListItemConfigCollection collection = new MSADListItemConfigCollection(configPluginItem.XmlData);
                MSADListItemConfig copy = content.Clone();
                copy.ConfigName = content.ConfigName + string.Format(" ({0})", GetResourceString("ids_copy"));
                collection.Add(copy);
                copy.EncodeXml();
                configPluginItem.XmlData = collection.GetXmlData();
                mainConfigurationData.Save();
                UpdateMSADList(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void OnMSADDBLClick(object sender, EventArgs e)
        {
            OnEditMSAD(sender, new EventArgs());
        }

        /// <summary>
        /// On a right click, sets the enabled state for the selection and then shows the context
        /// menu at the cursor. With an empty list, only Add is offered; with several rows selected,
        /// Add and Remove are offered.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (m_ads_list.Items.Count == 0)
            {
                if (e.Button == MouseButtons.Right)
                {
                    m_menu_add_ads.Enabled = m_add_ads.Enabled = true;
                    m_menu_remove_ads.Enabled = m_remove_ads.Enabled = false;
                    m_menu_ads_prop.Enabled = m_prop_ads.Enabled = false;
                    m_menu_clone_ads.Enabled = m_clone_ads.Enabled = false;
                    m_ads_source_context_menu.Show(MousePosition);
                }
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                m_menu_add_ads.Enabled = m_add_ads.Enabled = true;
                m_menu_remove_ads.Enabled = m_remove_ads.Enabled = false;
                m_menu_ads_prop.Enabled = m_prop_ads.Enabled = false;
                m_menu_clone_ads.Enabled = m_clone_ads.Enabled = false;
                if (m_ads_list.SelectedItems.Count > 1)
                {
                    m_menu_add_ads.Enabled = m_add_ads.Enabled = true;
                    m_menu_remove_ads.Enabled = m_remove_ads.Enabled = true;
                    m_menu_ads_prop.Enabled = m_prop_ads.Enabled = false;
                    m_menu_clone_ads.Enabled = m_clone_ads.Enabled = false;
                }
                else
                {
                    try
                    {
                        // With nothing selected, SelectedItems[0] throws, and the catch below
                        // disables every item except Add.
                        if ((MSADListItem)m_ads_list.SelectedItems[0] != null)
                        {
                            m_menu_remove_ads.Enabled = m_remove_ads.Enabled = true;
                            m_menu_ads_prop.Enabled = m_prop_ads.Enabled = true;
                            m_menu_clone_ads.Enabled = m_clone_ads.Enabled = true;
                        }
                        else
                        {
                            m_menu_remove_ads.Enabled = m_remove_ads.Enabled = false;
                            m_menu_ads_prop.Enabled = m_prop_ads.Enabled = false;
                            m_menu_clone_ads.Enabled = m_clone_ads.Enabled = false;
                        }
                    }
                    catch
                    {
                        m_menu_remove_ads.Enabled = m_remove_ads.Enabled = false;
                        m_menu_ads_prop.Enabled = m_prop_ads.Enabled = false;
                        m_menu_clone_ads.Enabled = m_clone_ads.Enabled = false;
                    }
                }
                m_ads_source_context_menu.Show(MousePosition);
            }
        }

        private void OnMSADSelChange(object sender, EventArgs e)
        {
            UpdateMSADToolbar();
        }

        /// <summary>
        /// Applies the same enable rules as a right click, without showing the menu. All items
        /// except Add start disabled, so the empty-selection exception leaves them off.
        /// </summary>
        private void UpdateMSADToolbar()
        {
            m_menu_add_ads.Enabled = m_add_ads.Enabled = true;
            m_menu_remove_ads.Enabled = m_remove_ads.Enabled = false;
            m_menu_ads_prop.Enabled = m_prop_ads.Enabled = false;
            m_menu_clone_ads.Enabled = m_clone_ads.Enabled = false;
            try
            {
                if (m_ads_list.SelectedItems.Count > 1)
                {
                    m_menu_add_ads.Enabled = m_add_ads.Enabled = true;
                    m_menu_remove_ads.Enabled = m_remove_ads.Enabled = true;
                    m_menu_ads_prop.Enabled = m_prop_ads.Enabled = false;
                    m_menu_clone_ads.Enabled = m_clone_ads.Enabled = false;
                }
                else if ((MSADListItem)m_ads_list.SelectedItems[0] != null)
                {
                    m_menu_remove_ads.Enabled = m_remove_ads.Enabled = true;
                    m_menu_ads_prop.Enabled = m_prop_ads.Enabled = true;
                    m_menu_clone_ads.Enabled = m_clone_ads.Enabled = true;
                }
            }
            catch
            {
            }
        }

        private void OnListKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Delete goes through the same confirmation and save path as the Remove button,
                // passing null as the event arguments.
                OnRemoveMSAD(sender, null);
            }
            else
            {
                // Every key other than Delete and Ctrl+A is ignored.
                if (e.KeyCode != Keys.A || !e.Control)
                {
                    return;
                }
                foreach (ListViewItem item in m_ads_list.Items)
                {
                    item.Selected = true;
                }
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the context menu created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It places the header panel, toolbar and list in table rows 1
        /// to 3, and it wires each toolbar button and its menu twin to the same handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrareMex.DirectoryService.Configuration.MSAD.SourceMSAD));
            this.m_table = new System.Windows.Forms.TableLayoutPanel();
            this.m_ads_list = new System.Windows.Forms.ListView();
            this.m_col_schedule_name = new System.Windows.Forms.ColumnHeader();
            this.m_schedule_information = new System.Windows.Forms.ColumnHeader();
            this.m_source_toolbar = new System.Windows.Forms.ToolStrip();
            this.m_add_ads = new System.Windows.Forms.ToolStripButton();
            this.m_prop_ads = new System.Windows.Forms.ToolStripButton();
            this.m_remove_ads = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_clone_ads = new System.Windows.Forms.ToolStripButton();
            this.m_color_panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.m_ads_source_context_menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_menu_add_ads = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_remove_ads = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menu_clone_ads = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menu_ads_prop = new System.Windows.Forms.ToolStripMenuItem();
            this.m_table.SuspendLayout();
            this.m_source_toolbar.SuspendLayout();
            this.m_color_panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.m_ads_source_context_menu.SuspendLayout();
            this.SuspendLayout();
            // m_table
            // 
            resources.ApplyResources(this.m_table, "m_table");
            this.m_table.Controls.Add(this.m_ads_list, 0, 3);
            this.m_table.Controls.Add(this.m_source_toolbar, 0, 2);
            this.m_table.Controls.Add(this.m_color_panel2, 0, 1);
            this.m_table.Name = "m_table";
            // 
            // m_ads_list
            // 
            this.m_ads_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_col_schedule_name,
            this.m_schedule_information});
            resources.ApplyResources(this.m_ads_list, "m_ads_list");
            this.m_ads_list.FullRowSelect = true;
            this.m_ads_list.HideSelection = false;
            this.m_ads_list.LabelEdit = true;
            this.m_ads_list.Name = "m_ads_list";
            this.m_ads_list.OwnerDraw = true;
            this.m_ads_list.ShowItemToolTips = true;
            this.m_ads_list.UseCompatibleStateImageBehavior = false;
            this.m_ads_list.View = System.Windows.Forms.View.Details;
            this.m_ads_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(OnColumnClick);
            this.m_ads_list.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(OnDrawHeader);
            this.m_ads_list.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(OnDrawSubItem);
            this.m_ads_list.SelectedIndexChanged += new System.EventHandler(OnMSADSelChange);
            this.m_ads_list.DoubleClick += new System.EventHandler(OnMSADDBLClick);
            this.m_ads_list.KeyDown += new System.Windows.Forms.KeyEventHandler(OnListKeyDown);
            this.m_ads_list.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
            this.m_ads_list.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMouseDown);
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
            this.m_add_ads,
            this.m_prop_ads,
            this.m_remove_ads,
            this.toolStripSeparator1,
            this.m_clone_ads});
            this.m_source_toolbar.Name = "m_source_toolbar";
            // 
            // m_add_ads
            // 
            resources.ApplyResources(this.m_add_ads, "m_add_ads");
            this.m_add_ads.Name = "m_add_ads";
            this.m_add_ads.Click += new System.EventHandler(OnAddMSAD);
            // 
            // m_prop_ads
            // 
            resources.ApplyResources(this.m_prop_ads, "m_prop_ads");
            this.m_prop_ads.Name = "m_prop_ads";
            this.m_prop_ads.Click += new System.EventHandler(OnEditMSAD);
            // 
            // m_remove_ads
            // 
            this.m_remove_ads.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.m_remove_ads, "m_remove_ads");
            this.m_remove_ads.Name = "m_remove_ads";
            this.m_remove_ads.Click += new System.EventHandler(OnRemoveMSAD);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // m_clone_ads
            // 
            this.m_clone_ads.Image = global::BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.clone;
            resources.ApplyResources(this.m_clone_ads, "m_clone_ads");
            this.m_clone_ads.Name = "m_clone_ads";
            this.m_clone_ads.Click += new System.EventHandler(CloneMSAD);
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
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label2.Name = "label2";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = global::BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.msad;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // m_ads_source_context_menu
            // 
            this.m_ads_source_context_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menu_add_ads,
            this.m_menu_remove_ads,
            this.toolStripSeparator2,
            this.m_menu_clone_ads,
            this.toolStripSeparator6,
            this.m_menu_ads_prop});
            this.m_ads_source_context_menu.Name = "m_context_menu";
            resources.ApplyResources(this.m_ads_source_context_menu, "m_ads_source_context_menu");
            // 
            // m_menu_add_ads
            // 
            resources.ApplyResources(this.m_menu_add_ads, "m_menu_add_ads");
            this.m_menu_add_ads.Name = "m_menu_add_ads";
            this.m_menu_add_ads.Click += new System.EventHandler(OnAddMSAD);
            // 
            // m_menu_remove_ads
            // 
            resources.ApplyResources(this.m_menu_remove_ads, "m_menu_remove_ads");
            this.m_menu_remove_ads.Name = "m_menu_remove_ads";
            this.m_menu_remove_ads.Click += new System.EventHandler(OnRemoveMSAD);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // m_menu_clone_ads
            // 
            this.m_menu_clone_ads.Image = global::BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.clone;
            this.m_menu_clone_ads.Name = "m_menu_clone_ads";
            resources.ApplyResources(this.m_menu_clone_ads, "m_menu_clone_ads");
            this.m_menu_clone_ads.Click += new System.EventHandler(CloneMSAD);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // m_menu_ads_prop
            // 
            resources.ApplyResources(this.m_menu_ads_prop, "m_menu_ads_prop");
            this.m_menu_ads_prop.Name = "m_menu_ads_prop";
            this.m_menu_ads_prop.Click += new System.EventHandler(OnEditMSAD);
            // 
            // SourceMSAD
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_table);
            this.Name = "SourceMSAD";
            this.m_table.ResumeLayout(false);
            this.m_source_toolbar.ResumeLayout(false);
            this.m_source_toolbar.PerformLayout();
            this.m_color_panel2.ResumeLayout(false);
            this.m_color_panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.m_ads_source_context_menu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Managed layout of the native header item. The field order and types must match what
        /// HDM_GETITEM and HDM_SETITEM expect, since the struct is passed by reference to
        /// SendMessage.
        /// </summary>
        private struct HDITEM
        {
            public int mask;

            public int cxy;

            /// <summary>
            /// Marshalled as a platform string pointer. The sort code never sets the text mask, so
            /// this field is not read or written by the header.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszText;

            public IntPtr hbm;

            public int cchTextMax;

            /// <summary>
            /// The format bits, where the sort arrow flags are set and cleared.
            /// </summary>
            public int fmt;

            public int lParam;

            public int iImage;

            public int iOrder;
        }
    }
}
