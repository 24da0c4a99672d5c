/*
 * Holds data-access methods of the UCPQEN class for note series numbers, table serial numbers,
 * product plans, relationship-manager lists, UDF metadata, custom tabs, eligible customers and
 * customer-plan mapping. Each query method builds its text in the class's SQL field. It creates
 * the oConn accessor from the factory when oConn is null, runs the command and turns the outcome
 * into a Database_Transaction_Response or a string. Its finally block sets SQL and oConn to null,
 * so the next call gets a new accessor. Because these methods share those two fields, calls on one
 * instance must not overlap. Most errors become response codes, but GetJSONString and
 * GetPreviousValue rethrow them.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UCPQEN.DB_Provider
{
    internal partial class UCPQEN
    {
        public string g_strMode = string.Empty;

        /// <summary>
        /// Reads all note_Master rows with Series_No as the first column and the highest
        /// Note_Master_Id first. The rows come back through dt_series_no.
        /// </summary>
        internal Database_Transaction_Response DB_Get_Series_No(ref DataTable dt_series_no)
        {
            try
            {
                SQL = new StringBuilder();

                // The accessor is created only when oConn is null. Since the finally block nulls
                // it, each call normally builds a new one.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT Series_No,*");
                // The text from DB_Com_Methods.WNLC() follows the table name, and the same call
                // appears after the tables of the other read queries in this class.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_Master ").Append(DB_Com_Methods.WNLC()).AppendLine(" order by Note_Master_Id desc");

                dt_series_no = oConn.GetDataTable(SQL.ToString(), null);

                // If GetDataTable returned null, Rows would throw, and the catch below would
                // report dtrUnknownError rather than Db_No_Data.
                if (dt_series_no.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception ce)
            {
                // Any failure becomes dtrUnknownError. dt_series_no then keeps whatever value it
                // held before the failing step.
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                // Nulling both fields here, after success or failure, is what makes the next call
                // start with a new StringBuilder and a new accessor.
                SQL = null;
                oConn = null;
            }
        }

        
        /// <summary>
        /// Reads every row of the named PelroRioApp table with Sr_No as the first column, highest
        /// Sr_No first. The table name cannot be passed as a parameter, so it is built into the
        /// text.
        /// </summary>
        internal Database_Transaction_Response DB_Get_Sr_No(string strTableName,ref DataTable dt_sr_no)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT Sr_No,*");
                // Each closing bracket in the name is doubled before the name is wrapped in
                // brackets. For example, a]b becomes [a]]b], so the identifier ends only at the
                // final bracket, and the name is always read from the PelroRioApp schema of the
                // common database.
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append(".PelroRioApp.[" + strTableName.Replace("]", "]]") + "]  order by Sr_No desc");

                // An empty table gives Db_No_Data, just as in the series-number read.
                dt_sr_no = oConn.GetDataTable(SQL.ToString(), null);

                if (dt_sr_no.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception ce)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Inserts one Plan_Master row linking a plan name to a note and a parent plan. Success
        /// depends only on ExecuteSQL's bool result.
        /// </summary>
        internal Database_Transaction_Response DB_Insert_ProductPlan(int Note_Id, string plan_name,int Parent_PM_Id, ref DataTable dt_Insert_Plan)
        {
            IDbDataParameter[] param = new IDbDataParameter[3];

            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine(" Insert into ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Plan_Master ").AppendLine(DB_Com_Methods.WRLC()).Append("(PM_Note_Master_ID,PM_Plan_Name,PM_Object_Type,PM_Active_YN ,PM_Source,PM_Parent_Plan_ID) values( ");
                // The object type 'PRODUCT', active flag 'Y' and source 'Web_Price_Enquiry' are
                // fixed in the text, so every row inserted here gets those values.
                SQL.AppendLine(" @Note_Id,@plan_name,'PRODUCT','Y','Web_Price_Enquiry',@Parent_PM_Id)");

                // The integers are turned into strings and trimmed before being bound. Note_Id is
                // typed Int32, while Parent_PM_Id is bound as a string.
                param[0] = oConn.GetINParameter("@Note_Id", System.Convert.ToString(Note_Id).Trim(), DbType.Int32);
                // A null plan_name throws on Trim, which the catch turns into dtrUnknownError
                // before any insert runs.
                param[1] = oConn.GetINParameter("@plan_name", plan_name.Trim(), DbType.String);
                param[2] = oConn.GetINParameter("@Parent_PM_Id", System.Convert.ToString(Parent_PM_Id).Trim(), DbType.String);

                if (oConn.ExecuteSQL(SQL.ToString(), param))
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception ce)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Builds a list of active dealers of type RM, each with its name and id, for choosing a
        /// relationship manager.
        /// </summary>
        internal Database_Transaction_Response DB_Get_RM_List_From_Login(ref DataTable dtRM)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The first SELECT adds one row of empty strings. Because it is a UNION, duplicate
                // rows across both parts appear only once.
                SQL.AppendLine(" SELECT '' AS Rel_Manager_Name,'' AS RM_ID UNION");
                SQL.AppendLine(" SELECT Distinct DD.DealerName as Rel_Manager_Name ,DD.DealerId as RM_ID FROM");
                SQL.AppendLine(" ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerDetails DD ").AppendLine(DB_Com_Methods.WNLC()).Append(" ,").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealerMisc DM ").AppendLine(DB_Com_Methods.WNLC());
                // The dealer tables come from the DCD database, not the common one, and are joined
                // on DealerId. Only dealers whose activation flag is '0' are kept.
                SQL.AppendLine(" WHERE DD.DealerId = DM.DealerId AND DD.DealerActivationFlag = '0'");
                // DealerType is trimmed and upper-cased first, so values such as ' rm ' also
                // match.
                SQL.AppendLine(" AND UPPER(LTRIM(RTRIM(DM.DealerType))) = 'RM'");


                dtRM = oConn.GetDataTable(SQL.ToString(),null);
                
                // Because of the blank row, a query that runs returns at least one row, so it
                // reports Success even when no dealer matches.
                if (dtRM.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception ce)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Returns the UDF metadata for one template, optionally filtered by display name, as a
        /// bracketed string from GetJSONString. The raw rows come back through dtUDF.
        /// </summary>
        internal string DB_Get_UDFDATA(string templateID, ref DataTable dtUDF, string UDFsearch)
        {
            IDbDataParameter[] param = new IDbDataParameter[1];

            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine(" SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UDF_META_DATA ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Template_ID =@templateID");

                // A null templateID throws here on Trim, and the catch below makes the whole
                // method return null.
                param[0] = oConn.GetINParameter("@templateID", templateID.Trim(), DbType.String);

                // Only an empty string skips the filter. A null UDFsearch is not equal to "", so
                // it adds the LIKE clause and binds "", which makes the pattern '%%' and matches
                // every non-null display name.
                if (UDFsearch != "")
                {
                    SQL.AppendLine(" AND Field_Display_Name like '%' + @UDFsearch + '%'");
                    // The parameter array is rebuilt with two entries, because the one-element
                    // array made earlier has no room for @UDFsearch.
                    param = new IDbDataParameter[] { param[0], oConn.GetINParameter("@UDFsearch", UDFsearch ?? "", DbType.String) };
                }
                SQL.AppendLine(" ORDER BY Field_Display_Name");

                dtUDF = oConn.GetDataTable(SQL.ToString(), param);

                // Only the first two columns of each row go into the string, in the order set by
                // Field_Display_Name.
                return GetJSONString(dtUDF);

            }
            catch (Exception ce)
            {
                // Errors return null, which callers can tell apart from the empty string returned
                // when no row matches.
                return null;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Writes the first two columns of each row as ['first',second], joined by commas inside
        /// outer brackets. Two rows ("A",1) and ("B",2) give [['A',1],['B',2]]. A table with no
        /// rows gives an empty string.
        /// </summary>
        internal string GetJSONString(DataTable dt)
        {
            try
            {
                string UDFJSON = "";
                if (dt.Rows.Count > 0)
                {
                    
                    UDFJSON = "[";

                    for (int i = 0; i <= dt.Rows.Count - 1; i++)
                    {
                        // The first column is wrapped in single quotes, and the second is written
                        // as its ToString text without quotes. Each pair is followed by a comma.
                        UDFJSON = UDFJSON + "['" + dt.Rows[i][0].ToString() + "'," + dt.Rows[i][1].ToString() + "],";                        
                    }

                    // Removing the last character drops the comma after the final pair before the
                    // closing bracket is added.
                    UDFJSON = UDFJSON.Remove(UDFJSON.Length - 1, 1) + "]";
                }
                return UDFJSON;
            }
            catch (Exception ce)
            {
                throw ce;
            }
    
        }

        /// <summary>
        /// Runs usp_GetEligibleCustomerForProduct for a product id and an entity id, and fills a
        /// new table named CustomerDetails.
        /// </summary>
        internal Database_Transaction_Response DB_Get_CustomerDetails_StoreProc(int I_strNoteMasterID, int entityid, ref DataTable dtCust_Details)
        {
            IDbDataParameter[] param = new IDbDataParameter[2];

            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }


                // The int is turned to a string and back and then to a string again, so the value
                // bound as Int64 is the same number. EntityId is bound as a string.
                param[0] = oConn.GetINParameter("@ProductId", Convert.ToInt32(I_strNoteMasterID.ToString()).ToString(), DbType.Int64);
                param[1] = oConn.GetINParameter("@EntityId", entityid.ToString(), DbType.String);

                dtCust_Details = new DataTable("CustomerDetails");
                oConn.FillDataTableFromStProc(ref dtCust_Details, "usp_GetEligibleCustomerForProduct", param);

                if (dtCust_Details.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception ce)
            {
                // Unlike the other methods here, an exception gives DB_Unsuccessful rather than
                // dtrUnknownError.
                return Database_Transaction_Response.DB_Unsuccessful;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }

        }

        /// <summary>
        /// Runs usp_Customer_Plan_Mapping with the customer ids, plan, login, entity and executable
        /// name. Success follows ExecuteStoredProc's bool result.
        /// </summary>
        internal Database_Transaction_Response DB_Generate_Token_StoreProc(string Customer_Id,int planid,string loginid, int entityid,string Exe_Name,ref DataTable dt_Token)
        {
            IDbDataParameter[] param = new IDbDataParameter[5];

            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
               
                // A null Customer_Id, loginid or Exe_Name throws on ToString, so the procedure is
                // not run and the result is dtrUnknownError.
                param[0] = oConn.GetINParameter("@CustIds", Customer_Id.ToString(), DbType.String);
                param[1] = oConn.GetINParameter("@PlanId", planid.ToString(), DbType.Int64);
                param[2] = oConn.GetINParameter("@LoginId", loginid.ToString(), DbType.String);
                param[3] = oConn.GetINParameter("@EntityId", entityid.ToString(), DbType.String);
                param[4] = oConn.GetINParameter("@ExeName", Exe_Name.ToString(), DbType.String);

                if (oConn.ExecuteStoredProc("usp_Customer_Plan_Mapping", param))
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.DB_Unsuccessful;
                }
            }
            catch (Exception ce)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Returns one less than the largest value of a column, or -1 when the table has no rows or
        /// the maximum is NULL. For example, a maximum of 42 returns 41.
        /// </summary>
        internal int GetPreviousValue(string I_strTable, string I_strField)
        {
            DataTable dtNextValue = new DataTable("dtNextValue");

            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The table and field names are passed through QuoteIdentifier before being put
                // into the text, since names cannot be bound as parameters.
                SQL.AppendLine("SELECT MAX(" + QuoteIdentifier(I_strField) + ") AS MAXVAL FROM " + QuoteIdentifier(I_strTable)).AppendLine(DB_Com_Methods.WNLC());

                dtNextValue = oConn.GetDataTable(SQL.ToString(), null);

                // A NULL maximum, as MAX gives for an empty table, turns into an empty string
                // through ToString, so it takes the -1 branch.
                if ((dtNextValue.Rows.Count > 0) && dtNextValue.Rows[0]["MAXVAL"].ToString() != "")
                {
                    // Convert.ToInt32 throws if the maximum is outside the int range or cannot be
                    // converted, and the exception is rethrown to the caller.
                    return Convert.ToInt32(dtNextValue.Rows[0]["MAXVAL"]) - 1;
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ce)
            {
                throw ce;
            }
            finally
            {
                SQL = null;
                oConn = null;
                dtNextValue = null;
            }
        }

        /// <summary>
        /// Splits a possibly qualified name on dots and brackets each part. For example,
        /// dbo.Note_Master becomes [dbo].[Note_Master].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            string[] parts = name.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i].Trim();
                // Empty parts stay empty, so a..b becomes [a]..[b] and keeps the double-dot form.
                if (part.Length == 0)
                {
                    parts[i] = part;
                    continue;
                }
                // A part that already has brackets is unwrapped first and its doubled ]] is turned
                // back into ], so [x]]y] and x]y both end up as [x]]y] rather than being bracketed
                // twice.
                if (part.Length > 1 && part.StartsWith("[") && part.EndsWith("]"))
                {
                    part = part.Substring(1, part.Length - 2).Replace("]]", "]");
                }
                // Doubling every ] means a bracket inside a part cannot close the identifier
                // early.
                parts[i] = "[" + part.Replace("]", "]]") + "]";
            }
            return string.Join(".", parts);
        }
 
        /// <summary>
        /// Lists plan ids and names whose object type, upper-cased, is 'PLAN'. Rows inserted by
        /// DB_Insert_ProductPlan have type 'PRODUCT', so this list does not include them.
        /// </summary>
        internal Database_Transaction_Response DB_Get_Product_Plan(ref DataTable dtProductPlan)
        {
            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine("SELECT PM_ID ,PM_Plan_Name");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Plan_Master ").AppendLine(DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Upper(PM_Object_Type)= 'PLAN' ");

                dtProductPlan = oConn.GetDataTable(SQL.ToString(), null);

                if (dtProductPlan.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception ce)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        internal Database_Transaction_Response Get_TabDetails(int intTemplateId, ref DataTable dtTabDetails)
        {
            IDbDataParameter[] param = new IDbDataParameter[1];

            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }


                // The template id is bound as a string even though it arrives as an int.
                param[0] = oConn.GetINParameter("@intTemplateId", intTemplateId.ToString(), DbType.String);

                SQL.AppendLine("SELECT * FROM");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append(".. UCP_CustomTab ").AppendLine(DB_Com_Methods.WNLC());
                // Only tabs whose active flag is 'Y' and whose template id matches are returned.
                // An empty result gives Db_No_Data.
                SQL.AppendLine("WHERE ct_activeyn = 'Y'");
                SQL.AppendLine("and  CT_Template_Id = @intTemplateId");

                dtTabDetails = oConn.GetDataTable(SQL.ToString(), param);

                if (dtTabDetails.Rows.Count > 0)
                {
                    return Database_Transaction_Response.Success;
                }
                else
                {
                    return Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception ce)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Reads the Note_Master rows for one id and returns them through dtRec. Nothing is
        /// inserted.
        /// </summary>
        internal Database_Transaction_Response DB_Insert_UCPStartToEnd(string sNMID, ref DataTable dtRec)
        {

            IDbDataParameter[] param = new IDbDataParameter[1];

            try
            {
                SQL = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.AppendLine(" select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..NOte_MAster").AppendLine(DB_Com_Methods.WNLC()).Append(" where Note_Master_ID= @sNMID");

                // A null sNMID throws on Trim, which the catch turns into dtrUnknownError.
                param[0] = oConn.GetINParameter("@sNMID", sNMID.Trim(), DbType.String);



                dtRec = oConn.GetDataTable(SQL.ToString(), param);

                // A null table gives DB_Unsuccessful, no rows gives Db_No_Data, and one or more
                // rows give Success.
                if (dtRec != null)
                {
                    if (dtRec.Rows.Count > 0)
                    {
                        

                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        return Database_Transaction_Response.Db_No_Data;
                    }
                }
                else
                    return Database_Transaction_Response.DB_Unsuccessful;

            }
            catch (Exception ce)
            {
                return Database_Transaction_Response.dtrUnknownError;
            }
            finally
            {
                SQL = null;
                oConn = null;
            }
        }

    }
}
