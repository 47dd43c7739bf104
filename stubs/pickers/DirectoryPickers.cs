// Stand-ins for the Windows directory pickers that the AD list dialog (ADListConfiguration)
// opens: the directory object picker (DirectoryObjectPickerDialog) and the container browser
// (DsBrowseForContainer). Neither exists outside Windows; here each shows a plain input box and
// returns what the user enters. Only the members that the AD plugin calls are here. Compiled into it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
    [Flags]
    public enum PickerObjectTypes
    {
        Users = 0x1,
        Groups = 0x2,
        Computers = 0x4,
        Contacts = 0x8,
        WellKnownPrincipals = 0x20
    }

    [Flags]
    public enum PickerLocations
    {
        JoinedDomain = 0x2,
        All = 0x7F
    }

    /// <summary>
    /// The entered text, as the object's name and its user principal name.
    /// </summary>
    public class PickerObject
    {
        public string Name = "";
        public string Upn = "";
    }

    public class DirectoryObjectPickerDialog
    {
        public PickerLocations AllowedLocations;
        public PickerObjectTypes AllowedObjectTypes;
        public PickerLocations DefaultLocations;
        public PickerObjectTypes DefaultObjectTypes;
        public bool MultiSelect;
        public string TargetComputer = "";
        public PickerObject SelectedObject;

        public DialogResult ShowDialog()
        {
            string text = TargetComputer;
            DialogResult result = DirectoryPickerInput.Show(null, "Select " + AllowedObjectTypes, "Name:", ref text);
            SelectedObject = (result == DialogResult.OK) ? new PickerObject { Name = text, Upn = text } : null;
            return result;
        }
    }

    [Flags]
    public enum DsBrowseForContainerFlags
    {
        DSBI_ENTIREDIRECTORY = 0x90000,
        DSBI_HASCREDENTIALS = 0x200000,
        DSBI_RETURNOBJECTCLASS = 0x1000000
    }

    public enum ADS_FORMAT_ENUM
    {
        ADS_FORMAT_X500_DN = 7
    }

    public class DsBrowseForContainer
    {
        public string Caption = "";
        public string Title = "";
        public ADS_FORMAT_ENUM ReturnFormat;
        public bool UseGC;
        public string Path = "";
        public DsBrowseForContainerFlags Flags;
        public string UserName = "";
        public string Password = "";

        public void Initialize()
        {
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            string text = Path;
            DialogResult result = DirectoryPickerInput.Show(owner, Caption, Title, ref text);
            if (result == DialogResult.OK)
                Path = text;
            return result;
        }
    }

    /// <summary>
    /// A one-line input box with OK and Cancel.
    /// </summary>
    internal static class DirectoryPickerInput
    {
        public static DialogResult Show(IWin32Window owner, string caption, string prompt, ref string text)
        {
            Form form = new Form { Text = caption, ClientSize = new Size(420, 96), FormBorderStyle = FormBorderStyle.FixedDialog,
                MaximizeBox = false, MinimizeBox = false, StartPosition = owner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent, Name = "DirectoryPickerInput" };
            Label label = new Label { Text = prompt, Location = new Point(12, 12), Size = new Size(396, 16) };
            TextBox box = new TextBox { Text = text, Location = new Point(12, 32), Size = new Size(396, 20), Name = "m_input" };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 62), Size = new Size(75, 23) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 62), Size = new Size(75, 23) };
            form.Controls.AddRange(new Control[] { label, box, ok, cancel });
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            DialogResult result = form.ShowDialog(owner);
            text = box.Text;
            form.Dispose();
            return result;
        }
    }
}
