namespace BrareMex.DirectoryService.Configuration
{
    partial class ScheduleConfiguration
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleConfiguration));
            this.m_cancel = new System.Windows.Forms.Button();
            this.m_ok = new System.Windows.Forms.Button();
            this.m_tab = new System.Windows.Forms.TabControl();
            this.m_tab_page_1 = new System.Windows.Forms.TabPage();
            this.m_status = new System.Windows.Forms.Label();
            this.m_label_status = new System.Windows.Forms.Label();
            this.m_nexttime = new System.Windows.Forms.Label();
            this.m_lasttime = new System.Windows.Forms.Label();
            this.m_label_lasttime = new System.Windows.Forms.Label();
            this.m_label_nexttime = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_label_scheduler = new System.Windows.Forms.Label();
            this.m_description = new System.Windows.Forms.TextBox();
            this.m_label_description = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_name = new System.Windows.Forms.TextBox();
            this.m_icon = new System.Windows.Forms.PictureBox();
            this.m_minute = new System.Windows.Forms.DateTimePicker();
            this.m_hour = new System.Windows.Forms.DateTimePicker();
            this.m_day_time = new System.Windows.Forms.DateTimePicker();
            this.m_week_time = new System.Windows.Forms.DateTimePicker();
            this.m_week_weekday = new System.Windows.Forms.ComboBox();
            this.m_month_time = new System.Windows.Forms.DateTimePicker();
            this.m_month_day = new System.Windows.Forms.ComboBox();
            this.m_minute_intervall = new System.Windows.Forms.RadioButton();
            this.m_hourly = new System.Windows.Forms.RadioButton();
            this.m_dayly = new System.Windows.Forms.RadioButton();
            this.m_weekly = new System.Windows.Forms.RadioButton();
            this.m_monthly = new System.Windows.Forms.RadioButton();
            this.m_tab_page_2 = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_hardware_list = new System.Windows.Forms.ListView();
            this.m_col_name = new System.Windows.Forms.ColumnHeader();
            this.m_col_information = new System.Windows.Forms.ColumnHeader();
            this.m_toolbar = new System.Windows.Forms.ToolStrip();
            this.m_add_hardware = new System.Windows.Forms.ToolStripButton();
            this.m_remove_hardware = new System.Windows.Forms.ToolStripButton();
            this.m_panel = new System.Windows.Forms.Panel();
            this.m_headline = new System.Windows.Forms.Label();
            this.m_apply = new System.Windows.Forms.Button();
            this.m_tab.SuspendLayout();
            this.m_tab_page_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_icon)).BeginInit();
            this.m_tab_page_2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.m_toolbar.SuspendLayout();
            this.m_panel.SuspendLayout();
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
            // m_tab
            // 
            resources.ApplyResources(this.m_tab, "m_tab");
            this.m_tab.Controls.Add(this.m_tab_page_1);
            this.m_tab.Controls.Add(this.m_tab_page_2);
            this.m_tab.Name = "m_tab";
            this.m_tab.SelectedIndex = 0;
            // 
            // m_tab_page_1
            // 
            resources.ApplyResources(this.m_tab_page_1, "m_tab_page_1");
            this.m_tab_page_1.Controls.Add(this.m_status);
            this.m_tab_page_1.Controls.Add(this.m_label_status);
            this.m_tab_page_1.Controls.Add(this.m_nexttime);
            this.m_tab_page_1.Controls.Add(this.m_lasttime);
            this.m_tab_page_1.Controls.Add(this.m_label_lasttime);
            this.m_tab_page_1.Controls.Add(this.m_label_nexttime);
            this.m_tab_page_1.Controls.Add(this.label4);
            this.m_tab_page_1.Controls.Add(this.m_label_scheduler);
            this.m_tab_page_1.Controls.Add(this.m_description);
            this.m_tab_page_1.Controls.Add(this.m_label_description);
            this.m_tab_page_1.Controls.Add(this.label1);
            this.m_tab_page_1.Controls.Add(this.m_name);
            this.m_tab_page_1.Controls.Add(this.m_icon);
            this.m_tab_page_1.Controls.Add(this.m_minute);
            this.m_tab_page_1.Controls.Add(this.m_hour);
            this.m_tab_page_1.Controls.Add(this.m_day_time);
            this.m_tab_page_1.Controls.Add(this.m_week_time);
            this.m_tab_page_1.Controls.Add(this.m_week_weekday);
            this.m_tab_page_1.Controls.Add(this.m_month_time);
            this.m_tab_page_1.Controls.Add(this.m_month_day);
            this.m_tab_page_1.Controls.Add(this.m_minute_intervall);
            this.m_tab_page_1.Controls.Add(this.m_hourly);
            this.m_tab_page_1.Controls.Add(this.m_dayly);
            this.m_tab_page_1.Controls.Add(this.m_weekly);
            this.m_tab_page_1.Controls.Add(this.m_monthly);
            this.m_tab_page_1.Name = "m_tab_page_1";
            this.m_tab_page_1.UseVisualStyleBackColor = true;
            // 
            // m_status
            // 
            resources.ApplyResources(this.m_status, "m_status");
            this.m_status.Name = "m_status";
            // 
            // m_label_status
            // 
            resources.ApplyResources(this.m_label_status, "m_label_status");
            this.m_label_status.Name = "m_label_status";
            // 
            // m_nexttime
            // 
            resources.ApplyResources(this.m_nexttime, "m_nexttime");
            this.m_nexttime.Name = "m_nexttime";
            // 
            // m_lasttime
            // 
            resources.ApplyResources(this.m_lasttime, "m_lasttime");
            this.m_lasttime.Name = "m_lasttime";
            // 
            // m_label_lasttime
            // 
            resources.ApplyResources(this.m_label_lasttime, "m_label_lasttime");
            this.m_label_lasttime.Name = "m_label_lasttime";
            // 
            // m_label_nexttime
            // 
            resources.ApplyResources(this.m_label_nexttime, "m_label_nexttime");
            this.m_label_nexttime.Name = "m_label_nexttime";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Name = "label4";
            // 
            // m_label_scheduler
            // 
            resources.ApplyResources(this.m_label_scheduler, "m_label_scheduler");
            this.m_label_scheduler.Name = "m_label_scheduler";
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
            resources.ApplyResources(this.label1, "label1");
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Name = "label1";
            // 
            // m_name
            // 
            resources.ApplyResources(this.m_name, "m_name");
            this.m_name.Name = "m_name";
            this.m_name.TextChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_icon
            // 
            resources.ApplyResources(this.m_icon, "m_icon");
            this.m_icon.Name = "m_icon";
            this.m_icon.TabStop = false;
            // 
            // m_minute
            // 
            resources.ApplyResources(this.m_minute, "m_minute");
            this.m_minute.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_minute.Name = "m_minute";
            this.m_minute.ShowUpDown = true;
            this.m_minute.ValueChanged += new System.EventHandler(this.OnTimeValueChanged);
            // 
            // m_hour
            // 
            resources.ApplyResources(this.m_hour, "m_hour");
            this.m_hour.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_hour.Name = "m_hour";
            this.m_hour.ShowUpDown = true;
            this.m_hour.ValueChanged += new System.EventHandler(this.OnTimeValueChanged);
            // 
            // m_day_time
            // 
            resources.ApplyResources(this.m_day_time, "m_day_time");
            this.m_day_time.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_day_time.Name = "m_day_time";
            this.m_day_time.ShowUpDown = true;
            this.m_day_time.ValueChanged += new System.EventHandler(this.OnTimeValueChanged);
            // 
            // m_week_time
            // 
            resources.ApplyResources(this.m_week_time, "m_week_time");
            this.m_week_time.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_week_time.Name = "m_week_time";
            this.m_week_time.ShowUpDown = true;
            this.m_week_time.ValueChanged += new System.EventHandler(this.OnTimeValueChanged);
            // 
            // m_week_weekday
            // 
            resources.ApplyResources(this.m_week_weekday, "m_week_weekday");
            this.m_week_weekday.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_week_weekday.FormattingEnabled = true;
            this.m_week_weekday.Items.AddRange(new object[] {
            resources.GetString("m_week_weekday.Items"),
            resources.GetString("m_week_weekday.Items1")});
            this.m_week_weekday.Name = "m_week_weekday";
            this.m_week_weekday.SelectedIndexChanged += new System.EventHandler(this.OnWeekdaySelchange);
            this.m_week_weekday.SelectedValueChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_month_time
            // 
            resources.ApplyResources(this.m_month_time, "m_month_time");
            this.m_month_time.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_month_time.Name = "m_month_time";
            this.m_month_time.ShowUpDown = true;
            this.m_month_time.ValueChanged += new System.EventHandler(this.OnTimeValueChanged);
            // 
            // m_month_day
            // 
            resources.ApplyResources(this.m_month_day, "m_month_day");
            this.m_month_day.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_month_day.FormattingEnabled = true;
            this.m_month_day.Items.AddRange(new object[] {
            resources.GetString("m_month_day.Items"),
            resources.GetString("m_month_day.Items1")});
            this.m_month_day.Name = "m_month_day";
            this.m_month_day.SelectedIndexChanged += new System.EventHandler(this.OnWeekdaySelchange);
            this.m_month_day.SelectedValueChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_minute_intervall
            // 
            resources.ApplyResources(this.m_minute_intervall, "m_minute_intervall");
            this.m_minute_intervall.Name = "m_minute_intervall";
            this.m_minute_intervall.TabStop = true;
            this.m_minute_intervall.UseVisualStyleBackColor = true;
            this.m_minute_intervall.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_hourly
            // 
            resources.ApplyResources(this.m_hourly, "m_hourly");
            this.m_hourly.Name = "m_hourly";
            this.m_hourly.TabStop = true;
            this.m_hourly.UseVisualStyleBackColor = true;
            this.m_hourly.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_dayly
            // 
            resources.ApplyResources(this.m_dayly, "m_dayly");
            this.m_dayly.Name = "m_dayly";
            this.m_dayly.TabStop = true;
            this.m_dayly.UseVisualStyleBackColor = true;
            this.m_dayly.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_weekly
            // 
            resources.ApplyResources(this.m_weekly, "m_weekly");
            this.m_weekly.Name = "m_weekly";
            this.m_weekly.TabStop = true;
            this.m_weekly.UseVisualStyleBackColor = true;
            this.m_weekly.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_monthly
            // 
            resources.ApplyResources(this.m_monthly, "m_monthly");
            this.m_monthly.Name = "m_monthly";
            this.m_monthly.TabStop = true;
            this.m_monthly.UseVisualStyleBackColor = true;
            this.m_monthly.CheckedChanged += new System.EventHandler(this.OnChangeOption);
            // 
            // m_tab_page_2
            // 
            resources.ApplyResources(this.m_tab_page_2, "m_tab_page_2");
            this.m_tab_page_2.Controls.Add(this.tableLayoutPanel1);
            this.m_tab_page_2.Name = "m_tab_page_2";
            this.m_tab_page_2.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_hardware_list, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_toolbar, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_panel, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_hardware_list
            // 
            resources.ApplyResources(this.m_hardware_list, "m_hardware_list");
            this.m_hardware_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_col_name,
            this.m_col_information});
            this.m_hardware_list.FullRowSelect = true;
            this.m_hardware_list.Name = "m_hardware_list";
            this.m_hardware_list.UseCompatibleStateImageBehavior = false;
            this.m_hardware_list.View = System.Windows.Forms.View.Details;
            this.m_hardware_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
            this.m_hardware_list.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.OnListItemMouseHover);
            this.m_hardware_list.SelectedIndexChanged += new System.EventHandler(this.OnSelChange);
            this.m_hardware_list.MouseLeave += new System.EventHandler(this.OnMouseLeave);
            this.m_hardware_list.MouseHover += new System.EventHandler(this.OnMouseHover);
            // 
            // m_col_name
            // 
            resources.ApplyResources(this.m_col_name, "m_col_name");
            // 
            // m_col_information
            // 
            resources.ApplyResources(this.m_col_information, "m_col_information");
            // 
            // m_toolbar
            // 
            resources.ApplyResources(this.m_toolbar, "m_toolbar");
            this.m_toolbar.BackColor = System.Drawing.SystemColors.Window;
            this.m_toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_add_hardware,
            this.m_remove_hardware});
            this.m_toolbar.Name = "m_toolbar";
            this.m_toolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // m_add_hardware
            // 
            resources.ApplyResources(this.m_add_hardware, "m_add_hardware");
            this.m_add_hardware.Name = "m_add_hardware";
            this.m_add_hardware.Click += new System.EventHandler(this.OnAddHardware);
            // 
            // m_remove_hardware
            // 
            this.m_remove_hardware.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.m_remove_hardware, "m_remove_hardware");
            this.m_remove_hardware.Name = "m_remove_hardware";
            this.m_remove_hardware.Click += new System.EventHandler(this.OnRemoveHardware);
            // 
            // m_panel
            // 
            resources.ApplyResources(this.m_panel, "m_panel");
            this.m_panel.Controls.Add(this.m_headline);
            this.m_panel.Name = "m_panel";
            // 
            // m_headline
            // 
            resources.ApplyResources(this.m_headline, "m_headline");
            this.m_headline.Name = "m_headline";
            // 
            // m_apply
            // 
            resources.ApplyResources(this.m_apply, "m_apply");
            this.m_apply.Name = "m_apply";
            this.m_apply.UseVisualStyleBackColor = true;
            this.m_apply.Click += new System.EventHandler(this.OnApply);
            // 
            // ScheduleConfiguration
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tab);
            this.Controls.Add(this.m_ok);
            this.Controls.Add(this.m_cancel);
            this.Controls.Add(this.m_apply);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ScheduleConfiguration";
            this.m_tab.ResumeLayout(false);
            this.m_tab_page_1.ResumeLayout(false);
            this.m_tab_page_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_icon)).EndInit();
            this.m_tab_page_2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.m_toolbar.ResumeLayout(false);
            this.m_toolbar.PerformLayout();
            this.m_panel.ResumeLayout(false);
            this.m_panel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button m_cancel;
        private System.Windows.Forms.Button m_ok;
        private System.Windows.Forms.TabControl m_tab;
        private System.Windows.Forms.TabPage m_tab_page_1;
        private System.Windows.Forms.DateTimePicker m_day_time;
        private System.Windows.Forms.DateTimePicker m_week_time;
        private System.Windows.Forms.ComboBox m_week_weekday;
        private System.Windows.Forms.DateTimePicker m_month_time;
        private System.Windows.Forms.ComboBox m_month_day;
        private System.Windows.Forms.RadioButton m_minute_intervall;
        private System.Windows.Forms.RadioButton m_hourly;
        private System.Windows.Forms.RadioButton m_dayly;
        private System.Windows.Forms.RadioButton m_weekly;
        private System.Windows.Forms.RadioButton m_monthly;
        private System.Windows.Forms.TextBox m_name;
        private System.Windows.Forms.PictureBox m_icon;
        private System.Windows.Forms.DateTimePicker m_minute;
        private System.Windows.Forms.DateTimePicker m_hour;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label m_nexttime;
        private System.Windows.Forms.Label m_lasttime;
        private System.Windows.Forms.Label m_label_lasttime;
        private System.Windows.Forms.Label m_label_nexttime;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label m_label_scheduler;
        private System.Windows.Forms.TextBox m_description;
        private System.Windows.Forms.Label m_label_description;
        private System.Windows.Forms.TabPage m_tab_page_2;
        private System.Windows.Forms.Label m_status;
        private System.Windows.Forms.Label m_label_status;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ListView m_hardware_list;
        private System.Windows.Forms.ColumnHeader m_col_name;
        private System.Windows.Forms.ColumnHeader m_col_information;
        private System.Windows.Forms.ToolStrip m_toolbar;
        private System.Windows.Forms.Panel m_panel;
        private System.Windows.Forms.Label m_headline;
        private System.Windows.Forms.ToolStripButton m_add_hardware;
        private System.Windows.Forms.ToolStripButton m_remove_hardware;
        private System.Windows.Forms.Button m_apply;
    }
}
