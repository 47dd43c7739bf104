/*
 * Edits one directory selection criterion in a modal WinForms dialog. The criterion covers the
 * object classes or LDAP filter to select, the attributes to read, which proxy address types
 * apply, an optional filter and an ordered list of regular-expression rules. The controls
 * themselves are the only state. The Content getter builds a new criterion from them, and the
 * setter loads them. In edit mode the caller constructs the dialog and then sets Content, which is
 * the last step to clear the Apply button. The constructor stores connection details, which are
 * passed on to the exporter that gathers rule test data, to the browse selectors, and, for the
 * server name only, to a native LDAP filter check. Event handlers enable or disable dependent
 * controls and call SetModified, and the Apply button's enabled state is the only modified marker.
 */
namespace BrareMex.DirectoryService.Configuration.MSAD
{
    using BrareMex.DirectoryService.Configuration.Common;
    using BrareMex.DirectoryService.Configuration.MSAD.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that edits one MSADFilterCriterion. Callers read the result through Content; nothing
    /// is saved from inside the dialog.
    /// </summary>
    public class ADItemConfiguration : Form
    {
        /// <summary>
        /// Passed only to ADExporter when gathering test data. The selectors and the filter check
        /// do not receive it.
        /// </summary>
        private bool m_GC;
        /// <summary>
        /// Used only by CheckFilterSyntax when opening the native connection.
        /// </summary>
        private const int LDAP_PORT = 0x185;
        private MSADListConfigurationType m_type = MSADListConfigurationType.MSADListConfigurationTypeEdit;
        private MSADFilterCriterion m_content = new MSADFilterCriterion();
        /// <summary>
        /// OnObjectClassChanged compares the current width with this value to tell which layout the
        /// object class box is in, so it doubles as a state flag.
        /// </summary>
        private int m_org_obj_width;
        /// <summary>
        /// Holds one image and is handed to the rule list as its small image list.
        /// </summary>
        private ImageList m_regexp_ilist = new ImageList();
        /// <summary>
        /// Server name used by the exporter, both selectors and the native filter syntax check.
        /// </summary>
        private string m_DC = "";
        /// <summary>
        /// Applied only as the exporter's RootDn. The selectors and the filter check ignore it.
        /// </summary>
        private string m_BaseDN = "";
        private string m_Username = "";
        private string m_Password = "";
        private IContainer components;
        private TabControl m_main_tab;
        private TabPage m_tab_1;
        private Label m_label_headline;
        private CheckBox m_src_regexp;
        private Label m_label_objectclass;
        private PictureBox m_pic;
        private TableLayoutPanel m_tbl_1;
        private ListView m_src_list;
        private ColumnHeader m_col_expression;
        private ToolStrip m_toolbar_regexp_src;
        private Label label3;
        private ToolStripButton m_add_src_reg;
        private ToolStripButton m_edit_src_reg;
        private ToolStripButton m_remove_src_reg;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton m_up_src_reg;
        private ToolStripButton m_down_src_reg;
        private Button m_apply;
        private Button m_cancel;
        private Button m_ok;
        private Label m_label_attributes;
        private Label m_label_proxy_addresses;
        private CheckBox m_use_resp_groups;
        private CheckBox m_proxy_eum;
        private CheckBox m_proxy_vox;
        private CheckBox m_proxy_sms;
        private CheckBox m_proxy_fax;
        private Button m_browse_attributes;
        private TextBox m_attributes;
        private Button m_browse_objectclass;
        private Button m_objectclass_default;
        private TextBox m_objectclass;
        private Label m_label_regexp;
        private PictureBox m_ldap_error_pic;
        private Button m_attributes_default;
        private TextBox m_displayname;
        private Label m_label_displayname;
        private ColumnHeader m_col_replacement;
        private Label label2;
        private Label m_label_optimization;
        private TextBox m_proxy_custom_text;
        private CheckBox m_proxy_custom;
        private TextBox m_opt_filter;
        private Label m_label_optfilter;

