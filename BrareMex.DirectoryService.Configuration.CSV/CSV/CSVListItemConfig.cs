/*
 * Holds the settings of one CSV transfer configuration and converts them to and from an XML
 * fragment whose root element is CSVItem. Paths, flags, schedule links and filter criteria are
 * held in fields. Passing XML to the constructor parses it once through Obtain. EncodeXml writes
 * the fields back out and keeps the result as the cached XML. Clone copies the settings under a
 * fresh GUID and deep-copies the filter criteria. CSVFilterCriterion and its typed collection
 * CSVFilterCriteria hold the filter settings, and AssemblyInfo looks up resource strings with two
 * fallbacks.
 */
using System;
using System.Xml;
using System.Resources;
using System.Collections;
using System.Windows.Forms;
using BrareMex.DirectoryService.Configuration.Common;


namespace BrareMex.DirectoryService.Configuration.CSV
{
    #region Support Classes

    public class CSVListItemConfig
	{
		#region fields
		/// <summary>
		/// Caches the last XML text. It is set by the XML constructor, the XmlCode setter or
		/// EncodeXml. It is parsed only inside the constructor, so a later XmlCode assignment does
		/// not change the other fields.
		/// </summary>
		private string			m_xml_data			="";
		private string			m_name				="";
		private string			m_guid				="";
		private string			m_source_path		="";
		private string			m_destination_path	="";
		private string			m_lst_destination_path		="";
		private string			m_logfile_path		="";
		private string			m_description		="";

		private bool			m_add_to_existing_destination		=false;
		private bool			m_delete_destination_after_transfer	=false;
		private bool			m_delete_lst_after_transfer			=false;
		private bool			m_backup_lst						=false;
		private bool			m_enable_log						=false;

		/// <summary>
		/// Both collections are created with the object and exposed through get-only properties, so
		/// callers change them in place; Obtain appends to them without clearing.
		/// </summary>
		private ScheduleItemGuids		m_schedule_items	=new ScheduleItemGuids();
		private CSVFilterCriteria		m_filter_criteria	=new CSVFilterCriteria();

		#endregion

		#region Construction
		public CSVListItemConfig()
		{
			m_xml_data="";
		}
		/// <summary>
		/// A malformed string makes LoadXml throw out of this constructor. An empty string leaves
		/// every field at its default.
		/// </summary>
		public CSVListItemConfig(string XmlData)
		{
			m_xml_data=XmlData;
			Obtain();
		}
		/// <summary>
		/// The copy gets a new GUID rather than the source's, and its XmlCode stays empty until
		/// EncodeXml is called on it. Schedule GUID strings are added one by one, and each
		/// criterion is cloned so the two objects never share criterion objects or their expression
		/// lists.
		/// </summary>
		public CSVListItemConfig Clone()
		{
			CSVListItemConfig	new_item=new CSVListItemConfig();
			new_item.ConfigName						=m_name;
			new_item.Guid							=System.Guid.NewGuid().ToString();
			new_item.SourcePath						=m_source_path;
			new_item.DestinationPath				=m_destination_path;
			new_item.LST_DestinationPath			=m_lst_destination_path;
			new_item.LogfilePath					=m_logfile_path;
			new_item.Description					=m_description;
			new_item.DeleteDestinationAfterTransfer	=m_delete_destination_after_transfer;
			new_item.DeleteLSTAfterTransfer			=m_delete_lst_after_transfer;
			new_item.BackupLST						=m_backup_lst;
			new_item.AddItemToExistingDestination	=m_add_to_existing_destination;
			new_item.EnableLog						=m_enable_log;
			foreach(string schedule_item_guid in this.m_schedule_items )
				new_item.ScheduleItems.Add(schedule_item_guid);
			foreach(CSVFilterCriterion criterion in m_filter_criteria)
				new_item.SearchCriteria.Add(criterion.Clone());
			return(new_item);
		}

		#endregion

		#region Public Properties

