namespace BrareMex.DirectoryService.Configuration.MSAD
{
	public partial class ADItemSelector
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

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button m_ok;
		private System.Windows.Forms.Button m_cancel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TabControl m_main_tab;
		private System.Windows.Forms.TabPage m_tab_page;
		private System.Windows.Forms.ListView m_list;
		private System.Windows.Forms.ColumnHeader m_item_name;
		private System.Windows.Forms.ProgressBar m_progress;
		private System.Windows.Forms.ListView m_dummy_list;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Label m_status_label;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ADItemSelector));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_status_label = new System.Windows.Forms.Label();
			this.m_progress = new System.Windows.Forms.ProgressBar();
			this.m_ok = new System.Windows.Forms.Button();
			this.m_cancel = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.m_main_tab = new System.Windows.Forms.TabControl();
			this.m_tab_page = new System.Windows.Forms.TabPage();
			this.m_dummy_list = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.m_list = new System.Windows.Forms.ListView();
			this.m_item_name = new System.Windows.Forms.ColumnHeader();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.m_main_tab.SuspendLayout();
			this.m_tab_page.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.m_status_label);
			this.panel1.Controls.Add(this.m_progress);
			this.panel1.Controls.Add(this.m_ok);
			this.panel1.Controls.Add(this.m_cancel);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// m_status_label
			// 
			resources.ApplyResources(this.m_status_label, "m_status_label");
			this.m_status_label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_status_label.Name = "m_status_label";
			// 
			// m_progress
			// 
			resources.ApplyResources(this.m_progress, "m_progress");
			this.m_progress.Name = "m_progress";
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
			// panel2
			// 
			this.panel2.Controls.Add(this.m_main_tab);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// m_main_tab
			// 
			this.m_main_tab.Controls.Add(this.m_tab_page);
			resources.ApplyResources(this.m_main_tab, "m_main_tab");
			this.m_main_tab.Name = "m_main_tab";
			this.m_main_tab.SelectedIndex = 0;
			// 
			// m_tab_page
			// 
			this.m_tab_page.Controls.Add(this.m_dummy_list);
			this.m_tab_page.Controls.Add(this.m_list);
			resources.ApplyResources(this.m_tab_page, "m_tab_page");
			this.m_tab_page.Name = "m_tab_page";
			this.m_tab_page.UseVisualStyleBackColor = true;
			// 
			// m_dummy_list
			// 
			this.m_dummy_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			resources.ApplyResources(this.m_dummy_list, "m_dummy_list");
			this.m_dummy_list.Name = "m_dummy_list";
			this.m_dummy_list.OwnerDraw = true;
			this.m_dummy_list.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_dummy_list.UseCompatibleStateImageBehavior = false;
			this.m_dummy_list.View = System.Windows.Forms.View.Details;
			this.m_dummy_list.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.OnDummyDrawColumnHeader);
			this.m_dummy_list.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.OnDummyDrawItem);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// m_list
			// 
			this.m_list.CheckBoxes = true;
			this.m_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_item_name});
			this.m_list.FullRowSelect = true;
			resources.ApplyResources(this.m_list, "m_list");
			this.m_list.Name = "m_list";
			this.m_list.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_list.UseCompatibleStateImageBehavior = false;
			this.m_list.View = System.Windows.Forms.View.Details;
			this.m_list.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnCheckChanged);
			// 
			// m_item_name
			// 
			resources.ApplyResources(this.m_item_name, "m_item_name");
			// 
			// ADItemSelector
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ADItemSelector";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.m_main_tab.ResumeLayout(false);
			this.m_tab_page.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

	}
}
