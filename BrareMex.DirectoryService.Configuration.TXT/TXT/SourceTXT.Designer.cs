namespace BrareMex.DirectoryService.Configuration.TXT
{
    partial class SourceTXT
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrareMex.DirectoryService.Configuration.TXT.SourceTXT));
			this.m_table = new System.Windows.Forms.TableLayoutPanel();
			this.m_txt_list = new System.Windows.Forms.ListView();
			this.m_col_schedule_name = new System.Windows.Forms.ColumnHeader();
			this.m_schedule_information = new System.Windows.Forms.ColumnHeader();
			this.m_source_toolbar = new System.Windows.Forms.ToolStrip();
			this.m_add_txt = new System.Windows.Forms.ToolStripButton();
			this.m_prop_txt = new System.Windows.Forms.ToolStripButton();
			this.m_remove_txt = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_clone_txt = new System.Windows.Forms.ToolStripButton();
			this.m_color_panel2 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.m_txt_source_context_menu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.m_menu_add_txt = new System.Windows.Forms.ToolStripMenuItem();
			this.m_menu_remove_txt = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.m_menu_clone_txt = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.m_menu_txt_prop = new System.Windows.Forms.ToolStripMenuItem();
			this.m_table.SuspendLayout();
			this.m_source_toolbar.SuspendLayout();
			this.m_color_panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.m_txt_source_context_menu.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_table
			// 
			resources.ApplyResources(this.m_table, "m_table");
			this.m_table.Controls.Add(this.m_txt_list, 0, 3);
			this.m_table.Controls.Add(this.m_source_toolbar, 0, 2);
			this.m_table.Controls.Add(this.m_color_panel2, 0, 1);
			this.m_table.Name = "m_table";
			// 
			// m_txt_list
			// 
			resources.ApplyResources(this.m_txt_list, "m_txt_list");
			this.m_txt_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_col_schedule_name,
            this.m_schedule_information});
			this.m_txt_list.FullRowSelect = true;
			this.m_txt_list.HideSelection = false;
			this.m_txt_list.LabelEdit = true;
			this.m_txt_list.Name = "m_txt_list";
			this.m_txt_list.OwnerDraw = true;
			this.m_txt_list.ShowItemToolTips = true;
			this.m_txt_list.UseCompatibleStateImageBehavior = false;
			this.m_txt_list.View = System.Windows.Forms.View.Details;
			this.m_txt_list.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.OnColumnClick);
			this.m_txt_list.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.OnDrawHeader);
			this.m_txt_list.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.OnDrawSubItem);
			this.m_txt_list.SelectedIndexChanged += new System.EventHandler(this.OnTXTSelChange);
			this.m_txt_list.DoubleClick += new System.EventHandler(this.OnTXTDBLClick);
			this.m_txt_list.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnListKeyDown);
			this.m_txt_list.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnMouseClick);
			this.m_txt_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
			// 
			// m_col_schedule_name
			// 
			resources.ApplyResources(this.m_col_schedule_name, "m_col_schedule_name");
			// 
			// m_schedule_information
			// 
			resources.ApplyResources(this.m_schedule_information, "m_schedule_information");
			// 
			// m_source_toolbar
			// 
			resources.ApplyResources(this.m_source_toolbar, "m_source_toolbar");
			this.m_source_toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.m_source_toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_add_txt,
            this.m_prop_txt,
            this.m_remove_txt,
            this.toolStripSeparator1,
            this.m_clone_txt});
			this.m_source_toolbar.Name = "m_source_toolbar";
			// 
			// m_add_txt
			// 
			resources.ApplyResources(this.m_add_txt, "m_add_txt");
			this.m_add_txt.Name = "m_add_txt";
			this.m_add_txt.Click += new System.EventHandler(this.OnAddTXT);
			// 
			// m_prop_txt
			// 
			resources.ApplyResources(this.m_prop_txt, "m_prop_txt");
			this.m_prop_txt.Name = "m_prop_txt";
			this.m_prop_txt.Click += new System.EventHandler(this.OnEditTXT);
			// 
			// m_remove_txt
			// 
			this.m_remove_txt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.m_remove_txt, "m_remove_txt");
			this.m_remove_txt.Name = "m_remove_txt";
			this.m_remove_txt.Click += new System.EventHandler(this.OnRemoveTXT);
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// m_clone_txt
			// 
			resources.ApplyResources(this.m_clone_txt, "m_clone_txt");
			this.m_clone_txt.Image = global::BrareMex.DirectoryService.Configuration.TXT.Properties.Resources.clone;
			this.m_clone_txt.Name = "m_clone_txt";
			this.m_clone_txt.Click += new System.EventHandler(this.CloneTXT);
			// 
			// m_color_panel2
			// 
			resources.ApplyResources(this.m_color_panel2, "m_color_panel2");
			this.m_color_panel2.BackColor = System.Drawing.Color.LightGray;
			this.m_color_panel2.Controls.Add(this.label2);
			this.m_color_panel2.Controls.Add(this.pictureBox2);
			this.m_color_panel2.Name = "m_color_panel2";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.SystemColors.ButtonFace;
			this.label2.Name = "label2";
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.Image = global::BrareMex.DirectoryService.Configuration.TXT.Properties.Resources.txt;
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// m_txt_source_context_menu
			// 
			resources.ApplyResources(this.m_txt_source_context_menu, "m_txt_source_context_menu");
			this.m_txt_source_context_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menu_add_txt,
            this.m_menu_remove_txt,
            this.toolStripSeparator2,
            this.m_menu_clone_txt,
            this.toolStripSeparator6,
            this.m_menu_txt_prop});
			this.m_txt_source_context_menu.Name = "m_context_menu";
			// 
			// m_menu_add_txt
			// 
			resources.ApplyResources(this.m_menu_add_txt, "m_menu_add_txt");
			this.m_menu_add_txt.Name = "m_menu_add_txt";
			this.m_menu_add_txt.Click += new System.EventHandler(this.OnAddTXT);
			// 
			// m_menu_remove_txt
			// 
			resources.ApplyResources(this.m_menu_remove_txt, "m_menu_remove_txt");
			this.m_menu_remove_txt.Name = "m_menu_remove_txt";
			this.m_menu_remove_txt.Click += new System.EventHandler(this.OnRemoveTXT);
			// 
			// toolStripSeparator2
			// 
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// m_menu_clone_txt
			// 
			resources.ApplyResources(this.m_menu_clone_txt, "m_menu_clone_txt");
			this.m_menu_clone_txt.Image = global::BrareMex.DirectoryService.Configuration.TXT.Properties.Resources.clone;
			this.m_menu_clone_txt.Name = "m_menu_clone_txt";
			this.m_menu_clone_txt.Click += new System.EventHandler(this.CloneTXT);
			// 
			// toolStripSeparator6
			// 
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			// 
			// m_menu_txt_prop
			// 
			resources.ApplyResources(this.m_menu_txt_prop, "m_menu_txt_prop");
			this.m_menu_txt_prop.Name = "m_menu_txt_prop";
			this.m_menu_txt_prop.Click += new System.EventHandler(this.OnEditTXT);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.m_table);
			this.Name = "SourceTXT";
			this.m_table.ResumeLayout(false);
			this.m_source_toolbar.ResumeLayout(false);
			this.m_source_toolbar.PerformLayout();
			this.m_color_panel2.ResumeLayout(false);
			this.m_color_panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.m_txt_source_context_menu.ResumeLayout(false);
			this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel m_table;
        private System.Windows.Forms.ToolStrip m_source_toolbar;
        private System.Windows.Forms.ToolStripButton m_add_txt;
        private System.Windows.Forms.ToolStripButton m_prop_txt;
        private System.Windows.Forms.ToolStripButton m_remove_txt;
        private System.Windows.Forms.Panel m_color_panel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.ListView m_txt_list;
        private System.Windows.Forms.ColumnHeader m_col_schedule_name;
        private System.Windows.Forms.ColumnHeader m_schedule_information;
        private System.Windows.Forms.ContextMenuStrip m_txt_source_context_menu;
        private System.Windows.Forms.ToolStripMenuItem m_menu_add_txt;
        private System.Windows.Forms.ToolStripMenuItem m_menu_remove_txt;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem m_menu_txt_prop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton m_clone_txt;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem m_menu_clone_txt;
        #endregion
    }
}
