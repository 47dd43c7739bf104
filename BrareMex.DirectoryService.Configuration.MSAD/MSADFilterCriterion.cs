/*
 * Holds the settings of one directory filter as public fields whose initializers give a new
 * instance its defaults: user and contact object classes, the two msRTCSIP line attributes, global
 * response on, and all proxy flags and regular expressions off. Clone produces an independent copy
 * for editing.
 */
using System;
using BrareMex.DirectoryService.Configuration.Common;

namespace BrareMex.DirectoryService.Configuration.MSAD
{
    public class MSADFilterCriterion
    {
        public const string DEFAULT_ATTRIBUTES = "msRTCSIP-Line, msRTCSIP-PrivateLine";
        public const string DEFAULT_CLASSES = "contact, user";
            
        public String Displayname = "";
        public String Selection_ObjectClasses = DEFAULT_CLASSES; 
        public String Selection_Attributes = DEFAULT_ATTRIBUTES; 
        public String Selection_Custom_Proxy_Address = ""; 
        public String Selection_Optional_Filter = ""; 
        public Boolean Selection_Use_Global_Response = true; 
        public Boolean Selection_Proxy_Fax = false;
        public Boolean Selection_Proxy_Sms = false;
        public Boolean Selection_Proxy_Vox = false;
        public Boolean Selection_Proxy_Eum = false;
        /// <summary>
        /// Created empty for each instance; Clone relies on that and only appends to it.
        /// </summary>
        public RegularExpressionItems Selection_ExpressionItems = new RegularExpressionItems();
        public Boolean Selection_RegularExpressionEnabled = false; 

        /// <summary>
        /// Copies each field value and adds every expression item through that item's own Clone, so
        /// the copy gets its own RegularExpressionItems collection, and adding or removing items on
        /// it leaves the source list unchanged. String.Copy only makes new instances of immutable
        /// strings, so the plain assignments below behave the same way.
        /// </summary>
        public MSADFilterCriterion Clone()
        {
            MSADFilterCriterion myClone = new MSADFilterCriterion();

            myClone.Displayname = String.Copy(this.Displayname);
            myClone.Selection_ObjectClasses = String.Copy(this.Selection_ObjectClasses);
            myClone.Selection_Attributes = String.Copy(this.Selection_Attributes);
            myClone.Selection_Use_Global_Response = this.Selection_Use_Global_Response;
            myClone.Selection_Proxy_Fax = Selection_Proxy_Fax;
            myClone.Selection_Proxy_Sms = Selection_Proxy_Sms;
            myClone.Selection_Proxy_Vox = Selection_Proxy_Vox;
            myClone.Selection_Proxy_Eum = Selection_Proxy_Eum;
            myClone.Selection_Optional_Filter = Selection_Optional_Filter;
            myClone.Selection_Custom_Proxy_Address = Selection_Custom_Proxy_Address; 
            myClone.Selection_RegularExpressionEnabled = Selection_RegularExpressionEnabled;

            foreach (RegularExpressionItem myItem in this.Selection_ExpressionItems)
            {
                myClone.Selection_ExpressionItems.Add(myItem.Clone());
            }

            return myClone;
        }
    }
}
