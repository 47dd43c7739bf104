namespace BrareMex.DirectoryService.Configuration.MSAD
{
    partial class ADListConfiguration
    {

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ADListConfiguration));
            this.m_tab = new System.Windows.Forms.TabControl();
            this.m_tab_page_1 = new System.Windows.Forms.TabPage();
            this.m_ssl = new System.Windows.Forms.CheckBox();
            this.m_signed = new System.Windows.Forms.CheckBox();
            this.m_sealed = new System.Windows.Forms.CheckBox();
            this.m_label_security = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.m_auth_panel = new System.Windows.Forms.Panel();
            this.m_cred_1 = new System.Windows.Forms.RadioButton();
            this.m_username = new System.Windows.Forms.TextBox();
            this.m_browse_username = new System.Windows.Forms.Button();
            this.m_label_username = new System.Windows.Forms.Label();
            this.m_cred_2 = new System.Windows.Forms.RadioButton();
            this.m_password = new System.Windows.Forms.TextBox();
            this.m_label_password = new System.Windows.Forms.Label();
            this.m_dc_panel = new System.Windows.Forms.Panel();
            this.m_dc_2 = new System.Windows.Forms.RadioButton();
            this.m_dc_1 = new System.Windows.Forms.RadioButton();
            this.m_dc = new System.Windows.Forms.TextBox();
            this.m_browse_dc = new System.Windows.Forms.Button();
            this.m_label_dc_fqdn = new System.Windows.Forms.Label();
            this.m_use_gc = new System.Windows.Forms.CheckBox();
            this.m_label_gc = new System.Windows.Forms.Label();
            this.m_label_auth = new System.Windows.Forms.Label();
            this.m_label_dc = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.m_description = new System.Windows.Forms.TextBox();
            this.m_label_description = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_name = new System.Windows.Forms.TextBox();
            this.m_icon = new System.Windows.Forms.PictureBox();
            this.m_tab_page_2 = new System.Windows.Forms.TabPage();
            this.m_rename_log_overflow = new System.Windows.Forms.CheckBox();
            this.m_label_mb = new System.Windows.Forms.Label();
            this.m_max_log_size = new System.Windows.Forms.NumericUpDown();
            this.m_max_log_enable = new System.Windows.Forms.CheckBox();
            this.m_open_src_dir = new System.Windows.Forms.Button();
            this.m_browse_root = new System.Windows.Forms.Button();
            this.m_source_root = new System.Windows.Forms.TextBox();
            this.m_label_root = new System.Windows.Forms.Label();
            this.m_label = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.m_icon_2 = new System.Windows.Forms.PictureBox();
            this.m_add_to_existing = new System.Windows.Forms.CheckBox();
            this.m_logfile_dir = new System.Windows.Forms.TextBox();
            this.m_destination_dir = new System.Windows.Forms.TextBox();
            this.m_enable_log = new System.Windows.Forms.CheckBox();
            this.m_open_log_dir = new System.Windows.Forms.Button();
            this.m_browse_log = new System.Windows.Forms.Button();
            this.m_open_dest_dir = new System.Windows.Forms.Button();
            this.m_open_backup_dir = new System.Windows.Forms.Button();
            this.m_browse_destination = new System.Windows.Forms.Button();
            this.m_delete_lst = new System.Windows.Forms.CheckBox();
            this.m_delete_after_transfer = new System.Windows.Forms.CheckBox();
            this.m_browse_backup = new System.Windows.Forms.Button();
            this.m_lst_dir = new System.Windows.Forms.TextBox();
            this.m_backup_lst = new System.Windows.Forms.CheckBox();
            this.m_label_destination = new System.Windows.Forms.Label();
            this.m_tab_page_3 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.m_filter_list = new System.Windows.Forms.ListView();
            this.m_col_1 = new System.Windows.Forms.ColumnHeader();
            this.m_col_2 = new System.Windows.Forms.ColumnHeader();
            this.m_col_3 = new System.Windows.Forms.ColumnHeader();
            this.m_filter_toolbar = new System.Windows.Forms.ToolStrip();
            this.m_add_filter = new System.Windows.Forms.ToolStripButton();
            this.m_edit_filter = new System.Windows.Forms.ToolStripButton();
            this.m_remove_filter = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_create_destination = new System.Windows.Forms.ToolStripButton();
            this.m_transfer = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.m_tab_page_4 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_schedule_list = new System.Windows.Forms.ListView();
            this.m_col_name = new System.Windows.Forms.ColumnHeader();
            this.m_col_information = new System.Windows.Forms.ColumnHeader();
            this.m_schedule_toolbar = new System.Windows.Forms.ToolStrip();
            this.m_add_schedule = new System.Windows.Forms.ToolStripButton();
            this.m_remove_schedule = new System.Windows.Forms.ToolStripButton();
            this.m_panel = new System.Windows.Forms.Panel();
            this.m_headline = new System.Windows.Forms.Label();
            this.m_ok = new System.Windows.Forms.Button();
            this.m_cancel = new System.Windows.Forms.Button();
            this.m_apply = new System.Windows.Forms.Button();
            this.m_tab.SuspendLayout();
            this.m_tab_page_1.SuspendLayout();
            this.m_auth_panel.SuspendLayout();
            this.m_dc_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_icon)).BeginInit();
            this.m_tab_page_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_max_log_size)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_icon_2)).BeginInit();
            this.m_tab_page_3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.m_filter_toolbar.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_tab_page_4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_schedule_toolbar.SuspendLayout();
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tab
            // 
            this.m_tab.Controls.Add(this.m_tab_page_1);
            this.m_tab.Controls.Add(this.m_tab_page_2);
            this.m_tab.Controls.Add(this.m_tab_page_3);
            this.m_tab.Controls.Add(this.m_tab_page_4);
            resources.ApplyResources(this.m_tab, "m_tab");
            this.m_tab.Name = "m_tab";
            this.m_tab.SelectedIndex = 0;
            // 
            // m_tab_page_1
            // 
            this.m_tab_page_1.Controls.Add(this.m_ssl);
            this.m_tab_page_1.Controls.Add(this.m_signed);
            this.m_tab_page_1.Controls.Add(this.m_sealed);
            this.m_tab_page_1.Controls.Add(this.m_label_security);
            this.m_tab_page_1.Controls.Add(this.label12);
            this.m_tab_page_1.Controls.Add(this.m_auth_panel);
            this.m_tab_page_1.Controls.Add(this.m_dc_panel);
            this.m_tab_page_1.Controls.Add(this.m_use_gc);
            this.m_tab_page_1.Controls.Add(this.m_label_gc);
            this.m_tab_page_1.Controls.Add(this.m_label_auth);
            this.m_tab_page_1.Controls.Add(this.m_label_dc);
            this.m_tab_page_1.Controls.Add(this.label6);
            this.m_tab_page_1.Controls.Add(this.m_description);
            this.m_tab_page_1.Controls.Add(this.m_label_description);
            this.m_tab_page_1.Controls.Add(this.label1);
            this.m_tab_page_1.Controls.Add(this.m_name);
            this.m_tab_page_1.Controls.Add(this.m_icon);
            resources.ApplyResources(this.m_tab_page_1, "m_tab_page_1");
            this.m_tab_page_1.Name = "m_tab_page_1";
            this.m_tab_page_1.UseVisualStyleBackColor = true;
            // 
            // m_ssl
            // 
            resources.ApplyResources(this.m_ssl, "m_ssl");
            this.m_ssl.Name = "m_ssl";
            this.m_ssl.UseVisualStyleBackColor = true;
            this.m_ssl.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_signed
            // 
            resources.ApplyResources(this.m_signed, "m_signed");
            this.m_signed.Name = "m_signed";
            this.m_signed.UseVisualStyleBackColor = true;
            this.m_signed.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_sealed
            // 
            resources.ApplyResources(this.m_sealed, "m_sealed");
            this.m_sealed.Name = "m_sealed";
            this.m_sealed.UseVisualStyleBackColor = true;
            this.m_sealed.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_label_security
            // 
            resources.ApplyResources(this.m_label_security, "m_label_security");
            this.m_label_security.Name = "m_label_security";
            // 
            // label12
            // 
            this.label12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // m_auth_panel
            // 
            this.m_auth_panel.Controls.Add(this.m_cred_1);
            this.m_auth_panel.Controls.Add(this.m_username);
            this.m_auth_panel.Controls.Add(this.m_browse_username);
            this.m_auth_panel.Controls.Add(this.m_label_username);
            this.m_auth_panel.Controls.Add(this.m_cred_2);
            this.m_auth_panel.Controls.Add(this.m_password);
            this.m_auth_panel.Controls.Add(this.m_label_password);
            resources.ApplyResources(this.m_auth_panel, "m_auth_panel");
            this.m_auth_panel.Name = "m_auth_panel";
            // 
            // m_cred_1
            // 
            resources.ApplyResources(this.m_cred_1, "m_cred_1");
            this.m_cred_1.Name = "m_cred_1";
            this.m_cred_1.TabStop = true;
            this.m_cred_1.UseVisualStyleBackColor = true;
            this.m_cred_1.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_username
            // 
            resources.ApplyResources(this.m_username, "m_username");
            this.m_username.Name = "m_username";
            this.m_username.TextChanged += new System.EventHandler(this.OnChangeUsername);
            // 
            // m_browse_username
            // 
            resources.ApplyResources(this.m_browse_username, "m_browse_username");
            this.m_browse_username.Name = "m_browse_username";
            this.m_browse_username.UseVisualStyleBackColor = true;
            this.m_browse_username.Click += new System.EventHandler(this.OnBrowse);
            // 
            // m_label_username
            // 
            resources.ApplyResources(this.m_label_username, "m_label_username");
            this.m_label_username.Name = "m_label_username";
            // 
            // m_cred_2
            // 
            resources.ApplyResources(this.m_cred_2, "m_cred_2");
            this.m_cred_2.Name = "m_cred_2";
            this.m_cred_2.TabStop = true;
            this.m_cred_2.UseVisualStyleBackColor = true;
            this.m_cred_2.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_password
            // 
            resources.ApplyResources(this.m_password, "m_password");
            this.m_password.Name = "m_password";
            this.m_password.UseSystemPasswordChar = true;
            this.m_password.Enter += new System.EventHandler(this.OnEnterPassword);
            this.m_password.Leave += new System.EventHandler(this.OnLeavePassword);
            // 
            // m_label_password
            // 
            resources.ApplyResources(this.m_label_password, "m_label_password");
            this.m_label_password.Name = "m_label_password";
            // 
            // m_dc_panel
            // 
            this.m_dc_panel.Controls.Add(this.m_dc_2);
            this.m_dc_panel.Controls.Add(this.m_dc_1);
            this.m_dc_panel.Controls.Add(this.m_dc);
            this.m_dc_panel.Controls.Add(this.m_browse_dc);
            this.m_dc_panel.Controls.Add(this.m_label_dc_fqdn);
            resources.ApplyResources(this.m_dc_panel, "m_dc_panel");
            this.m_dc_panel.Name = "m_dc_panel";
            // 
            // m_dc_2
            // 
            resources.ApplyResources(this.m_dc_2, "m_dc_2");
            this.m_dc_2.Name = "m_dc_2";
            this.m_dc_2.TabStop = true;
            this.m_dc_2.UseVisualStyleBackColor = true;
            this.m_dc_2.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_dc_1
            // 
            resources.ApplyResources(this.m_dc_1, "m_dc_1");
            this.m_dc_1.Name = "m_dc_1";
            this.m_dc_1.TabStop = true;
            this.m_dc_1.UseVisualStyleBackColor = true;
            this.m_dc_1.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_dc
            // 
            resources.ApplyResources(this.m_dc, "m_dc");
            this.m_dc.Name = "m_dc";
            this.m_dc.TextChanged += new System.EventHandler(this.OnChangeDC);
            // 
            // m_browse_dc
            // 
            resources.ApplyResources(this.m_browse_dc, "m_browse_dc");
            this.m_browse_dc.Name = "m_browse_dc";
            this.m_browse_dc.UseVisualStyleBackColor = true;
            this.m_browse_dc.Click += new System.EventHandler(this.OnBrowseDC);
            // 
            // m_label_dc_fqdn
            // 
            resources.ApplyResources(this.m_label_dc_fqdn, "m_label_dc_fqdn");
            this.m_label_dc_fqdn.Name = "m_label_dc_fqdn";
            // 
            // m_use_gc
            // 
            resources.ApplyResources(this.m_use_gc, "m_use_gc");
            this.m_use_gc.Name = "m_use_gc";
            this.m_use_gc.UseVisualStyleBackColor = true;
            this.m_use_gc.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_label_gc
            // 
            resources.ApplyResources(this.m_label_gc, "m_label_gc");
            this.m_label_gc.Name = "m_label_gc";
            // 
            // m_label_auth
            // 
            resources.ApplyResources(this.m_label_auth, "m_label_auth");
            this.m_label_auth.Name = "m_label_auth";
            // 
            // m_label_dc
            // 
            resources.ApplyResources(this.m_label_dc, "m_label_dc");
            this.m_label_dc.Name = "m_label_dc";
            // 
            // label6
            // 
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // m_description
            // 
            resources.ApplyResources(this.m_description, "m_description");
            this.m_description.Name = "m_description";
            this.m_description.TextChanged += new System.EventHandler(this.OnDescriptionChange);
            // 
            // m_label_description
            // 
            resources.ApplyResources(this.m_label_description, "m_label_description");
            this.m_label_description.Name = "m_label_description";
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // m_name
            // 
            resources.ApplyResources(this.m_name, "m_name");
            this.m_name.Name = "m_name";
            this.m_name.TextChanged += new System.EventHandler(this.OnDescriptionChange);
            // 
            // m_icon
            // 
            this.m_icon.Image = global::BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.icon;
            resources.ApplyResources(this.m_icon, "m_icon");
            this.m_icon.Name = "m_icon";
            this.m_icon.TabStop = false;
            // 
            // m_tab_page_2
            // 
            this.m_tab_page_2.Controls.Add(this.m_rename_log_overflow);
            this.m_tab_page_2.Controls.Add(this.m_label_mb);
            this.m_tab_page_2.Controls.Add(this.m_max_log_size);
            this.m_tab_page_2.Controls.Add(this.m_max_log_enable);
            this.m_tab_page_2.Controls.Add(this.m_open_src_dir);
            this.m_tab_page_2.Controls.Add(this.m_browse_root);
            this.m_tab_page_2.Controls.Add(this.m_source_root);
            this.m_tab_page_2.Controls.Add(this.m_label_root);
            this.m_tab_page_2.Controls.Add(this.m_label);
            this.m_tab_page_2.Controls.Add(this.label14);
            this.m_tab_page_2.Controls.Add(this.m_icon_2);
            this.m_tab_page_2.Controls.Add(this.m_add_to_existing);
            this.m_tab_page_2.Controls.Add(this.m_logfile_dir);
            this.m_tab_page_2.Controls.Add(this.m_destination_dir);
            this.m_tab_page_2.Controls.Add(this.m_enable_log);
            this.m_tab_page_2.Controls.Add(this.m_open_log_dir);
            this.m_tab_page_2.Controls.Add(this.m_browse_log);
            this.m_tab_page_2.Controls.Add(this.m_open_dest_dir);
            this.m_tab_page_2.Controls.Add(this.m_open_backup_dir);
            this.m_tab_page_2.Controls.Add(this.m_browse_destination);
            this.m_tab_page_2.Controls.Add(this.m_delete_lst);
            this.m_tab_page_2.Controls.Add(this.m_delete_after_transfer);
            this.m_tab_page_2.Controls.Add(this.m_browse_backup);
            this.m_tab_page_2.Controls.Add(this.m_lst_dir);
            this.m_tab_page_2.Controls.Add(this.m_backup_lst);
            this.m_tab_page_2.Controls.Add(this.m_label_destination);
            resources.ApplyResources(this.m_tab_page_2, "m_tab_page_2");
            this.m_tab_page_2.Name = "m_tab_page_2";
            this.m_tab_page_2.UseVisualStyleBackColor = true;
            // 
            // m_rename_log_overflow
            // 
            resources.ApplyResources(this.m_rename_log_overflow, "m_rename_log_overflow");
            this.m_rename_log_overflow.Name = "m_rename_log_overflow";
            this.m_rename_log_overflow.UseVisualStyleBackColor = true;
            this.m_rename_log_overflow.CheckedChanged += new System.EventHandler(this.OnRenameLogfile);
            // 
            // m_label_mb
            // 
            resources.ApplyResources(this.m_label_mb, "m_label_mb");
            this.m_label_mb.Name = "m_label_mb";
            // 
            // m_max_log_size
            // 
            resources.ApplyResources(this.m_max_log_size, "m_max_log_size");
            this.m_max_log_size.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_max_log_size.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_max_log_size.Name = "m_max_log_size";
            this.m_max_log_size.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_max_log_size.ValueChanged += new System.EventHandler(this.MaxLogSizeChanged);
            // 
            // m_max_log_enable
            // 
            resources.ApplyResources(this.m_max_log_enable, "m_max_log_enable");
            this.m_max_log_enable.Name = "m_max_log_enable";
            this.m_max_log_enable.UseVisualStyleBackColor = true;
            this.m_max_log_enable.CheckedChanged += new System.EventHandler(this.EnableMaxLog);
            // 
            // m_open_src_dir
            // 
            resources.ApplyResources(this.m_open_src_dir, "m_open_src_dir");
            this.m_open_src_dir.Name = "m_open_src_dir";
            this.m_open_src_dir.UseVisualStyleBackColor = true;
            // 
            // m_browse_root
            // 
            resources.ApplyResources(this.m_browse_root, "m_browse_root");
            this.m_browse_root.Name = "m_browse_root";
            this.m_browse_root.UseVisualStyleBackColor = true;
            this.m_browse_root.Click += new System.EventHandler(this.OnBrowse);
            // 
            // m_source_root
            // 
            resources.ApplyResources(this.m_source_root, "m_source_root");
            this.m_source_root.Name = "m_source_root";
            this.m_source_root.TextChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_label_root
            // 
            resources.ApplyResources(this.m_label_root, "m_label_root");
            this.m_label_root.Name = "m_label_root";
            // 
            // m_label
            // 
            resources.ApplyResources(this.m_label, "m_label");
            this.m_label.Name = "m_label";
            // 
            // label14
            // 
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // m_icon_2
            // 
            this.m_icon_2.Image = global::BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.icon;
            resources.ApplyResources(this.m_icon_2, "m_icon_2");
            this.m_icon_2.Name = "m_icon_2";
            this.m_icon_2.TabStop = false;
            // 
            // m_add_to_existing
            // 
            resources.ApplyResources(this.m_add_to_existing, "m_add_to_existing");
            this.m_add_to_existing.Name = "m_add_to_existing";
            this.m_add_to_existing.UseVisualStyleBackColor = true;
            this.m_add_to_existing.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_logfile_dir
            // 
            resources.ApplyResources(this.m_logfile_dir, "m_logfile_dir");
            this.m_logfile_dir.Name = "m_logfile_dir";
            this.m_logfile_dir.TextChanged += new System.EventHandler(this.OnSelChange);
            // 
            // m_destination_dir
            // 
            resources.ApplyResources(this.m_destination_dir, "m_destination_dir");
            this.m_destination_dir.Name = "m_destination_dir";
            this.m_destination_dir.TextChanged += new System.EventHandler(this.OnSelChange);
            // 
            // m_enable_log
            // 
            resources.ApplyResources(this.m_enable_log, "m_enable_log");
            this.m_enable_log.Name = "m_enable_log";
            this.m_enable_log.UseVisualStyleBackColor = true;
            this.m_enable_log.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_open_log_dir
            // 
            resources.ApplyResources(this.m_open_log_dir, "m_open_log_dir");
            this.m_open_log_dir.Name = "m_open_log_dir";
            this.m_open_log_dir.UseVisualStyleBackColor = true;
            this.m_open_log_dir.Click += new System.EventHandler(this.OnOpenDir);
            // 
            // m_browse_log
            // 
            resources.ApplyResources(this.m_browse_log, "m_browse_log");
            this.m_browse_log.Name = "m_browse_log";
            this.m_browse_log.UseVisualStyleBackColor = true;
            this.m_browse_log.Click += new System.EventHandler(this.OnBrowse);
            // 
            // m_open_dest_dir
            // 
            resources.ApplyResources(this.m_open_dest_dir, "m_open_dest_dir");
            this.m_open_dest_dir.Name = "m_open_dest_dir";
            this.m_open_dest_dir.UseVisualStyleBackColor = true;
            this.m_open_dest_dir.Click += new System.EventHandler(this.OnOpenDir);
            // 
            // m_open_backup_dir
            // 
            resources.ApplyResources(this.m_open_backup_dir, "m_open_backup_dir");
            this.m_open_backup_dir.Name = "m_open_backup_dir";
            this.m_open_backup_dir.UseVisualStyleBackColor = true;
            this.m_open_backup_dir.Click += new System.EventHandler(this.OnOpenDir);
            // 
            // m_browse_destination
            // 
            resources.ApplyResources(this.m_browse_destination, "m_browse_destination");
            this.m_browse_destination.Name = "m_browse_destination";
            this.m_browse_destination.UseVisualStyleBackColor = true;
            this.m_browse_destination.Click += new System.EventHandler(this.OnBrowse);
            // 
            // m_delete_lst
            // 
            resources.ApplyResources(this.m_delete_lst, "m_delete_lst");
            this.m_delete_lst.Name = "m_delete_lst";
            this.m_delete_lst.UseVisualStyleBackColor = true;
            this.m_delete_lst.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_delete_after_transfer
            // 
            resources.ApplyResources(this.m_delete_after_transfer, "m_delete_after_transfer");
            this.m_delete_after_transfer.Name = "m_delete_after_transfer";
            this.m_delete_after_transfer.UseVisualStyleBackColor = true;
            this.m_delete_after_transfer.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_browse_backup
            // 
            resources.ApplyResources(this.m_browse_backup, "m_browse_backup");
            this.m_browse_backup.Name = "m_browse_backup";
            this.m_browse_backup.UseVisualStyleBackColor = true;
            this.m_browse_backup.Click += new System.EventHandler(this.OnBrowse);
            // 
            // m_lst_dir
            // 
            resources.ApplyResources(this.m_lst_dir, "m_lst_dir");
            this.m_lst_dir.Name = "m_lst_dir";
            this.m_lst_dir.TextChanged += new System.EventHandler(this.OnSelChange);
            // 
            // m_backup_lst
            // 
            resources.ApplyResources(this.m_backup_lst, "m_backup_lst");
            this.m_backup_lst.Name = "m_backup_lst";
            this.m_backup_lst.UseVisualStyleBackColor = true;
            this.m_backup_lst.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_label_destination
            // 
            resources.ApplyResources(this.m_label_destination, "m_label_destination");
            this.m_label_destination.Name = "m_label_destination";
            // 
            // m_tab_page_3
            // 
            this.m_tab_page_3.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.m_tab_page_3, "m_tab_page_3");
            this.m_tab_page_3.Name = "m_tab_page_3";
            this.m_tab_page_3.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.m_filter_list, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.m_filter_toolbar, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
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
            // m_filter_toolbar
            // 
            this.m_filter_toolbar.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.m_filter_toolbar, "m_filter_toolbar");
            this.m_filter_toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_filter_toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_add_filter,
            this.m_edit_filter,
            this.m_remove_filter,
            this.toolStripSeparator1,
            this.m_create_destination,
            this.m_transfer});
            this.m_filter_toolbar.Name = "m_filter_toolbar";
            this.m_filter_toolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // m_add_filter
            // 
            resources.ApplyResources(this.m_add_filter, "m_add_filter");
            this.m_add_filter.Name = "m_add_filter";
            this.m_add_filter.Click += new System.EventHandler(this.OnAddFilterCriterion);
            // 
            // m_edit_filter
            // 
            resources.ApplyResources(this.m_edit_filter, "m_edit_filter");
            this.m_edit_filter.Name = "m_edit_filter";
            this.m_edit_filter.Click += new System.EventHandler(this.OnEditFilterCriterion);
            // 
            // m_remove_filter
            // 
            this.m_remove_filter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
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
            resources.ApplyResources(this.m_create_destination, "m_create_destination");
            this.m_create_destination.Name = "m_create_destination";
            this.m_create_destination.Click += new System.EventHandler(this.OnCreateDestinationFiles);
            // 
            // m_transfer
            // 
            this.m_transfer.Image = global::BrareMex.DirectoryService.Configuration.MSAD.Properties.Resources.copymsad;
            resources.ApplyResources(this.m_transfer, "m_transfer");
            this.m_transfer.Name = "m_transfer";
            this.m_transfer.Click += new System.EventHandler(this.OnTransferDestinationFiles);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label4);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // m_tab_page_4
            // 
            this.m_tab_page_4.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.m_tab_page_4, "m_tab_page_4");
            this.m_tab_page_4.Name = "m_tab_page_4";
            this.m_tab_page_4.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_schedule_list, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_schedule_toolbar, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_panel, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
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
            this.m_schedule_list.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.OnListItemMouseHover);
            // 
            // m_col_name
            // 
            resources.ApplyResources(this.m_col_name, "m_col_name");
            // 
            // m_col_information
            // 
            resources.ApplyResources(this.m_col_information, "m_col_information");
            // 
            // m_schedule_toolbar
            // 
            this.m_schedule_toolbar.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.m_schedule_toolbar, "m_schedule_toolbar");
            this.m_schedule_toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_schedule_toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_add_schedule,
            this.m_remove_schedule});
            this.m_schedule_toolbar.Name = "m_schedule_toolbar";
            this.m_schedule_toolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // m_add_schedule
            // 
            resources.ApplyResources(this.m_add_schedule, "m_add_schedule");
            this.m_add_schedule.Name = "m_add_schedule";
            this.m_add_schedule.Click += new System.EventHandler(this.OnAddSchdedule);
            // 
            // m_remove_schedule
            // 
            this.m_remove_schedule.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.m_remove_schedule, "m_remove_schedule");
            this.m_remove_schedule.Name = "m_remove_schedule";
            this.m_remove_schedule.Click += new System.EventHandler(this.OnRemoveSchedule);
            // 
            // m_panel
            // 
            this.m_panel.Controls.Add(this.m_headline);
            resources.ApplyResources(this.m_panel, "m_panel");
            this.m_panel.Name = "m_panel";
            // 
            // m_headline
            // 
            resources.ApplyResources(this.m_headline, "m_headline");
            this.m_headline.Name = "m_headline";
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
            // ADListConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tab);
            this.Controls.Add(this.m_ok);
            this.Controls.Add(this.m_cancel);
            this.Controls.Add(this.m_apply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ADListConfiguration";
            this.m_tab.ResumeLayout(false);
            this.m_tab_page_1.ResumeLayout(false);
            this.m_tab_page_1.PerformLayout();
            this.m_auth_panel.ResumeLayout(false);
            this.m_auth_panel.PerformLayout();
            this.m_dc_panel.ResumeLayout(false);
            this.m_dc_panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_icon)).EndInit();
            this.m_tab_page_2.ResumeLayout(false);
            this.m_tab_page_2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_max_log_size)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_icon_2)).EndInit();
            this.m_tab_page_3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.m_filter_toolbar.ResumeLayout(false);
            this.m_filter_toolbar.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.m_tab_page_4.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_schedule_toolbar.ResumeLayout(false);
            this.m_schedule_toolbar.PerformLayout();
            this.m_panel.ResumeLayout(false);
            this.m_panel.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TabControl m_tab;
    private System.Windows.Forms.TabPage m_tab_page_1;
    private System.Windows.Forms.TextBox m_description;
    private System.Windows.Forms.Label m_label_description;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox m_name;
    private System.Windows.Forms.PictureBox m_icon;
    private System.Windows.Forms.TabPage m_tab_page_4;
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
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.TabPage m_tab_page_3;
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
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton m_create_destination;
        private System.Windows.Forms.ToolStripButton m_transfer;
        private System.Windows.Forms.ColumnHeader m_col_3;
        private System.Windows.Forms.Label m_label_password;
        private System.Windows.Forms.TextBox m_password;
        private System.Windows.Forms.Label m_label_username;
        private System.Windows.Forms.Label m_label_dc_fqdn;
        private System.Windows.Forms.Button m_browse_username;
        private System.Windows.Forms.TextBox m_username;
        private System.Windows.Forms.Label m_label_auth;
        private System.Windows.Forms.Button m_browse_dc;
        private System.Windows.Forms.TextBox m_dc;
        private System.Windows.Forms.Label m_label_dc;
        private System.Windows.Forms.RadioButton m_dc_2;
        private System.Windows.Forms.RadioButton m_dc_1;
        private System.Windows.Forms.CheckBox m_use_gc;
        private System.Windows.Forms.Label m_label_gc;
        private System.Windows.Forms.RadioButton m_cred_2;
        private System.Windows.Forms.RadioButton m_cred_1;
        private System.Windows.Forms.TabPage m_tab_page_2;
        private System.Windows.Forms.CheckBox m_add_to_existing;
        private System.Windows.Forms.TextBox m_logfile_dir;
        private System.Windows.Forms.TextBox m_destination_dir;
        private System.Windows.Forms.CheckBox m_enable_log;
        private System.Windows.Forms.Button m_open_log_dir;
        private System.Windows.Forms.Button m_browse_log;
        private System.Windows.Forms.Button m_open_dest_dir;
        private System.Windows.Forms.Button m_open_backup_dir;
        private System.Windows.Forms.Button m_browse_destination;
        private System.Windows.Forms.CheckBox m_delete_lst;
        private System.Windows.Forms.CheckBox m_delete_after_transfer;
        private System.Windows.Forms.Button m_browse_backup;
        private System.Windows.Forms.TextBox m_lst_dir;
        private System.Windows.Forms.CheckBox m_backup_lst;
        private System.Windows.Forms.Label m_label_destination;
        private System.Windows.Forms.Panel m_dc_panel;
        private System.Windows.Forms.Panel m_auth_panel;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label m_label;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.PictureBox m_icon_2;
        private System.Windows.Forms.Button m_open_src_dir;
        private System.Windows.Forms.Button m_browse_root;
        private System.Windows.Forms.TextBox m_source_root;
        private System.Windows.Forms.Label m_label_root;
        private System.Windows.Forms.Label m_label_mb;
        private System.Windows.Forms.NumericUpDown m_max_log_size;
        private System.Windows.Forms.CheckBox m_max_log_enable;
        private System.Windows.Forms.CheckBox m_rename_log_overflow;
    private System.Windows.Forms.CheckBox m_ssl;
    private System.Windows.Forms.CheckBox m_signed;
    private System.Windows.Forms.CheckBox m_sealed;
    private System.Windows.Forms.Label m_label_security;

  }
}
