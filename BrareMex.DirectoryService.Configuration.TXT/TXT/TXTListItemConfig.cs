/*
 * Holds one item's configuration (path strings, option flags, linked schedule IDs and filter
 * criteria) and converts it to and from an XML fragment. The string constructor stores the XML and
 * parses it at once through Obtain. EncodeXml walks the current fields and collections, writes the
 * same element names back out, and caches the result in the field that XmlCode returns. Clone
 * makes a separate copy with a fresh Guid and clones each filter criterion. Both collections are
 * exposed as live, get-only references, so callers edit them in place.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration.TXT
{
	/// <summary>
	/// Summary description for TXTListItemConfig.
	/// </summary>
	public class TXTListItemConfig
	{
		// private fields
		private bool m_add_to_existing_destination;
		private bool m_delete_destination_after_transfer;
		private bool m_delete_lst_after_transfer;
		private bool m_backup_lst;
		private bool m_enable_log;

		/// <summary>
		/// Raw XML text: whatever the string constructor received, what XmlCode was last set to, or
		/// the last EncodeXml output.
		/// </summary>
		private string m_xml_data = "";
		private string m_name = "";
		private string m_guid = "";
		private string m_source_path = "";
		private string m_destination_path = "";
		private string m_lst_destination_path = "";
		private string m_logfile_path = "";
		private string m_description = "";

		// private collections
		private ScheduleItemGuids m_schedule_items = new ScheduleItemGuids();
		/// <summary>
		/// Filled by Obtain or by callers through SearchCriteria; EncodeXml and Clone walk it in
		/// insertion order.
		/// </summary>
		private TXTFilterCriteria m_filter_criteria = new TXTFilterCriteria();

		/// <summary>
		/// Leaves every field at its initializer (empty strings, false flags, empty collections),
		/// because nothing is parsed.
		/// </summary>
		public TXTListItemConfig()
		{
			m_xml_data = "";
		}

		/// <summary>
		/// Parsing happens only here. An empty string keeps the defaults, and malformed XML makes
		/// LoadXml in Obtain throw an XmlException out of the constructor.
		/// </summary>
		public TXTListItemConfig( string XmlData )
		{
			m_xml_data = XmlData;
			this.Obtain();
		}

		/// <summary>
		/// Create a copy of self
		/// </summary>
		public TXTListItemConfig Clone()
		{
			// create object
			TXTListItemConfig NewCfg = new TXTListItemConfig();
		
			// add basic parameters
			NewCfg.ConfigName = m_name;
			// The copy gets a newly generated Guid, not the source's, so it can sit next to the
			// original as a separate item. XmlCode is not copied and stays empty until EncodeXml
			// runs on the copy.
			NewCfg.Guid = System.Guid.NewGuid().ToString();
			NewCfg.SourcePath = m_source_path;
			NewCfg.DestinationPath = m_destination_path;
			NewCfg.LST_DestinationPath = m_lst_destination_path;
			NewCfg.LogfilePath = m_logfile_path;
			NewCfg.Description = m_description;

			NewCfg.DeleteDestinationAfterTransfer	= m_delete_destination_after_transfer;
			NewCfg.DeleteLSTAfterTransfer			= m_delete_lst_after_transfer;
			NewCfg.BackupLST						= m_backup_lst;
			NewCfg.AddItemToExistingDestination		= m_add_to_existing_destination;
			NewCfg.EnableLog						= m_enable_log;

			// add schedule items
			foreach ( string item in m_schedule_items )
			{
				// Strings are immutable, so sharing the same references still keeps the two lists
				// independent.
				NewCfg.ScheduleItems.Add( item );
			}

			// add filter criteria
			foreach ( TXTFilterCriterion criterion in m_filter_criteria )
			{
				// Each criterion is cloned, so edits to the copy's criteria or their expression
				// lists do not change the original's criterion objects.
				NewCfg.SearchCriteria.Add( criterion.Clone() );
			}

			return NewCfg;
		}

		public string XmlCode
		{
			get { return m_xml_data; }
			// Setting this does not call Obtain, so the other fields keep their values whatever
			// XML is assigned.
			set { m_xml_data = value; }
		}

		/// <summary>
		/// Encodes all required config data into an XML string
		/// </summary>
		public string EncodeXml()
		{
			// Create XMLTextWriter settings
			XmlWriterSettings MySetting = new XmlWriterSettings();
			MySetting.Indent = true;
			MySetting.IndentChars = "   ";
			// Entitize writes newline characters inside text as character references, so
			// multi-line values keep their line breaks when parsed again.
			MySetting.NewLineHandling = NewLineHandling.Entitize;
			// No declaration is written, so the output is a bare fragment starting at TXTItem that
			// can be embedded in a larger document.
			MySetting.OmitXmlDeclaration = true;

			// create XMLFragment writer
			StringBuilder OutBuilder = new StringBuilder();
			XmlWriter XmlOut = XmlWriter.Create( OutBuilder , MySetting );

			// encode required objects
			XmlOut.WriteStartElement( "TXTItem" );

			// Element: Name
			XMLCFG.SetElementString( XmlOut , "Name" , m_name );

			// Element: Description
			XMLCFG.SetElementString( XmlOut , "Description" , m_description );

			// Element: UniqueID
			XMLCFG.SetElementString( XmlOut , "UniqueID" , m_guid );
			
			// Element: SourcePath
			XMLCFG.SetElementString( XmlOut , "SourcePath" , m_source_path );

			// Element: DestinationPath
			XMLCFG.SetElementString( XmlOut , "DestinationPath" , m_destination_path );

			// Element: LstDestinationPath
			XMLCFG.SetElementString( XmlOut , "LstDestinationPath" , m_lst_destination_path );

			// Element: LogfilePath
			XMLCFG.SetElementString( XmlOut , "LogfilePath" , m_logfile_path );

			// Element: AddItemsToExistingList
			XMLCFG.SetElementBool( XmlOut , "AddItemsToExistingList" , m_add_to_existing_destination );

			// Element: DeleteDestinationAfterTransfer
			XMLCFG.SetElementBool( XmlOut , "DeleteDestinationAfterTransfer" , m_delete_destination_after_transfer );

			// Element: DeleteLstAfterTransfer
			XMLCFG.SetElementBool( XmlOut , "DeleteLstAfterTransfer" , m_delete_lst_after_transfer );

			// Element: BackupListEnabled
			XMLCFG.SetElementBool( XmlOut , "BackupListEnabled" , m_backup_lst );

			// Element: LogfileEnabled
			XMLCFG.SetElementBool( XmlOut , "LogfileEnabled" , m_enable_log );
			
			
			// -- CLASS: ScheduleLinks
			XmlOut.WriteStartElement( "ScheduleLinks" );

			// Each GUID string gets its own ScheduleLink wrapper, which matches the two-level loop
			// Obtain uses to read them back. An empty list still writes an empty ScheduleLinks
			// element.
			foreach ( string item in this.ScheduleItems )
			{
				XmlOut.WriteStartElement( "ScheduleLink" );
				XmlOut.WriteElementString( "ScheduleUniqueID" , item );
				XmlOut.WriteEndElement();
			}

			// close ScheduleLinks
			XmlOut.WriteEndElement();


			// -- CLASS: SearchCriteria
			XmlOut.WriteStartElement( "FilterCriteria" );

			// These element names must stay identical to the ones Obtain looks for, because Obtain
			// ignores any name it does not match and the criteria would be dropped on load.
			foreach ( TXTFilterCriterion criterion in this.SearchCriteria )
			{
				// create element: FilterCriterion
				XmlOut.WriteStartElement( "FilterCriterion" );

				XMLCFG.SetElementBool( XmlOut , "SelectionEnableRegularExpression" , criterion.Selection_RegularExpressionEnabled );
				XMLCFG.SetElementString( XmlOut , "SelectionSimpleTextMatch" , criterion.Selection_SimpleTextMatch );

				// Class: SelectionRegularExpressions
				XmlOut.WriteStartElement( "SelectionRegularExpressions" );

				foreach ( RegularExpressionItem item in criterion.Selection_ExpressionItems )
				{
					XmlOut.WriteStartElement( "RegularExpression" );

					// Only the two patterns are written. ExpressionType is not stored, and Obtain
					// rebuilds it from whether ReplacementPattern is empty.
					XmlOut.WriteElementString( "SearchPattern" , item.Expression );
					XmlOut.WriteElementString( "ReplacementPattern" , item.Replacement );

					XmlOut.WriteEndElement();
				}

				// closing SelectionRegularExpressions
				XmlOut.WriteEndElement();

				// closing FilterCriterion
				XmlOut.WriteEndElement();

			}

			// closing FilterCriteria
			XmlOut.WriteEndElement();

			// close the code
			XmlOut.WriteEndElement();
			// Flush and Close push the buffered output into the StringBuilder; reading it before
			// this could give incomplete XML.
			XmlOut.Flush();
			XmlOut.Close();

			// The result is cached so that XmlCode returns the latest encoding.
			m_xml_data = OutBuilder.ToString();
			return m_xml_data;
		}

		/// <summary>
		/// Parse XML into values
		/// </summary>
		private void Obtain()
		{
			// don't parse empty xmls
			if( m_xml_data == "" )return;

			XmlDocument Doc = new XmlDocument();
			Doc.LoadXml( m_xml_data );
			// All lookups are relative to the root element. EncodeXml names it TXTItem, but the
			// name is not checked here.
			XmlNode Node = Doc.DocumentElement;

			m_name = XMLCFG.GetElementString( Node , "Name" );
			m_guid = XMLCFG.GetElementString( Node , "UniqueID" );
			m_source_path = XMLCFG.GetElementString( Node , "SourcePath" );
			m_destination_path = XMLCFG.GetElementString( Node , "DestinationPath" );
			m_lst_destination_path = XMLCFG.GetElementString( Node , "LstDestinationPath" );
			m_logfile_path = XMLCFG.GetElementString( Node , "LogfilePath" );
			m_description = XMLCFG.GetElementString( Node , "Description" );
			m_add_to_existing_destination = XMLCFG.GetElementBool( Node , "AddItemsToExistingList" );

			m_delete_destination_after_transfer	= XMLCFG.GetElementBool( Node , "DeleteDestinationAfterTransfer" );
			m_delete_lst_after_transfer			= XMLCFG.GetElementBool( Node , "DeleteLstAfterTransfer" );
			m_backup_lst						= XMLCFG.GetElementBool( Node , "BackupListEnabled" );
			m_enable_log						= XMLCFG.GetElementBool( Node , "LogfileEnabled" );

			// read schedule links
			foreach (XmlNode ChildNode in Node.ChildNodes)
			{
				// Only direct children of the root are scanned, and other names are skipped. Each
				// ScheduleLinks element found appends to m_schedule_items, which starts empty
				// because Obtain runs only from the constructor.
				if ( ChildNode.Name == "ScheduleLinks" )
				{
					foreach (XmlNode ScheduleLink in ChildNode.ChildNodes)
					{
						if ( ScheduleLink.Name == "ScheduleLink" )
						{
							m_schedule_items.Add( BrareMex.DirectoryService.Configuration.Common.XMLCFG.GetElementString( ScheduleLink , "ScheduleUniqueID" ));
						}
					}
				}

				if ( ChildNode.Name == "FilterCriteria" )
				{
					foreach (XmlNode FilterCriterion in ChildNode.ChildNodes)
					{
						// A criterion is added for every FilterCriterion element, even one with no
						// SelectionRegularExpressions child; its expression list then stays empty.
						if ( FilterCriterion.Name == "FilterCriterion" )
						{
							// define new filter criteria
							TXTFilterCriterion newCriteria = new TXTFilterCriterion();

							newCriteria.Selection_RegularExpressionEnabled	= XMLCFG.GetElementBool( FilterCriterion , "SelectionEnableRegularExpression" );
							newCriteria.Selection_SimpleTextMatch			= XMLCFG.GetElementString( FilterCriterion , "SelectionSimpleTextMatch" );

							foreach (XmlNode ItemChildNode in FilterCriterion.ChildNodes)
							{
								if (ItemChildNode.Name == "SelectionRegularExpressions" )
								{
									foreach (XmlNode chNode in ItemChildNode.ChildNodes)
									{
										if ( chNode.Name == "RegularExpression" )
										{
											RegularExpressionItem item = new RegularExpressionItem();

											item.Expression		= XMLCFG.GetElementString( chNode , "SearchPattern" );
											item.Replacement	= XMLCFG.GetElementString( chNode , "ReplacementPattern" );

											// The type is inferred from the replacement text. For
											// example, ReplacementPattern "$1" (length 2) gives a
											// substituting item, while an empty one gives a
											// matching item.
											if ( item.Replacement.Length > 0 )item.ExpressionType = RegularExpressionType.RegularExpressionTypeItemSubstitute;
											else item.ExpressionType = RegularExpressionType.RegularExpressionTypeItemMatching;

											// insert item
											newCriteria.Selection_ExpressionItems.Add( item );
										}
									}
								}
							}	
						
							// add criterion
							m_filter_criteria.Add( newCriteria );
						}
					}
				}
			}
		}

		public string ConfigName
		{
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>
		/// Held as a plain string with no format check; Clone replaces it with a new GUID.
		/// </summary>
		public string Guid
		{
			get { return m_guid; }
			set { m_guid = value; }
		}

		public string SourcePath
		{
			get { return m_source_path; }
			set { m_source_path = value; }
		}

		public string DestinationPath
		{
			get { return m_destination_path; }
			set { m_destination_path = value; }
		}

		public string LST_DestinationPath
		{
			get { return m_lst_destination_path; }
			set { m_lst_destination_path = value; }
		}

		public string LogfilePath
		{
			get { return m_logfile_path; }
			set { m_logfile_path = value; }
		}

		public string Description
		{
			get { return m_description; }
			set { m_description = value; }
		}

		public bool DeleteDestinationAfterTransfer
		{
			get { return m_delete_destination_after_transfer;}
			set { m_delete_destination_after_transfer = value; }
		}

		public bool DeleteLSTAfterTransfer
		{
			get { return m_delete_lst_after_transfer; }
			set { m_delete_lst_after_transfer = value; }
		}

		public bool BackupLST
		{
			get { return m_backup_lst;}
			set { m_backup_lst = value; }
		}

		public bool AddItemToExistingDestination
		{
			get { return m_add_to_existing_destination; }
			set { m_add_to_existing_destination = value; }
		}

		public bool EnableLog
		{
			get { return m_enable_log; }
			set { m_enable_log = value; }
		}

		/// <summary>
		/// Returns the live collection, not a copy. With no setter, callers add or remove GUIDs in
		/// place.
		/// </summary>
		public ScheduleItemGuids ScheduleItems
		{
			get { return m_schedule_items; }
		}

		/// <summary>
		/// Also a live, get-only reference; Clone and EncodeXml both iterate it.
		/// </summary>
		public TXTFilterCriteria SearchCriteria
		{
			get { return m_filter_criteria; }
		}

	}
}
