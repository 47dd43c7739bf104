/*
 * A tree-view node that carries a configuration node type, a display name, a description, a
 * modification time and an optional link to a loaded plugin. Every constructor sets Text and the
 * display name to the same string. The two typed constructors also pick the node's image from its
 * type, while the others use image 0. The Description and Displayname setters stamp the current
 * time, but PluginInterface does not.
 */
namespace BrareMex.DirectoryService.Configuration.Common
{
	using System;
	using System.Windows.Forms;

	public class CfgTreeNode:TreeNode
	{
		/// <summary>
		/// Decides the image index in the typed constructors; no member changes it after
		/// construction.
		/// </summary>
		private CfgNodeType m_NodeType;
		/// <summary>
		/// Set when the node is built, to now or to the caller's value in the four-argument
		/// constructor, and reset to now by the Description and Displayname setters.
		/// </summary>
		private DateTime    m_LastModified;
		private string      m_Description;
		/// <summary>
		/// Kept equal to Text by every constructor and by the Displayname setter; assigning Text
		/// directly leaves it unchanged.
		/// </summary>
		private string      m_DisplayName;
		/// <summary>
		/// Null unless the node was built from a plugin or PluginInterface was set.
		/// </summary>
		private OmServicePlugin m_plugin_interface;

		public CfgTreeNode()
		{
			Text         = "Unknown Object";
			m_DisplayName= Text;
			m_Description= "unknown";
			m_LastModified = DateTime.Now;
			m_NodeType   = CfgNodeType.CfgNodeTypeDefault;
			ImageIndex = 0;
			SelectedImageIndex = 0;
			m_plugin_interface = null;
		}

		/// <summary>
		/// Takes name, description and node type from the plugin, but the image stays 0 whatever
		/// the type; a null plugin throws when PluginName is read.
		/// </summary>
		public CfgTreeNode(OmServicePlugin plugin)
		{
			Text         = plugin.PluginName;
			m_DisplayName= Text;
			ImageIndex = 0;
			SelectedImageIndex = 0;
			m_Description= plugin.PluginName;
			m_LastModified = DateTime.Now;
			m_NodeType   = plugin.NodeType;
			m_plugin_interface = plugin;
		}

		public CfgTreeNode(CfgNodeType NodeType,string Displayname,string Description)
		{
			Text         = Displayname;
			m_DisplayName= Text;
			m_Description= Description;
			m_LastModified = DateTime.Now;
			m_NodeType   = NodeType;
			m_plugin_interface = null;

			// Image indexes by type: Hardware 1, Sources 3, CSV 4, ServiceConfig 5, TXT 6;
			// Default, AD, LDAP, Manual and any other value get 0, and no type maps to 2. The
			// four-argument constructor repeats this table, so both must change together.
			switch(NodeType)
			{
				case CfgNodeType.CfgNodeTypeDefault:
					ImageIndex = SelectedImageIndex = 0;
					break;
				case CfgNodeType.CfgNodeTypeHardware:
					ImageIndex = SelectedImageIndex = 1;
					break;
				case CfgNodeType.CfgNodeTypeSources:
					ImageIndex = SelectedImageIndex = 3;
					break;
				case CfgNodeType.CfgNodeTypeSourceCSV:
					ImageIndex = SelectedImageIndex = 4;
					break;
				case CfgNodeType.CfgNodeTypeSourceTXT:
					ImageIndex = SelectedImageIndex = 6;
					break;
				case CfgNodeType.CfgNodeTypeSourceAD:
					ImageIndex = SelectedImageIndex = 0;
					break;
				case CfgNodeType.CfgNodeTypeSourceLDAP:
					ImageIndex = SelectedImageIndex = 0;
					break;
				case CfgNodeType.CfgNodeTypeSourceManual:
					ImageIndex = SelectedImageIndex = 0;
					break;
				case CfgNodeType.CfgNodeTypeServiceConfig:
					ImageIndex = SelectedImageIndex = 5;
					break;
				default:
					ImageIndex = SelectedImageIndex = 0;
					break;
			}
		}

		public CfgTreeNode(string Displayname,string Description)
		{
			Text         = Displayname;
			m_DisplayName= Text;
			m_Description= Description;
			m_LastModified = DateTime.Now;
			m_NodeType   = CfgNodeType.CfgNodeTypeDefault;
			ImageIndex = 0;
			SelectedImageIndex = 0;
			m_plugin_interface = null;
		}

		/// <summary>
		/// Same mapping as the three-argument constructor. The caller supplies the modification time
		/// rather than the current time.
		/// </summary>
		public CfgTreeNode(CfgNodeType NodeType,string Displayname,string Description,DateTime LastModified)
		{
			Text         = Displayname;
			m_DisplayName= Text;
			m_Description= Description;
			m_LastModified = LastModified;
			m_NodeType   = NodeType;
			m_plugin_interface = null;

			switch(NodeType)
			{
				case CfgNodeType.CfgNodeTypeDefault:
					ImageIndex = SelectedImageIndex = 0;
					break;
				case CfgNodeType.CfgNodeTypeHardware:
					ImageIndex = SelectedImageIndex = 1;
					break;
				case CfgNodeType.CfgNodeTypeSources:
					ImageIndex = SelectedImageIndex = 3;
					break;
				case CfgNodeType.CfgNodeTypeSourceCSV:
					ImageIndex = SelectedImageIndex = 4;
					break;
				case CfgNodeType.CfgNodeTypeSourceTXT:
					ImageIndex = SelectedImageIndex = 6;
					break;
				case CfgNodeType.CfgNodeTypeSourceAD:
					ImageIndex = SelectedImageIndex = 0;
					break;
				case CfgNodeType.CfgNodeTypeSourceLDAP:
					ImageIndex = SelectedImageIndex = 0;
					break;
				case CfgNodeType.CfgNodeTypeSourceManual:
					ImageIndex = SelectedImageIndex = 0;
					break;
				case CfgNodeType.CfgNodeTypeServiceConfig:
					ImageIndex = SelectedImageIndex = 5;
					break;
				default:
					ImageIndex = SelectedImageIndex = 0;
					break;
			}
		}

		/// <summary>
		/// Retrieves the runtime type
		/// </summary>
		public CfgNodeType NodeType
		{
			get{
				return m_NodeType;
			}
		}


		/// <summary>
		/// Retrieves the last modified time of this object.
		/// </summary>
		public DateTime LastModifiedTime
		{
			get 
			{
				return m_LastModified;
			}
		}

		/// <summary>
		/// Sets and retrieves the description text. This
		/// Description can be displayed in the user interface
		/// </summary>
		public string Description
		{
			get 
			{
				return m_Description;
			}
			set 
			{
				// Any assignment, even of the same text, stamps the current time.
				m_Description = value;
				m_LastModified = DateTime.Now;
			}
		}


		/// <summary>
		/// Sets and retrieves the Displayname which can
		/// be shown in the interface. It is not the default text of
		/// the control.
		/// </summary>
		public string Displayname
		{
			get 
			{
				return m_DisplayName;
			}
			set 
			{
				m_DisplayName = value;
				// Writing Text as well makes the tree show the new name at once and keeps Text and
				// m_DisplayName in step.
				Text = value;
				m_LastModified = DateTime.Now;
			}
		}

		/// <summary>
		/// Sets and retrieves the plugin interface for this
		/// node.
		/// </summary>
		public OmServicePlugin PluginInterface
		{
			get
			{
				return m_plugin_interface;
			}
			set
			{
				// Changing the plugin does not stamp the modification time, and the type and image
				// chosen at construction stay as they were.
				m_plugin_interface = value;
			}
		}


	}
}
