namespace BrareMex.DirectoryService.Configuration.Common
{
    partial class RegularExpressionEditor
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button m_ok;
        private System.Windows.Forms.Button m_cancel;
        private System.Windows.Forms.Button m_apply;
        private System.Windows.Forms.TabControl m_main_tab;
        private System.Windows.Forms.TabPage m_tab_1;
        private System.Windows.Forms.Button m_browse_pattern;
        private System.Windows.Forms.TextBox m_search_pattern;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox m_pic;
        private System.Windows.Forms.Label m_label_headline_1;
        private System.Windows.Forms.Label m_label_search_pattern;
        private System.Windows.Forms.TextBox m_test_replacement;
        private System.Windows.Forms.Label m_label_testreplacement;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label m_label_testtext;
        private System.Windows.Forms.Label m_label_errortext;
        private System.Windows.Forms.Button m_browse_repl;
        private System.Windows.Forms.TextBox m_replacement_pattern;
        private System.Windows.Forms.Label m_label_replacement_pattern;
        private System.Windows.Forms.LinkLabel m_label_link_headline;
        private System.Windows.Forms.Label m_headline_2;
        private System.Windows.Forms.PictureBox m_pic_testtext;
        private System.Windows.Forms.PictureBox m_pic_status;
        private System.Windows.Forms.PictureBox m_pic_testreplacement;
        private System.Windows.Forms.ContextMenuStrip m_regex_pattern_contextmenu;
        private System.Windows.Forms.ToolStripMenuItem m_menu_pattern_1;
        private System.Windows.Forms.ToolStripMenuItem m_menu_pattern_2;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem m_menu_pattern_3;
        private System.Windows.Forms.ToolStripMenuItem m_menu_pattern_4;
        private System.Windows.Forms.ToolStripMenuItem m_menu_pattern_5;
        private System.Windows.Forms.ToolStripMenuItem m_menu_pattern_6;
        private System.Windows.Forms.ToolStripMenuItem m_menu_pattern_7;
        private System.Windows.Forms.ToolStripMenuItem m_menu_pattern_8;
        private System.Windows.Forms.ToolStripMenuItem m_menu_pattern_9;
        private System.Windows.Forms.ToolStripMenuItem m_menu_pattern_10;
        private System.Windows.Forms.ToolStripMenuItem m_menu_pattern_11;
        private System.Windows.Forms.ToolStripMenuItem m_menu_pattern_12;
        private System.Windows.Forms.ToolStripMenuItem m_menu_pattern_13;
        private System.Windows.Forms.ContextMenuStrip m_regex_replacement_contextmenu;
        private System.Windows.Forms.ToolStripMenuItem m_menu_replacement_0;
        private System.Windows.Forms.ToolStripMenuItem m_menu_replacement_1;
        private System.Windows.Forms.ToolStripMenuItem m_menu_replacement_2;
        private System.Windows.Forms.ToolStripMenuItem m_menu_replacement_3;
        private System.Windows.Forms.ToolStripMenuItem m_menu_replacement_4;
        private System.Windows.Forms.ToolStripMenuItem m_menu_replacement_5;
        private System.Windows.Forms.ToolStripMenuItem m_menu_replacement_6;
        private System.Windows.Forms.ToolStripMenuItem m_menu_replacement_7;
        private System.Windows.Forms.ToolStripMenuItem m_menu_replacement_8;
        private System.Windows.Forms.ToolStripMenuItem m_menu_replacement_9;
        private System.Windows.Forms.Button m_test_backward;
        private System.Windows.Forms.Button m_test_forward;
        private InfoTextBox m_testtext;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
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
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegularExpressionEditor));
            this.m_ok = new System.Windows.Forms.Button();
            this.m_cancel = new System.Windows.Forms.Button();
            this.m_apply = new System.Windows.Forms.Button();
            this.m_main_tab = new System.Windows.Forms.TabControl();
            this.m_tab_1 = new System.Windows.Forms.TabPage();
            this.m_testtext = new BrareMex.DirectoryService.Configuration.Common.InfoTextBox();
            this.m_test_backward = new System.Windows.Forms.Button();
            this.m_test_forward = new System.Windows.Forms.Button();
            this.m_pic_status = new System.Windows.Forms.PictureBox();
            this.m_pic_testreplacement = new System.Windows.Forms.PictureBox();
            this.m_pic_testtext = new System.Windows.Forms.PictureBox();
            this.m_label_link_headline = new System.Windows.Forms.LinkLabel();
            this.m_headline_2 = new System.Windows.Forms.Label();
            this.m_test_replacement = new System.Windows.Forms.TextBox();
            this.m_label_testreplacement = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.m_label_testtext = new System.Windows.Forms.Label();
            this.m_label_errortext = new System.Windows.Forms.Label();
            this.m_browse_repl = new System.Windows.Forms.Button();
            this.m_replacement_pattern = new System.Windows.Forms.TextBox();
            this.m_label_replacement_pattern = new System.Windows.Forms.Label();
            this.m_browse_pattern = new System.Windows.Forms.Button();
            this.m_search_pattern = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.m_pic = new System.Windows.Forms.PictureBox();
            this.m_label_headline_1 = new System.Windows.Forms.Label();
            this.m_label_search_pattern = new System.Windows.Forms.Label();
            this.m_regex_pattern_contextmenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_menu_pattern_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_pattern_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.m_menu_pattern_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_pattern_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_pattern_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_pattern_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_pattern_7 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_pattern_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_pattern_9 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_pattern_10 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_pattern_11 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_pattern_12 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_pattern_13 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_regex_replacement_contextmenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.m_menu_replacement_0 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_replacement_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_replacement_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_replacement_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_replacement_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_replacement_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_replacement_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_replacement_7 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_replacement_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_menu_replacement_9 = new System.Windows.Forms.ToolStripMenuItem();
            this.m_main_tab.SuspendLayout();
            this.m_tab_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic_status)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic_testreplacement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic_testtext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic)).BeginInit();
            this.m_regex_pattern_contextmenu.SuspendLayout();
            this.m_regex_replacement_contextmenu.SuspendLayout();
            this.SuspendLayout();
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
            this.m_tab_1.Controls.Add(this.m_testtext);
            this.m_tab_1.Controls.Add(this.m_test_backward);
            this.m_tab_1.Controls.Add(this.m_test_forward);
            this.m_tab_1.Controls.Add(this.m_pic_status);
            this.m_tab_1.Controls.Add(this.m_pic_testreplacement);
            this.m_tab_1.Controls.Add(this.m_pic_testtext);
            this.m_tab_1.Controls.Add(this.m_label_link_headline);
            this.m_tab_1.Controls.Add(this.m_headline_2);
            this.m_tab_1.Controls.Add(this.m_test_replacement);
            this.m_tab_1.Controls.Add(this.m_label_testreplacement);
            this.m_tab_1.Controls.Add(this.label5);
            this.m_tab_1.Controls.Add(this.m_label_testtext);
            this.m_tab_1.Controls.Add(this.m_label_errortext);
            this.m_tab_1.Controls.Add(this.m_browse_repl);
            this.m_tab_1.Controls.Add(this.m_replacement_pattern);
            this.m_tab_1.Controls.Add(this.m_label_replacement_pattern);
            this.m_tab_1.Controls.Add(this.m_browse_pattern);
            this.m_tab_1.Controls.Add(this.m_search_pattern);
            this.m_tab_1.Controls.Add(this.label3);
            this.m_tab_1.Controls.Add(this.m_pic);
            this.m_tab_1.Controls.Add(this.m_label_headline_1);
            this.m_tab_1.Controls.Add(this.m_label_search_pattern);
            this.m_tab_1.Name = "m_tab_1";
            this.m_tab_1.UseVisualStyleBackColor = true;
            // 
            // m_testtext
            // 
            resources.ApplyResources(this.m_testtext, "m_testtext");
            this.m_testtext.Displayname = "";
            this.m_testtext.Name = "m_testtext";
            this.m_testtext.OnModified += new System.EventHandler(this.OnChangeTestText);
            // 
            // m_test_backward
            // 
            resources.ApplyResources(this.m_test_backward, "m_test_backward");
            this.m_test_backward.Image = global::BrareMex.DirectoryService.Configuration.Common.Properties.Resources.PlayRev;
            this.m_test_backward.Name = "m_test_backward";
            this.m_test_backward.UseVisualStyleBackColor = true;
            this.m_test_backward.Click += new System.EventHandler(this.OnTestBack);
            // 
            // m_test_forward
            // 
            resources.ApplyResources(this.m_test_forward, "m_test_forward");
            this.m_test_forward.Image = global::BrareMex.DirectoryService.Configuration.Common.Properties.Resources.Play;
            this.m_test_forward.Name = "m_test_forward";
            this.m_test_forward.UseVisualStyleBackColor = true;
            this.m_test_forward.Click += new System.EventHandler(this.OnTestForward);
            // 
            // m_pic_status
            // 
            resources.ApplyResources(this.m_pic_status, "m_pic_status");
            this.m_pic_status.Image = global::BrareMex.DirectoryService.Configuration.Common.Properties.Resources.error;
            this.m_pic_status.Name = "m_pic_status";
            this.m_pic_status.TabStop = false;
            // 
            // m_pic_testreplacement
            // 
            resources.ApplyResources(this.m_pic_testreplacement, "m_pic_testreplacement");
            this.m_pic_testreplacement.Image = global::BrareMex.DirectoryService.Configuration.Common.Properties.Resources.error_small;
            this.m_pic_testreplacement.Name = "m_pic_testreplacement";
            this.m_pic_testreplacement.TabStop = false;
            // 
            // m_pic_testtext
            // 
            resources.ApplyResources(this.m_pic_testtext, "m_pic_testtext");
            this.m_pic_testtext.Image = global::BrareMex.DirectoryService.Configuration.Common.Properties.Resources.error_small;
            this.m_pic_testtext.Name = "m_pic_testtext";
            this.m_pic_testtext.TabStop = false;
            // 
            // m_label_link_headline
            // 
            resources.ApplyResources(this.m_label_link_headline, "m_label_link_headline");
            this.m_label_link_headline.Name = "m_label_link_headline";
            this.m_label_link_headline.TabStop = true;
            this.m_label_link_headline.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLink);
            // 
            // m_headline_2
            // 
            resources.ApplyResources(this.m_headline_2, "m_headline_2");
            this.m_headline_2.Name = "m_headline_2";
            // 
            // m_test_replacement
            // 
            resources.ApplyResources(this.m_test_replacement, "m_test_replacement");
            this.m_test_replacement.Name = "m_test_replacement";
            this.m_test_replacement.ReadOnly = true;
            // 
            // m_label_testreplacement
            // 
            resources.ApplyResources(this.m_label_testreplacement, "m_label_testreplacement");
            this.m_label_testreplacement.Name = "m_label_testreplacement";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Name = "label5";
            // 
            // m_label_testtext
            // 
            resources.ApplyResources(this.m_label_testtext, "m_label_testtext");
            this.m_label_testtext.Name = "m_label_testtext";
            // 
            // m_label_errortext
            // 
            resources.ApplyResources(this.m_label_errortext, "m_label_errortext");
            this.m_label_errortext.Name = "m_label_errortext";
            // 
            // m_browse_repl
            // 
            resources.ApplyResources(this.m_browse_repl, "m_browse_repl");
            this.m_browse_repl.Image = global::BrareMex.DirectoryService.Configuration.Common.Properties.Resources.Play;
            this.m_browse_repl.Name = "m_browse_repl";
            this.m_browse_repl.UseVisualStyleBackColor = true;
            this.m_browse_repl.Click += new System.EventHandler(this.OnBrowseReplacement);
            // 
            // m_replacement_pattern
            // 
            resources.ApplyResources(this.m_replacement_pattern, "m_replacement_pattern");
            this.m_replacement_pattern.Name = "m_replacement_pattern";
            this.m_replacement_pattern.TextChanged += new System.EventHandler(this.OnChangeReplacement);
            // 
            // m_label_replacement_pattern
            // 
            resources.ApplyResources(this.m_label_replacement_pattern, "m_label_replacement_pattern");
            this.m_label_replacement_pattern.Name = "m_label_replacement_pattern";
            // 
            // m_browse_pattern
            // 
            resources.ApplyResources(this.m_browse_pattern, "m_browse_pattern");
            this.m_browse_pattern.Image = global::BrareMex.DirectoryService.Configuration.Common.Properties.Resources.Play;
            this.m_browse_pattern.Name = "m_browse_pattern";
            this.m_browse_pattern.UseVisualStyleBackColor = true;
            this.m_browse_pattern.Click += new System.EventHandler(this.OnBrowsePattern);
            // 
            // m_search_pattern
            // 
            resources.ApplyResources(this.m_search_pattern, "m_search_pattern");
            this.m_search_pattern.Name = "m_search_pattern";
            this.m_search_pattern.TextChanged += new System.EventHandler(this.OnChangeSearchPattern);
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
            this.m_pic.Image = global::BrareMex.DirectoryService.Configuration.Common.Properties.Resources.find;
            this.m_pic.Name = "m_pic";
            this.m_pic.TabStop = false;
            // 
            // m_label_headline_1
            // 
            resources.ApplyResources(this.m_label_headline_1, "m_label_headline_1");
            this.m_label_headline_1.Name = "m_label_headline_1";
            // 
            // m_label_search_pattern
            // 
            resources.ApplyResources(this.m_label_search_pattern, "m_label_search_pattern");
            this.m_label_search_pattern.Name = "m_label_search_pattern";
            // 
            // m_regex_pattern_contextmenu
            // 
            resources.ApplyResources(this.m_regex_pattern_contextmenu, "m_regex_pattern_contextmenu");
            this.m_regex_pattern_contextmenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menu_pattern_1,
            this.m_menu_pattern_2,
            this.toolStripMenuItem2,
            this.m_menu_pattern_3,
            this.m_menu_pattern_4,
            this.m_menu_pattern_5,
            this.m_menu_pattern_6,
            this.m_menu_pattern_7,
            this.m_menu_pattern_8,
            this.m_menu_pattern_9,
            this.m_menu_pattern_10,
            this.m_menu_pattern_11,
            this.m_menu_pattern_12,
            this.m_menu_pattern_13});
            this.m_regex_pattern_contextmenu.Name = "m_regex_pattern_contextmenu";
            // 
            // m_menu_pattern_1
            // 
            resources.ApplyResources(this.m_menu_pattern_1, "m_menu_pattern_1");
            this.m_menu_pattern_1.Name = "m_menu_pattern_1";
            this.m_menu_pattern_1.Click += new System.EventHandler(this.OnPatternAdd);
            // 
            // m_menu_pattern_2
            // 
            resources.ApplyResources(this.m_menu_pattern_2, "m_menu_pattern_2");
            this.m_menu_pattern_2.Name = "m_menu_pattern_2";
            this.m_menu_pattern_2.Click += new System.EventHandler(this.OnPatternAdd);
            // 
            // toolStripMenuItem2
            // 
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            // 
            // m_menu_pattern_3
            // 
            resources.ApplyResources(this.m_menu_pattern_3, "m_menu_pattern_3");
            this.m_menu_pattern_3.Name = "m_menu_pattern_3";
            this.m_menu_pattern_3.Click += new System.EventHandler(this.OnPatternAdd);
            // 
            // m_menu_pattern_4
            // 
            resources.ApplyResources(this.m_menu_pattern_4, "m_menu_pattern_4");
            this.m_menu_pattern_4.Name = "m_menu_pattern_4";
            this.m_menu_pattern_4.Click += new System.EventHandler(this.OnPatternAdd);
            // 
            // m_menu_pattern_5
            // 
            resources.ApplyResources(this.m_menu_pattern_5, "m_menu_pattern_5");
            this.m_menu_pattern_5.Name = "m_menu_pattern_5";
            this.m_menu_pattern_5.Click += new System.EventHandler(this.OnPatternAdd);
            // 
            // m_menu_pattern_6
            // 
            resources.ApplyResources(this.m_menu_pattern_6, "m_menu_pattern_6");
            this.m_menu_pattern_6.Name = "m_menu_pattern_6";
            this.m_menu_pattern_6.Click += new System.EventHandler(this.OnPatternAdd);
            // 
            // m_menu_pattern_7
            // 
            resources.ApplyResources(this.m_menu_pattern_7, "m_menu_pattern_7");
            this.m_menu_pattern_7.Name = "m_menu_pattern_7";
            this.m_menu_pattern_7.Click += new System.EventHandler(this.OnPatternAdd);
            // 
            // m_menu_pattern_8
            // 
            resources.ApplyResources(this.m_menu_pattern_8, "m_menu_pattern_8");
            this.m_menu_pattern_8.Name = "m_menu_pattern_8";
            this.m_menu_pattern_8.Click += new System.EventHandler(this.OnPatternAdd);
            // 
            // m_menu_pattern_9
            // 
            resources.ApplyResources(this.m_menu_pattern_9, "m_menu_pattern_9");
            this.m_menu_pattern_9.Name = "m_menu_pattern_9";
            this.m_menu_pattern_9.Click += new System.EventHandler(this.OnPatternAdd);
            // 
            // m_menu_pattern_10
            // 
            resources.ApplyResources(this.m_menu_pattern_10, "m_menu_pattern_10");
            this.m_menu_pattern_10.Name = "m_menu_pattern_10";
            this.m_menu_pattern_10.Click += new System.EventHandler(this.OnPatternAdd);
            // 
            // m_menu_pattern_11
            // 
            resources.ApplyResources(this.m_menu_pattern_11, "m_menu_pattern_11");
            this.m_menu_pattern_11.Name = "m_menu_pattern_11";
            this.m_menu_pattern_11.Click += new System.EventHandler(this.OnPatternAdd);
            // 
            // m_menu_pattern_12
            // 
            resources.ApplyResources(this.m_menu_pattern_12, "m_menu_pattern_12");
            this.m_menu_pattern_12.Name = "m_menu_pattern_12";
            this.m_menu_pattern_12.Click += new System.EventHandler(this.OnPatternAdd);
            // 
            // m_menu_pattern_13
            // 
            resources.ApplyResources(this.m_menu_pattern_13, "m_menu_pattern_13");
            this.m_menu_pattern_13.Name = "m_menu_pattern_13";
            this.m_menu_pattern_13.Click += new System.EventHandler(this.OnPatternAdd);
            // 
            // m_regex_replacement_contextmenu
            // 
            resources.ApplyResources(this.m_regex_replacement_contextmenu, "m_regex_replacement_contextmenu");
            this.m_regex_replacement_contextmenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_menu_replacement_0,
            this.m_menu_replacement_1,
            this.m_menu_replacement_2,
            this.m_menu_replacement_3,
            this.m_menu_replacement_4,
            this.m_menu_replacement_5,
            this.m_menu_replacement_6,
            this.m_menu_replacement_7,
            this.m_menu_replacement_8,
            this.m_menu_replacement_9});
            this.m_regex_replacement_contextmenu.Name = "m_regex_replacement_contextmenu";
            // 
            // m_menu_replacement_0
            // 
            resources.ApplyResources(this.m_menu_replacement_0, "m_menu_replacement_0");
            this.m_menu_replacement_0.Name = "m_menu_replacement_0";
            this.m_menu_replacement_0.Tag = "\\0";
            this.m_menu_replacement_0.Click += new System.EventHandler(this.OnReplacementAdd);
            // 
            // m_menu_replacement_1
            // 
            resources.ApplyResources(this.m_menu_replacement_1, "m_menu_replacement_1");
            this.m_menu_replacement_1.Name = "m_menu_replacement_1";
            this.m_menu_replacement_1.Tag = "\\1";
            this.m_menu_replacement_1.Click += new System.EventHandler(this.OnReplacementAdd);
            // 
            // m_menu_replacement_2
            // 
            resources.ApplyResources(this.m_menu_replacement_2, "m_menu_replacement_2");
            this.m_menu_replacement_2.Name = "m_menu_replacement_2";
            this.m_menu_replacement_2.Tag = "\\2";
            this.m_menu_replacement_2.Click += new System.EventHandler(this.OnReplacementAdd);
            // 
            // m_menu_replacement_3
            // 
            resources.ApplyResources(this.m_menu_replacement_3, "m_menu_replacement_3");
            this.m_menu_replacement_3.Name = "m_menu_replacement_3";
            this.m_menu_replacement_3.Tag = "\\3";
            this.m_menu_replacement_3.Click += new System.EventHandler(this.OnReplacementAdd);
            // 
            // m_menu_replacement_4
            // 
            resources.ApplyResources(this.m_menu_replacement_4, "m_menu_replacement_4");
            this.m_menu_replacement_4.Name = "m_menu_replacement_4";
            this.m_menu_replacement_4.Tag = "\\4";
            this.m_menu_replacement_4.Click += new System.EventHandler(this.OnReplacementAdd);
            // 
            // m_menu_replacement_5
            // 
            resources.ApplyResources(this.m_menu_replacement_5, "m_menu_replacement_5");
            this.m_menu_replacement_5.Name = "m_menu_replacement_5";
            this.m_menu_replacement_5.Tag = "\\5";
            this.m_menu_replacement_5.Click += new System.EventHandler(this.OnReplacementAdd);
            // 
            // m_menu_replacement_6
            // 
            resources.ApplyResources(this.m_menu_replacement_6, "m_menu_replacement_6");
            this.m_menu_replacement_6.Name = "m_menu_replacement_6";
            this.m_menu_replacement_6.Tag = "\\6";
            this.m_menu_replacement_6.Click += new System.EventHandler(this.OnReplacementAdd);
            // 
            // m_menu_replacement_7
            // 
            resources.ApplyResources(this.m_menu_replacement_7, "m_menu_replacement_7");
            this.m_menu_replacement_7.Name = "m_menu_replacement_7";
            this.m_menu_replacement_7.Tag = "\\7";
            this.m_menu_replacement_7.Click += new System.EventHandler(this.OnReplacementAdd);
            // 
            // m_menu_replacement_8
            // 
            resources.ApplyResources(this.m_menu_replacement_8, "m_menu_replacement_8");
            this.m_menu_replacement_8.Name = "m_menu_replacement_8";
            this.m_menu_replacement_8.Tag = "\\8";
            this.m_menu_replacement_8.Click += new System.EventHandler(this.OnReplacementAdd);
            // 
            // m_menu_replacement_9
            // 
            resources.ApplyResources(this.m_menu_replacement_9, "m_menu_replacement_9");
            this.m_menu_replacement_9.Name = "m_menu_replacement_9";
            this.m_menu_replacement_9.Tag = "\\9";
            this.m_menu_replacement_9.Click += new System.EventHandler(this.OnReplacementAdd);
            // 
            // RegularExpressionEditor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_ok);
            this.Controls.Add(this.m_cancel);
            this.Controls.Add(this.m_apply);
            this.Controls.Add(this.m_main_tab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "RegularExpressionEditor";
            this.m_main_tab.ResumeLayout(false);
            this.m_tab_1.ResumeLayout(false);
            this.m_tab_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic_status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic_testreplacement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic_testtext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pic)).EndInit();
            this.m_regex_pattern_contextmenu.ResumeLayout(false);
            this.m_regex_replacement_contextmenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
