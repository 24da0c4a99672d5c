/*
 * Loads the per-request shared state. The constructor reads every DocGen setting for the request's
 * home entity into OConfigDataList, then fills the fixed list of tag-type names. The other lists,
 * the DataTable and the column string are left null here, so callers must set them before using
 * them. Database reads OConfigDataList to choose a database and TemplateTagsDatabseColumns to
 * build a query, so an instance must exist before those Database calls.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PelroRio.Services.DocGen.TemplateUsedTags
{
    class CommonVariables
    {
        #region Variables
        /// <summary>
        /// Reader used by the constructor; it holds only constant key names, so keeping it as a
        /// field carries no per-entity state.
        /// </summary>
        ConfigData oConfigData;
        #endregion

        #region Propertirs declaretion
        internal ConfigDataList OConfigDataList { get; set; }
        internal DataTable DtTemplateTagDetails { get; set; }
        internal List<string> LstTemplateBookmarks { get; set; }
        internal List<string> LstTemplateContentControlBlock { get; set; }
        internal List<string> LstUdfTagTypes { get; set; }
        internal List<string> LstTagLibrary{ get; set; }
        internal string TemplateTagsDatabseColumns { get; set; }

        #endregion


        #region
        internal CommonVariables(DC_UsedTagRequest oUsedTagRequest, LogMessages OLogMessages)
        {
            OLogMessages.DebugLog("Start : CommonVariables : Initialize config object.");
            oConfigData = new ConfigData();           
            OLogMessages.DebugLog("end : CommonVariables : Initialize config object.");

            OLogMessages.DebugLog("Start : CommonVariables : Initialize configList object.");
            OConfigDataList = new ConfigDataList();
            OLogMessages.DebugLog("end : CommonVariables : Initialize configList object.");

            OLogMessages.DebugLog("Start : CommonVariables :Read all Configs Configs.");
            // Settings are looked up for oUsedTagRequest.HomeEntityId. A null request throws
            // NullReferenceException here, after the two earlier debug lines have already been
            // written.
            OConfigDataList = oConfigData.ReadAllConfigs(oUsedTagRequest.HomeEntityId);
            OLogMessages.DebugLog("End : CommonVariables :Read all Configs Configs.");
            // Runs last, so LstUdfTagTypes is filled only when config reading succeeded; an
            // exception from ReadAllConfigs leaves the object unconstructed.
            InitializeUdfTagTypes();
        }
        #endregion

        #region
        /// <summary>
        /// Builds a new list on each call and replaces any previous one. It holds 22 exact
        /// upper-case names: 12 base names plus 10 FOREIGN_ variants, with no FOREIGN_ form for
        /// BOOKMARKCONDITION or CONTENTBLOCKCONDITION. List&lt;string&gt;.Contains on these is
        /// case-sensitive, so "if" would not match "IF".
        /// </summary>
        private void InitializeUdfTagTypes()
        {
            try
            {
                LstUdfTagTypes = new List<string>();
                LstUdfTagTypes.Add("IF");
                LstUdfTagTypes.Add("SP");
                LstUdfTagTypes.Add("VIEW");
                LstUdfTagTypes.Add("FORMULA");
                LstUdfTagTypes.Add("FUNCTION");
                LstUdfTagTypes.Add("CLIENT_DATE");
                LstUdfTagTypes.Add("SYSTEM_DATE");
                LstUdfTagTypes.Add("FORMAT_DATE");
                LstUdfTagTypes.Add("IF_BOOKMARK");
                LstUdfTagTypes.Add("BOOKMARKCONDITION");
                LstUdfTagTypes.Add("IF_CONTENTBLOCK");
                LstUdfTagTypes.Add("CONTENTBLOCKCONDITION");
                LstUdfTagTypes.Add("FOREIGN_IF");
                LstUdfTagTypes.Add("FOREIGN_SP");
                LstUdfTagTypes.Add("FOREIGN_VIEW");
                LstUdfTagTypes.Add("FOREIGN_FORMULA");
                LstUdfTagTypes.Add("FOREIGN_FUNCTION");
                LstUdfTagTypes.Add("FOREIGN_CLIENT_DATE");
                LstUdfTagTypes.Add("FOREIGN_SYSTEM_DATE");
                LstUdfTagTypes.Add("FOREIGN_FORMAT_DATE");
                LstUdfTagTypes.Add("FOREIGN_IF_BOOKMARK");
                LstUdfTagTypes.Add("FOREIGN_IF_CONTENTBLOCK");
            }
            catch(Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
