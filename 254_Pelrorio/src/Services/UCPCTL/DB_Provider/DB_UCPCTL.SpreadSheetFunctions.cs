/*
 * Reads and writes product-setup data for a spreadsheet-style product screen: templates, custom
 * tabs, counterparties, books, relationship managers, sub-templates and UDF metadata, plus
 * schedules, uploads, tokens and amend checks. Most methods take a fresh accessor from the
 * database factory and keep it in the shared oConn field. They build SQL text in the shared
 * SQLData builder or fill a parameter array for a stored procedure, return the table or flag, and
 * null the shared fields in finally. The one method that needs a transaction keeps its own
 * accessor for it. Exceptions are rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using PelroRio.Services.UCPCTL.Common;
using DataSet = System.Data.DataSet;
using PelroRio.DataContracts.UCPCTL;

namespace PelroRio.Services.UCPCTL.DB_Provider
{
    internal partial class DB_UCPCTL
    {
        /// <summary>
        /// Pushes a token and then runs the stored procedure named in the request as a validation
        /// step, committing only when both succeed. A null token response rolls back and returns
        /// null. A validation procedure that reports failure also rolls back and returns null. Any
        /// exception rolls back, when the accessor was created, and is rethrown.
        /// </summary>
        internal PushTokenResponse DB_WFLButtonSPAction(PushTokenRequest iPushTokenRequest, New_Log LogExecution)
        {
            PushTokenResponse objMessage = null;
            // The transaction is held in a local accessor, as DB_pushToken overwrites the shared
            // oConn field.
            IFINIQDBAccess oTranConn = null;
            try
            {
                oTranConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oTranConn.BeginTransaction();
                objMessage = DB_pushToken(iPushTokenRequest, LogExecution);
                if (objMessage != null)
                {
                    // ValidateActions gets the transaction accessor rather than oConn, so the
                    // named procedure runs inside the transaction that is committed or rolled back
                    // below.
                    if (ValidateActions(iPushTokenRequest.NoteMasterID, iPushTokenRequest.NoteDealId, iPushTokenRequest.SPName, oTranConn, iPushTokenRequest.UserID))
                    {
                        oTranConn.CommitTransaction();
                        return objMessage;
                    }
                    else
                    {
                        oTranConn.RollBackTransaction();
                        return null;
                    }
                }
                else
                {
                    oTranConn.RollBackTransaction();
                    return null;
                }
            }
            catch (Exception ex)
            {
                if (oTranConn != null)
                    oTranConn.RollBackTransaction();
                throw ex;
            }
            finally
            {
                oConn = null;
                // Clearing objMessage here does not affect the caller, because the return value
                // was already evaluated before finally runs.
                objMessage = null;
            }
        }
        #region "Spread Sheet Functions"

        #region Tab Details

        #region Tab Details
        /// <summary>
        /// Returns the active custom tabs for one template, with their clone flags, field name and
        /// maximum row count. The template id is an int, so it is appended unquoted.
        /// </summary>
        internal
         DataTable DB_GetCustomTabDetails(int intTemplateId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("SELECT CT_TabId,CT_UCP_CloneInward,Tab_Type,CT_Tab_Field_Name,CT_UCP_CloneOutward,CT_MaxRowCount FROM ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_CustomTab WITH(NOLOCK)");
                SQLData.AppendLine("WHERE ct_activeyn = 'Y'");
                SQLData.AppendLine("and  CT_Template_Id= " + intTemplateId);

                return oConn.GetDataTable(SQLData.ToString());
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
        #endregion

        #endregion

        #region Counterparty Details
        /// <summary>
        /// Looks up active counterparties by exact name, newest registration first, and returns
        /// them as PAN and Name columns. The caller can test the row count to see whether the name
        /// exists.
        /// </summary>
        internal DataTable CheckCounterpartyExists(string I_strCounterpartyName)
        {
            SQLData = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine(" SELECT CD.CustomerId [PAN],CD.CustomerName [Name]");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH (NOLOCK)");
                SQLData.AppendLine(" ," + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM WITH (NOLOCK)");
                SQLData.AppendLine(" WHERE CD.CustomerActivationFlag = '0'");
                SQLData.AppendLine(" AND CD.CustomerID = CDM.CDM_Customer_ID");
                // A null name is treated as empty, and single quotes are doubled so that a name
                // such as O'Neil stays inside the SQL string literal.
                SQLData.AppendLine(" AND CD.CustomerName='" + (I_strCounterpartyName ?? "").Replace("'", "''") + "'");
                SQLData.AppendLine(" AND (Upper(CD.customerType) IN ('INTERBANK','COUNTERPARTY')");
                // The type is trimmed, has spaces, hyphens and underscores removed, and is
                // upper-cased before comparing. For example, "Parent - Bank" becomes PARENTBANK,
                // and "bank_group" becomes BANKGROUP.
                SQLData.AppendLine(" OR UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ', ''), '-', ''), '_', '')) = 'PARENTBANK'");
                SQLData.AppendLine(" OR UPPER(REPLACE(REPLACE(REPLACE(LTRIM(RTRIM(CD.CustomerType)), ' ', ''), '-', ''), '_', '')) = 'BANKGROUP'");
                SQLData.AppendLine(" ) ORDER BY CD.CustomerRegisterDate DESC");
                return oConn.GetDataTable(SQLData.ToString());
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


        #endregion

        #region Intersection Details

        #region Intersection Details

        /// <summary>
        /// Returns the active intersection fields of one kind, ordered by display name. The mode
        /// argument is matched against UCIF_Misc1, which is returned as the Type column.
        /// </summary>
        internal DataTable DB_GetIntersectionFieldMasterDetails(string mode)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            try
            {
                SQLData.AppendLine("select UCIF_Field_Name as FieldName,UCIF_Display_Name as DisplayName,UCIF_Misc1 as Type");
                SQLData.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Intersection_Field_Master " + DB_Com_Methods.WNLC());
                SQLData.AppendLine("where UCIF_Active_YN='Y'");
                SQLData.AppendLine("AND UCIF_Misc1='" + (mode ?? "").Replace("'", "''") + "'");
                SQLData.AppendLine("Order by UCIF_Display_Name ");
                return oConn.GetDataTable(SQLData.ToString());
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
        /// Saves a mutation schedule for a note by passing the whole DataTable as one table-valued
        /// parameter. The result is the accessor's success flag for the procedure call.
        /// </summary>
        public bool DB_InsertMutationSchedule(long iNoteMasterId, DataTable dtMutation, string sUserName)
        {
            IDbDataParameter[] arrParams = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The note master id is passed as a string, and the procedure receives it in that
                // form.
                arrParams[0] = new System.Data.SqlClient.SqlParameter("@NoteMasterID", iNoteMasterId.ToString());
                arrParams[1] = new System.Data.SqlClient.SqlParameter("@UDT_MutationScehdule", dtMutation);
                arrParams[2] = new System.Data.SqlClient.SqlParameter("@CreatedBy", sUserName);

                if (oConn.ExecuteStoredProc("UCP_InsertMutatingSchedule", arrParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                arrParams = null;
            }
        }

        #region Rule Schedule

        /// <summary>
        /// Code to Insert Rule Schedule.
        /// </summary>
        public bool DB_InsertRuleSchedule(long iNoteMasterId, DataTable dtRuleSchedule, string sUserName, string sInsertUpdateMode)
        {
            // Four slots are needed, and the fourth carries the insert or update mode that the
            // procedure receives alongside the schedule table.
            IDbDataParameter[] arrParams = new IDbDataParameter[4];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParams[0] = new System.Data.SqlClient.SqlParameter("@NoteMasterID", iNoteMasterId.ToString());
                arrParams[1] = new System.Data.SqlClient.SqlParameter("@UDT_RuleScehdule", dtRuleSchedule);
                arrParams[2] = new System.Data.SqlClient.SqlParameter("@CreatedBy", sUserName);
                arrParams[3] = new System.Data.SqlClient.SqlParameter("@InsertUpdateMode", sInsertUpdateMode);
                if (oConn.ExecuteStoredProc("UCP_InsertRuleSchedule", arrParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                arrParams = null;
            }
        }
        #endregion



        #endregion

        #endregion

        #region Books Details

        #region Books Details

        /// <summary>
        /// Code to fetch books.
        /// </summary>
        internal DataTable DB_GetBooks(int iEntityId, int iRMID, string sAllowCrossEntityLRMapping)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Returns distinct book names and ids linked to one dealer through matching book
                // names. DealerID and Dealer_Entity_Id are compared as quoted strings built from
                // the ints.
                SQLData.AppendLine("SELECT distinct DD.BookName,BD.BookId  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD with(NOLOCK) ," + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD with(NOLOCK) ");
                SQLData.AppendLine("  WHERE  DD.BookName = BD.BookName ");
                SQLData.AppendLine(" AND  DealerID ='" + iRMID + "'");
                // The entity filter is added only for the exact value "N". Any other value,
                // including null or lower-case "n", lists books across all entities.
                if (sAllowCrossEntityLRMapping == "N")
                {
                    SQLData.AppendLine(" AND  Dealer_Entity_Id='" + iEntityId + "'");
                }
                SQLData.AppendLine("AND  DealerActivationFlag = 0 order by DD.BookName ");

                return oConn.GetDataTable(SQLData.ToString());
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

        #endregion

        #endregion

        #endregion

        /// <summary>
        /// Sends uploaded EQC rows to the database as one table-valued parameter. Whatever table
        /// the procedure returns is discarded, and the method has no return value.
        /// </summary>
        internal void DB_SaveEQCUploadData(DataTable dtUDTEQCUpload, string sUserID)
        {
            IDbDataParameter[] arrParams = new IDbDataParameter[2];
            try
            {
                // Both branches leave oConn holding a newly created accessor, whatever it held
                // before.
                if (oConn == null) oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                else
                {
                    oConn = null;
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                arrParams[0] = new System.Data.SqlClient.SqlParameter("@UDT_EQCUploadData", dtUDTEQCUpload);
                arrParams[1] = new System.Data.SqlClient.SqlParameter("@CreatedBy", sUserID);
                oConn.GetDataTableFromStProc("UCP_InsertEQCUploadData", arrParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrParams = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Code to create Product.
        /// </summary>
        internal DataTable DB_ProductCreation(DataTable dtUDTNoteMaster, DataTable dtAppTable, DataTable dtDynamicCustData,DataTable dtCustGridData,
            DataTable dtRuleSchedule, DataTable dtProductSchedule,DataTable dtSubscription, DataTable dtMutationScehdule, 
            string sEntryMode, string sInsertUpdate, DataTable dtPackageSchedule, string isScheduleChanged,DataTable dtPushTokenRequest,string isMutationChanged)
        {
            // Each of the fourteen slots must be filled, because the array is sized exactly. The
            // slot order below does not follow the method's argument order, so a new argument
            // needs both a larger array and a matching parameter name.
            IDbDataParameter[] arrParams = new IDbDataParameter[14];
            try
            {
                if (oConn == null) oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                else
                {
                    oConn = null;
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }


                arrParams[0] = new System.Data.SqlClient.SqlParameter("@UDT_NoteMasterData", dtUDTNoteMaster);
                arrParams[1] = new System.Data.SqlClient.SqlParameter("@UDT_UCPAppData", dtAppTable);
                arrParams[2] = new System.Data.SqlClient.SqlParameter("@Subscription", dtSubscription);
                arrParams[3] = new System.Data.SqlClient.SqlParameter("@RuleSchedule", dtRuleSchedule);
                arrParams[4] = new System.Data.SqlClient.SqlParameter("@MutatingSchedule", dtMutationScehdule);
                arrParams[5] = new System.Data.SqlClient.SqlParameter("@NoteOrders", dtCustGridData);
                arrParams[6] = new System.Data.SqlClient.SqlParameter("@DynamicNoteDeals", dtDynamicCustData);
                arrParams[7] = new System.Data.SqlClient.SqlParameter("@PackageSchedule", dtPackageSchedule);
                arrParams[8] = new System.Data.SqlClient.SqlParameter("@EntryMode", sEntryMode);
                arrParams[9] = new System.Data.SqlClient.SqlParameter("@InsertUpdate", sInsertUpdate);
                arrParams[10] = new System.Data.SqlClient.SqlParameter("@ScheduleChangedFlag", isScheduleChanged);
                arrParams[11] = new System.Data.SqlClient.SqlParameter("@ProductSchedule", dtProductSchedule);
                arrParams[12] = new System.Data.SqlClient.SqlParameter("@PushtokenRequest", dtPushTokenRequest);
                arrParams[13] = new System.Data.SqlClient.SqlParameter("@MutationChangedFlag", isMutationChanged);

                // The table returned by the product creation procedure is handed straight back to
                // the caller.
                return oConn.GetDataTableFromStProc("UCP_ProductCreation", arrParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrParams = null;
                oConn = null;
            }
        }
        #region GetScheme Code from Template Code
        /// <summary>
        /// Resolves a template code to its template id, scheme code and product id through three
        /// lookups in turn, and collects the results in one row of a table named "Output". Columns
        /// are added only as each lookup succeeds. An unknown or inactive code gives a table with
        /// no columns and no rows. A template with no scheme gives one row holding only
        /// Template_ID.
        /// </summary>
        public DataTable DB_GetSchemeCodeFromTemplateCode(string sTemplateCode)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dtOutput;
            try
            {
                dtOutput = new DataTable("Output");
                SQLData.AppendLine("select Template_id from " + PELRORIO_DBN.Instance().CommonDBName + "..template_master with(nolock)");
                // A template with a null ActiveYN_Flag is treated as active.
                SQLData.AppendLine("where Template_Code='" + (sTemplateCode ?? "").Replace("'", "''") + "'");
                SQLData.Append(" AND ISNULL(ActiveYN_Flag, 'Y')='Y' ");
                DataTable dtTemp = oConn.GetDataTable(SQLData.ToString());

                if (dtTemp.Rows.Count > 0)
                {
                    dtOutput.Columns.Add("Template_ID");
                    dtOutput.Rows.Add();
                    // Only the first matching template row is used. Its id is carried forward as a
                    // string.
                    dtOutput.Rows[0]["Template_ID"] = dtTemp.Rows[0][0].ToString();

                    SQLData = new StringBuilder();
                    SQLData.AppendLine("select ST_Scheme_Code,Misc2 from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template with(nolock)");
                    SQLData.AppendLine("where ST_Template_ID='" + dtOutput.Rows[0]["Template_ID"].ToString() + "'");
                    dtTemp = oConn.GetDataTable(SQLData.ToString());

                    if (dtTemp.Rows.Count > 0)
                    {
                        dtOutput.Columns.Add("Scheme_code");
                        // When several schemes map to the template, only the first returned row is
                        // taken.
                        dtOutput.Rows[0]["Scheme_code"] = dtTemp.Rows[0]["ST_Scheme_Code"].ToString();

                        SQLData = new StringBuilder();

                        SQLData.AppendLine("select Misc2 from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes with(nolock)");
                        SQLData.AppendLine("where Scheme_Code='" + dtOutput.Rows[0]["Scheme_code"] + "'");
                        dtTemp = oConn.GetDataTable(SQLData.ToString());

                        dtOutput.Columns.Add("Product_Id");
                        // The product id is read from Misc2 of the scheme code row.
                        dtOutput.Rows[0]["Product_Id"] = dtTemp.Rows[0]["Misc2"].ToString();
                    }
                }

                return dtOutput;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Setting the local to null does not affect the table already returned to the
                // caller.
                dtOutput = null;
                SQLData = null;
                oConn = null;
            }
        }
        #endregion

        #region "UDF-Section"
        /// <summary>
        /// Returns every column of the UDF metadata rows for a template. Rows with a null Active_YN
        /// count as active. Rows whose interface link is null or empty are left out, since ISNULL
        /// turns a null link into an empty string.
        /// </summary>
        public DataTable DB_GetUDFMETDataDetails(int itemplateId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("select * from " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_META_DATA with(nolock)");
                SQLData.AppendLine("where Template_Id=" + itemplateId);
                SQLData.AppendLine(" AND ISNULL(Active_YN, 'Y')='Y' ");
                SQLData.AppendLine("and ISNULL(InterFace_Link,'')<>''");
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
        #endregion

        #region Get "RM" List From Login

        /// <summary>
        /// Builds the relationship manager dropdown list for a login in one of three ways, and each
        /// starts with a blank row whose Code is an empty string and whose ID is 0. With no
        /// customer (id 0) and login mapping set to "Y", the list comes from the login's RM groups.
        /// With no customer and any other mapping value, it lists all active dealers of the entity.
        /// With a customer, it lists active dealers of the entity who are mapped to that customer
        /// and to the login.
        /// </summary>
        internal DataTable DB_GetRMListFromLogin(int iEntityID, int iCustId, string sUCPEnableLRCMapping, string sUCPAllowCrossEntityLRMapping, string sUserID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                if (iCustId == 0)
                {
                    if (sUCPEnableLRCMapping == "Y")
                    {
                        // The union is wrapped in a derived table so that ORDER BY sorts the blank
                        // row and the mapped names together. The blank row sorts first because its
                        // Code is empty.
                        SQLData.AppendLine("SELECT * FROM ( ");
                        //Select an empty string as default
                        SQLData.AppendLine("SELECT '' as  Code, 0 as ID union");
                        SQLData.AppendLine("SELECT  RGD.Rel_Manager_Name as Code,RGD.RM_ID as ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM with(NOLOCK)");
                        SQLData.AppendLine("," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RGD with(NOLOCK)," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGM with(NOLOCK)");
                        SQLData.AppendLine("WHERE LoginID = '" + (sUserID ?? "").Replace("'", "''") + "'");
                        //joining conditions
                        SQLData.AppendLine("AND RGD.RM_Group_Key = LRM.RM_Group_Key");
                        SQLData.AppendLine("AND RGM.RM_Group_Key = RGD.RM_Group_Key");
                        SQLData.AppendLine("AND LRM.Rel_Manager_Name = RGD.Rel_Manager_Name");

                        // The entity restriction is applied only when cross-entity mapping is
                        // exactly "N".
                        if (sUCPAllowCrossEntityLRMapping == "N")
                        {
                            SQLData.AppendLine("AND RGM.RM_Entity_Id = " + iEntityID);
                        }
                        SQLData.AppendLine(") AS T ");
                        SQLData.AppendLine("ORDER BY Code ");
                    }
                    else
                    {
                        //Select an empty string as default
                        SQLData.AppendLine("SELECT '' as Code, 0 as ID  union");
                        SQLData.AppendLine("select DealerName as Code, DealerId as ID  from " + PELRORIO_DBN.Instance().DCDDBName + "..dealerdetails with(NOLOCK) where Dealer_Entity_Id=" + iEntityID);
                        SQLData.AppendLine(" and DealerActivationFlag = '0'");
                        SQLData.AppendLine("ORDER BY Code");
                    }
                }
                else
                {
                    //Select an empty string as default
                    SQLData.AppendLine("SELECT '' as Code, 0 as ID union");
                    SQLData.AppendLine("select DD.dealername  as Code, DD.dealerid as ID");
                    SQLData.AppendLine(" from " + PELRORIO_DBN.Instance().DCDDBName + "..dealerdetails DD WITH(NOLOCK)");
                    SQLData.AppendLine(" , " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCGP WITH(NOLOCK) ");
                    SQLData.AppendLine(" Where DD.DealerId = RCGP.RM_Id ");
                    // In this branch sUserID must not be null, since Trim is called on it
                    // directly. It is trimmed before matching LoginID, unlike the other branch.
                    SQLData.AppendLine(" AND DD.DealerName in(SELECT REL_Manager_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map WITH(NOLOCK) WHERE LoginID='" + sUserID.Trim().Replace("'", "''") + "')");
                    SQLData.AppendLine(" And DD.dealer_entity_id =  " + iEntityID + " AND RCGP.CustomerID=" + iCustId);
                    SQLData.AppendLine(" AND DD.DealerActivationFlag = 0 ");
                    SQLData.AppendLine("ORDER BY Code");
                }


                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
        #endregion
        #region "Workthrough Code"

        /// <summary>
        /// Creates workflow tokens for a note in three steps: the product token procedure, then the
        /// deals token procedure, then marking all of the note's deals active. It returns true only
        /// when all three succeed. A failed step returns false and skips the later steps. No
        /// transaction is opened here, so steps that already ran are not undone by this method.
        /// </summary>
        internal bool DB_InsertToken(int iNoteMasterId, string sUserID)
        {
            IDbDataParameter[] arrParams = new IDbDataParameter[2];
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            try
            {
                arrParams[0] = oConn.GetINParameter("@note_master_id", iNoteMasterId.ToString(), DbType.String);
                arrParams[1] = oConn.GetINParameter("@login_id", sUserID, DbType.String);
                // ARITHABORT is switched on for this connection before the token procedures run on
                // it.
                oConn.ExecuteSQL("SET ARITHABORT ON");
                if (oConn.ExecuteStoredProc("USP_TokenInsertion_UCP_Product", arrParams))
                {
                    // The deals procedure gets its own newly created parameter objects with the
                    // same values, rather than reusing arrParams.
                    IDbDataParameter[] prm = new IDbDataParameter[2];
                    prm[0] = oConn.GetINParameter("@note_master_id", iNoteMasterId.ToString(), DbType.String);
                    prm[1] = oConn.GetINParameter("@login_id", sUserID, DbType.String);
                    if (oConn.ExecuteStoredProc("USP_TokenInsertion_UCP_DEALS", prm))
                    {
                        {
                            SQLData.AppendLine("  update " + PELRORIO_DBN.Instance().CommonDBName + "..note_Deals WITH(ROWLOCK)");
                            SQLData.AppendLine(" set Active_YNFlag='Y'");
                            SQLData.AppendLine(" where Note_Master_Id=" + iNoteMasterId);
                            if (oConn.ExecuteSQL(SQLData.ToString()))
                            {
                                return true;
                            }
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrParams = null;
                oConn = null;
                SQLData = null;
            }
        }

        #endregion

        #region GetSubTemplateMeta
        /// <summary>
        /// Returns the active sub-templates, with a blank row added first through UNION ALL so that
        /// a dropdown can show no selection. The WHERE clause applies only to the second SELECT, so
        /// the blank row is always present.
        /// </summary>
        internal DataTable DB_GetSubTemplate(string strTemplateId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("SELECT '' as TOM_Sub_Template_Name,'' as TOM_Sub_Template_Code, '' as TOM_ID,'' as TOM_Template_ID UNION ALL SELECT TOM_Sub_Template_Name,TOM_Sub_Template_Code, TOM_ID, TOM_Template_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Override_Master with(nolock)");
                // Only the exact empty string lists the sub-templates of all templates. A null id
                // passes this test, is coalesced to an empty string, and so filters on
                // TOM_Template_ID = ''.
                if (strTemplateId != "")
                {
                    SQLData.AppendLine("where TOM_Template_ID='" + (strTemplateId ?? "").Replace("'", "''") + "'");
                    SQLData.AppendLine("AND TOM_ACTIVE_YN='Y'");                   
                }
                else
                {
                    SQLData.AppendLine("Where TOM_ACTIVE_YN='Y'");
                }
                SQLData.AppendLine("ORDER BY TOM_Sub_Template_Name");

                return oConn.GetDataTable(SQLData.ToString());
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
        #endregion
        /// <summary>
        /// Asks the amend status procedure whether a note can be amended, and returns its Status
        /// output followed directly by its BlockingUser output, with no separator. For example, a
        /// status of LOCKED with blocking user u1 gives "LOCKEDu1". A procedure call that reports
        /// failure returns an empty string.
        /// </summary>
        internal string DB_CheckAmendStatus(long iNoteMasterId, string Type, long TokenId, DateTime TranchOpenTime, long iQueueID)
        {
            IDbDataParameter[] arrParams = new IDbDataParameter[7];
            string Status = "";
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParams[0] = oConn.GetINParameter("@NoteMasterId", iNoteMasterId.ToString(), DbType.String);
                // The tranche open time is sent as text in day-month name-year form with
                // milliseconds, and the parameter is declared as DbType.DateTime2. The month name
                // comes from the current culture.
                arrParams[1] = oConn.GetINParameter("@InputTime", TranchOpenTime.ToString("dd-MMM-yyyy HH:mm:ss.fff"), DbType.DateTime2);
                arrParams[2] = oConn.GetINParameter("@Type", Type, DbType.String);
                arrParams[3] = oConn.GetINParameter("@TokenId", TokenId.ToString(), DbType.String);
                // Output sizes are 25 characters for the status and 100 for the blocking user.
                arrParams[4] = oConn.GetOUTParameter("@Status", 25, DbType.String);
                arrParams[5] = oConn.GetOUTParameter("@BlockingUser", 100, DbType.String);
                arrParams[6] = oConn.GetINParameter("@QueueId", iQueueID.ToString(), DbType.String);


                if (oConn.ExecuteStoredProc("UCP_CheckAmendStatus", arrParams))
                {
                    // A DBNull output converts to an empty string, so a missing blocking user
                    // leaves only the status.
                    Status = arrParams[4].Value.ToString() + arrParams[5].Value.ToString();
                }
                return Status;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Unlike most methods here, oConn is not cleared, so the accessor stays in the
                // shared field after the call.
                arrParams = null;
            }
        }

        /// <summary>
        /// Runs a caller-named stored procedure with a deal id and the acting login on the accessor
        /// the caller passes in. That lets it take part in the caller's transaction. The result is
        /// the procedure call's success flag.
        /// </summary>
        internal bool ValidateActions(long iNoteMasterId, string sNOteDealId, string strProcedureName, IFINIQDBAccess objDBAccess, string UserID)
        {
            IDbDataParameter[] arrParams = new IDbDataParameter[2];
            try
            {
                //Falls back to the note master id when no deal id is given
                if (string.IsNullOrEmpty(sNOteDealId))
                {
                    arrParams[0] = objDBAccess.GetINParameter("@DealId", iNoteMasterId.ToString(), DbType.String);
                }
                else
                {
                    arrParams[0] = objDBAccess.GetINParameter("@DealId", sNOteDealId, DbType.String);
                }
                arrParams[1] = objDBAccess.GetINParameter("@Action_Login", UserID, DbType.String);
                // ARITHABORT is set on the caller's connection before the procedure runs, so it
                // stays on for later statements in the same transaction.
                objDBAccess.ExecuteSQL("SET ARITHABORT ON");
                if (objDBAccess.ExecuteStoredProc(strProcedureName, arrParams))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                arrParams = null;
            }
        }
    }
}