        /// <summary>
        /// InitializeComponent must run first because it creates every control used below and wires
        /// the TextChanged handlers that the following text assignments trigger.
        /// </summary>
        public ADItemConfiguration(MSADListConfigurationType Type, string DC, string BaseDN, bool GC, string Username, string Password)
        {
            this.InitializeComponent();
            // The image added here becomes index 0 of the rule list's small image list.
            this.m_regexp_ilist.Images.Add(Resources.find_small);
            this.m_src_list.SmallImageList = this.m_regexp_ilist;
            this.m_DC = DC;
            this.m_BaseDN = BaseDN;
            this.m_GC = GC;
            this.m_Username = Username;
            this.m_Password = Password;
            // Captured before any text is set, because OnObjectClassChanged switches between this
            // width and the attribute box's width.
            this.m_org_obj_width = this.m_objectclass.Width;
            this.m_type = Type;
            // Only a new criterion gets defaults here. In edit mode the fields are expected to be
            // filled afterwards through Content.
            if (Type == MSADListConfigurationType.MSADListConfigurationTypeAdd)
            {
                // The defaults come from a fresh MSADFilterCriterion, so the dialog's starting
                // values follow that class's constructor. The custom proxy address and its
                // checkbox are not taken from it and keep their designer state.
                MSADFilterCriterion criterion = new MSADFilterCriterion();
                this.m_displayname.Text = this.GetResourceString("ids_new_filter");
                // Raises TextChanged, so OnObjectClassChanged adjusts the width. If the default
                // text contains "(", it also runs the LDAP filter check while the dialog is being
                // constructed.
                this.m_objectclass.Text = criterion.Selection_ObjectClasses;
                this.m_use_resp_groups.Checked = criterion.Selection_Use_Global_Response;
                // Raises TextChanged, and OnAttributesChanged enables or disables the proxy
                // controls to match this default.
                this.m_attributes.Text = criterion.Selection_Attributes;
                // The optional filter box is also wired to OnAttributesChanged, so this assignment
                // recomputes the proxy state a second time.
                this.m_opt_filter.Text = criterion.Selection_Optional_Filter;
                this.m_proxy_fax.Checked = criterion.Selection_Proxy_Fax;
                this.m_proxy_sms.Checked = criterion.Selection_Proxy_Sms;
                this.m_proxy_vox.Checked = criterion.Selection_Proxy_Vox;
                this.m_proxy_eum.Checked = criterion.Selection_Proxy_Eum;
                this.m_src_regexp.Checked = criterion.Selection_RegularExpressionEnabled;
                // Setting Checked does not raise Click, so the table state is synced manually.
                // This also calls SetModified, so Apply starts enabled until Content is set.
                this.OnCheckRegExp(this, new EventArgs());
                // Nothing is selected yet, so edit, remove, up and down start disabled.
                this.OnSelChangeSrcList(this, new EventArgs());
            }
            else
            {
                // Without a loaded criterion the table follows the checkbox's designer state.
                // Apply stays enabled until the Content setter disables it.
                this.OnCheckRegExp(this, new EventArgs());
                this.OnSelChangeSrcList(this, new EventArgs());
            }
        }

