using System;
using System.Windows.Forms;

namespace BrareMex.DirectoryService.Configuration
{
    /// <summary>
    /// This class represents an item in the hardware list.
    /// </summary>
    public class HardwareListViewItem : ListViewItem
    {
        /// <summary>
        /// Display name of hardware device.
        /// </summary>
        private string m_name;
        /// <summary>
        /// IP Address of hardware device.
        /// </summary>
        private string m_ipaddress;
        /// <summary>
        /// Description of hardware device.
        /// </summary>
        private string m_description;
        /// <summary>
        /// Password of hardware device.
        /// </summary>
        private string m_password;
        /// <summary>
        /// GUID of hardware device.
        /// </summary>
        private string m_guid;

        /// <summary>
        /// The description must not be null here, because Replace is called on it directly; the
        /// BoxDescription setter accepts null. An item with an empty name is shown by its address.
        /// </summary>
        public HardwareListViewItem( string Name, string IPAddress, string Description, string Password, string Guid )
        {
            m_name = Name;
            m_ipaddress = IPAddress;
            m_description = Description;
            m_password = Password;
            m_guid = Guid;

            // Set image index.
            ImageIndex = 0;
            
            // Assign data to item
            Text = m_name;
            // Only an empty name falls back to the address; a null name does not.
            if (Text=="")
                Text = m_ipaddress;

            String temp_string = m_description;
            // The multi-line description is shown on one line, so "a\r\nb" becomes "a; b".
            temp_string = temp_string.Replace("\r\n", "; ");
            // Sub-item 1 is created here, and BoxDescription relies on it.
            SubItems.Add(temp_string);
        }

        public string BoxAddress
        {
            get { return m_ipaddress; }
            set 
            {
                m_ipaddress = value;
                // The address is the visible text only while the name is empty.
                if (m_name == "")
                    Text = m_ipaddress;
            }
        }

        public string BoxName
        {
            get { return m_name; }
            set 
            {
                m_name = value;
                Text = m_name;
                if (Text == "")
                    Text = m_ipaddress;
            }
        }

        public string BoxDescription
        {
            get { return m_description; }
            set
            {
                m_description = value;
                // A null description shows as an empty cell.
                SubItems[1].Text = m_description == null ? "" : m_description.Replace("\r\n", "; ");
            }
        }

        /// <summary>
        /// The password is kept with the item for saving and editing. It is never shown in the list
        /// or the tooltip.
        /// </summary>
        public string BoxPassword
        {
            get { return m_password; }
            set { m_password = value; }
        }

        public string BoxID
        {
            get { return m_guid; }
            set {m_guid = value;}
        }
    }
}
