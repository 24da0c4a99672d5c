/*
 * Works out which entity IDs a report may cover, based on the caller's role, configuration values
 * and the entities the caller selected, and returns them as a comma-joined list of quoted IDs.
 * EntityFilterString picks a source list by role and configured access level, and QuoteCSV turns
 * that list into the quoted form. For system roles with access level ALL, the list comes from
 * GetQuotedCSVListOfAllEntityIds, which queries the common database once and keeps the result in a
 * static field for later calls.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

using System;
using System.Data;
using System.Text;

namespace PelroRio
{
    /// <summary>
    /// The StandardModule attribute lets Visual Basic callers use these static members without
    /// naming the class.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    public sealed class CommonModule
    {

        /// <summary>
        /// Process-wide cache of every active entity ID in quoted form. It is filled lazily by
        /// EntityFilterString. An empty query result leaves it empty, so the database is queried
        /// again on the next call.
        /// </summary>
        private static string QuotedCSVListOfAllEntityIds;


        /// <summary>
        /// Returns the quoted entity list for a report filter. Role must be non-null because it is
        /// upper-cased. The quoted list is taken from the home entity, the mapped list, all
        /// entities or the caller's selection.
        /// </summary>
        internal static string EntityFilterString(string UserID, string Role, int HomeEntityID, string MappedEntityCSVList, string CSVSelectedEntities = "")
        {
            bool multiSelected = false;
            try
            {
                // With no selection, the home entity stands in. For example, "" with HomeEntityID
                // 12 becomes "12".
                if (string.IsNullOrEmpty(CSVSelectedEntities))
                {
                    CSVSelectedEntities = HomeEntityID.ToString();
                }
                else if (CSVSelectedEntities.Split(',').Length > 1)
                {
                    multiSelected = true;
                }

                switch (Role.ToUpper())
                {
                    case "SYSADM":
                    case "SYSAUT":
                    case "SYSREG":
                        // System roles read the system-level setting for entity 0, not for the
                        // home entity.
                        string slvl = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSS_LSSRPT_ACCESS_TYPE_SYSTEM_LEVEL", 0, "").Trim().ToUpper();
                        if (slvl == "HOME_ENTITY")
                        {
                            return QuoteCSV(HomeEntityID.ToString());
                        }
                        else if (slvl == "ALL" && !multiSelected)
                        {
                            // For example, SYSADM with ALL and a selection of "5" gets every
                            // active entity, but a selection of "5,9" gets just those two.
                            if (string.IsNullOrEmpty(QuotedCSVListOfAllEntityIds))
                            {
                                QuotedCSVListOfAllEntityIds = GetQuotedCSVListOfAllEntityIds();
                            }
                            return QuotedCSVListOfAllEntityIds;
                        }
                        else
                        {
                            // Access levels other than HOME_ENTITY and ALL, and ALL with a
                            // multi-select, fall back to the caller's own selection.
                            return QuoteCSV(CSVSelectedEntities);
                        }
                    case "ENTADM":
                    case "ENTAUT": // ADMIN, AUTHORIZER
                        // HOME_ENTITY restricts to the home entity and MAPPED_ENTITY to the mapped
                        // list. Any other value uses the selection. A null MappedEntityCSVList
                        // makes QuoteCSV throw when it splits.
                        string entlvl = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSS_LSSRPT_ACCESS_TYPE_APPLICATION_LEVEL", HomeEntityID, "").Trim().ToUpper();
                        return (entlvl == "HOME_ENTITY") ? QuoteCSV(HomeEntityID.ToString()) : ((entlvl == "MAPPED_ENTITY") ? QuoteCSV(MappedEntityCSVList) : QuoteCSV(CSVSelectedEntities));
                    case "APPLICATION":
                        string usrlvl = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LSS_LSSRPT_ACCESS_TYPE_APPLICATION_LEVEL", HomeEntityID, "").Trim().ToUpper();
                        return (usrlvl == "HOME_ENTITY") ? QuoteCSV(HomeEntityID.ToString()) : ((usrlvl == "MAPPED_ENTITY") ? QuoteCSV(MappedEntityCSVList) : QuoteCSV(CSVSelectedEntities));
                    default:
                        // Unrecognised roles get exactly what they selected, or their home entity
                        // if nothing was selected.
                        return QuoteCSV(CSVSelectedEntities);
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }



        /// <summary>
        /// Splits on commas and rejoins the pieces, each passed through Core_String.QuotedString.
        /// For example, "3,7" becomes QuotedString("3") + "," + QuotedString("7").
        /// </summary>
        private static string QuoteCSV(string CSVList)
        {
            StringBuilder _StringfyEntityList = null;
            string comma = "";
            try
            {
                // Items are not trimmed, so "3, 7" passes " 7" with its leading space to
                // QuotedString.
                string[] Items = CSVList.Split(',');
                _StringfyEntityList = new StringBuilder();

                foreach (string A in Items)
                {
                    _StringfyEntityList.Append(comma).Append(Core_String.QuotedString(A));
                    comma = ",";
                }

                return _StringfyEntityList.ToString();

            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Reads distinct active entity IDs of member type 'L' from the common database. It joins
        /// them in entity-name order as quoted, comma-separated values.
        /// </summary>
        private static string GetQuotedCSVListOfAllEntityIds()
        {
            StringBuilder _StringfyEntityList = null;
            string comma = "";
            try
            {
                _StringfyEntityList = new StringBuilder();
                string strSQL = " ";

                strSQL += " SELECT DISTINCT EMM.Entity_ID,EM.Entity_Name";
                // The database name is read from PELRORIO_DBN so the query reaches tables in the
                // common database whichever connection runs it.
                strSQL = strSQL + " FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM WITH(NOLOCK),  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH(NOLOCK) ";
                strSQL += " WHERE EMM.Member_Type = 'L' AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y' AND 1=1 ORDER BY EM.Entity_Name";

                IFINIQDBAccess DBA = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                DataTable DTEnts = DBA.GetDataTable(strSQL);

                // A null table or no rows yields an empty string rather than an error.
                if (DTEnts != null)
                {
                    foreach (DataRow DrEnt in DTEnts.Rows)
                    {
                        if (DrEnt != null)
                        {
                            _StringfyEntityList.Append(comma).Append(Core_String.QuotedString(DB_Com_Methods.Get_Record_Value(DrEnt, "Entity_ID")));
                            comma = ",";
                        }

                    }
                }

                return _StringfyEntityList.ToString();


            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            finally
            {
                _StringfyEntityList = null;
            }
        }


    }

}
