/*
 * Runs a fixed-size dialog that edits one hardware box entry (address, password, display name,
 * description, unique id) and, when the file tab is present, lists and changes the files in the
 * box's data directory over SFTP. The constructor picks the title and, in add mode, makes a new
 * GUID and removes the file tab. Each file action opens its own SftpClient with the fixed user
 * name and the current address and password, walks the selected rows or local paths, collects
 * errors per file into one message box and, after uploads and deletions, reloads the list through
 * UpdateFileList. Local files reach the box from the clipboard or from shell drops caught in
 * WndProc. Box files leave it as temporary copies whose paths are kept in m_temp_files and deleted
 * on close.
 */
using System;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;
using System.Runtime.InteropServices;
using System.Net;
using System.Text;
using System.IO;
using BrareMex.DirectoryService.Configuration.Properties;
using System.Reflection;
using System.Resources;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using Renci.SshNet;
using System.Collections.Specialized;
using System.Collections.Generic;
using Renci.SshNet.Sftp;

namespace BrareMex.DirectoryService.Configuration
{
    /// <summary>
    /// Owner-drawn, sortable file list plus plain text fields; the real password is kept apart from
    /// its masked text box.
    /// </summary>
    public class HardwareConfiguration : Form
    {
        /// <summary>
        /// Index of the column clicked last, starting at 0; OnColumnClick uses it to find the
        /// header whose sort arrow must be cleared.
        /// </summary>
        private int m_col;

        /// <summary>
        /// Mask shown in the password box instead of the real password; LeavePasswordFocus compares
        /// against it to tell whether the user typed something new.
        /// </summary>
        const string DEFAULT_PASSW = "#########################";
        private const string OMG_PASSWORD = "<default-box-password>";
        /// <summary>
        /// Password used for every SFTP connection and returned by Password; the text box's
        /// TextChanged never touches it, only LeavePasswordFocus and the property setter do.
        /// </summary>
        private string m_passw = OMG_PASSWORD;
        /// <summary>
        /// Stays empty unless add mode fills it in the constructor or a caller sets UniqueID;
        /// ApplyValues uses it to skip the box's own stored entry when checking for duplicate
        /// addresses.
        /// </summary>
        private string m_guid = "";

        System.ComponentModel.IContainer components;
        private Button m_cancel;
        private Button m_ok;
        private TabControl m_main_tab;
        private ProgressBar m_progress;
        private TabPage m_main_page;
        private TextBox m_description;
        private Label m_label_description;
        private TextBox m_displayname;
        private Label m_label_displayname;
        private Label m_line;
        private Label m_headline;
        private PictureBox m_icon;
        private Button m_browse;
        private TextBox m_password;
        private TextBox m_ip;
        private Label m_label_password;
        private Label m_label_ip;
        private Button m_apply;
        private TabPage m_view_tabpage;
        private ListView m_ftp_filelist;
        private ColumnHeader m_col_filename;
        private ColumnHeader m_col_fileinfo;
        private ContextMenuStrip m_ftp_context_menu;
        private ToolStripMenuItem m_context_copy;
        private ToolStripMenuItem m_context_paste;
        private ToolStripMenuItem m_context_delete;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem m_context_selectall;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem refreshToolStripMenuItem;
        /// <summary>
        /// Image order is a contract: GetFileExt returns indexes 0 to 5 into this list, so the
        /// images added in the constructor must keep their order.
        /// </summary>
        private ImageList m_ilist = new ImageList();
        private Button m_refresh;
        private Button m_delete;
        private ColumnHeader m_col_size;

        private ListViewColumnSorter m_lvwColumnSorter = new BrareMex.DirectoryService.Configuration.Common.ListViewColumnSorter();
        /// <summary>
        /// When true, InsertFileToList shows only names containing ".lst"; Ctrl+F5 flips it.
        /// </summary>
        private bool m_filter = true;

        /// <summary>
        /// Every local temporary copy made by copy or drag is added here, and OnFormClosing deletes
        /// each one.
        /// </summary>
        private StringCollection m_temp_files = new StringCollection();

