/*
 * Provides a modal dialog for editing a search regular expression and an optional replacement,
 * with a live preview against test text. Edits to the pattern or replacement box first check that
 * it parses, then rerun the preview in OnChangeTestText when test text is present, and finally
 * enable Apply through SetModified. The dialog reads and writes its result through the Content
 * property. The step buttons walk one shared index through either a string array or a
 * RegularExpressionEditorTestData list, whichever the constructor was given, and load the chosen
 * value into the test box.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Resources;
using System.Reflection;

namespace BrareMex.DirectoryService.Configuration.Common
{
    public partial class RegularExpressionEditor : Form
    {
        /// <summary>
        /// Shared cursor into whichever test source is set; it starts at 0, and the forward button
        /// increments before it shows a value.
        /// </summary>
        int m_test_data_index = 0;

        /// <summary>
        /// At most one of these two sources is set, by the matching constructor; the array wins
        /// wherever both are checked.
        /// </summary>
        string[] m_test_data = null;
        RegularExpressionEditorTestData m_adv_test_data = null;

        /// <summary>
        /// Status kinds used by setGeneralInfo, setSearchPic and setReplacementPic.
        /// </summary>
        private const int TYPE_NONE = 0;
        private const int TYPE_ERROR = 1;
        private const int TYPE_WARNING = 2;
        private const int TYPE_INFO = 3;
        private const int TYPE_SUCCESS = 4;

        public RegularExpressionEditor()
        {
            InitializeComponent();
            // Only this constructor disables the step buttons, because it supplies no test values.
            m_test_forward.Enabled = false;
            m_test_backward.Enabled = false;
            setSearchPic(TYPE_NONE);
            setReplacementPic(TYPE_NONE);
            setGeneralInfo(TYPE_NONE, "");
            m_apply.Enabled = false;
        }

        public RegularExpressionEditor(string[] OptionalTestData)
        {
            InitializeComponent();     
            m_test_data = OptionalTestData;
            setSearchPic(TYPE_NONE);
            setReplacementPic(TYPE_NONE);
            setGeneralInfo(TYPE_NONE, "");
            m_apply.Enabled = false;
        }

        public RegularExpressionEditor(RegularExpressionEditorTestData OptionalTestData)
        {
            InitializeComponent();
            m_adv_test_data = OptionalTestData;
            setSearchPic(TYPE_NONE);
            setReplacementPic(TYPE_NONE);
            setGeneralInfo(TYPE_NONE, "");
            m_apply.Enabled = false;
        }

        private void SetModified()
        {
            m_apply.Enabled = true;
        }

        private void OnLink(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("IExplore.Exe", "http://msdn.microsoft.com/de-de/library/az24scfc(v=vs.110).aspx");
        }

        private void OnChangeSearchPattern(object sender, EventArgs e)
        {
            try
            {
                // Matching against an empty string is used only to make the pattern parse; a bad
                // pattern throws ArgumentException, which shows the error and returns before Apply
                // is enabled.
                Regex.Match("", m_search_pattern.Text);
                
                //evaluete testdata?
                if (m_testtext.Text.Length > 0)
                    OnChangeTestText(sender, e);
            }
            catch (ArgumentException)
            {
                setGeneralInfo(TYPE_ERROR, GetResourceString("ids_pattern_invalid"));
                return;
            }

            setGeneralInfo(TYPE_NONE, "");

            SetModified();
        }

        private string GetResourceString(string str)
        {
            ResourceManager ResManager = new ResourceManager
                ("BrareMex.DirectoryService.Configuration.Common.Satellite_Resources.Resources", GetType().Assembly);
            ResourceManager ResDefault = global::BrareMex.DirectoryService.Configuration.Common.Properties.Resources.ResourceManager;
            try
            {
                // The fallback to the default resources and then to "<?>" happens only when a
                // lookup throws.
                return ResManager.GetString(str);
            }
            catch
            {
                try
                {
                    return ResDefault.GetString(str);
                }
                catch
                {
                    return "<?>";
                }
            }
        }
        
        private void setGeneralInfo(int Type, string Text)
        {
            // Any other value, including TYPE_SUCCESS, leaves both the image and the text
            // unchanged.
            if (Type == TYPE_NONE)
            {
                m_pic_status.Image = null;
                m_label_errortext.Text = Text;
            }
            else if (Type == TYPE_ERROR)
            {
                m_pic_status.Image = BrareMex.DirectoryService.Configuration.Common.Properties.Resources.error;
                m_label_errortext.Text = Text;
            }
            else if (Type == TYPE_WARNING)
            {
                m_pic_status.Image = BrareMex.DirectoryService.Configuration.Common.Properties.Resources.warning;
                m_label_errortext.Text = Text;
 
            }
            else if (Type == TYPE_INFO)
            {
                m_pic_status.Image = BrareMex.DirectoryService.Configuration.Common.Properties.Resources.info;
                m_label_errortext.Text = Text;
            }
        }

        public void EnableReplacement(bool enable)
        {
            m_replacement_pattern.Enabled = enable;
            // Toggling the box also counts as a change, so Apply becomes enabled either way.
            SetModified();
        }

        private void setSearchPic(int Type)
        {
            switch (Type)
            {
                case TYPE_ERROR:
                    m_pic_testtext.Image = BrareMex.DirectoryService.Configuration.Common.Properties.Resources.error_small;
                    break;
                case TYPE_WARNING:
                    m_pic_testtext.Image = BrareMex.DirectoryService.Configuration.Common.Properties.Resources.warning_small;
                    break;
                case TYPE_INFO:
                    m_pic_testtext.Image = BrareMex.DirectoryService.Configuration.Common.Properties.Resources.info_small;
                    break;
                case TYPE_SUCCESS:
                    m_pic_testtext.Image = BrareMex.DirectoryService.Configuration.Common.Properties.Resources.success_small;
                    break;
                // TYPE_NONE and any unknown value land here and show the neutral icon.
                default:
                    m_pic_testtext.Image = BrareMex.DirectoryService.Configuration.Common.Properties.Resources.none_small;
                    break;
            }
        }

        private void setReplacementPic(int Type)
        {
            switch (Type)
            {
                case TYPE_ERROR:
                    m_pic_testreplacement.Image = BrareMex.DirectoryService.Configuration.Common.Properties.Resources.error_small;
                    break;
                case TYPE_WARNING:
                    m_pic_testreplacement.Image = BrareMex.DirectoryService.Configuration.Common.Properties.Resources.warning_small;
                    break;
                case TYPE_INFO:
                    m_pic_testreplacement.Image = BrareMex.DirectoryService.Configuration.Common.Properties.Resources.info_small;
                    break;
                case TYPE_SUCCESS:
                    m_pic_testreplacement.Image = BrareMex.DirectoryService.Configuration.Common.Properties.Resources.success_small;
                    break;
                default:
                    m_pic_testreplacement.Image = BrareMex.DirectoryService.Configuration.Common.Properties.Resources.none_small;
                    break;
            }
        }

        private void OnBrowsePattern(object sender, EventArgs e)
        {
            // The button's location is converted through the form's client-to-screen mapping, and
            // the menu opens 32 pixels right of and below that point.
            Point pt = PointToScreen(m_browse_pattern.Location);

            pt.X += 32;
            pt.Y += 32;

            m_regex_pattern_contextmenu.Show(pt);
        }

        private void OnChangeReplacement(object sender, EventArgs e)
        {
            Regex re = null;
            
            try
            {
                // An invalid search pattern makes the replacement impossible to check, so the
                // method returns quietly without touching the status line or Apply.
                re = new Regex(m_search_pattern.Text);
            }
            catch
            {
                //we need a valid regex - its not the right time to popup error messages!!!
                return;
            }

            try
            {
                // The replacement is checked here in its raw typed form, before any \N rewrite,
                // and any exception is reported as an invalid replacement. OnChangeTestText
                // catches its own errors, so those never reach this catch.
                re.Replace("", m_replacement_pattern.Text);
                //evaluete testdata?
                if (m_testtext.Text.Length > 0)
                    OnChangeTestText(sender, e);
            }
            catch
            {
                setGeneralInfo(TYPE_ERROR, GetResourceString("ids_replacement_pattern_invalid"));
                return;
            }

            setGeneralInfo(TYPE_NONE, "");
            SetModified();
        }

        private void OnBrowseReplacement(object sender, EventArgs e)
        {
            Point pt = PointToScreen(m_browse_repl.Location);

            pt.X += 32;
            pt.Y += 32;

            m_regex_replacement_contextmenu.Show(pt);
        }

        private string MakePriroza(string Replacement)
        {
            string res = Replacement;

            // Rewrites \0 through \9 into ${0} through ${9}, in ascending order. For example,
            // "\1-\2" becomes "${1}-${2}". "\10" becomes "${1}0", because \1 is replaced before 10
            // is ever reached.
            for (int i = 0; i < 10; i++)
            {
                string a = string.Format("\\{0}", i);
                string b = string.Format("${{{0}}}", i);

                res = res.Replace(a, b);
            }

            return res;
        }

        private void OnChangeTestText(object sender, EventArgs e)
        {
            string text = m_testtext.Text;
            string pat = m_search_pattern.Text;
            string repl = m_replacement_pattern.Text;

            try
            {
                // The regex is rebuilt and compiled on every call, and only the first match is
                // previewed.
                Regex re = new Regex(pat, RegexOptions.Compiled);

                Match m = re.Match(text);

                // The search icon is set before the replacement is evaluated. An exception further
                // down leaves this icon updated while the previous preview text stays.
                if (m.Success)
                    setSearchPic(TYPE_SUCCESS);
                else
                    setSearchPic(TYPE_WARNING);

                if (repl.Length > 0)
                {
                    // The replacement is typed with \N group references and rewritten to ${N}
                    // before Match.Result, so the preview shows the group values. A failed match
                    // gives an empty result.
                    string res = m.Success ? m.Result(MakePriroza(repl)) : "";

                    // An empty result shows a warning even when the match succeeded, for example a
                    // replacement that refers only to groups that captured nothing.
                    if (res.Length > 0)
                        setReplacementPic(TYPE_SUCCESS);
                    else
                        setReplacementPic(TYPE_WARNING);

                    m_test_replacement.Text = res;
                }
                else
                {
                    m_test_replacement.Text = "";
                    setReplacementPic(TYPE_NONE);
                }
            }
            catch
            {
                // Any failure, such as an invalid pattern, leaves the icons and preview as they
                // were; the status line is set by the change handlers instead.
                return;
            }
        }

        public RegularExpressionItem Content
        {
            get
            {
                RegularExpressionItem ret = new RegularExpressionItem();
                ret.Expression = m_search_pattern.Text;
                ret.Replacement = m_replacement_pattern.Text;
                // The type follows only from whether the replacement is empty: "" means matching,
                // and anything else means substitute.
                ret.ExpressionType = RegularExpressionType.RegularExpressionTypeItemMatching;

                if(ret.Replacement != "")
                    ret.ExpressionType = RegularExpressionType.RegularExpressionTypeItemSubstitute;

                return ret;
            }
            set
            {
                // A null value throws at tmp.Expression. Setting both texts fires their
                // TextChanged handlers, which validate them and can enable Apply.
                RegularExpressionItem tmp = value;

                m_search_pattern.Text = tmp.Expression;
                m_replacement_pattern.Text = tmp.Replacement;
             
            }
        }

        private void OnOK(object sender, EventArgs e)
        {
            // Apply only resets its button, so OK writes nothing itself before closing with
            // DialogResult.OK.
            OnApply(sender, e);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OnApply(object sender, EventArgs e)
        {
            m_apply.Enabled = false;
        }

        private void OnPatternAdd(object sender, EventArgs e)
        {
            try
            {
                // Only the first space-separated word of the menu text is appended. An empty or
                // all-space text makes SubItems[0] throw, which the empty catch swallows, so
                // nothing is added.
                string[] SubItems = ((ToolStripMenuItem)sender).Text.Split(new string[]{" "},StringSplitOptions.RemoveEmptyEntries);
                string t = m_search_pattern.Text;
                t += SubItems[0]; //because, \t soll really be a element
              
               // Assigning the text raises OnChangeSearchPattern, which validates it and refreshes
               // the preview.
               m_search_pattern.Text = t;

            }
            catch
            { }
        }

        private void OnReplacementAdd(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem m = (ToolStripMenuItem)sender;

                string t = m_replacement_pattern.Text;
                // The designer sets each Tag to \0 through \9, which MakePriroza later rewrites to
                // ${N} for the preview. A null Tag formats as an empty string.
                t += string.Format("{0}", m.Tag);
               
                m_replacement_pattern.Text = t;

            }
            catch
            { }
        }

        /// <summary>
        /// True when a source of test values is set but holds none.
        /// </summary>
        private bool NoTestValues()
        {
            // With neither source set, this returns false, so the step handlers still run but show
            // nothing.
            return m_test_data != null ? m_test_data.Length == 0 : m_adv_test_data != null && m_adv_test_data.Count == 0;
        }

        private void OnTestBack(object sender, EventArgs e)
        {
            // With no test values the step buttons do nothing.
            if (NoTestValues())
                return;

            // The index stops at 0: pressing back at index 0 shows the first value again.
            m_test_data_index--;

            if (m_test_data_index < 0)
                m_test_data_index = 0;

            // The array is checked first, the same order NoTestValues uses.
            if (m_test_data != null)
                m_testtext.Text = m_test_data[m_test_data_index];
            else if (m_adv_test_data != null)
            {
                m_testtext.Displayname = m_adv_test_data[m_test_data_index].OptionalDisplayname;
                m_testtext.Text = m_adv_test_data[m_test_data_index].Value;
            }
        }

        private void OnTestForward(object sender, EventArgs e)
        {
            if (NoTestValues())
                return;

            // The increment happens before display, so the first forward press from the start
            // shows entry 1. With a single entry, 1 is clamped back to 0.
            m_test_data_index++;

            if (m_test_data != null)
            {
                // The index stops at the last entry. With 3 values, index 2 becomes 3 and is
                // clamped back to 2.
                if (m_test_data_index >= m_test_data.Length)
                    m_test_data_index = m_test_data.Length - 1;

                m_testtext.Text = m_test_data[m_test_data_index];
            }
            else if (m_adv_test_data != null)
            {
                if (m_test_data_index >= m_adv_test_data.Count)
                    m_test_data_index = m_adv_test_data.Count - 1;

                // The display name is set together with the value for each entry of the advanced
                // list.
                m_testtext.Displayname = m_adv_test_data[m_test_data_index].OptionalDisplayname;
                m_testtext.Text = m_adv_test_data[m_test_data_index].Value;
            }
        }
    }
}
