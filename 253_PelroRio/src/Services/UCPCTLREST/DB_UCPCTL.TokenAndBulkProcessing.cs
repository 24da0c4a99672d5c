/*
 * Runs the data access behind product creation and bulk processing: token insertion and deal
 * activation for a note, clearing of deal or template data, chunked product creation, payoff
 * simulation, audit and template reads, and many yes/no existence checks on reference tables.
 * Every method gets its own accessor from PELRORIO_DB_FACTORY for DBN.APP. Some methods keep that
 * accessor and their query builder in the shared fields SQLData and oConn, while others use
 * locals. Most text queries put input values inside quoted literals after EscapeSqlLiteral, but
 * DB_GetEntityDetails uses named parameters. Only TruncateDealData and DB_Clear_ProductWise_Data
 * open a transaction, and DB_InsertData depends on InitializeSpParameters to build its single
 * table parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.UCPCTLREST
{
    /// <summary>
    /// Class is to Store UCP Product Creation Details
    /// </summary>
    class DB_UCPCTL
    {
        #region Variables

        /// <summary>
        /// Query builder shared by DB_InsertToken_UPDATE, DB_GetTemplateApplicationLayoutMapping
        /// and DB_getBasketEntryFunctionDetails. Each of them assigns a new builder on entry and
        /// sets the field to null in finally, so overlapping calls on one instance would overwrite
        /// each other's text.
        /// </summary>
        private StringBuilder SQLData;
        /// <summary>
        /// Accessor field shared the same way. The existence checks in the bulk-processing region
        /// also assign it and leave it set after they return. Every method assigns it before use,
        /// so none reads a value left behind by an earlier call.
        /// </summary>
        private IFINIQDBAccess oConn;

        #endregion

        #region DB Interaction

        #region DB_InsertToken_UPDATE
        /// <summary>
        /// This method is used to call the SP to Insert proper Create Tokens to the required table
        /// </summary>
        /// <param name="iNoteMasterId"></param>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        internal bool DB_InsertToken_UPDATE(int iNoteMasterId, string sUserID)
        {
            // Two input parameters are sent as strings: the note id, converted with ToString (1045
            // becomes "1045"), and the login id.
            IDbDataParameter[] dbClauses = new IDbDataParameter[2];
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
            SQLData = new StringBuilder();

            try
            {
                dbClauses[0] = oConn.GetINParameter("@note_master_id", iNoteMasterId.ToString(), DbType.String);
                dbClauses[1] = oConn.GetINParameter("@login_id", sUserID, DbType.String);

                 // Sent on the same accessor as the procedures that follow. Its result is not
                 // checked, so a false return here does not stop the steps below.
                 oConn.ExecuteSQL("SET ARITHABORT ON");

                // Three steps run in a fixed order, and each starts only when the previous one
                // returned true: the product token procedure, then the deal token procedure, then
                // the deal activation update. No transaction is opened here, so a false return can
                // follow steps that already completed.
                if (oConn.ExecuteStoredProc("USP_TokenInsertion_UCP_Product_UPDATE", dbClauses))
                {
                    // The second procedure gets its own array and new parameter objects that carry
                    // the same two values, instead of reusing the objects passed to the first
                    // call.
                    dbClauses = new IDbDataParameter[2];
                    dbClauses[0] = oConn.GetINParameter("@note_master_id", iNoteMasterId.ToString(), DbType.String);
                    dbClauses[1] = oConn.GetINParameter("@login_id", sUserID, DbType.String);

                    if (oConn.ExecuteStoredProc("USP_TokenInsertion_UCP_DEALS_UPDATE", dbClauses))
                    {
                        // Marks every note_Deals row of this note as active, but only after both
                        // token procedures succeed. The note id is an int, so it is concatenated
                        // without quotes, e.g. "where Note_Master_Id=1045". ROWLOCK asks SQL
                        // Server for row-level locks.
                        SQLData.AppendLine("  update " + PELRORIO_DBN.Instance().CommonDBName + "..note_Deals WITH(ROWLOCK)");
                        SQLData.AppendLine(" set Active_YNFlag='Y'");
                        SQLData.AppendLine(" where Note_Master_Id=" + iNoteMasterId.ToString());

                        if (oConn.ExecuteSQL(SQLData.ToString()))
                        {
                            return true;
                        }
                    }
                }
                // Reached when any of the three steps returns false; the caller cannot tell which
                // step it was.
                return false;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Clears the shared fields on every exit, including the true return and thrown
                // exceptions.
                dbClauses = null;
                oConn = null;
                SQLData = null;
            }
        }
        #endregion

        #region DB_TruncateDeal

        /// <summary>
        /// This method is to Invoke UCP_Truncate_Deal_Data which is to clear down all the deal records
        /// </summary>
        /// <returns>returns true if the operation is successful else returns false</returns>
        public bool TruncateDealData()
        {
            IFINIQDBAccess iFINIQDBAccess = null;
            try
            {
                iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                // The procedure runs inside a transaction opened on this accessor. True from the
                // procedure commits, false rolls back and returns false, and an exception rolls
                // back before being rethrown.
                iFINIQDBAccess.BeginTransaction(OnErrorAction.ROLLBACK);
                if (iFINIQDBAccess.ExecuteSP("UCP_Truncate_Deal_Data"))
                {
                    iFINIQDBAccess.CommitTransaction(OnErrorAction.ROLLBACK, true);
                    return true;
                }
                else
                {
                    iFINIQDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                iFINIQDBAccess.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                iFINIQDBAccess = null;
            }
        }

        #endregion

        #region Clear Product Wise Data
        /// <summary>
        /// Clears data for one template through UCP_Clear_ProductWise_Data inside a transaction. It
        /// commits on true and rolls back on false or on an exception, the same flow as
        /// TruncateDealData.
        /// </summary>
        public bool DB_Clear_ProductWise_Data(string TemplateID)
        {
            IFINIQDBAccess iFINIQDBAccess = null;
            try
            {
                IDbDataParameter[] dbClauses = new IDbDataParameter[1];
                iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                // The transaction starts before the parameter is built. Both use the same
                // accessor, so the procedure runs inside that transaction.
                iFINIQDBAccess.BeginTransaction(OnErrorAction.ROLLBACK);
                dbClauses[0] = iFINIQDBAccess.GetINParameter("@TemplateID", TemplateID, DbType.String);
                if (iFINIQDBAccess.ExecuteStoredProc("UCP_Clear_ProductWise_Data", dbClauses))
                {
                    iFINIQDBAccess.CommitTransaction(OnErrorAction.ROLLBACK, true);
                    return true;
                }
                else
                {
                    iFINIQDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                iFINIQDBAccess.RollBackTransaction(true);
                throw ex;
            }
            finally
            {
                iFINIQDBAccess = null;
            }
        }
        #endregion

        #region DB_UCPProductCreation
        /// <summary>
        /// Runs usp_ProductCreation_Lite for one chunk and returns the table it produces. No
        /// transaction is opened, and the result table is passed back unchanged.
        /// </summary>
        public DataTable DB_UCP_BULKProductCreation(int SnapshotChunkNumber, string TemplateCode, int EntityID, string EntryMode, string InsertUpdate, string Created_By)
        {
            IFINIQDBAccess iFINIQDBAccess = null;
            try
            {
                IDbDataParameter[] dbClauses = new IDbDataParameter[6];
                iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                // The chunk number is sent under the name @SnapshotChunkCount. The procedure's
                // parameter name, not the C# argument name, is what must match.
                dbClauses[0] = iFINIQDBAccess.GetIntParameter("@SnapshotChunkCount", SnapshotChunkNumber);
                dbClauses[1] = iFINIQDBAccess.GetINParameter("@TemplateCode", TemplateCode, DbType.String);
                dbClauses[2] = iFINIQDBAccess.GetIntParameter("@EntityID", EntityID);
                dbClauses[3] = iFINIQDBAccess.GetINParameter("@EntryMode", EntryMode, DbType.String);
                dbClauses[4] = iFINIQDBAccess.GetINParameter("@InsertUpdate", InsertUpdate, DbType.String);
                dbClauses[5] = iFINIQDBAccess.GetINParameter("@Created_By", Created_By, DbType.String);

                return iFINIQDBAccess.GetDataTableFromStProc("usp_ProductCreation_Lite", dbClauses);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                iFINIQDBAccess = null;
            }
        }
        #endregion

        #region DB_PayoffSimulator

        /// <summary>
        /// Returns the table produced by UCP_Payoff_Simulation for one note. The note id goes as an
        /// int parameter here, while DB_InsertToken_UPDATE sends it as a string.
        /// </summary>
        public DataTable DB_Get_Simulation_Data(int iNoteMasterId)
        {
            IDbDataParameter[] dbClauses = new IDbDataParameter[1];
            IFINIQDBAccess iFINIQDBAccess = null;
            try
            {
                iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                dbClauses[0] = iFINIQDBAccess.GetIntParameter("@NoteMasterId", iNoteMasterId);
                return iFINIQDBAccess.GetDataTableFromStProc("UCP_Payoff_Simulation", dbClauses);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// This function gets the UCP_Audit_AppTable data for a Note_Master_Id where Verified = 'N'
        /// </summary>
        /// <returns>This function gets the UCP_Audit_AppTable data for a Note_Master_Id where Verified = 'N'</returns>
        public DataTable DB_GetAmendedUnverifiedData(int iNoteMasterId)
        {
            StringBuilder sbQuery = new StringBuilder();
            try
            {
                // Selects the unverified audit rows of the note that belong to its highest
                // unverified amendment serial. Example: unverified rows with serials 2, 3 and 3
                // leave only the two serial-3 rows, newest UAAT_Modified_At first. With no
                // unverified rows the subquery gives NULL, the equality matches nothing, and no
                // rows come back.
                sbQuery.AppendLine(" SELECT *   ");
                // NOLOCK reads without taking shared locks, so rows from uncommitted work can
                // appear in the result.
                sbQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Audit_AppTable WITH(NOLOCK)");
                sbQuery.AppendLine(" WHERE  UAAT_NmId=" + iNoteMasterId.ToString() + " and UAAT_VerifiedYN='N'");
                sbQuery.AppendLine(" AND UAAT_Amend_Serial_No = (");
                sbQuery.AppendLine("   SELECT Max(UAAT_Amend_Serial_No) ");
                sbQuery.AppendLine("   FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Audit_AppTable WITH (NOLOCK)");
                sbQuery.AppendLine("   WHERE UAAT_NmId = " + iNoteMasterId.ToString() + " AND UAAT_VerifiedYN = 'N'");
                sbQuery.AppendLine("  ) ");
                sbQuery.AppendLine(" ORDER BY UAAT_Modified_At  DESC ");

                // Uses a fresh accessor inline and does not store it in the shared field.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP).GetDataTable(sbQuery.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion DB Interaction

        #region Private Methods

        /// <summary>
        /// Reads the layout sizes and style settings of one template for one application type from
        /// UCP_Template_ApplicationLayout_Mapping.
        /// </summary>
        internal DataTable DB_GetTemplateApplicationLayoutMapping(long iTemplateId, string sApplicationType)
        {

            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);

            try
            {

                SQLData.AppendLine("SELECT colsize,RowSize,UDF_ColSize,UDF_RowSize,LayoutStyle,ColumnWidth,LayoutStyleSequence,ShowRiderTab from ");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName);
                // The long template id is wrapped in quotes, e.g. Template_Id='88'. If the column
                // is numeric, the comparison relies on SQL Server converting that string.
                SQLData.AppendLine("..UCP_Template_ApplicationLayout_Mapping with(NOLOCK) where Template_Id='" + iTemplateId.ToString() + "'");
                // Doubled quotes keep the value inside the literal. A null type turns into
                // Application_Type='', because concatenating null in C# yields an empty string.
                SQLData.AppendLine(" and Application_Type='" + EscapeSqlLiteral(sApplicationType) + "'");
                return oConn.GetDataTable(SQLData.ToString());


            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// This function gets the Basket Entry Function details for the input Template_Id
        /// </summary>
        /// <param name="templateId"></param>
        /// <returns></returns>
        internal DataTable DB_getBasketEntryFunctionDetails(long templateId)
        {
            DataTable GetbasketFunDetails_dt = null;
            SQLData = new StringBuilder();
            try
            {
                // Each row is tagged FunctionMode 'Custom', and the BAFD_ columns come back under
                // UFD_ aliases. BAFD_Mode appears twice, as Event and UFD_Mode, and BAFD_Misc1
                // appears twice, as Priority and UFD_Misc1.
                SQLData.AppendLine("SELECT 'Custom' as 'FunctionMode' ,");
                SQLData.AppendLine("BAFD_Mode as 'Event',ISNULL([BAFD_Restrict_WFL_Button],'')as Restrict_WFL_Button,[BAFD_Misc1] as 'Priority'");
                SQLData.AppendLine(",[BAFD_Function_Type] as UFD_Function_Type ");
                SQLData.AppendLine(",[BAFD_DB_Name] as UFD_DB_Name");
                SQLData.AppendLine(",[BAFD_Class_Name] as UFD_Class_Name");
                SQLData.AppendLine(",[BAFD_Function_Name] as UFD_Function_Name");
                SQLData.AppendLine(",[BAFD_Target_Field] as UFD_Target_Field");
                SQLData.AppendLine(",[BAFD_Function_Output_Form] as UFD_Function_Output_form,[BAFD_Function_Prototype] as UDF_Function_Prototype");
                SQLData.AppendLine(",[BAFD_Tab_Name] as UFD_Tab_Name ,[BAFD_Tab_Type] as UFD_Tab_Type,[BAFD_Mode] as UFD_Mode,[BAFD_Event] as UFD_Event,[BAFD_CSV_Input] as UFD_CSV_Input");
                SQLData.AppendLine(",[BAFD_Cascade_YN] as UFD_Cascade_YN ");
                // 'Both', 'All', empty and NULL (through ISNULL) all become the full list 'Deal
                // Entry,Deal Details,Interface'. Any other value, e.g. 'Interface', passes through
                // unchanged.
                SQLData.AppendLine(",case isnull(BAFD_Execution,'') when 'Both' then 'Deal Entry,Deal Details,Interface' WHEN 'All' THEN 'Deal Entry,Deal Details,Interface' when '' then 'Deal Entry,Deal Details,Interface' else BAFD_Execution end as 'Function_Execution'");
                SQLData.AppendLine(",[BAFD_Reference_Object_CSV] as UFD_Reference_Object_CSV");
                SQLData.AppendLine(",[BAFD_Restrict_WFL_Button] as UFD_Restrict_WFL_Button,[BAFD_Remote_Acnt_LogIN] as UFD_Remote_Acnt_LogIN");
                SQLData.AppendLine(",[BAFD_cacheYN] as UFD_cacheYN,[BAFD_Misc1] as UFD_Misc1,[BAFD_Misc2] as UFD_Misc2");
                SQLData.AppendLine(" ,[BAFD_Misc3] as UFD_Misc3");
                SQLData.AppendLine(",[BAFD_Misc4] as UFD_Misc4");
                SQLData.AppendLine(",[BAFD_Misc5] as UFD_Misc5");
                SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Basket_Array_Function_Definition with(nolock)");
                // Returns only the template's active definitions, ordered by BAFD_Misc1, the same
                // column exposed as Priority.
                SQLData.AppendLine("where  BAFD_Template_ID= " + templateId.ToString());
                SQLData.AppendLine("AND BAFD_Active_YN='Y'");
                SQLData.AppendLine(" order by BAFD_Misc1 ASC");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                GetbasketFunDetails_dt = oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception exc)
            {
                // Replaces the error with one that names the template id and carries the innermost
                // exception's message. The original exception is not attached as the inner
                // exception.
                throw new Exception("Exception while fetching basket function details for Template id '" + templateId.ToString() + "' :" + exc.GetBaseException().Message);
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }

            // Returned after finally has cleared the shared fields; the local variable still holds
            // the table.
            return GetbasketFunDetails_dt;
        }

        /// <summary>
        /// Doubles each single quote so the value stays within a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null comes back as null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #endregion Private Methods

        #region BulkProcessing

        #region DB_IsApplicationExists
        /// <summary>
        /// True when at least one Application row has this application number. Like each check
        /// below, it builds the query text, runs it on a new accessor and compares the row count
        /// with zero.
        /// </summary>
        internal bool IsApplicationExists(string ApplicationID)
        {
            StringBuilder sqlQuery = null;
            try
            {
                sqlQuery = new StringBuilder();
                sqlQuery.AppendLine("Select *  ");
                sqlQuery.AppendLine("from " + PELRORIO_DBN.Instance().CommonDBName + "..Application WITH(NOLOCK)");
                sqlQuery.AppendLine("where MIDENO_Application_No ='" + EscapeSqlLiteral(ApplicationID) + "'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                if (oConn.GetDataTable(sqlQuery.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_IsRISApplicationExists
        /// <summary>
        /// Same test against RIS on Unique_MIDENO_ref_Number. IsRisTransRefNumberNotExists runs
        /// this same query and returns the opposite result.
        /// </summary>
        internal bool IsRISApplicationExists(string ApplicationID)
        {
            StringBuilder sqlQuery = null;
            try
            {
                sqlQuery = new StringBuilder();
                sqlQuery.AppendLine(" SELECT * ");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RIS WITH(nolock)");
                sqlQuery.AppendLine(" WHERE Unique_MIDENO_ref_Number ='" + EscapeSqlLiteral(ApplicationID) + "'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                if (oConn.GetDataTable(sqlQuery.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_IsCurrencyExists
        /// <summary>
        /// True only for an active FX asset with this code in AssetDef. The table is read from the
        /// definition database, not the common one.
        /// </summary>
        internal bool IsCurrencyExists(string Currency)
        {
            StringBuilder sqlQuery = null;
            try
            {
                sqlQuery = new StringBuilder();
                sqlQuery.AppendLine(" SELECT * ");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH(nolock)");
                sqlQuery.AppendLine(" WHERE TypeAsset = 'FX'");
                sqlQuery.AppendLine(" AND TypeMarket = 'FX' AND ActivationFlag = 1  ");
                sqlQuery.AppendLine(" AND CODE ='" + EscapeSqlLiteral(Currency) + "'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                if (oConn.GetDataTable(sqlQuery.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_IsFundExists
        /// <summary>
        /// Same as IsCurrencyExists but for active EQ assets, so a code that exists only as FX
        /// returns false here.
        /// </summary>
        internal bool IsFundExists(string Fund)
        {
            StringBuilder sqlQuery = null;
            try
            {
                sqlQuery = new StringBuilder();
                sqlQuery.AppendLine(" SELECT * ");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH(nolock)");
                sqlQuery.AppendLine(" WHERE TypeAsset = 'EQ'");
                sqlQuery.AppendLine(" AND TypeMarket = 'EQ' AND ActivationFlag = 1  ");
                sqlQuery.AppendLine(" AND CODE ='" + EscapeSqlLiteral(Fund) + "'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                if (oConn.GetDataTable(sqlQuery.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_IsFundExistsPIB
        /// <summary>
        /// Looks the fund up in fund_setup in the common database instead of AssetDef. The input is
        /// trimmed first, so " ABC " matches FUNDCODE 'ABC', and a null Fund throws at Trim before
        /// any query runs.
        /// </summary>
        internal bool IsFundExistsPIB(string Fund)
        {
            StringBuilder sqlQuery = null;
            try
            {
                sqlQuery = new StringBuilder();
                sqlQuery.AppendLine(" SELECT * ");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..fund_setup WITH(nolock)");
                sqlQuery.AppendLine(" WHERE FUNDCODE ='" + EscapeSqlLiteral(Fund.Trim()) + "'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                if (oConn.GetDataTable(sqlQuery.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_IsCIFExists
        /// <summary>
        /// The CIF number and the document id must both match on the same Account_Holder row, so a
        /// correct CIF with a different document id returns false.
        /// </summary>
        internal bool IsCIFExists(string CIFNumber, string IdInformation)
        {
            StringBuilder sqlQuery = null;
            try
            {
                sqlQuery = new StringBuilder();
                sqlQuery.AppendLine(" SELECT AH_CIF_NO ");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder WITH(nolock)");
                sqlQuery.AppendLine(" WHERE AH_CIF_NO ='" + EscapeSqlLiteral(CIFNumber) + "' AND AH_DOC_ID = '" + EscapeSqlLiteral(IdInformation) + "'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                if (oConn.GetDataTable(sqlQuery.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_IsTransRefNoExists
        /// <summary>
        /// Looks in the Funds table, where the transaction reference is stored as
        /// Application_Reference_Number.
        /// </summary>
        internal bool IsTransRefNoExists(string Transaction_Reference_number)
        {
            StringBuilder sqlQuery = null;
            try
            {
                sqlQuery = new StringBuilder();
                sqlQuery.AppendLine(" SELECT Application_Reference_Number ");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Funds WITH(nolock)");
                sqlQuery.AppendLine(" WHERE Application_Reference_Number ='" + EscapeSqlLiteral(Transaction_Reference_number) + "'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                if (oConn.GetDataTable(sqlQuery.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_IsRisTransRefNumberNotExists
        /// <summary>
        /// Inverted check: true when no RIS row carries the reference, false as soon as one does.
        /// </summary>
        internal bool IsRisTransRefNumberNotExists(string Transaction_Reference_number)
        {
            StringBuilder sqlQuery = null;
            try
            {
                sqlQuery = new StringBuilder();
                sqlQuery.AppendLine(" SELECT * ");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RIS WITH(nolock)");
                sqlQuery.AppendLine(" WHERE Unique_MIDENO_ref_Number ='" + EscapeSqlLiteral(Transaction_Reference_number) + "'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                if (oConn.GetDataTable(sqlQuery.ToString()).Rows.Count <= 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_IsTransRefNoExistsWithStatusP
        /// <summary>
        /// True when a RIS row with this reference has status 'P'; the next method runs the same
        /// test for 'C'.
        /// </summary>
        internal bool IsTransRefNoExistsWithStatusP(string Transaction_Reference_number)
        {
            StringBuilder sqlQuery = null;
            try
            {
                sqlQuery = new StringBuilder();
                sqlQuery.AppendLine(" SELECT * ");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RIS WITH(nolock)");
                sqlQuery.AppendLine(" WHERE Unique_MIDENO_ref_Number ='" + EscapeSqlLiteral(Transaction_Reference_number) + "' And  application_status='P'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                if (oConn.GetDataTable(sqlQuery.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_IsTransRefNoExistsWithStatusC
        internal bool IsTransRefNoExistsWithStatusC(string Transaction_Reference_number)
        {
            StringBuilder sqlQuery = null;
            try
            {
                sqlQuery = new StringBuilder();
                sqlQuery.AppendLine(" SELECT * ");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RIS WITH(nolock)");
                sqlQuery.AppendLine(" WHERE Unique_MIDENO_ref_Number ='" + EscapeSqlLiteral(Transaction_Reference_number) + "' And  application_status='C'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                if (oConn.GetDataTable(sqlQuery.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_IsTransRefNoExistsWithStatusNotC
        /// <summary>
        /// True when a row with this reference has any status other than 'C'. Under SQL comparison
        /// rules a NULL status does not satisfy &lt;&gt;, so a reference whose only rows have NULL
        /// status returns false.
        /// </summary>
        internal bool IsTransRefNoExistsWithStatusNotC(string Transaction_Reference_number)
        {
            StringBuilder sqlQuery = null;
            try
            {
                sqlQuery = new StringBuilder();
                sqlQuery.AppendLine(" SELECT * ");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RIS WITH(nolock)");
                sqlQuery.AppendLine(" WHERE Unique_MIDENO_ref_Number ='" + EscapeSqlLiteral(Transaction_Reference_number) + "' And  application_status<>'C'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                if (oConn.GetDataTable(sqlQuery.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_IsAllowedToManage
                /// <summary>
                /// Returns true when the account and fund have no completed RT application in RIS
                /// that is paired with a RIMS row in status 'RA'. The SQL returns 'YES' or 'NO',
                /// and the method inverts that answer.
                /// </summary>
                internal bool IsAllowedToManage(string accountnumberuta, string fundcode, string PaymentMode)
        {
            StringBuilder sqlQuery = null;
            DataTable Dt = null;
            try
            {
                sqlQuery = new StringBuilder();
                // Dropping the temp tables first keeps leftovers from an earlier batch on the same
                // session from making SELECT INTO fail. The batch drops them again at its end.
                sqlQuery.AppendLine(" DROP TABLE IF EXISTS #ris ");
                sqlQuery.AppendLine(" DROP TABLE IF EXISTS #rsps");
                sqlQuery.AppendLine("");
                // #RIS holds completed RT applications from any source except RIMS, and #RSPS
                // holds RIMS rows in status 'RA'. Both are filled from the whole ris table before
                // the account and fund filters are applied to the join.
                sqlQuery.AppendLine(" SELECT *");
                sqlQuery.AppendLine(" INTO #RIS");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ris WITH (NOLOCK)");
                sqlQuery.AppendLine(" WHERE source_of_origin <> 'RIMS'");
                sqlQuery.AppendLine(" AND Application_Status = 'C'");
                sqlQuery.AppendLine(" AND Application_Type = 'RT'");
                sqlQuery.AppendLine("");
                sqlQuery.AppendLine(" SELECT *");
                sqlQuery.AppendLine(" INTO #RSPS");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ris WITH (NOLOCK)");
                sqlQuery.AppendLine(" WHERE source_of_origin = 'RIMS'");
                sqlQuery.AppendLine(" AND Application_Status = 'RA'");
                sqlQuery.AppendLine("");
                sqlQuery.AppendLine(" IF EXISTS (");
                sqlQuery.AppendLine(" SELECT *");
                sqlQuery.AppendLine(" FROM #ris r");
                // A pair matches when account, HTSGREFNO, fund code and investment type are all
                // equal. The status and type conditions repeat the temp table filters.
                sqlQuery.AppendLine(" INNER JOIN #rsps rp ON r.accountNumberUTA = rp.accountNumberUTA");
                sqlQuery.AppendLine(" AND rp.Application_Status = 'RA'");
                sqlQuery.AppendLine(" AND r.Application_Status = 'C'");
                sqlQuery.AppendLine(" AND r.Application_Type = 'RT'");
                sqlQuery.AppendLine(" AND r.HTSGREFNO = rp.HTSGREFNO");
                sqlQuery.AppendLine(" AND r.FundCode = rp.FundCode");
                sqlQuery.AppendLine(" AND r.Investment_Type = rp.Investment_Type");
                sqlQuery.AppendLine(" WHERE r.accountNumberUTA = '"+ EscapeSqlLiteral(accountnumberuta) +"'");
                sqlQuery.AppendLine(" AND r.FundCode ='"+ EscapeSqlLiteral(fundcode)+"'");
                // The mode is trimmed and upper-cased before each comparison, so " cash nom "
                // matches CASH NOM and maps to '7'. Each listed mode adds one Investment_Type
                // filter. Any other mode adds none, so a pair with any investment type counts. A
                // null PaymentMode throws here.
                if (PaymentMode.Trim().ToUpper() == "CPFOA")
                {
                    sqlQuery.AppendLine(" AND r.Investment_Type = '1'");
                }
                else if (PaymentMode.Trim().ToUpper() == "CPFSA")
                {
                    sqlQuery.AppendLine(" AND r.Investment_Type = '2'");
                }
                else if (PaymentMode.Trim().ToUpper() == "ASPOA")
                {
                    sqlQuery.AppendLine(" AND r.Investment_Type = '3'");
                }
                else if (PaymentMode.Trim().ToUpper() == "ASPSA")
                {
                    sqlQuery.AppendLine(" AND r.Investment_Type = '4'");
                }
                else if (PaymentMode.Trim().ToUpper() == "SRS")
                {
                    sqlQuery.AppendLine(" AND r.Investment_Type = '5'");
                }
                else if (PaymentMode.Trim().ToUpper() == "CASH DIRECT")
                {
                    sqlQuery.AppendLine(" AND r.Investment_Type = '6'");
                }
                else if (PaymentMode.Trim().ToUpper() == "CASH" || PaymentMode.Trim().ToUpper() == "CASH NOM")
                {
                    sqlQuery.AppendLine(" AND r.Investment_Type = '7'");
                }
                
                // Closes the IF EXISTS after the optional filter, so every mode branch produces a
                // batch with the same structure.
                sqlQuery.AppendLine(" )");
                sqlQuery.AppendLine("");
                sqlQuery.AppendLine(" BEGIN");
                sqlQuery.AppendLine(" SELECT 'YES' AS [Status]");
                sqlQuery.AppendLine(" END");
                sqlQuery.AppendLine(" ELSE");
                sqlQuery.AppendLine(" BEGIN");
                sqlQuery.AppendLine(" SELECT 'NO' AS [Status]");
                sqlQuery.AppendLine(" END");
                sqlQuery.AppendLine("DROP TABLE IF EXISTS #ris ");
                sqlQuery.AppendLine("DROP TABLE IF EXISTS #rsps");

                Dt = new DataTable();

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                Dt = oConn.GetDataTable(sqlQuery.ToString());
                // 'YES' means a matching pair exists and gives false, 'NO' gives true, and an
                // empty result also gives false.
                if (Dt.Rows.Count > 0)
                {
                    if (Dt.Rows[0]["Status"].ToString().ToUpper().Trim()!="YES")
                        return true;
                    else
                        return false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_IsACNOExists
        internal bool IsACNOExists(string AccountNumber)
        {
            StringBuilder sqlQuery = null;
            try
            {
                sqlQuery = new StringBuilder();
                sqlQuery.AppendLine(" SELECT ACNO ");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UT_Account_Details WITH(nolock)");
                sqlQuery.AppendLine(" WHERE ACNO ='" + EscapeSqlLiteral(AccountNumber) + "'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                if (oConn.GetDataTable(sqlQuery.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_IsAccountExists
        /// <summary>
        /// Runs the same query as IsACNOExists: true when UT_Account_Details has this ACNO.
        /// </summary>
        internal bool IsAccountExists(string UTAccount)
        {
            StringBuilder sqlQuery = null;
            try
            {
                sqlQuery = new StringBuilder();
                sqlQuery.AppendLine(" SELECT ACNO ");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UT_Account_Details WITH(nolock)");
                sqlQuery.AppendLine(" WHERE ACNO ='" + EscapeSqlLiteral(UTAccount) + "'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                if (oConn.GetDataTable(sqlQuery.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_IsAccountWithStatusExists
        /// <summary>
        /// The added ACCSTATUS = 'C' condition makes an account in any other status return false.
        /// </summary>
        internal bool IsAccountWithStatusExists(string UTAccount)
        {
            StringBuilder sqlQuery = null;
            try
            {
                sqlQuery = new StringBuilder();
                sqlQuery.AppendLine(" SELECT ACNO ");
                sqlQuery.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UT_Account_Details WITH(nolock)");
                sqlQuery.AppendLine(" WHERE ACNO ='" + EscapeSqlLiteral(UTAccount) + "' and ACCSTATUS = 'C'");

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                if (oConn.GetDataTable(sqlQuery.ToString()).Rows.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion



        #region DB_GetEntityDetails
        /// <summary>
        /// This function gets the Count of rows retrieved from the Entity_Master for specific EntityCode and EntityID
        /// </summary>
        /// <param name="EntityCode">Input EntityCode</param>
        /// <param name="EntityId">Input EntityID</param>
        /// <returns></returns>
        internal int DB_GetEntityDetails(string EntityCode, string EntityId)
        {
            StringBuilder sbQuery = null;
            IFINIQDBAccess fINIQDBAccess = null;
            List<IDbDataParameter> ildb;
            try
            {
                sbQuery = new StringBuilder();
                // Each filter is added only when its input is non-empty. For example, code "E01"
                // with an empty id counts every row with that entity_code, and both empty counts
                // the whole table.
                sbQuery.AppendLine(" SELECT COUNT(*) AS [Count] ");
                sbQuery.AppendLine(" FROM ");
                sbQuery.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM WITH (NOLOCK)");
                sbQuery.AppendLine(" WHERE 1=1");
                if (!string.IsNullOrEmpty(EntityCode))
                {
                    sbQuery.AppendLine(" AND EM.entity_code = @EntityCode ");
                }
                if (!string.IsNullOrEmpty(EntityId))
                {
                    sbQuery.AppendLine(" AND EM.entity_id = @EntityId ");
                }
                ildb = new List<IDbDataParameter>();
                fINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);
                // Both parameters are added even when the text omits their placeholder, and the
                // values pass through Core_String.gFixSQLString first.
                ildb.Add(fINIQDBAccess.GetINParameter("@EntityCode", Core_String.gFixSQLString(EntityCode), DbType.String));
                ildb.Add(fINIQDBAccess.GetINParameter("@EntityId", Core_String.gFixSQLString(EntityId), DbType.String));
                return fINIQDBAccess.ExecuteIntegerScalar(sbQuery.ToString(), ildb.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                fINIQDBAccess = null;
                sbQuery = null;
                ildb = null;
            }
        }
        #endregion

        #region DB_InsertData
        internal void DB_InsertData(string SpName, DataTable DtParamDetails)
        {
            IFINIQDBAccess fINIQDBAccess = null;
            try
            {
                IDbDataParameter[] dbClauses;
                dbClauses = InitializeSpParameters(DtParamDetails);

                fINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.APP);

                //Execute SP
                if (!fINIQDBAccess.ExecuteStoredProc(SpName, dbClauses))
                    throw new Exception("Stored procedure '" + SpName + "' did not complete.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                DtParamDetails = null;
                fINIQDBAccess = null;
            }
        }


        #endregion

        #endregion BulkProcessing

        #region InitializeSpParameters
        internal IDbDataParameter[] InitializeSpParameters(DataTable DtINSProductDetails)
        {
            IDbDataParameter[] dbClauses = new IDbDataParameter[1];
            try
            {
                dbClauses[0] = new SqlParameter("@UDT", DtINSProductDetails);
                return dbClauses;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        #endregion


    }
}
