/*
 * Holds one job's settings (connection switches, credentials, target, list and log paths, logging
 * options, schedule links and filter criteria) and moves them between fields and an XML text.
 * Passing XML to the constructor parses it at once through Obtain, while the parameterless
 * constructor keeps every default. EncodeXml goes the other way, rebuilding the text from the
 * current fields and storing it as XmlCode. The password field holds a CSVarCrypt encoding of a
 * fixed preamble plus the value, so only the Password property deals in plain text and the XML
 * carries the encoded form. Clone copies every setting and both lists, item by item, under a new
 * Guid.
 */
using System;
using BrareMex.DirectoryService.Configuration.Common;
using System.Xml;
using System.Text;
using System.Security.Cryptography;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
    /// <summary>
    /// This class stores Connector Config data
    /// </summary>
    public class MSADListItemConfig 
    {
        /// <summary>
        /// All these switches start false, so a job built with the parameterless constructor, or
        /// loaded from empty XML, has every one of these connection and logging options off.
        /// </summary>
        private bool m_specific_dc = false;
        private bool m_use_gc = false;
        private bool m_use_sealing = false;
        private bool m_use_signing = false;
        private bool m_use_ssl = false;
        private bool m_add_to_existing_destination = false;
        private bool m_delete_destination_after_transfer = false;
        private bool m_delete_lst_after_transfer = false;
        private bool m_backup_lst = false;
        private bool m_enable_log = false;
        private bool m_enable_logsize = false;
        private bool m_rename_log = false;

        /// <summary>
        /// Prefixed to the plain password before encoding. Finding it after decoding is the only
        /// test isPasswordEncoded uses, so with a different preamble, passwords stored earlier
        /// would read back as their raw encoded text.
        /// </summary>
        private string PASSW_PREAMBLE = "_omenc_";

        /// <summary>
        /// Input for Obtain and output of EncodeXml; later property changes are not reflected here
        /// until EncodeXml runs again.
        /// </summary>
        private String m_xml_data = "";
        private String m_guid = "";
        private String m_name = "";
        private String m_dc = "";
        private String m_root_path = "";
        /// <summary>
        /// The only flag that defaults to true, so a fresh job starts with credentials enabled.
        /// </summary>
        private bool m_use_credentials = true;
        private String m_username = "";
        /// <summary>
        /// Holds the encoded text written by the Password setter, or whatever Obtain read from the
        /// Password element, which may be plain.
        /// </summary>
        private String m_password = "";
        private String m_description = "";
        private String m_destination_path = "";
        private String m_lst_destination_path = "";
        private String m_logfile_path = "";
        /// <summary>
        /// Default of 10, matching the fallback Obtain uses when LogfileMaxSize is empty.
        /// </summary>
        private int m_max_logsize = 10;

        /// <summary>
        /// Both collections are created with the object and never replaced. Obtain and Clone add to
        /// them, and the read-only properties return these same instances.
        /// </summary>
        private MSADFilterCriteria m_filter_criteria = new MSADFilterCriteria();
        private ScheduleItemGuids m_schedule_items = new ScheduleItemGuids(); 

        /// <summary>
        /// Leaves every field at its default and parses nothing; Clone starts from this before
        /// copying values across.
        /// </summary>
        public MSADListItemConfig()
        {
            m_xml_data = "";
        }

        /// <summary>
        /// Parsing happens here, so malformed XML or a non-numeric LogfileMaxSize makes the
        /// constructor throw.
        /// </summary>
        public MSADListItemConfig(String XmlData)
        {
            m_xml_data = XmlData; 
            Obtain(); 
        }

        /// <summary>
        /// Makes a new job with a fresh Guid, so the copy is stored beside the original and does
        /// not replace it.
        /// </summary>
        public MSADListItemConfig Clone()
        {
            MSADListItemConfig myClone = new MSADListItemConfig();

            myClone.ConfigName = m_name;
            myClone.Guid = System.Guid.NewGuid().ToString();
            myClone.SpecificDC = m_specific_dc;
            myClone.Dc = m_dc;
            myClone.RootPath = m_root_path;
            myClone.UseGc = m_use_gc;
            myClone.UseCredentials = m_use_credentials;
            myClone.Username = m_username;
            // Goes through the Password property, so the clone gets the plain text and then
            // encodes it again in its own setter.
            myClone.Password = Password;
            myClone.Description = m_description;
            myClone.UseSealing = m_use_sealing;
            myClone.UseSigning = m_use_signing;
            myClone.UseSSL = m_use_ssl;
            myClone.DestinationPath = m_destination_path;
            myClone.LST_DestinationPath = m_lst_destination_path;
            myClone.LogfilePath = m_logfile_path;
            myClone.Description = m_description;
            myClone.DeleteDestinationAfterTransfer = m_delete_destination_after_transfer;
            myClone.DeleteLSTAfterTransfer = m_delete_lst_after_transfer;
            myClone.BackupLST = m_backup_lst;
            myClone.AddItemToExistingDestination = m_add_to_existing_destination;
            myClone.EnableLog = m_enable_log;
            // These three fields are assigned directly on the clone rather than through their
            // properties; the effect is the same, because those properties only assign.
            myClone.m_enable_logsize = m_enable_logsize;
            myClone.m_rename_log = m_rename_log;
            myClone.m_max_logsize = m_max_logsize;


            // Schedule links are copied as guid strings, and each filter criterion is cloned, so
            // editing the copy leaves the original unchanged.
            foreach (String myGuid in m_schedule_items)
            {
                // The clone's ScheduleItems returns its own collection, so links added here do not
                // appear in the original.
                myClone.ScheduleItems.Add(myGuid);
            }

            foreach (MSADFilterCriterion myCriterion in m_filter_criteria)
            {
                myClone.SearchCriteria.Add(myCriterion.Clone());
            }

            return myClone; 
        }

        /// <summary>
        /// Holds the text last loaded or produced by EncodeXml; assigning it directly does not
        /// parse it again.
        /// </summary>
        public String XmlCode
        {
            get { return m_xml_data; }
            set { m_xml_data = value;}
        }

        /// <summary>
        /// Rebuilds the XML from the current fields, stores it as XmlCode and returns it. The
        /// password is written as stored, in encoded form.
        /// </summary>
        public String EncodeXml()
        {
            // Three-space indentation and no XML declaration, so the text begins directly with the
            // MSADItem element.
            System.Xml.XmlWriterSettings mySet = new System.Xml.XmlWriterSettings();
            mySet.Indent = true;
            mySet.IndentChars = "   ";
            // Entitize keeps line breaks inside values, such as regular expressions, from being
            // changed when read back.
            mySet.NewLineHandling = System.Xml.NewLineHandling.Entitize;
            mySet.OmitXmlDeclaration = true; 

            System.Text.StringBuilder myString = new System.Text.StringBuilder();
            System.Xml.XmlWriter myXML = XmlWriter.Create(myString,mySet);
            // Root element. Obtain looks up its children by name, so every element name written
            // here must match the name read there.
            myXML.WriteStartElement("MSADItem");
            
            XMLCFG.SetElementString(myXML, "Name", m_name);
            XMLCFG.SetElementString(myXML, "Description", m_description);
            XMLCFG.SetElementString(myXML, "UniqueID", m_guid);
            XMLCFG.SetElementString(myXML, "Dc", m_dc);
            XMLCFG.SetElementString(myXML, "RootPath", m_root_path);
            XMLCFG.SetElementString(myXML, "Username", m_username);
            // Written exactly as held. A password set through the property stays encoded in the
            // XML, while a plain value loaded from older XML is written back plain.
            XMLCFG.SetElementString(myXML, "Password", m_password);
            XMLCFG.SetElementString(myXML, "Description", m_description);
            XMLCFG.SetElementBool(myXML, "SpecificDC", m_specific_dc);
            XMLCFG.SetElementBool(myXML, "UseGc", m_use_gc);
            XMLCFG.SetElementBool(myXML, "UseCredentials", m_use_credentials);
            XMLCFG.SetElementBool(myXML, "UseSealing", m_use_sealing);
            XMLCFG.SetElementBool(myXML, "UseSigning", m_use_signing);
            XMLCFG.SetElementBool(myXML, "UseSSL", m_use_ssl);
            XMLCFG.SetElementString(myXML, "RootPath", m_root_path);
            XMLCFG.SetElementString(myXML, "DestinationPath", m_destination_path);
            XMLCFG.SetElementString(myXML, "LstDestinationPath", m_lst_destination_path);
            XMLCFG.SetElementString(myXML, "LogfilePath", m_logfile_path);
            // Stored as text; Obtain converts it back with Convert.ToInt32, so 25 is written as
            // "25" and reads back as 25.
            XMLCFG.SetElementString(myXML, "LogfileMaxSize", m_max_logsize.ToString());
            XMLCFG.SetElementBool(myXML, "AddItemsToExistingList", m_add_to_existing_destination);
            XMLCFG.SetElementBool(myXML, "DeleteDestinationAfterTransfer", m_delete_destination_after_transfer);
            XMLCFG.SetElementBool(myXML, "DeleteLstAfterTransfer", m_delete_lst_after_transfer);
            XMLCFG.SetElementBool(myXML, "BackupListEnabled", m_backup_lst);

            XMLCFG.SetElementBool(myXML, "LogfileEnabled", m_enable_log);
            XMLCFG.SetElementBool(myXML, "LogfileMaximumSizeEnabled", m_enable_logsize);
            XMLCFG.SetElementBool(myXML, "LogfileRenameAfterOverflow", m_rename_log);

            // The order of schedule links and filter criteria is preserved, and Obtain reads them
            // back in that same order.
            myXML.WriteStartElement("ScheduleLinks");
            foreach (String mySchedItem in ScheduleItems)
            {
                myXML.WriteStartElement("ScheduleLink");
                // Each link carries only the guid string from ScheduleItems.
                myXML.WriteElementString("ScheduleUniqueID",mySchedItem); 
                myXML.WriteEndElement(); 
            }
            myXML.WriteEndElement(); 

            myXML.WriteStartElement("FilterCriteria");
            // One FilterCriterion element per criterion, with child names that must match those
            // Obtain reads.
            foreach (MSADFilterCriterion mySearchItem in SearchCriteria)
            {
                myXML.WriteStartElement("FilterCriterion");
                XMLCFG.SetElementString(myXML, "DisplayName", mySearchItem.Displayname);
                XMLCFG.SetElementString(myXML, "SelectionObjectClasses", mySearchItem.Selection_ObjectClasses);
                XMLCFG.SetElementString(myXML, "SelectionSourceAttributes", mySearchItem.Selection_Attributes);
                XMLCFG.SetElementString(myXML, "SelectionCustomProxyAddresses", mySearchItem.Selection_Custom_Proxy_Address);
                XMLCFG.SetElementString(myXML, "OptionalLDAPFilter", mySearchItem.Selection_Optional_Filter);
                XMLCFG.SetElementBool(myXML, "SelectionResponseGroups", mySearchItem.Selection_Use_Global_Response);
                XMLCFG.SetElementBool(myXML, "SelectionFaxProxy", mySearchItem.Selection_Proxy_Fax);
                XMLCFG.SetElementBool(myXML, "SelectionSmsProxy", mySearchItem.Selection_Proxy_Sms);
                XMLCFG.SetElementBool(myXML, "SelectionVoxProxy", mySearchItem.Selection_Proxy_Vox);
                XMLCFG.SetElementBool(myXML, "SelectionEumProxy", mySearchItem.Selection_Proxy_Eum);
                XMLCFG.SetElementBool(myXML, "SelectionEnableRegularExpression", mySearchItem.Selection_RegularExpressionEnabled);
                // Only pattern and replacement are written for each expression. On load the type
                // is rebuilt from whether the replacement is empty, so a substitute item with an
                // empty replacement comes back as a matching item.
                myXML.WriteStartElement("SelectionRegularExpressions");
                foreach (RegularExpressionItem myExpressionItem in
                    mySearchItem.Selection_ExpressionItems)
                {
                    myXML.WriteStartElement("RegularExpression");
                    myXML.WriteElementString("SearchPattern", myExpressionItem.Expression);
                    myXML.WriteElementString("ReplacementPattern", myExpressionItem.Replacement);
                    myXML.WriteEndElement();
                }
                myXML.WriteEndElement();
                myXML.WriteEndElement(); 
            }
            // Closes FilterCriteria, then the MSADItem root opened at the top.
            myXML.WriteEndElement();
            myXML.WriteEndElement();

            // Flush and Close push the buffered output into the StringBuilder before it is read
            // below.
            myXML.Flush();
            myXML.Close();

            // Replaced on each call, so XmlCode afterwards matches the fields as they are at this
            // moment.
            m_xml_data = myString.ToString();
            return m_xml_data;
        }

        /// <summary>
        /// Fills the fields from XmlCode; empty text leaves every default in place. Lists are
        /// appended to, not cleared.
        /// </summary>
        private void Obtain()
        {
            if (m_xml_data == "")
            {
                return;
            }

            XmlDocument myDoc = new XmlDocument();
            // LoadXml throws XmlException on malformed text, and the exception propagates out of
            // the constructor.
            myDoc.LoadXml(m_xml_data);
            // The root's name is not checked; values are read from the children of whatever the
            // document element is.
            XmlNode myMainNode = myDoc.DocumentElement;

            m_name = XMLCFG.GetElementString(myMainNode, "Name");
            m_guid = XMLCFG.GetElementString(myMainNode, "UniqueID");
            // The value from the older element is read first, then replaced by RootPath on the
            // next line.
            m_root_path = XMLCFG.GetElementString(myMainNode, "SourcePath");
            m_dc = XMLCFG.GetElementString(myMainNode, "Dc");
            m_root_path = XMLCFG.GetElementString(myMainNode, "RootPath");
            m_username = XMLCFG.GetElementString(myMainNode, "Username");
            m_password = XMLCFG.GetElementString(myMainNode, "Password");
            m_description = XMLCFG.GetElementString(myMainNode, "Description");
            m_specific_dc = XMLCFG.GetElementBool(myMainNode, "SpecificDC");
            m_use_gc = XMLCFG.GetElementBool(myMainNode, "UseGc");
            // This flag defaults to true in the field, but it is overwritten with whatever
            // GetElementBool returns when the element is missing.
            m_use_credentials = XMLCFG.GetElementBool(myMainNode, "UseCredentials");
            m_use_sealing = XMLCFG.GetElementBool(myMainNode, "UseSealing");
            m_use_signing = XMLCFG.GetElementBool(myMainNode, "UseSigning");
            m_use_ssl = XMLCFG.GetElementBool(myMainNode, "UseSSL");
            m_destination_path = XMLCFG.GetElementString(myMainNode, "DestinationPath");
            m_lst_destination_path = XMLCFG.GetElementString(myMainNode, "LstDestinationPath");
            m_logfile_path = XMLCFG.GetElementString(myMainNode, "LogfilePath");
            m_description = XMLCFG.GetElementString(myMainNode, "Description");

            // A missing size falls back to 10. Text that is not a number makes Convert.ToInt32
            // throw, and the load fails.
            String sRightMaxSize = XMLCFG.GetElementString(myMainNode, "LogfileMaxSize");
            if (sRightMaxSize == "")
            {
                sRightMaxSize = "10";
            }
            m_max_logsize = Convert.ToInt32(sRightMaxSize);

            m_add_to_existing_destination = XMLCFG.GetElementBool(myMainNode, "AddItemsToExistingList");
            m_delete_destination_after_transfer = XMLCFG.GetElementBool(myMainNode, "DeleteDestinationAfterTransfer");
            m_delete_lst_after_transfer = XMLCFG.GetElementBool(myMainNode, "DeleteLstAfterTransfer");
            m_backup_lst = XMLCFG.GetElementBool(myMainNode, "BackupListEnabled");

            m_enable_log = XMLCFG.GetElementBool(myMainNode, "LogfileEnabled");
            m_enable_logsize = XMLCFG.GetElementBool(myMainNode, "LogfileMaximumSizeEnabled");
            m_rename_log = XMLCFG.GetElementBool(myMainNode, "LogfileRenameAfterOverflow");
            
            // Lists are found by walking the root's direct children and matching names exactly.
            // Nodes with other names, such as comments or whitespace text, are passed over.
            foreach (XmlNode myChildMainNode in myMainNode.ChildNodes)
            {
                if (myChildMainNode.Name == "ScheduleLinks")
                {
                    foreach (XmlNode myScheduleNode in myChildMainNode.ChildNodes)
                    {
                        if (myScheduleNode.Name == "ScheduleLink")
                        {
                            m_schedule_items.Add(XMLCFG.GetElementString(myScheduleNode, "ScheduleUniqueID"));
                        }
                    }
                }
                
                if (myChildMainNode.Name == "FilterCriteria")
                {
                    foreach (XmlNode myMinorNode in myChildMainNode.ChildNodes)
                    {
                        if (myMinorNode.Name == "FilterCriterion")
                        {
                            // Each criterion is filled completely, including its expressions,
                            // before it is added to the list.
                            MSADFilterCriterion myItem = new MSADFilterCriterion();

                            myItem.Displayname = XMLCFG.GetElementString(myMinorNode, "DisplayName");
                            myItem.Selection_ObjectClasses = XMLCFG.GetElementString(myMinorNode, "SelectionObjectClasses");
                            myItem.Selection_Attributes = XMLCFG.GetElementString(myMinorNode, "SelectionSourceAttributes");
                            myItem.Selection_Custom_Proxy_Address = XMLCFG.GetElementString(myMinorNode, "SelectionCustomProxyAddresses");
                            myItem.Selection_Optional_Filter = XMLCFG.GetElementString(myMinorNode, "OptionalLDAPFilter");
                            myItem.Selection_Use_Global_Response = XMLCFG.GetElementBool(myMinorNode, "SelectionResponseGroups");
                            myItem.Selection_Proxy_Fax = XMLCFG.GetElementBool(myMinorNode, "SelectionFaxProxy");
                            myItem.Selection_Proxy_Sms = XMLCFG.GetElementBool(myMinorNode, "SelectionSmsProxy");
                            myItem.Selection_Proxy_Vox = XMLCFG.GetElementBool(myMinorNode, "SelectionVoxProxy");
                            myItem.Selection_Proxy_Eum = XMLCFG.GetElementBool(myMinorNode, "SelectionEumProxy");
                            myItem.Selection_RegularExpressionEnabled = XMLCFG.GetElementBool(myMinorNode, "SelectionEnableRegularExpression");

                            // Every SelectionRegularExpressions child found is scanned, so if a
                            // criterion had more than one, their expressions would all end up in
                            // this one list.
                            foreach (XmlNode myExpNode in myMinorNode.ChildNodes)
                            {
                                if (myExpNode.Name == "SelectionRegularExpressions")
                                {
                                    foreach (XmlNode myRegItem in myExpNode.ChildNodes)
                                    {
                                        if (myRegItem.Name == "RegularExpression")
                                        {
                                            RegularExpressionItem myExpressionItem = new RegularExpressionItem();
                                            myExpressionItem.Expression = XMLCFG.GetElementString(myRegItem, "SearchPattern");
                                            myExpressionItem.Replacement = XMLCFG.GetElementString(myRegItem, "ReplacementPattern");
                                            // The type is not stored in the XML; an empty
                                            // replacement means extract only, and any other
                                            // replacement means replace.
                                            if (myExpressionItem.Replacement.Length > 0)
                                            {
                                                myExpressionItem.ExpressionType = RegularExpressionType.RegularExpressionTypeItemSubstitute;
                                            }
                                            else
                                            {
                                                myExpressionItem.ExpressionType = RegularExpressionType.RegularExpressionTypeItemMatching;
                                            }
                                            myItem.Selection_ExpressionItems.Add(myExpressionItem);
                                        }
                                    }
                                }
                            }

                            // Appended in document order, which is the order EncodeXml wrote them.
                            m_filter_criteria.Add(myItem);
                        }
                    }
                }
            }
        }

        public String ConfigName
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// Written as UniqueID; Clone gives the copy a new value instead of this one.
        /// </summary>
        public String Guid
        {
            get { return m_guid; }
            set { m_guid = value; }
        }

        public bool SpecificDC
        {
            get { return m_specific_dc; }
            set { m_specific_dc = value; }
        }

        public String Dc
        {
            get { return m_dc; }
            set { m_dc = value; }
        }

        public String RootPath
        {
            get { return m_root_path; }
            set { m_root_path = value; }
        }

        public bool UseGc
        {
            get { return m_use_gc; }
            set { m_use_gc = value; }
        }

        public bool UseCredentials
        {
            get { return m_use_credentials; }
            set { m_use_credentials = value; }
        }

        public bool UseSealing
        {
            get { return m_use_sealing; }
            set { m_use_sealing = value; }
        }

        public bool UseSigning
        {
            get { return m_use_signing; }
            set { m_use_signing = value; }
        }

        public bool UseSSL
        {
            get { return m_use_ssl; }
            set { m_use_ssl = value; }
        }

        public String Username
        {
            get { return m_username; }
            set { m_username = value; }
        }

        /// <summary>
        /// A stored value counts as encoded only when it decodes and contains the preamble.
        /// Otherwise it is treated as plain text, which keeps older configs that store the password
        /// unencoded readable.
        /// </summary>
        private bool isPasswordEncoded(String Password)
        {
            // An empty field counts as no password at all, and the getter returns it unchanged.
            if (Password == "")  return false;

            try
            {
                // Any exception from decoding is caught, and the value is then treated as plain
                // text, so the getter returns a value the decoder rejects exactly as stored.
                CSVarCrypt myEncryption = new CSVarCrypt();
                
                // Uses Contains rather than StartsWith, so the preamble only needs to appear
                // somewhere in the decoded text for the value to count as encoded.
                Boolean bRetVal1 =  myEncryption.Decode(Password).Contains(PASSW_PREAMBLE);
                return bRetVal1;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// The getter removes the preamble from the decoded value, while the setter always encodes
        /// the preamble followed by the value. The field therefore keeps only encoded text, except
        /// when unencoded text is loaded from XML.
        /// </summary>
        public String Password
        {
            get 
            {
                // For an encoded value, decoding runs twice: once inside this check and once more
                // below.
                if (isPasswordEncoded(m_password))
                {
                    // Cuts off the first preamble length of characters, assuming the decoded text
                    // begins with the preamble, as the setter writes it.
                    return new CSVarCrypt().Decode(m_password).Substring(PASSW_PREAMBLE.Length);
                }
                else
                {
                    return m_password; 
                }
            }
            set 
            {
                CSVarCrypt myVarEncryption = new CSVarCrypt();

                // A null value is concatenated as empty text, so null and "" are stored the same
                // way: as the encoded preamble alone.
                m_password = myVarEncryption.Encode(PASSW_PREAMBLE + value); 
            }
        }

        public String Description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public String DestinationPath
        {
            get { return m_destination_path; }
            set { m_destination_path = value; }
        }

        /// <summary>
        /// Written as LstDestinationPath in the XML.
        /// </summary>
        public String LST_DestinationPath
        {
            get { return m_lst_destination_path; }
            set { m_lst_destination_path = value; }
        }

        public String LogfilePath
        {
            get { return m_logfile_path; }
            set { m_logfile_path = value; }
        }

        public bool DeleteDestinationAfterTransfer
        {
            get { return m_delete_destination_after_transfer; }
            set { m_delete_destination_after_transfer = value; }
        }

        public bool DeleteLSTAfterTransfer
        {
            get { return m_delete_lst_after_transfer; }
            set { m_delete_lst_after_transfer = value; }
        }

        /// <summary>
        /// Written as BackupListEnabled in the XML.
        /// </summary>
        public bool BackupLST
        {
            get { return m_backup_lst; }
            set { m_backup_lst = value; }
        }

        /// <summary>
        /// Written as AddItemsToExistingList in the XML.
        /// </summary>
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
        /// Written as LogfileMaximumSizeEnabled in the XML.
        /// </summary>
        public bool EnableLogfileMaximum
        {
            get { return m_enable_logsize; }
            set { m_enable_logsize = value; }
        }

        /// <summary>
        /// Written as LogfileRenameAfterOverflow in the XML.
        /// </summary>
        public bool EnableLogfileOverflowRenaming
        {
            get { return m_rename_log; }
            set { m_rename_log = value; }
        }

        /// <summary>
        /// No range check; any int set here is written to the XML unchanged, including zero or
        /// negative values.
        /// </summary>
        public int MaximumLogfileSize
        {
            get { return m_max_logsize; }
            set { m_max_logsize = value; }
        }

        /// <summary>
        /// Has only a getter; callers change the collection itself, and EncodeXml writes whatever
        /// it holds at that moment.
        /// </summary>
        public ScheduleItemGuids ScheduleItems
        {
            get { return m_schedule_items; }
        }

        /// <summary>
        /// Getter only, like ScheduleItems. Obtain and Clone add criteria to this same instance,
        /// and EncodeXml writes them in list order.
        /// </summary>
        public MSADFilterCriteria SearchCriteria
        {
            get { return m_filter_criteria; }
        }
    }
}
