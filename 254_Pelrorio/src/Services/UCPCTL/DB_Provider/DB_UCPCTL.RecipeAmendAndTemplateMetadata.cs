/*
 * Reads and writes deal-related rows in the common database through accessors from
 * PELRORIO_DB_FACTORY, building each statement in a StringBuilder. Several methods first read
 * TM_AppUserName for a template code from Template_Master and use it, or PelroRioApp when blank,
 * as the schema of a per-template table named after the template code. The two recipe-amend
 * lookups join that table to Note_Master and TokenInstance to find an active note master id, and
 * DeleteDealData removes the deal's row and runs a cleanup procedure in one transaction. The other
 * methods return schedule rows, deal-entry field metadata, scheme and template details, document
 * tag aliases and interface template mappings as DataTables, and the last one inserts or
 * accumulates a control summary row. The instance members oConn, SQLData and Username are shared
 * by these methods; each method that uses them overwrites them, and several set SQLData, and some
 * also oConn, back to null in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.UCPCTL;
using PelroRio.SVCLib.Core;
using Newtonsoft.Json;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.UCPCTL.DB_Provider
{
    partial class DB_UCPCTL
    {

        /// <summary>
        /// Returns the Note_Master_Id of the first active note that matches the caller's predicate
        /// and has a TokenInstance row, or 0 when nothing matches. UpdateModeCheckSQL is appended
        /// verbatim after WHERE, so it must be a complete SQL condition written against the aliases
        /// APP, NM and TI defined in the query below. The active-note test is added after it with
        /// AND, which binds tighter than an unparenthesised OR inside the predicate.
        /// </summary>
        internal long DB_GetNMIDforRecipeAmendMode(string UpdateModeCheckSQL, string Template_Code,string TM_AppUserName)
        {
            DataTable dTable=null;
            DataTable dtusername = null;
            try
            {
                // Held in the shared oConn field and cleared in finally.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                // Reads the schema owner of the template's own table; inactive templates are
                // excluded, and a NULL flag counts as active.
                SQLData.AppendLine("select TM_AppUserName from " + PELRORIO_DBN.Instance().CommonDBName + "..[Template_Master] WITH (NOLOCK) WHERE Template_Code=@Template_Code");
                SQLData.AppendLine(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                dtusername = oConn.GetDataTable(SQLData.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@Template_Code", Template_Code ?? string.Empty, DbType.String) });
                // With no active template row, Rows[0] throws and the lookup stops here. A NULL
                // owner becomes an empty string through DBNull's ToString and then falls back to
                // PelroRioApp.
                Username = dtusername.Rows[0].ItemArray[0].ToString();
                if (String.IsNullOrEmpty(Username))
                    Username = "PelroRioApp";

                SQLData = new StringBuilder();
                // Builds a three-part name CommonDB.owner.TemplateCode; for owner PelroRioApp and
                // code ABC the table read is CommonDB.PelroRioApp.ABC, aliased as APP.
                SQLData.AppendLine("SELECT top 1 NM.Note_Master_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + ".").Append(Username).Append("." + Template_Code + " APP WITH(NOLOCK) JOIN ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK) on APP.Template_ID = NM.Template_ID ");
                // A template row is matched to its note through both the template id and the row's
                // serial number.
                SQLData.AppendLine("and APP.Sr_No = nm.Template_Sr_No "); 
                // TI_Linked_Trade_ID is compared as text, so the numeric note id is converted to
                // nvarchar; notes with no token instance are not found.
                SQLData.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance TI WITH(NOLOCK) on TI.TI_Linked_Trade_ID = convert(nvarchar, NM.Note_Master_Id) ");
                
                SQLData.AppendLine(" WHERE " + UpdateModeCheckSQL);
                SQLData.AppendLine(" AND nm.Active_YN_Flag='Y'");
                dTable = oConn.GetDataTable(SQLData.ToString());
                // A result of 0 tells the caller that no matching note exists.
                if (dTable.Rows.Count > 0)
                    return (long)dTable.Rows[0]["Note_Master_ID"];
                else
                    return 0;
            }
            catch (Exception ex)
            {
                // The finally block still runs after this rethrow.
                throw ex;
            }
            finally
            {
                // Both shared fields are null after this method returns, whether it succeeded or
                // threw.
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Same lookup as DB_GetNMIDforRecipeAmendMode, but the WHERE clause is built from
        /// FieldName and Values as parameterised equality tests on the APP table instead of a
        /// caller-supplied predicate. Values is indexed with the same counter as FieldName, so it
        /// needs an entry for every position the loop visits. Returns the id in the first returned
        /// row, or 0.
        /// </summary>
        internal long DB_IsRecipeAmendMode(string[] FieldName, string[] Values, int Template_ID, string Template_Code, long sEntityID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> dblist = new List<IDbDataParameter>();
            DataTable dTable =null;
            DataTable dtusername = new DataTable();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("select TM_AppUserName from " + PELRORIO_DBN.Instance().CommonDBName + "..[Template_Master] WITH (NOLOCK) WHERE Template_Code=@Template_Code");
                SQLData.AppendLine(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                dtusername = oConn.GetDataTable(SQLData.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@Template_Code", Template_Code ?? string.Empty, DbType.String) });
                // Same owner lookup and fallback as above; a missing template row throws here.
                Username = dtusername.Rows[0].ItemArray[0].ToString();
                if (String.IsNullOrEmpty(Username))
                    Username = "PelroRioApp";
                 SQLData = new StringBuilder();
                // No top 1 here: every matching note is fetched and only the first row's id is
                // used.
                SQLData.AppendLine("SELECT NM.Note_Master_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + ".").Append(Username).Append("." + Template_Code + " APP WITH(NOLOCK) JOIN ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK) on APP.Template_ID = NM.Template_ID ");
                SQLData.AppendLine("and APP.Sr_No = nm.Template_Sr_No ");
                SQLData.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TokenInstance TI WITH(NOLOCK) on TI.TI_Linked_Trade_ID = convert(nvarchar, NM.Note_Master_Id) ");
                
                SQLData.AppendLine("WHERE ");
                // Each pass appends "APP.<field> = @ValueN AND" with a matching parameter, so the
                // chain always ends in AND and the active-flag test appended after the loop closes
                // it; when the loop makes no pass, the WHERE holds only that test.
                for (int cnt = 0; cnt < FieldName.Length - 1; cnt++)
                {
                    SQLData.AppendLine("APP." + FieldName[cnt] + "  = @Value" + cnt + " AND");
                    // A null value is sent as an empty string, so it matches empty text, never
                    // NULL.
                    dblist.Add(oConn.GetINParameter("@Value" + cnt, Values[cnt] ?? string.Empty, DbType.String));
                }
             
                SQLData.AppendLine(" nm.Active_YN_Flag='Y'");
                dTable = oConn.GetDataTable(SQLData.ToString(), dblist.ToArray());
                if (dTable.Rows.Count > 0)
                    return (long)dTable.Rows[0]["Note_Master_ID"];
                else
                    return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Loads the listed Note_Master columns for one note id and maps the rows onto
        /// ProductDetailsRequest objects through the ToList extension. Returns null, not an empty
        /// array, when no row matches.
        /// </summary>
        public ProductDetailsRequest[] DB_Fetch_ExistingNoteMasterIdDetails(string NoteMasterID)
        {
            // This local builder hides the shared SQLData field, so the field is neither set nor
            // cleared by this method.
            StringBuilder SQLData = null;
            DataTable dtTable = null;

            try
            {
                dtTable = new DataTable("DUMMY");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> dblist = new List<IDbDataParameter>();
                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT ");
                SQLData.AppendLine(" Note_Master_Id,Product_Name,Template_Sr_No,Type,Template_ID, Created_By,Created_At,Entity_ID,Trigger_Amount_Warning,Minimum_Tolerence_Amount,Maximum_Tolerence_Amount,Product_Type_To_Automate,ThresholdAmountForNonAICustomer,Accredited_Investor_YN,PerUnit_Equivalent_Amount,Max_Orders_Per_Product,");
                SQLData.AppendLine(" Remarks,Hedging_Type,Reference_Number,Template_Instance,RecepieFlag,PreHedged_YN,AssetClass, GFM_Distributors,CutOff_Time,Note_Issuer_Date_Offset,Product_Catagory,Secret_Key1,Note_Product_Rating,Note_Risk_Score,Open_Date,Close_Date,Note_Asset_Class,Note_Scheme_Type,Link_No");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_master NM with (nolock)  WHERE note_master_id = @NoteMasterID");
                // The id arrives as a string and is sent typed as Int32.
                dblist.Add(oConn.GetINParameter("@NoteMasterID", NoteMasterID, DbType.Int32));
                dtTable = oConn.GetDataTable(SQLData.ToString(), dblist.ToArray());               
                if (dtTable.Rows.Count > 0)
                {
                    return dtTable.ToList<ProductDetailsRequest>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clears the shared oConn; SQLData here refers to the local builder.
                oConn = null;
                SQLData = null;
                dtTable = null;
            }
        }

        /// <summary>
        /// Returns the active schedule rows of every rule of one note, joined to their rule and
        /// ordered by rule sequence and then schedule date. When IsUserFacingYN is true only rules
        /// with User_Facing_event='Y' are kept; otherwise all of them are returned.
        /// </summary>
        public DataTable DB_GetScheduleData(long iNoteMasterID, bool IsUserFacingYN)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                // Style 106 renders a date as day, abbreviated month and year separated by spaces;
                // Replace turns those spaces into hyphens. The pre-date column gets the same
                // treatment.
                SQLData.AppendLine("SELECT Replace(Convert(VARCHAR(11), CONVERT(DATE, RS_Schedule_Date, 106), 106), ' ', '-') RS_Schedule_Date ");
                SQLData.AppendLine(",Replace(Convert(VARCHAR(11), CONVERT(DATE, RS_Schedule_PreDate, 106), 106), ' ', '-')RS_Schedule_PreDate");
                SQLData.AppendLine(",RM.RM_Description , RS.RS_RM_Id");
                SQLData.AppendLine(",RM.RM_RMDSRC_ID ");
                SQLData.AppendLine(",RM.RM_Seq_No");
                // Sr_No numbers the rows by rule id, independently of the final ORDER BY, so it
                // need not follow the returned order.
                SQLData.AppendLine(",ROW_NUMBER () over(order by RM_Id) as Sr_No");
                SQLData.AppendLine(",RS.RS_Accrual_StartDate ");
                SQLData.AppendLine(",RS.RS_Accrual_EndDate ");
                SQLData.AppendLine(",RM.RM_Frequency");
                SQLData.AppendLine(",RM.RM_Action_Class");
                SQLData.AppendLine(",RM.User_Facing_event");
                SQLData.AppendLine(",RS.RS_ID ");
                SQLData.AppendLine(",RS.RS_Status ");
                SQLData.AppendLine(",RS.RS_Remarks ");
                SQLData.AppendLine(",RS.RS_Exclude_YN ");
                // Forces a decimal point into a text value: 5 becomes 5.0 and 2.5 is kept. A NULL
                // value gives CHARINDEX the text 0, takes the first branch and stays NULL, because
                // NULL plus text is NULL. User_Facing_event is selected a second time here.
                SQLData.AppendLine(", case CHARINDEX('.',isnull(rm_misc2,0))  when 0 then RM_Misc2 + '.0' else RM_Misc2 end as RM_Misc2,User_Facing_event");
                SQLData.AppendLine(",RS.AccrualDays");
                // Comma join; the RM_Id = RS_RM_Id test in the WHERE clause acts as its join
                // condition.
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule RS WITH (NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Master RM WITH (NOLOCK)");
                SQLData.AppendLine("where RM.RM_Id = RS.RS_RM_Id");
                // The id is written into the SQL text as a quoted literal, for example '42' for
                // 42, not passed as a parameter.
                SQLData.AppendLine("AND RM_Note_Master_ID='" + iNoteMasterID.ToString() + "'");
                SQLData.AppendLine("AND RS.rs_active_yn='Y'");
                if (IsUserFacingYN)
                {
                    SQLData.AppendLine("AND RM.User_Facing_event='Y'");
                }
                // Schedule dates are converted to DATE for sorting, so they order by calendar
                // date, not as text.
                SQLData.AppendLine("ORDER BY RM_Seq_No,CONVERT(DATE, RS.RS_Schedule_Date, 106)");
                return (oConn.GetDataTable(SQLData.ToString()));
            }
            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns metadata for the template's active fields laid out for deal entry: only rows
        /// with an active UCP_LayoutMapping entry, Index_CoOrdinates equal to 'Deal Entry' and a
        /// Field_Visible_YN string whose fourth character is Y.
        /// </summary>
        public DataTable GetMetadataForTemplate(int Template_ID)
        {
            try
            {
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT Field_Name");
                SQLData.AppendLine(",Field_Display_Name");
                SQLData.AppendLine(",Field_PelroRio_Type");
                SQLData.AppendLine(",Sr_No");
                SQLData.AppendLine(",Field_Default_Value");
                SQLData.AppendLine(",Report_Sequence");
                SQLData.AppendLine(",UDF_HelpText");
                SQLData.AppendLine(",tab_sequence");
                SQLData.AppendLine(",UMD_Log_Display_YN");
                SQLData.AppendLine(",Field_Visible_YN");
                SQLData.AppendLine(",misc1");
                SQLData.AppendLine(",misc2");
                SQLData.AppendLine(",misc3");
                SQLData.AppendLine(",misc4");
                SQLData.AppendLine(",misc5");
                SQLData.AppendLine(",Share_Ref");
                SQLData.AppendLine(",Template_ID");
                SQLData.AppendLine(",FPML_Identifier");
                SQLData.AppendLine(",Index_CoOrdinates");
                SQLData.AppendLine(",Reference");
                SQLData.AppendLine(",Copy_Direction");
                SQLData.AppendLine(",LHS_Shadow_Field");
                SQLData.AppendLine(",InterFace_Link");
                SQLData.AppendLine(",Report_Sequence_RFQ");
                SQLData.AppendLine(",Report_Column_Width");
                SQLData.AppendLine(",Merge_YN");
                SQLData.AppendLine(",Report_Header_Filter");
                SQLData.AppendLine(",UDF_Color");
                SQLData.AppendLine(",Service_INTERFACE");
                SQLData.AppendLine("FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA WITH (NOLOCK)");
                // The layout mapping is joined on both template id and field serial number, so a
                // field without a mapping row is left out.
                SQLData.AppendLine("JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_LayoutMapping ON ULM_Template_ID = Template_ID and ULM_UDFSr_no = Sr_No ");
                SQLData.AppendLine("WHERE Template_ID = '" + Template_ID.ToString() + "'");
                SQLData.AppendLine(" AND ISNULL(Active_YN, 'Y')='Y' ");
                // Each underscore in LIKE matches exactly one character, so the value needs Y in
                // the fourth position and at least eight characters; NNNYNNNN matches, NNNNYNNN
                // does not.
                SQLData.AppendLine("AND Field_Visible_YN LIKE '___Y____%'");
                SQLData.AppendLine("AND Index_CoOrdinates = 'Deal Entry'");
                SQLData.AppendLine("AND ULM_Active_YN = 'Y' ");

                // A fresh accessor is used inline; the shared oConn is neither set nor cleared,
                // and SQLData keeps the built text because there is no finally block.
                return (PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(SQLData.ToString()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns scheme and template details for one template, filtered by id when Template_ID is
        /// non-empty and otherwise by code, with a null code sent as an empty string. A NULL
        /// Basket_Size comes back as 7. Uses a local accessor, so the shared oConn is untouched.
        /// </summary>
        public DataTable GetTempCodenSchemeAlias(string Template_ID, string Template_Code)
        {
            try
            {
                IFINIQDBAccess oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> dblist = new List<IDbDataParameter>();
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT Template_Code,Template_Id, HedgingType,isnull(Basket_Size,7) as Basket_Size ");
                SQLData.AppendLine(",Scheme_Alias,Template_Asset_Class,Template_Name ");
                SQLData.AppendLine("FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes WITH (NOLOCK) ");
                SQLData.AppendLine("JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template WITH (NOLOCK) ON Scheme_Code = ST_Scheme_Code ");
                SQLData.AppendLine("JOIN  " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master WITH (NOLOCK) ON Template_Id = ST_Template_ID ");
                if (!string.IsNullOrEmpty(Template_ID))
                {
                    // The id arrives as a string and is sent as Int32; Template_Code is ignored on
                    // this path.
                    SQLData.AppendLine("WHERE Template_Id = @Template_ID");
                    dblist.Add(oAccessor.GetINParameter("@Template_ID", Template_ID, DbType.Int32));
                }
                else
                {
                    SQLData.AppendLine("WHERE Template_Code = @Template_Code");
                    dblist.Add(oAccessor.GetINParameter("@Template_Code", Template_Code ?? string.Empty, DbType.String));
                }
                // Appended after either branch, so inactive templates are excluded whichever key
                // was used; a NULL flag counts as active.
                SQLData.AppendLine(" AND ISNULL(Template_Master.ActiveYN_Flag, 'Y')='Y' ");
                return (oAccessor.GetDataTable(SQLData.ToString(), dblist.ToArray()));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the document tag aliases whose alias table name equals the template code, with
        /// each tag's database, table, value and data type. Uses a local accessor, leaving oConn
        /// untouched, and clears SQLData on the way out.
        /// </summary>
        public DataTable GetDocgenTagAlias(string Template_Code)
        {
            try
            {
                IFINIQDBAccess oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT [DTI_ALIAS] ");
                SQLData.AppendLine(" ,DATABASE_NAME,TABLE_NAME ,ALIAS_NAME ,DTI_TAG_VALUE ,DTI_DATA_TYPE ");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TAG_INFO " + DB_Com_Methods.WNLC() + " JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..DOCGEN_TABLE_ALIAS " + DB_Com_Methods.WNLC() + " ON ALIAS_ID = DTI_ALIAS_ID ");
                SQLData.AppendLine(" WHERE TABLE_NAME =@Template_Code ");
                // A null code is sent as an empty string, so it matches only an empty TABLE_NAME.
                return (oAccessor.GetDataTable(SQLData.ToString(), new IDbDataParameter[] { oAccessor.GetINParameter("@Template_Code", Template_Code ?? string.Empty, DbType.String) }));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
            }
        }
        /// <summary>
        /// Finds the reference template and template code mapped to one template name, event name
        /// and product name; the document map links template, event and product by id. Each null
        /// argument becomes an empty string and so matches only empty text in that column.
        /// </summary>
        public DataTable GetInterfaceTemplatemapping(string Template_Name, string TELVODEX_Event_Name , string Product_Name)
        {
            try
            {
                IFINIQDBAccess oAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> dblist = new List<IDbDataParameter>();
                SQLData = new StringBuilder();
                SQLData.AppendLine(" SELECT UCP_Reference_template, TELVODEX_Template_Code ");
                SQLData.AppendLine(" FROM   " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_template_master "+ DB_Com_Methods.WNLC() + "  ");
                SQLData.AppendLine(" JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Document_Map " + DB_Com_Methods.WNLC() + "  ON TELVODEX_Template_Id = FTDP_Template_ID ");
                SQLData.AppendLine(" JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Event_Master EM " + DB_Com_Methods.WNLC() + "  ON em.TELVODEX_Event_Id = FTDP_Event_ID ");
                SQLData.AppendLine(" JOIN   " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC " + DB_Com_Methods.WNLC() + "  ON pc.Product_Id = FTDP_Product_ID ");
                SQLData.AppendLine(" WHERE TELVODEX_Template_Name = @Template_Name ");
                SQLData.AppendLine(" AND TELVODEX_Event_Name = @TELVODEX_Event_Name ");
                SQLData.AppendLine(" AND Product_Name = @Product_Name   "); 
                dblist.Add(oAccessor.GetINParameter("@Template_Name", Template_Name ?? string.Empty, DbType.String));
                dblist.Add(oAccessor.GetINParameter("@TELVODEX_Event_Name", TELVODEX_Event_Name ?? string.Empty, DbType.String));
                dblist.Add(oAccessor.GetINParameter("@Product_Name", Product_Name ?? string.Empty, DbType.String));
                return (oAccessor.GetDataTable(SQLData.ToString(), dblist.ToArray()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // SQLData is cleared even when the query throws; the accessor is local and simply
                // goes out of scope.
                SQLData = null;
            }
        }

        /// <summary>
        /// Deletes a deal's row from its per-template table, then runs UCP_Delete_Deal_Data for the
        /// same note, committing only when both calls report success. Null or empty arguments throw
        /// before any database work. The owner lookup uses the shared oConn, while both writes
        /// share a separate accessor that owns the transaction.
        /// </summary>
        public bool DeleteDealData(string Note_Master_ID, string Template_Code, long sEntityID)
        {
            IFINIQDBAccess oConOrder = null;
            try
            {
                DataTable dtusername = new DataTable();
                if (string.IsNullOrEmpty(Note_Master_ID) || string.IsNullOrEmpty(Template_Code))
                {
                    throw new Exception("Unable to delete the deal data due to insufficient details.");
                }
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("select TM_AppUserName from " + PELRORIO_DBN.Instance().CommonDBName + "..[Template_Master] WITH (NOLOCK) WHERE Template_Code=@Template_Code");
                SQLData.AppendLine(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                dtusername = oConn.GetDataTable(SQLData.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@Template_Code", Template_Code, DbType.String) });
                // Throws when the template has no active row, before any transaction is opened.
                Username = dtusername.Rows[0].ItemArray[0].ToString();
                if (String.IsNullOrEmpty(Username))
                    Username = "PelroRioApp";
               SQLData = new StringBuilder();
                // The row to delete is found through the note's Template_Sr_No, read by a subquery
                // inside the same statement. If the note id does not exist, the subquery yields
                // NULL, the sr_no test is never true and no row is deleted.
                SQLData.AppendLine(" delete from   " + PELRORIO_DBN.Instance().CommonDBName + " .").Append(Username).Append("." + Template_Code + "  where sr_no = ( select Template_Sr_No from " + PELRORIO_DBN.Instance().CommonDBName + "  ..Note_Master where Note_Master_Id = @Note_Master_ID) ");
                oConOrder = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oConOrder.BeginTransaction();
                // The && short-circuits: if the delete reports false the procedure is not executed
                // and the transaction is rolled back. A new parameter object is built for the
                // second call because an ADO.NET parameter can belong to only one command's
                // collection at a time.
                if (oConOrder.ExecuteSQL(SQLData.ToString(), new IDbDataParameter[] { oConOrder.GetINParameter("@Note_Master_ID", Note_Master_ID, DbType.Int64) })
                    && oConOrder.ExecuteSQL("exec dbo.UCP_Delete_Deal_Data @Note_Master_ID", new IDbDataParameter[] { oConOrder.GetINParameter("@Note_Master_ID", Note_Master_ID, DbType.Int64) }))
                {
                    oConOrder.CommitTransaction();
                    return true;
                }
                else
                {
                    oConOrder.RollBackTransaction();
                    return false;
                }               
            }
            catch (Exception ex)
            {
                // Rolls back only when the transaction accessor exists; the argument check and the
                // owner lookup fail before it is created and have nothing to undo.
                if (oConOrder != null)
                    oConOrder.RollBackTransaction();
                throw ex;
            }
        }

        #region RMC

        /// <summary>
        /// Records counts in UCP_MGR_control_Summary as an upsert. When no row exists with the same
        /// active flag, reporting date, creator, report type and frequency, a row is inserted with
        /// the DTO's counts; otherwise the counts are added to the existing row. The check and the
        /// write go to the server as one batch, and the method returns ExecuteSQL's result.
        /// </summary>
        public bool DB_Insert_MGR_control_Summary(UCP_MGR_control_SummaryDTO UMCSDTO)
        {

            // Ten slots, one per named parameter filled below; the same parameters feed the
            // existence check, the insert and the update's WHERE clause.
            IDbDataParameter[] iDBParm = new IDbDataParameter[10];

            IFINIQDBAccess oCon = null;
            try
            {
                oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData = new StringBuilder();
                SQLData.AppendLine("  IF NOT EXISTS ( ");
                SQLData.AppendLine("  SELECT TOP 1 UMCS_ID ");
                SQLData.AppendLine("  FROM  " + PELRORIO_DBN.Instance().CommonDBName + " ..UCP_MGR_control_Summary WITH(NOLOCK)  ");
                SQLData.AppendLine("  WHERE  ");
                SQLData.AppendLine("  UMCS_Active_YN = @UMCS_Active_YN ");
                // Only the date part is compared, so several calls at different times on the same
                // day accumulate into one row.
                SQLData.AppendLine("  AND convert(date, UMCS_Reporting_Date ,106) = convert(date, @UMCS_Reporting_Date ,106)  ");
                SQLData.AppendLine("  AND UMCS_Created_by = @UMCS_Created_by ");
                SQLData.AppendLine("  AND UMCS_Report_Type = @UMCS_Report_Type ");
                SQLData.AppendLine("  AND UMCS_Reporting_Frequency = @UMCS_Reporting_Frequency ");
                SQLData.AppendLine("  ) ");
                SQLData.AppendLine("  BEGIN ");
                SQLData.AppendLine("  INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + " ..UCP_MGR_control_Summary WITH (ROWLOCK) ( ");
                SQLData.AppendLine("  UMCS_Report_Type ");
                SQLData.AppendLine(" ,UMCS_Reporting_Date ");
                SQLData.AppendLine(" ,UMCS_Reporting_Frequency ");
                SQLData.AppendLine(" ,UMCS_Total_Records ");
                SQLData.AppendLine(" ,UMCS_Processed_Records ");
                SQLData.AppendLine(" ,UMCS_Failed_Records ");
                SQLData.AppendLine(" ,UMCS_Successful_Records ");
                SQLData.AppendLine(" ,UMCS_Ineligible_Records ");
                SQLData.AppendLine(" ,UMCS_Active_YN ");
                SQLData.AppendLine(" ,UMCS_Created_At ");
                SQLData.AppendLine(" ,UMCS_Created_by ");
                SQLData.AppendLine(" ) ");
                SQLData.AppendLine(" VALUES ( ");
                SQLData.AppendLine("  @UMCS_Report_Type ");
                SQLData.AppendLine(" ,@UMCS_Reporting_Date ");
                SQLData.AppendLine(" ,@UMCS_Reporting_Frequency ");
                SQLData.AppendLine(" ,@UMCS_Total_Records ");
                SQLData.AppendLine(" ,@UMCS_Processed_Records ");
                SQLData.AppendLine(" ,@UMCS_Failed_Records ");
                SQLData.AppendLine(" ,@UMCS_Successful_Records ");
                SQLData.AppendLine(" ,@UMCS_Ineligible_Records ");
                SQLData.AppendLine(" ,@UMCS_Active_YN ");
                // Creation time comes from the database server's clock, not from the DTO.
                SQLData.AppendLine(" ,GETDATE() ");
                SQLData.AppendLine(" ,@UMCS_Created_by ");
                SQLData.AppendLine(" ) ");
                SQLData.AppendLine(" END ");
                SQLData.AppendLine(" ELSE ");
                SQLData.AppendLine(" BEGIN ");
                SQLData.AppendLine(" UPDATE  " + PELRORIO_DBN.Instance().CommonDBName + " ..UCP_MGR_control_Summary WITH (ROWLOCK) ");
                SQLData.AppendLine("  SET ");
                // In the update branch the increments are written into the SQL as literal numbers.
                // Total_Records is always added; each other count only when it is positive, so
                // zero or negative leaves that column unchanged. For example, a row with total 10
                // and failed 2, updated with total 5, failed 0 and processed 3, ends with total
                // 15, failed still 2 and processed raised by 3.
                SQLData.AppendLine("  UMCS_Total_Records = UMCS_Total_Records + " + UMCSDTO.UMCS_Total_Records );

                if (UMCSDTO.UMCS_Processed_Records >0)
                    SQLData.AppendLine(" ,UMCS_Processed_Records = UMCS_Processed_Records + " + UMCSDTO.UMCS_Processed_Records);
                
                if (UMCSDTO.UMCS_Failed_Records > 0)
                    SQLData.AppendLine(" ,UMCS_Failed_Records = UMCS_Failed_Records + " + UMCSDTO.UMCS_Failed_Records);
                
                if (UMCSDTO.UMCS_Successful_Records > 0)
                    SQLData.AppendLine(" ,UMCS_Successful_Records = UMCS_Successful_Records + " + UMCSDTO.UMCS_Successful_Records);
                
                if (UMCSDTO.UMCS_Ineligible_Records > 0)
                    SQLData.AppendLine(" ,UMCS_Ineligible_Records = UMCS_Ineligible_Records + " + UMCSDTO.UMCS_Ineligible_Records);

                // The WHERE mirrors the existence check so the update touches the same row that
                // the check found.
                SQLData.AppendLine(" WHERE \t ");
                SQLData.AppendLine(" UMCS_Active_YN = @UMCS_Active_YN ");
                SQLData.AppendLine(" AND convert(date, UMCS_Reporting_Date ,106) = convert(date, @UMCS_Reporting_Date ,106)  ");
                SQLData.AppendLine(" AND UMCS_Created_by = @UMCS_Created_by ");
                SQLData.AppendLine(" AND UMCS_Report_Type = @UMCS_Report_Type ");
                SQLData.AppendLine(" AND UMCS_Reporting_Frequency = @UMCS_Reporting_Frequency ");
                SQLData.AppendLine(" END ");

                // Counts are passed as strings typed Int64, and UMCS_Active_YN is turned into text
                // with ToString before it is sent.
                iDBParm[0] = oCon.GetINParameter("@UMCS_Report_Type", UMCSDTO.UMCS_Report_Type, System.Data.DbType.String);
                iDBParm[1] = oCon.GetDateParameter("@UMCS_Reporting_Date", UMCSDTO.UMCS_Reporting_Date);
                iDBParm[2] = oCon.GetINParameter("@UMCS_Reporting_Frequency", UMCSDTO.UMCS_Reporting_Frequency, System.Data.DbType.String);
                iDBParm[3] = oCon.GetINParameter("@UMCS_Total_Records", (UMCSDTO.UMCS_Total_Records).ToString(), System.Data.DbType.Int64);
                iDBParm[4] = oCon.GetINParameter("@UMCS_Processed_Records", (UMCSDTO.UMCS_Processed_Records).ToString(), System.Data.DbType.Int64);
                iDBParm[5] = oCon.GetINParameter("@UMCS_Failed_Records", (UMCSDTO.UMCS_Failed_Records).ToString(), System.Data.DbType.Int64);
                iDBParm[6] = oCon.GetINParameter("@UMCS_Successful_Records", (UMCSDTO.UMCS_Successful_Records).ToString(), System.Data.DbType.Int64);
                iDBParm[7] = oCon.GetINParameter("@UMCS_Ineligible_Records", (UMCSDTO.UMCS_Ineligible_Records).ToString(), System.Data.DbType.Int64);
                iDBParm[8] = oCon.GetINParameter("@UMCS_Active_YN", UMCSDTO.UMCS_Active_YN.ToString(), System.Data.DbType.String);
                iDBParm[9] = oCon.GetINParameter("@UMCS_Created_by", UMCSDTO.UMCS_Created_by, System.Data.DbType.String);
                return oCon.ExecuteSQL(SQLData.ToString(), iDBParm);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion
    }
}
