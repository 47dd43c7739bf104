/*
 * Searches an Active Directory subtree and turns every hit into an ADExportItem held in Content.
 * CreateLDAPFilter builds the filter and GetSearchAttributes supplies the attribute names.
 * GetDcDomain builds the entry to search from, resolving the domain naming context through rootDSE
 * unless RootDn is set. Execute does everything in one pass, while ExecutePaged keeps the searcher
 * and results in fields and uses m_page as a cursor, converting 150 results per call. With
 * ResponseGroups set, contacts under the configuration naming context are added at the end, and
 * failures return false or an error status after recording E_FAIL and a message.
 */
using System;
using System.DirectoryServices;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
    internal class ADExporter
    {
        #region Внутренние переменные

        private string m_dc = "";
        private string m_filter = "";
        /// <summary>
        /// Attribute names separated by commas, semicolons or spaces. GetSearchAttributes splits
        /// them, and every item receives the split list.
        /// </summary>
        private string m_attributes = "";
        private string m_username = "";
        private string m_password = "";
        private string m_logfile = "";

        /// <summary>
        /// When set, GetDcDomain uses this DN as the search root instead of looking up
        /// defaultNamingContext.
        /// </summary>
        private string m_root_dn = "";
        /// <summary>
        /// CreateLDAPFilter rewrites this in place to carry outer parentheses, so later calls find
        /// it already wrapped.
        /// </summary>
        private string m_additional_filter = "";

        private bool m_response_groups = false;
        private bool m_gc = false;
        private bool m_sealed = false;
        private bool m_signing = false;
        private bool m_ssl = false;

        private ADExportItems m_content = new ADExportItems();

        /// <summary>
        /// Every failure path sets this to E_FAIL, together with m_errortext; nothing in this class
        /// clears them on success.
        /// </summary>
        private uint m_errorcode = 0;
        private string m_errortext = "";
        private const uint E_FAIL = 0x80004005;

        /// <summary>
        /// Used unchanged for the configuration-partition search; it selects contact objects.
        /// </summary>
        private const string DEFAULT_RESPONSE_GROUP_FILTER = "(&(objectClass=contact))";
        /// <summary>
        /// Page cursor for ExecutePaged: 0 means the next call runs the search. Within this class
        /// it is only ever incremented.
        /// </summary>
        private int m_page;
        /// <summary>
        /// Serves both as the LDAP page size of every searcher and as the number of results
        /// ExecutePaged converts per call.
        /// </summary>
        private const int PAGE_SIZE = 150;

        /// <summary>
        /// Set on the first ExecutePaged call and reused by every later call.
        /// </summary>
        private DirectoryEntry m_paged_dom;
        private DirectorySearcher m_paged_search;
        private SearchResultCollection m_paged_results;

        /// <summary>
        /// Total result count from the first ExecutePaged call; Execute leaves it unchanged.
        /// </summary>
        private int m_searched_item_count = 0;

        #endregion Внутренние переменные

        #region Конструкторы

        public ADExporter() { }

        public ADExporter(string DC, string Filter, string Attributes)
        {
            m_dc = DC;
            m_filter = Filter;
            m_attributes = Attributes;
        }

        public ADExporter(string DC, string Filter, string Attributes, string Username, string Password)
        {
            m_dc = DC;
            m_filter = Filter;
            m_attributes = Attributes;
            m_username = Username;
            m_password = Password;
        }

        public ADExporter(string DC, string Filter, string Attributes, string Username, string Password, bool GC, bool ResponseGroups)
        {
            m_dc = DC;
            m_filter = Filter;
            m_attributes = Attributes;
            m_username = Username;
            m_password = Password;
            m_gc = GC;
            m_response_groups = ResponseGroups;
        }

        public ADExporter(string DC, string Filter, string AdditionalFilter, string Attributes, string Username, string Password, bool GC, bool ResponseGroups)
        {
            m_dc = DC;
            m_filter = Filter;
            m_additional_filter = AdditionalFilter;
            m_attributes = Attributes;
            m_username = Username;
            m_password = Password;
            m_gc = GC;
            m_response_groups = ResponseGroups;
        }

        public ADExporter(string DC, string Filter, string AdditionalFilter, string Attributes, string Username, string Password, bool GC, bool ResponseGroups, bool UseSealing, bool UseSigning, bool UseSSL)
        {
            m_dc = DC;
            m_filter = Filter;
            m_additional_filter = AdditionalFilter;
            m_attributes = Attributes;
            m_username = Username;
            m_password = Password;
            m_gc = GC;
            m_response_groups = ResponseGroups;
            m_sealed = UseSealing;
            m_signing = UseSigning;
            m_ssl = UseSSL;
        }

        #endregion Конструкторы

        #region Внутренние методы

        /// <summary>
        /// Runs again on every CalculatedFilter read. Example: Filter 'user, contact' with
        /// additional filter 'mail=*' gives
        /// '(&amp;(|(objectClass=user)(objectClass=contact))(mail=*))'. A single class still yields
        /// a one-term OR, '(|(objectClass=user))'.
        /// </summary>
        private string CreateLDAPFilter()
        {
            string strFilter = "";

            // Если задан фильтр, не требуется его обработка, передаем в оригинальном виде
            if (m_filter.Contains("("))
                return m_filter;

            // Reached only when Filter has no '('. A ready-made LDAP filter returns above
            // unchanged and also skips the additional filter. Empty pieces are dropped, so
            // 'user,,contact' gives two classes.
            string[] strFilterParts = m_filter.Split(new string[] { ",", ";", " " }, StringSplitOptions.RemoveEmptyEntries);
            if (strFilterParts.Length > 0)
            {
                strFilter += "(|";
                foreach (string strFilterPart in strFilterParts)
                    strFilter += string.Format("(objectClass={0})", strFilterPart);
                strFilter += ")";
            }
            else
            {
                // An empty Filter, or one made only of separators, records an error and returns
                // "". Both Execute methods treat "" as an unusable filter.
                m_errorcode = E_FAIL;
                m_errortext = string.Format("The given objectClasses '{0}' are invalid.", m_filter);
                return "";
            }

            // Check additional filters
            if (m_additional_filter.Length > 2)
            {
                // Only an additional filter longer than two characters is applied. Missing outer
                // parentheses are added, so 'mail=*' becomes '(mail=*)', and the field keeps the
                // wrapped form.
                if (m_additional_filter[0] != '(')
                    m_additional_filter = m_additional_filter.Insert(0, "(");
                if (m_additional_filter[m_additional_filter.Length - 1] != ')')
                    m_additional_filter = m_additional_filter + ")";

                // ANDs the objectClass OR-term with the additional term.
                strFilter = strFilter.Insert(0, "(&");
                strFilter += m_additional_filter;
                strFilter += ")";
            }

            return strFilter;
        }

        /// <summary>
        /// Calls with one string argument bind to this overload rather than the params one, so
        /// their text is not passed through string.Format. Exceptions from Common.CsLog are not
        /// caught here.
        /// </summary>
        private void Log(string Logtext)
        {
            if (m_logfile != "")
            {
                Common.CsLog Log = new Common.CsLog(m_logfile);
                Log.LogString(Logtext);
            }
        }

        private void Log(string Format, params object[] args)
        {
            try
            {
                string strLogtext = string.Format(Format, args);

                if (m_logfile != "")
                {
                    Common.CsLog Log = new Common.CsLog(m_logfile);
                    Log.LogString(strLogtext);
                }
            }
            catch { }
        }

        #endregion Внутренние методы

        #region Внешние методы

        public bool Execute()
        {
            // Execute with default parameters
            return Execute("");
        }

        /// <summary>
        /// A MaxItems of -1 sets no size limit.
        /// </summary>
        public bool Execute(string Logfile)
        {
            // Execute with default parameters
            return Execute(Logfile, -1);
        }

        /// <summary>
        /// Splits on commas, semicolons and spaces and drops empty pieces. Only an empty string
        /// fails with null; a string of separators alone returns an empty array.
        /// </summary>
        private string[] GetSearchAttributes()
        {
            if (m_attributes == "")
            {
                m_errorcode = E_FAIL;
                m_errortext = string.Format("The given objectClasses '{0}' are invalid.", m_filter);
                return null;
            }

            return m_attributes.Split(new string[] { ",", ";", " " }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Removes all items and leaves Content null until the next Execute or ExecutePaged call
        /// builds a new collection. The items are removed from the list, not disposed.
        /// </summary>
        public void CleanupContent()
        {
            if (m_content != null)
            {
                m_content.Clear();
                m_content.Capacity = 0;
                m_content = null;
            }
        }

        /// <summary>
        /// These overloads default to no log file and no size limit.
        /// </summary>
        public ADExporterExecuteStatus ExecutePaged() { return ExecutePaged("");  }
        public ADExporterExecuteStatus ExecutePaged(string Logfile) { return ExecutePaged(Logfile, -1); }
        /// <summary>
        /// Each call puts one page of up to 150 items into a fresh Content. Example with 320
        /// results: call 1 gives indexes 0-149 and MoreItems, call 2 gives 150-299 and MoreItems,
        /// call 3 gives 300-319 and LastPage. With exactly 300 results, call 2 still returns
        /// MoreItems and call 3 returns LastPage with no search items.
        /// </summary>
        public ADExporterExecuteStatus ExecutePaged(string Logfile, int MaxItems)
        {
            string strCalculatedFilter = CalculatedFilter;

            ADExporterExecuteStatus Status = ADExporterExecuteStatus.ADExecuteStatusSuccess;

            // The filter was built before m_logfile is set, which loses nothing because
            // CreateLDAPFilter writes no log.
            m_logfile = Logfile;
            // Error control 1: Invalid filter for system objects
            if (strCalculatedFilter == "")
            {
                Log("Error: The specified ADExporter-Filter is not usable.");
                return ADExporterExecuteStatus.ADExecuteStatusError;
            }

            // Error control 2: Invalid attributes
            string[] strAttributes = GetSearchAttributes();
            if (strAttributes == null)
            {
                Log("Error: The specified ADExporter-Attributes are not usable.");
                return ADExporterExecuteStatus.ADExecuteStatusError;
            }

            // The previous collection is discarded, so Content holds only the items from the
            // latest call.
            if (m_content != null)
            {
                m_content.Clear();
                m_content.Capacity = 0;
            }
            m_content = null;
            m_content = new ADExportItems();

            string strAttrs = "";
            foreach (string strAttr in strAttributes)
            {
                if (strAttrs == "")
                    strAttrs += strAttr;
                else
                    strAttrs = strAttrs + ", " + strAttr;
            }

            // Only the first call logs the parameters and builds the bind and the searcher; later
            // calls reuse m_paged_dom and m_paged_search. The Username line is written only when a
            // password is set.
            if (m_page == 0)
            {
                Log("Executing Active Directory Search.");
                Log("Parameters:");
                Log("Domain Controller  : {0}", DC);
                Log("Filter             : {0}", strCalculatedFilter);
                Log("Attributes         : {0}", strAttrs);
                if (Password != "")
                    Log("Username           : {0}", Username);
                if (Password != "")
                    Log("Password           : {0}", "<present>");
                else
                    Log("Password           : {0}", "<empty>");
                Log("Global Catalog     : {0}", GC ? "Yes" : "No");
                Log("Sealed Session     : {0}", IsSealed ? "Yes" : "No");
                Log("Signed Session     : {0}", IsSigned ? "Yes" : "No");
                Log("Secure Socket Layer: {0}", IsSSL ? "Yes" : "No");
                Log("Response Groups    : {0}", ResponseGroups ? "Yes" : "No");
                Log(" ");

                m_paged_dom = GetDcDomain(m_dc, m_root_dn, m_username, m_password, m_gc, m_sealed, m_signing, m_ssl);
                if (m_paged_dom == null)
                    return ADExporterExecuteStatus.ADExecuteStatusError;

                m_paged_search = new DirectorySearcher(m_paged_dom);

                m_paged_search.PageSize = PAGE_SIZE;
                m_paged_search.SearchScope = SearchScope.Subtree;
                m_paged_search.Filter = strCalculatedFilter;
            }

            Log("Executing Active Directory Search Page {0}.", m_page+1);
            // SizeLimit caps the whole search, not one page. It only matters on the first call,
            // because FindAll runs only then.
            if (MaxItems > 0)
            {
                m_paged_search.SizeLimit = MaxItems;
                Log("Limit the search to max. {0} items.", MaxItems);
            }
            
            foreach (string strAttr in strAttributes)
                m_paged_search.PropertiesToLoad.Add(strAttr);

            if (m_page == 0)
            {
                try
                {
                    // Collect results
                    if (m_paged_results != null)
                        m_paged_results.Dispose();
                    m_paged_results = null;

                    // Its collection stays in m_paged_results, and later calls only index into it.
                    m_paged_results = m_paged_search.FindAll();

                    m_searched_item_count = m_paged_results.Count;
                    Log("Active Directory Paged Search retrieved {0} items.", m_paged_results.Count);

                }
                catch (Exception exp)
                {
                    Log("Error: ADExporter cannot collect the search values.");
                    Log("Error: {0}", exp.Message);
                    m_errorcode = E_FAIL;
                    m_errortext = exp.Message;
                    return ADExporterExecuteStatus.ADExecuteStatusError;
                }

                // Page n covers result indexes n*150 through n*150+149. Reaching Count ends the
                // page early and marks it as the last one.
                for (int ItemIndex = m_page * PAGE_SIZE; ItemIndex < (m_page * PAGE_SIZE) + PAGE_SIZE; ItemIndex++)
                {
                    if (ItemIndex >= m_paged_results.Count)
                    {
                        Status = ADExporterExecuteStatus.ADExecuteStatusLastPage;
                        break;
                    }

                    // Each item rebinds to its object by path with this exporter's credentials and
                    // reads its attributes itself. An error there propagates out of this method
                    // uncaught.
                    ADExportItem item = new ADExportItem(m_paged_results[ItemIndex].Path, Username, Password, strAttributes, m_logfile);

                    m_content.Add(item);
                }
                if (Status != ADExporterExecuteStatus.ADExecuteStatusLastPage)
                    Status = ADExporterExecuteStatus.ADExecuteStatusMoreItems;
            }
            else
            {
                // Later pages apply the same slice to the cached results.
                for (int ItemIndex = m_page * PAGE_SIZE; ItemIndex < (m_page * PAGE_SIZE) + PAGE_SIZE; ItemIndex++)
                {
                    if (ItemIndex >= m_paged_results.Count)
                    {
                        Status = ADExporterExecuteStatus.ADExecuteStatusLastPage;
                        break;
                    }

                    ADExportItem item = new ADExportItem(m_paged_results[ItemIndex].Path, Username, Password, strAttributes, m_logfile);

                    m_content.Add(item);
                }
                if (Status != ADExporterExecuteStatus.ADExecuteStatusLastPage)
                    Status = ADExporterExecuteStatus.ADExecuteStatusMoreItems;
            }

            // The cursor advances even on the last page. A further call therefore starts past the
            // end and returns LastPage with no search items; with ResponseGroups set it also
            // repeats the contact search.
            m_page++;

            // Search Response Groups Items too
            if ((Status == ADExporterExecuteStatus.ADExecuteStatusLastPage) && (m_response_groups))
            {
                // Contacts are added only alongside the last page, after the domain results, in
                // the same Content.
                DirectoryEntry dirConfig = GetDcConfiguration(m_dc, m_username, m_password, m_sealed, m_signing, m_ssl);
                DirectorySearcher dirCfgSearch = new DirectorySearcher(dirConfig);
                if (dirConfig == null)
                {
                    return ADExporterExecuteStatus.ADExecuteStatusError;
                }
                dirCfgSearch.PageSize = PAGE_SIZE;
                dirCfgSearch.SearchScope = SearchScope.Subtree;
                dirCfgSearch.Filter = DEFAULT_RESPONSE_GROUP_FILTER;

                if (MaxItems > 0)
                {
                    dirCfgSearch.SizeLimit = MaxItems;
                    Log("Limit the search to max. {0} items.", MaxItems);
                }

                foreach (string strAttr in strAttributes)
                    dirCfgSearch.PropertiesToLoad.Add(strAttr);

                SearchResultCollection dirCfgResults = null;
                try
                {
                    dirCfgResults = dirCfgSearch.FindAll();
                    foreach (SearchResult dirResult in dirCfgResults)
                    {
                        // These items take the searcher's entry through GetDirectoryEntry instead
                        // of binding by path with explicit credentials.
                        ADExportItem item = new ADExportItem(dirResult.GetDirectoryEntry(), strAttributes, m_logfile);
                        m_content.Add(item);
                    }
                    dirCfgResults.Dispose();
                    dirCfgResults = null;

                    // request AGGRESSIVE GARBAGE COLLECTION
                    System.GC.Collect();
                }
                catch (Exception exp)
                {
                    Log("Error: ADExporter cannot collect the search values.");
                    Log("Error: {0}", exp.Message);
                    m_errorcode = E_FAIL;
                    m_errortext = exp.Message;
                    return ADExporterExecuteStatus.ADExecuteStatusError;
                }
            }
            return Status;
        }

        /// <summary>
        /// Single-pass variant: all domain results, then any response-group contacts, go into one
        /// fresh Content. It returns false at the first failure, and Content keeps whatever items
        /// were added before it.
        /// </summary>
        public bool Execute(string Logfile, int MaxItems)
        {
            string strCalculatedFilter = CalculatedFilter;
            m_logfile = Logfile;

            // Error control 1: Invalid filter for system objects
            if (strCalculatedFilter == "")
            {
                Log("Error: The specified ADExporter-Filter is not usable.");
                return false;
            }

            // Error control 2: Invalid attributes
            string[] strAttributes = GetSearchAttributes();
            if (strAttributes == null)
            {
                Log("Error: The specified ADExporter-Attributes are not usable.");
                return false;
            }

            if (m_content != null)
            {
                m_content.Clear();
                m_content.Capacity = 0;
            }
            m_content = null;
            m_content = new ADExportItems();

            string strAttrs = "";
            foreach (string strAttr in strAttributes)
            {
                if (strAttrs == "")
                    strAttrs += strAttr;
                else
                    strAttrs = strAttrs + ", " + strAttr;
            }

            Log("Executing Active Directory Search.");
            Log("Parameters:");
            Log("Domain Controller: {0}", DC);
            Log("Filter           : {0}", strCalculatedFilter);
            Log("Attributes       : {0}", strAttrs);
            if(Password != "")
                Log("Username         : {0}", Username);
            if (Password != "")
                Log("Password         : {0}", "<present>");
            else
                Log("Password         : {0}", "<empty>");
            Log("Global Catalog   : {0}", GC ? "Yes" : "No");
            Log("Response Groups  : {0}", ResponseGroups ? "Yes" : "No");
            Log(" ");

            // If GetDcDomain fails it returns null and has already logged and set the error.
            DirectoryEntry dirDomain = GetDcDomain(m_dc, m_root_dn, m_username, m_password, m_gc, m_sealed, m_signing, m_ssl);
            if (dirDomain == null)
                return false;
            DirectorySearcher dirSearch = new DirectorySearcher(dirDomain);

            // A non-zero PageSize makes the searcher fetch results in pages, so result sets larger
            // than the server's per-query limit are still returned in full.
            dirSearch.PageSize = PAGE_SIZE;
            dirSearch.SearchScope = SearchScope.Subtree;
            dirSearch.Filter = strCalculatedFilter;

            if (MaxItems > 0)
            {
                dirSearch.SizeLimit = MaxItems;
                Log("Limit the search to max. {0} items.", MaxItems);
            }

            foreach (string strAttr in strAttributes)
                dirSearch.PropertiesToLoad.Add(strAttr);

            try
            {
                // Creating an item reads its attributes immediately, so a bind or read error on
                // any one object ends the whole export through this catch.
                foreach (SearchResult dirResult in dirSearch.FindAll())
                {
                    ADExportItem item = new ADExportItem(dirResult.Path, Username, Password, strAttributes, m_logfile);
                    m_content.Add(item);
                }
            }
            catch (Exception exp)
            {
                Log("Error: ADExporter cannot collect the search values.");
                Log("Error: {0}", exp.Message);
                m_errorcode = E_FAIL;
                m_errortext = exp.Message;
                return false;
            }

            // Search Response Groups Items too
            if(m_response_groups)
            {
                DirectoryEntry dirConfig = GetDcConfiguration(m_dc, m_username, m_password, m_sealed, m_signing, m_ssl);
                DirectorySearcher dirCfgSearch = new DirectorySearcher(dirConfig);

                if (dirConfig == null)
                {
                    return false;
                }
                dirCfgSearch.PageSize = PAGE_SIZE;
                dirCfgSearch.SearchScope = SearchScope.Subtree;
                dirCfgSearch.Filter = DEFAULT_RESPONSE_GROUP_FILTER;

                if (MaxItems > 0)
                {
                    dirCfgSearch.SizeLimit = MaxItems;
                    Log("Limit the search to max. {0} items.", MaxItems);
                }

                foreach (string strAttr in strAttributes)
                    dirCfgSearch.PropertiesToLoad.Add(strAttr);

                try
                {
                    foreach (SearchResult dirResult in dirCfgSearch.FindAll())
                    {
                        ADExportItem item = new ADExportItem(dirResult.GetDirectoryEntry(), strAttributes, m_logfile);
                        m_content.Add(item);
                    }
                }
                catch (Exception exp)
                {
                    Log("Error: ADExporter cannot collect the search values.");
                    Log("Error: {0}", exp.Message);
                    m_errorcode = E_FAIL;
                    m_errortext = exp.Message;
                    return false;
                }
                finally {
                    try
                    {
                        dirCfgSearch = null;
                    }
                    catch { }
                }
            }

            return true;
        }

        private DirectoryEntry GetDcDomain(string DC, string SearchRoot, string Username, string Password, bool GC, bool Sealed, bool Signed, bool SSL)
        {
            try
            {
                // Secure is always requested. The Sealing, Signing and Encryption flags come from
                // the fields, which callers also pass as the matching arguments.
                AuthenticationTypes atAuthType = AuthenticationTypes.Secure;

                if (m_sealed)
                    atAuthType = atAuthType | AuthenticationTypes.Sealing;

                if (m_signing)
                    atAuthType = atAuthType | AuthenticationTypes.Signing;

                if (m_ssl)
                    atAuthType = atAuthType | AuthenticationTypes.Encryption;

                // Check if a specified searchroot was given
                if ((SearchRoot != "") && (SearchRoot != null))
                {
                    string strRoot = SearchRoot;// Берем объект из указанного каталога

                    string strPath = "";
                    if (m_dc != "")
                    {
                        if (GC)
                            strPath = "GC://" + m_dc + "/" + strRoot;
                        else
                            strPath = "LDAP://" + m_dc + "/" + strRoot;
                    }
                    else
                    {
                        if (GC)
                            strPath = "GC://" + strRoot;
                        else
                            strPath = "LDAP://" + strRoot;
                    }

                    DirectoryEntry dirRootDSE = null;
                    // Explicit credentials are used only when a user name is set. Otherwise the
                    // entry binds as the current process identity with the same flags.
                    if (Username != "")
                        dirRootDSE = new DirectoryEntry(strPath, Username, Password, atAuthType);
                    else
                    {
                        dirRootDSE = new DirectoryEntry(strPath);
                        dirRootDSE.AuthenticationType = atAuthType;
                    }

                    return dirRootDSE;
                }
                else
                {
                    // rootDSE is always read over LDAP, even with GC set; only the final domain
                    // path takes the GC: prefix.
                    string strRoot = "";// Используем корень каталога

                    if((DC != "") && (DC != null))
                        strRoot = "LDAP://" + m_dc + "/rootDSE";
                    else
                        strRoot = "LDAP://rootDSE";

                    DirectoryEntry dirRootDSE = null;
                    if (m_username != "")
                        dirRootDSE = new DirectoryEntry(strRoot, m_username, m_password, atAuthType);
                    else
                    {
                        dirRootDSE = new DirectoryEntry(strRoot);
                        dirRootDSE.AuthenticationType = atAuthType;
                    }
                    // Get domain from connected LDAP-Directory
                    string strDomain = (string)dirRootDSE.Properties["defaultNamingContext"].Value;

                    // Reading defaultNamingContext binds to rootDSE, so connection and credential
                    // errors surface there and end in the catch below. In the RootDn branch no
                    // bind happens here, so such errors appear later during the search.
                    string strPath = "";
                    if ((DC != "") && (DC != null))
                    {
                        strPath = string.Format("{0}//{1}/{2}",
                            GC ? "GC:" : "LDAP:",
                            DC,
                            strDomain);
                    }
                    else
                    {
                        strPath = string.Format("{0}//{1}", GC ? "GC:" : "LDAP:", strDomain);
                    }

                    DirectoryEntry dirDomain = null;
                    if (m_username != "")
                        dirDomain = new DirectoryEntry(strPath, m_username, m_password, atAuthType);
                    else
                    {
                        dirDomain = new DirectoryEntry(strPath);
                        dirDomain.AuthenticationType = atAuthType;
                    }

                    return dirDomain;
                }


            }
            catch (Exception exp)
            {
                Log("Error: ADExporter cannot create a connection to {0}.", m_dc);
                Log("Error: {0}", exp.Message);
                m_errorcode = E_FAIL;
                m_errortext = exp.Message;
            }

            return null;
        }

        /// <summary>
        /// Same as the rootDSE branch of GetDcDomain, but for configurationNamingContext and always
        /// over LDAP, because the configuration partition is not reached through the GC port.
        /// </summary>
        private DirectoryEntry GetDcConfiguration(string DC, string Username, string Password, bool Sealed, bool Signed, bool SSL)
        {
            try
            {
                AuthenticationTypes atAuthType = AuthenticationTypes.Secure;

                if (m_sealed)
                    atAuthType = atAuthType | AuthenticationTypes.Sealing;

                if (m_signing)
                    atAuthType = atAuthType | AuthenticationTypes.Signing;

                if (m_ssl)
                    atAuthType = atAuthType | AuthenticationTypes.Encryption;

                string strRoot = "";
                if (DC != "")
                    strRoot = "LDAP://" + m_dc + "/rootDSE";
                else
                    strRoot = "LDAP://rootDSE";

                DirectoryEntry dirRootDSE = null;
                if (m_username != "")
                    dirRootDSE = new DirectoryEntry(strRoot, m_username, m_password, atAuthType);
                else
                {
                    dirRootDSE = new DirectoryEntry(strRoot);
                    dirRootDSE.AuthenticationType = atAuthType;
                }
                // Get configuration naming context from connected LDAP-Directory
                string strDomain = (string)dirRootDSE.Properties["configurationNamingContext"].Value;

                string strPath = "";
                if ((DC != "") && (DC != null))
                {
                    strPath = string.Format("{0}//{1}/{2}",
                        "LDAP:",
                        DC,
                        strDomain);
                }
                else
                {
                    strPath = string.Format("{0}//{1}",
                        "LDAP:",
                        strDomain);
                }

                DirectoryEntry dirDomain = null;
                if (m_username != "")
                    dirDomain = new DirectoryEntry(strPath, m_username, m_password, atAuthType);
                else
                {
                    dirDomain = new DirectoryEntry(strPath);
                    dirDomain.AuthenticationType = atAuthType;
                }

                return dirDomain;

            }
            catch (Exception exp)
            {
                Log("Error: ADExporter cannot create a connection to {0}.", m_dc);
                Log("Error: {0}", exp.Message);
                m_errorcode = E_FAIL;
                m_errortext = exp.Message;
            }

            return null;
        }

        #endregion Внешние методы

        public bool ExecuteForTest()
        {
            // Test run capped at 100 results per search, with no log file.
            return Execute("", 100);
        }

        #region Свойства

        public string DC
        {
            get { return m_dc; }
            set { m_dc = value; }
        }

        public string Filter
        {
            get { return m_filter; }
            set { m_filter = value; }
        }

        public string CalculatedFilter
        {
            // Rebuilt on every read. A read with an unusable Filter also sets the error fields.
            get { return CreateLDAPFilter(); }
        }

        public string Username
        {
            get { return m_username; }
            set { m_username = value; }
        }

        public string Password
        {
            get { return m_password; }
            set { m_password = value; }
        }

        public string Logfile
        {
            get { return m_logfile; }
            set { m_logfile = value; }
        }

        public bool ResponseGroups
        {
            get { return m_response_groups; }
            set { m_response_groups = value; }
        }

        public bool GC
        {
            get { return m_gc; }
            set { m_gc = value; }
        }

        public bool IsSealed
        {
            get { return m_sealed; }
            set { m_sealed = value; }
        }

        public bool IsSigned
        {
            get { return m_signing; }
            set { m_signing = value; }
        }

        public bool IsSSL
        {
            get { return m_ssl; }
            set { m_ssl = value; }
        }

        public ADExportItems Content
        {
            // Replaced by a new collection at the start of each Execute or ExecutePaged call, and
            // null after CleanupContent.
            get { return m_content; }
        }

        public string RootDn
        {
            get { return m_root_dn; }
            set { m_root_dn = value; }
        }

        public int SearchedItemCount
        {
            get { return m_searched_item_count; }
        }

        #endregion Свойства
    }
}
