namespace BrareMex.DirectoryService.Configuration.CSV
{
    partial class CSVListConfiguration
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSVListConfiguration));
            this.m_tab = new System.Windows.Forms.TabControl();
            this.m_tab_page_1 = new System.Windows.Forms.TabPage();
            this.m_icon = new System.Windows.Forms.PictureBox();
            this.m_name = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_label_description = new System.Windows.Forms.Label();
            this.m_description = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.m_source_dir = new System.Windows.Forms.TextBox();
            this.m_browse_source = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.m_destination_dir = new System.Windows.Forms.TextBox();
            this.m_browse_destination = new System.Windows.Forms.Button();
            this.m_add_to_existing = new System.Windows.Forms.CheckBox();
            this.m_delete_after_transfer = new System.Windows.Forms.CheckBox();
            this.m_delete_lst = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.m_backup_lst = new System.Windows.Forms.CheckBox();
            this.m_lst_dir = new System.Windows.Forms.TextBox();
            this.m_browse_backup = new System.Windows.Forms.Button();
            this.m_enable_log = new System.Windows.Forms.CheckBox();
            this.m_logfile_dir = new System.Windows.Forms.TextBox();
            this.m_browse_log = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.m_filter_toolbar = new System.Windows.Forms.ToolStrip();
            this.m_add_filter = new System.Windows.Forms.ToolStripButton();
            this.m_edit_filter = new System.Windows.Forms.ToolStripButton();
            this.m_remove_filter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_create_destination = new System.Windows.Forms.ToolStripButton();
            this.m_transfer = new System.Windows.Forms.ToolStripButton();
            this.m_filter_list = new System.Windows.Forms.ListView();
            this.m_col_1 = new System.Windows.Forms.ColumnHeader();
            this.m_col_2 = new System.Windows.Forms.ColumnHeader();
            this.m_col_3 = new System.Windows.Forms.ColumnHeader();
            this.m_tab_page_2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_panel = new System.Windows.Forms.Panel();
            this.m_headline = new System.Windows.Forms.Label();
            this.m_schedule_toolbar = new System.Windows.Forms.ToolStrip();
            this.m_add_schedule = new System.Windows.Forms.ToolStripButton();
            this.m_remove_schedule = new System.Windows.Forms.ToolStripButton();
            this.m_schedule_list = new System.Windows.Forms.ListView();
            this.m_col_name = new System.Windows.Forms.ColumnHeader();
            this.m_col_information = new System.Windows.Forms.ColumnHeader();
            this.m_ok = new System.Windows.Forms.Button();
            this.m_cancel = new System.Windows.Forms.Button();
            this.m_apply = new System.Windows.Forms.Button();
            this.m_tab.SuspendLayout();
            this.m_tab_page_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_icon)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_filter_toolbar.SuspendLayout();
            this.m_tab_page_2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_panel.SuspendLayout();
            this.m_schedule_toolbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tab
            // 
            this.m_tab.Controls.Add(this.m_tab_page_1);
            this.m_tab.Controls.Add(this.tabPage1);
            this.m_tab.Controls.Add(this.m_tab_page_2);
            resources.ApplyResources(this.m_tab, "m_tab");
            this.m_tab.Name = "m_tab";
            this.m_tab.SelectedIndex = 0;
            // 
            // m_tab_page_1
            // 
            this.m_tab_page_1.Controls.Add(this.m_icon);
            this.m_tab_page_1.Controls.Add(this.m_name);
            this.m_tab_page_1.Controls.Add(this.label1);
            this.m_tab_page_1.Controls.Add(this.m_label_description);
            this.m_tab_page_1.Controls.Add(this.m_description);
            this.m_tab_page_1.Controls.Add(this.label2);
            this.m_tab_page_1.Controls.Add(this.m_source_dir);
            this.m_tab_page_1.Controls.Add(this.m_browse_source);
            this.m_tab_page_1.Controls.Add(this.label3);
            this.m_tab_page_1.Controls.Add(this.m_destination_dir);
            this.m_tab_page_1.Controls.Add(this.m_browse_destination);
            this.m_tab_page_1.Controls.Add(this.m_add_to_existing);
            this.m_tab_page_1.Controls.Add(this.m_delete_after_transfer);
            this.m_tab_page_1.Controls.Add(this.m_delete_lst);
            this.m_tab_page_1.Controls.Add(this.label6);
            this.m_tab_page_1.Controls.Add(this.m_backup_lst);
            this.m_tab_page_1.Controls.Add(this.m_lst_dir);
            this.m_tab_page_1.Controls.Add(this.m_browse_backup);
            this.m_tab_page_1.Controls.Add(this.m_enable_log);
            this.m_tab_page_1.Controls.Add(this.m_logfile_dir);
            this.m_tab_page_1.Controls.Add(this.m_browse_log);
            resources.ApplyResources(this.m_tab_page_1, "m_tab_page_1");
            this.m_tab_page_1.Name = "m_tab_page_1";
            this.m_tab_page_1.UseVisualStyleBackColor = true;
            // 
            // m_icon
            // 
            this.m_icon.Image = global::BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.csv;
            resources.ApplyResources(this.m_icon, "m_icon");
            this.m_icon.Name = "m_icon";
            this.m_icon.TabStop = false;
            // 
            // m_name
            // 
            resources.ApplyResources(this.m_name, "m_name");
            this.m_name.Name = "m_name";
            this.m_name.TextChanged += new System.EventHandler(this.OnSelChange);
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_label_description
            // 
            resources.ApplyResources(this.m_label_description, "m_label_description");
            this.m_label_description.Name = "m_label_description";
            // 
            // m_description
            // 
            resources.ApplyResources(this.m_description, "m_description");
            this.m_description.Name = "m_description";
            this.m_description.TextChanged += new System.EventHandler(this.OnSelChange);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // m_source_dir
            // 
            resources.ApplyResources(this.m_source_dir, "m_source_dir");
            this.m_source_dir.Name = "m_source_dir";
            this.m_source_dir.TextChanged += new System.EventHandler(this.OnSelChange);
            // 
            // m_browse_source
            // 
            resources.ApplyResources(this.m_browse_source, "m_browse_source");
            this.m_browse_source.Name = "m_browse_source";
            this.m_browse_source.UseVisualStyleBackColor = true;
            this.m_browse_source.Click += new System.EventHandler(this.OnBrowse);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // m_destination_dir
            // 
            resources.ApplyResources(this.m_destination_dir, "m_destination_dir");
            this.m_destination_dir.Name = "m_destination_dir";
            this.m_destination_dir.TextChanged += new System.EventHandler(this.OnSelChange);
            // 
            // m_browse_destination
            // 
            resources.ApplyResources(this.m_browse_destination, "m_browse_destination");
            this.m_browse_destination.Name = "m_browse_destination";
            this.m_browse_destination.UseVisualStyleBackColor = true;
            this.m_browse_destination.Click += new System.EventHandler(this.OnBrowse);
            // 
            // m_add_to_existing
            // 
            resources.ApplyResources(this.m_add_to_existing, "m_add_to_existing");
            this.m_add_to_existing.Name = "m_add_to_existing";
            this.m_add_to_existing.UseVisualStyleBackColor = true;
            this.m_add_to_existing.CheckedChanged += new System.EventHandler(this.OnSelChange);
            // 
            // m_delete_after_transfer
            // 
            resources.ApplyResources(this.m_delete_after_transfer, "m_delete_after_transfer");
            this.m_delete_after_transfer.Name = "m_delete_after_transfer";
            this.m_delete_after_transfer.UseVisualStyleBackColor = true;
            this.m_delete_after_transfer.CheckedChanged += new System.EventHandler(this.OnSelChange);
            // 
            // m_delete_lst
            // 
            resources.ApplyResources(this.m_delete_lst, "m_delete_lst");
            this.m_delete_lst.Name = "m_delete_lst";
            this.m_delete_lst.UseVisualStyleBackColor = true;
            this.m_delete_lst.CheckedChanged += new System.EventHandler(this.OnSelChange);
            // 
            // label6
            // 
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // m_backup_lst
            // 
            resources.ApplyResources(this.m_backup_lst, "m_backup_lst");
            this.m_backup_lst.Name = "m_backup_lst";
            this.m_backup_lst.UseVisualStyleBackColor = true;
            this.m_backup_lst.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_lst_dir
            // 
            resources.ApplyResources(this.m_lst_dir, "m_lst_dir");
            this.m_lst_dir.Name = "m_lst_dir";
            this.m_lst_dir.TextChanged += new System.EventHandler(this.OnSelChange);
            // 
            // m_browse_backup
            // 
            resources.ApplyResources(this.m_browse_backup, "m_browse_backup");
            this.m_browse_backup.Name = "m_browse_backup";
            this.m_browse_backup.UseVisualStyleBackColor = true;
            this.m_browse_backup.Click += new System.EventHandler(this.OnBrowse);
            // 
            // m_enable_log
            // 
            resources.ApplyResources(this.m_enable_log, "m_enable_log");
            this.m_enable_log.Name = "m_enable_log";
            this.m_enable_log.UseVisualStyleBackColor = true;
            this.m_enable_log.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_logfile_dir
            // 
            resources.ApplyResources(this.m_logfile_dir, "m_logfile_dir");
            this.m_logfile_dir.Name = "m_logfile_dir";
            this.m_logfile_dir.TextChanged += new System.EventHandler(this.OnSelChange);
            // 
            // m_browse_log
            // 
            resources.ApplyResources(this.m_browse_log, "m_browse_log");
            this.m_browse_log.Name = "m_browse_log";
            this.m_browse_log.UseVisualStyleBackColor = true;
            this.m_browse_log.Click += new System.EventHandler(this.OnBrowse);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_filter_toolbar, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.m_filter_list, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.Controls.Add(this.label4);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // m_filter_toolbar
            // 
            this.m_filter_toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_filter_toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_add_filter,
            this.m_edit_filter,
            this.m_remove_filter,
            this.toolStripSeparator1,
            this.m_create_destination,
            this.m_transfer});
            resources.ApplyResources(this.m_filter_toolbar, "m_filter_toolbar");
            this.m_filter_toolbar.Name = "m_filter_toolbar";
            // 
            // m_add_filter
            // 
            this.m_add_filter.Image = global::BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.Add;
            resources.ApplyResources(this.m_add_filter, "m_add_filter");
            this.m_add_filter.Name = "m_add_filter";
            this.m_add_filter.Click += new System.EventHandler(this.OnAddFilterCriterion);
            // 
            // m_edit_filter
            // 
            this.m_edit_filter.Image = global::BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.Edit;
            resources.ApplyResources(this.m_edit_filter, "m_edit_filter");
            this.m_edit_filter.Name = "m_edit_filter";
            this.m_edit_filter.Click += new System.EventHandler(this.OnEditFilterCriterion);
            // 
            // m_remove_filter
            // 
            this.m_remove_filter.Image = global::BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.remove_button;
            resources.ApplyResources(this.m_remove_filter, "m_remove_filter");
            this.m_remove_filter.Name = "m_remove_filter";
            this.m_remove_filter.Click += new System.EventHandler(this.OnDeleteFilterCriterion);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // m_create_destination
            // 
            this.m_create_destination.Image = global::BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.newcsv;
            resources.ApplyResources(this.m_create_destination, "m_create_destination");
            this.m_create_destination.Name = "m_create_destination";
            this.m_create_destination.Click += new System.EventHandler(this.OnCreateDestinationFiles);
            // 
            // m_transfer
            // 
            this.m_transfer.Image = global::BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.copycsv;
            resources.ApplyResources(this.m_transfer, "m_transfer");
            this.m_transfer.Name = "m_transfer";
            this.m_transfer.Click += new System.EventHandler(this.OnTransferDestinationFiles);
            // 
            // m_filter_list
            // 
            this.m_filter_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_col_1,
            this.m_col_2,
            this.m_col_3});
            resources.ApplyResources(this.m_filter_list, "m_filter_list");
            this.m_filter_list.FullRowSelect = true;
            this.m_filter_list.HideSelection = false;
            this.m_filter_list.Name = "m_filter_list";
            this.m_filter_list.UseCompatibleStateImageBehavior = false;
            this.m_filter_list.View = System.Windows.Forms.View.Details;
            this.m_filter_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedFilterChange);
            this.m_filter_list.DoubleClick += new System.EventHandler(this.OnCriterionDblClick);
            // 
            // m_col_1
            // 
            resources.ApplyResources(this.m_col_1, "m_col_1");
            // 
            // m_col_2
            // 
            resources.ApplyResources(this.m_col_2, "m_col_2");
            // 
            // m_col_3
            // 
            resources.ApplyResources(this.m_col_3, "m_col_3");
            // 
            // m_tab_page_2
            // 
            this.m_tab_page_2.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.m_tab_page_2, "m_tab_page_2");
            this.m_tab_page_2.Name = "m_tab_page_2";
            this.m_tab_page_2.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_panel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_schedule_toolbar, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_schedule_list, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_panel
            // 
            this.m_panel.BackColor = System.Drawing.Color.LightGray;
            this.m_panel.Controls.Add(this.m_headline);
            resources.ApplyResources(this.m_panel, "m_panel");
            this.m_panel.Name = "m_panel";
            // 
            // m_headline
            // 
            resources.ApplyResources(this.m_headline, "m_headline");
            this.m_headline.Name = "m_headline";
            // 
            // m_schedule_toolbar
            // 
            this.m_schedule_toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_schedule_toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_add_schedule,
            this.m_remove_schedule});
            resources.ApplyResources(this.m_schedule_toolbar, "m_schedule_toolbar");
            this.m_schedule_toolbar.Name = "m_schedule_toolbar";
            // 
            // m_add_schedule
            // 
            this.m_add_schedule.Image = global::BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.Add;
            resources.ApplyResources(this.m_add_schedule, "m_add_schedule");
            this.m_add_schedule.Name = "m_add_schedule";
            this.m_add_schedule.Click += new System.EventHandler(this.OnAddSchedule);
            // 
            // m_remove_schedule
            // 
            this.m_remove_schedule.Image = global::BrareMex.DirectoryService.Configuration.CSV.Properties.Resources.remove_button;
            resources.ApplyResources(this.m_remove_schedule, "m_remove_schedule");
            this.m_remove_schedule.Name = "m_remove_schedule";
            this.m_remove_schedule.Click += new System.EventHandler(this.OnRemoveSchedule);
            // 
            // m_schedule_list
            // 
            this.m_schedule_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_col_name,
            this.m_col_information});
            resources.ApplyResources(this.m_schedule_list, "m_schedule_list");
            this.m_schedule_list.FullRowSelect = true;
            this.m_schedule_list.HideSelection = false;
            this.m_schedule_list.Name = "m_schedule_list";
            this.m_schedule_list.UseCompatibleStateImageBehavior = false;
            this.m_schedule_list.View = System.Windows.Forms.View.Details;
            this.m_schedule_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
            // 
            // m_col_name
            // 
            resources.ApplyResources(this.m_col_name, "m_col_name");
            // 
            // m_col_information
            // 
            resources.ApplyResources(this.m_col_information, "m_col_information");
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
            // m_apply
            // 
            resources.ApplyResources(this.m_apply, "m_apply");
            this.m_apply.Name = "m_apply";
            this.m_apply.UseVisualStyleBackColor = true;
            this.m_apply.Click += new System.EventHandler(this.OnApply);
            // 
            // CSVListConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tab);
            this.Controls.Add(this.m_ok);
            this.Controls.Add(this.m_cancel);
            this.Controls.Add(this.m_apply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CSVListConfiguration";
            this.m_tab.ResumeLayout(false);
            this.m_tab_page_1.ResumeLayout(false);
            this.m_tab_page_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_icon)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.m_filter_toolbar.ResumeLayout(false);
            this.m_filter_toolbar.PerformLayout();
            this.m_tab_page_2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_panel.ResumeLayout(false);
            this.m_schedule_toolbar.ResumeLayout(false);
            this.m_schedule_toolbar.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl m_tab;
        private System.Windows.Forms.TabPage m_tab_page_1;
        private System.Windows.Forms.PictureBox m_icon;
        private System.Windows.Forms.TextBox m_name;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_label_description;
        private System.Windows.Forms.TextBox m_description;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox m_source_dir;
        private System.Windows.Forms.Button m_browse_source;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox m_destination_dir;
        private System.Windows.Forms.Button m_browse_destination;
        private System.Windows.Forms.CheckBox m_add_to_existing;
        private System.Windows.Forms.CheckBox m_delete_after_transfer;
        private System.Windows.Forms.CheckBox m_delete_lst;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox m_backup_lst;
        private System.Windows.Forms.TextBox m_lst_dir;
        private System.Windows.Forms.Button m_browse_backup;
        private System.Windows.Forms.CheckBox m_enable_log;
        private System.Windows.Forms.TextBox m_logfile_dir;
        private System.Windows.Forms.Button m_browse_log;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStrip m_filter_toolbar;
        private System.Windows.Forms.ToolStripButton m_add_filter;
        private System.Windows.Forms.ToolStripButton m_edit_filter;
        private System.Windows.Forms.ToolStripButton m_remove_filter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_create_destination;
        private System.Windows.Forms.ToolStripButton m_transfer;
        private System.Windows.Forms.ListView m_filter_list;
        private System.Windows.Forms.ColumnHeader m_col_1;
        private System.Windows.Forms.ColumnHeader m_col_2;
        private System.Windows.Forms.ColumnHeader m_col_3;
        private System.Windows.Forms.TabPage m_tab_page_2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel m_panel;
        private System.Windows.Forms.Label m_headline;
        private System.Windows.Forms.ToolStrip m_schedule_toolbar;
        private System.Windows.Forms.ToolStripButton m_add_schedule;
        private System.Windows.Forms.ToolStripButton m_remove_schedule;
        private System.Windows.Forms.ListView m_schedule_list;
        private System.Windows.Forms.ColumnHeader m_col_name;
        private System.Windows.Forms.ColumnHeader m_col_information;
        private System.Windows.Forms.Button m_ok;
        private System.Windows.Forms.Button m_cancel;
        private System.Windows.Forms.Button m_apply;
    }
}
