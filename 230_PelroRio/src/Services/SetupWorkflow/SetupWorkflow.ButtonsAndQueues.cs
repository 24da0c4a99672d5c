/*
 * Implements the workflow setup service operations: maker-checker verification and rejection for
 * access types and second access control, right-click labels, queue buttons, queue creation and
 * editing, queue user groups and Excel queue import. Every method hands its work to the shared
 * data layer in this.oDB and turns any exception into a FaultException carrying the innermost
 * exception's message. Methods that read lists turn the returned DataTable into contract objects
 * with ToList<T> and return null, not an empty array, when the table is null or has no rows. The
 * two checker variants read one stored row by checker id and pass it on as a one-element array to
 * the same verify call the maker path uses. Most methods also log entry and exit through MyLog,
 * with the exit written in a finally block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using PelroRio.DataContracts.Setup.Workflow;
using PelroRio.Services.SetupWorkflow.DB_Helper;
using PelroRio.Services.SetupWorkflow.Common;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.SetupWorkflow
{
    public partial class SetupWorkflow : ISetupWorkflow
    {
        /// <summary>
        /// Maker-side verification: the caller supplies the filled AccessType array, and it goes
        /// unchanged to DB_VerifyAccessTypeSetup together with the login. The result is whatever
        /// the data layer returns. The logger is built with the caller's login, so entry and exit
        /// are recorded under that user.
        /// </summary>
        bool ISetupWorkflow.VerifyAccessTypeSetup(AccessType[] I_FillStruQueue, string Login)
        {
            MyLog _Log = new MyLog(Login);
            _Log.writeMethodEntry();
            bool flag = false;
            try
            {
                flag = this.oDB.DB_VerifyAccessTypeSetup(I_FillStruQueue, Login);
                return flag;
            }
            catch (Exception ex)
            {
                // GetBaseException walks InnerException down to the innermost exception, so a
                // data-layer error wrapped several times still reaches the client with its
                // original text. Only the message travels; the exception type and stack trace are
                // dropped at the service boundary.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Runs on success and on the rethrow path alike, so every entry record gets a
                // matching exit record.
                _Log.writeMethodExit();
                _Log = null;
            }
        }

        /// <summary>
        /// Checker-side verification: instead of taking data from the caller, it loads the pending
        /// access type row for CheckerId and rebuilds a single AccessType from it. That one-element
        /// array then goes through the same DB_VerifyAccessTypeSetup call as the maker path.
        /// Logging runs under the fixed name "System" rather than userId.
        /// </summary>
        bool ISetupWorkflow.VerifyAccessTypeSetup_Checker(int CheckerId, string userId)
        {
            AccessType[] iFillStructure = null;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            DataTable dt = null;
            List<AccessType> queuedetails = new List<AccessType>();
            try
            {
                // Get Access Type details
                if (CheckerId > 0)
                {
                    dt = this.oDB.Get_AccessType_Data(CheckerId, userId);

                    // When the lookup gives a null or empty table, queuedetails stays empty. The
                    // verify call at the end then receives a zero-length array rather than being
                    // skipped.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        #region Queue Changes
                        iFillStructure = new AccessType[0];

                        AccessType obj = new AccessType();
                        // A DBNull cell's ToString() is the empty string, so a missing id is
                        // overwritten with "0" in the in-memory row. The DataTable converts the
                        // assigned value to the column's type before the cast below reads it;
                        // nothing is written back to the database.
                        if (dt.Rows[0]["AT_id"].ToString() == "")
                            dt.Rows[0]["AT_id"] = "0";
                        // This is an unboxing cast, so it succeeds only if the column's runtime
                        // type is exactly Int32. A bigint or decimal column would raise
                        // InvalidCastException, which the catch block reports as a fault.
                        obj.AT_ID = (int)dt.Rows[0]["AT_id"];
                        // AT_Checker_id is a string on the contract, so the numeric id is stored
                        // as text, for example 42 becomes "42".
                        obj.AT_Checker_id = CheckerId.ToString();
                        // These direct string casts throw InvalidCastException on DBNull. AT_Code,
                        // AT_LongName, AT_Verified_YN and AT_Action must therefore be non-null in
                        // the row. Only row 0 is read; any further rows the query returns are
                        // ignored.
                        obj.AT_Code = (string)dt.Rows[0]["AT_Code"];
                        obj.AT_LongName = (string)dt.Rows[0]["AT_LongName"];
                        obj.AT_Verified_YN = (string)dt.Rows[0]["AT_Verified_YN"];
                        obj.AT_Action = (string)dt.Rows[0]["AT_Action"];
                        queuedetails.Add(obj);
                    }
                    #endregion
                }
                else
                {
                    return false;
                }
                iFillStructure = queuedetails.ToArray();

                return this.oDB.DB_VerifyAccessTypeSetup(iFillStructure, userId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
        }


        /// <summary>
        /// Rejection is keyed only by the checker id, passed as a string, and the login. Both go
        /// straight to DB_RejectAccessTypeSetup, and its boolean is returned as is.
        /// </summary>
        bool ISetupWorkflow.RejectAccessTypeSetup(string CheckerID, string Login)
        {
            MyLog _Log = new MyLog(Login);
            _Log.writeMethodEntry();
            bool flag = false;
            try
            {
                flag = this.oDB.DB_RejectAccessTypeSetup(CheckerID, Login);
                return flag;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
        }

        /// <summary>
        /// Returns the requesters recorded for an access type checker entry.
        /// ToList&lt;RequestedBy&gt; maps the DataTable rows onto the contract type. A null table
        /// and a table with no rows both give null, so callers must check for null before
        /// iterating.
        /// </summary>
        RequestedBy[] ISetupWorkflow.GetAccessTypeSetupRequestedBy(string checkerid)
        {
            DataTable dt = null;
            RequestedBy[] oReqBy;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                dt = this.oDB.DB_GetAccessTypeSetupRequestedBy(checkerid);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        oReqBy = dt.ToList<RequestedBy>().ToArray();
                    else
                        oReqBy = null;
                }
                else
                    oReqBy = null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            // oReqBy is definitely assigned on every path that reaches here, because each branch
            // inside the try sets it and the catch always throws.
            return oReqBy;
        }

        /// <summary>
        /// Maker-side verification for second access control. The caller's FirstAccessControl
        /// array, the DeleteFlag and the login go unchanged to DB_VerifySecondAccessControl.
        /// </summary>
        bool ISetupWorkflow.VerifySecondAccessControl(FirstAccessControl[] I_FillStruAddQueue, bool DeleteFlag, string Login)
        {
            MyLog _Log = new MyLog(Login);
            _Log.writeMethodEntry();
            bool flag = false;
            try
            {
                flag = this.oDB.DB_VerifySecondAccessControl(I_FillStruAddQueue, DeleteFlag, Login);
                return flag;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
        }

        /// <summary>
        /// Checker-side counterpart of VerifySecondAccessControl. It rebuilds one
        /// FirstAccessControl from the stored row for CheckerID and sends it, with the caller's
        /// DeleteFlag, through the same data-layer verify method. A non-positive CheckerID returns
        /// false, and a missing row sends an empty array, as in the access type checker path.
        /// </summary>
        bool ISetupWorkflow.VerifySecondAccessControl_Checker(int CheckerID, bool DeleteFlag, string Login)
        {
            FirstAccessControl[] iFillStructure = null;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            DataTable dt = null;
            List<FirstAccessControl> queuedetails = new List<FirstAccessControl>();
            try
            {
                // Get Second Access control details
                if (CheckerID > 0)
                {
                    dt = this.oDB.Get_FirstAccessControl_Data(CheckerID, Login);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        #region Queue Changes
                        iFillStructure = new FirstAccessControl[0];

                        FirstAccessControl obj = new FirstAccessControl();
                        // As with AT_id, an empty id becomes "0" in the in-memory row. Here it is
                        // then read with ToString(), so the value passes on as the text "0"
                        // whatever the column type is.
                        if (dt.Rows[0]["FAC_ID"].ToString() == "")
                            dt.Rows[0]["FAC_ID"] = "0";
                        obj.FAC_ID = dt.Rows[0]["FAC_ID"].ToString();
                        obj.FAC_Checker_id = CheckerID;
                        // The contract property names differ from the column names. FAC_WTID is
                        // filled from FAC_WTM_id, and FAC_User_Group further down is filled from
                        // FAC_Login_Group. Keep these pairs in step if either side is renamed.
                        obj.FAC_WTID = dt.Rows[0]["FAC_WTM_id"].ToString(); 
                        obj.FAC_User_Group = (string)dt.Rows[0]["FAC_Login_Group"];
                        // FAC_Access_Type_ID and FAC_WTM_id go through ToString(), so DBNull
                        // becomes an empty string here instead of throwing. The string casts on
                        // FAC_Login_Group, FAC_Verified_YN and FAC_Action do throw on DBNull.
                        obj.FAC_Access_Type_ID = dt.Rows[0]["FAC_Access_Type_ID"].ToString();
                        obj.FAC_Verified_YN = (string)dt.Rows[0]["FAC_Verified_YN"];
                        obj.FAC_Action = (string)dt.Rows[0]["FAC_Action"];
                        queuedetails.Add(obj);
                    }
                    #endregion
                }
                else
                {
                    return false;
                }
                iFillStructure = queuedetails.ToArray();

                return this.oDB.DB_VerifySecondAccessControl(iFillStructure, DeleteFlag, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
        }


        /// <summary>
        /// Rejects a second access control change. Along with the checker id, it takes the FAC_ID
        /// of the record and the DeleteFlag, and passes all of them to the data layer with the
        /// login.
        /// </summary>
        bool ISetupWorkflow.RejectSecondAccessControl(string CheckerID, bool DeleteFlag, string FAC_ID, string Login)
        {
            MyLog _Log = new MyLog(Login);
            _Log.writeMethodEntry();
            bool flag = false;
            try
            {
                flag = this.oDB.DB_RejectSecondAccessControl(CheckerID, DeleteFlag, FAC_ID, Login);
                return flag;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
        }

        /// <summary>
        /// Same pattern as GetAccessTypeSetupRequestedBy, but it reads the second access control
        /// requesters. It returns null when no rows come back.
        /// </summary>
        RequestedBy[] ISetupWorkflow.GetSecondAccessControlRequestedBy(string checkerid)
        {
            DataTable dt = null;
            RequestedBy[] oReqBy;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                dt = this.oDB.DB_GetSecondAccessControlRequestedBy(checkerid);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        oReqBy = dt.ToList<RequestedBy>().ToArray();
                    else
                        oReqBy = null;
                }
                else
                    oReqBy = null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oReqBy;
        }

        /// <summary>
        /// Loads right-click label rows for a queue id and a label name, and maps them to
        /// RightClickLabel. A null table and an empty table both give null.
        /// </summary>
        RightClickLabel[] ISetupWorkflow.LoadRightClickLabelDetails(string QM_ID, string StrRCLName)
        {

            DataTable dt = null;
            RightClickLabel[] oReqBy;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                dt = this.oDB.GET_LoadRightClickLabelDetails(QM_ID, StrRCLName);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        oReqBy = dt.ToList<RightClickLabel>().ToArray();
                    else
                        oReqBy = null;
                }
                else
                    oReqBy = null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oReqBy;
        }

        /// <summary>
        /// The whole InsertRightClick array goes to DB_Insert_RightClickLabel in a single call. How
        /// the individual entries are applied, and whether they are applied together, is decided by
        /// the data layer.
        /// </summary>
        bool ISetupWorkflow.InsertRightClickLabel(InsertRightClick[] QueueInput)
        {
            bool oReqBy = false;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                oReqBy = this.oDB.DB_Insert_RightClickLabel(QueueInput);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oReqBy;
        }

        /// <summary>
        /// Asks the data layer whether the pairing of the two given ids already exists, using only
        /// I_QBID and I_RCAID. The logger is created with an empty name.
        /// </summary>
        bool ISetupWorkflow.CheckDuplicateQueueAction(string I_QBID, string I_RCAID, bool chkONGrp)
        {
            bool oFlag = false;
            MyLog _Log = new MyLog("");
            _Log.writeMethodEntry();
            try
            {
                oFlag = this.oDB.DB_Check_DuplicateQueueAction(I_QBID, I_RCAID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oFlag;
        }

        /// <summary>
        /// Unlike most methods here, this one writes no entry or exit log. It only forwards the
        /// delete and converts failures into faults.
        /// </summary>
        bool ISetupWorkflow.DeleteRightClickLabel(string _QAID)
        {
            try
            {
                return this.oDB.DB_DELETE_RightClickLabel(_QAID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Looks up products matching the given name text and maps the rows to ProductDetail. It
        /// returns null when nothing matches.
        /// </summary>
        ProductDetail[] ISetupWorkflow.FillProductName(string I_ProdNm)
        {
            DataTable dt = null;
            ProductDetail[] oReqBy;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                dt = this.oDB.DB_Fill_ProductName(I_ProdNm);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        oReqBy = dt.ToList<ProductDetail>().ToArray();
                    else
                        oReqBy = null;
                }
                else
                    oReqBy = null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oReqBy;
        }

        /// <summary>
        /// Deletes by the given QA id and returns the data layer's result. The log exit is written
        /// in finally, whether the delete succeeds or throws.
        /// </summary>
        bool ISetupWorkflow.DeleteRCA(string _QA_ID)
        {
            bool oReqBy = false;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                oReqBy = this.oDB.DB_DELETE_RCA(_QA_ID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oReqBy;
        }

        /// <summary>
        /// Returns from inside the try without a local result or any logging. A null or empty table
        /// gives null, and otherwise the rows map to Queue_Button_Detail.
        /// </summary>
        Queue_Button_Detail[] ISetupWorkflow.ButtonDetails(string QM_ID)
        {

            DataTable dt = null;
            try
            {
                dt = this.oDB.GET_ButtonDetails(QM_ID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<Queue_Button_Detail>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// One data-layer call both inserts and updates the button rows. Which of the two happens
        /// to each element is decided in DB_InsertUpdate_ButtonDetails.
        /// </summary>
        bool ISetupWorkflow.InsertUpdateButtonDetails(Queue_Button_Detail[] input)
        {
            try
            {
                return this.oDB.DB_InsertUpdate_ButtonDetails(input);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Checks whether the button id already exists for the given queue id. The meaning of true
        /// or false comes from DB_Check_DuplicateButton.
        /// </summary>
        bool ISetupWorkflow.CheckDuplicateButton(string I_QBID, string I_QBQMID)
        {
            try
            {
                return this.oDB.DB_Check_DuplicateButton(I_QBID, I_QBQMID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Deletes the button identified by _QBID, with no logging around the call.
        /// </summary>
        bool ISetupWorkflow.DeleteButtonDetails(string _QBID)
        {
            try
            {
                return this.oDB.DB_DELETE_ButtonDetails(_QBID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Button captions for a queue. flag_sqfq and the label name go to the query unchanged, and
        /// the rows map to ButtonDetail, or to null when there are none.
        /// </summary>
        ButtonDetail[] ISetupWorkflow.ButtonDetailsCaption(string QM_ID, bool flag_sqfq, string StrRCLName)
        {
            DataTable dt = null;
            ButtonDetail[] oReqBy;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                dt = this.oDB.GET_ButtonDetailsCaption(QM_ID, flag_sqfq, StrRCLName);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        oReqBy = dt.ToList<ButtonDetail>().ToArray();
                    else
                        oReqBy = null;
                }
                else
                    oReqBy = null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oReqBy;
        }

        /// <summary>
        /// Parameterless check that passes back the data layer's boolean directly. Only failures
        /// are wrapped.
        /// </summary>
        bool ISetupWorkflow.GET_Count()
        {
            try
            {
                return this.oDB.GET_Count();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Saves button master data with the same flag_sqfq switch used when reading captions, and
        /// records the login with the save.
        /// </summary>
        bool ISetupWorkflow.SaveButtonDetails(ButtonDetail[] SaveButtonMasterData, bool flag_sqfq, string Login)
        {
            try
            {
                return this.oDB.SaveButtonDetails(SaveButtonMasterData, flag_sqfq, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Deletes the queues described in the AddQueueInput array. The login goes to the data
        /// layer, while the log is written under "System".
        /// </summary>
        bool ISetupWorkflow.DeleteQueue(AddQueueInput[] I_FillStruAddQueue, string Login)
        {
            bool flag = false;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                flag = this.oDB.DB_DeleteQueue(I_FillStruAddQueue, Login);
                return flag;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
        }

        /// <summary>
        /// Searches existing queues by product code, product name, workflow type and queue name,
        /// all passed as strings. The result is null when nothing matches.
        /// </summary>
        QueueDetails[] ISetupWorkflow.FillExistingQueue(string intProdCode, string intProdName, string intWFTypeID, string I_QueueNm)
        {
            DataTable dt = null;
            QueueDetails[] oReqBy;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                dt = this.oDB.DB_Fill_ExistingQueue(intProdCode, intProdName, intWFTypeID, I_QueueNm);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        oReqBy = dt.ToList<QueueDetails>().ToArray();
                    else
                        oReqBy = null;
                }
                else
                    oReqBy = null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oReqBy;
        }

        /// <summary>
        /// Looks up schemes for an entity id and a scheme name, and maps the rows to SchemeDetail.
        /// </summary>
        SchemeDetail[] ISetupWorkflow.FillProductCode(long EntityID, string I_SchemeNM)
        {
            DataTable dt = null;
            SchemeDetail[] oReqBy;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                dt = this.oDB.DB_Fill_ProductCode(EntityID, I_SchemeNM);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        oReqBy = dt.ToList<SchemeDetail>().ToArray();
                    else
                        oReqBy = null;
                }
                else
                    oReqBy = null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oReqBy;
        }


        /// <summary>
        /// Resolves a product name and scheme name to a single string id from the data layer. The
        /// result may be null if that is what DB_Fill_ProductID_Scheme_ID returns.
        /// </summary>
        string ISetupWorkflow.FillProductIDSchemeID(string strProdName, string strSchemeName)
        {
            string I_Prod_ID = null;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                I_Prod_ID = this.oDB.DB_Fill_ProductID_Scheme_ID(strProdName, strSchemeName);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return I_Prod_ID;
        }

        /// <summary>
        /// Resolves a success queue identifier to its name. FillFailQueueName below does the same
        /// for fail queues, but without logging.
        /// </summary>
        string ISetupWorkflow.FillSuccessQueueName(string strSuccessQueue)
        {
            string strSucq_Nm = null;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                strSucq_Nm = this.oDB.DB_Fill_SuccessQueue_Name(strSuccessQueue);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return strSucq_Nm;
        }

        string ISetupWorkflow.FillFailQueueName(string strfailQueue)
        {
            try
            {
                return this.oDB.DB_Fill_FailQueueName(strfailQueue);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Reads GL account master rows for a numeric product code and entity. It returns null for
        /// no rows.
        /// </summary>
        GL_Account_MasterDetail[] ISetupWorkflow.FillGLAccountNo(int intProdCode, long EntityID)
        {
            DataTable dt = null;
            GL_Account_MasterDetail[] oReqBy;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                dt = this.oDB.DB_Fill_GLAccountNo(intProdCode, EntityID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        oReqBy = dt.ToList<GL_Account_MasterDetail>().ToArray();
                    else
                        oReqBy = null;
                }
                else
                    oReqBy = null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oReqBy;
        }

        /// <summary>
        /// Creates queues from the given array under a scheme, product and workflow type, all taken
        /// as ints here. The login is used both for logging and by the data layer.
        /// </summary>
        bool ISetupWorkflow.InsertQueue(AddQueueInput[] I_FillStruAddQueue, int strSchemeID, int intProdid, int intWFTypeID, string Login)
        {
            bool flag = false;
            MyLog _Log = new MyLog(Login);
            _Log.writeMethodEntry();
            try
            {
                flag = this.oDB.DB_Insert_Queue(I_FillStruAddQueue, strSchemeID, intProdid, intWFTypeID, Login);
                return flag;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
        }

        /// <summary>
        /// Queue designer search with six string filters, all forwarded positionally to
        /// DB_FillQueueDesigner. Their order must match that method's signature.
        /// </summary>
        QueueDetails[] ISetupWorkflow.FillQueueDesigner(string I_StrAliasCode, string I_StrProductcode, string I_StrWFType_Id, string I_QmSuccessQueue, string I_QmFailQueue, string i_BkQueueName)
        {
            DataTable dt = null;
            QueueDetails[] oReqBy;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                dt = this.oDB.DB_FillQueueDesigner(I_StrAliasCode, I_StrProductcode, I_StrWFType_Id, I_QmSuccessQueue, I_QmFailQueue, i_BkQueueName);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        oReqBy = dt.ToList<QueueDetails>().ToArray();
                    else
                        oReqBy = null;
                }
                else
                    oReqBy = null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oReqBy;
        }

        /// <summary>
        /// Creates a queue with a generated queue code. The workflow code for intWFTypeId is
        /// fetched first and is used with the queue name to generate candidate codes. Each
        /// candidate is checked against existing codes, and the first one not in use is saved with
        /// the queue.
        /// </summary>
        bool ISetupWorkflow.SaveQueueName(string I_StrQueueName, string I_StrAliasCode, string I_StrProductcode, int intWFTypeId, string Login)
        {
            bool oFlag = false;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            // A new SetupWorkflow_Common is created per call. Nothing from it is kept between
            // requests.
            SetupWorkflow_Common common = new SetupWorkflow_Common();
            string _QCode = string.Empty;
            string I_StrWF_CD = string.Empty;
            int retryCount = 0;
            try
            {
                I_StrWF_CD = this.oDB.GetWorkflowCode(intWFTypeId);
                // Try up to 10 times to get a queue code that is not in use yet
                do
                {
                    // The do-while runs at least once. After each duplicate, retryCount goes up by
                    // one. After the tenth duplicate, retryCount reaches 10, the loop ends, and
                    // the last generated code still goes to DB_SaveQueueName.
                    _QCode = common.GenerateUniqueCode(10, I_StrWF_CD, I_StrQueueName);
                    if (!this.oDB.DB_Check_Duplicate_QCode(_QCode))
                        break;
                    retryCount++;
                } while (retryCount < 10);
                // The save runs only after the loop, so _QCode is always a generated value here,
                // never string.Empty.
                oFlag = this.oDB.DB_SaveQueueName(I_StrQueueName, I_StrAliasCode, I_StrProductcode, intWFTypeId, Login, _QCode);
                return oFlag;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
        }

        /// <summary>
        /// User groups for a queue. The Export flag is forwarded to the query, which decides what
        /// rows come back for export. The rows map to QueueUserGrp, or to null when there are none.
        /// </summary>
        QueueUserGrp[] ISetupWorkflow.QueueUserGroupDetails(string I_strUserName, int Int_QueueID, bool Export)
        {
            DataTable dt = null;
            QueueUserGrp[] oReqBy;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                dt = this.oDB.GET_QueueUserGroupDetails(I_strUserName, Int_QueueID, Export);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        oReqBy = dt.ToList<QueueUserGrp>().ToArray();
                    }
                    else
                        oReqBy = null;
                }
                else
                    oReqBy = null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oReqBy;
        }

        /// <summary>
        /// Saves the whole user-group input array in one data-layer call, with no logging.
        /// </summary>
        bool ISetupWorkflow.SaveQUserGroup(QUsrGrpInput[] Qusergrp, string Login)
        {
            try
            {
                return this.oDB.DB_Save_QUserGroup(Qusergrp, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Stores the allowed-queue status changes for the login. The result is assigned inside the
        /// try and returned after finally has logged the exit.
        /// </summary>
        bool ISetupWorkflow.SaveAllowedQueue(Queue_Change_Status[] input, string Login)
        {
            bool oFlag = false;
            MyLog _Log = new MyLog(Login);
            _Log.writeMethodEntry();
            try
            {
                oFlag = this.oDB.DB_Save_AllowedQueue(input, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oFlag;
        }

        /// <summary>
        /// Duplicate check across queue, user and the allowed-queue marker. chkONGrp is passed
        /// through, so the data layer decides whether the check is made at group level.
        /// </summary>
        bool ISetupWorkflow.CheckDuplicate(string I_QID, string I_UserID, bool chkONGrp, string I_forAllowedQueue)
        {
            bool oFlag = false;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                oFlag = this.oDB.DB_Check_Duplicate(I_QID, I_UserID, chkONGrp, I_forAllowedQueue);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oFlag;
        }

        /// <summary>
        /// Removes user or group links that were unchecked for a queue. I_forAllowedQueue is
        /// forwarded to pick which kind of assignment is affected.
        /// </summary>
        bool ISetupWorkflow.DeleteUncheckedQUserGrp(string Login, string I_UnchkedUser, string I_QueueID, string I_forAllowedQueue)
        {
            bool oFlag = false;
            MyLog _Log = new MyLog("System");
            _Log.writeMethodEntry();
            try
            {
                oFlag = this.oDB.DB_DeleteUnchecked_QUserGrp(Login, I_UnchkedUser, I_QueueID, I_forAllowedQueue);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                _Log.writeMethodExit();
                _Log = null;
            }
            return oFlag;
        }

        /// <summary>
        /// Renames a queue. The current and new names go with the product, scheme and workflow type
        /// ids, so the data layer can find the queue within that scope.
        /// </summary>
        bool ISetupWorkflow.UpdateEditedQueueName(string QID, string I_CurrentQName, string I_NewQName, string I_ProdID, string I_SchemeId, string I_WFtypeId, string Login)
        {
            try
            {
                return this.oDB.DB_UpdateEdited_QueueName(QID, I_CurrentQName, I_NewQName, I_ProdID, I_SchemeId, I_WFtypeId, Login);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Checks whether a queue name is already used within the given product, scheme and
        /// workflow type.
        /// </summary>
        bool ISetupWorkflow.CheckQueueName(string I_CurrentQName, string I_ProdID, string I_SchemeId, string I_WFtypeId)
        {
            try
            {
                return this.oDB.DB_CheckQueueName(I_CurrentQName, I_ProdID, I_SchemeId, I_WFtypeId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Imports queues from spreadsheet rows already parsed into ImportFromExcel. It returns the
        /// string result produced by the data layer, not a boolean.
        /// </summary>
        string ISetupWorkflow.InsertFromExcelQueue(ImportFromExcel[] import, string intSchemeCode, string intProdID, int intWFTypeID, string I_SuccessQId, string I_FailQId)
        {
            try
            {
                return this.oDB.DB_InsertFromExcel_Queue(import, intSchemeCode, intProdID, intWFTypeID, I_SuccessQId, I_FailQId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Update counterpart of the import. Eleven arguments, including the mode string I_Mode, go
        /// positionally to DB_UpdateFromExcel_Queue, so any change to either signature must keep
        /// their order the same.
        /// </summary>
        bool ISetupWorkflow.UpdateFromExcelQueue(ImportFromExcel[] import, string intProdCode, string intProdName, int intWFTypeID, string I_SuccessQId, string I_FailQId, string I_QueueNm, string i_QID, string i_BkClickQ, string Login, string I_Mode)
        {
            try
            {
                return this.oDB.DB_UpdateFromExcel_Queue(import, intProdCode, intProdName, intWFTypeID, I_SuccessQId, I_FailQId, I_QueueNm, i_QID, i_BkClickQ, Login,I_Mode);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Export read of user groups by queue id given as a string. It does no logging and returns
        /// null when there are no rows.
        /// </summary>
        QueueUserGrp[] ISetupWorkflow.UserGroupDetailsForExport(string Int_QueueID)
        {
            DataTable dt = null;           
            try
            {
                dt = this.oDB.GET_UserGroupDetailsForExport(Int_QueueID);
               
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        return dt.ToList<QueueUserGrp>().ToArray();
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