		public string XmlCode
		{
            get { return m_xml_data; }
            set { this.m_xml_data = value; }
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// Element names written here must match the names Obtain reads; if a name is changed on
		/// only one side, that value comes back as whatever XMLCFG returns for a missing element
		/// after a reload.
		/// </summary>
		public string EncodeXml()
		{
			System.Xml.XmlWriterSettings settings=new XmlWriterSettings();
			settings.Indent					=true;
			settings.IndentChars			="   ";
			// Entitize writes newline characters in text values as character entities, so a
			// multi-line description survives the round trip; with the declaration omitted the
			// text starts directly with the CSVItem element.
			settings.NewLineHandling		=System.Xml.NewLineHandling.Entitize;
			settings.OmitXmlDeclaration		=true;
			System.Text.StringBuilder sb=new System.Text.StringBuilder();
			XmlWriter writer=System.Xml.XmlWriter.Create(sb,settings);
			writer.WriteStartElement("CSVItem");

			XMLCFG.SetElementString	(writer,"Name"						,m_name);
			XMLCFG.SetElementString	(writer,"Description"				,m_description);
			XMLCFG.SetElementString	(writer,"UniqueID"					,m_guid);
			XMLCFG.SetElementString	(writer,"SourcePath"				,m_source_path);
			XMLCFG.SetElementString	(writer,"DestinationPath"			,m_destination_path);
			XMLCFG.SetElementString	(writer,"LstDestinationPath"		,m_lst_destination_path);
			XMLCFG.SetElementString	(writer,"LogfilePath"				,m_logfile_path);

			XMLCFG.SetElementBool   (writer,"AddItemsToExistingList",		m_add_to_existing_destination);
			XMLCFG.SetElementBool   (writer,"DeleteDestinationAfterTransfer",m_delete_destination_after_transfer);
			XMLCFG.SetElementBool   (writer,"DeleteLstAfterTransfer",		m_delete_lst_after_transfer);
			XMLCFG.SetElementBool	(writer,"BackupListEnabled"	,			m_backup_lst);
			XMLCFG.SetElementBool	(writer,"LogfileEnabled",				m_enable_log);

			// Each GUID is nested as ScheduleLinks, ScheduleLink, ScheduleUniqueID; an empty list
			// still writes an empty ScheduleLinks element, which Obtain reads as no links.
			writer.WriteStartElement("ScheduleLinks");
			foreach(string link in ScheduleItems)
			{
				writer.WriteStartElement("ScheduleLink");
				writer.WriteElementString("ScheduleUniqueID",link);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteStartElement("FilterCriteria");
			foreach(CSVFilterCriterion criterion in SearchCriteria)
			{
				writer.WriteStartElement("FilterCriterion");
				// Column numbers are written as decimal text and read back with Convert.ToInt16,
				// so a column such as 40000 saves fine but throws OverflowException when the XML
				// is parsed again.
				XMLCFG.SetElementString	(writer,"SelectionSourceColumn",		criterion.Selection_SourceColumn.ToString());
				XMLCFG.SetElementBool	(writer,"SelectionFirstRowHeadline",	criterion.Selection_FirstRowContainsHeadline);
                XMLCFG.SetElementBool	(writer,"SelectionEnableRegularExpression",criterion.Selection_RegularExpressionEnabled);
				XMLCFG.SetElementString	(writer,"SelectionSimpleTextMatch",		criterion.Selection_SimpleTextMatch);
				// Only Expression and Replacement are stored for each item; ExpressionType is not
				// written and is rebuilt by Obtain from whether Replacement is empty.
				writer.WriteStartElement("SelectionRegularExpressions");
				foreach(RegularExpressionItem item in criterion.Selection_ExpressionItems)
				{
					writer.WriteStartElement("RegularExpression");
					writer.WriteElementString("SearchPattern",		item.Expression);
					writer.WriteElementString("ReplacementPattern",	item.Replacement);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				XMLCFG.SetElementString	(writer,"NumberSourceColumn",			criterion.Number_SourceColumn.ToString());
				XMLCFG.SetElementBool	(writer,"NumberFirstRowHeadline",		criterion.Number_FirstRowContainsHeadline);
                XMLCFG.SetElementBool	(writer,"NumberEnableRegularExpression",criterion.Number_RegularExpressionEnabled);
				writer.WriteStartElement("NumberRegularExpressions");
				foreach(RegularExpressionItem item in criterion.Number_ExpressionItems)
				{
					writer.WriteStartElement("RegularExpression");
					writer.WriteElementString("SearchPattern",		item.Expression);
					writer.WriteElementString("ReplacementPattern",	item.Replacement);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				// Closes FilterCriterion; the next two end elements close FilterCriteria and then
				// the CSVItem root, and their order must mirror the start elements.
				writer.WriteEndElement();
			}

			writer.WriteEndElement();



			writer.WriteEndElement();
			// The writer buffers output, so it must be flushed and closed before the StringBuilder
			// is read, or the tail of the fragment may be missing.
			writer.Flush();
			writer.Close();
			m_xml_data=sb.ToString();
			return(m_xml_data);
		}
		/// <summary>
		/// Reads the root element's scalar values by name, then scans only its direct children for
		/// ScheduleLinks and FilterCriteria and ignores other nodes. If either section appears
		/// twice, both are appended.
		/// </summary>
		private void Obtain()
		{
			if (m_xml_data=="")
				return;
			System.Xml.XmlDocument doc=new System.Xml.XmlDocument();
			doc.LoadXml(m_xml_data);
			XmlNode node=doc.DocumentElement;

			m_name					=XMLCFG.GetElementString(node,"Name");
			m_guid					=XMLCFG.GetElementString(node,"UniqueID");
			m_source_path			=XMLCFG.GetElementString(node,"SourcePath");
			m_destination_path		=XMLCFG.GetElementString(node,"DestinationPath");
			m_lst_destination_path	=XMLCFG.GetElementString(node,"LstDestinationPath");
			m_logfile_path			=XMLCFG.GetElementString(node,"LogfilePath");
			m_description			=XMLCFG.GetElementString(node,"Description");

			m_add_to_existing_destination			=XMLCFG.GetElementBool(node,"AddItemsToExistingList");
			m_delete_destination_after_transfer		=XMLCFG.GetElementBool(node,"DeleteDestinationAfterTransfer");
			m_delete_lst_after_transfer				=XMLCFG.GetElementBool(node,"DeleteLstAfterTransfer");
			m_backup_lst							=XMLCFG.GetElementBool(node,"BackupListEnabled");
			m_enable_log							=XMLCFG.GetElementBool(node,"LogfileEnabled");

			foreach(XmlNode schedule_node in node.ChildNodes)
			{
				if(schedule_node.Name=="ScheduleLinks")
				{
					foreach(XmlNode subnode in schedule_node.ChildNodes)
					{
						if(subnode.Name=="ScheduleLink")
							m_schedule_items.Add(XMLCFG.GetElementString(subnode,"ScheduleUniqueID"));
					}
				}
				if(schedule_node.Name=="FilterCriteria")
				{
					foreach(XmlNode criterion_node in schedule_node.ChildNodes)
					{
						if(criterion_node.Name=="FilterCriterion")
						{
							CSVFilterCriterion criterion=new CSVFilterCriterion();
							// The Int16 result is widened into the int field; text that is not a
							// number throws FormatException out of the constructor.
							criterion.Selection_SourceColumn		=Convert.ToInt16(XMLCFG.GetElementString(criterion_node,"SelectionSourceColumn"));
							criterion.Selection_FirstRowContainsHeadline=XMLCFG.GetElementBool(criterion_node,"SelectionFirstRowHeadline");
							criterion.Selection_RegularExpressionEnabled=XMLCFG.GetElementBool(criterion_node,"SelectionEnableRegularExpression");
							criterion.Selection_SimpleTextMatch	=XMLCFG.GetElementString(criterion_node,"SelectionSimpleTextMatch");
							criterion.Number_SourceColumn			=Convert.ToInt16(XMLCFG.GetElementString(criterion_node,"NumberSourceColumn"));
							criterion.Number_FirstRowContainsHeadline   =XMLCFG.GetElementBool(criterion_node,"NumberFirstRowHeadline");
							criterion.Number_RegularExpressionEnabled   =XMLCFG.GetElementBool(criterion_node,"NumberEnableRegularExpression");
							// The expression lists are found by walking the criterion's children,
							// separately from the named lookups above, so their position among the
							// siblings does not matter.
							foreach(XmlNode sub_node in criterion_node.ChildNodes)
							{
								if(sub_node.Name=="SelectionRegularExpressions")
								{
									foreach(XmlNode expression_node in sub_node.ChildNodes)
									{
										if(expression_node.Name=="RegularExpression")
										{
											RegularExpressionItem item=new RegularExpressionItem();
											item.Expression		=XMLCFG.GetElementString(expression_node,"SearchPattern");
											item.Replacement	=XMLCFG.GetElementString(expression_node,"ReplacementPattern");
											// For example, a Replacement of "$1" makes the item a
											// substitution, while an empty Replacement makes it a
											// pure match.
											if(item.Replacement.Length>0)
												item.ExpressionType=RegularExpressionType.RegularExpressionTypeItemSubstitute;
											else
												item.ExpressionType=RegularExpressionType.RegularExpressionTypeItemMatching;
											criterion.Selection_ExpressionItems.Add(item);
										}
									}
								}
								if(sub_node.Name=="NumberRegularExpressions")
								{
									foreach(XmlNode expression_node in sub_node.ChildNodes)
									{
										if(expression_node.Name=="RegularExpression")
										{
											RegularExpressionItem item=new RegularExpressionItem();
											item.Expression		=XMLCFG.GetElementString(expression_node,"SearchPattern");
											item.Replacement	=XMLCFG.GetElementString(expression_node,"ReplacementPattern");
											if(item.Replacement.Length>0)
												item.ExpressionType=RegularExpressionType.RegularExpressionTypeItemSubstitute;
											else
												item.ExpressionType=RegularExpressionType.RegularExpressionTypeItemMatching;
											criterion.Number_ExpressionItems.Add(item);
										}
									}
								}
							}
							// The criterion is added only after both expression lists are filled,
							// so the collection never holds a half-read entry.
							m_filter_criteria.Add(criterion);
						}
					}
				}
			}
		}


		#endregion

		#region Public Access Methods

		public string ConfigName
		{
            get { return m_name; }
            set { this.m_name = value; }
		}
		public string Guid
		{
            get { return m_guid; }
            set { this.m_guid = value; }
		}
		public string SourcePath
		{
            get { return m_source_path; }
            set { this.m_source_path = value; }
		}
		public string DestinationPath
		{
            get { return m_destination_path; }
            set { this.m_destination_path = value; }
		}
		public string LST_DestinationPath
		{
            get { return m_lst_destination_path; }
            set { this.m_lst_destination_path = value; }
		}
		public string LogfilePath
		{
            get { return m_logfile_path; }
            set { this.m_logfile_path = value; }
		}
		public string Description
		{
            get { return m_description; }
            set { this.m_description = value; }
		}
		public bool DeleteDestinationAfterTransfer
		{
            get { return m_delete_destination_after_transfer; }
            set { this.m_delete_destination_after_transfer = value; }
		}
		public bool DeleteLSTAfterTransfer
		{
            get { return m_delete_lst_after_transfer; }
            set { this.m_delete_lst_after_transfer = value; }
		}
		public bool BackupLST
		{
            get { return m_backup_lst; }
            set { this.m_backup_lst = value; }
		}
		public bool AddItemToExistingDestination
		{
            get { return m_add_to_existing_destination; }
            set { this.m_add_to_existing_destination = value; }
		}
		public bool EnableLog
		{
            get { return m_enable_log; }
            set { this.m_enable_log = value; }
		}
		/// <summary>
		/// There is no setter; the set of links is changed only through Add and Remove on the
		/// returned collection.
		/// </summary>
		public ScheduleItemGuids ScheduleItems
		{
            get { return m_schedule_items; }
		}

		public CSVFilterCriteria SearchCriteria
		{
            get { return m_filter_criteria; }
		}

		#endregion
	}
	
	/// <summary>
	/// Holds two column settings used by one filter. The selection column has a headline flag, a
	/// regex switch, a plain text match and a regex list. The number column has the same settings
	/// without the text match.
	/// </summary>
	public class CSVFilterCriterion
	{
		public int					Selection_SourceColumn								=0;
		public bool					Selection_FirstRowContainsHeadline				=false;
		public bool					Selection_RegularExpressionEnabled				=false;
		public string				Selection_SimpleTextMatch						="";
		public RegularExpressionItems	Selection_ExpressionItems					=new RegularExpressionItems();
		public int					Number_SourceColumn								=0;
		public bool					Number_FirstRowContainsHeadline					=false;
		public bool					Number_RegularExpressionEnabled					=false;
		public RegularExpressionItems	Number_ExpressionItems						=new RegularExpressionItems();
		public CSVFilterCriterion()
		{
		}
        /// <summary>
        /// A deep copy that clones every RegularExpressionItem into new lists, so editing the
        /// copy's expressions leaves the source untouched; String.Copy gives a separate string
        /// instance.
        /// </summary>
        public CSVFilterCriterion Clone()
        {
            CSVFilterCriterion item=new CSVFilterCriterion();
			item.Selection_SourceColumn=Selection_SourceColumn;
			item.Selection_FirstRowContainsHeadline=Selection_FirstRowContainsHeadline;
			item.Selection_RegularExpressionEnabled=Selection_RegularExpressionEnabled;
			item.Selection_SimpleTextMatch=String.Copy(Selection_SimpleTextMatch);
			foreach(RegularExpressionItem el_item in Selection_ExpressionItems)
				item.Selection_ExpressionItems.Add(el_item.Clone());
			item.Number_SourceColumn=Number_SourceColumn;
			item.Number_FirstRowContainsHeadline=Number_FirstRowContainsHeadline;
			item.Number_RegularExpressionEnabled=Number_RegularExpressionEnabled;
			foreach(RegularExpressionItem el_item in Number_ExpressionItems)
				item.Number_ExpressionItems.Add(el_item.Clone());
			return(item);
        }
    }
    /// <summary>
    /// A typed wrapper over CollectionBase's inner list. IndexOf, Contains and Remove compare by
    /// reference because CSVFilterCriterion does not override Equals, so a clone is not found.
    /// Removing an item that is absent throws ArgumentException.
    /// </summary>
    public class CSVFilterCriteria : System.Collections.CollectionBase
    {
        public CSVFilterCriterion this[int index]
        {
            get { return ((CSVFilterCriterion)List[index]); }
            set { List[index] = value; }
        }

        /// <summary>
        /// Returns the index at which the item was stored, which is the count before the call.
        /// </summary>
        public int Add(CSVFilterCriterion item)
        {
            return (List.Add(item));
        }

        public int IndexOf(CSVFilterCriterion item)
        {
            return (List.IndexOf(item));
        }

        public void Insert(int index, CSVFilterCriterion item)
        {
            List.Insert(index, item);
        }

        public void Remove(CSVFilterCriterion item)
        {
            List.Remove(item);
        }

        public bool Contains(CSVFilterCriterion item)
        {
            return (List.Contains(item));
        }
    }

#endregion

	public class AssemblyInfo
	{
		#region Engine
		/// <summary>
		/// Both managers are built on every call. GetString returns null for an unknown key instead
		/// of throwing, so that null is returned as it is. The second manager is tried only when
		/// the first throws, for example when its resources are missing from the assembly, and
		/// "&lt;?&gt;" is returned when both throw.
		/// </summary>
		public string GetResourceString(string str)
		{
			ResourceManager resourceManager		= new ResourceManager("BrareMex.DirectoryService.Configuration.CSV.Satellite_Resources.Resources",this.GetType().Assembly);
			ResourceManager resourceManager2	= Properties.Resources.ResourceManager;
			try
			{
				return(resourceManager.GetString(str));
			}
			catch
			{
				try
				{
					return(resourceManager2.GetString(str));
				}
				catch
				{
					return("<?>");
				}
			}
		}
		#endregion
	}
}