        /// <summary>
        /// The title starts as the add text and is replaced in edit mode; for any other Type value
        /// neither branch runs, so the title stays the add text and m_guid stays empty.
        /// </summary>
        public HardwareConfiguration(HardwareConfigurationType Type)
        {
            InitializeComponent();

            this.Text = this.GetResourceString("ids_add_hardware");

            if (Type == HardwareConfigurationType.HardwareConfigurationTypeEdit)
            {
                this.Icon = BrareMex.DirectoryService.Configuration.Properties.Resources.icon_edit;
                this.Text = this.GetResourceString("ids_edit_hardware");
            }
            else if (Type == HardwareConfigurationType.HardwareConfigurationTypeAdd)
            {
                m_guid = CreateUniqueBoxId();
                // With the tab removed, add mode offers only the main page, so no file listing
                // runs before the box is saved.
                m_main_tab.TabPages.Remove(m_view_tabpage);
            }

            this.ListListener = new SubWindowListener(m_ftp_filelist);

            // Enable the drag&drop event for this window & list
            DragAcceptFiles(this.Handle, true);
            DragAcceptFiles(m_ftp_filelist.Handle, true);
            // Lets these messages through the window message filter, so a shell drop from a
            // process with lower integrity still reaches WndProc when this process runs elevated.
            ChangeWindowMessageFilter(WM_DROPFILES, MSGFLT_ADD);
            ChangeWindowMessageFilter(WM_COPYDATA, MSGFLT_ADD);
            ChangeWindowMessageFilter(0x0049, MSGFLT_ADD);

            // Insert icons for filetypes
            m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.Properties.Resources.file);
            // Index 0 is the fallback for unknown names; the second file image sits at index 6,
            // which GetFileExt never returns.
            m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.Properties.Resources.icon);
            m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.Properties.Resources.textfile);
            m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.Properties.Resources.license);
            m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.Properties.Resources.addlicense);
            m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.Properties.Resources.notepad);
            m_ilist.Images.Add(BrareMex.DirectoryService.Configuration.Properties.Resources.file);

            // Both image lists are set so the same indexes work in every ListView view.
            m_ftp_filelist.SmallImageList = m_ilist;
            m_ftp_filelist.LargeImageList = m_ilist;

            // Stays disabled until OnSelChange sees at least one selected row.
            m_delete.Enabled = false;
        }

        /// <summary>
        /// ResetModified must come after the Text assignment, because setting the text fires
        /// OnChangePassword, which calls SetModified and would leave Apply enabled.
        /// </summary>
        public void InitDialog()
        {
            m_password.Text = DEFAULT_PASSW;
            ResetModified();
        }

        /// <summary>
        /// DragAcceptFiles registered the window for shell drops, so they arrive as WM_DROPFILES.
        /// Passing index 0xFFFFFFFF to DragQueryFile returns the file count; each name is then read
        /// into a MAX_PATH buffer. DragFinish releases the drop handle once the upload has run, and
        /// the early return keeps the message from the base handler. Every other message goes to
        /// base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_DROPFILES)
            {
                // Get the number of files to process
                int filecount = DragQueryFile(m.WParam, unchecked((int)0xFFFFFFFF), null, 0);
                StringCollection list = new StringCollection();

                // Add each file to the list.
                for (int count = 0; count < filecount; count++)
                {
                    StringBuilder filename = new StringBuilder(MAX_PATH);
                    DragQueryFile(m.WParam, count, filename, MAX_PATH);
                    list.Add(filename.ToString());
                }
                HandleDroppedFileList(list);
                DragFinish(m.WParam);
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// A typed value that is neither the mask nor empty becomes the new password; otherwise the
        /// old one is kept. For example, clearing the box and leaving it keeps m_passw unchanged,
        /// so an empty password can only come from the Password setter. The mask is put back either
        /// way.
        /// </summary>
        private void LeavePasswordFocus(object sender, EventArgs e)
        {
            if (m_password.Text != DEFAULT_PASSW && m_password.Text.Length > 0)
            {
                m_passw = m_password.Text;
            }
            m_password.Text = DEFAULT_PASSW;
        }

        string CreateUniqueBoxId()
        {
            return System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Clearing the mask fires TextChanged, so merely entering the box enables Apply through
        /// OnChangePassword.
        /// </summary>
        private void EnterPasswordFocus(object sender, EventArgs e)
        {
            m_password.Text = "";
        }

        /// <summary>
        /// Reads the text box directly, so every SFTP action uses whatever address is typed at that
        /// moment, saved or not.
        /// </summary>
        public string IPAddress
        {
            get { return m_ip.Text; }
            set { m_ip.Text = value; }
        }

        /// <summary>
        /// Returns the stored password, not the text box, which only ever holds the mask or the
        /// text being typed.
        /// </summary>
        public string Password
        {
            get { return m_passw; }
            set { m_passw = value; }
        }

        public string Displayname
        {
            get { return m_displayname.Text; }
            set { m_displayname.Text = value; }
        }

        public string Description
        {
            get { return m_description.Text; }
            set { m_description.Text = value; }
        }

        public string UniqueID
        {
            get { return this.m_guid; }
            set { this.m_guid = value; }
        }

        /// <summary>
        /// OK is enabled only while the address text is non-empty; whitespace counts as non-empty.
        /// Any change also enables Apply.
        /// </summary>
        private void OnChangeIP(object sender, EventArgs e)
        {
            if (m_ip.Text != "")
            {
                m_ok.Enabled = true;
            }
            else
            {
                m_ok.Enabled = false;
            }
            SetModified();
        }

        private void OnChangePassword(object sender, EventArgs e)
        {
            SetModified();
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            SetModified();
        }

        /// <summary>
        /// Setting the address and display name fires OnChangeIP and OnTextChanged, so Apply
        /// becomes enabled; the description box has no change handler. The description reads as two
        /// lines, for example a name "Box1" with version "2.1" gives "Box1 - Version 2.1" on the
        /// second line.
        /// </summary>
        private void OnBrowse(object sender, EventArgs e)
        {
            HardwareFinder finder = new HardwareFinder();
            if (finder.ShowDialog() == DialogResult.OK)
            {
                m_ip.Text = finder.IPAddress;
                m_displayname.Text = finder.BoxName;
                m_description.Text = string.Format(
                    "BrareMex Hardware\r\n{0} - Version {1}", 
                    finder.BoxName,
                    finder.Version);
            }
        }

        private void SetModified()
        {
            m_apply.Enabled = true;
        }

        private void ResetModified()
        {
            m_apply.Enabled = false;
        }

        /// <summary>
        /// Looks the key up in the satellite resources first and falls back to the default ones
        /// when that lookup throws or, for a key missing from a set it can load, returns null.
        /// </summary>
        private string GetResourceString(string str)
        {
            // A new ResourceManager is built on every call.
            ResourceManager rm = new ResourceManager("BrareMex.DirectoryService.Configuration.Satellite_Resources.Resources", this.GetType().Assembly);
            ResourceManager rmDefault = BrareMex.DirectoryService.Configuration.Properties.Resources.ResourceManager;
            try
            {
                // When both lookups return null without throwing, the result is null, not the
                // "<?>" placeholder.
                return rm.GetString(str) ?? rmDefault.GetString(str);
            }
            catch
            {
                try
                {
                    return rmDefault.GetString(str);
                }
                catch
                {
                    return "<?>";
                }
            }
        }

        private bool ApplyValues()
        {
            bool boxValid = true;

            MainConfigurationData cfg = new MainConfigurationData();
            cfg.Load();

            foreach (ConfigHardwareItem item in cfg.HardwareItems)
            {
                if ((item.BoxID != m_guid) && (item.Address == IPAddress))
                {
                    boxValid = false;
                    MessageBox.Show(GetResourceString("ids_box_already_exists"), GetResourceString("ids_box_config"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            return boxValid;
        }

        /// <summary>
        /// Apply is disabled again only when the check passes, so a rejected address keeps it
        /// enabled.
        /// </summary>
        private void OnApply(object sender, EventArgs e)
        {
            if (ApplyValues())
            {
                ResetModified();
            }
        }

        /// <summary>
        /// Closes with OK only after the duplicate check passes; with an empty password the user
        /// must confirm, and answering No keeps the dialog open.
        /// </summary>
        private void OnOK(object sender, EventArgs e)
        {
            if (ApplyValues())
            {
                if (m_passw == "" && MessageBox.Show(this, GetResourceString("ids_empty_passw"), GetResourceString("ids_empty_passw_"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void OnCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Fires on every tab change, including a switch back to the main page, so each switch runs
        /// a full SFTP listing.
        /// </summary>
        private void OnTabSelected(object sender, TabControlEventArgs e)
        {
            UpdateFileList();
        }

        /// <summary>
        /// Connects, lists BOX_DATA_DIR and passes each regular file to InsertFileToList with its
        /// size as text. Sizes up to 1023 show in bytes, larger ones in whole kilobytes by integer
        /// division: 1023 gives "1,023 B", 1536 gives "1 KB" (the separator follows the current
        /// culture). A connect or listing failure is swallowed silently and leaves the list as it
        /// was.
        /// </summary>
        private void UpdateFileList()
        {
            Cursor.Current = Cursors.WaitCursor;
            SftpClient client = new SftpClient(this.IPAddress, HardwareConfiguration.BOX_USERNAME, this.Password);
            try
            {
                client.Connect();
                IEnumerable<SftpFile> sd = client.ListDirectory(HardwareConfiguration.BOX_DATA_DIR, null);
                List<string> fileitems = new List<string>();

                // Directories are skipped, so only files appear in the list and in fileitems.
                foreach (SftpFile info in sd)
                {
                    string size = "0 B";
                    long length = info.Length;
                    if (length > 1023)
                    {
                        size = string.Format("{0:n0} KB", length / 1024);
                    }
                    else
                    {
                        size = string.Format("{0:n0} B", length);
                    }

                    if (!info.IsDirectory)
                    {
                        InsertFileToList(info.Name, info.LastWriteTime.ToString("dd.MM.yyyy HH:mm"), size);
                        fileitems.Add(info.Name);
                    }
                }

                // remove invalid entries
                try
                {
                    // fileitems holds every regular file name, shown or filtered out, so this pass
                    // removes only rows whose file no longer exists on the box.
                    foreach (ListViewItem item in m_ftp_filelist.Items)
                    {
                        if (!fileitems.Contains(item.Text))
                        {
                            m_ftp_filelist.Items.Remove(item);
                        }
                    }
                }
                catch
                {

                }

                client.Disconnect();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Dispose runs on both paths, after Disconnect when everything succeeded.
                client.Dispose();
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Updates the row with the same name or appends a new one whose sub-items follow the
        /// column order: name, time, size. The filter check comes after the lookup, so a name the
        /// filter hides neither adds a row nor refreshes an existing one.
        /// </summary>
        private void InsertFileToList(string Filename, string ModificationTime, string Size)
        {
            ListViewItem foundItem = null;
            foreach (ListViewItem item in m_ftp_filelist.Items)
            {
                if (item.Text == Filename)
                {
                    foundItem = item;
                    break;
                }
            }

            if (m_filter && !Filename.ToLower().Contains(".lst"))
            {
                return;
            }

            if (foundItem == null)
            {
                foundItem = new ListViewItem(Filename, GetFileExt(Filename));
                foundItem.SubItems.Add(ModificationTime);
                foundItem.SubItems.Add(Size);
                m_ftp_filelist.Items.Add(foundItem);
            }
            else
            {
                foundItem.ImageIndex = GetFileExt(Filename);
                foundItem.Text = Filename;
                foundItem.SubItems[1].Text = ModificationTime;
                foundItem.SubItems[2].Text = Size;
            }
        }

        /// <summary>
        /// Uses Contains, not EndsWith, and checks ".lst" first: "notes.cfg" gives 2, while
        /// "a.lst.cfg" gives 1. Any name without these markers gives 0.
        /// </summary>
        private int GetFileExt(string Filename)
        {
            string sFilename = Filename.ToLower();

            if (sFilename.Contains(".lst")) return 1;
            if (sFilename.Contains(".cfg")) return 2;
            if (sFilename.Contains(".flf")) return 3;
            if (sFilename.Contains(".fle")) return 4;
            if (sFilename.Contains(".lua")) return 5;
            return 0;
        }

        /// <summary>
        /// Clicking the current sort column reverses its order; clicking another column sorts it
        /// ascending. For example, clicking column 2 twice gives ascending with an up arrow, then
        /// descending with a down arrow. The arrows are set as format flags on the native header
        /// items, so the default header drawing in OnDrawHeader shows them.
        /// </summary>
        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            int oldColumn = m_col;

            // Set the column number that is to be clicked.
            m_col = e.Column;

            // Because the header has no built-in method
            // to determine sort arrow direction (up or down),
            // you can use the Win32 API to get the arrow state.

            // First, get the header hwnd.
            IntPtr hdr = SendMessage(m_ftp_filelist.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);

            // Next, create IntPtr variables to use to see
            // the direction of the listview sorting arrow mask.
            IntPtr hColumnNew = new IntPtr(m_col);
            // For header item messages the wParam is the column index, wrapped in an IntPtr.
            IntPtr hColumnOld = new IntPtr(oldColumn);

            // Perform the sort with these new sort options.
            if (e.Column == m_lvwColumnSorter.SortColumn)
            {
                // Determine what the last sort order was and change it.
                if (m_lvwColumnSorter.Order == SortOrder.Ascending)
                    m_lvwColumnSorter.Order = SortOrder.Descending;
                else
                    m_lvwColumnSorter.Order = SortOrder.Ascending;
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                m_lvwColumnSorter.SortColumn = e.Column;
                m_lvwColumnSorter.Order = SortOrder.Ascending;
            }

            HDITEM hditem;

            // If the new sort column is different than the old sort column,
            // then you must remove the sort arrow on the old sort column.

            if (m_col != oldColumn)
            {

                // Only HDI_FORMAT is in the mask, so GETITEM fills just fmt, and SETITEM writes
                // just fmt back, leaving text and width alone.
                hditem = new HDITEM();
                hditem.mask = HDI_FORMAT;

                // Passing the LVM_GETITEM or this column header.
                SendMessageITEM(hdr, HDM_GETITEM, hColumnOld, ref hditem);

                // Remove both sort flags; the mask still includes this  
                // flag, however, and you don't have to reset it if it  
                // is still the same.  
                hditem.fmt &= ~HDF_SORTUP & ~HDF_SORTDOWN;

                // Pass back with the new attributes.
                SendMessageITEM(hdr, HDM_SETITEM, hColumnOld, ref hditem);
            }

            // If the mask already exists, you can skip it.

            hditem = new HDITEM();
            hditem.mask = HDI_FORMAT;

            // Passing the LVM_GETITEM or this column header.
            SendMessageITEM(hdr, HDM_GETITEM, hColumnNew, ref hditem);

            // Update the image.
            if (m_lvwColumnSorter.Order == SortOrder.Ascending)
            {
                // Next, you need to remove the sort arrow flag  
                // that exists for the opposite sort order (this  
                // might not be there, unless the user clicks on  
                // the different sort arrow, of course).

                hditem.fmt &= ~HDF_SORTDOWN;

                // Now, update it with the sort-order flag.
                hditem.fmt |= HDF_SORTUP;
            }
            else
            {
                // Do the same as above, but take away an up-arrow.
                hditem.fmt &= ~HDF_SORTUP;
                hditem.fmt |= HDF_SORTDOWN;
            }

            // Once again, pass back with flags in place.

            SendMessageITEM(hdr, HDM_SETITEM, hColumnNew, ref hditem);

            // This is where you need to set the member to the
            // new sort column value.
            m_col = e.Column;

            // Perform sort with the above sorting implementer (IComparer).
            m_ftp_filelist.ListViewItemSorter = m_lvwColumnSorter;

            m_ftp_filelist.Sort();

            // Invalidate the header to update the arrows.
            m_ftp_filelist.Invalidate();

        }

        /// <summary>
        /// Runs because the list has OwnerDraw set. The text is white on SystemBrushes.Highlight
        /// when the row is selected and in the list's ForeColor otherwise. The text alignment
        /// follows the column's TextAlign. Unselected rows get no background fill here.
        /// </summary>
        private void OnDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            Brush brush = new SolidBrush(Color.White);
            SolidBrush foreBrush = new System.Drawing.SolidBrush(m_ftp_filelist.ForeColor);
            System.Windows.Forms.HorizontalAlignment horAlign = ((ListView)sender).Columns[e.ColumnIndex].TextAlign;
            StringAlignment hAlign = StringAlignment.Near;
            Brush rightBrush = foreBrush;

            switch (horAlign)
            {
                case System.Windows.Forms.HorizontalAlignment.Right:
                    hAlign = StringAlignment.Far;
                    break;
                case System.Windows.Forms.HorizontalAlignment.Center:
                    hAlign = StringAlignment.Center;
                    break;
                default:
                    hAlign = StringAlignment.Near;
                    break;
            }

            // draw filename with image and highlight rect
            if (e.ColumnIndex == 0)
            {
                if (e.Item.Selected)
                {
                    rightBrush = brush;
                    Rectangle r = e.Bounds;
                    // The highlight starts after the icon, so only the text part of the first
                    // column is filled.
                    r.X += m_ilist.Images[e.Item.ImageIndex].Width;
                    r.Width -= m_ilist.Images[e.Item.ImageIndex].Width;
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, r);

                    ImageAttributes ia = new ImageAttributes();
                    Image i = m_ilist.Images[e.Item.ImageIndex];
                    int w = i.Width;
                    int h = i.Height;

                    Rectangle iconBounds = e.Bounds;
                    iconBounds.Width = i.Width;
                    // Scales red and green by 0.8, blue by 2.0 and adds 0.2 to each, which tints
                    // the icon blue on selection. For example, mid grey (0.5, 0.5, 0.5) becomes
                    // (0.6, 0.6, 1.0), with blue clamped from 1.2.
                    ColorMatrix cm = new ColorMatrix(
                       new float[][]{
                          new float[]{0.8f, 0, 0, 0, 0},
                          new float[]{0, 0.8f, 0, 0, 0},
                          new float[]{0, 0, 2.0f, 0, 0},
                          new float[]{0, 0, 0, 1, 0},
                          new float[]{0.2f, 0.2f,  0.2f,  0, 1}
                       });
                    ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                    e.Graphics.DrawImage(i, iconBounds, 0, 0, w, h, GraphicsUnit.Pixel, ia);
                }
                else
                {
                    e.Graphics.DrawImage(m_ilist.Images[e.Item.ImageIndex], e.Bounds.Location);
                }

                int offset = 2;
                StringFormat subItemStringFormat = new StringFormat(StringFormatFlags.LineLimit);
                subItemStringFormat.Trimming = StringTrimming.EllipsisCharacter;
                subItemStringFormat.Alignment = hAlign;

                Point startPoint = e.Bounds.Location;
                startPoint.X += m_ilist.Images[e.Item.ImageIndex].Width;
                startPoint.Y += offset;
                PointF subItemBounds = startPoint;
                // The text box is the column width minus the icon width minus the 2-pixel offset;
                // longer names end in an ellipsis.
                float listViewColumnWithWidth =
                    m_ftp_filelist.Columns[e.ColumnIndex].Width
                    - m_ilist.Images[e.Item.ImageIndex].Width
                    - offset;
                RectangleF pr = new RectangleF(subItemBounds,
                    new SizeF(listViewColumnWithWidth, e.Bounds.Height));
                e.Graphics.DrawString(e.SubItem.Text, m_ftp_filelist.Font, rightBrush, pr, subItemStringFormat);
            } // end of filename
            // all other columns
            else
            {
                if (e.Item.Selected)
                {
                    rightBrush = brush;
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                }

                int offset = 2;
                StringFormat subItemStringFormat = new StringFormat(StringFormatFlags.LineLimit);
                subItemStringFormat.Trimming = StringTrimming.EllipsisCharacter;

                Point startPoint = e.Bounds.Location;
                startPoint.Y += offset;
                startPoint.X += offset;
                PointF subItemBounds = startPoint;
                // Other columns have no icon, so only the 2-pixel offset is taken off; the text is
                // also shifted 2 pixels right.
                float listViewColumnWithWidth =
                    m_ftp_filelist.Columns[e.ColumnIndex].Width
                    - offset;
                RectangleF cr = new RectangleF(subItemBounds,
                    new SizeF(listViewColumnWithWidth, e.Bounds.Height));

                subItemStringFormat.Alignment = hAlign;

                e.Graphics.DrawString(e.SubItem.Text, m_ftp_filelist.Font, rightBrush, cr, subItemStringFormat);
            }
        }

        /// <summary>
        /// The headers keep the system drawing, so the HDF_SORTUP and HDF_SORTDOWN flags set in
        /// OnColumnClick still show as arrows.
        /// </summary>
        private void OnDrawHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void OnSelChange(object sender, EventArgs e)
        {
            // Delete is available only while at least one row is selected.
            if (m_ftp_filelist.SelectedItems.Count > 0)
            {
                m_delete.Enabled = true;
            }
            else
            {
                m_delete.Enabled = false;
            }
        }

        /// <summary>
        /// The Ctrl+F5 test must come first, since the plain F5 branch would also match it. It
        /// flips the ".lst" filter before reloading.
        /// </summary>
        private void OnTabKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5 && e.Control)
            {
                if (m_filter)
                {
                    m_filter = false;
                }
                else
                {
                    m_filter = true;
                }
                UpdateFileList();
            }
            else if (e.KeyCode == Keys.F5)
            {
                UpdateFileList();
            }

        }

        /// <summary>
        /// Same F5 handling as OnTabKeyDown, plus Delete and Ctrl+A for the list itself. Delete
        /// asks for confirmation even when nothing is selected.
        /// </summary>
        private void OnFtpKeydown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                OnDeleteFtpFile();
            }
            else if (e.KeyCode == Keys.A && e.Control)
            {
                OnFtpSelectAll(sender, new EventArgs());
            }
            else if (e.KeyCode == Keys.F5 && e.Control)
            {
                if (m_filter)
                {
                    m_filter = false;
                }
                else
                {
                    m_filter = true;
                }
                UpdateFileList();
            }
            else if (e.KeyCode == Keys.F5)
            {
                UpdateFileList();
            }
        }

        /// <summary>
        /// Offers Copy only if every dragged path is an existing file. A folder fails
        /// FileInfo.Exists, so one folder in the set rejects the whole drag, while an empty array
        /// counts as valid.
        /// </summary>
        private void OnFtpDragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                try
                {
                    bool checkValid = true;
                    if (files.Length > 0)
                    {
                        foreach (string file in files)
                        {
                            FileInfo info = new FileInfo(file);
                            if (!info.Exists)
                            {
                                checkValid = false;
                            }
                        }
                    }

                    if (checkValid)
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this.GetResourceString("ids_drag_error"), ex.Message);
                }
            }
        }

        /// <summary>
        /// Downloads every selected file into the temp directory before the drag starts, then hands
        /// the local paths to DoDragDrop, which returns only when the drop ends. Files that failed
        /// are left out of the drag, and their errors show after the drop. With rows present but
        /// none selected, an empty file list is dragged.
        /// </summary>
        private void OnFtpItemDrag(object sender, ItemDragEventArgs e)
        {
            // Get the items count, if we don't have
            // any items then there's nothing to do really.
            if (m_ftp_filelist.Items.Count == 0)
            {
                return;
            }
            SftpClient client = new SftpClient(this.IPAddress, HardwareConfiguration.BOX_USERNAME, this.Password);
            StringCollection files = new StringCollection();
            bool filesNotFound = false;

            try
            {
                client.Connect();
                string errorMessage = GetResourceString("ids_ftp_error_prefix");

                foreach (ListViewItem item in m_ftp_filelist.SelectedItems)
                {
                    try
                    {
                        var file = item.Text;
                        // GetTemporaryFile throws for a name that would leave the temp directory;
                        // the catch below records this as an error for that file only.
                        string filename = GetTemporaryFile(file);
                        using (FileStream stream = System.IO.File.Create(filename))
                        {
                            client.DownloadFile(BOX_DATA_DIR + @"/" + file, stream, null);
                            stream.Flush(true);
                        }

                        m_temp_files.Add(filename);
                        files.Add(filename);
                    }
                    catch (Exception ex)
                    {
                        filesNotFound = true;
                        errorMessage += item.Text + ": " + ex.Message + "\n";
                    }
                };

                DataObject DragObj = new DataObject();

                // Copy the files to a string array.
                string[] FilesArray = new string[files.Count];
                files.CopyTo(FilesArray, 0);

                // Add the files with the DataObject and allow a copy.
                DragObj.SetData(DataFormats.FileDrop, FilesArray);
                DoDragDrop(DragObj, DragDropEffects.Copy);

                if (filesNotFound)
                {
                    MessageBox.Show(this, errorMessage, GetResourceString("ids_ftp_paste_error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                client.Disconnect();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, GetResourceString("ids_ftp_paste_error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void OnFtpSelectAll(object sender, EventArgs e)
        {
            foreach (ListViewItem item in m_ftp_filelist.Items)
            {
                item.Selected = true;
            }
        }

        /// <summary>
        /// Resolves the box file name inside the temp directory and rejects any result that is not
        /// strictly within it. With a temp directory "C:\Temp\", "a.lst" gives "C:\Temp\a.lst",
        /// "..\x" resolves to "C:\x" and an empty name gives "C:\Temp\" itself, and both of those
        /// throw. The trailing separator added first keeps a sibling such as "C:\TempX\a" from
        /// passing the prefix test.
        /// </summary>
        private string GetTemporaryFile(string FTPFile)
        {
            string tempDir = Path.GetFullPath(Path.GetTempPath());
            if (!tempDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                tempDir += Path.DirectorySeparatorChar;
            }
            string filename = Path.GetFullPath(Path.Combine(tempDir, FTPFile));
            if (filename.Length <= tempDir.Length || !filename.StartsWith(tempDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new IOException(string.Format("Invalid file name: {0}", FTPFile));
            }
            return filename;
        }

        /// <summary>
        /// Runs the same download loop as OnFtpItemDrag, then puts the local copies on the
        /// clipboard as a file drop list. If nothing downloaded, the clipboard is left as it was.
        /// The copies stay in m_temp_files, so they remain valid for pasting only until the form
        /// closes.
        /// </summary>
        private void OnFtpCopy(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            bool filesNotFound = false;
            SftpClient client = new SftpClient(this.IPAddress, HardwareConfiguration.BOX_USERNAME, this.Password);
            StringCollection copyFiles = new StringCollection();

            try
            {
                client.Connect();
                string errorMessage = this.GetResourceString("ids_ftp_error_prefix");

                foreach (ListViewItem item in m_ftp_filelist.SelectedItems)
                {
                    try
                    {
                        var file = item.Text;
                        string filename = GetTemporaryFile(file);
                        using (FileStream stream = System.IO.File.Create(filename))
                        {
                            client.DownloadFile(BOX_DATA_DIR + @"/" + file, stream, null);
                            stream.Flush(true);
                        }

                        m_temp_files.Add(filename);
                        copyFiles.Add(filename);
                    }
                    catch (Exception ex)
                    {
                        filesNotFound = true;
                        errorMessage += item.Text + ": " + ex.Message + "\n";
                    }
                };

                if (filesNotFound)
                {
                    MessageBox.Show(this, errorMessage, GetResourceString("ids_ftp_paste_error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                client.Disconnect();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, GetResourceString("ids_ftp_paste_error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            if (copyFiles.Count > 0)
            {
                Clipboard.SetFileDropList(copyFiles);
            }
            Cursor.Current = Cursors.Default;
        }

        private void OnFtpPaste(object sender, EventArgs e)
        {
            // The menu and keys can reach this without a file list on the clipboard; the whole
            // method then does nothing.
            if (Clipboard.ContainsFileDropList())
            {
                Cursor.Current = Cursors.WaitCursor;
                bool filesNotFound = false;
                SftpClient client = new SftpClient(this.IPAddress, HardwareConfiguration.BOX_USERNAME, this.Password);

                try
                {
                    client.Connect();
                    string errorMessage = this.GetResourceString("ids_ftp_error_prefix");

                    // Each file is uploaded under its local name alone into BOX_DATA_DIR. Missing
                    // paths and folders (FileInfo.Exists is false for both) are skipped without
                    // any message.
                    foreach (string file in Clipboard.GetFileDropList())
                    {
                        FileInfo info = new FileInfo(file);
                        string Filename = info.Name;

                        if (!info.Exists)
                        {
                            continue;
                        }

                        // Existence is asked of the device, so a file that the filter hides counts
                        // too.
                        if (client.Exists(BOX_DATA_DIR + @"/" + Filename))
                        {
                            // Yes overwrites, No skips this file and goes on, and Cancel stops all
                            // remaining files; uploads already made stay on the box.
                            DialogResult answer = MessageBox.Show(this, string.Format(this.GetResourceString("ids_ftp_overwrite_question"), Filename), GetResourceString("ids_ftp_overwrite"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                            if (answer == DialogResult.Cancel)
                            {
                                break;
                            }
                            if (answer == DialogResult.No)
                            {
                                continue;
                            }
                        }

                        try
                        {
                            using (FileStream stream = File.OpenRead(file))
                            {
                                client.UploadFile(stream, BOX_DATA_DIR + @"/" + Filename);
                            }
                        }
                        catch (Exception ex)
                        {
                            filesNotFound = true;
                            errorMessage += file + ": " + ex.Message + "\n";
                        }
                    }

                    if (filesNotFound)
                    {
                        MessageBox.Show(this, errorMessage, GetResourceString("ids_ftp_paste_error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    client.Disconnect();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, GetResourceString("ids_ftp_paste_error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }


                // Reloads even when the connection or some uploads failed, so the list shows what
                // actually reached the box.
                this.UpdateFileList();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Uploads files dropped from the shell under the same rules as OnFtpPaste: skip missing
        /// paths, ask before overwriting a file of the box, and reload afterwards.
        /// </summary>
        void HandleDroppedFileList(StringCollection FilesToDrop)
        {
            if (FilesToDrop.Count > 0)
            {
                Cursor.Current = Cursors.WaitCursor;
                bool filesNotFound = false;
                // Drops are accepted on the form as well as the list, and the upload goes to
                // whatever address is typed.
                SftpClient client = new SftpClient(this.IPAddress, HardwareConfiguration.BOX_USERNAME, this.Password);

                try
                {
                    client.Connect();
                    string errorMessage = this.GetResourceString("ids_ftp_error_prefix");

                    foreach (string file in FilesToDrop)
                    {
                        FileInfo info = new FileInfo(file);
                        string Filename = info.Name;

                        if (!info.Exists)
                        {
                            continue;
                        }

                        if (client.Exists(BOX_DATA_DIR + @"/" + Filename))
                        {
                            DialogResult answer = MessageBox.Show(this, string.Format(this.GetResourceString("ids_ftp_overwrite_question"), Filename), GetResourceString("ids_ftp_overwrite"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                            if (answer == DialogResult.Cancel)
                            {
                                break;
                            }
                            if (answer == DialogResult.No)
                            {
                                continue;
                            }
                        }

                        try
                        {
                            using (FileStream stream = File.OpenRead(file))
                            {
                                client.UploadFile(stream, BOX_DATA_DIR + @"/" + Filename);
                            }
                        }
                        catch (Exception ex)
                        {
                            filesNotFound = true;
                            errorMessage += file + ": " + ex.Message + "\n";
                        }
                    }

                    if (filesNotFound)
                    {
                        MessageBox.Show(this, errorMessage, GetResourceString("ids_ftp_paste_error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    client.Disconnect();

                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, GetResourceString("ids_ftp_paste_error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }


                this.UpdateFileList();
                Cursor.Current = Cursors.Default;
            }
        }

        private void OnFtpDelete(object sender, EventArgs e)
        {
            OnDeleteFtpFile();
        }

        /// <summary>
        /// One confirmation covers all selected rows. Each deletion is tried on its own, so one
        /// failure does not stop the rest; the errors are then shown together. The list is reloaded
        /// afterwards either way.
        /// </summary>
        private void OnDeleteFtpFile()
        {
            DialogResult answer = MessageBox.Show(
                this.GetResourceString("ids_remove_ftp_file_question"),
                this.GetResourceString("ids_remove_ftp_file"),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning);

            if (answer == DialogResult.Yes)
            {
                Cursor.Current = Cursors.WaitCursor;
                bool filesNotFound = false;
                SftpClient client = new SftpClient(this.IPAddress, HardwareConfiguration.BOX_USERNAME, this.Password);
                try
                {
                    client.Connect();
                    string errorMessage = this.GetResourceString("ids_ftp_error_prefix");

                    foreach (ListViewItem item in m_ftp_filelist.SelectedItems)
                    {
                        var file = item.Text;
                        try
                        {
                            client.DeleteFile(BOX_DATA_DIR + @"/" + file);
                        }
                        catch (Exception ex)
                        {
                            filesNotFound = true;
                            errorMessage += file + ": " + ex.Message + "\n";
                        }
                    }

                    if (filesNotFound)
                    {
                        MessageBox.Show(this, errorMessage, GetResourceString("ids_remove_ftp_file"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    client.Disconnect();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, GetResourceString("ids_remove_ftp_file"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                Cursor.Current = Cursors.Default;

                this.UpdateFileList();
            }
        }

        /// <summary>
        /// Copy and Delete need a selection, and Paste needs a file drop list on the clipboard;
        /// Select all and Refresh are always enabled.
        /// </summary>
        private void OnFtpContextMenuOpening(object sender, CancelEventArgs e)
        {
            if (m_ftp_filelist.SelectedItems.Count > 0)
            {
                m_context_copy.Enabled = true;
                m_context_delete.Enabled = true;
            }
            else
            {
                m_context_copy.Enabled = false;
                m_context_delete.Enabled = false;
            }

            if (Clipboard.ContainsFileDropList())
            {
                m_context_paste.Enabled = true;
            }
            else
            {
                m_context_paste.Enabled = false;
            }
        }

        private void OnRefreshFtpList(object sender, EventArgs e)
        {
            UpdateFileList();
        }

        /// <summary>
        /// The clipboard is cleared first so it does not keep pointing at copies about to be
        /// deleted; this clears whatever it holds at that time. A copy that cannot be deleted, for
        /// example because another program still has it open, is left behind silently.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_temp_files.Count > 0)
            {
                Clipboard.Clear();
                foreach (string tempfile in m_temp_files)
                {
                    try
                    {
                        File.Delete(tempfile);
                    }
                    catch (Exception)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// The ContextMenuStrip is in components and is disposed with it; the image list is not
        /// part of components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, sizes and positions come from the form's resource file through ApplyResources;
        /// the code here creates the controls, nests them and wires every event handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardwareConfiguration));
            this.m_cancel = new System.Windows.Forms.Button();
            this.m_ok = new System.Windows.Forms.Button();
            this.m_main_tab = new System.Windows.Forms.TabControl();
            this.m_main_page = new System.Windows.Forms.TabPage();
            this.m_description = new System.Windows.Forms.TextBox();
            this.m_label_description = new System.Windows.Forms.Label();
            this.m_displayname = new System.Windows.Forms.TextBox();
            this.m_label_displayname = new System.Windows.Forms.Label();
            this.m_line = new System.Windows.Forms.Label();
            this.m_headline = new System.Windows.Forms.Label();
            this.m_icon = new System.Windows.Forms.PictureBox();
            this.m_browse = new System.Windows.Forms.Button();
            this.m_password = new System.Windows.Forms.TextBox();
            this.m_ip = new System.Windows.Forms.TextBox();
            this.m_label_password = new System.Windows.Forms.Label();
            this.m_label_ip = new System.Windows.Forms.Label();
            this.m_view_tabpage = new System.Windows.Forms.TabPage();
            this.m_delete = new System.Windows.Forms.Button();
            this.m_refresh = new System.Windows.Forms.Button();
            this.m_ftp_filelist = new System.Windows.Forms.ListView();
            this.m_col_filename = new System.Windows.Forms.ColumnHeader();
            this.m_col_fileinfo = new System.Windows.Forms.ColumnHeader();
            this.m_col_size = new System.Windows.Forms.ColumnHeader();
            this.m_ftp_context_menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_context_copy = new System.Windows.Forms.ToolStripMenuItem();
            this.m_context_paste = new System.Windows.Forms.ToolStripMenuItem();
            this.m_context_delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_context_selectall = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_progress = new System.Windows.Forms.ProgressBar();
            this.m_apply = new System.Windows.Forms.Button();
            this.m_main_tab.SuspendLayout();
            this.m_main_page.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_icon)).BeginInit();
            this.m_view_tabpage.SuspendLayout();
            this.m_ftp_context_menu.SuspendLayout();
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
            // m_main_tab
            // 
            resources.ApplyResources(this.m_main_tab, "m_main_tab");
            this.m_main_tab.Controls.Add(this.m_main_page);
            this.m_main_tab.Controls.Add(this.m_view_tabpage);
            this.m_main_tab.Name = "m_main_tab";
            this.m_main_tab.SelectedIndex = 0;
            this.m_main_tab.Selected += new System.Windows.Forms.TabControlEventHandler(this.OnTabSelected);
            this.m_main_tab.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTabKeyDown);
            // 
            // m_main_page
            // 
            resources.ApplyResources(this.m_main_page, "m_main_page");
            this.m_main_page.Controls.Add(this.m_description);
            this.m_main_page.Controls.Add(this.m_label_description);
            this.m_main_page.Controls.Add(this.m_displayname);
            this.m_main_page.Controls.Add(this.m_label_displayname);
            this.m_main_page.Controls.Add(this.m_line);
            this.m_main_page.Controls.Add(this.m_headline);
            this.m_main_page.Controls.Add(this.m_icon);
            this.m_main_page.Controls.Add(this.m_browse);
            this.m_main_page.Controls.Add(this.m_password);
            this.m_main_page.Controls.Add(this.m_ip);
            this.m_main_page.Controls.Add(this.m_label_password);
            this.m_main_page.Controls.Add(this.m_label_ip);
            this.m_main_page.Name = "m_main_page";
            this.m_main_page.UseVisualStyleBackColor = true;
            // 
            // m_description
            // 
            resources.ApplyResources(this.m_description, "m_description");
            this.m_description.Name = "m_description";
            // 
            // m_label_description
            // 
            resources.ApplyResources(this.m_label_description, "m_label_description");
            this.m_label_description.Name = "m_label_description";
            // 
            // m_displayname
            // 
            resources.ApplyResources(this.m_displayname, "m_displayname");
            this.m_displayname.Name = "m_displayname";
            this.m_displayname.TextChanged += new System.EventHandler(this.OnTextChanged);
            // 
            // m_label_displayname
            // 
            resources.ApplyResources(this.m_label_displayname, "m_label_displayname");
            this.m_label_displayname.Name = "m_label_displayname";
            // 
            // m_line
            // 
            resources.ApplyResources(this.m_line, "m_line");
            this.m_line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_line.Name = "m_line";
            // 
            // m_headline
            // 
            resources.ApplyResources(this.m_headline, "m_headline");
            this.m_headline.Name = "m_headline";
            // 
            // m_icon
            // 
            resources.ApplyResources(this.m_icon, "m_icon");
            this.m_icon.Name = "m_icon";
            this.m_icon.TabStop = false;
            // 
            // m_browse
            // 
            resources.ApplyResources(this.m_browse, "m_browse");
            this.m_browse.Name = "m_browse";
            this.m_browse.UseVisualStyleBackColor = true;
            this.m_browse.Click += new System.EventHandler(this.OnBrowse);
            // 
            // m_password
            // 
            resources.ApplyResources(this.m_password, "m_password");
            this.m_password.Name = "m_password";
            this.m_password.UseSystemPasswordChar = true;
            this.m_password.TextChanged += new System.EventHandler(this.OnChangePassword);
            this.m_password.Enter += new System.EventHandler(this.EnterPasswordFocus);
            this.m_password.Leave += new System.EventHandler(this.LeavePasswordFocus);
            // 
            // m_ip
            // 
            resources.ApplyResources(this.m_ip, "m_ip");
            this.m_ip.Name = "m_ip";
            this.m_ip.TextChanged += new System.EventHandler(this.OnChangeIP);
            // 
            // m_label_password
            // 
            resources.ApplyResources(this.m_label_password, "m_label_password");
            this.m_label_password.Name = "m_label_password";
            // 
            // m_label_ip
            // 
            resources.ApplyResources(this.m_label_ip, "m_label_ip");
            this.m_label_ip.Name = "m_label_ip";
            // 
            // m_view_tabpage
            // 
            resources.ApplyResources(this.m_view_tabpage, "m_view_tabpage");
            this.m_view_tabpage.Controls.Add(this.m_delete);
            this.m_view_tabpage.Controls.Add(this.m_refresh);
            this.m_view_tabpage.Controls.Add(this.m_ftp_filelist);
            this.m_view_tabpage.Name = "m_view_tabpage";
            this.m_view_tabpage.UseVisualStyleBackColor = true;
            // 
            // m_delete
            // 
            resources.ApplyResources(this.m_delete, "m_delete");
            this.m_delete.Name = "m_delete";
            this.m_delete.UseVisualStyleBackColor = true;
            this.m_delete.Click += new System.EventHandler(this.OnFtpDelete);
            // 
            // m_refresh
            // 
            resources.ApplyResources(this.m_refresh, "m_refresh");
            this.m_refresh.Name = "m_refresh";
            this.m_refresh.UseVisualStyleBackColor = true;
            this.m_refresh.Click += new System.EventHandler(this.OnRefreshFtpList);
            // 
            // m_ftp_filelist
            // 
            resources.ApplyResources(this.m_ftp_filelist, "m_ftp_filelist");
            this.m_ftp_filelist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_col_filename,
            this.m_col_fileinfo,
            this.m_col_size});
            this.m_ftp_filelist.ContextMenuStrip = this.m_ftp_context_menu;
            this.m_ftp_filelist.FullRowSelect = true;
            this.m_ftp_filelist.HideSelection = false;
            this.m_ftp_filelist.Name = "m_ftp_filelist";
            this.m_ftp_filelist.OwnerDraw = true;
            this.m_ftp_filelist.ShowGroups = false;
            this.m_ftp_filelist.UseCompatibleStateImageBehavior = false;
            this.m_ftp_filelist.View = System.Windows.Forms.View.Details;
            this.m_ftp_filelist.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
            this.m_ftp_filelist.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.OnDrawHeader);
            this.m_ftp_filelist.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.OnDrawSubItem);
            this.m_ftp_filelist.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.OnFtpItemDrag);
            this.m_ftp_filelist.SelectedIndexChanged += new System.EventHandler(this.OnSelChange);
            this.m_ftp_filelist.DragOver += new System.Windows.Forms.DragEventHandler(this.OnFtpDragOver);
            this.m_ftp_filelist.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFtpKeydown);
            // 
            // m_col_filename
            // 
            resources.ApplyResources(this.m_col_filename, "m_col_filename");
            // 
            // m_col_fileinfo
            // 
            resources.ApplyResources(this.m_col_fileinfo, "m_col_fileinfo");
            // 
            // m_col_size
            // 
            resources.ApplyResources(this.m_col_size, "m_col_size");
            // 
            // m_ftp_context_menu
            // 
            resources.ApplyResources(this.m_ftp_context_menu, "m_ftp_context_menu");
            this.m_ftp_context_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_context_copy,
            this.m_context_paste,
            this.m_context_delete,
            this.toolStripSeparator1,
            this.m_context_selectall,
            this.toolStripSeparator2,
            this.refreshToolStripMenuItem});
            this.m_ftp_context_menu.Name = "m_ftp_context_menu";
            this.m_ftp_context_menu.Opening += new System.ComponentModel.CancelEventHandler(this.OnFtpContextMenuOpening);
            // 
            // m_context_copy
            // 
            resources.ApplyResources(this.m_context_copy, "m_context_copy");
            this.m_context_copy.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.copy;
            this.m_context_copy.Name = "m_context_copy";
            this.m_context_copy.Click += new System.EventHandler(this.OnFtpCopy);
            // 
            // m_context_paste
            // 
            resources.ApplyResources(this.m_context_paste, "m_context_paste");
            this.m_context_paste.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.paste;
            this.m_context_paste.Name = "m_context_paste";
            this.m_context_paste.Click += new System.EventHandler(this.OnFtpPaste);
            // 
            // m_context_delete
            // 
            resources.ApplyResources(this.m_context_delete, "m_context_delete");
            this.m_context_delete.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.remove;
            this.m_context_delete.Name = "m_context_delete";
            this.m_context_delete.Click += new System.EventHandler(this.OnFtpDelete);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // m_context_selectall
            // 
            resources.ApplyResources(this.m_context_selectall, "m_context_selectall");
            this.m_context_selectall.Name = "m_context_selectall";
            this.m_context_selectall.Click += new System.EventHandler(this.OnFtpSelectAll);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // refreshToolStripMenuItem
            // 
            resources.ApplyResources(this.refreshToolStripMenuItem, "refreshToolStripMenuItem");
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.OnRefreshFtpList);
            // 
            // m_progress
            // 
            resources.ApplyResources(this.m_progress, "m_progress");
            this.m_progress.Name = "m_progress";
            // 
            // m_apply
            // 
            resources.ApplyResources(this.m_apply, "m_apply");
            this.m_apply.Name = "m_apply";
            this.m_apply.UseVisualStyleBackColor = true;
            this.m_apply.Click += new System.EventHandler(this.OnApply);
            // 
            // HardwareConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_apply);
            this.Controls.Add(this.m_progress);
            this.Controls.Add(this.m_main_tab);
            this.Controls.Add(this.m_ok);
            this.Controls.Add(this.m_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "HardwareConfiguration";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.m_main_tab.ResumeLayout(false);
            this.m_main_page.ResumeLayout(false);
            this.m_main_page.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_icon)).EndInit();
            this.m_view_tabpage.ResumeLayout(false);
            this.m_ftp_context_menu.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Changes the message filter for the whole process; MSGFLT_ADD lets the given message in.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ChangeWindowMessageFilter(uint Message, uint Flag);
        /// <summary>
        /// Registers a window to receive WM_DROPFILES for files dropped from the shell.
        /// </summary>
        [DllImport("shell32.dll")]
        static extern long DragAcceptFiles(IntPtr hwnd, bool accept);
        /// <summary>
        /// With index 0xFFFFFFFF it returns the number of dropped files; otherwise it copies one
        /// name into Name and returns its length.
        /// </summary>
        [DllImport("shell32.dll")]
        static extern int DragQueryFile(IntPtr hdDrop, int File, StringBuilder Name, int Filesize);
        /// <summary>
        /// Frees the drop handle; it must be called after the last DragQueryFile.
        /// </summary>
        [DllImport("shell32.dll")]
        static extern void DragFinish(IntPtr hdDrop);
        /// <summary>
        /// Used only to fetch the list view's header handle with LVM_GETHEADER.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Every SFTP connection logs in as this account with the dialog's current password.
        /// </summary>
        public const string BOX_USERNAME = "root";
        /// <summary>
        /// Every list, upload, download and delete path is this directory plus "/" plus a bare file
        /// name; subdirectories are never entered.
        /// </summary>
        public const string BOX_DATA_DIR = @"/data";

        public const int WM_DROPFILES = 0x0233;
        public const int WM_COPYDATA = 0x4A;
        public const int MSGFLT_ADD = 1;
        public const int MSGFLT_REMOVE = 2;

        /// <summary>
        /// Buffer capacity passed to DragQueryFile for each dropped file name in WndProc.
        /// </summary>
        public const int MAX_PATH = 255;

        #region Column Header Sorting

        /// <summary>
        /// Created in the constructor around the file list and held for the form's lifetime.
        /// </summary>
        private SubWindowListener ListListener;

        // See Windows SDK
        private const Int32 HDI_FORMAT = 0x0004;

        private const Int32 HDF_LEFT = 0x0000;
        private const Int32 HDF_STRING = 0x4000;
        /// <summary>
        /// OnColumnClick clears both sort flags before setting one, so at most one arrow shows per
        /// header item.
        /// </summary>
        private const Int32 HDF_SORTUP = 0x0400;
        private const Int32 HDF_SORTDOWN = 0x0200;
        /// <summary>
        /// Message numbers are the list view base (0x1000) and header base (0x1200) plus their
        /// offsets.
        /// </summary>
        private const Int32 LVM_GETHEADER = 0x1000 + 31;
        private const Int32 HDM_GETITEM = 0x1200 + 11;
        private const Int32 HDM_SETITEM = 0x1200 + 12;

        /// <summary>
        /// This overload passes HDITEM by reference, so HDM_GETITEM can fill fmt and HDM_SETITEM
        /// can read it back.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        static extern IntPtr SendMessageITEM(IntPtr Handle, int msg,
            IntPtr wParam, ref HDITEM lParam);

        /// <summary>
        /// The field order must follow the native header item layout, since the struct is marshaled
        /// as it stands; only mask and fmt are used here.
        /// </summary>
        private struct HDITEM
        {
            public Int32 mask;
            public Int32 cxy;
            /// <summary>
            /// Left null here, because the mask never asks for text.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszText;
            public IntPtr hbm;
            public Int32 cchTextMax;
            public Int32 fmt;
            public Int32 lParam;
            public Int32 iImage;
            public Int32 iOrder;
        };

        #endregion
    }
}
