/*
 * Shows one page that manages both the OMGDIR Windows service and the stored schedule plans.
 * UpdateScheduleItems is the single refresh path: it adds the service row when it can be read,
 * adds one row per schedule loaded from MainConfigurationData, and then sets the toolbar. Every
 * dialog and action ends by calling it, so the list always reflects the stored state rather than
 * edits held in memory. Service commands run one at a time on m_worker. While it is busy, the
 * service buttons stay disabled, and its completion event refreshes the page.
 */
using System;
using System.ComponentModel;
using System.ServiceProcess;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;
using BrareMex.DirectoryService.Configuration.Properties;

namespace BrareMex.DirectoryService.Configuration
{
    /// <summary>
    /// Page of the service node. It lists the service OMGDIR (a ServiceItem row, image 0) and the
    /// schedule plans of the configuration (ScheduleItem rows, image 1 enabled, 2 disabled).
    /// Schedules are added and edited through ScheduleConfiguration and removed here. The service
    /// is started, stopped, paused and restarted through its ServiceItem on a worker thread, its
    /// properties open ServiceConfiguration, and it is installed and uninstalled through
    /// OMServiceInstall.
    /// </summary>
    public class ServiceSchedule : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Registry name of the service and the file it runs from, in the folder of this tool.
        /// </summary>
        public const string OMDS_SERVICE_NAME = "OMGDIR";
        public const string OMDS_SERVICE_EXECUTABLE = "OmDirectoryService.exe";

        private System.Windows.Forms.Panel m_color_panel;
        private System.Windows.Forms.Label m_headline;
        private System.Windows.Forms.PictureBox m_picture;
        private System.Windows.Forms.ToolStrip m_toolbar;
        private System.Windows.Forms.ToolStripButton m_add_schedule;
        private System.Windows.Forms.ToolStripButton m_edit_schedule;
        private System.Windows.Forms.ToolStripButton m_remove_schedule;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_start_service;
        private System.Windows.Forms.ToolStripButton m_stop_service;
        private System.Windows.Forms.ToolStripButton m_pause_service;
        private System.Windows.Forms.ToolStripButton m_restart_service;
        private System.Windows.Forms.ToolStripButton m_service_properties;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton m_add_service;
        private System.Windows.Forms.ToolStripButton m_remove_service;
        private System.Windows.Forms.ListView m_list;
        private System.Windows.Forms.ColumnHeader m_col_name;
        private System.Windows.Forms.ColumnHeader m_col_description;
        private System.Windows.Forms.ColumnHeader m_col_status;

        /// <summary>
        /// Row images by index: 0 service, 1 enabled schedule, 2 disabled schedule. The rows choose
        /// from these indices.
        /// </summary>
        private ImageList m_ilist;

        /// <summary>
        /// Runs the service commands, which wait up to 30 seconds each, off the UI thread.
        /// </summary>
        private BackgroundWorker m_worker = new BackgroundWorker();

