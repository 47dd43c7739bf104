using System;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration
{
	/// <summary>
	/// Summary description for BoxListViewItem.
	/// 
	/// Derived item class for Windows ListView to display an DS station.
	/// </summary>
	public class BoxListViewItem : System.Windows.Forms.ListViewItem
  {
		// constants & variables
		private string m_name;
		private string m_version;
		private string m_ip;
		private string m_channels;
		
		#region Cstor
		/// <summary>
		/// Initializes a new instance of the <see cref="BoxListViewItem"/> class.
		/// </summary>
		public BoxListViewItem()
		  {
			// Placeholder values, shown in the columns like real data.
			m_name       = "OMG00000";
			m_version    = "OMG 4.0";
			m_ip         = "127.0.0.1";
			m_channels   = "0";
			
			// Text fills the first column. Sub-items must follow in column order: version,
			// address, channels.
			Text         = m_name;
			SubItems.Add (m_version);
			SubItems.Add (m_ip);
			SubItems.Add (m_channels);
			// Index 0 is the box image in the owning list's image list.
			ImageIndex   = 0;
		  }

		/// <summary>
		/// Creates a new instance of the <see cref="BoxListViewItem"/> class.
		/// </summary>
		/// <param name="boxitem">box item structure</param>
		public BoxListViewItem(BoxItem boxitem)
		{
			m_name       = boxitem.BoxName;
			m_version    = boxitem.Version;
			m_ip         = boxitem.IpAddress;
			// Channels are stored as text, so the column holds the decimal string of the count.
			m_channels	 = boxitem.Channels.ToString();
			
			Text         = m_name;
			SubItems.Add (m_version);
			SubItems.Add (m_ip);
			SubItems.Add (m_channels);
			ImageIndex   = 0;
		}

		#endregion
		
		#region Public member functions
		/// <summary>
		/// Gets box name.
		/// </summary>
		public string BoxName
		{
			get
			{
				return m_name;
			}
		}
		
		/// <summary>
		/// Gets box version.
		/// </summary>
		public string BoxVersion
		{
			get
			{
				return m_version;
			}
		}
		
		/// <summary>
		/// Gets box ip address.
		/// </summary>
		public string BoxIPAddress
		{
			get
			{
				return m_ip;
			}
		}
		
		/// <summary>
		/// Gets box channels.
		/// </summary>
		public string BoxChannels
		{
			get
			{
				return m_channels;
			}
		}
		
		#endregion
	}
}
