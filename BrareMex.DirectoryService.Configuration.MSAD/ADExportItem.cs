/*
 * Reads one directory object into memory for export. The constructor either binds to a path or
 * takes a DirectoryEntry, then Initialize reads each requested attribute. It keeps proxyAddresses
 * values apart from all other values, picks a display name and an object class, and reduces the
 * other values to phone-style strings made of digits, '#' and '+'. Callers read the results
 * through the properties and can run NormalizeContent and FilterContent on any string list, such
 * as ProxyAddresses. Dispose closes the entry and nulls every field; ADExportItems is a typed list
 * of these items.
 */
using System;
using System.DirectoryServices;
using System.Collections.Generic;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
    public class ADExportItem : IDisposable
    {
        #region Внутренние переменные

        /// <summary>
        /// All attributes are read from this entry. It is closed in Dispose, even when a caller
        /// passed it in.
        /// </summary>
        private DirectoryEntry m_object;
        /// <summary>
        /// Canonical forms of m_raw_content, built once in Initialize. Values with no digit, '#' or
        /// '+' are left out, so this list can be shorter than m_raw_content.
        /// </summary>
        private List<string> m_normalized_content = new List<string>();
        private List<string> m_raw_content = new List<string>();
        /// <summary>
        /// Filled only from proxyAddresses values, which Initialize keeps out of m_raw_content and
        /// never canonicalizes.
        /// </summary>
        private List<string> m_proxy_addresses = new List<string>();

        private string m_object_name = "";
        private string[] m_attributes;
        private string m_object_class = "";
        private string m_object_path = "";

        private string m_logfile = "";

        private bool disposed = false;

        #endregion Внутренние переменные

        #region Конструкторы

        public ADExportItem(DirectoryEntry item, string[] Attributes, string Logfile)
        {
            // Attributes and Logfile must not be null: Clone is called on them, so a null throws
            // before any directory access.
            m_attributes = (string[])Attributes.Clone();
            m_object = item;
            m_logfile = (string)Logfile.Clone();
            Initialize();
        }

        public ADExportItem(string Path, string Username, string Password, string[] Attributes, string Logfile)
        {
            m_attributes = (string[])Attributes.Clone();
            // The entry is only created here. The bind happens on the first Properties read in
            // Initialize, so a wrong path or password throws out of this constructor.
            m_object = new DirectoryEntry(Path, Username, Password);
            m_logfile = (string)Logfile.Clone();
            Initialize();
        }

        public ADExportItem(string Path, string[] Attributes, string Logfile)
        {
            m_attributes = (string[])Attributes.Clone();
            m_object = new DirectoryEntry(Path);
            m_logfile = (string)Logfile.Clone();
            Initialize();
        }

        #endregion Конструкторы

        #region Деструкторы

        public void Dispose()
        {
            // dispose of the managed and unmanaged resources
            Dispose(true);

            // tell the GC that the Finalize process no longer needs
            // to be run for this object.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Later calls return at once, so the entry is closed only once.
            if (disposed) return;

            if (disposing)
            {
                // Dispose of resources held by this instance.

                if (m_object != null)
                {
                    m_object.Close();
                    m_object.Dispose();
                }

                // After disposal every property getter returns null.
                m_object = null;
                m_normalized_content = null;
                m_raw_content = null;
                m_proxy_addresses = null;
                m_object_name = null;
                m_object_class = null;
                m_object_path = null;
                m_logfile = null;
                m_attributes = null;
            }

            disposed = true;
        }


        // Use C# destructor syntax for finalization code.
        ~ADExportItem()
        {
            // The entry may already be finalized, so the finalizer leaves managed members alone.
            Dispose(false);
        }

        #endregion Деструкторы

        #region Внутренние методы

        /// <summary>
        /// Attributes are read in the order given in m_attributes, so RawContent keeps that order.
        /// Several values of one attribute follow the order the entry returns them in. An attribute
        /// the object lacks has Count 0 and adds nothing.
        /// </summary>
        private void Initialize()
        {
            if (m_object != null)
            {
                m_object_path = m_object.Path;

                foreach (string strAttrib in m_attributes)
                {
                    if (m_object.Properties[strAttrib].Count >= 1)
                    {
                        foreach (Object objAttribValue in m_object.Properties[strAttrib])
                        {
                            // Support for Proxy Addresses
                            if (strAttrib.ToLower() == "proxyaddresses")
                            {
                                // The name is compared case-insensitively, so 'ProxyAddresses' and
                                // 'proxyaddresses' both land here.
                                m_proxy_addresses.Add(objAttribValue.ToString());
                            }
                            else
                                m_raw_content.Add(objAttribValue.ToString());
                        }
                    }
                }

                // Get Displayname Attribute (Hardcoded attr because of some 
                // not existant attribute-error-messages
                string strObjectDisplayName = GetAttribute("displayName");
                

                // A missing or empty displayName falls back to cn. Both lookups go through
                // GetAttribute, which yields "" instead of throwing.
                if ((strObjectDisplayName == "") || (strObjectDisplayName == null))
                    m_object_name = GetAttribute("cn");
                else
                    m_object_name = strObjectDisplayName;

                // Get ObjectClass Attribute (Hardcoded attr because of some not existant attribute-error-messages
                m_object_class = GetAttribute("objectClass");

                // Only MakeCanonical is applied here, not the colon, semicolon and '@' cuts of
                // NormalizeContent, so digits after a ';' stay in the result.
                foreach (string strRawContent in m_raw_content)
                {
                    string strCanonized = MakeCanonical(strRawContent);
                    if (strCanonized != "")
                        m_normalized_content.Add(strCanonized);
                }
            }
        }

        /// <summary>
        /// With more than one value the last one is returned, so objectClass values 'top',
        /// 'person', 'user' give 'user'. One value gives Value, no value gives "". Any exception,
        /// including a failed cast of a non-string value, also yields "".
        /// </summary>
        private string GetAttribute(string PropertyName)
        {
            string strAttributeValue = "";
            try
            {
                if (m_object != null)
                {
                    if (m_object.Properties[PropertyName].Count > 1)
                        strAttributeValue = (string)m_object.Properties[PropertyName][m_object.Properties[PropertyName].Count - 1];
                    else if (m_object.Properties[PropertyName].Count == 1)
                        strAttributeValue = (string)m_object.Properties[PropertyName].Value;
                }
            }
            catch { }

            return strAttributeValue;
        }

        /// <summary>
        /// Keeps only digits, '#' and '+', in their original order, and drops every other
        /// character. Example: '+49 (30) 123-45' gives '+493012345'. An empty string, or one
        /// without such characters, gives "", and a null value throws.
        /// </summary>
        public string MakeCanonical(string value)
        {
            string strTempOriginal = "";

            for (int index = 0; index < value.Length; index++)
            {
                switch (value[index])
                {
                    case '#':
                    case '+':
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        strTempOriginal += value[index];
                        break;
                    default:
                        break;
                }
            }

            return strTempOriginal;
        }

        /// <summary>
        /// Normalisiert die Source-Liste so, das Telefonnummern in ihrer Grundform für die zu Übertragenden
        /// Telefonnummer, Durchwahl und Direktzahlnummer der Old Outlook ABs verwendet werden können
        /// </summary>
        /// <param name="Source"></param>
        /// <returns></returns>
        public List<string> NormalizeContent(List<string> Source)
        {
            // Each source value is cut in three fixed steps and then canonicalized: keep the text
            // after the first ':', then the text before the first ';', then the text before the
            // first '@'. Example: 'tel:+49 30 1234;ext=5' becomes '+49 30 1234' and then
            // '+49301234'. A null Source returns an empty list; a null element throws.
            List<string> lstNormalized = new List<string>();

            Log("Normalize content:");

            if (Source != null)
            {
                foreach (string strSourcePhonenumber in Source)
                {
                    string strNormalized = strSourcePhonenumber;

                    // If the current value is in the pattern type:xxx, take everything after the first colon
                    if (strNormalized.Contains(":"))
                    {
                        int iPos = strNormalized.IndexOf(":");
                        strNormalized = strNormalized.Substring(iPos + 1);

                        Log("{0} ==> {1}", strSourcePhonenumber, strNormalized);
                    }


                    // The colon cut runs first, so a ';' that sat before the first ':' is already
                    // gone when this step runs.
                    if (strNormalized.Contains(";"))
                    {
                        string strTemp = strNormalized;

                        int iPos = strNormalized.IndexOf(";");
                        strNormalized = strNormalized.Substring(0, iPos);

                        Log("{0} ==> {1}", strTemp, strNormalized);
                    }


                    // The text from the first '@' on is dropped, so 'sip:12@host' keeps only '12'.
                    if (strNormalized.Contains("@"))
                    {
                        string strTemp = strNormalized;

                        int iPos = strNormalized.IndexOf("@");
                        strNormalized = strNormalized.Substring(0, iPos);

                        Log("{0} ==> {1}", strTemp, strNormalized);
                    }

                    // If the current value in normalized form is valid, add it to the content
                    string strCanonizedPhone = MakeCanonical(strNormalized);
                    // A value with nothing canonical left after cutting is logged as skipped and
                    // not returned, so the result can be shorter than Source.
                    if (strCanonizedPhone != "")
                    {
                        Log("{0} ==> {1}", strNormalized, strCanonizedPhone);
                        lstNormalized.Add(strCanonizedPhone);
                    }
                    else
                    {
                        Log("{0} ==> {1}", strNormalized, "<item skipped>");
                    }
                }
            }

            return lstNormalized;
        }

        /// <summary>
        /// Entfernt aus der angegebenen Source-Liste alle Elemente, die den in Filter spezifizierten
        /// Wert enthalten
        /// </summary>
        /// <param name="Source">Source-Liste</param>
        /// <param name="Filter">Filter-Text</param>
        /// <param name="include"> Definiert, ob die Elemente enthalten oder ausgeschlossen werden.</param>
        /// <returns></returns>
        public List<string> FilterContent(List<string> Source, string Filter, bool include)
        {
            // Matching is a case-insensitive substring test through ToLower. A null Source gives
            // an empty list, and a null Filter throws once Source has items. An empty Filter
            // matches every item, so include keeps all items and exclude removes all of them.
            List<string> lstFiltered = new List<string>();

            if (Source != null)
            {
                if (include)
                {
                    foreach (string strSource in Source)
                    {
                        if (strSource.ToLower().Contains(Filter.ToLower()))
                        {
                            lstFiltered.Add(strSource);
                        }
                    }
                }
                else
                {
                    // Exclude mode copies Source and removes matches one at a time. List.Remove
                    // drops the first equal entry, and each matching occurrence in Source triggers
                    // one Remove, so every duplicate of a matching value goes.
                    lstFiltered = new List<string>(Source);

                    foreach (string strSource in Source)
                    {
                        if (strSource.ToLower().Contains(Filter.ToLower()))
                        {
                            lstFiltered.Remove(strSource);
                        }
                    }
                }
            }

            return lstFiltered;
        }

        #endregion
        
        #region Свойства

        /// <summary>
        /// The getter returns the field's own list, so a caller that changes it changes this item.
        /// </summary>
        public List<string> NormalizedContent
        {
            get { return m_normalized_content; }
        }
        public List<string> RawContent
        {
            get { return m_raw_content; }
        }
        public List<string> ProxyAddresses
        {
            get { return m_proxy_addresses; }
        }

        public string ObjectName
        {
            get { return m_object_name; }
        }

        public string ObjectClass
        {
            get { return m_object_class; }
        }

        public string ObjectPath
        {
            get { return m_object_path; }
        }

        public string[] Attributes
        {
            get { return m_attributes; }
        }

        public DirectoryEntry Object
        {
            get { return m_object; }
        }

        /// <summary>
        /// Получает или задает файл журнала
        /// </summary>
        public string LogFile
        {
            get { return m_logfile; }
            set { m_logfile = value; }
        }
        #endregion Свойства


        #region Временные методы

        /// <summary>
        /// Добавляет строку в конец файла журнала
        /// </summary>
        /// <param name="Format">Формат вывода</param>
        /// <param name="args">Список значений</param>
        private void Log(string Format, params object[] args)
        {
            try
            {
                // Errors from string.Format and Common.CsLog are swallowed, so logging never stops
                // normalization. With an empty log file nothing is written.
                string strLogtext  = string.Format(Format, args);

                if (m_logfile != "")
                {
                    Common.CsLog Log = new Common.CsLog(m_logfile);
                    Log.LogString(strLogtext);
                }
            }
            catch { }
        }

        #endregion
    }

    /// <summary>
    /// Defines a strongly typed collection of ADExportItem
    /// </summary>
    public class ADExportItems : System.Collections.CollectionBase
    {
        /// <summary>
        /// Each typed accessor forwards to CollectionBase.List and casts back to ADExportItem.
        /// </summary>
        public ADExportItem this[int index]
        {
            get { return (ADExportItem)this.List[index]; }
            set { List[index] = value; }
        }

        public int Add(ADExportItem item) => List.Add(item);

        public int IndexOf(ADExportItem item) => List.IndexOf(item);

        public void Insert(int index, ADExportItem item) => List.Insert(index, item);

        public void Remove(ADExportItem item) => List.Remove(item);

        public bool Contains(ADExportItem item) => List.Contains(item);
    }

}
