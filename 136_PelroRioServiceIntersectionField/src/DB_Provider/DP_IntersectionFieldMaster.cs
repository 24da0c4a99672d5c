/*
 * Reads, upserts and deletes rows of UCP_Intersection_Field_Master in the common database, and
 * reads Data_Value rows from Common_Data, by building SQL text and running it through an accessor
 * from the factory. Each public method stores its SQL builder and accessor in the two instance
 * fields, so calls on one instance share that state. The insert method calls Check_InterField for
 * each item to choose between UPDATE and INSERT, and that call replaces both fields before the
 * insert builds its statement. Any exception raised inside a try leaves as a FaultException
 * carrying only the innermost exception's message.
 */
using System.Collections.Generic;
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Service.Intersection_Field_Master.DataContract;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Service.Intersection_Field_Master.DB_Provider
{
    public class DP_IntersectionFieldMaster
    {
        /// <summary>
        /// Shared builder for the current statement; each public method replaces it, and all but
        /// Check_InterField set it to null in finally.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Shared accessor; Check_InterField sets it and leaves it set, so the insert loop executes
        /// through whatever accessor Check_InterField last stored here.
        /// </summary>
        IFINIQDBAccess Con;

        /// <summary>
        /// Doubles each single quote so the value stays inside the surrounding quoted SQL literal,
        /// e.g. it's becomes it''s. Null stays null, and concatenating null in C# yields an empty
        /// string, so a null field is written as ''.
        /// </summary>
        private static string SqlText(string sValue)
        {
            return sValue == null ? null : sValue.Replace("'", "''");
        }

        public DataTable DB_GetInterSectionGridData()
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("SELECT * ");
                // Returns every column of every row, sorted by field name; with(nolock) reads
                // without waiting on locks, so uncommitted changes can appear.
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master with(nolock)  order by UCIF_Field_Name asc");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception eUS)
            {
                throw new FaultException(eUS.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        public DataTable DB_GetInterSectionGrid_Misc2Data()
        {
            try{
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The first SELECT adds one row of two empty strings as a blank choice; UNION, not
                // UNION ALL, removes duplicate rows, and the result columns take the names
                // Field_Name and UCIF_Display_Name from this first SELECT.
                strSQL.AppendLine("select '' as  Field_Name,'' as UCIF_Display_Name union");
                strSQL.AppendLine("select UCIF_Field_Name as Field_Name,UCIF_Display_Name");
                // Only rows whose UCIF_Misc1 is 'tab' join the blank row.
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master with(nolock) where UCIF_Misc1='tab'");
                return Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception eUS)
            {
                throw new FaultException(eUS.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Writes the items in array order and returns true only if every statement ran; an empty
        /// array runs nothing and returns false, and a null array throws inside the try and leaves
        /// as FaultException.
        /// </summary>
        public Boolean DB_Insert_IntersectionFieldMaster(DC_Insert_IntersectionFieldMaster[] struct_Mapping)
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                bool fncResult = false;
                int i = 0;
                DataTable dt = new DataTable();
                Boolean bResult = false;
                for (i=0;i<=struct_Mapping.Length-1;i++)
                {
                    fncResult = false;
                    // An sID of -1 always means a new row and skips the lookup; any other ID is
                    // updated if Check_InterField finds it and inserted otherwise, e.g. sID 42
                    // with no row 42 inserts a new row.
                    if (struct_Mapping[i].sID==-1)
                    {
                        fncResult = false;
                    }
                    else if(Check_InterField(struct_Mapping[i].sID))
                    {
                        fncResult = true;
                    }
                    else
                    {
                        fncResult = false;
                    }
                    if (fncResult == true)
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (ROWLOCK)  ");
                        strSQL.AppendLine("SET UCIF_Field_Name ='" + SqlText(struct_Mapping[i].sFieldName) + "'");
                        strSQL.AppendLine(",UCIF_Display_Name='" + SqlText(struct_Mapping[i].sDisplayName) + "'");
                        strSQL.AppendLine(",UCIF_Active_YN='" + SqlText(struct_Mapping[i].sActiveYN) + "'");
                        strSQL.AppendLine(",UCIF_Misc1='" + SqlText(struct_Mapping[i].sMisc1) + "'");
                        strSQL.AppendLine(",UCIF_Misc2='" + SqlText(struct_Mapping[i].sMisc2) + "'");
                        strSQL.AppendLine(",UCIF_Misc3='" + SqlText(struct_Mapping[i].sMisc3) + "'");
                        strSQL.AppendLine(",UCIF_Misc4='" + SqlText(struct_Mapping[i].sMisc4) + "'");
                        strSQL.AppendLine(",UCIF_Misc5='" + SqlText(struct_Mapping[i].sMisc5) + "'");
                        strSQL.AppendLine(",UCIF_Docgen_Deal_Event='" + SqlText(struct_Mapping[i].sDocDealEvent) + "'");
                        // The row is matched only by UCIF_Id, so every other listed column,
                        // including UCIF_Field_Name, is overwritten from the item.
                        strSQL.AppendLine(" WHERE UCIF_Id = " + struct_Mapping[i].sID.ToString() + "");
                    }
                    else
                    { 
                        strSQL = new StringBuilder();
                        // UCIF_Id is not in the column list, so an inserted row does not take the
                        // item's sID.
                        strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master WITH (ROWLOCK)  ");
                        strSQL.AppendLine("(UCIF_Field_Name,UCIF_Display_Name,UCIF_Active_YN,UCIF_Misc1,UCIF_Misc2,UCIF_Misc3,UCIF_Docgen_Deal_Event,UCIF_Misc4,UCIF_Misc5) VALUES (");
                        strSQL.AppendLine("'"+ SqlText(struct_Mapping[i].sFieldName) + "','" + SqlText(struct_Mapping[i].sDisplayName) + "','" + SqlText(struct_Mapping[i].sActiveYN) + "'");
                        // Values follow the column list order, where UCIF_Docgen_Deal_Event sits
                        // between UCIF_Misc3 and UCIF_Misc4; keep both lists in step when adding a
                        // column.
                        strSQL.AppendLine(",'" + SqlText(struct_Mapping[i].sMisc1) + "','" + SqlText(struct_Mapping[i].sMisc2) + "','" + SqlText(struct_Mapping[i].sMisc3) + "','" 
                            + SqlText(struct_Mapping[i].sDocDealEvent) + "','" + SqlText(struct_Mapping[i].sMisc4) + "','" + SqlText(struct_Mapping[i].sMisc5) + "')");
                    }

                    if (Con.ExecuteSQL(strSQL.ToString()))
                    {
                        // A success keeps bResult true only if it was already true or this is the
                        // first item, so one failure anywhere makes every later success yield
                        // false.
                        bResult = (i == 0) || bResult;
                    }
                    else
                    {
                        // A failure does not stop the loop; later items are still written.
                        bResult = false;
                    }
                }
                // True only when every statement succeeded, e.g. fail, ok, ok returns false.
                return bResult;
            }
            catch (Exception eUS)
            {
                throw new FaultException(eUS.GetBaseException().Message);
            }
            finally
            {
                Con = null;
                strSQL = null;
            }
        }

        public Boolean Check_InterField(long ID)
        {
            DataTable dt = new DataTable();
            Boolean Result = false;
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master  WITH (NOLOCK) ");
                // The number is written as a quoted literal; because it comes from a long, it
                // holds only digits and an optional minus sign.
                strSQL.AppendLine(" WHERE UCIF_ID = '" + ID.ToString() + "'");
                dt = Con.GetDataTable(strSQL.ToString());
                // At least one matching row counts as found; a null table counts as not found.
                if (dt != null && dt.Rows.Count > 0)
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }
            }
            catch (Exception eUS)
            {
                throw new FaultException(eUS.GetBaseException().Message);
            }
            return Result;
        }

        /// <summary>
        /// Deletes every row whose UCIF_ID appears in the comma-separated argument and returns the
        /// accessor's success flag.
        /// </summary>
        public Boolean DB_Delete_IntersectionField(string strDisplayName)
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                bool Result = false;
                List<string> lstIds = new List<string>();
                // Each part is trimmed of spaces and single quotes and kept only if it parses as a
                // long, then written back in normal form, e.g. "'012', 7,abc" gives IN(12,7); a
                // null argument is split as an empty string.
                foreach (string sPart in (strDisplayName ?? "").Split(','))
                {
                    long lId;
                    if (long.TryParse(sPart.Trim(' ', '\''), out lId))
                    {
                        lstIds.Add(lId.ToString());
                    }
                }
                strSQL.AppendLine("delete from  " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master");
                strSQL.AppendLine("where UCIF_ID IN(" + string.Join(",", lstIds) + ")");
                strSQL.AppendLine("");
                if (Con.ExecuteSQL(strSQL.ToString()))
                {
                    Result = true;
                }
                else
                {
                    Result = false;
                }
                return Result;
            }
            catch (Exception eUS)
            {
                throw new FaultException(eUS.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
                Con = null;
            }
        }

        /// <summary>
        /// Returns the Data_Value column of the Common_Data rows whose Data_Type equals the
        /// argument, quote-escaped by SqlText.
        /// </summary>
        public DataTable DB_GetCommonDataValues(string sDataType)
        {
            try
            {
                strSQL = new StringBuilder();
                Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("SELECT Data_Value");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK)");
                strSQL.AppendLine("where Data_Type='"+ SqlText(sDataType) +"'");
                return  Con.GetDataTable(strSQL.ToString());
            }
            catch (Exception eUS)
            {
                throw new FaultException(eUS.GetBaseException().Message);
            }
            finally
            {
                strSQL = null;
                Con = null;
            }
        }
    }
}
