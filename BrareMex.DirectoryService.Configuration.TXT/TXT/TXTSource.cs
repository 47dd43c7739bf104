/*
 * A user control that shows the TXT configuration entries in an owner-drawn list and lets the user
 * add, edit, remove and clone them. FillTXTList reads MainConfigurationData, takes the plugin
 * item's XML, parses it with TXTListItemConfigCollection and wraps each entry in a TXTListItem.
 * Add and edit open TXTListConfiguration and then reread the list from configuration. Remove
 * deletes the selected rows and writes the remaining ones back through SaveTXTList. Clone writes
 * straight to the configuration. InitList must run before any row is drawn, because drawing reads
 * its image list. The toolbar buttons and the context menu items are always enabled and disabled
 * together.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration.TXT
{
	public partial class SourceTXT : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Created in InitList. OnDrawSubItem reads icons from it by each item's ImageIndex.
		/// </summary>
		private System.Windows.Forms.ImageList m_ilist;
		ListViewColumnSorter m_lvwColumnSorter = new ListViewColumnSorter();
		private System.Windows.Forms.TreeView m_treeview;
		private System.Windows.Forms.TreeNode m_parent_treenode;

		/// <summary>
		/// The column that last received a sort arrow, so OnColumnClick can clear that arrow when
		/// another column is clicked. It starts at 0.
		/// </summary>
		private int m_col;
		/// <summary>
		/// Header-control message and format values used to read and rewrite a column header's
		/// sort-arrow flags.
		/// </summary>
		private const int HDI_FORMAT = 0x4;
		private const int HDF_LEFT = 0x0000;
		private const int HDF_STRING = 0x4000;
		private const int HDF_SORTUP = 0x0400;
		private const int HDF_SORTDOWN = 0x0200;
		private const int LVM_GETHEADER = 0x101f;
		private const int HDM_GETITEM = 0x1200 + 11;
		private const int HDM_SETITEM = 0x1200 + 12;

		/// <summary>
		/// Used only to get the list view's header control handle.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Same native entry point, declared with a by-reference HDITEM so that the header item can
        /// be read and written in place.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern IntPtr SendMessageITEM(IntPtr Handle, int msg, IntPtr wParam, ref HDITEM lParam);

		/// <summary>
		/// Field order and types must match the native header item layout, because the struct is
		/// passed by reference to SendMessage.
		/// </summary>
		private struct HDITEM
		{
			public int mask;
			public int cxy;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string pszText;
			public IntPtr hbm;
			public int cchTextMax;
			public int fmt;
			public int lParam;
			public int iImage;
			public int iOrder;
		}

		public SourceTXT()
		{
			// この呼び出しは、Windows.Forms フォーム デザイナで必要です。
			InitializeComponent();

			Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Stores the tree references, builds the icon list (index 0 is the TXT icon used by
		/// TXTListItem, then the two schedule icons) and attaches the sorter. Only Add starts
		/// enabled, because nothing is selected yet.
		/// </summary>
		public void InitList(
			System.Windows.Forms.TreeView AssociatedView,
			System.Windows.Forms.TreeNode Parent)
		{
			m_treeview = AssociatedView;
			m_parent_treenode = Parent;
			m_ilist = new ImageList();
			m_ilist.Images.Add(Properties.Resources.txt);
			m_ilist.Images.Add(Properties.Resources.schedule);
			m_ilist.Images.Add(Properties.Resources.schedule_disabled);
			m_txt_list.SmallImageList = m_ilist;
			m_txt_list.ListViewItemSorter = m_lvwColumnSorter;
			m_menu_add_txt.Enabled = true;
			m_menu_remove_txt.Enabled = false;
			m_menu_txt_prop.Enabled = false;
			m_menu_clone_txt.Enabled = false;
			m_add_txt.Enabled = true;
			m_prop_txt.Enabled = false;
			m_remove_txt.Enabled = false;
			m_clone_txt.Enabled = false;
		}

		/// <summary>
		/// This name keys the plugin entry in MainConfigurationData, and the collection also uses
		/// it as the root element of the stored XML.
		/// </summary>
		public static string PLUGIN_NAME_TXT
		{
			get {
				return "BrareMexDirectoryServiceConfigurationTXT";
			}
		}

		/// <summary>
		/// Brings this control to the front and rereads the list for the given node.
		/// </summary>
		public void UpdateList(CfgTreeNode Parent)
		{
			this.BringToFront();
			m_parent_treenode = Parent;
			FillTXTList();
		}

		public void ReloadList()
		{
			FillTXTList();
		}

		/// <summary>
		/// Loads configuration from scratch on every call, so the list always reflects what was
		/// last saved. If there is no plugin item, the list is left empty.
		/// </summary>
		public void FillTXTList()
		{
			m_txt_list.Items.Clear();

			MainConfigurationData cfg_local = new MainConfigurationData();
			cfg_local.Load();
            ConfigPluginItem citem = cfg_local.GetPluginItem(PLUGIN_NAME_TXT);
			if (citem == null) {
				return;
			}

			foreach (TXTListItemConfig cfg1 in new TXTListItemConfigCollection(citem.XmlData)) {
				TXTListItem item = new TXTListItem(cfg1);
				m_txt_list.Items.Add(item);
			}
		}

		/// <summary>
		/// Rebuilds the whole entry collection from the rows in the list view, in their current
		/// display order, and replaces the stored XML with it. Nothing is saved when the plugin
		/// item is absent.
		/// </summary>
		public void SaveTXTList()
		{
			MainConfigurationData cfg_local = new MainConfigurationData();
			cfg_local.Load();
			ConfigPluginItem citem = cfg_local.GetPluginItem(PLUGIN_NAME_TXT);
			if (citem == null) {
				return;
			}
			TXTListItemConfigCollection cfg = new TXTListItemConfigCollection();
			foreach (TXTListItem item in m_txt_list.Items) {
				cfg.Add(item.Content);
			}
			citem.XmlData = cfg.GetXmlData();
			cfg_local.Save();
		}

        /// <summary>
        /// Looks the key up in the satellite resource set first. It falls back to the project
        /// resources only when that lookup throws, and it returns "&lt;?&gt;" when both throw.
        /// </summary>
        private string GetResourceString(string str)
        {
            System.Resources.ResourceManager resKTX =
                new System.Resources.ResourceManager("BrareMex.DirectoryService.Configuration.TXT.Satellite_Resources.Resources", GetType().Assembly);
            System.Resources.ResourceManager resExe =
                Properties.Resources.ResourceManager;

            try
            {
                return resKTX.GetString(str);
            }
            catch
            {
                try
                {
                    return resExe.GetString(str);
                }
                catch
                {
                    return "<?>";
                }
            }
        }

		private void OnMouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// Rereads the list while keeping a sensible selection. For example, if row 4 of 5 was
		/// selected and that row was removed, the new count is 4. Then i (4) is not less than the
		/// count, so it becomes 3 and the new last row is selected. When i is still within range,
		/// or nothing was selected (i stays -1), no row is reselected.
		/// </summary>
		private void UpdateTXTList(object sender, System.EventArgs e)
		{
			try {
				int i = -1;
				try {
					i = m_txt_list.SelectedIndices[0];
				} catch {
					CsLog.Output("No selection retrieved.");
				}
				m_txt_list.Items.Clear();
				FillTXTList();
				if (i >= m_txt_list.Items.Count) {
					i--;
					if (i >= 0) {
						m_txt_list.Items[i].Selected = true;
						m_txt_list.Items[i].Focused = true;
					}
				}
			} catch {
			}
		}

		/// <summary>
		/// Toggles the sort order when the same column is clicked again, and starts ascending on a
		/// new column. It then moves the native sort arrow to match the new order and re-sorts the
		/// rows.
		/// </summary>
		private void OnColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			int back_col = m_col;
			m_col = e.Column;
			// The arrow is drawn by the native header control, so its handle is needed in order to
			// change its format flags.
			IntPtr header = SendMessage(m_txt_list.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
			IntPtr col = new IntPtr(m_col);
			IntPtr backcol = new IntPtr(back_col);

			if (e.Column == m_lvwColumnSorter.SortColumn) {
				if (m_lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending) {
					m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Descending;
				} else {
					m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
				}
			} else {
				m_lvwColumnSorter.SortColumn = e.Column;
				m_lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
			}

			HDITEM hdi;
			// Clears both arrow flags on the previously sorted column, so that only one column
			// shows an arrow.
			if (m_col != back_col) {
				hdi = new HDITEM();
				hdi.mask = HDI_FORMAT;
				SendMessageITEM(header, HDM_GETITEM, backcol, ref hdi);
				hdi.fmt &= ~(HDF_SORTDOWN | HDF_SORTUP);
				SendMessageITEM(header, HDM_SETITEM, backcol, ref hdi);
			}

			// Reads the current format before changing it, so that alignment and other flags are
			// kept and only the arrow bits change.
			hdi = new HDITEM();
			hdi.mask = HDI_FORMAT;
			SendMessageITEM(header, HDM_GETITEM, col, ref hdi);
			if (m_lvwColumnSorter.Order == System.Windows.Forms.SortOrder.Ascending) {
				hdi.fmt &= ~(HDF_SORTDOWN);
				hdi.fmt |= HDF_SORTUP;
			} else {
				hdi.fmt &= ~(HDF_SORTUP);
				hdi.fmt |= HDF_SORTDOWN;
			}
			SendMessageITEM(header, HDM_SETITEM, col, ref hdi);

			m_col = e.Column;

			// Reassigning the sorter before Sort ensures the list uses the updated column and
			// order.
			m_txt_list.ListViewItemSorter = m_lvwColumnSorter;
			m_txt_list.Sort();
			m_txt_list.Invalidate();
		}

		/// <summary>
		/// Paints every cell by hand. In the first column it paints the icon and then the text
		/// offset past it. A selected row gets the highlight colour and white text, and its icon is
		/// redrawn through a colour matrix.
		/// </summary>
		private void OnDrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
		{
			Brush br_normal = new SolidBrush(Color.White);
			Brush br_text = new SolidBrush(m_txt_list.ForeColor);
			if (e.ColumnIndex == 0) {
				// Each read of the image list makes a new copy of the icon, so one copy serves
				// the whole cell and is disposed at its end.
				Image im = m_ilist.Images[e.Item.ImageIndex];
				if (e.Item.Selected) {
					br_text.Dispose();
					br_text = br_normal;
					// The highlight starts after the icon, so the tinted icon is drawn over the
					// normal background.
					Rectangle r = e.Bounds;
					r.X += im.Width;
					r.Width -= im.Width;
					e.Graphics.FillRectangle(SystemBrushes.Highlight, r);

					//暗く暈し表示
					System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
					int width = im.Width;
					int height = im.Height;
					Rectangle rec = e.Bounds;
					rec.Width = im.Width;
					// Scales red and green by 0.8 and blue by 2.0, then adds 0.2 to each channel.
					// For example, a channel value of 0.5 gives 0.6 in red and green and 1.2 in
					// blue, which saturates at full intensity, so the icon takes on a blue tint.
					System.Drawing.Imaging.ColorMatrix cmNegative = new System.Drawing.Imaging.ColorMatrix(new float[][] {
																																			new float[] {0.8f, 0, 0, 0, 0},
																																			new float[] {0, 0.8f, 0, 0, 0},
																																			new float[] {0, 0, 2.0f, 0, 0},
																																			new float[] {0f, 0, 0, 1, 0},
																																			new float[] {0.2f, 0.2f, 0.2f, 0, 1}});
					ia.SetColorMatrix(cmNegative, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
					e.Graphics.DrawImage(im, rec, 0, 0, width, height, GraphicsUnit.Pixel, ia);
					ia.Dispose();
				} else {
					e.Graphics.DrawImage(im, e.Bounds.Location);
				}
        		// A small offset in pixels. Here it moves the text down and is taken off the text
        		// width, while the text itself starts 5 pixels right of the icon.
        		int hoseiy = 2;
				StringFormat format = new StringFormat(StringFormatFlags.LineLimit);
				format.Trimming = StringTrimming.EllipsisCharacter;
				Point p = e.Bounds.Location;
				p.X += im.Width + 5;
				p.Y += hoseiy;
        		// The text is clipped to the column width less the icon, and overflow is shown as
        		// an ellipsis.
        		RectangleF rf = new RectangleF((PointF)p,
        			new SizeF(m_txt_list.Columns[e.ColumnIndex].Width - im.Width - hoseiy, e.Bounds.Height));
        		e.Graphics.DrawString(e.SubItem.Text, m_txt_list.Font, br_text, rf, format);
				format.Dispose();
				im.Dispose();
			} else {
				// Other columns use the same highlight and text layout, without an icon.
				if (e.Item.Selected) {
					br_text.Dispose();
					br_text = br_normal;
					e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
				}
				int hoseiy = 2;
				StringFormat format = new StringFormat(StringFormatFlags.LineLimit);
				format.Trimming = StringTrimming.EllipsisCharacter;
				Point p = e.Bounds.Location;
				p.Y += hoseiy;
				p.X += hoseiy;
				RectangleF rf = new RectangleF((PointF)p,
					new SizeF(m_txt_list.Columns[e.ColumnIndex].Width - hoseiy, e.Bounds.Height));
				e.Graphics.DrawString(e.SubItem.Text, m_txt_list.Font, br_text, rf, format);
				format.Dispose();
			}
			// On a selected row br_text is br_normal, and its second Dispose does nothing.
			br_normal.Dispose();
			br_text.Dispose();
		}

		private void OnDrawHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
		}

		private void OnAddTXT(object sender, System.EventArgs e)
		{
			// Opens the dialog in add mode with an empty identifier. The dialog saves the entry
			// itself, which is why the list is reread afterwards.
			TXTListConfiguration cfg = new TXTListConfiguration(TXTListConfigurationType.TXTListConfigurationTypeAdd, "");
			cfg.ShowDialog();
			UpdateTXTList(sender, e);
		}

        private void OnRemoveTXT(object sender, System.EventArgs e)
        {
            try
            {
                // The confirmation text depends on whether more than one row is selected. In both
                // cases "No" is the default button.
                if (m_txt_list.SelectedItems.Count > 1)
                {
                    if (MessageBox.Show(GetResourceString("ids_item_remove_text_multi"),
                        GetResourceString("ids_item_remove_caption"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }
                }
                else
                {
                    if (MessageBox.Show(GetResourceString("ids_item_remove_text"),
                        GetResourceString("ids_item_remove_caption"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }
                }
                // Rows are removed from the list view first, and SaveTXTList then writes only the
                // rows that remain.
                foreach (TXTListItem item in m_txt_list.SelectedItems)
                {
                    m_txt_list.Items.Remove(item);
                }
                SaveTXTList();
                UpdateTXTList(sender, e);
            }
            catch
            {
            }
        }
		
        private void OnEditTXT(object sender, System.EventArgs e)
		{
			try {
				TXTListItem item = (TXTListItem)m_txt_list.SelectedItems[0];
				// The dialog is given the entry's Guid rather than the item, so it works from the
				// stored configuration.
				TXTListConfiguration cfg = new TXTListConfiguration(TXTListConfigurationType.TXTListConfigurationTypeEdit, item.Content.Guid);
				cfg.ShowDialog();
				UpdateTXTList(sender, e);
			} catch {
			}
		}

		private void CloneTXT(object sender, System.EventArgs e)
		{
			try {
				TXTListItemConfig o = ((TXTListItem)m_txt_list.SelectedItems[0]).Content;

				MainConfigurationData cfg_local = new MainConfigurationData();
				cfg_local.Load();

				// Unlike FillTXTList, this uses CreatePluginItem, so cloning does not depend on a
				// plugin item already being present.
				ConfigPluginItem citem = cfg_local.CreatePluginItem(PLUGIN_NAME_TXT);

				TXTListItemConfigCollection cfg = new TXTListItemConfigCollection(citem.XmlData);

				TXTListItemConfig o_new = o.Clone();
				// The copy's name is the original name plus " (<localised copy word>)".
				o_new.ConfigName = o.ConfigName + string.Format(" ({0})", GetResourceString("ids_copy"));
				cfg.Add(o_new);

				// Must run before GetXmlData, because GetXmlData concatenates each entry's
				// XmlCode, so the renamed copy has to be encoded first.
				o_new.EncodeXml();

				citem.XmlData = cfg.GetXmlData();
				cfg_local.Save();

				UpdateTXTList(sender, e);
			} catch {
			}
		}

		private void OnTXTDBLClick(object sender, System.EventArgs e)
		{
			// A double-click behaves exactly like the Properties command on the current selection.
			OnEditTXT(sender, new EventArgs());
		}

		private void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// With an empty list, a right-click offers only Add.
			if (m_txt_list.Items.Count == 0) {
				if (e.Button == System.Windows.Forms.MouseButtons.Right) {
					m_menu_add_txt.Enabled = m_add_txt.Enabled = true;
					m_menu_remove_txt.Enabled = m_remove_txt.Enabled = false;
					m_menu_txt_prop.Enabled = m_prop_txt.Enabled = false;
					m_menu_clone_txt.Enabled = m_clone_txt.Enabled = false;
					m_txt_source_context_menu.Show(System.Windows.Forms.Control.MousePosition);
				}
				return;
			}

			if (e.Button == System.Windows.Forms.MouseButtons.Right) {
				m_menu_add_txt.Enabled = m_add_txt.Enabled = true;
				m_menu_remove_txt.Enabled = m_remove_txt.Enabled = false;
				m_menu_txt_prop.Enabled = m_prop_txt.Enabled = false;
				m_menu_clone_txt.Enabled = m_clone_txt.Enabled = false;
				// With several rows selected, only Add and Remove apply. Properties and Clone need
				// exactly one row.
				if (m_txt_list.SelectedItems.Count > 1) {
					m_menu_add_txt.Enabled = m_add_txt.Enabled = true;
					m_menu_remove_txt.Enabled = m_remove_txt.Enabled = true;
					m_menu_txt_prop.Enabled = m_prop_txt.Enabled = false;
					m_menu_clone_txt.Enabled = m_clone_txt.Enabled = false;
				} else {
					// With no selection, SelectedItems[0] throws, and the catch leaves only Add
					// enabled.
					try	{
						TXTListItem item = (TXTListItem)m_txt_list.SelectedItems[0];
						if (item != null) {
							m_menu_remove_txt.Enabled = m_remove_txt.Enabled = true;
							m_menu_txt_prop.Enabled = m_prop_txt.Enabled = true;
							m_menu_clone_txt.Enabled = m_clone_txt.Enabled = true;
						} else {
							m_menu_remove_txt.Enabled = m_remove_txt.Enabled = false;
							m_menu_txt_prop.Enabled = m_prop_txt.Enabled = false;
							m_menu_clone_txt.Enabled = m_clone_txt.Enabled = false;
						}
					} catch {
						m_menu_remove_txt.Enabled = m_remove_txt.Enabled = false;
						m_menu_txt_prop.Enabled = m_prop_txt.Enabled = false;
						m_menu_clone_txt.Enabled = m_clone_txt.Enabled = false;
					}
				}
				m_txt_source_context_menu.Show(System.Windows.Forms.Control.MousePosition);
			}
		}

		private void OnTXTSelChange(object sender, System.EventArgs e)
		{
  			UpdateTXTToolbar();
		}

		/// <summary>
		/// Resets to the no-selection state first. With zero rows selected, the indexer throws and
		/// that reset state stays in place. With one row, Remove, Properties and Clone are enabled,
		/// and with several rows only Remove is added.
		/// </summary>
		private void UpdateTXTToolbar()
		{
			m_menu_add_txt.Enabled = m_add_txt.Enabled = true;
			m_menu_remove_txt.Enabled = m_remove_txt.Enabled = false;
			m_menu_txt_prop.Enabled = m_prop_txt.Enabled = false;
			m_menu_clone_txt.Enabled = m_clone_txt.Enabled = false;

			try	{
				if (m_txt_list.SelectedItems.Count > 1) {
					m_menu_add_txt.Enabled = m_add_txt.Enabled = true;
					m_menu_remove_txt.Enabled = m_remove_txt.Enabled = true;
					m_menu_txt_prop.Enabled = m_prop_txt.Enabled = false;
					m_menu_clone_txt.Enabled = m_clone_txt.Enabled = false;
				} else {
					TXTListItem item = (TXTListItem)m_txt_list.SelectedItems[0];
					if (item != null) {
						m_menu_remove_txt.Enabled = m_remove_txt.Enabled = true;
						m_menu_txt_prop.Enabled = m_prop_txt.Enabled = true;
						m_menu_clone_txt.Enabled = m_clone_txt.Enabled = true;
					}
				}
			} catch {
			}
		}

		/// <summary>
		/// The Delete key goes through the same confirmation as the Remove command. The null event
		/// argument is only passed on to UpdateTXTList.
		/// </summary>
		private void OnListKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete) {
				OnRemoveTXT(sender, null);
				return;
			}
			// Ctrl+A selects every row. Each change of selection raises the list's
			// selection-change event, so the toolbar follows along.
			if (e.KeyCode == Keys.A && e.Control) {
				foreach (ListViewItem item in m_txt_list.Items) {
					item.Selected = true;
				}
			}
		}
	}

	/// <summary>
	/// A list row that keeps its configuration entry, so that commands and SaveTXTList can get back
	/// to the data from the row.
	/// </summary>
	public class TXTListItem : System.Windows.Forms.ListViewItem
	{
		private TXTListItemConfig	m_content;

		/// <summary>
		/// The name fills the first column and the description the second. Image index 0 is the TXT
		/// icon added first in InitList.
		/// </summary>
		public TXTListItem(TXTListItemConfig Content)
		{
			m_content = Content;
			Text = m_content.ConfigName;
			this.SubItems.Add(m_content.Description);
			ImageIndex = 0;
		}

		public TXTListItemConfig Content
		{
			get {
				return m_content;
			}
		}
	}
}