        public ServiceSchedule()
        {
            InitializeComponent();
            this.Dock = DockStyle.Fill;

            // Both handlers are attached once here, so RunServiceCommand only has to pass a
            // ServiceCntParam to RunWorkerAsync.
            m_worker.DoWork += new DoWorkEventHandler(OnWorkerDoWork);
            m_worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnWorkerCompleted);
        }

        public void InitList(TreeView AssociatedView, TreeNode Parent)
        {
            // A new list is built on every InitList call. The tree's images are not shared with
            // this page.
            m_ilist = new ImageList();
            m_ilist.Images.Add(Resources.service);              // 0 service
            m_ilist.Images.Add(Resources.schedule);             // 1 enabled schedule
            m_ilist.Images.Add(Resources.schedule_disabled);    // 2 disabled schedule
            m_list.SmallImageList = m_ilist;

            UpdateScheduleItems();
        }

        public void UpdateList(CfgTreeNode Parent)
        {
            BringToFront();
            UpdateScheduleItems();
        }

        /// <summary>
        /// Rebuilds all rows: the service, when the service manager knows it, then every stored
        /// schedule.
        /// </summary>
        public void UpdateScheduleItems()
        {
            // Clearing the rows also drops the selection. After any refresh, the edit, remove and
            // service buttons stay off until a row is selected again.
            m_list.Items.Clear();

            try
            {
                // If the ServiceItem constructor throws, the page has no service row.
                // GetServiceItem then returns null, which enables only the install button.
                m_list.Items.Add(new ServiceItem(OMDS_SERVICE_NAME));
            }
            catch (Exception ex)
            {
                // Not installed, or no service manager: the page offers the installation.
                CsLog.Log("Service page: " + ex.Message);
            }

            // The configuration is loaded again on every refresh, so schedules saved by the
            // dialogs appear without any cache.
            MainConfigurationData config = new MainConfigurationData();
            config.Load();
            foreach (ConfigScheduleItem cfg in config.ScheduleItems)
            {
                ScheduleItem item = new ScheduleItem();
                item.ScheduleId = cfg.ScheduleId;
                item.Displayname = cfg.DisplayName;
                item.Description = cfg.Description;
                item.ScheduleType = cfg.ScheduleType;
                item.ScheduleTime = cfg.Time;
                item.MinuteInterval = cfg.MinuteInterval;
                item.WeekDay = cfg.WeekDay;
                // Any non-zero Enable counts as enabled. For example, 1 or 2 both give true.
                item.ScheduleEnabled = cfg.Enable != 0;
                // Hardware link ids are copied into the row, so the row does not share the
                // configuration's collection.
                foreach (string id in cfg.HardwareLinks)
                {
                    item.HardwareItems.Add(id);
                }
                m_list.Items.Add(item);
            }

            // Runs after the rebuild, so the buttons match the new rows and the cleared selection.
            UpdateButtons();
        }

        /// <summary>
        /// Returns the first service row, or null when the service could not be read.
        /// </summary>
        private ServiceItem GetServiceItem()
        {
            foreach (ListViewItem item in m_list.Items)
            {
                if (item is ServiceItem)
                {
                    return (ServiceItem)item;
                }
            }
            return null;
        }

        private int SelectedScheduleCount()
        {
            int count = 0;
            foreach (ListViewItem item in m_list.SelectedItems)
            {
                if (item is ScheduleItem)
                {
                    count++;
                }
            }
            return count;
        }

        private void UpdateButtons()
        {
            ServiceItem service = GetServiceItem();
            // Service actions need the service row to be selected and no command to be running.
            // This keeps two commands from overlapping on the worker.
            bool service_selected = service != null && service.Selected && !m_worker.IsBusy;
            int schedules = SelectedScheduleCount();

            // Edit needs exactly one selected row, and that row must be a schedule. With the
            // service and one schedule selected, schedules is 1 but the count is 2, so Edit stays
            // off.
            m_edit_schedule.Enabled = schedules == 1 && m_list.SelectedItems.Count == 1;
            // Remove works whenever at least one schedule is selected. A selected service row is
            // ignored.
            m_remove_schedule.Enabled = schedules > 0;

            m_start_service.Enabled = service_selected;
            m_stop_service.Enabled = service_selected;
            // Pause also depends on the service reporting that it can be paused.
            m_pause_service.Enabled = service_selected && service.CanBePaused;
            m_restart_service.Enabled = service_selected;
            m_service_properties.Enabled = service_selected;

            // Install and uninstall depend on whether a service row exists. Uninstall is also
            // blocked while a command runs.
            m_add_service.Enabled = service == null;
            m_remove_service.Enabled = service != null && !m_worker.IsBusy;
        }

        /// <summary>
        /// Looks in the satellite resources first. The default resources are used only when that
        /// lookup throws. When both throw, "&lt;?&gt;" is shown. A manager is created on each call.
        /// </summary>
        private string GetResourceString(string str)
        {
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("BrareMex.DirectoryService.Configuration.Satellite_Resources.Resources", this.GetType().Assembly);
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

        #region Handlers (Schedules)
        private void OnAddSchedule(object sender, EventArgs e)
        {
            // An empty id with the Add type asks the dialog for a new plan.
            ScheduleConfiguration dlg = new ScheduleConfiguration(ScheduleConfigurationType.ScheduleConfigurationTypeAdd, "");
            dlg.ShowDialog();
            // Apply may have saved the plan even when the dialog was cancelled afterwards.
            UpdateScheduleItems();
        }

        private void OnEditSchedule(object sender, EventArgs e)
        {
            // Only the first selected schedule is edited. Service rows among the selected items
            // are skipped.
            foreach (ListViewItem item in m_list.SelectedItems)
            {
                if (item is ScheduleItem)
                {
                    ScheduleConfiguration dlg = new ScheduleConfiguration(ScheduleConfigurationType.ScheduleConfigurationTypeEdit, ((ScheduleItem)item).ScheduleId);
                    dlg.ShowDialog();
                    UpdateScheduleItems();
                    return;
                }
            }
        }

        private void OnRemoveSchedule(object sender, EventArgs e)
        {
            // The selected schedules are counted, and the first one is kept so a single removal
            // can name it in the question.
            ScheduleItem first = null;
            int count = 0;
            foreach (ListViewItem item in m_list.SelectedItems)
            {
                if (item is ScheduleItem)
                {
                    if (first == null)
                    {
                        first = (ScheduleItem)item;
                    }
                    count++;
                }
            }
            if (count == 0)
            {
                return;
            }

            // One schedule puts its display name into the question. Three put the number 3 into
            // the plural question.
            string question = count == 1 ? String.Format(GetResourceString("ids_remove_schedule_question"), first.Displayname)
                                         : String.Format(GetResourceString("ids_remove_schedule_question_multi"), count);
            // The default button is No, so pressing Enter does not delete.
            if (MessageBox.Show(question, GetResourceString("ids_remove_schedule"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            // Schedules are removed from freshly loaded data by id. An id that is already gone
            // from the store returns null and is skipped.
            MainConfigurationData config = new MainConfigurationData();
            config.Load();
            foreach (ListViewItem item in m_list.SelectedItems)
            {
                if (item is ScheduleItem)
                {
                    ConfigScheduleItem cfg = config.GetScheduleItem(((ScheduleItem)item).ScheduleId);
                    if (cfg != null)
                    {
                        config.ScheduleItems.Remove(cfg);
                    }
                }
            }
            // A configuration file that cannot be written keeps the schedules, and the list shows them again.
            bool saved = config.Save();

            // The list is rebuilt before the result message, so the message appears over the
            // updated rows.
            UpdateScheduleItems();
            MessageBox.Show(GetResourceString(saved ? "ids_remove_schedule_success" : "ids_remove_schedule_error"), GetResourceString("ids_remove_schedule"), MessageBoxButtons.OK, saved ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }
        #endregion

        #region Handlers (Service)
        private void OnStartService(object sender, EventArgs e)
        {
            RunServiceCommand(ServiceCntCommand.ServiceCommandStart);
        }

        private void OnStopService(object sender, EventArgs e)
        {
            RunServiceCommand(ServiceCntCommand.ServiceCommandStop);
        }

        private void OnPauseService(object sender, EventArgs e)
        {
            RunServiceCommand(ServiceCntCommand.ServiceCommandPause);
        }

        private void OnRestartService(object sender, EventArgs e)
        {
            RunServiceCommand(ServiceCntCommand.ServiceCommandRestart);
        }

        /// <summary>
        /// The command is ignored when there is no service row or a command is already running.
        /// </summary>
        private void RunServiceCommand(ServiceCntCommand Command)
        {
            ServiceItem service = GetServiceItem();
            if (service == null || m_worker.IsBusy)
            {
                return;
            }

            ServiceCntParam param = new ServiceCntParam();
            param.Command = Command;
            param.Item = service;
            m_worker.RunWorkerAsync(param);
            // Called after RunWorkerAsync so that IsBusy is already true and the service buttons
            // turn off at once.
            UpdateButtons();
        }

        /// <summary>
        /// Runs on the worker thread. An exception ends up in the completed event's Error.
        /// </summary>
        private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // The same parameter object is passed back as the result. Whatever the ServiceItem
            // call throws reaches OnWorkerCompleted.
            ServiceCntParam param = (ServiceCntParam)e.Argument;
            e.Result = param;
            switch (param.Command)
            {
                case ServiceCntCommand.ServiceCommandStart:
                    param.Item.Start();
                    break;
                case ServiceCntCommand.ServiceCommandStop:
                    param.Item.Stop();
                    break;
                case ServiceCntCommand.ServiceCommandPause:
                    param.Item.Pause();
                    break;
                case ServiceCntCommand.ServiceCommandRestart:
                    param.Item.Restart();
                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread once the worker is no longer busy. Rebuilding the rows reads the
        /// service status again and turns the buttons back on.
        /// </summary>
        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message, GetResourceString("ids_service_name"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            UpdateScheduleItems();
        }

        /// <summary>
        /// Opened by the toolbar button and by double-clicking the service row.
        /// </summary>
        private void OnServiceProperties(object sender, EventArgs e)
        {
            ServiceItem service = GetServiceItem();
            if (service == null)
            {
                return;
            }

            try
            {
                // A failure while creating or showing the dialog is reported as a message, and the
                // page still refreshes afterwards.
                ServiceConfiguration dlg = new ServiceConfiguration(service.ServiceRegistryName);
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, GetResourceString("ids_service_name"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            UpdateScheduleItems();
        }

        private void OnAddService(object sender, EventArgs e)
        {
            if (MessageBox.Show(GetResourceString("ids_add_service_question"), GetResourceString("ids_add_service"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // Installs the executable from this tool's startup folder, for example the startup
            // folder plus "\OmDirectoryService.exe". The service is registered under OMGDIR with
            // localized name and description and starts automatically.
            if (OMServiceInstall.Install(Application.StartupPath + "\\" + OMDS_SERVICE_EXECUTABLE, OMDS_SERVICE_NAME, GetResourceString("ids_service_name"), GetResourceString("ids_service_description"), ServiceStartMode.Automatic))
            {
                MessageBox.Show(GetResourceString("ids_add_service_success"), GetResourceString("ids_add_service"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // On failure, OMServiceInstall.LastErrorText supplies the reason.
                MessageBox.Show(OMServiceInstall.LastErrorText, GetResourceString("ids_add_service"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            UpdateScheduleItems();
        }

        private void OnRemoveService(object sender, EventArgs e)
        {
            // Without a service row there is nothing to remove, so no question is asked.
            ServiceItem service = GetServiceItem();
            if (service == null)
            {
                return;
            }
            if (MessageBox.Show(GetResourceString("ids_remove_service_question"), GetResourceString("ids_remove_service"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            {
                return;
            }

            // When DeleteService returns false, the error text is read from
            // OMServiceInstall.LastErrorText.
            if (service.DeleteService())
            {
                MessageBox.Show(GetResourceString("ids_remove_service_success"), GetResourceString("ids_remove_service"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(OMServiceInstall.LastErrorText, GetResourceString("ids_remove_service"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // After removal, the service row is gone and the install button turns back on.
            UpdateScheduleItems();
        }
        #endregion

        #region List events
        /// <summary>
        /// Any change in selection recomputes which toolbar actions apply.
        /// </summary>
        private void OnSelChange(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        /// <summary>
        /// A schedule opens its settings, the service its properties.
        /// </summary>
        private void OnItemDoubleClick(object sender, EventArgs e)
        {
            // Only the first selected row decides the action. A schedule row opens the edit
            // dialog.
            if (m_list.SelectedItems.Count == 0)
            {
                return;
            }
            if (m_list.SelectedItems[0] is ServiceItem)
            {
                OnServiceProperties(sender, e);
            }
            else
            {
                OnEditSchedule(sender, e);
            }
        }

        private void OnListKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // The Delete key removes only selected schedules, never the service. The handler
                // does not read its event arguments, so null is passed.
                OnRemoveSchedule(sender, null);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Sets layout and text from resources. It attaches the toolbar buttons and the list's
        /// selection, double-click and key events to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServiceSchedule));
            this.m_color_panel = new System.Windows.Forms.Panel();
            this.m_headline = new System.Windows.Forms.Label();
            this.m_picture = new System.Windows.Forms.PictureBox();
            this.m_toolbar = new System.Windows.Forms.ToolStrip();
            this.m_add_schedule = new System.Windows.Forms.ToolStripButton();
            this.m_edit_schedule = new System.Windows.Forms.ToolStripButton();
            this.m_remove_schedule = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_start_service = new System.Windows.Forms.ToolStripButton();
            this.m_stop_service = new System.Windows.Forms.ToolStripButton();
            this.m_pause_service = new System.Windows.Forms.ToolStripButton();
            this.m_restart_service = new System.Windows.Forms.ToolStripButton();
            this.m_service_properties = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_add_service = new System.Windows.Forms.ToolStripButton();
            this.m_remove_service = new System.Windows.Forms.ToolStripButton();
            this.m_list = new System.Windows.Forms.ListView();
            this.m_col_name = new System.Windows.Forms.ColumnHeader();
            this.m_col_description = new System.Windows.Forms.ColumnHeader();
            this.m_col_status = new System.Windows.Forms.ColumnHeader();
            this.m_color_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picture)).BeginInit();
            this.m_toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_color_panel
            // 
            this.m_color_panel.BackColor = System.Drawing.Color.LightGray;
            resources.ApplyResources(this.m_color_panel, "m_color_panel");
            this.m_color_panel.Controls.Add(this.m_headline);
            this.m_color_panel.Controls.Add(this.m_picture);
            this.m_color_panel.Name = "m_color_panel";
            // 
            // m_headline
            // 
            resources.ApplyResources(this.m_headline, "m_headline");
            this.m_headline.BackColor = System.Drawing.Color.Transparent;
            this.m_headline.Name = "m_headline";
            // 
            // m_picture
            // 
            this.m_picture.BackColor = System.Drawing.Color.Transparent;
            this.m_picture.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.service;
            resources.ApplyResources(this.m_picture, "m_picture");
            this.m_picture.Name = "m_picture";
            this.m_picture.TabStop = false;
            // 
            // m_toolbar
            // 
            resources.ApplyResources(this.m_toolbar, "m_toolbar");
            this.m_toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_add_schedule,
            this.m_edit_schedule,
            this.m_remove_schedule,
            this.toolStripSeparator1,
            this.m_start_service,
            this.m_stop_service,
            this.m_pause_service,
            this.m_restart_service,
            this.m_service_properties,
            this.toolStripSeparator2,
            this.m_add_service,
            this.m_remove_service});
            this.m_toolbar.Name = "m_toolbar";
            // 
            // m_add_schedule
            // 
            this.m_add_schedule.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.schedule;
            resources.ApplyResources(this.m_add_schedule, "m_add_schedule");
            this.m_add_schedule.Name = "m_add_schedule";
            this.m_add_schedule.Click += new System.EventHandler(this.OnAddSchedule);
            // 
            // m_edit_schedule
            // 
            this.m_edit_schedule.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.properties;
            resources.ApplyResources(this.m_edit_schedule, "m_edit_schedule");
            this.m_edit_schedule.Name = "m_edit_schedule";
            this.m_edit_schedule.Click += new System.EventHandler(this.OnEditSchedule);
            // 
            // m_remove_schedule
            // 
            this.m_remove_schedule.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.remove;
            resources.ApplyResources(this.m_remove_schedule, "m_remove_schedule");
            this.m_remove_schedule.Name = "m_remove_schedule";
            this.m_remove_schedule.Click += new System.EventHandler(this.OnRemoveSchedule);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // m_start_service
            // 
            this.m_start_service.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.Play;
            resources.ApplyResources(this.m_start_service, "m_start_service");
            this.m_start_service.Name = "m_start_service";
            this.m_start_service.Click += new System.EventHandler(this.OnStartService);
            // 
            // m_stop_service
            // 
            resources.ApplyResources(this.m_stop_service, "m_stop_service");
            this.m_stop_service.Name = "m_stop_service";
            this.m_stop_service.Click += new System.EventHandler(this.OnStopService);
            // 
            // m_pause_service
            // 
            resources.ApplyResources(this.m_pause_service, "m_pause_service");
            this.m_pause_service.Name = "m_pause_service";
            this.m_pause_service.Click += new System.EventHandler(this.OnPauseService);
            // 
            // m_restart_service
            // 
            this.m_restart_service.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.PlayRev;
            resources.ApplyResources(this.m_restart_service, "m_restart_service");
            this.m_restart_service.Name = "m_restart_service";
            this.m_restart_service.Click += new System.EventHandler(this.OnRestartService);
            // 
            // m_service_properties
            // 
            this.m_service_properties.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.properties;
            resources.ApplyResources(this.m_service_properties, "m_service_properties");
            this.m_service_properties.Name = "m_service_properties";
            this.m_service_properties.Click += new System.EventHandler(this.OnServiceProperties);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // m_add_service
            // 
            this.m_add_service.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.service;
            resources.ApplyResources(this.m_add_service, "m_add_service");
            this.m_add_service.Name = "m_add_service";
            this.m_add_service.Click += new System.EventHandler(this.OnAddService);
            // 
            // m_remove_service
            // 
            this.m_remove_service.Image = global::BrareMex.DirectoryService.Configuration.Properties.Resources.remove;
            resources.ApplyResources(this.m_remove_service, "m_remove_service");
            this.m_remove_service.Name = "m_remove_service";
            this.m_remove_service.Click += new System.EventHandler(this.OnRemoveService);
            // 
            // m_list
            // 
            this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_col_name,
            this.m_col_description,
            this.m_col_status});
            resources.ApplyResources(this.m_list, "m_list");
            this.m_list.FullRowSelect = true;
            this.m_list.HideSelection = false;
            this.m_list.Name = "m_list";
            this.m_list.UseCompatibleStateImageBehavior = false;
            this.m_list.View = System.Windows.Forms.View.Details;
            this.m_list.SelectedIndexChanged += new System.EventHandler(this.OnSelChange);
            this.m_list.DoubleClick += new System.EventHandler(this.OnItemDoubleClick);
            this.m_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListKeyDown);
            // 
            // m_col_name
            // 
            resources.ApplyResources(this.m_col_name, "m_col_name");
            // 
            // m_col_description
            // 
            resources.ApplyResources(this.m_col_description, "m_col_description");
            // 
            // m_col_status
            // 
            resources.ApplyResources(this.m_col_status, "m_col_status");
            // 
            // ServiceSchedule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_list);
            this.Controls.Add(this.m_toolbar);
            this.Controls.Add(this.m_color_panel);
            this.Name = "ServiceSchedule";
            this.m_color_panel.ResumeLayout(false);
            this.m_color_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_picture)).EndInit();
            this.m_toolbar.ResumeLayout(false);
            this.m_toolbar.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
