/*
 * Runs the dialog that edits one TXT list entry stored in the main configuration's TXT plugin
 * data. The constructor loads the matching entry into the controls, the change handlers keep
 * dependent buttons enabled and mark the dialog modified, and OK or Apply write the controls back
 * through SaveConfig. Schedules are stored only as ids and are looked up in the main
 * configuration's schedule items when shown, while filter criteria are held as rows of the filter
 * list. m_guid and m_type carry the entry's identity from construction to saving, and after the
 * first save of a new entry the mode switches to edit so later saves update that same entry. The
 * create and transfer actions work on a configuration built from the current controls rather than
 * the saved one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using BrareMex.DirectoryService.Configuration.TXT.Properties;
using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration.TXT
{
    /// <summary>
    /// Configuration dialog for TXT-exports
    /// </summary>
    public partial class TXTListConfiguration : System.Windows.Forms.Form
    {
        /// <summary> private member m_guid</summary>
        private string m_guid = "";
        /// <summary> private member m_ilist</summary>
        private ImageList m_ilist;
        /// <summary> private member m_type</summary>
        private TXTListConfigurationType m_type;
        /// <summary> private member m_lvwColumnSorter</summary>
        private ListViewColumnSorter m_lvwColumnSorter = new ListViewColumnSorter();
        /// <summary> private member m_col</summary>
        private int m_col;
        /// <summary> private member m_tooltip</summary>
        private System.Windows.Forms.ToolTip m_tooltip = new System.Windows.Forms.ToolTip();

        /// <summary> Default constructor</summary>
        /// <param name="Type">Type of configuration</param>
        /// <param name="Guid">GUID</param>
        public TXTListConfiguration(TXTListConfigurationType Type, string Guid)
        {
            // InitializeComponent must run first because everything below writes into controls it
            // creates and wires to the change handlers.
            InitializeComponent();

            // The edit title is the default, and the add branch below replaces it.
            Text = GetResourceString("ids_edit_txt");

            if (Type == TXTListConfigurationType.TXTListConfigurationTypeEdit)
            {
                Icon = Resources.icon_edit;
                m_guid = Guid;
            }
            else if (Type == TXTListConfigurationType.TXTListConfigurationTypeAdd)
            {
                // A new entry gets a fresh id here. Setting m_name.Text already fires
                // OnDescriptionChange through the designer wiring.
                m_guid = CreateListId();
                Text = GetResourceString("ids_add_txt");
                m_name.Text = GetResourceString("ids_new_txt");
            }
            // SaveConfig reads m_type to decide whether to append a new entry or update an
            // existing one.
            m_type = Type;

            // Both lists share this image list, so indices 0, 1 and 2 refer to these three images
            // in the order they are added.
            m_ilist = new ImageList();
            m_ilist.Images.Add(Resources.box);
            m_ilist.Images.Add(Resources.schedule);
            m_ilist.Images.Add(Resources.find);
            m_schedule_list.SmallImageList = m_ilist;
            // The sorter is attached once here, so OnColumnClick only has to change its column and
            // order.
            m_schedule_list.ListViewItemSorter = m_lvwColumnSorter;
            m_filter_list.SmallImageList = m_ilist;
           
            // The lookup uses the Guid argument, not m_guid. No control is filled unless a stored
            // entry has exactly that id.
            FillConfiguration(Guid);
            // These are called directly to set the enabled state of the backup, log and filter
            // toolbar controls for the loaded values. They also mark the dialog modified.
            OnChangeOption(this, new EventArgs());
            OnSelectedFilterChange(this, new EventArgs());
            CheckDirButtons();
            // This runs last because filling the controls and the calls above all reach
            // SetModified. Resetting here disables Apply until the user makes an edit. OK stays
            // enabled.
            ResetModified();
        }

        /// <summary> Method to fill the controls</summary>
        /// <param name="Guid">guid </param>
        private void FillConfiguration(string Guid)
        {
            // A fresh copy of the main configuration is loaded on every call. Nothing is cached on
            // the form.
            MainConfigurationData configdata = new MainConfigurationData();
            configdata.Load();

            ConfigPluginItem configurationitem = configdata.GetPluginItem(SourceTXT.PLUGIN_NAME_TXT);

            // Without a TXT plugin entry there is nothing to show, and the controls keep their
            // defaults.
            if (configurationitem == null)
            {
                return;
            }
            TXTListItemConfigCollection configs = new TXTListItemConfigCollection(configurationitem.XmlData);

            // The loop stops at the first entry whose Guid matches. If none matches, the controls
            // are left as they are.
            foreach (TXTListItemConfig config in configs)
            {
                if (config.Guid== Guid)
                {
                    FillParameters(config);
                    break;
                }
            }
        }

        /// <summary> Method to fill parameters</summary>
        /// <param name="ItemReference">ItemReference</param>
        private void FillParameters(TXTListItemConfig ItemReference)
        {
            // Each assignment fires its control's change handler and so marks the dialog modified.
            // The constructor resets that flag afterwards.
            m_name.Text = ItemReference.ConfigName;
            m_source_dir.Text = ItemReference.SourcePath;
            m_destination_dir.Text = ItemReference.DestinationPath;
            m_lst_dir.Text = ItemReference.LST_DestinationPath;
            m_logfile_dir.Text = ItemReference.LogfilePath;
            m_description.Text = ItemReference.Description;
            m_add_to_existing.Checked = ItemReference.AddItemToExistingDestination;
            m_delete_after_transfer.Checked = ItemReference.DeleteDestinationAfterTransfer;
            m_delete_lst.Checked = ItemReference.DeleteLSTAfterTransfer;
            m_backup_lst.Checked = ItemReference.BackupLST;
            m_enable_log.Checked = ItemReference.EnableLog;
            // Each stored id is looked up in the current schedule configuration, and an id that is
            // no longer there adds no row.
            foreach (string id in ItemReference.ScheduleItems)
            {
                AddSchedulePlan(id);
            }
            foreach (TXTFilterCriterion searchcriterion in ItemReference.SearchCriteria)
            {
                CSVFilterCriterionListViewItem item = new CSVFilterCriterionListViewItem(searchcriterion);
                m_filter_list.Items.Add(item);
            }
        }

        #region Local functions

        /// <summary> Open Windows Explorer at certain path</summary>
        /// <param name="Path">path to show</param>
        /// <param name="OnlyFolder">flag whether only a folder should be displayed</param>
        private void ShowFolder(string Path, bool OnlyFolder)
        {
            // With OnlyFolder set, Explorer opens the folder itself. Otherwise the /select, switch
            // opens the containing folder with Path highlighted. The path is quoted so that spaces
            // stay within one argument.
            if (OnlyFolder)
            {
                System.Diagnostics.Process.Start("explorer.exe", string.Format("\"{0}\"", Path));
                return;
            }
            System.Diagnostics.Process.Start("explorer.exe", string.Format("/select,\"{0}\"", Path));
        }

        /// <summary> Method to reset modified flag</summary>
        private void ResetModified()
        {
            // Only Apply is disabled here. OK stays enabled once SetModified has run, and clicking
            // OK still goes through OnApply.
            m_apply.Enabled = false;
        }

        /// <summary> Method to set modified flag</summary>
        private void SetModified()
        {
            m_ok.Enabled = true;
            m_apply.Enabled = true;
        }

        /// <summary> Method to create id</summary>
        /// <returns>created id</returns>
        private string CreateListId()
        {
            // This produces the 36-character hyphenated form, which is what the Guid strings of
            // entries are compared against.
            return Guid.NewGuid().ToString();
        }

        /// <summary> Resource string</summary>
        /// <param name="str">resource</param>
        /// <returns></returns>
        private string GetResourceString(string str)
        {
            // The key is looked up first in the satellite resource set named below. Only if that
            // lookup throws does it try the project's default Resources, and if that also throws
            // the caller gets "<?>". A key that is missing from a resource set that was found does
            // not throw, so that case returns null and does not fall back.
            string returnvalue = "";
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("BrareMex.DirectoryService.Configuration.TXT.Satellite_Resources.Resources", GetType().Assembly);

            try
            {
                returnvalue = rm.GetString(str);
            }
            catch
            {
                try
                {
                    returnvalue = Resources.ResourceManager.GetString(str);
                }
                catch
                {
                    returnvalue = "<?>";
                }
            }
            return returnvalue;
        }
        #endregion

        #region Eventhandler

        /// <summary> Event on add schedule button click, creates a scedule item</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnAddSchdedule(object sender, EventArgs e)
        {
            ScheduleSelector schedules = new ScheduleSelector();

            // Only an OK from the selector adds anything.
            if (schedules.ShowDialog() == DialogResult.OK)
            {
                foreach (string id in schedules.GetSelectedItems())
                {
                    // Ids that are already listed are skipped, so picking an existing schedule
                    // again adds no duplicate row and does not mark the dialog modified.
                    if (!ItemIsStillPresent(id))
                    {
                        AddSchedulePlan(id);
                        SetModified();
                    }
                }
            }
        }

        /// <summary> Method to add scedule plans</summary>
        /// <param name="id">id of schedule</param>
        private void AddSchedulePlan(string id)
        {
            // The main configuration is reloaded on every call, so adding n ids reads it n times.
            MainConfigurationData configdata = new MainConfigurationData();
            configdata.Load();
            // Every stored schedule with this id gets a row. If nothing matches, no row is added
            // and no error is reported.
            foreach (ConfigScheduleItem item in configdata.ScheduleItems)
            {
                if (item.ScheduleId == id)
                {
                    ScheduleItem scheduleitem = new ScheduleItem();
                    scheduleitem.ScheduleType = item.ScheduleType;
                    scheduleitem.ScheduleId = item.ScheduleId;
                    scheduleitem.MinuteInterval = item.MinuteInterval;
                    scheduleitem.ScheduleTime = item.Time;
                    scheduleitem.Description = item.Description;
                    scheduleitem.Displayname = item.DisplayName;
                    // The stored flag is numeric: 0 means disabled and any other value means
                    // enabled.
                    scheduleitem.ScheduleEnabled = (item.Enable == 0 ? false : true);
                    scheduleitem.WeekDay = item.WeekDay;

                    m_schedule_list.Items.Add(scheduleitem);
                }
            }
        }

        /// <summary> check whether item is still present in schedule list</summary>
        /// <param name="id">id</param>
        /// <returns>presence state</returns>
        private bool ItemIsStillPresent(string id)
        {
            // This is a linear scan over the rows by ScheduleId. Every row in this list is a
            // ScheduleItem, because AddSchedulePlan is the only place that adds rows.
            foreach (ScheduleItem item in m_schedule_list.Items)
            {
                if (item.ScheduleId == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary> Eventhandler while mouse hovers</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnMouseHover(object sender, System.EventArgs e)
        {
            // The hit test uses the cursor position converted to list coordinates. Over empty
            // space Item is null and any tooltip is hidden.
            ScheduleItem item = (ScheduleItem)m_schedule_list.HitTest(m_schedule_list.PointToClient(Cursor.Position)).Item;
            if (item == null)
            {
                m_tooltip.Hide(m_schedule_list);
            }
        }

        /// <summary> Eventhandler while mouse hovers a list item</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnListItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            // When the cursor is over a row, the tooltip's icon, title, fading and delays are set.
            // Over empty space the tooltip is hidden instead.
            ScheduleItem item = (ScheduleItem)m_schedule_list.HitTest(m_schedule_list.PointToClient(Cursor.Position)).Item;
            if (item != null)
            {
                m_tooltip.ToolTipIcon = ToolTipIcon.Info;
                m_tooltip.ToolTipTitle = GetResourceString("ids_schedule_item");
                m_tooltip.UseFading = true;
                m_tooltip.AutomaticDelay = 500;
                m_tooltip.ReshowDelay = 500;
                Point p = System.Windows.Forms.Control.MousePosition;
                p.X += 10;
                m_tooltip.SetToolTip(m_schedule_list,  "" );
            }
            else
            {
                m_tooltip.Hide(m_schedule_list);
            }
        }

        /// <summary> Eventhandler while mouse leaves</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnMouseLeave(object sender, System.EventArgs e)
        {
            // The tooltip is hidden as soon as the cursor leaves the list.
            m_tooltip.Hide(m_schedule_list);
        }

        /// <summary> Eventhandler on remove schedule button click, removes a schedule item</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnRemoveSchedule(object sender, EventArgs e)
        {
            // Any exception raised while removing is caught and ignored, and in that case
            // SetModified is not reached.
            try
            {
                foreach (ScheduleItem item in m_schedule_list.SelectedItems)
                {
                    m_schedule_list.Items.Remove(item);
                }
                SetModified();
            }
            catch
            {
            }
        }

        /// <summary> Eventhandler on changing some values</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnSelChange(object sender, EventArgs e)
        {
            // The directory buttons are refreshed before marking the dialog modified, because the
            // text that decides their state has just changed.
            CheckDirButtons();
            SetModified();
        }

        /// <summary> Method to check buttons</summary>
        private void CheckDirButtons()
        {
            // A path can be opened only when its text box is not empty.
            m_open_source_dir.Enabled = m_source_dir.Text != "";
            m_open_dest_dir.Enabled = m_destination_dir.Text != "";
            // The log and backup open buttons are updated only while their option is checked. When
            // the option is unchecked, OnChangeOption has already disabled them and this leaves
            // that state alone.
            if (m_enable_log.Checked)
            {
                m_open_log_dir.Enabled = m_logfile_dir.Text != "";
            }
            if (m_backup_lst.Checked)
            {
                m_open_backup_dir.Enabled = m_lst_dir.Text != "";
            }
        }

        /// <summary> Eventhandler on changing options</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnChangeOption(object sender, EventArgs e)
        {
            // Chained assignment makes the path box, the open button and the browse button all
            // follow the checkbox. For example, unchecking the backup option disables all three.
            m_lst_dir.Enabled = m_open_backup_dir.Enabled = m_browse_backup.Enabled = m_backup_lst.Checked;
            m_logfile_dir.Enabled = m_open_log_dir.Enabled = m_browse_log.Enabled = m_enable_log.Checked;

            // This must come after the assignments, because they enable the open buttons whenever
            // the option is checked. CheckDirButtons then disables them again when the path is
            // empty.
            CheckDirButtons();
            SetModified();
        }

        /// <summary> Eventhandler on changing text</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnDescriptionChange(object sender, EventArgs e)
        {
            SetModified();
        }

        /// <summary> Eventhandler on OK button click</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
	    private void OnOK(object sender, EventArgs e)
        {
            // OK saves through OnApply before closing, so OK and Apply share one save path. The
            // dialog closes even when SaveConfig returns early without writing.
            OnApply(sender, e);
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary> Eventhandler on Cancel button click</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnCancel(object sender, EventArgs e)
        {
            // The dialog closes without saving. Changes already written by Apply stay in the main
            // configuration.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary> Eventhandler on apply settings</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnApply(object sender, EventArgs e)
        {
            // ResetModified runs whether or not SaveConfig actually wrote anything.
            SaveConfig();
            ResetModified();
        }

        /// <summary> Method to create Current Config</summary>
        /// <returns>TXTListItemConfig</returns>
        private TXTListItemConfig GetCurrentConfig()
        {
            // This builds a detached entry from the controls for the create and transfer actions.
            // No Guid is set and the stored configuration is not touched.
            TXTListItemConfig config = new TXTListItemConfig();
            config.ConfigName = m_name.Text;
            config.SourcePath = m_source_dir.Text;
            config.DestinationPath = m_destination_dir.Text;
            config.LST_DestinationPath = m_lst_dir.Text;
            config.LogfilePath = m_logfile_dir.Text;
            config.Description = m_description.Text;
            config.DeleteDestinationAfterTransfer = m_delete_after_transfer.Checked;
            config.DeleteLSTAfterTransfer = m_delete_lst.Checked;
            config.BackupLST = m_backup_lst.Checked;
            config.EnableLog = m_enable_log.Checked;
            config.AddItemToExistingDestination = m_add_to_existing.Checked;

            // The lists are cleared before filling so they hold exactly the current rows, in the
            // list's current order.
            config.ScheduleItems.Clear();
            foreach (ScheduleItem item in m_schedule_list.Items)
            {
                config.ScheduleItems.Add(item.ScheduleId);
            }

            config.SearchCriteria.Clear();
            foreach (CSVFilterCriterionListViewItem item in m_filter_list.Items)
            {
                config.SearchCriteria.Add(item.Content);
            }
            return config;
        }

        /// <summary> Save configuration</summary>
	    private void SaveConfig()
        {
            // Nothing is saved without an id.
            if (m_guid == "")
                return;

            MainConfigurationData mcdata = new MainConfigurationData();
            mcdata.Load();

            // The TXT plugin entry is obtained through CreatePluginItem. Its XmlData holds every
            // TXT list entry, and an empty string starts a new collection.
            ConfigPluginItem pluginitem = mcdata.CreatePluginItem(SourceTXT.PLUGIN_NAME_TXT);

            TXTListItemConfigCollection configs = null;
            TXTListItemConfig itemconfig = null;

            if (pluginitem.XmlData == "")
            {
                configs = new TXTListItemConfigCollection();
            }
            else
            {
                configs = new TXTListItemConfigCollection(pluginitem.XmlData);
            }

            
            // A new entry gets another fresh id at save time. That id is written back to m_guid so
            // that later saves find the entry again.
            if (m_type == TXTListConfigurationType.TXTListConfigurationTypeAdd)
            {
                itemconfig = new TXTListItemConfig();
                itemconfig.Guid = CreateListId();
                m_guid = itemconfig.Guid; 
                configs.Add(itemconfig);
            }
            else
            {
                // There is no break, so if several entries share the id, the last match is the one
                // updated.
                foreach (TXTListItemConfig tmpitemconfig in configs)
                {
                    if (tmpitemconfig.Guid == m_guid)
                    {
                        itemconfig = tmpitemconfig;
                    }
                }
                // If no stored entry has this id, nothing is written and the dialog's values are
                // not stored.
                if (itemconfig == null)
                {
                    return;
                }
            }

            // This uses the same mapping from controls to fields as GetCurrentConfig, applied to
            // the stored entry.
            itemconfig.ConfigName = m_name.Text;
            itemconfig.SourcePath = m_source_dir.Text;
            itemconfig.DestinationPath = m_destination_dir.Text;
            itemconfig.LST_DestinationPath = m_lst_dir.Text;
            itemconfig.LogfilePath = m_logfile_dir.Text;
            itemconfig.Description = m_description.Text;
            itemconfig.DeleteDestinationAfterTransfer = m_delete_after_transfer.Checked;
            itemconfig.DeleteLSTAfterTransfer = m_delete_lst.Checked;
            itemconfig.BackupLST = m_backup_lst.Checked;
            itemconfig.EnableLog = m_enable_log.Checked;
            itemconfig.AddItemToExistingDestination = m_add_to_existing.Checked;

            itemconfig.ScheduleItems.Clear();
            foreach (ScheduleItem item in m_schedule_list.Items)
            {
                itemconfig.ScheduleItems.Add(item.ScheduleId);
            }

            itemconfig.SearchCriteria.Clear();
            foreach (CSVFilterCriterionListViewItem item in m_filter_list.Items)
            {
                itemconfig.SearchCriteria.Add(item.Content);
            }

            // EncodeXml is called on the entry first. Then the whole collection is serialised back
            // into the plugin entry and the main configuration is saved.
            itemconfig.EncodeXml();

            pluginitem.XmlData = configs.GetXmlData();
            
            mcdata.Save();
            // Switching to edit mode after the first save makes a second Apply update this entry
            // instead of appending another one. For example, Apply clicked twice on a new entry
            // leaves one entry, not two.
            if (m_type == TXTListConfigurationType.TXTListConfigurationTypeAdd)
            {
                m_type = TXTListConfigurationType.TXTListConfigurationTypeEdit;
            }
        }

        /// <summary> Sort schedules by a column</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event arguments</param>
        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            // m_col starts at 0 and remembers which column's header last received a sort arrow.
            int oldcol = m_col;
            m_col = e.Column;
            // This gets the handle of the native header control, which is needed to change the
            // arrow format bits.
            IntPtr header = SendMessage(m_schedule_list.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
            IntPtr colptr = new IntPtr(m_col);
            IntPtr oldptr = new IntPtr(oldcol);
            // Clicking the sorted column again flips the order, and clicking a different column
            // sorts it ascending. For example, if the list is sorted ascending by column 0,
            // clicking column 1 sorts column 1 ascending, and clicking column 1 again sorts it
            // descending.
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
            // Both arrow bits are cleared on the previously marked column. Its format is read
            // first so that its other format bits are kept.
            if (m_col != oldcol)
            {
                HDITEM colo = new HDITEM();
                colo.mask = HDI_FORMAT;
                SendMessageITEM(header, HDM_GETITEM, oldptr, ref colo);
                colo.fmt &= ~(HDF_SORTUP | HDF_SORTDOWN);
                SendMessageITEM(header, HDM_SETITEM, oldptr, ref colo);
            }
            HDITEM hdi = new HDITEM();
            hdi.mask = HDI_FORMAT;
            SendMessageITEM(header, HDM_GETITEM, colptr, ref hdi);
            // Exactly one of the two arrow bits is left set on the clicked column, matching the
            // new order.
            if (m_lvwColumnSorter.Order == SortOrder.Ascending)
            {
                hdi.fmt &= ~HDF_SORTDOWN;
                hdi.fmt |= HDF_SORTUP;
            }
            else
            {
                hdi.fmt &= ~HDF_SORTUP;
                hdi.fmt |= HDF_SORTDOWN;
            }
            SendMessageITEM(header, HDM_SETITEM, colptr, ref hdi);
            m_col = e.Column;

            // Reassigning the sorter and calling Sort re-sorts the rows by the updated column and
            // order.
            m_schedule_list.ListViewItemSorter = m_lvwColumnSorter;
            m_schedule_list.Sort();
            m_schedule_list.Invalidate();
        }

        /// <summary> Examine the configured path</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event arguments</param>
        private void OnBrowse(object sender, EventArgs e)
        {
            string title = "";
            string filter = "";
            TextBox tbox = null;
            OpenFileDialog dialog = new OpenFileDialog();

            // The sender decides the title, the filter and the target text box. Only the source
            // file must already exist, while the destination, log and backup files may be new.
            if (sender == m_browse_source)
            {
                title = GetResourceString("ids_browse_source");
                filter = GetResourceString("ids_source_filter");
                tbox = m_source_dir;
            }
            else if (sender == m_browse_destination)
            {
                title = GetResourceString("ids_browse_destination");
                filter = GetResourceString("ids_destination_filter");
                tbox = m_destination_dir;
                dialog.CheckFileExists = false;
            }
            else if (sender == m_browse_log)
            {
                title = GetResourceString("ids_browse_log");
                filter = GetResourceString("ids_log_filter");
                tbox = m_logfile_dir;
                dialog.CheckFileExists = false;
            }
            else if (sender == m_browse_backup)
            {
                title = GetResourceString("ids_browse_lst");
                filter = GetResourceString("ids_lst_filter");
                tbox = m_lst_dir;
                dialog.CheckFileExists = false;
            }
            else
            {
                // Any other sender is ignored.
                return;
            }
            dialog.Filter = filter;
            dialog.Title = title;
            dialog.Multiselect = false;
            // The chosen full path replaces the text box content, which fires OnSelChange and
            // marks the dialog modified. Cancelling leaves the text unchanged.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                tbox.Text = dialog.FileName;
            }
            dialog.Dispose();
        }

        /// <summary> Examine the configured path</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">Event arguments</param>
        private void OnOpenDir(object sender, EventArgs e)
        {
            string path = "";

            if (sender == m_open_source_dir)
            {
                path = m_source_dir.Text;
            }
            else if (sender == m_open_dest_dir)
            {
                path = m_destination_dir.Text;
            }
            else if (sender == m_open_log_dir)
            {
                path = m_logfile_dir.Text;
            }
            else if (sender == m_open_backup_dir)
            {
                path = m_lst_dir.Text;
            }
            else
            {
                return;
            }
            // An empty path does nothing.
            if (path == "")
            {
                return;
            }
            // The text is treated as a file path first. Its Directory is null for a root such as
            // C:\, and then the path itself is used as the folder.
            FileInfo file = new FileInfo(path);

            string dirname = "";
            if (file.Directory == null)
            {
                dirname = path;
            }
            else
            {
                dirname = file.Directory.FullName;
            }

            DirectoryInfo directory = new DirectoryInfo(dirname);

            if (file != null && dirname != "")
            {
                // An existing file is shown selected in its folder. Otherwise the folder is opened
                // if it exists, and if neither exists nothing happens.
                if (file.Exists)
                {
                    ShowFolder(path, false);
                    return;
                }

                if (directory != null)
                {
                    if (directory.Exists)
                    {
                        ShowFolder(dirname, true);
                    }
                }
            }
        }

        /// <summary> Eventhandler while adding a filter criterion</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnAddFilterCriterion(object sender, EventArgs e)
        {
            // The criterion dialog receives the current source path text, even if that text has
            // not been saved yet.
            TXTItemConfiguration dialog = new TXTItemConfiguration(TXTListConfigurationType.TXTListConfigurationTypeAdd, m_source_dir.Text);

            // A row is added only when the dialog returns OK.
            if (dialog.ShowDialog() == DialogResult.OK)            
            {
                CSVFilterCriterionListViewItem item = new CSVFilterCriterionListViewItem(dialog.Content);
                m_filter_list.Items.Add(item);
                SetModified();
            }
            dialog.Dispose();
        }

        /// <summary> Eventhandler while double clicking a filter criterion</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnCriterionDblClick(object sender, EventArgs e)
        {
            // Double-clicking reuses the edit path.
            OnEditFilterCriterion(sender, e);
        }

        /// <summary> Eventhandler to edit a filter criterion</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnEditFilterCriterion(object sender, EventArgs e)
        {
            try
            {
                // With no selected row, SelectedItems[0] throws, and the catch below ends the
                // handler without opening a dialog.
                CSVFilterCriterionListViewItem selectedItem = (CSVFilterCriterionListViewItem)m_filter_list.SelectedItems[0];
                TXTItemConfiguration dialog = new TXTItemConfiguration(TXTListConfigurationType.TXTListConfigurationTypeEdit, m_source_dir.Text);
                // The dialog starts from the row's current criterion, and the row is updated only
                // on OK.
                dialog.Content = selectedItem.Content;

                if (dialog.ShowDialog() == DialogResult.OK)            
                {
                    selectedItem.Content = dialog.Content;
                    SetModified();
                }
                dialog.Dispose();
            }
            catch
            {
            }
        }

        /// <summary> Eventhandler to delete a filter criterion</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnDeleteFilterCriterion(object sender, EventArgs e)
        {
            try
            {
                // All selected rows are removed. Any exception is caught and ignored, and then
                // SetModified is not reached.
                foreach (CSVFilterCriterionListViewItem item in m_filter_list.SelectedItems)
                {
                    m_filter_list.Items.Remove(item);
                }
                SetModified();
            }
            catch
            {
            }
        }

        /// <summary> Eventhandler on selection change</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnSelectedFilterChange(object sender, EventArgs e)
        {
            // Edit needs a selected row. Create and transfer need at least one criterion in the
            // list, whether or not it is selected.
            if (m_filter_list.Items.Count == 0)
            {
                m_edit_filter.Enabled = false;
                m_transfer.Enabled = false;
                m_create_destination.Enabled = false;
            }
            else
            {
                if (m_filter_list.SelectedItems.Count > 0)
	            {
                    m_edit_filter.Enabled = true;
	            }
                else
                {
                    m_edit_filter.Enabled = false;
                }
                m_transfer.Enabled = true;
                m_create_destination.Enabled = true;
            } 
        }

        /// <summary> Eventhandler for creating ascii csv destination file</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnCreateDestinationFiles(object sender, EventArgs e)
        {
            // This works on the criteria and paths shown in the dialog, so unsaved edits are
            // included.
            DLLInformation.CreateAsciiNumberListFile(GetCurrentConfig());
        }

        /// <summary> Eventhandler for transferring a csv destination file</summary>
        /// <param name="sender">sender</param>
        /// <param name="e">eventargs</param>
        private void OnTransferDestinationFiles(object sender, EventArgs e)
        {
            // A transfer needs at least one schedule row. Otherwise an error box is shown and
            // nothing is transferred.
            if (m_schedule_list.Items.Count == 0)
            {
                MessageBox.Show(GetResourceString("ids_no_schedule_items"),  GetResourceString("ids_no_schedule_items_"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The configuration passed here is built from the controls, not read from the stored
            // data.
            DLLInformation.TransferLstToAllBoxes(GetCurrentConfig(),true);
        }
        #endregion
    }
}