        /// <summary>
        /// Gives the object class box its success or error icon. Returns true only when both native
        /// calls report 0.
        /// </summary>
        private bool CheckFilterSyntax(string Server, string Filter)
        {
            IntPtr ld = IntPtr.Zero;
            bool valid = false;
            // LDAP_PORT is 389, the standard LDAP port. LDAP_AUTH_NEGOTIATE with a null DN and
            // credentials binds as the current Windows user, not with m_Username/m_Password.
            ld = ldap_open(Server, LDAP_PORT);
            // The filter is checked only if the bind returned 0 (LDAP_SUCCESS). An unreachable
            // server or a failed bind therefore reports false, the same as bad filter syntax.
            if ((ldap_bind_s(ld, null, null, (uint)MsadLdapMethod.LDAP_AUTH_NEGOTIATE) == 0) && (ldap_check_filter(ld, Filter) == 0))
            {
                valid = true;
            }
            // Runs after the check on both the success and the failure path, so each call opens
            // and releases its own connection.
            ldap_unbind_s(ld);
            return valid;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Takes a resource key and returns the localized text. A new satellite ResourceManager is
        /// created on every call.
        /// </summary>
        private string GetResourceString(string str)
        {
            // The satellite resources are tried first. A missing key returns null rather than
            // throwing, so the fallback is reached only when a resource set cannot be loaded.
            // "<?>" is returned if both throw.
            ResourceManager manager = new ResourceManager("BrareMex.DirectoryService.Configuration.MSAD.Satellite_Resources.Resources", base.GetType().Assembly);
            ResourceManager resourceManager = Resources.ResourceManager;
            try
            {
                return manager.GetString(str);
            }
            catch
            {
                try
                {
                    return resourceManager.GetString(str);
                }
                catch
                {
                    return "<?>";
                }
            }
        }

        /// <summary>
        /// Closes without looking at the filter syntax icon or any field. Whatever the boxes hold
        /// is what the caller gets through Content.
        /// </summary>
        private void OnOK(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        /// <summary>
        /// Unlike OK, this is the only close path that sets DialogResult.Cancel. Edits made so far
        /// stay in the controls but are expected to be ignored by the caller.
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        /// <summary>
        /// Saves nothing. It only clears the modified marker.
        /// </summary>
        private void OnApply(object sender, EventArgs e)
        {
            this.m_apply.Enabled = false;
        }

        /// <summary>
        /// Test data comes from the current, unsaved object class and attribute text. Only the
        /// first normalized value of each item is used, items without a value are skipped, and a
        /// failed export yields an empty set.
        /// </summary>
        private RegularExpressionEditorTestData GetTestDataForSearch()
        {
            RegularExpressionEditorTestData data = new RegularExpressionEditorTestData();
            // Every time a rule editor opens, a full test export runs against the directory using
            // the current, possibly unsaved dialog values.
            ADExporter exporter = new ADExporter(this.m_DC, this.m_objectclass.Text, this.m_attributes.Text, this.m_Username, this.m_Password, this.m_GC, this.m_use_resp_groups.Checked);
            // The base DN becomes the search root. Object classes, attributes, credentials, GC
            // flag and the response-list option come from the constructor arguments.
            exporter.RootDn = this.m_BaseDN;
            if (exporter.ExecuteForTest())
            {
                foreach (ADExportItem item in exporter.Content)
                {
                    if (item.NormalizedContent.Count > 0)
                    {
                        RegularExpressionEditorTestDataItem testItem = new RegularExpressionEditorTestDataItem();
                        testItem.OptionalDisplayname = item.ObjectName;
                        // An object whose NormalizedContent holds two values, for example,
                        // contributes only the first one to the editor.
                        testItem.Value = item.NormalizedContent[0];
                        data.Add(testItem);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// The test data is fetched before the editor is shown, so a slow or unreachable server
        /// delays the editor's appearance.
        /// </summary>
        private void AddSelectionCriteriaExpression(object sender, EventArgs e)
        {
            using (RegularExpressionEditor editor = new RegularExpressionEditor(this.GetTestDataForSearch()))
            {
                // Replacement editing is turned on because each rule also carries a replacement,
                // which the list shows in its second column.
                editor.EnableReplacement(true);
                if (editor.ShowDialog() == DialogResult.OK)
                {
                    // New rules are appended at the end, so they are stored last until moved with
                    // up or down.
                    RegularExpressionListViewItem item = new RegularExpressionListViewItem(editor.Content);
                    this.m_src_list.Items.Add(item);
                }
            }
            // Button states and the modified marker are refreshed even when the editor was
            // cancelled.
            this.OnSelChangeSrcList(sender, e);
            this.SetModified();
        }

        private void OnSrcList1DblClick(object sender, EventArgs e)
        {
            this.EditSelectionCriteriaExpression(sender, e);
        }

        /// <summary>
        /// Reached from the toolbar button and from double-clicks on the list.
        /// </summary>
        private void EditSelectionCriteriaExpression(object sender, EventArgs e)
        {
            // With no selection, SelectedItems[0] throws and the empty catch turns the action into
            // a no-op. This covers double-clicks on empty space.
            try
            {
                // MultiSelect is false, so index 0 is the only selection.
                RegularExpressionListViewItem item = (RegularExpressionListViewItem)this.m_src_list.SelectedItems[0];
                using (RegularExpressionEditor editor = new RegularExpressionEditor(this.GetTestDataForSearch()))
                {
                    editor.EnableReplacement(true);
                    // The editor starts from the selected rule, so cancelling leaves that rule
                    // untouched and does not mark the dialog as modified.
                    editor.Content = item.Content;
                    if (editor.ShowDialog() == DialogResult.OK)
                    {
                        // The rule is replaced on the same ListView item, so its position in the
                        // stored order does not change.
                        item.Content = editor.Content;
                        this.SetModified();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Removes the selected rule without confirmation. With no selection, SelectedItems[0]
        /// throws and the empty catch makes the click a no-op.
        /// </summary>
        private void RemoveSelectionCriteriaExpression(object sender, EventArgs e)
        {
            try
            {
                RegularExpressionListViewItem item = (RegularExpressionListViewItem)this.m_src_list.SelectedItems[0];
                this.m_src_list.Items.Remove(item);
                this.SetModified();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called on every SelectedIndexChanged and directly after add, swap and construction, so
        /// the toolbar buttons always reflect the current selection and row count.
        /// </summary>
        private void OnSelChangeSrcList(object sender, EventArgs e)
        {
            try
            {
                if (this.m_src_list.SelectedIndices.Count == 0)
                {
                    this.m_edit_src_reg.Enabled = false;
                    this.m_remove_src_reg.Enabled = false;
                    this.m_up_src_reg.Enabled = false;
                    this.m_down_src_reg.Enabled = false;
                    return;
                }
                int index = this.m_src_list.SelectedIndices[0];
                this.m_edit_src_reg.Enabled = true;
                this.m_remove_src_reg.Enabled = true;
                // Up is disabled on the first row and down on the last. A single row disables
                // both.
                this.m_up_src_reg.Enabled = index > 0;
                // With three rows, selecting index 0 enables down only. Index 1 enables both.
                // Index 2 enables up only, because 2 < 2 is false.
                this.m_down_src_reg.Enabled = index < (this.m_src_list.Items.Count - 1);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The rules are swapped between the two existing ListView items instead of moving the
        /// items, and the selection follows the moved rule. Repeated clicks therefore keep moving
        /// the same rule.
        /// </summary>
        private void SwapSelectionCriteriaExpressions(int index, int otherIndex)
        {
            // For example, with rules A, B and C and B selected, moving up swaps indices 1 and 0.
            // The list becomes B, A, C with row 0 selected.
            RegularExpressionListViewItem item = (RegularExpressionListViewItem)this.m_src_list.Items[index];
            RegularExpressionListViewItem other = (RegularExpressionListViewItem)this.m_src_list.Items[otherIndex];
            RegularExpressionItem content = item.Content;
            RegularExpressionItem otherContent = other.Content;
            item.Content = otherContent;
            other.Content = content;
            // Changing the selection raises SelectedIndexChanged, which updates up/down for the
            // new position.
            other.Selected = true;
            item.Selected = false;
            this.SetModified();
        }

        private void SelectionCriteriaExpressionUp(object sender, EventArgs e)
        {
            try
            {
                // Throws when nothing is selected, and the catch below then turns the click into a
                // no-op.
                int index = this.m_src_list.SelectedIndices[0];
                // The first row has nothing above it, so an up request there leaves the list
                // unchanged.
                if (index > 0)
                {
                    this.SwapSelectionCriteriaExpressions(index, index - 1);
                }
            }
            catch
            {
            }
        }

        private void SelectionCriteriaExpressionDown(object sender, EventArgs e)
        {
            try
            {
                int index = this.m_src_list.SelectedIndices[0];
                // With three rows and index 2 selected, 2 < 2 is false, so down does nothing on
                // the last row.
                if (index < (this.m_src_list.Items.Count - 1))
                {
                    this.SwapSelectionCriteriaExpressions(index, index + 1);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Apply is only ever re-disabled by OnApply and by the end of the Content setter.
        /// </summary>
        private void SetModified()
        {
            this.m_apply.Enabled = true;
        }

        /// <summary>
        /// Both default buttons share this handler, and the sender comparison picks which field to
        /// reset.
        /// </summary>
        private void OnDefault(object sender, EventArgs e)
        {
            this.SetModified();
            if (sender == this.m_objectclass_default)
            {
                this.m_objectclass.Text = MSADFilterCriterion.DEFAULT_CLASSES;
            }
            else if (sender == this.m_attributes_default)
            {
                // This default list has no proxyAddresses, so OnAttributesChanged disables the
                // proxy boxes. The values set here are still stored by Content.
                this.m_attributes.Text = MSADFilterCriterion.DEFAULT_ATTRIBUTES;
                this.m_proxy_fax.Checked = false;
                this.m_proxy_sms.Checked = false;
                this.m_proxy_vox.Checked = false;
                this.m_proxy_eum.Checked = true;
            }
        }

        /// <summary>
        /// Wired to the object class box's TextChanged, so it also runs for every text assigned in
        /// code.
        /// </summary>
        private void OnObjectClassChanged(object sender, EventArgs e)
        {
            // Text containing "(" is treated as an LDAP filter, not a comma list of classes. The
            // box shrinks back to its original width to make room for the status icon, and
            // browsing is disabled.
            if (this.m_objectclass.Text.Contains("("))
            {
                // For example, typing "(" into "user,contact" shrinks the box once. Later
                // keystrokes find the width already equal and skip the resize.
                if (this.m_objectclass.Width != this.m_org_obj_width)
                {
                    this.m_objectclass.Width = this.m_org_obj_width;
                }
                this.m_ldap_error_pic.Visible = true;
                this.m_browse_objectclass.Enabled = false;
                // This runs a synchronous LDAP check against m_DC on every keystroke while the
                // text looks like a filter.
                this.m_ldap_error_pic.Image = this.CheckFilterSyntax(this.m_DC, this.m_objectclass.Text) ? Resources.success_small : Resources.error_small;
            }
            else
            {
                // Deleting the last "(" finds the narrow width and widens the box again. Text that
                // was never a filter widens it on the first change after construction.
                if (this.m_objectclass.Width == this.m_org_obj_width)
                {
                    // Widened to the attribute box's width, so m_org_obj_width must hold the
                    // designer width captured in the constructor.
                    this.m_objectclass.Width = this.m_attributes.Width;
                }
                this.m_ldap_error_pic.Visible = false;
                this.m_browse_objectclass.Enabled = true;
            }
            this.SetModified();
        }

        /// <summary>
        /// The checkbox value itself is read only by Content and GetTestDataForSearch.
        /// </summary>
        private void OnCheckResponselists(object sender, EventArgs e)
        {
            this.SetModified();
        }

        /// <summary>
        /// Runs for changes in both the attributes box and the optional filter box.
        /// </summary>
        private void OnAttributesChanged(object sender, EventArgs e)
        {
            this.SetModified();
            // A case-insensitive substring test. The proxy options apply only when proxyAddresses
            // is among the read attributes.
            bool proxyEnabled = this.m_attributes.Text.ToLower().Contains("proxyaddresses");
            this.m_proxy_custom_text.Enabled = proxyEnabled;
            this.m_proxy_custom.Enabled = proxyEnabled;
            this.m_label_proxy_addresses.Enabled = proxyEnabled;
            this.m_proxy_eum.Enabled = proxyEnabled;
            this.m_proxy_vox.Enabled = proxyEnabled;
            this.m_proxy_sms.Enabled = proxyEnabled;
            this.m_proxy_fax.Enabled = proxyEnabled;
            // Overrides the assignment above. The custom text is editable only when its box is
            // both enabled and checked.
            this.m_proxy_custom_text.Enabled = this.m_proxy_custom.Checked && this.m_proxy_custom.Enabled;
        }

        /// <summary>
        /// Shared by the four proxy type boxes through Click and by the custom box through
        /// CheckedChanged.
        /// </summary>
        private void OnCheckedProxy(object sender, EventArgs e)
        {
            this.SetModified();
            if (sender == this.m_proxy_custom)
            {
                // The proxy type boxes are wired to Click, so setting them in code does not reach
                // this handler. Only the custom box uses CheckedChanged.
                this.m_proxy_custom_text.Enabled = this.m_proxy_custom.Checked;
            }
        }

        /// <summary>
        /// Each selector starts from the current box text. Only OK replaces that text, which then
        /// raises TextChanged and its handlers.
        /// </summary>
        private void OnBrowse(object sender, EventArgs e)
        {
            if (sender == this.m_browse_objectclass)
            {
                // The selectors receive the server and credentials but not the base DN or the GC
                // flag.
                using (ADItemSelector selector = new ADItemSelector(ADItemSelectionMode.ADItemSelectionObjectClass, this.m_objectclass.Text, this.m_DC, this.m_Username, this.m_Password))
                {
                    if (selector.ShowDialog(this) == DialogResult.OK)
                    {
                        this.m_objectclass.Text = selector.Objects;
                    }
                }
            }
            else if (sender == this.m_browse_attributes)
            {
                using (ADItemSelector selector = new ADItemSelector(ADItemSelectionMode.ADItemSelectionAttribute, this.m_attributes.Text, this.m_DC, this.m_Username, this.m_Password))
                {
                    if (selector.ShowDialog(this) == DialogResult.OK)
                    {
                        this.m_attributes.Text = selector.Objects;
                    }
                }
            }
        }

        private void OnCheckRegExp(object sender, EventArgs e)
        {
            // Disabling the table blocks the list and its toolbar. The rules are kept and still
            // stored.
            this.m_tbl_1.Enabled = this.m_src_regexp.Checked;
            this.SetModified();
        }

        /// <summary>
        /// Any edit, including one made through the Content setter, enables Apply.
        /// </summary>
        private void OnDisplaynameChange(object sender, EventArgs e)
        {
            this.SetModified();
        }

        /// <summary>
        /// Creates the controls, applies layout and text from the form's resources, and wires the
        /// handlers. Text boxes use TextChanged, which also fires for text set in code. Most
        /// checkboxes use Click, which does not fire when Checked is set in code.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(ADItemConfiguration));
            this.m_main_tab = new TabControl();
            this.m_tab_1 = new TabPage();
            this.m_opt_filter = new TextBox();
            this.m_label_optfilter = new Label();
            this.m_proxy_custom_text = new TextBox();
            this.m_proxy_custom = new CheckBox();
            this.label2 = new Label();
            this.m_label_optimization = new Label();
            this.m_displayname = new TextBox();
            this.m_label_displayname = new Label();
            this.m_label_regexp = new Label();
            this.m_ldap_error_pic = new PictureBox();
            this.m_attributes_default = new Button();
            this.m_label_proxy_addresses = new Label();
            this.m_use_resp_groups = new CheckBox();
            this.m_proxy_eum = new CheckBox();
            this.m_proxy_vox = new CheckBox();
            this.m_proxy_sms = new CheckBox();
            this.m_proxy_fax = new CheckBox();
            this.m_browse_attributes = new Button();
            this.m_attributes = new TextBox();
            this.m_browse_objectclass = new Button();
            this.m_objectclass_default = new Button();
            this.m_objectclass = new TextBox();
            this.m_label_attributes = new Label();
            this.m_tbl_1 = new TableLayoutPanel();
            this.m_src_list = new ListView();
            this.m_col_expression = new ColumnHeader();
            this.m_col_replacement = new ColumnHeader();
            this.m_toolbar_regexp_src = new ToolStrip();
            this.m_add_src_reg = new ToolStripButton();
            this.m_edit_src_reg = new ToolStripButton();
            this.m_remove_src_reg = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.m_up_src_reg = new ToolStripButton();
            this.m_down_src_reg = new ToolStripButton();
            this.label3 = new Label();
            this.m_pic = new PictureBox();
            this.m_label_headline = new Label();
            this.m_src_regexp = new CheckBox();
            this.m_label_objectclass = new Label();
            this.m_apply = new Button();
            this.m_cancel = new Button();
            this.m_ok = new Button();
            this.m_main_tab.SuspendLayout();
            this.m_tab_1.SuspendLayout();
            ((ISupportInitialize)this.m_ldap_error_pic).BeginInit();
            this.m_tbl_1.SuspendLayout();
            this.m_toolbar_regexp_src.SuspendLayout();
            ((ISupportInitialize)this.m_pic).BeginInit();
            base.SuspendLayout();
            this.m_main_tab.Controls.Add(this.m_tab_1);
            manager.ApplyResources(this.m_main_tab, "m_main_tab");
            this.m_main_tab.Name = "m_main_tab";
            this.m_main_tab.SelectedIndex = 0;
            this.m_tab_1.Controls.Add(this.m_opt_filter);
            this.m_tab_1.Controls.Add(this.m_label_optfilter);
            this.m_tab_1.Controls.Add(this.m_proxy_custom_text);
            this.m_tab_1.Controls.Add(this.m_proxy_custom);
            this.m_tab_1.Controls.Add(this.label2);
            this.m_tab_1.Controls.Add(this.m_label_optimization);
            this.m_tab_1.Controls.Add(this.m_displayname);
            this.m_tab_1.Controls.Add(this.m_label_displayname);
            this.m_tab_1.Controls.Add(this.m_label_regexp);
            this.m_tab_1.Controls.Add(this.m_ldap_error_pic);
            this.m_tab_1.Controls.Add(this.m_attributes_default);
            this.m_tab_1.Controls.Add(this.m_label_proxy_addresses);
            this.m_tab_1.Controls.Add(this.m_use_resp_groups);
            this.m_tab_1.Controls.Add(this.m_proxy_eum);
            this.m_tab_1.Controls.Add(this.m_proxy_vox);
            this.m_tab_1.Controls.Add(this.m_proxy_sms);
            this.m_tab_1.Controls.Add(this.m_proxy_fax);
            this.m_tab_1.Controls.Add(this.m_browse_attributes);
            this.m_tab_1.Controls.Add(this.m_attributes);
            this.m_tab_1.Controls.Add(this.m_browse_objectclass);
            this.m_tab_1.Controls.Add(this.m_objectclass_default);
            this.m_tab_1.Controls.Add(this.m_objectclass);
            this.m_tab_1.Controls.Add(this.m_label_attributes);
            this.m_tab_1.Controls.Add(this.m_tbl_1);
            this.m_tab_1.Controls.Add(this.label3);
            this.m_tab_1.Controls.Add(this.m_pic);
            this.m_tab_1.Controls.Add(this.m_label_headline);
            this.m_tab_1.Controls.Add(this.m_src_regexp);
            this.m_tab_1.Controls.Add(this.m_label_objectclass);
            manager.ApplyResources(this.m_tab_1, "m_tab_1");
            this.m_tab_1.Name = "m_tab_1";
            this.m_tab_1.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.m_opt_filter, "m_opt_filter");
            this.m_opt_filter.Name = "m_opt_filter";
            this.m_opt_filter.TextChanged += new EventHandler(this.OnAttributesChanged);
            manager.ApplyResources(this.m_label_optfilter, "m_label_optfilter");
            this.m_label_optfilter.Name = "m_label_optfilter";
            manager.ApplyResources(this.m_proxy_custom_text, "m_proxy_custom_text");
            this.m_proxy_custom_text.Name = "m_proxy_custom_text";
            manager.ApplyResources(this.m_proxy_custom, "m_proxy_custom");
            this.m_proxy_custom.Name = "m_proxy_custom";
            this.m_proxy_custom.UseVisualStyleBackColor = true;
            this.m_proxy_custom.CheckedChanged += new EventHandler(this.OnCheckedProxy);
            this.label2.BorderStyle = BorderStyle.Fixed3D;
            manager.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            manager.ApplyResources(this.m_label_optimization, "m_label_optimization");
            this.m_label_optimization.Name = "m_label_optimization";
            manager.ApplyResources(this.m_displayname, "m_displayname");
            this.m_displayname.Name = "m_displayname";
            this.m_displayname.TextChanged += new EventHandler(this.OnDisplaynameChange);
            manager.ApplyResources(this.m_label_displayname, "m_label_displayname");
            this.m_label_displayname.Name = "m_label_displayname";
            manager.ApplyResources(this.m_label_regexp, "m_label_regexp");
            this.m_label_regexp.Name = "m_label_regexp";
            this.m_ldap_error_pic.Image = Resources.error_small;
            manager.ApplyResources(this.m_ldap_error_pic, "m_ldap_error_pic");
            this.m_ldap_error_pic.Name = "m_ldap_error_pic";
            this.m_ldap_error_pic.TabStop = false;
            manager.ApplyResources(this.m_attributes_default, "m_attributes_default");
            this.m_attributes_default.Name = "m_attributes_default";
            this.m_attributes_default.UseVisualStyleBackColor = true;
            this.m_attributes_default.Click += new EventHandler(this.OnDefault);
            manager.ApplyResources(this.m_label_proxy_addresses, "m_label_proxy_addresses");
            this.m_label_proxy_addresses.Name = "m_label_proxy_addresses";
            manager.ApplyResources(this.m_use_resp_groups, "m_use_resp_groups");
            this.m_use_resp_groups.Name = "m_use_resp_groups";
            this.m_use_resp_groups.UseVisualStyleBackColor = true;
            this.m_use_resp_groups.Click += new EventHandler(this.OnCheckResponselists);
            manager.ApplyResources(this.m_proxy_eum, "m_proxy_eum");
            this.m_proxy_eum.Name = "m_proxy_eum";
            this.m_proxy_eum.UseVisualStyleBackColor = true;
            this.m_proxy_eum.Click += new EventHandler(this.OnCheckedProxy);
            manager.ApplyResources(this.m_proxy_vox, "m_proxy_vox");
            this.m_proxy_vox.Name = "m_proxy_vox";
            this.m_proxy_vox.UseVisualStyleBackColor = true;
            this.m_proxy_vox.Click += new EventHandler(this.OnCheckedProxy);
            manager.ApplyResources(this.m_proxy_sms, "m_proxy_sms");
            this.m_proxy_sms.Name = "m_proxy_sms";
            this.m_proxy_sms.UseVisualStyleBackColor = true;
            this.m_proxy_sms.Click += new EventHandler(this.OnCheckedProxy);
            manager.ApplyResources(this.m_proxy_fax, "m_proxy_fax");
            this.m_proxy_fax.Name = "m_proxy_fax";
            this.m_proxy_fax.UseVisualStyleBackColor = true;
            this.m_proxy_fax.Click += new EventHandler(this.OnCheckedProxy);
            manager.ApplyResources(this.m_browse_attributes, "m_browse_attributes");
            this.m_browse_attributes.Name = "m_browse_attributes";
            this.m_browse_attributes.UseVisualStyleBackColor = true;
            this.m_browse_attributes.Click += new EventHandler(this.OnBrowse);
            manager.ApplyResources(this.m_attributes, "m_attributes");
            this.m_attributes.Name = "m_attributes";
            this.m_attributes.TextChanged += new EventHandler(this.OnAttributesChanged);
            manager.ApplyResources(this.m_browse_objectclass, "m_browse_objectclass");
            this.m_browse_objectclass.Name = "m_browse_objectclass";
            this.m_browse_objectclass.UseVisualStyleBackColor = true;
            this.m_browse_objectclass.Click += new EventHandler(this.OnBrowse);
            manager.ApplyResources(this.m_objectclass_default, "m_objectclass_default");
            this.m_objectclass_default.Name = "m_objectclass_default";
            this.m_objectclass_default.UseVisualStyleBackColor = true;
            this.m_objectclass_default.Click += new EventHandler(this.OnDefault);
            manager.ApplyResources(this.m_objectclass, "m_objectclass");
            this.m_objectclass.Name = "m_objectclass";
            this.m_objectclass.TextChanged += new EventHandler(this.OnObjectClassChanged);
            manager.ApplyResources(this.m_label_attributes, "m_label_attributes");
            this.m_label_attributes.Name = "m_label_attributes";
            manager.ApplyResources(this.m_tbl_1, "m_tbl_1");
            this.m_tbl_1.Controls.Add(this.m_src_list, 0, 1);
            this.m_tbl_1.Controls.Add(this.m_toolbar_regexp_src, 0, 0);
            this.m_tbl_1.Name = "m_tbl_1";
            this.m_src_list.Columns.AddRange(new ColumnHeader[] { this.m_col_expression, this.m_col_replacement });
            manager.ApplyResources(this.m_src_list, "m_src_list");
            this.m_src_list.FullRowSelect = true;
            this.m_src_list.MultiSelect = false;
            this.m_src_list.Name = "m_src_list";
            this.m_src_list.UseCompatibleStateImageBehavior = false;
            this.m_src_list.View = View.Details;
            this.m_src_list.SelectedIndexChanged += new EventHandler(this.OnSelChangeSrcList);
            this.m_src_list.DoubleClick += new EventHandler(this.OnSrcList1DblClick);
            manager.ApplyResources(this.m_col_expression, "m_col_expression");
            manager.ApplyResources(this.m_col_replacement, "m_col_replacement");
            this.m_toolbar_regexp_src.GripStyle = ToolStripGripStyle.Hidden;
            this.m_toolbar_regexp_src.Items.AddRange(new ToolStripItem[] { this.m_add_src_reg, this.m_edit_src_reg, this.m_remove_src_reg, this.toolStripSeparator1, this.m_up_src_reg, this.m_down_src_reg });
            manager.ApplyResources(this.m_toolbar_regexp_src, "m_toolbar_regexp_src");
            this.m_toolbar_regexp_src.Name = "m_toolbar_regexp_src";
            this.m_toolbar_regexp_src.RenderMode = ToolStripRenderMode.Professional;
            manager.ApplyResources(this.m_add_src_reg, "m_add_src_reg");
            this.m_add_src_reg.Name = "m_add_src_reg";
            this.m_add_src_reg.Click += new EventHandler(this.AddSelectionCriteriaExpression);
            manager.ApplyResources(this.m_edit_src_reg, "m_edit_src_reg");
            this.m_edit_src_reg.Name = "m_edit_src_reg";
            this.m_edit_src_reg.Click += new EventHandler(this.EditSelectionCriteriaExpression);
            manager.ApplyResources(this.m_remove_src_reg, "m_remove_src_reg");
            this.m_remove_src_reg.Name = "m_remove_src_reg";
            this.m_remove_src_reg.Click += new EventHandler(this.RemoveSelectionCriteriaExpression);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            manager.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.m_up_src_reg.Image = Resources.ArrowUpSmall;
            manager.ApplyResources(this.m_up_src_reg, "m_up_src_reg");
            this.m_up_src_reg.Name = "m_up_src_reg";
            this.m_up_src_reg.Click += new EventHandler(this.SelectionCriteriaExpressionUp);
            this.m_down_src_reg.Image = Resources.ArrowDnSmall;
            manager.ApplyResources(this.m_down_src_reg, "m_down_src_reg");
            this.m_down_src_reg.Name = "m_down_src_reg";
            this.m_down_src_reg.Click += new EventHandler(this.SelectionCriteriaExpressionDown);
            this.label3.BorderStyle = BorderStyle.Fixed3D;
            manager.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.m_pic.Image = Resources.icon;
            manager.ApplyResources(this.m_pic, "m_pic");
            this.m_pic.Name = "m_pic";
            this.m_pic.TabStop = false;
            manager.ApplyResources(this.m_label_headline, "m_label_headline");
            this.m_label_headline.Name = "m_label_headline";
            manager.ApplyResources(this.m_src_regexp, "m_src_regexp");
            this.m_src_regexp.Name = "m_src_regexp";
            this.m_src_regexp.UseVisualStyleBackColor = true;
            this.m_src_regexp.Click += new EventHandler(this.OnCheckRegExp);
            manager.ApplyResources(this.m_label_objectclass, "m_label_objectclass");
            this.m_label_objectclass.Name = "m_label_objectclass";
            manager.ApplyResources(this.m_apply, "m_apply");
            this.m_apply.Name = "m_apply";
            this.m_apply.UseVisualStyleBackColor = true;
            this.m_apply.Click += new EventHandler(this.OnApply);
            manager.ApplyResources(this.m_cancel, "m_cancel");
            this.m_cancel.Name = "m_cancel";
            this.m_cancel.UseVisualStyleBackColor = true;
            this.m_cancel.Click += new EventHandler(this.OnCancel);
            manager.ApplyResources(this.m_ok, "m_ok");
            this.m_ok.Name = "m_ok";
            this.m_ok.UseVisualStyleBackColor = true;
            this.m_ok.Click += new EventHandler(this.OnOK);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.m_ok);
            base.Controls.Add(this.m_cancel);
            base.Controls.Add(this.m_apply);
            base.Controls.Add(this.m_main_tab);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.Name = "ADItemConfiguration";
            this.m_main_tab.ResumeLayout(false);
            this.m_tab_1.ResumeLayout(false);
            this.m_tab_1.PerformLayout();
            ((ISupportInitialize)this.m_ldap_error_pic).EndInit();
            this.m_tbl_1.ResumeLayout(false);
            this.m_tbl_1.PerformLayout();
            this.m_toolbar_regexp_src.ResumeLayout(false);
            this.m_toolbar_regexp_src.PerformLayout();
            ((ISupportInitialize)this.m_pic).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Native Windows LDAP entry points used only by CheckFilterSyntax, where a return value of
        /// 0 is treated as success.
        /// </summary>
        [DllImport("Wldap32.dll")]
        private static extern IntPtr ldap_open(string HostName, uint Port);
        [DllImport("Wldap32.dll")]
        private static extern uint ldap_check_filter(IntPtr Handle, string Filter);
        [DllImport("Wldap32.dll")]
        private static extern uint ldap_unbind_s(IntPtr Handle);
        [DllImport("Wldap32.dll")]
        private static extern uint ldap_bind_s(IntPtr Handle, string Dn, string Credentials, uint Method);

        /// <summary>
        /// Reading and writing both go through the controls. No criterion object is kept between
        /// calls.
        /// </summary>
        public MSADFilterCriterion Content
        {
            get
            {
                // Every read builds a new criterion, so changes to the returned object do not
                // affect the dialog.
                MSADFilterCriterion criterion = new MSADFilterCriterion();
                criterion.Displayname = this.m_displayname.Text;
                criterion.Selection_ObjectClasses = this.m_objectclass.Text;
                criterion.Selection_Use_Global_Response = this.m_use_resp_groups.Checked;
                criterion.Selection_Attributes = this.m_attributes.Text;
                criterion.Selection_Optional_Filter = this.m_opt_filter.Text;
                criterion.Selection_Proxy_Fax = this.m_proxy_fax.Checked;
                criterion.Selection_Proxy_Sms = this.m_proxy_sms.Checked;
                criterion.Selection_Proxy_Vox = this.m_proxy_vox.Checked;
                criterion.Selection_Proxy_Eum = this.m_proxy_eum.Checked;
                criterion.Selection_RegularExpressionEnabled = this.m_src_regexp.Checked;
                // The custom address is stored only while its box is checked, and as an empty
                // string otherwise.
                criterion.Selection_Custom_Proxy_Address = this.m_proxy_custom.Checked ? this.m_proxy_custom_text.Text : "";
                // Items are added in list order, so the up/down ordering is what gets stored.
                foreach (RegularExpressionListViewItem item in this.m_src_list.Items)
                {
                    criterion.Selection_ExpressionItems.Add(item.Content);
                }
                return criterion;
            }
            set
            {
                // Expected to be set once, after construction in edit mode.
                MSADFilterCriterion content = value;
                // An exception stops the remaining field assignments, but the expression items
                // below are still loaded.
                try
                {
                    this.m_displayname.Text = content.Displayname;
                    // Raises TextChanged, so OnObjectClassChanged runs here and may perform the
                    // LDAP filter check.
                    this.m_objectclass.Text = content.Selection_ObjectClasses;
                    this.m_opt_filter.Text = content.Selection_Optional_Filter;
                    // Setting Checked in code does not raise Click, so no handler runs for this
                    // box or for the four proxy boxes below.
                    this.m_use_resp_groups.Checked = content.Selection_Use_Global_Response;
                    // OnAttributesChanged runs here and sets the proxy controls' enabled state
                    // from the loaded attribute list.
                    this.m_attributes.Text = content.Selection_Attributes;
                    this.m_proxy_fax.Checked = content.Selection_Proxy_Fax;
                    this.m_proxy_sms.Checked = content.Selection_Proxy_Sms;
                    this.m_proxy_vox.Checked = content.Selection_Proxy_Vox;
                    this.m_proxy_eum.Checked = content.Selection_Proxy_Eum;
                    this.m_src_regexp.Checked = content.Selection_RegularExpressionEnabled;
                    this.m_proxy_custom_text.Text = content.Selection_Custom_Proxy_Address;
                    // The custom checkbox is not stored separately. It is checked exactly when a
                    // custom address is non-empty.
                    this.m_proxy_custom.Checked = content.Selection_Custom_Proxy_Address.Length > 0;
                }
                catch
                {
                }
                // Rules are appended to whatever is already in the list, so setting Content twice
                // duplicates them.
                foreach (RegularExpressionItem item in content.Selection_ExpressionItems)
                {
                    // Each stored rule gets its own list item, appended in the criterion's order.
                    this.m_src_list.Items.Add(new RegularExpressionListViewItem(item));
                }
                // CheckBox.Click is not raised when Checked is set in code, so the regex table's
                // enabled state has to be synced by hand here.
                this.OnCheckRegExp(this, new EventArgs());
                // Must come last. Every text assignment above fires a TextChanged handler that
                // calls SetModified, so a freshly loaded criterion would otherwise show as
                // modified.
                this.m_apply.Enabled = false;
            }
        }
    }
}
