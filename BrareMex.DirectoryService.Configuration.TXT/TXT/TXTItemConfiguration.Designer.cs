using BrareMex.DirectoryService.Configuration.TXT.Properties;

namespace BrareMex.DirectoryService.Configuration.TXT
{
	partial class TXTItemConfiguration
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TXTItemConfiguration));
			this.m_main_tab = new System.Windows.Forms.TabControl();
			this.m_tab_1 = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.m_textmatch = new System.Windows.Forms.TextBox();
			this.m_label_textmatch = new System.Windows.Forms.Label();
			this.m_tbl_1 = new System.Windows.Forms.TableLayoutPanel();
			this.m_src_list = new System.Windows.Forms.ListView();
			this.m_col_expression = new System.Windows.Forms.ColumnHeader();
			this.m_col_replacement = new System.Windows.Forms.ColumnHeader();
			this.m_toolbar_regexp_src = new System.Windows.Forms.ToolStrip();
			this.m_add_src_reg = new System.Windows.Forms.ToolStripButton();
			this.m_edit_src_reg = new System.Windows.Forms.ToolStripButton();
			this.m_remove_src_reg = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.m_up_src_reg = new System.Windows.Forms.ToolStripButton();
			this.m_down_src_reg = new System.Windows.Forms.ToolStripButton();
			this.label3 = new System.Windows.Forms.Label();
			this.m_pic = new System.Windows.Forms.PictureBox();
			this.m_label_headline_1 = new System.Windows.Forms.Label();
			this.m_src_regexp_1 = new System.Windows.Forms.CheckBox();
			this.m_apply = new System.Windows.Forms.Button();
			this.m_cancel = new System.Windows.Forms.Button();
			this.m_ok = new System.Windows.Forms.Button();
			this.m_main_tab.SuspendLayout();
			this.m_tab_1.SuspendLayout();
			this.m_tbl_1.SuspendLayout();
			this.m_toolbar_regexp_src.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pic)).BeginInit();
			this.SuspendLayout();
			// 
			// m_main_tab
			// 
			resources.ApplyResources(this.m_main_tab, "m_main_tab");
			this.m_main_tab.Controls.Add(this.m_tab_1);
			this.m_main_tab.Name = "m_main_tab";
			this.m_main_tab.SelectedIndex = 0;
			// 
			// m_tab_1
			// 
			resources.ApplyResources(this.m_tab_1, "m_tab_1");
			this.m_tab_1.Controls.Add(this.label1);
			this.m_tab_1.Controls.Add(this.m_textmatch);
			this.m_tab_1.Controls.Add(this.m_label_textmatch);
			this.m_tab_1.Controls.Add(this.m_tbl_1);
			this.m_tab_1.Controls.Add(this.label3);
			this.m_tab_1.Controls.Add(this.m_pic);
			this.m_tab_1.Controls.Add(this.m_label_headline_1);
			this.m_tab_1.Controls.Add(this.m_src_regexp_1);
			this.m_tab_1.Name = "m_tab_1";
			this.m_tab_1.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// m_textmatch
			// 
			resources.ApplyResources(this.m_textmatch, "m_textmatch");
			this.m_textmatch.Name = "m_textmatch";
			this.m_textmatch.TextChanged += new System.EventHandler(this.OnMatchtextChanged);
			// 
			// m_label_textmatch
			// 
			resources.ApplyResources(this.m_label_textmatch, "m_label_textmatch");
			this.m_label_textmatch.Name = "m_label_textmatch";
			// 
			// m_tbl_1
			// 
			resources.ApplyResources(this.m_tbl_1, "m_tbl_1");
			this.m_tbl_1.Controls.Add(this.m_src_list, 0, 1);
			this.m_tbl_1.Controls.Add(this.m_toolbar_regexp_src, 0, 0);
			this.m_tbl_1.Name = "m_tbl_1";
			// 
			// m_src_list
			// 
			resources.ApplyResources(this.m_src_list, "m_src_list");
			this.m_src_list.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_col_expression,
            this.m_col_replacement});
			this.m_src_list.FullRowSelect = true;
			this.m_src_list.MultiSelect = false;
			this.m_src_list.Name = "m_src_list";
			this.m_src_list.UseCompatibleStateImageBehavior = false;
			this.m_src_list.View = System.Windows.Forms.View.Details;
			this.m_src_list.SelectedIndexChanged += new System.EventHandler(this.OnSelChangeSrcList_1);
			this.m_src_list.DoubleClick += new System.EventHandler(this.OnSrcList1DblClick);
			// 
			// m_col_expression
			// 
			resources.ApplyResources(this.m_col_expression, "m_col_expression");
			// 
			// m_col_replacement
			// 
			resources.ApplyResources(this.m_col_replacement, "m_col_replacement");
			// 
			// m_toolbar_regexp_src
			// 
			resources.ApplyResources(this.m_toolbar_regexp_src, "m_toolbar_regexp_src");
			this.m_toolbar_regexp_src.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.m_toolbar_regexp_src.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_add_src_reg,
            this.m_edit_src_reg,
            this.m_remove_src_reg,
            this.toolStripSeparator1,
            this.m_up_src_reg,
            this.m_down_src_reg});
			this.m_toolbar_regexp_src.Name = "m_toolbar_regexp_src";
			this.m_toolbar_regexp_src.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			// 
			// m_add_src_reg
			// 
			resources.ApplyResources(this.m_add_src_reg, "m_add_src_reg");
			this.m_add_src_reg.Name = "m_add_src_reg";
			this.m_add_src_reg.Click += new System.EventHandler(this.AddSelectionCriteriaExpression);
			// 
			// m_edit_src_reg
			// 
			resources.ApplyResources(this.m_edit_src_reg, "m_edit_src_reg");
			this.m_edit_src_reg.Name = "m_edit_src_reg";
			this.m_edit_src_reg.Click += new System.EventHandler(this.EditSelectionCriteriaExpression);
			// 
			// m_remove_src_reg
			// 
			resources.ApplyResources(this.m_remove_src_reg, "m_remove_src_reg");
			this.m_remove_src_reg.Name = "m_remove_src_reg";
			this.m_remove_src_reg.Click += new System.EventHandler(this.RemoveSelectionCriteriaExpression);
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// m_up_src_reg
			// 
			resources.ApplyResources(this.m_up_src_reg, "m_up_src_reg");
			this.m_up_src_reg.Image = global::BrareMex.DirectoryService.Configuration.TXT.Properties.Resources.ArrowUpSmall;
			this.m_up_src_reg.Name = "m_up_src_reg";
			this.m_up_src_reg.Click += new System.EventHandler(this.SelectionCriteriaExpressionUp);
			// 
			// m_down_src_reg
			// 
			resources.ApplyResources(this.m_down_src_reg, "m_down_src_reg");
			this.m_down_src_reg.Image = global::BrareMex.DirectoryService.Configuration.TXT.Properties.Resources.ArrowDnSmall;
			this.m_down_src_reg.Name = "m_down_src_reg";
			this.m_down_src_reg.Click += new System.EventHandler(this.SelectionCriteriaExpressionDown);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Name = "label3";
			// 
			// m_pic
			// 
			resources.ApplyResources(this.m_pic, "m_pic");
			this.m_pic.Name = "m_pic";
			this.m_pic.TabStop = false;
			// 
			// m_label_headline_1
			// 
			resources.ApplyResources(this.m_label_headline_1, "m_label_headline_1");
			this.m_label_headline_1.Name = "m_label_headline_1";
			// 
			// m_src_regexp_1
			// 
			resources.ApplyResources(this.m_src_regexp_1, "m_src_regexp_1");
			this.m_src_regexp_1.Name = "m_src_regexp_1";
			this.m_src_regexp_1.UseVisualStyleBackColor = true;
			this.m_src_regexp_1.Click += new System.EventHandler(this.OnCheckRegExp_1);
			// 
			// m_apply
			// 
			resources.ApplyResources(this.m_apply, "m_apply");
			this.m_apply.Name = "m_apply";
			this.m_apply.UseVisualStyleBackColor = true;
			this.m_apply.Click += new System.EventHandler(this.OnApply);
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
			// TXTItemConfiguration
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_ok);
			this.Controls.Add(this.m_cancel);
			this.Controls.Add(this.m_apply);
			this.Controls.Add(this.m_main_tab);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "TXTItemConfiguration";
			this.m_main_tab.ResumeLayout(false);
			this.m_tab_1.ResumeLayout(false);
			this.m_tab_1.PerformLayout();
			this.m_tbl_1.ResumeLayout(false);
			this.m_tbl_1.PerformLayout();
			this.m_toolbar_regexp_src.ResumeLayout(false);
			this.m_toolbar_regexp_src.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_pic)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl m_main_tab;
		private System.Windows.Forms.TabPage m_tab_1;
		private System.Windows.Forms.Label m_label_headline_1;
		private System.Windows.Forms.CheckBox m_src_regexp_1;
		private System.Windows.Forms.PictureBox m_pic;
		private System.Windows.Forms.TableLayoutPanel m_tbl_1;
		private System.Windows.Forms.ListView m_src_list;
		private System.Windows.Forms.ColumnHeader m_col_expression;
		private System.Windows.Forms.ToolStrip m_toolbar_regexp_src;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ToolStripButton m_add_src_reg;
		private System.Windows.Forms.ToolStripButton m_edit_src_reg;
		private System.Windows.Forms.ToolStripButton m_remove_src_reg;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton m_up_src_reg;
		private System.Windows.Forms.ToolStripButton m_down_src_reg;
		private System.Windows.Forms.Button m_apply;
		private System.Windows.Forms.Button m_cancel;
		private System.Windows.Forms.Button m_ok;
        private System.Windows.Forms.TextBox m_textmatch;
        private System.Windows.Forms.Label m_label_textmatch;
        private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ColumnHeader m_col_replacement;

	}
}
