/*
 * A dialog that edits one CSV list entry, stored as XML inside the CSV plugin item of the main
 * configuration. The constructor fills the controls from the stored entry whose id matches, then
 * sets the enabled states of the controls. Every edit handler calls SetModified, which turns on OK
 * and Apply. Apply and OK go through SaveConfig, which reloads the main configuration, copies the
 * controls into the matching entry through GetCurrentConfig, and saves. Schedule rows are rebuilt
 * by id from the main configuration's schedules, and filter criteria are edited in a child dialog.
 */
using System;
using System.Windows.Forms;

using BrareMex.DirectoryService.Configuration.CSV.Properties;
using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration.CSV
{
    /// <summary>
    /// Configuration dialog of one CSV list: paths, options, filter criteria and schedules.
    /// </summary>
    public partial class CSVListConfiguration : System.Windows.Forms.Form
    {
        /// <summary>
        /// Id of the entry that SaveConfig writes. While it is empty, SaveConfig returns without
        /// saving anything.
        /// </summary>
        private string m_guid = "";
        /// <summary>
        /// Image indices follow the order of addition in the constructor: 0 box, 1 schedule, 2
        /// find. The schedule list and the filter list share this one list.
        /// </summary>
        private ImageList m_ilist;
        /// <summary>
        /// Starts as the constructor's Type. After the first save in Add mode, SaveConfig switches
        /// it to Edit.
        /// </summary>
        private CSVListConfigurationType m_type;
        /// <summary>
        /// Holds the sort column and direction between clicks. OnColumnClick changes it, and the
        /// schedule list reads it when it sorts.
        /// </summary>
        private ListViewColumnSorter m_lvwColumnSorter = new ListViewColumnSorter();

        /// <summary>
        /// Add gets a new id and a default name; Edit loads the stored entry with the given id.
        /// </summary>
        public CSVListConfiguration(CSVListConfigurationType Type, string Guid)
        {
            InitializeComponent();

            Text = GetResourceString("ids_edit_csv");

            // Any other Type leaves m_guid empty, so Apply and OK then save nothing.
            if (Type == CSVListConfigurationType.CSVListConfigurationTypeEdit)
            {
                Icon = Resources.icon_edit;
                m_guid = Guid;
            }
            else if (Type == CSVListConfigurationType.CSVListConfigurationTypeAdd)
            {
                m_guid = CreateListId();
                Text = GetResourceString("ids_add_csv");
                // This default name stays only if FillConfiguration finds no stored entry to
                // overwrite it.
                m_name.Text = GetResourceString("ids_new_csv");
            }
            m_type = Type;

            m_ilist = new ImageList();
            m_ilist.Images.Add(Resources.box);
            m_ilist.Images.Add(Resources.schedule);
            m_ilist.Images.Add(Resources.find);
            m_schedule_list.SmallImageList = m_ilist;
            // Only the schedule list sorts by clicked column. The filter list keeps the order in
            // which items were added.
            m_schedule_list.ListViewItemSorter = m_lvwColumnSorter;
            m_filter_list.SmallImageList = m_ilist;

            // The lookup uses the Guid argument, not m_guid. In Add mode, an argument that matches
            // a stored entry fills the fields, and the first save then stores them under the newly
            // created id.
            FillConfiguration(Guid);
            // These two calls set the enabled states of the controls, but both mark the dialog as
            // modified. ResetModified must come after them so Apply starts disabled.
            OnChangeOption(this, new EventArgs());
            OnSelectedFilterChange(this, new EventArgs());
            ResetModified();
        }

        private void FillConfiguration(string Guid)
        {
            MainConfigurationData configdata = new MainConfigurationData();
            configdata.Load();

            // If the plugin item is missing, the controls keep their defaults and nothing is
            // loaded.
            ConfigPluginItem configurationitem = configdata.GetPluginItem(SourceCSV.PLUGIN_NAME_CSV);

            if (configurationitem == null)
            {
                return;
            }

            foreach (CSVListItemConfig config in new CSVListItemConfigCollection(configurationitem.XmlData))
            {
                if (config.Guid == Guid)
                {
                    FillParameters(config);
                    // Only the first entry with this id is loaded.
                    break;
                }
            }
        }

        private void FillParameters(CSVListItemConfig ItemReference)
        {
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
            foreach (string id in ItemReference.ScheduleItems)
            {
                // An id that no longer exists among the main configuration's schedules adds no
                // row. On the next save it is therefore dropped from the entry, because
                // GetCurrentConfig rebuilds the id list from the rows.
                AddSchedulePlan(id);
            }
            foreach (CSVFilterCriterion searchcriterion in ItemReference.SearchCriteria)
            {
                m_filter_list.Items.Add(new CSVFilterCriterionListViewItem(searchcriterion));
            }
        }

        private void ResetModified()
        {
            // OK is left as it is. It is only ever enabled here, through SetModified.
            m_apply.Enabled = false;
        }

        private void SetModified()
        {
            m_ok.Enabled = true;
            m_apply.Enabled = true;
        }

        private string CreateListId()
        {
            return System.Guid.NewGuid().ToString();
        }

        private string GetResourceString(string str)
        {
            // The satellite resources are tried first, the built-in ones when that lookup throws.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("BrareMex.DirectoryService.Configuration.CSV.Satellite_Resources.Resources", GetType().Assembly);
            try
            {
                return rm.GetString(str);
            }
            catch
            {
                try
                {
                    return Resources.ResourceManager.GetString(str);
                }
                catch
                {
                    return "<?>";
                }
            }
        }

        private void OnAddSchedule(object sender, EventArgs e)
        {
            ScheduleSelector schedules = new ScheduleSelector();

            if (schedules.ShowDialog() == DialogResult.OK)
            {
                foreach (string id in schedules.GetSelectedItems())
                {
                    // Skips ids that already have a row. Picking a schedule that is already listed
                    // adds nothing and does not mark the dialog as modified.
                    if (!ItemIsStillPresent(id))
                    {
                        AddSchedulePlan(id);
                        SetModified();
                    }
                }
            }
        }

        private void AddSchedulePlan(string id)
        {
            // The configuration is reloaded on every call, once per id while FillParameters loops.
            MainConfigurationData configdata = new MainConfigurationData();
            configdata.Load();
            foreach (ConfigScheduleItem item in configdata.ScheduleItems)
            {
                // The loop does not stop at a match. If two stored schedules shared an id, both
                // would get a row.
                if (item.ScheduleId == id)
                {
                    ScheduleItem scheduleitem = new ScheduleItem();
                    scheduleitem.ScheduleType = item.ScheduleType;
                    scheduleitem.ScheduleId = item.ScheduleId;
                    scheduleitem.MinuteInterval = item.MinuteInterval;
                    scheduleitem.ScheduleTime = item.Time;
                    scheduleitem.Description = item.Description;
                    scheduleitem.Displayname = item.DisplayName;
                    // The stored flag is a number: any nonzero value means enabled.
                    scheduleitem.ScheduleEnabled = (item.Enable != 0);
                    scheduleitem.WeekDay = item.WeekDay;

                    m_schedule_list.Items.Add(scheduleitem);
                }
            }
        }

        private bool ItemIsStillPresent(string id)
        {
            foreach (ScheduleItem item in m_schedule_list.Items)
            {
                if (item.ScheduleId == id)
                {
                    return true;
                }
            }
            return false;
        }

        private void OnRemoveSchedule(object sender, EventArgs e)
        {
            foreach (ScheduleItem item in m_schedule_list.SelectedItems)
            {
                m_schedule_list.Items.Remove(item);
            }
            // This runs even when nothing was selected, so the dialog is marked as modified either
            // way.
            SetModified();
        }

        private void OnSelChange(object sender, EventArgs e)
        {
            SetModified();
        }

        /// <summary>
        /// The backup path and the log path can be edited only while their option is checked.
        /// </summary>
        private void OnChangeOption(object sender, EventArgs e)
        {
            m_lst_dir.Enabled = m_browse_backup.Enabled = m_backup_lst.Checked;
            m_logfile_dir.Enabled = m_browse_log.Enabled = m_enable_log.Checked;
            SetModified();
        }

        private void OnOK(object sender, EventArgs e)
        {
            // The dialog closes with OK even when SaveConfig returned without saving.
            OnApply(sender, e);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OnApply(object sender, EventArgs e)
        {
            SaveConfig();
            ResetModified();
        }

        /// <summary>
        /// Copies the dialog's values into Config; its schedule and criteria lists are rebuilt from
        /// the dialog's lists.
        /// </summary>
        private CSVListItemConfig GetCurrentConfig(CSVListItemConfig config)
        {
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

            // The lists are cleared first so rows removed in the dialog disappear from the entry.
            // Without this, the entry would keep its old ids and criteria alongside the new ones.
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

        /// <summary>
        /// Add stores a new entry (and turns the dialog into Edit of it); Edit updates the stored
        /// entry with the dialog's id.
        /// </summary>
        private void SaveConfig()
        {
            // In Add mode the constructor always sets an id, so this only stops an Edit opened
            // with an empty id.
            if (m_guid == "")
                return;

            MainConfigurationData mcdata = new MainConfigurationData();
            mcdata.Load();

            ConfigPluginItem pluginitem = mcdata.CreatePluginItem(SourceCSV.PLUGIN_NAME_CSV);

            CSVListItemConfigCollection configs = null;
            CSVListItemConfig itemconfig = null;

            // An empty plugin item starts an empty collection instead of being parsed.
            if (pluginitem.XmlData == "")
            {
                configs = new CSVListItemConfigCollection();
            }
            else
            {
                configs = new CSVListItemConfigCollection(pluginitem.XmlData);
            }

            if (m_type == CSVListConfigurationType.CSVListConfigurationTypeAdd)
            {
                itemconfig = new CSVListItemConfig();
                itemconfig.Guid = m_guid;
                // The new entry joins the collection before its fields are filled. Because it is
                // the same object, the values copied in later end up in the saved XML.
                configs.Add(itemconfig);
            }
            else
            {
                // There is no break, so if two entries share the id, the last one is updated.
                foreach (CSVListItemConfig tmpitemconfig in configs)
                {
                    if (tmpitemconfig.Guid == m_guid)
                    {
                        itemconfig = tmpitemconfig;
                    }
                }
                // If the id is not stored, nothing is written and the configuration file is left
                // unchanged.
                if (itemconfig == null)
                {
                    return;
                }
            }

            // The edited item is encoded before GetXmlData collects the collection into the plugin
            // item, and Save then writes it out.
            GetCurrentConfig(itemconfig).EncodeXml();

            pluginitem.XmlData = configs.GetXmlData();

            mcdata.Save();
            // Without this switch, a second Apply would append another entry with the same id.
            if (m_type == CSVListConfigurationType.CSVListConfigurationTypeAdd)
            {
                m_type = CSVListConfigurationType.CSVListConfigurationTypeEdit;
            }
        }

        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the same column while it is ascending flips it to descending. Any other
            // click sorts ascending. For example, three clicks on column 1 give ascending, then
            // descending, then ascending.
            if (e.Column == m_lvwColumnSorter.SortColumn && m_lvwColumnSorter.Order == SortOrder.Ascending)
            {
                m_lvwColumnSorter.Order = SortOrder.Descending;
            }
            else
            {
                m_lvwColumnSorter.Order = SortOrder.Ascending;
            }
            m_lvwColumnSorter.SortColumn = e.Column;
            m_schedule_list.Sort();
        }

        /// <summary>
        /// One handler serves all four browse buttons. The sender selects the title, the filter and
        /// the text box that receives the chosen path.
        /// </summary>
        private void OnBrowse(object sender, EventArgs e)
        {
            string title = "";
            string filter = "";
            TextBox tbox = null;
            OpenFileDialog dialog = new OpenFileDialog();

            // The source keeps the dialog's default of requiring the picked file to exist.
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
                // The destination, log and backup files may not exist yet.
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
                // An unknown sender returns before a dialog is shown, so tbox is never null below.
                return;
            }
            dialog.Filter = filter;
            dialog.Title = title;
            dialog.Multiselect = false;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                tbox.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// The criterion dialog reads the columns of the source file set in this dialog.
        /// </summary>
        private void OnAddFilterCriterion(object sender, EventArgs e)
        {
            // A path that has not been saved yet is passed on as typed.
            CSVItemConfiguration dialog = new CSVItemConfiguration(CSVListConfigurationType.CSVListConfigurationTypeCreate, m_source_dir.Text);

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                m_filter_list.Items.Add(new CSVFilterCriterionListViewItem(dialog.Content));
                OnSelectedFilterChange(sender, e);
                SetModified();
            }
            // ShowDialog leaves the closed dialog undisposed, and with it its icon list.
            dialog.Dispose();
        }

        private void OnCriterionDblClick(object sender, EventArgs e)
        {
            OnEditFilterCriterion(sender, e);
        }

        private void OnEditFilterCriterion(object sender, EventArgs e)
        {
            // Only the first selected criterion is edited, even when several are selected.
            if (m_filter_list.SelectedItems.Count == 0)
                return;

            CSVFilterCriterionListViewItem selectedItem = (CSVFilterCriterionListViewItem)m_filter_list.SelectedItems[0];
            CSVItemConfiguration dialog = new CSVItemConfiguration(CSVListConfigurationType.CSVListConfigurationTypeEdit, m_source_dir.Text);
            // The child dialog starts from the current criterion. On cancel, the row keeps its old
            // content.
            dialog.Content = selectedItem.Content;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                selectedItem.Content = dialog.Content;
                SetModified();
            }
            dialog.Dispose();
        }

        private void OnDeleteFilterCriterion(object sender, EventArgs e)
        {
            foreach (CSVFilterCriterionListViewItem item in m_filter_list.SelectedItems)
            {
                m_filter_list.Items.Remove(item);
            }
            // Button states are refreshed after removal, because the selection and the item count
            // may both have dropped to zero.
            OnSelectedFilterChange(sender, e);
            SetModified();
        }

        /// <summary>
        /// Create and Transfer need at least one criterion, Edit and Remove a selected one.
        /// </summary>
        private void OnSelectedFilterChange(object sender, EventArgs e)
        {
            m_edit_filter.Enabled = m_remove_filter.Enabled = m_filter_list.SelectedItems.Count > 0;
            m_transfer.Enabled = m_create_destination.Enabled = m_filter_list.Items.Count > 0;
        }

        /// <summary>
        /// Works on the values shown in the dialog, saved or not.
        /// </summary>
        private void OnCreateDestinationFiles(object sender, EventArgs e)
        {
            // A new config object receives the values, so the stored entry stays untouched. m_guid
            // is not copied into it.
            DLLInformation.CreateAsciiNumberListFile(GetCurrentConfig(new CSVListItemConfig()));
        }

        /// <summary>
        /// A transfer needs at least one schedule: its boxes are the targets. Files are never
        /// deleted after a transfer started here.
        /// </summary>
        private void OnTransferDestinationFiles(object sender, EventArgs e)
        {
            if (m_schedule_list.Items.Count == 0)
            {
                MessageBox.Show(GetResourceString("ids_no_schedule_items"), GetResourceString("ids_no_schedule_items_"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The schedules checked are the rows shown now, including ones added but not yet
            // applied.
            DLLInformation.TransferLstToAllBoxes(GetCurrentConfig(new CSVListItemConfig()), true);
        }
    }
}
