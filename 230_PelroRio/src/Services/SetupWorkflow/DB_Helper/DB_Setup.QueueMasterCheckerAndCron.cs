/*
 * Handles the maker-checker records for queues and the cron schedule rows in the common database.
 * It writes queue change requests into QueueMaster_Checker, sets verify, reject or delete flags on
 * them, reads them back, and writes verified values into QueueMaster. It also reads, inserts,
 * updates and deletes CronScheduler rows, and runs stored procedures for scheduled processing.
 * Further methods return object-type and document-event lookups and delete queue-document-event
 * mappings. Most methods share the class's oConn accessor and its SQL or strSQl builder: they
 * create the accessor only if it is null and set the fields to null in finally. getCronSchedule,
 * GetCronMetaData and ProcessData instead use their own accessor, which they obtain from the
 * factory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.Services.AutoProcess.DataContract;
using System.ServiceModel;
using System.Data.SqlClient;
using System.ServiceModel.Channels;

namespace PelroRio.Services.SetupWorkflow.DB_Helper
{
    partial class DB_Setup
    {
        /// <summary>
        /// Builds an INSERT into QueueMaster_Checker for a queue change request and runs it with
        /// the parameters collected for it. The action "Delete" adds QM_DeletedYN='Y' and QM_Action
        /// 'Delete'; any other action writes 'Update'. Login goes to QM_Requested_By, and the two
        /// colour codes go to QM_Int and QM_Text. Unlike the other methods, any exception rolls
        /// back the transaction and returns false instead of being rethrown.
        /// </summary>
        internal bool DB_Insert_Queue_Checker(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, long QueueColourCode, long QueueForeColourCode, string Login, string action)
        {
            DataTable dt = new DataTable();
            bool returnValue = false;
            // Collects the SqlParameter objects that AddQueueParameter creates. Their names are
            // placed in the VALUES list, so the list and the SQL text must come from the same
            // pass.
            List<IDbDataParameter> queueParams = new List<IDbDataParameter>();

            try
            {
                IDbDataParameter[] m_oPara = new IDbDataParameter[8];

                // Casting the endpoint property from OperationContext.Current requires a running
                // WCF operation, so this method is only usable inside a service call.
                RemoteEndpointMessageProperty endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                for (int iRow = 0; iRow <= I_FillStruAddQueue.Length - 1; iRow++)
                {
                    // The builder and the parameter list are recreated on each pass, so parameter
                    // numbering restarts at @QP0 for each row.
                    SQL = new StringBuilder();
                    queueParams = new List<IDbDataParameter>();
                    // The order of this column list must match the order of the VALUES list below,
                    // one value per column.
                    SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster_Checker ").Append(DB_Com_Methods.WRLC()).Append("(");
                    SQL.AppendLine(" QM_workflow_Type_ID, ");
                    SQL.AppendLine(" QM_Code,QM_Name,Scheme_Alias_Code,Qm_Product_id,QM_ProcessQuery,Qm_GL_Account_No,Qm_success_queue,qm_fail_queue ");
                    SQL.AppendLine(" ,qm_pendingYN,Qm_AutoProcessYN,QM_Queue_Status,QM_Permission");
                    SQL.AppendLine("  ,QM_Next_Button_Caption,QM_Back_Button_Caption  ");
                    SQL.AppendLine("  ,QM_Back_Query,QM_Back_Success_Queue,QM_Back_Fail_Queue  ");
                    SQL.AppendLine("  ,QM_Process_Button_Enabled_YN,QM_Back_Button_Enabled_YN  ");
                    SQL.AppendLine("  ,QM_SPDataBase_Name ");
                    SQL.AppendLine(" ,QM_Select_Multiple_Tokens ");
                    SQL.AppendLine(" ,QM_Accept_Document_Changes ");
                    SQL.AppendLine(" ,QM_Auto_Docgen_YN, QM_Default_Queue_Type, QM_Priority,QM_DisplayOnDashboard,QM_Exceptional_Queue_Type ");                    
                    SQL.AppendLine(",   QM_Id");
                    SQL.AppendLine(" ,  QM_VerifiedYN");
                    // The extra column appears only for "Delete". The matching 'Y' value is added
                    // under the same condition, so the column and value counts stay equal.
                    if (action.Equals("Delete"))
                    {
                        SQL.AppendLine(" ,  QM_DeletedYN");
                    }

                    SQL.AppendLine(" ,  QM_Verified_By");
                    SQL.AppendLine(" ,  QM_Rejected_By");
                    SQL.AppendLine(" ,  QM_Deleted_By");
                    SQL.AppendLine(" ,  QM_Action");
                    SQL.AppendLine(" ,  QM_Requested_By");
                    SQL.AppendLine(" ,  QM_Int");
                    SQL.AppendLine(" ,  QM_Text");

                    SQL.AppendLine(" ) Values");
                    SQL.AppendLine(" (");

                    // The workflow type ID is an int, written as a quoted literal.
                    SQL.AppendLine(" '" + intWFTypeID.ToString() + "'");
                    // Each AddQueueParameter call adds a parameter and returns its name, for
                    // example @QP0 for the first call on a row, @QP1 for the next.
                    SQL.AppendLine(" ," + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].strQCode));
                    SQL.AppendLine(", '" + Core_String.gFixSQLString(I_FillStruAddQueue[iRow].strQName) + "'");

                    // Scheme_Alias_Code and Qm_Product_id are always inserted as NULL here.
                    SQL.AppendLine(", NULL");
                    SQL.AppendLine(", NULL");

                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].strProcessQuery));
                    SQL.AppendLine(", '" + Core_String.gFixSQLString(I_FillStruAddQueue[iRow].strQName) + "'");
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].strSuccessQueue));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].strFailQueue));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].strPendingYN));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].strActiveProcessYN));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].strQueueStatus));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].strPermission));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].strNextButtonCaption));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].strBackButtonCaption));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].strBackSPName));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].strBackSuccessQ));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].strBackFailQ));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].ProcessButtonEnable));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].BackButtonEnable));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].SPDataBaseName));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].QM_Select_Multiple_Tokens));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].QM_Accept_Document_Changes));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].QM_Auto_Docgen_YN));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].QM_Default_Queue_Type));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].QM_Priority));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].QM_DisplayOnDashboard));
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].QM_Exceptional_Queue_Type));

                    // The existing queue ID goes into QM_Id, which ties the checker row to the
                    // QueueMaster row it describes.
                    SQL.AppendLine(", " + AddQueueParameter(queueParams, I_FillStruAddQueue[iRow].strQId));
                    // A new request always starts unverified.
                    SQL.AppendLine(",  'N' ");
                    if (action.Equals("Delete"))
                    {
                        SQL.AppendLine(",  'Y' ");
                    }

                    // QM_Verified_By, QM_Rejected_By and QM_Deleted_By start as empty strings.
                    // DB_UPDATE_QueueMaster_Checker_Data fills them later.
                    SQL.AppendLine(" ,''");
                    SQL.AppendLine(" ,''");
                    SQL.AppendLine(" ,''");
                    // QM_Action is set to 'Delete' only for that exact, case-sensitive action
                    // string. Every other value is stored as 'Update'.
                    if (action.Equals("Delete"))
                    {
                        SQL.AppendLine(", 'Delete' ");
                    }
                    else {
                        SQL.AppendLine(", 'Update' ");
                    }
                    SQL.AppendLine(" ,'" + Core_String.gFixSQLString(Login) + "'");
                    // The colour codes are longs and are written as bare numbers into QM_Int and
                    // QM_Text.
                    SQL.AppendLine(" ," + QueueColourCode.ToString() + "");
                    SQL.AppendLine(" ," + QueueForeColourCode.ToString() + "");

                    SQL.AppendLine(" )");
                }

                // The statement is run once, after the loop, with the parameters collected in
                // queueParams.
                if (oConn.ExecuteSQL(SQL.ToString(), queueParams.ToArray()))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = false;
                }

                return returnValue;
            }
            catch (Exception)
            {
                // Any failure, including an exception thrown by ExecuteSQL, rolls back the
                // transaction and is reported as false. The caller does not see the exception.
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        private static string AddQueueParameter(List<IDbDataParameter> queueParams, object value)
        {
            string paramName = "@QP" + queueParams.Count.ToString();
            queueParams.Add(new SqlParameter(paramName, Convert.ToString(value)));
            return paramName;
        }

        /// <summary>
        /// For each pass, calls DB_Insert_Queue with the whole input array, workflow type and
        /// login. When that call returns true, it sets QM_Int and QM_Text on the QueueMaster row
        /// whose QM_ID is the first input's strQId. It returns the result of the last pass, which
        /// is false for an empty array.
        /// </summary>
        internal bool DB_UPDATE_VerifyQueueMaster(AddQueueInput[] I_FillStruAddQueue, int intWFTypeID, long QueueColourCode, long QueueForeColourCode, string Login)
        {
            IDbDataParameter[] m_oPara = new IDbDataParameter[8];
            RemoteEndpointMessageProperty endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            bool returnValue = false;
            try
            {
                // With an empty array, the loop never runs and returnValue stays false.
                for (int iRow = 0; iRow <= I_FillStruAddQueue.Length - 1; iRow++)
                {

                    // Zero is passed for the two integer arguments of DB_Insert_Queue.
                    returnValue = DB_Insert_Queue(I_FillStruAddQueue, 0, 0, intWFTypeID, Login);

                    if (returnValue == true)
                    {
                        SQL = new StringBuilder();
                        // The colour codes are written as numeric literals, and the queue ID is
                        // passed as the @QM_ID parameter.
                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster").Append(DB_Com_Methods.WRLC());
                        SQL.AppendLine(" SET ");
                        SQL.AppendLine(" QM_Int = " + QueueColourCode.ToString() + "");
                        SQL.AppendLine(", QM_Text = " + QueueForeColourCode.ToString() + "");
                        SQL.AppendLine(" Where QM_ID = @QM_ID");

                        IDbDataParameter[] param = new IDbDataParameter[1];
                        param[0] = new SqlParameter("@QM_ID", (object)I_FillStruAddQueue[0].strQId);

                        // The accessor is checked here, after DB_Insert_Queue has run, so the
                        // update gets an accessor even if that call left the shared field null.
                        if (oConn == null)
                        {
                            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                        }
                        if (oConn.ExecuteSQL(SQL.ToString(), param))
                        {
                            returnValue = true;
                        }
                        else
                        {
                            returnValue = false;
                        }

                    }



                }

                return returnValue;

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Updates one QueueMaster_Checker row, chosen by checkerId, according to flagName.
        /// "Verify" and "Reject" set that flag with a server time and the login. "Delete" sets the
        /// deleted flag and also marks the row verified. "InsertVerify" only writes Queuecode into
        /// QM_Code. The comparisons are exact and case-sensitive. A flagName that matches none of
        /// them produces an UPDATE with no SET clause.
        /// </summary>
        internal bool DB_UPDATE_QueueMaster_Checker_Data(string flagName, int checkerId, string Queuecode, string Login)
        {
            IDbDataParameter[] m_oPara = new IDbDataParameter[8];
            RemoteEndpointMessageProperty endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                SQL = new StringBuilder();
                RemoteEndpointMessageProperty rmtEndPropRequest = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }


                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster_Checker").Append(DB_Com_Methods.WRLC());
                // The checks are separate if statements, not else-if. Only one string can equal
                // flagName, so at most one SET clause is added.
                if (flagName.Equals("Verify"))
                {
                    SQL.AppendLine(" SET QM_VerifiedYN='Y' ");
                    SQL.AppendLine("     ,QM_Verified_At=Getdate() ");
                    SQL.AppendLine("     ,QM_Verified_By= '" + Core_String.gFixSQLString(Login) + "'");
                }
                if (flagName.Equals("Reject"))
                {
                    SQL.AppendLine(" SET QM_RejectedYN='Y'");
                    SQL.AppendLine("     ,QM_Rejected_At=Getdate() ");
                    SQL.AppendLine("     ,QM_Rejected_By= '" + Core_String.gFixSQLString(Login) + "'");
                }
                // A delete request is also marked as verified in the same statement.
                if (flagName.Equals("Delete"))
                {
                    SQL.AppendLine(" SET QM_DeletedYN='Y'");
                    SQL.AppendLine("     ,QM_Deleted_At=Getdate() ");
                    SQL.AppendLine("     ,QM_Deleted_By= '" + Core_String.gFixSQLString(Login) + "'");
                    SQL.AppendLine(" , QM_VerifiedYN='Y' ");
                }
                // Queuecode is used only for this flag. The other flags write the login instead.
                if (flagName.Equals("InsertVerify"))
                {
                    SQL.AppendLine(" SET QM_Code='" + Core_String.gFixSQLString(Queuecode) + "'");
                }
                // checkerId is an int and is written as an unquoted number.
                SQL.AppendLine(" WHERE  QM_Checker_ID  = " + checkerId.ToString() + "");

                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Reads one QueueMaster_Checker row by checkerId, with the same column aliases that
        /// DB_Fill_ExistingQueue uses. It returns null when the ID matches no row.
        /// </summary>
        internal DataTable Get_QueueMasterChecker_Data(int checkerId, string Login)
        {

            DataTable dtgetqueuemasterchecker = null;
            RemoteEndpointMessageProperty endpointProperty = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];
            try
            {
                SQL = new StringBuilder();
                RemoteEndpointMessageProperty rmtEndPropRequest = (RemoteEndpointMessageProperty)OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name];

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.AppendLine(" SELECT QM.QM_Id, QM.QM_Code , QM.QM_Name , ");
                SQL.AppendLine(" QM_ProcessQuery, Qm_GL_Account_No,Qm_success_queue,qm_fail_queue,qm_pendingYN,Qm_AutoProcessYN,QM_Queue_Status,");
                SQL.AppendLine(" QM_Success_Link_Label,QM_Failure_Link_Label");
                SQL.AppendLine(",QM_Permission, QM_Updated_By,QM_Updated_At");
                SQL.AppendLine(",QM_Screen_Caption,QM_Read_Only_YN,QM_Workflow_Type_ID");
                SQL.AppendLine(",QM_Next_Button_Caption,QM_BACK_Button_Caption ");
                SQL.AppendLine(",QM_Back_Query,QM_Back_Success_Queue,QM_Back_Fail_Queue ");
                SQL.AppendLine(",QM_Process_Button_Enabled_YN, QM_Back_Button_Enabled_YN ");
                SQL.AppendLine(" ,QM_SPDataBase_Name ");
                SQL.AppendLine(" ,QM_Select_Multiple_Tokens, QM_Accept_Document_Changes, QM_Auto_Docgen_YN,QM_Priority, QM_Default_Queue_Type, QM_TimeOut_Min as [Time_Min], QM_Int as Queue_Colour,QM_Text as Queue_Forecolor,QM_DisplayOnDashboard,QM_Exceptional_Queue_Type ");
                // The checker table is read directly. Unlike DB_Fill_ExistingQueue, there is no
                // join to Workflow_Type_Master, so WTM_Code is not returned.
                SQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster_Checker QM").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine(" WHERE  QM_Checker_ID  = " + checkerId.ToString() + "");

                dtgetqueuemasterchecker = oConn.GetDataTable(SQL.ToString());

                if (dtgetqueuemasterchecker.Rows.Count > 0)
                {
                    return dtgetqueuemasterchecker;
                }
                return null;

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns all CronScheduler rows of a workflow, sorted by CS_ID, using an accessor from
        /// the factory rather than the shared oConn field. The trimmed WorkflowID is passed as a
        /// parameter. Any exception is rethrown as a plain Exception that carries only the original
        /// message.
        /// </summary>
        public DataTable getCronSchedule(string WorkflowID)
        {
            StringBuilder strSql = new StringBuilder();

            try
            {
                DataTable dyDummy = new DataTable("Dummy");

                IDbDataParameter[] param = new IDbDataParameter[1];
                // Trimming takes place inside the try block, so a null WorkflowID raises an
                // exception that the catch below rethrows as a plain Exception.
                param[0] = new SqlParameter("@WorkflowID", WorkflowID.Trim());

                strSql.Append(
                                 "SELECT [CS_ID], [CS_Target_STP_code], [CS_Workflow_ID], [CS_FromQueueID], [CS_StartTime]" +
                                 " ,[CS_RepeatTime], [CS_EndTime], [CS_FloodGateEffect_YN], [CS_PostEOD_YN], [CS_Weekend_YN]" +
                                 ",[CS_LocalHoliday_YN], [CS_ToQueueID], [CS_UpUntill], [CS_DealLevelUpdateProc], [CS_Created_By], [CS_Created_At],[CS_Updated_By], [CS_Updated_At], [CS_SPName], [CS_ExceptionID]" +
                                 "FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CronScheduler  " + DB_Com_Methods.WNLC() + "WHERE CS_Workflow_ID = @WorkflowID");
                strSql.Append(" Order by CS_ID ASC");

                // The accessor is fetched inline and not stored, so this method neither reads nor
                // clears the shared oConn field.
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strSql.ToString(), param);
            }
            catch (Exception oExpection)
            {
                throw new Exception(oExpection.Message);
            }
            finally
            {
            }
        }
        internal bool CheckDatainCron(string CronID)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                IDbDataParameter[] param = new IDbDataParameter[1];
                param[0] = new SqlParameter("@ID", CronID);

                SQL.Append("Select CS_ID From ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..CronScheduler ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where CS_ID = @ID");

                if (oConn.GetDataTable(SQL.ToString(), param).Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Writes one schedule row built from CronData[0]: Mode "U" updates the row with the
        /// matching CS_ID, and any other mode inserts a new row. Elements after index 0 are not
        /// used. Bad date strings and other errors before execution are rethrown. A failure in
        /// ExecuteSQL returns false.
        /// </summary>
        internal bool InsertCronEntry(CronSchedulerDetail[] CronData, string Mode)
        {
            StringBuilder strSql;
            try
            {
                strSql = new StringBuilder();

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // All 18 parameters are built for both modes. The insert does not reference
                // @CS_ID, and the update does not reference @CS_Created_By.
                IDbDataParameter[] param = new IDbDataParameter[18];
                param[0] = new SqlParameter("@CS_Target_STP_code", CronData[0].CS_Target_STP_code);
                param[1] = new SqlParameter("@CS_Workflow_ID", CronData[0].CS_Workflow_ID);
                param[2] = new SqlParameter("@CS_FromQueueID", CronData[0].CS_FromQueueID);
                // DateTime.Parse runs on the four time strings, and a string it cannot parse
                // throws FormatException. That exception reaches the outer catch and is rethrown,
                // not turned into false.
                param[3] = new SqlParameter("@CS_StartTime", DateTime.Parse((CronData[0].CS_StartTime)));
                param[4] = new SqlParameter("@CS_RepeatTime", DateTime.Parse(CronData[0].CS_RepeatTime));
                param[5] = new SqlParameter("@CS_EndTime", DateTime.Parse(CronData[0].CS_EndTime));
                param[6] = new SqlParameter("@CS_FloodGateEffect_YN", CronData[0].CS_FloodGateEffect_YN);
                param[7] = new SqlParameter("@CS_PostEOD_YN", CronData[0].CS_PostEOD_YN);
                param[8] = new SqlParameter("@CS_Weekend_YN", CronData[0].CS_Weekend_YN);
                param[9] = new SqlParameter("@CS_LocalHoliday_YN", CronData[0].CS_LocalHoliday_YN);
                param[10] = new SqlParameter("@CS_ToQueueID", CronData[0].CS_ToQueueID);
                param[11] = new SqlParameter("@CS_UpUntill", DateTime.Parse(CronData[0].CS_UpUntill));
                param[12] = new SqlParameter("@CS_Created_By", CronData[0].CS_Created_By);
                param[13] = new SqlParameter("@CS_Updated_By", CronData[0].CS_Updated_By);
                param[14] = new SqlParameter("@CS_SPName", CronData[0].CS_SPName);
                param[15] = new SqlParameter("@CS_ExceptionID", CronData[0].CS_ExceptionID);
                param[16] = new SqlParameter("@CS_ID", CronData[0].CS_ID);
                param[17] = new SqlParameter("@CS_DealLevelUpdateProc", CronData[0].CS_DealLevelUpdateProc);

                // Only the exact string "U" selects an update. Any other value, including null,
                // inserts a new row.
                if (Mode == "U") // Update
                {
                    strSql.Append("Update ");
                    strSql.Append(PELRORIO_DBN.Instance().CommonDBName + "..CronScheduler " + DB_Com_Methods.WRLC() + "");
                    strSql.Append(" SET [CS_Target_STP_code] = @CS_Target_STP_code ");
                    strSql.Append(" ,[CS_Workflow_ID] = @CS_Workflow_ID ");
                    strSql.Append(" ,[CS_FromQueueID] = @CS_FromQueueID ");
                    strSql.Append(" ,[CS_StartTime] = @CS_StartTime ");
                    strSql.Append(" ,[CS_RepeatTime] =	@CS_RepeatTime ");
                    strSql.Append(" ,[CS_EndTime] = @CS_EndTime ");
                    strSql.Append(" ,[CS_FloodGateEffect_YN] = @CS_FloodGateEffect_YN ");
                    strSql.Append(" ,[CS_PostEOD_YN] =	@CS_PostEOD_YN ");
                    strSql.Append(" ,[CS_Weekend_YN] =	@CS_Weekend_YN ");
                    strSql.Append(" ,[CS_LocalHoliday_YN] = @CS_LocalHoliday_YN ");
                    strSql.Append(" ,[CS_ToQueueID] =	@CS_ToQueueID ");
                    strSql.Append(" ,[CS_UpUntill] = @CS_UpUntill ");
                    strSql.Append(" ,[CS_Updated_By] = @CS_Updated_By ");
                    strSql.Append(" ,[CS_Updated_At] =	Getdate() ");
                    strSql.Append(" ,[CS_SPName] =	@CS_SPName ");
                    strSql.Append(" ,[CS_ExceptionID] = @CS_ExceptionID ");
                    strSql.Append(" ,[CS_DealLevelUpdateProc] = @CS_DealLevelUpdateProc ");
                    strSql.Append(" where CS_ID = @CS_ID ");
                }
                else
                {
                    // The server's Getdate() fills both the created and updated timestamps of a
                    // new row.
                    strSql.Append("Insert INTO ");
                    strSql.Append(PELRORIO_DBN.Instance().CommonDBName + "..CronScheduler " + DB_Com_Methods.WRLC() + "");
                    strSql.Append(" ([CS_Target_STP_code],[CS_Workflow_ID],[CS_FromQueueID],[CS_StartTime],[CS_RepeatTime],[CS_EndTime] ");
                    strSql.Append(" ,[CS_FloodGateEffect_YN],[CS_PostEOD_YN],[CS_Weekend_YN],[CS_LocalHoliday_YN],[CS_ToQueueID],[CS_UpUntill],[CS_DealLevelUpdateProc]");
                    strSql.Append(" ,[CS_Created_By],[CS_Created_At],[CS_Updated_By],[CS_Updated_At], [CS_SPName],[CS_ExceptionID])");
                    strSql.Append(" Values ( @CS_Target_STP_code, @CS_Workflow_ID, @CS_FromQueueID, @CS_StartTime, @CS_RepeatTime, @CS_EndTime");
                    strSql.Append(" ,@CS_FloodGateEffect_YN, @CS_PostEOD_YN, @CS_Weekend_YN, @CS_LocalHoliday_YN, @CS_ToQueueID, @CS_UpUntill, @CS_DealLevelUpdateProc ");
                    strSql.Append(" ,@CS_Created_By, Getdate(),@CS_Updated_By, Getdate(), @CS_SPName, @CS_ExceptionID");
                    strSql.Append(")");
                }

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Exceptions from the statement itself are caught here and turned into false. The
                // bool that ExecuteSQL returns is not checked.
                try
                {
                    oConn.ExecuteSQL(strSql.ToString(), param);
                }
                catch (Exception)
                {
                    return false;
                }
                // Reached when ExecuteSQL does not throw. An update that matches no CS_ID still
                // returns true.
                return true;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                strSql = null;

            }
        }
        /// <summary>
        /// Deletes the CronScheduler rows whose CS_ID is in a comma-separated list, with one
        /// parameter per ID. It returns the result of ExecuteSQL.
        /// </summary>
        internal bool DeleteCronEntry(string CronID)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // A null input becomes an empty string, which splits into one empty ID. For
                // example, "5, 9" splits into "5" and " 9", and each is trimmed when its parameter
                // is created.
                string[] cronIds = (CronID ?? string.Empty).Split(',');
                string[] paramNames = new string[cronIds.Length];
                IDbDataParameter[] param = new IDbDataParameter[cronIds.Length];
                for (int iId = 0; iId < cronIds.Length; iId++)
                {
                    paramNames[iId] = "@ID" + iId.ToString();
                    param[iId] = new SqlParameter(paramNames[iId], cronIds[iId].Trim());
                }

                SQL.Append("Delete From ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..CronScheduler ").Append(DB_Com_Methods.WRLC());
                // For "5, 9" the clause becomes CS_ID in (@ID0,@ID1), with @ID0='5' and @ID1='9'.
                SQL.AppendLine(" Where CS_ID in (" + string.Join(",", paramNames) + ")");
                return oConn.ExecuteSQL(SQL.ToString(), param);

            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;

            }
        }
        public DataTable GetCronMetaData(string loginID, string strBatchRunAt)
        {

            IDbDataParameter[] m_oPara = new IDbDataParameter[1];
            IFINIQDBAccess oConn = null;
            try
            {
                DataTable dyDummy = new DataTable("Dummy");

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The accessor builds the input parameter as a string-typed parameter.
                m_oPara[0] = oConn.GetINParameter("@login_id", loginID, DbType.String);

                dyDummy = oConn.GetDataTableFromStProc("USP_GetCronSchedularAutoProcessMetaData", m_oPara);

                if (dyDummy.Rows.Count > 0)
                {
                    return dyDummy;
                }

                return null;
            }
            catch (Exception oExpection)
            {
                throw oExpection;
            }

        }
        public void ProcessData(string CS_ID, string loginID, string SPName)
        {

            IDbDataParameter[] m_oPara = new IDbDataParameter[2];
            IFINIQDBAccess oConn = null;
            DataTable dyDummy = new DataTable("Dummy");
            object sLock = new object();

            try
            {

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                lock (sLock)
                {
                    m_oPara[0] = oConn.GetINParameter("@CS_ID", CS_ID, DbType.String);
                    m_oPara[1] = oConn.GetINParameter("@login_id", loginID, DbType.String);

                    // The procedure's result table is assigned to a local variable and then not
                    // used further.
                    dyDummy = oConn.GetDataTableFromStProc(SPName, m_oPara);
                }

                return;
            }
            catch (Exception oExpection)
            {
                throw oExpection;
            }
            finally
            {
                oConn = null;
            }

        }

        /// <summary>
        /// Returns the Common_Data rows of type WF_Object_Type, sorted by Data_Value. Errors reach
        /// the WCF client as a FaultException carrying the innermost exception's message.
        /// </summary>
        internal DataTable DB_Fill_WFObjectType()
        {
            try
            {
                strSQl = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Common_Data is not prefixed with a database name, so it is looked up in the
                // database that the accessor is connected to.
                strSQl.AppendLine(" SELECT Data_Type,Data_Value FROM Common_Data With(NOLOCK) ");
                strSQl.AppendLine(" WHERE Data_Type='WF_Object_Type' ");
                strSQl.AppendLine(" ORDER BY Data_Value ASC ");

                return oConn.GetDataTable(strSQl.ToString());
            }
            catch (Exception oException)
            {
                // GetBaseException gives the innermost exception, so the client sees the root
                // cause's message and not a wrapper's.
                throw new FaultException(oException.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }


        }

        // Gets the list of events from the Event_Master table for the UI.
        internal DataTable DB_Fill_DocEvent()
        {
            
            try
            {
              
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQl = new StringBuilder();
                // Event_Id is cast to int and renamed Doc_Event_ID, so consumers read an integer
                // column under that name.
                strSQl.AppendLine(" SELECT Event_Name,cast(Event_Id as Int) as Doc_Event_ID FROM Event_Master With(NOLOCK)  ");
                strSQl.AppendLine(" ORDER BY Event_Name ");                

                return oConn.GetDataTable(strSQl.ToString());
            }
            catch (Exception oException)
            {
                throw new FaultException(oException.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }


        }

        /// <summary>
        /// Returns the Common_Data rows of type WF_Document_Object_Type, sorted by Data_Value.
        /// Errors become a FaultException with the innermost exception's message, as in
        /// DB_Fill_WFObjectType.
        /// </summary>
        internal DataTable DB_Fill_DocObjectType()
        {
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQl = new StringBuilder();
                strSQl.AppendLine(" SELECT Data_Type,Data_Value FROM Common_Data With(NOLOCK) ");
                strSQl.AppendLine(" WHERE Data_Type='WF_Document_Object_Type' ");
                strSQl.AppendLine(" ORDER BY Data_Value ASC");
                return oConn.GetDataTable(strSQl.ToString());
            }
            catch (Exception oException)
            {
                throw new FaultException(oException.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }


        }

        /// <summary>
        /// Deletes the Queue_Document_Event_Mapping row whose QDE_ID equals DeleteID, then commits
        /// if ExecuteSQL reports success and rolls back if it does not. On an exception it rolls
        /// back and throws a FaultException carrying the innermost exception's message.
        /// </summary>
        internal bool DB_DeleteQEventMapping(int DeleteID)
        {
            try
            {
                strSQl = new StringBuilder();
                IDbDataParameter[] m_ptarrDatabind = new IDbDataParameter[1];
                // Unlike the other methods, this one always fetches a new accessor and replaces
                // whatever oConn held.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                m_ptarrDatabind[0] = oConn.GetINParameter("@DeleteID", DeleteID.ToString(), DbType.String);

                strSQl.AppendLine(" DELETE FROM ");
                strSQl.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Queue_Document_Event_Mapping with(ROWLOCK)");
                strSQl.AppendLine(" WHERE ");
                // @DeleteID is a single string parameter, so IN compares against one value and
                // matches one ID. The parameter is not split into a list.
                strSQl.AppendLine(" QDE_ID IN (@DeleteID)");

                // The transaction outcome follows ExecuteSQL's result: true commits the delete,
                // false rolls it back.
                if (oConn.ExecuteSQL(strSQl.ToString(), m_ptarrDatabind))
                {
                    oConn.CommitTransaction(OnErrorAction.Commit, true);
                    return (true);
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return (false);
                }

            }
            catch (Exception oException)
            {
                // The rollback runs before the FaultException is thrown, so a failed delete is not
                // left pending on the accessor.
                oConn.RollBackTransaction(true);
                throw new FaultException(oException.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                strSQl = null;
            }


        }




    }

}
