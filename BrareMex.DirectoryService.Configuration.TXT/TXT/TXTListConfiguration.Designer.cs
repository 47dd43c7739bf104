namespace BrareMex.DirectoryService.Configuration.TXT
{
    /// <summary>
    /// TXTListConfiguration
    /// </summary>
    partial class TXTListConfiguration
    {
        /// <summary>
        ///  Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region MINE
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern System.IntPtr SendMessage(System.IntPtr hWnd, uint Msg, System.IntPtr wParam, System.IntPtr lParam);
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern System.IntPtr SendMessageITEM(System.IntPtr Handle, int msg, System.IntPtr wParam, ref HDITEM lParam);
        private const int HDI_FORMAT = 4;
        private const int HDF_LEFT = 0;
        private const int HDF_STRING = 0x4000;
        private const int HDF_SORTUP = 0x0400;
        private const int HDF_SORTDOWN = 0x0200;
        private const uint LVM_GETHEADER = 0x1000 + 31;
        private const int HDM_GETITEM = 0x1200 + 11;
        private const int HDM_SETITEM = 0x1200 + 12;

        private struct HDITEM
        {
            public int mask;
            public int cxy;

            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string pszText;
            public System.IntPtr hbm;
            public int cchTextMax;
            public int fmt;
            public int lParam;
            public int iImage;
            public int iOrder;
        };
        #endregion

        /// <summary>
        ///  Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        ///  Erforderliche Methode für die Designerunterstützung.
        ///  Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TXTListConfiguration));
            m_tab = new System.Windows.Forms.TabControl();
            m_tab_page_1 = new System.Windows.Forms.TabPage();
            m_add_to_existing = new System.Windows.Forms.CheckBox();
            m_logfile_dir = new System.Windows.Forms.TextBox();
            m_destination_dir = new System.Windows.Forms.TextBox();
            m_enable_log = new System.Windows.Forms.CheckBox();
            m_open_log_dir = new System.Windows.Forms.Button();
            m_browse_log = new System.Windows.Forms.Button();
            m_open_dest_dir = new System.Windows.Forms.Button();
            m_open_backup_dir = new System.Windows.Forms.Button();
            m_open_source_dir = new System.Windows.Forms.Button();
            m_browse_destination = new System.Windows.Forms.Button();
            m_delete_lst = new System.Windows.Forms.CheckBox();
            m_delete_after_transfer = new System.Windows.Forms.CheckBox();
            label6 = new System.Windows.Forms.Label();
            m_browse_backup = new System.Windows.Forms.Button();
            m_lst_dir = new System.Windows.Forms.TextBox();
            m_backup_lst = new System.Windows.Forms.CheckBox();
            label3 = new System.Windows.Forms.Label();
            m_browse_source = new System.Windows.Forms.Button();
            m_source_dir = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            m_description = new System.Windows.Forms.TextBox();
            m_label_description = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            m_name = new System.Windows.Forms.TextBox();
            m_icon = new System.Windows.Forms.PictureBox();
            tabPage1 = new System.Windows.Forms.TabPage();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            m_filter_list = new System.Windows.Forms.ListView();
            m_col_1 = new System.Windows.Forms.ColumnHeader();
            m_col_2 = new System.Windows.Forms.ColumnHeader();
            m_col_3 = new System.Windows.Forms.ColumnHeader();
            m_filter_toolbar = new System.Windows.Forms.ToolStrip();
            m_add_filter = new System.Windows.Forms.ToolStripButton();
            m_edit_filter = new System.Windows.Forms.ToolStripButton();
            m_remove_filter = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            m_create_destination = new System.Windows.Forms.ToolStripButton();
            m_transfer = new System.Windows.Forms.ToolStripButton();
            panel1 = new System.Windows.Forms.Panel();
            label4 = new System.Windows.Forms.Label();
            m_tab_page_2 = new System.Windows.Forms.TabPage();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            m_schedule_list = new System.Windows.Forms.ListView();
            m_col_name = new System.Windows.Forms.ColumnHeader();
            m_col_information = new System.Windows.Forms.ColumnHeader();
            m_schedule_toolbar = new System.Windows.Forms.ToolStrip();
            m_add_schedule = new System.Windows.Forms.ToolStripButton();
            m_remove_schedule = new System.Windows.Forms.ToolStripButton();
            m_panel = new System.Windows.Forms.Panel();
            m_headline = new System.Windows.Forms.Label();
            m_ok = new System.Windows.Forms.Button();
            m_cancel = new System.Windows.Forms.Button();
            m_apply = new System.Windows.Forms.Button();
            m_tab.SuspendLayout();
            m_tab_page_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_icon).BeginInit();
            tabPage1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            m_filter_toolbar.SuspendLayout();
            panel1.SuspendLayout();
            m_tab_page_2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            m_schedule_toolbar.SuspendLayout();
            m_panel.SuspendLayout();
            SuspendLayout();
            // 
            // m_tab
            // 
            resources.ApplyResources(m_tab, "m_tab");
            m_tab.Controls.Add(m_tab_page_1);
            m_tab.Controls.Add(tabPage1);
            m_tab.Controls.Add(m_tab_page_2);
            m_tab.Name = "m_tab";
            m_tab.SelectedIndex = 0;
            // 
            // m_tab_page_1
            // 
            resources.ApplyResources(m_tab_page_1, "m_tab_page_1");
            m_tab_page_1.Controls.Add(m_add_to_existing);
            m_tab_page_1.Controls.Add(m_logfile_dir);
            m_tab_page_1.Controls.Add(m_destination_dir);
            m_tab_page_1.Controls.Add(m_enable_log);
            m_tab_page_1.Controls.Add(m_open_log_dir);
            m_tab_page_1.Controls.Add(m_browse_log);
            m_tab_page_1.Controls.Add(m_open_dest_dir);
            m_tab_page_1.Controls.Add(m_open_backup_dir);
            m_tab_page_1.Controls.Add(m_open_source_dir);
            m_tab_page_1.Controls.Add(m_browse_destination);
            m_tab_page_1.Controls.Add(m_delete_lst);
            m_tab_page_1.Controls.Add(m_delete_after_transfer);
            m_tab_page_1.Controls.Add(label6);
            m_tab_page_1.Controls.Add(m_browse_backup);
            m_tab_page_1.Controls.Add(m_lst_dir);
            m_tab_page_1.Controls.Add(m_backup_lst);
            m_tab_page_1.Controls.Add(label3);
            m_tab_page_1.Controls.Add(m_browse_source);
            m_tab_page_1.Controls.Add(m_source_dir);
            m_tab_page_1.Controls.Add(label2);
            m_tab_page_1.Controls.Add(m_description);
            m_tab_page_1.Controls.Add(m_label_description);
            m_tab_page_1.Controls.Add(label1);
            m_tab_page_1.Controls.Add(m_name);
            m_tab_page_1.Controls.Add(m_icon);
            m_tab_page_1.Name = "m_tab_page_1";
            m_tab_page_1.UseVisualStyleBackColor = true;
            // 
            // m_add_to_existing
            // 
            resources.ApplyResources(m_add_to_existing, "m_add_to_existing");
            m_add_to_existing.Name = "m_add_to_existing";
            m_add_to_existing.UseVisualStyleBackColor = true;
            m_add_to_existing.CheckedChanged += OnSelChange;
            // 
            // m_logfile_dir
            // 
            resources.ApplyResources(m_logfile_dir, "m_logfile_dir");
            m_logfile_dir.Name = "m_logfile_dir";
            m_logfile_dir.TextChanged += OnSelChange;
            // 
            // m_destination_dir
            // 
            resources.ApplyResources(m_destination_dir, "m_destination_dir");
            m_destination_dir.Name = "m_destination_dir";
            m_destination_dir.TextChanged += OnSelChange;
            // 
            // m_enable_log
            // 
            resources.ApplyResources(m_enable_log, "m_enable_log");
            m_enable_log.Name = "m_enable_log";
            m_enable_log.UseVisualStyleBackColor = true;
            m_enable_log.CheckedChanged += OnChangeOption;
            // 
            // m_open_log_dir
            // 
            resources.ApplyResources(m_open_log_dir, "m_open_log_dir");
            m_open_log_dir.Name = "m_open_log_dir";
            m_open_log_dir.UseVisualStyleBackColor = true;
            m_open_log_dir.Click += OnOpenDir;
            // 
            // m_browse_log
            // 
            resources.ApplyResources(m_browse_log, "m_browse_log");
            m_browse_log.Name = "m_browse_log";
            m_browse_log.UseVisualStyleBackColor = true;
            m_browse_log.Click += OnBrowse;
            // 
            // m_open_dest_dir
            // 
            resources.ApplyResources(m_open_dest_dir, "m_open_dest_dir");
            m_open_dest_dir.Name = "m_open_dest_dir";
            m_open_dest_dir.UseVisualStyleBackColor = true;
            m_open_dest_dir.Click += OnOpenDir;
            // 
            // m_open_backup_dir
            // 
            resources.ApplyResources(m_open_backup_dir, "m_open_backup_dir");
            m_open_backup_dir.Name = "m_open_backup_dir";
            m_open_backup_dir.UseVisualStyleBackColor = true;
            m_open_backup_dir.Click += OnOpenDir;
            // 
            // m_open_source_dir
            // 
            resources.ApplyResources(m_open_source_dir, "m_open_source_dir");
            m_open_source_dir.Name = "m_open_source_dir";
            m_open_source_dir.UseVisualStyleBackColor = true;
            m_open_source_dir.Click += OnOpenDir;
            // 
            // m_browse_destination
            // 
            resources.ApplyResources(m_browse_destination, "m_browse_destination");
            m_browse_destination.Name = "m_browse_destination";
            m_browse_destination.UseVisualStyleBackColor = true;
            m_browse_destination.Click += OnBrowse;
            // 
            // m_delete_lst
            // 
            resources.ApplyResources(m_delete_lst, "m_delete_lst");
            m_delete_lst.Name = "m_delete_lst";
            m_delete_lst.UseVisualStyleBackColor = true;
            m_delete_lst.CheckedChanged += OnChangeOption;
            // 
            // m_delete_after_transfer
            // 
            resources.ApplyResources(m_delete_after_transfer, "m_delete_after_transfer");
            m_delete_after_transfer.Name = "m_delete_after_transfer";
            m_delete_after_transfer.UseVisualStyleBackColor = true;
            m_delete_after_transfer.CheckedChanged += OnChangeOption;
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label6.Name = "label6";
            // 
            // m_browse_backup
            // 
            resources.ApplyResources(m_browse_backup, "m_browse_backup");
            m_browse_backup.Name = "m_browse_backup";
            m_browse_backup.UseVisualStyleBackColor = true;
            m_browse_backup.Click += OnBrowse;
            // 
            // m_lst_dir
            // 
            resources.ApplyResources(m_lst_dir, "m_lst_dir");
            m_lst_dir.Name = "m_lst_dir";
            m_lst_dir.TextChanged += OnSelChange;
            // 
            // m_backup_lst
            // 
            resources.ApplyResources(m_backup_lst, "m_backup_lst");
            m_backup_lst.Name = "m_backup_lst";
            m_backup_lst.UseVisualStyleBackColor = true;
            m_backup_lst.CheckedChanged += OnChangeOption;
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // m_browse_source
            // 
            resources.ApplyResources(m_browse_source, "m_browse_source");
            m_browse_source.Name = "m_browse_source";
            m_browse_source.UseVisualStyleBackColor = true;
            m_browse_source.Click += OnBrowse;
            // 
            // m_source_dir
            // 
            resources.ApplyResources(m_source_dir, "m_source_dir");
            m_source_dir.Name = "m_source_dir";
            m_source_dir.TextChanged += OnSelChange;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // m_description
            // 
            resources.ApplyResources(m_description, "m_description");
            m_description.Name = "m_description";
            m_description.TextChanged += OnDescriptionChange;
            // 
            // m_label_description
            // 
            resources.ApplyResources(m_label_description, "m_label_description");
            m_label_description.Name = "m_label_description";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            label1.Name = "label1";
            // 
            // m_name
            // 
            resources.ApplyResources(m_name, "m_name");
            m_name.Name = "m_name";
            m_name.TextChanged += OnDescriptionChange;
            // 
            // m_icon
            // 
            resources.ApplyResources(m_icon, "m_icon");
            m_icon.Name = "m_icon";
            m_icon.TabStop = false;
            // 
            // tabPage1
            // 
            resources.ApplyResources(tabPage1, "tabPage1");
            tabPage1.Controls.Add(tableLayoutPanel2);
            tabPage1.Name = "tabPage1";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(m_filter_list, 0, 2);
            tableLayoutPanel2.Controls.Add(m_filter_toolbar, 0, 1);
            tableLayoutPanel2.Controls.Add(panel1, 0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // m_filter_list
            // 
            resources.ApplyResources(m_filter_list, "m_filter_list");
            m_filter_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { m_col_1, m_col_2, m_col_3 });
            m_filter_list.FullRowSelect = true;
            m_filter_list.Name = "m_filter_list";
            m_filter_list.UseCompatibleStateImageBehavior = false;
            m_filter_list.View = System.Windows.Forms.View.Details;
            m_filter_list.SelectedIndexChanged += OnSelectedFilterChange;
            m_filter_list.DoubleClick += OnCriterionDblClick;
            // 
            // m_col_1
            // 
            resources.ApplyResources(m_col_1, "m_col_1");
            // 
            // m_col_2
            // 
            resources.ApplyResources(m_col_2, "m_col_2");
            // 
            // m_col_3
            // 
            resources.ApplyResources(m_col_3, "m_col_3");
            // 
            // m_filter_toolbar
            // 
            resources.ApplyResources(m_filter_toolbar, "m_filter_toolbar");
            m_filter_toolbar.BackColor = System.Drawing.SystemColors.Window;
            m_filter_toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            m_filter_toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { m_add_filter, m_edit_filter, m_remove_filter, toolStripSeparator1, m_create_destination, m_transfer });
            m_filter_toolbar.Name = "m_filter_toolbar";
            m_filter_toolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // m_add_filter
            // 
            resources.ApplyResources(m_add_filter, "m_add_filter");
            m_add_filter.Name = "m_add_filter";
            m_add_filter.Click += OnAddFilterCriterion;
            // 
            // m_edit_filter
            // 
            resources.ApplyResources(m_edit_filter, "m_edit_filter");
            m_edit_filter.Name = "m_edit_filter";
            m_edit_filter.Click += OnEditFilterCriterion;
            // 
            // m_remove_filter
            // 
            m_remove_filter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(m_remove_filter, "m_remove_filter");
            m_remove_filter.Name = "m_remove_filter";
            m_remove_filter.Click += OnDeleteFilterCriterion;
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(toolStripSeparator1, "toolStripSeparator1");
            toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // m_create_destination
            // 
            resources.ApplyResources(m_create_destination, "m_create_destination");
            m_create_destination.Image = Properties.Resources.newtxt;
            m_create_destination.Name = "m_create_destination";
            m_create_destination.Click += OnCreateDestinationFiles;
            // 
            // m_transfer
            // 
            resources.ApplyResources(m_transfer, "m_transfer");
            m_transfer.Image = Properties.Resources.copytxt;
            m_transfer.Name = "m_transfer";
            m_transfer.Click += OnTransferDestinationFiles;
            // 
            // panel1
            // 
            resources.ApplyResources(panel1, "panel1");
            panel1.Controls.Add(label4);
            panel1.Name = "panel1";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // m_tab_page_2
            // 
            resources.ApplyResources(m_tab_page_2, "m_tab_page_2");
            m_tab_page_2.Controls.Add(tableLayoutPanel1);
            m_tab_page_2.Name = "m_tab_page_2";
            m_tab_page_2.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(m_schedule_list, 0, 2);
            tableLayoutPanel1.Controls.Add(m_schedule_toolbar, 0, 1);
            tableLayoutPanel1.Controls.Add(m_panel, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_schedule_list
            // 
            resources.ApplyResources(m_schedule_list, "m_schedule_list");
            m_schedule_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { m_col_name, m_col_information });
            m_schedule_list.FullRowSelect = true;
            m_schedule_list.Name = "m_schedule_list";
            m_schedule_list.UseCompatibleStateImageBehavior = false;
            m_schedule_list.View = System.Windows.Forms.View.Details;
            m_schedule_list.ColumnClick += OnColumnClick;
            m_schedule_list.ItemMouseHover += OnListItemMouseHover;
            m_schedule_list.MouseHover += OnMouseHover;
            m_schedule_list.MouseLeave += OnMouseLeave;
            // 
            // m_col_name
            // 
            resources.ApplyResources(m_col_name, "m_col_name");
            // 
            // m_col_information
            // 
            resources.ApplyResources(m_col_information, "m_col_information");
            // 
            // m_schedule_toolbar
            // 
            resources.ApplyResources(m_schedule_toolbar, "m_schedule_toolbar");
            m_schedule_toolbar.BackColor = System.Drawing.SystemColors.Window;
            m_schedule_toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            m_schedule_toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { m_add_schedule, m_remove_schedule });
            m_schedule_toolbar.Name = "m_schedule_toolbar";
            m_schedule_toolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // m_add_schedule
            // 
            resources.ApplyResources(m_add_schedule, "m_add_schedule");
            m_add_schedule.Name = "m_add_schedule";
            m_add_schedule.Click += OnAddSchdedule;
            // 
            // m_remove_schedule
            // 
            m_remove_schedule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(m_remove_schedule, "m_remove_schedule");
            m_remove_schedule.Name = "m_remove_schedule";
            m_remove_schedule.Click += OnRemoveSchedule;
            // 
            // m_panel
            // 
            resources.ApplyResources(m_panel, "m_panel");
            m_panel.Controls.Add(m_headline);
            m_panel.Name = "m_panel";
            // 
            // m_headline
            // 
            resources.ApplyResources(m_headline, "m_headline");
            m_headline.Name = "m_headline";
            // 
            // m_ok
            // 
            resources.ApplyResources(m_ok, "m_ok");
            m_ok.Name = "m_ok";
            m_ok.UseVisualStyleBackColor = true;
            m_ok.Click += OnOK;
            // 
            // m_cancel
            // 
            resources.ApplyResources(m_cancel, "m_cancel");
            m_cancel.Name = "m_cancel";
            m_cancel.UseVisualStyleBackColor = true;
            m_cancel.Click += OnCancel;
            // 
            // m_apply
            // 
            resources.ApplyResources(m_apply, "m_apply");
            m_apply.Name = "m_apply";
            m_apply.UseVisualStyleBackColor = true;
            m_apply.Click += OnApply;
            // 
            // TXTListConfiguration
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(m_tab);
            Controls.Add(m_ok);
            Controls.Add(m_cancel);
            Controls.Add(m_apply);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "TXTListConfiguration";
            m_tab.ResumeLayout(false);
            m_tab_page_1.ResumeLayout(false);
            m_tab_page_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_icon).EndInit();
            tabPage1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            m_filter_toolbar.ResumeLayout(false);
            m_filter_toolbar.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            m_tab_page_2.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            m_schedule_toolbar.ResumeLayout(false);
            m_schedule_toolbar.PerformLayout();
            m_panel.ResumeLayout(false);
            m_panel.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl m_tab;
        private System.Windows.Forms.TabPage m_tab_page_1;
        private System.Windows.Forms.TextBox m_description;
        private System.Windows.Forms.Label m_label_description;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox m_name;
        private System.Windows.Forms.PictureBox m_icon;
        private System.Windows.Forms.TabPage m_tab_page_2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListView m_schedule_list;
        private System.Windows.Forms.ColumnHeader m_col_name;
        private System.Windows.Forms.ColumnHeader m_col_information;
        private System.Windows.Forms.ToolStrip m_schedule_toolbar;
        private System.Windows.Forms.ToolStripButton m_add_schedule;
        private System.Windows.Forms.ToolStripButton m_remove_schedule;
        private System.Windows.Forms.Panel m_panel;
        private System.Windows.Forms.Label m_headline;
        private System.Windows.Forms.Button m_ok;
        private System.Windows.Forms.Button m_cancel;
        private System.Windows.Forms.Button m_apply;
        private System.Windows.Forms.Button m_browse_source;
        private System.Windows.Forms.TextBox m_source_dir;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button m_browse_backup;
        private System.Windows.Forms.TextBox m_lst_dir;
        private System.Windows.Forms.CheckBox m_backup_lst;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button m_open_dest_dir;
        private System.Windows.Forms.Button m_open_backup_dir;
        private System.Windows.Forms.Button m_open_source_dir;
        private System.Windows.Forms.Button m_browse_destination;
        private System.Windows.Forms.CheckBox m_delete_lst;
        private System.Windows.Forms.CheckBox m_delete_after_transfer;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.ListView m_filter_list;
        private System.Windows.Forms.ColumnHeader m_col_1;
        private System.Windows.Forms.ColumnHeader m_col_2;
        private System.Windows.Forms.ToolStrip m_filter_toolbar;
        private System.Windows.Forms.ToolStripButton m_add_filter;
        private System.Windows.Forms.ToolStripButton m_remove_filter;
        private System.Windows.Forms.ToolStripButton m_edit_filter;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox m_enable_log;
        private System.Windows.Forms.Button m_open_log_dir;
        private System.Windows.Forms.Button m_browse_log;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_create_destination;
        private System.Windows.Forms.ToolStripButton m_transfer;
        private System.Windows.Forms.ColumnHeader m_col_3;
        private System.Windows.Forms.TextBox m_logfile_dir;
        private System.Windows.Forms.TextBox m_destination_dir;
        private System.Windows.Forms.CheckBox m_add_to_existing;
    }
}
