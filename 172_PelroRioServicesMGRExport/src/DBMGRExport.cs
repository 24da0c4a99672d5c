/*
 * Reads migration and export data from the common database and runs the flag updates, deletes and
 * stored procedures that go with it. Results come back as DataTables, strings or the accessor's
 * bool success result. Each method gets an accessor from PELRORIO_DB_FACTORY into the shared
 * objDBAcc field, builds SQL in strSQL or a local builder, binds values as named IN parameters,
 * and clears the fields in a finally block. The two Common_Data readers instead reuse a held
 * accessor and leave it set. Table names are qualified with PELRORIO_DBN's CommonDBName. The
 * accessor and builder are instance fields, so calls on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using PelroRio.NDLib.Core.Com;

using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.MGRExport
{
    class DBMGRExport
    {
        /// <summary>
        /// Used only in the catch blocks of the two Common_Data readers, to log the base exception
        /// and the stack trace before the error is wrapped.
        /// </summary>
        private Logger oLogger = null;
        /// <summary>
        /// Accessor for the current call. Most methods assign a fresh one and null it in finally.
        /// DB_ReadOrgCode_ProductOneTime and DB_BOProcessing_CommonData create one only when this
        /// is null and never clear it, so after them the field still holds their accessor until
        /// another method replaces it.
        /// </summary>
        private IFINIQDBAccess objDBAcc = null;
        /// <summary>
        /// Builder for the current statement. Every method that uses it first assigns a new
        /// builder, so no SQL text carries over from an earlier call.
        /// </summary>
        private StringBuilder strSQL = null;

        #region "Constructor"

        /// <summary>
        /// Stores the logger as given, with no check; it is read only on the Common_Data error
        /// paths.
        /// </summary>
        public DBMGRExport(Logger oLogger1)
        {
            this.oLogger = oLogger1;
        }

        #endregion

        #region "Get Data"

        internal DataTable GetData()
        {
            DataTable dtData = new DataTable();
            try
            {
                // A new accessor is taken on every call, and the finally block drops it whether
                // the query returns or throws.
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                // Reads all columns of VW_Migration. WITH(NOLOCK) reads without shared locks, so
                // rows from uncommitted transactions can appear in the result.
                strSQL.AppendLine("Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..VW_Migration WIth(NOLOCK)");



                return objDBAcc.GetDataTable(strSQL.ToString());
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
            }
        }

        internal DataTable GetDataFromView()
        {
            DataTable dtData = new DataTable();
            try
            {
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                // Same pattern as GetData but over VW_EQC_Migration; because of *, the column set
                // is whatever the view defines.
                strSQL.AppendLine("Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..VW_EQC_Migration WIth(NOLOCK)");

                return objDBAcc.GetDataTable(strSQL.ToString());
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
            }
        }

        #endregion

        #region "Others"
        /// <summary>
        /// Resolves template, event and product names for one combination of codes. It joins
        /// TELVODEX_template_master to TELVODEX_Template_Document_Map on the template id, then
        /// joins the map's event and product ids to TELVODEX_Event_Master and Product_Class. All
        /// three codes must match, so an unknown code yields an empty table rather than an error.
        /// </summary>
        internal DataTable GetTemplate_Event_ProductName(string I_Template_Code, string I_Event_Code, string I_Product_Code)
        {
            IDbDataParameter[] oDbParam = null;
            try
            {
                this.strSQL = new StringBuilder();
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The three parameter names must match the @ placeholders in the WHERE clause
                // built below, or the query fails at execution.
                oDbParam = new IDbDataParameter[3];
                oDbParam[0] = objDBAcc.GetINParameter("@I_Template_Code", I_Template_Code, DbType.String);
                oDbParam[1] = objDBAcc.GetINParameter("@I_Event_Code", I_Event_Code, DbType.String);
                oDbParam[2] = objDBAcc.GetINParameter("@I_Product_Code", I_Product_Code, DbType.String);

                strSQL.AppendLine("SELECT UCP_Reference_template,TELVODEX_Template_Name ,TELVODEX_Event_Name,Product_Name   from " +
                    PELRORIO_DBN.Instance().CommonDBName);
                // Each map row ties one template to one event and one product through its FTDP_
                // ids, so each result row is one mapped combination.
                strSQL.AppendLine("..TELVODEX_template_master WITH(NOLOCK)  join " + PELRORIO_DBN.Instance().CommonDBName +
                    " ..TELVODEX_Template_Document_Map WITH (NOLOCK) ON TELVODEX_Template_Id = FTDP_Template_ID ");
                strSQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Event_Master EM WITH (NOLOCK) ON em.TELVODEX_Event_Id = FTDP_Event_ID ");
                strSQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + " ..Product_Class PC WITH(NOLOCK) on pc.Product_Id = FTDP_Product_ID ");
                strSQL.AppendLine(" where TELVODEX_Template_Code =@I_Template_Code AND TELVODEX_Event_Code=@I_Event_Code AND Product_Code=@I_Product_Code ");

                return objDBAcc.GetDataTable(strSQL.ToString(), oDbParam);
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
                this.strSQL = null;
                oDbParam = null;
            }
        }

        /// <summary>
        /// Marks one RULE_OUTPUT_HISTORY row as interfaced by setting RH_Interface_Field1 to 'Y'
        /// and recording the user and the time. Returns the accessor's ExecuteSQL result.
        /// </summary>
        internal bool DB_UpdateFlagROH(string RH_ID, string UserID)
        {
            IDbDataParameter[] oDbParam = null;

            try
            {
                this.strSQL = new StringBuilder();
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oDbParam = new IDbDataParameter[3];
                oDbParam[0] = objDBAcc.GetINParameter("@RH_ID", RH_ID, DbType.String);
                oDbParam[1] = objDBAcc.GetINParameter("@UserID", UserID, DbType.String);
                strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_OUTPUT_HISTORY WITH(ROWLOCK) ");
                // GETDATE runs on the database server, so RH_Interface_At uses the server clock,
                // not the clock of the host running this service.
                strSQL.AppendLine("SET RH_Interface_Field1 = 'Y', RH_Interface_By = @UserID, RH_Interface_At = GETDATE() ");
                strSQL.AppendLine("WHERE RH_ID = @RH_ID ");

                return objDBAcc.ExecuteSQL(strSQL.ToString(), oDbParam);
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
                this.strSQL = null;
                oDbParam = null;
            }
        }

        /// <summary>
        /// Sets Prematured_YN_Flag to 'Y' on every Note_Deals row of the given note master, so one
        /// call can update several deals.
        /// </summary>
        internal bool DB_UpdateFlagForTemplateSecurities(string noteMasterId)
        {
            IDbDataParameter[] oDbParam = null;

            try
            {
                this.strSQL = new StringBuilder();
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oDbParam = new IDbDataParameter[3];
                oDbParam[0] = objDBAcc.GetINParameter("@noteMasterId", noteMasterId, DbType.String);
                strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals WITH(ROWLOCK) ");
                strSQL.AppendLine("SET Prematured_YN_Flag = 'Y'");
                strSQL.AppendLine("WHERE Note_Master_Id = @noteMasterId ");

                return objDBAcc.ExecuteSQL(strSQL.ToString(), oDbParam);
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
                this.strSQL = null;
                oDbParam = null;
            }
        }

        /// <summary>
        /// Reads Data_Type and Data_Value from Common_Data for one fixed Data_Type. That value is
        /// written into the SQL text, so no parameters are bound.
        /// </summary>
        internal DataTable DB_ReadOrgCode_ProductOneTime()
        { 
            StringBuilder builder=new StringBuilder();
            DataTable oData = null;

            try
            {
                // Creates an accessor only when none is held, so one left by an earlier
                // Common_Data read is reused. With no finally block, the field keeps the accessor
                // after return.
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                builder.Append("SELECT Data_Type ,Data_Value");
                builder.AppendLine(" From");
                builder.Append(" " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD WITH (NOLOCK)");
                builder.AppendLine("Where  ");
                builder.AppendLine("CD.Data_Type = 'Bulk_Payment_Injection_Upload'");

                oData = objDBAcc.GetDataTable(builder.ToString());
                return oData;
            }
            catch (Exception excp)
            {
                // On failure the accessor's transaction is rolled back, and the base exception and
                // stack are logged. The error is then rethrown wrapped in
                // PelroRioServiceException, so callers see the service exception type rather than
                // the raw one.
                objDBAcc.RollBackTransaction(true);
                oLogger.LogDebugMessage("DB_ReadOrgCode_ProductOneTime Error : " + excp.GetBaseException().ToString());
                oLogger.LogDebugMessage("DB_ReadOrgCode_ProductOneTime Stack : " + excp.StackTrace);
                throw new PelroRioServiceException(excp);
            }
        }

        /// <summary>
        /// Returns the Common_Data rows whose Data_Type equals template_code, together with their
        /// Misc1 to Misc3 columns.
        /// </summary>
        internal DataTable DB_BOProcessing_CommonData(string template_code)
        {
            StringBuilder builder = new StringBuilder();
            DataTable oData = null;

            try
            {
                if (objDBAcc == null)
                {
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] objParam = new IDbDataParameter[1];

                objParam[0] = objDBAcc.GetINParameter("@template_code", template_code, DbType.String);

                builder.Append("SELECT Data_Type , Data_Value, Misc1, Misc2, Misc3 ");
                builder.AppendLine("From ");
                builder.Append(" " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD WITH (NOLOCK) ");
                builder.AppendLine("Where ");
                builder.AppendLine("CD.Data_Type = @template_code ");
                // Sorting by COMMONDATA_ID fixes the row order, so callers that read rows by
                // position see the same sequence on every call.
                builder.AppendLine("ORDER BY COMMONDATA_ID ASC "); 
                

                oData = objDBAcc.GetDataTable(builder.ToString(), objParam);
                return oData;
            }
            catch (Exception excp)
            {
                objDBAcc.RollBackTransaction(true);
                oLogger.LogDebugMessage("DB_BOProcessing_CommonData Error : " + excp.GetBaseException().ToString());
                oLogger.LogDebugMessage("DB_BOProcessing_CommonData Stack : " + excp.StackTrace);
                throw new PelroRioServiceException(excp);
            }
        }
        #endregion "Others"

        /// <summary>
        /// Gets a transaction code from the scalar function UCP_Get_Transaction_Code_Mig. Quantity
        /// is bound as a string, so any numeric conversion happens inside the database.
        /// </summary>
        internal string DB_GetTransactionCode(string PaymentType, string Quantity)
        {
            IDbDataParameter[] oDbParam = null;
            try
            {
                this.strSQL = new StringBuilder();
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oDbParam = new IDbDataParameter[3];
                oDbParam[0] = objDBAcc.GetINParameter("@PaymentType", PaymentType, DbType.String);
                oDbParam[1] = objDBAcc.GetINParameter("@Quantity", Quantity, DbType.String);

                strSQL.AppendLine("SELECT [dbo].[UCP_Get_Transaction_Code_Mig] (@PaymentType, @Quantity) ");

                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oDbParam, "");
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
                this.strSQL = null;
                oDbParam = null;
            }
        }

        /// <summary>
        /// Returns all columns of VW_FI_Migration, read WITH(NOLOCK) like the other view readers.
        /// </summary>
        internal DataTable GetDataForTemplateSecurities()
        {
            DataTable dtData = new DataTable();
            try
            {
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                strSQL.AppendLine("Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..VW_FI_Migration WIth(NOLOCK)");

                return objDBAcc.GetDataTable(strSQL.ToString());
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
            }
        }

       /// <summary>
       /// Returns Template_Id from Template_Master as a string through ExecuteStringScalar. The row
       /// is chosen by the literal Template_Code 'Bonds' in the SQL text.
       /// </summary>
       internal string DB_GetTemplateId(string I_Template_Code)
       {
           IDbDataParameter[] oDbParam = null;
           try
           {
               this.strSQL = new StringBuilder();
               this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
               oDbParam = new IDbDataParameter[1];
               oDbParam[0] = objDBAcc.GetINParameter("@I_Template_Code", I_Template_Code,DbType.String);

               strSQL.AppendLine("SELECT Template_Id from " + PELRORIO_DBN.Instance().CommonDBName);
               strSQL.AppendLine("..Template_Master WITH(NOLOCK) where Template_Code = 'Bonds'");               

               return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oDbParam, "");
           }
           catch (Exception excp)
           {
               throw excp;
           }
           finally
           {
               this.objDBAcc = null;
               this.strSQL = null;
               oDbParam = null;
           }
       }
       
        private IDbDataParameter[] GetInListParameters(string prefix, string ids, out string inList)
        {
            // A null string still yields one parameter, holding null, so the IN list is never
            // empty. An empty string splits into one empty item.
            string[] parts = ids == null ? new string[] { null } : ids.Split(',');
            IDbDataParameter[] oParams = new IDbDataParameter[parts.Length];
            StringBuilder names = new StringBuilder();
            for (int i = 0; i < parts.Length; i++)
            {
                string name = prefix + i;
                oParams[i] = objDBAcc.GetINParameter(name, parts[i] == null ? null : parts[i].Trim().Trim('\''), DbType.String);
                names.Append(i > 0 ? ", " : "").Append(name);
            }
            inList = names.ToString();
            return oParams;
        }

        /// <summary>
        /// Flags the Note_Deals rows listed in Note_Deal_Ids: Misc12 for CASH_ADJUSTMENT, Misc13
        /// for SHARE_ADJUSTMENT. ToUpper makes the match case-insensitive, so "cash_adjustment"
        /// takes the Misc12 branch. A null template name throws at ToUpper before any SQL runs.
        /// </summary>
        internal bool DB_UpdateFlagBonds(string Note_Deal_Ids, string I_UCPTemplateName)
        {
            IDbDataParameter[] oDbParam = null;

            try
            {
                this.strSQL = new StringBuilder();
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string inList;
                // The accessor must already be assigned here, because the helper calls
                // GetINParameter on it.
                oDbParam = GetInListParameters("@Note_Deal_Ids", Note_Deal_Ids, out inList);
                strSQL.AppendLine("UPDATE ND WITH(ROWLOCK) ");
                if(I_UCPTemplateName.ToUpper() == "CASH_ADJUSTMENT")
                {
                    strSQL.AppendLine("SET ND.Misc12 = 'Y' ");
                }
                else if (I_UCPTemplateName.ToUpper() == "SHARE_ADJUSTMENT")
                {
                    strSQL.AppendLine("SET ND.Misc13 = 'Y' ");
                }

                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND  ");
                // inList holds only generated placeholder names such as "@Note_Deal_Ids0,
                // @Note_Deal_Ids1", so the ids never enter the SQL text.
                strSQL.AppendLine("WHERE ND.Note_Deal_Id IN (" + inList + ")");

                return objDBAcc.ExecuteSQL(strSQL.ToString(), oDbParam);
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
                this.strSQL = null;
                oDbParam = null;
            }
        }

        internal bool DB_DeleteNoteMasterIds(string Note_Master_Ids)
        {
            try
            {
                this.strSQL = new StringBuilder();
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string inList;
                IDbDataParameter[] oDbParam = GetInListParameters("@Note_Master_Ids", Note_Master_Ids, out inList);

                strSQL.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MASTER ");
                strSQL.AppendLine("WHERE Note_Master_Id in (" + inList + ") ");

                return objDBAcc.ExecuteSQL(strSQL.ToString(), oDbParam);
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
                this.strSQL = null;
            }
        }

        /// <summary>
        /// Sets a flag on the Note_Master row whose Note_Master_Id equals the given value:
        /// Callable_YN for CASH_ADJUSTMENT, IR_Callable_YN for SHARE_ADJUSTMENT. The IN clause
        /// holds a single parameter, so a comma-separated string is compared as one whole value,
        /// unlike the expanded list in DB_UpdateFlagBonds.
        /// </summary>
        internal bool DB_UpdateFlagFunds(string Note_Deal_Id, string I_UCPTemplateName)
        {
            IDbDataParameter[] oDbParam = null;

            try
            {
                this.strSQL = new StringBuilder();
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oDbParam = new IDbDataParameter[1];
                oDbParam[0] = objDBAcc.GetINParameter("@Note_Deal_Id", Note_Deal_Id, DbType.String);
                strSQL.AppendLine("UPDATE NM WITH(ROWLOCK) ");
                if (I_UCPTemplateName.ToUpper() == "CASH_ADJUSTMENT")
                {
                    strSQL.AppendLine("SET NM.Callable_YN = 'Y' ");
                }
                else if (I_UCPTemplateName.ToUpper() == "SHARE_ADJUSTMENT")
                {
                    // IR_Callable_YN = 'Y' is the condition DB_UpdateFlagFundsForSwitch requires
                    // before it sets NORM_PAIR on the same row.
                    strSQL.AppendLine("SET NM.IR_Callable_YN = 'Y' ");
                }

                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM  ");
                strSQL.AppendLine("WHERE NM.Note_Master_Id IN (@Note_Deal_Id)");

                return objDBAcc.ExecuteSQL(strSQL.ToString(), oDbParam);
                
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
                this.strSQL = null;
                oDbParam = null;
            }
        }

        /// <summary>
        /// Tags every Note_Deals row of the given note master with misc19 = 'MIGRATION'.
        /// </summary>
        internal bool DB_UpdateFlagNoteDeals(string Note_Master_Id)
        {
            IDbDataParameter[] oDbParam = null;

            try
            {
                this.strSQL = new StringBuilder();
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oDbParam = new IDbDataParameter[1];
                oDbParam[0] = objDBAcc.GetINParameter("@Note_Master_Id", Note_Master_Id, DbType.String);
                strSQL.AppendLine("UPDATE ND WITH(ROWLOCK) ");
                strSQL.AppendLine("SET ND.misc19 = 'MIGRATION' ");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND ");
                strSQL.AppendLine("WHERE ND.Note_Master_Id = @Note_Master_Id");
                return objDBAcc.ExecuteSQL(strSQL.ToString(), oDbParam);
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
                this.strSQL = null;
                oDbParam = null;
            }
        }

        /// <summary>
        /// Runs usp_Insert_Daily_AUM with no parameters and returns the accessor's ExecuteSP result
        /// unchanged.
        /// </summary>
        internal bool DB_AUMComputation()
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (objDBAcc.ExecuteSP("usp_Insert_Daily_AUM")) return true;
                else return false;
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
            }
        }

        /// <summary>
        /// Runs TrailerFeeComputation for the current application date and the given login, and
        /// returns ExecuteStoredProc's result.
        /// </summary>
        internal bool DB_TrailerFeeComputation(string LoginID)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oDbParam = new IDbDataParameter[2];
                // The date from Core_Date.PelroRioCurrentDate is converted with ToString and bound
                // as a string, so the procedure receives whatever text format that conversion
                // produces.
                oDbParam[0] = objDBAcc.GetINParameter("@RecordDate", Core_Date.PelroRioCurrentDate().ToString(), DbType.String);
                oDbParam[1] = objDBAcc.GetINParameter("@LoginID", LoginID, DbType.String);

                if (objDBAcc.ExecuteStoredProc("TrailerFeeComputation", oDbParam)) return true;
                else return false;
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
            }
        }

        /// <summary>
        /// Sets NORM_PAIR to 'Y' on the NOTE_MASTER row with the given id, but only when its
        /// IR_Callable_YN is already 'Y'. Otherwise the update matches no row.
        /// </summary>
        internal bool DB_UpdateFlagFundsForSwitch(string Note_Deal_Id)
        {
            IDbDataParameter[] oDbParam = null;

            try
            {
                this.strSQL = new StringBuilder();
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                oDbParam = new IDbDataParameter[1];
                oDbParam[0] = objDBAcc.GetINParameter("@Note_Deal_Id", Note_Deal_Id, DbType.String);
                strSQL.AppendLine("UPDATE NM WITH(ROWLOCK) ");
                strSQL.AppendLine("SET NM.NORM_PAIR = 'Y' ");

                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MASTER NM  ");
                strSQL.AppendLine("WHERE NOTE_MASTER_ID = @Note_Deal_Id AND IR_Callable_YN = 'Y'");

                return objDBAcc.ExecuteSQL(strSQL.ToString(), oDbParam);

            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
                this.strSQL = null;
                oDbParam = null;
            }
        }

        /// <summary>
        /// Returns all columns of VW_Migration_SW_OUT, read WITH(NOLOCK), for the switch processing
        /// that DB_UpdateFlagFundsForSwitch flags.
        /// </summary>
        internal DataTable DB_GetDataForSwitch()
        {
            DataTable dtData = new DataTable();
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                strSQL.AppendLine("Select * from " + PELRORIO_DBN.Instance().CommonDBName + "..VW_Migration_SW_OUT WIth(NOLOCK)");

                return objDBAcc.GetDataTable(strSQL.ToString());
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                this.objDBAcc = null;
            }
        }

        internal DataTable DB_Get_CustomerDetailsPortfolio(string sFacilityType, string sCustomerId)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oParams = new List<IDbDataParameter>();
                oParams.Add(objDBAcc.GetINParameter("@CustomerID", sCustomerId, DbType.String));
                oParams.Add(objDBAcc.GetINParameter("@Portfolio_Name", sFacilityType, DbType.String)); 

                return objDBAcc.GetDataTableFromStProc("USP_Fill_CustomerHolding_Portfolio_By_Portfolio_Mode", oParams.ToArray());
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Runs USP_AutoPledgeSecurities with the same four parameters in every mode; the mode,
        /// compared in upper case, decides how. SELECT returns the procedure's table. UPDATE
        /// returns an empty table when ExecuteStoredProc reports success and null otherwise. Any
        /// other mode returns null without calling the procedure. Example: "update" matches UPDATE.
        /// </summary>
        internal DataTable DB_AutoPledgeSecurities(string sTransactionCode, string sMode, string CEHDFH_IDs, string sUserId)
        {
            try
            {
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oParams = new List<IDbDataParameter>();
                oParams.Add(objDBAcc.GetINParameter("@Transaction_Code", sTransactionCode, DbType.String));
                oParams.Add(objDBAcc.GetINParameter("@Mode", sMode, DbType.String));
                oParams.Add(objDBAcc.GetINParameter("@CEHDFH_IDs", CEHDFH_IDs, DbType.String));
                oParams.Add(objDBAcc.GetINParameter("@sUserId", sUserId, DbType.String));

                // A null sMode throws at ToUpper after the parameters are built; the catch
                // rethrows it.
                if (sMode.ToUpper() == "SELECT")
                {
                    return objDBAcc.GetDataTableFromStProc("USP_AutoPledgeSecurities", oParams.ToArray());
                }
                else if (sMode.ToUpper() == "UPDATE")
                {
                    if (objDBAcc.ExecuteStoredProc("USP_AutoPledgeSecurities", oParams.ToArray()))
                    {
                        return new DataTable();
                    }
                }
                return null;
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Returns the definition text of a named database object of the given type, obtained from
        /// the scalar function GetObjectDefinition.
        /// </summary>
        internal String GetDetailScript(string ObjectName, string ObjectType)
        {
            try
            {
                this.strSQL = new StringBuilder();
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> oParams = new List<IDbDataParameter>();
                oParams.Add(objDBAcc.GetINParameter("@ObjectName", ObjectName, DbType.String));
                oParams.Add(objDBAcc.GetINParameter("@ObjectType", ObjectType, DbType.String)); 

                strSQL.AppendLine("SELECT [dbo].[GetObjectDefinition] (@ObjectName, @ObjectType)");
               
                return objDBAcc.ExecuteStringScalar(strSQL.ToString(), oParams.ToArray(), "");
               
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Runs USP_Generate_Script_MPG for one BPLM code and joins its nine output scripts, each
        /// between banner lines, into one text. Returns an empty string when the procedure reports
        /// failure.
        /// </summary>
        internal String GetMPGDataScript(string sBPLMCode)
        {
            try
            {
                this.strSQL = new StringBuilder();
                StringBuilder strLoggData = new StringBuilder();
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> oParams = new List<IDbDataParameter>();
                oParams.Add(objDBAcc.GetINParameter("@BPLM_CODE", sBPLMCode, DbType.String));
                // Output sizes are Int32.MaxValue so the returned script text is not cut short by
                // a smaller declared length.
                oParams.Add(objDBAcc.GetOUTParameter("@deleteSQL", 2147483647, DbType.String));
                oParams.Add(objDBAcc.GetOUTParameter("@ParentSQL", 2147483647, DbType.String));
                oParams.Add(objDBAcc.GetOUTParameter("@WorkflowSQL", 2147483647, DbType.String));
                oParams.Add(objDBAcc.GetOUTParameter("@ButtonSQL", 2147483647, DbType.String));
                oParams.Add(objDBAcc.GetOUTParameter("@ButtonUserMappingSQL", 2147483647, DbType.String));
                oParams.Add(objDBAcc.GetOUTParameter("@CodeUserMappingSQL", 2147483647, DbType.String));
                oParams.Add(objDBAcc.GetOUTParameter("@FilterMetadataSQL", 2147483647, DbType.String));
                oParams.Add(objDBAcc.GetOUTParameter("@MetadataSQL", 2147483647, DbType.String));
                oParams.Add(objDBAcc.GetOUTParameter("@ZoomSQL", 2147483647, DbType.String));
              
                // The outputs are read back by list index. Indexes 1 to 9 must follow the order in
                // which the OUT parameters are added above, and adding one in between would shift
                // every section.
                if(objDBAcc.ExecuteStoredProc("USP_Generate_Script_MPG", oParams.ToArray()))
                {
                    strLoggData.AppendLine("----------------DELETE SQL--------------");
                    // An output the procedure leaves NULL comes back as DBNull, whose ToString is
                    // empty, so that section is blank between its banners.
                    strLoggData.AppendLine(oParams[1].Value.ToString());
                    strLoggData.AppendLine("----------------------------------------");
                    strLoggData.AppendLine(" ");

                    strLoggData.AppendLine("----------------PARENT LEVEL SQL--------------");
                    strLoggData.AppendLine(oParams[2].Value.ToString());
                    strLoggData.AppendLine("----------------------------------------");
                    strLoggData.AppendLine(" ");

                    strLoggData.AppendLine("----------------WORKFLOW CODE MASTER SQL--------------");
                    strLoggData.AppendLine(oParams[3].Value.ToString());
                    strLoggData.AppendLine("----------------------------------------");
                    strLoggData.AppendLine(" ");

                    strLoggData.AppendLine("----------------BUTTON SQL--------------");
                    strLoggData.AppendLine(oParams[4].Value.ToString());
                    strLoggData.AppendLine("----------------------------------------");
                    strLoggData.AppendLine(" ");

                    strLoggData.AppendLine("----------------BUTTON USER GROUP MAPPING SQL--------------");
                    strLoggData.AppendLine(oParams[5].Value.ToString());
                    strLoggData.AppendLine("----------------------------------------");
                    strLoggData.AppendLine(" ");

                    strLoggData.AppendLine("----------------CODE USER GROUP MAPPING SQL--------------");
                    strLoggData.AppendLine(oParams[6].Value.ToString());
                    strLoggData.AppendLine("----------------------------------------");
                    strLoggData.AppendLine(" ");

                    strLoggData.AppendLine("----------------FILTER METADATA SQL--------------");
                    strLoggData.AppendLine(oParams[7].Value.ToString());
                    strLoggData.AppendLine("----------------------------------------");
                    strLoggData.AppendLine(" ");


                    strLoggData.AppendLine("----------------METADATA SQL--------------");
                    strLoggData.AppendLine(oParams[8].Value.ToString());
                    strLoggData.AppendLine("----------------------------------------");
                    strLoggData.AppendLine(" ");

                    strLoggData.AppendLine("----------------ZOOM MASTER SQL--------------");
                    strLoggData.AppendLine(oParams[9].Value.ToString());
                    strLoggData.AppendLine("----------------------------------------");
                    strLoggData.AppendLine(" ");
                }

                return strLoggData.ToString();
                
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        internal DataTable DB_MigrationData_CD(string UserID)
        {
            try
            {
                DataTable dt = new DataTable();
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oParams = new List<IDbDataParameter>();   
                oParams.Add(objDBAcc.GetINParameter("@login", UserID, DbType.String));  
                // Returns the table produced by USP_RIS_CD_Migration, called with the user id as
                // @login.
                return objDBAcc.GetDataTableFromStProc("USP_RIS_CD_Migration", oParams.ToArray());                
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        internal bool DB_SetFlagProcessData_CD(string Note_master_ID, string UserID)
        {
            try
            {
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oParams = new List<IDbDataParameter>();
                oParams.Add(objDBAcc.GetINParameter("@Note_master_Id", Note_master_ID, DbType.String));
                oParams.Add(objDBAcc.GetINParameter("@login", UserID, DbType.String));
                // Calls USP_Update_processData_CD for one note master id and login, and returns
                // ExecuteStoredProc's result as given.
                return objDBAcc.ExecuteStoredProc("USP_Update_processData_CD", oParams.ToArray());
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        internal DataTable DB_MigrationData_TBills(string UserID)
        {
            try
            {
                DataTable dt = new DataTable();
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oParams = new List<IDbDataParameter>();
                oParams.Add(objDBAcc.GetINParameter("@login", UserID, DbType.String));
                // Returns the table produced by USP_RIS_TBills_Migration, called with the user id
                // as @login.
                return objDBAcc.GetDataTableFromStProc("USP_RIS_TBills_Migration", oParams.ToArray());
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }

        internal bool DB_SetFlagProcessData_TBills(string Note_Deal_ID, string UserID)
        {
            try
            {
                this.objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> oParams = new List<IDbDataParameter>();
                oParams.Add(objDBAcc.GetINParameter("@Note_Deal_ID", Note_Deal_ID, DbType.String));
                oParams.Add(objDBAcc.GetINParameter("@login", UserID, DbType.String));
                // Calls USP_Update_processData_TBills for one note deal id and login. This TBills
                // step is keyed by note deal id, whereas the CD step is keyed by note master id.
                return objDBAcc.ExecuteStoredProc("USP_Update_processData_TBills", oParams.ToArray());
            }
            catch (Exception excp)
            {
                throw excp;
            }
            finally
            {
                strSQL = null;
                objDBAcc = null;
            }
        }
    }
}
