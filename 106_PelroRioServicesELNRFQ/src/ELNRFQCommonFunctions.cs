using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using PelroRio.Services.ELNRFQ.DB_Provider;
using System.IO;

namespace PelroRio.Services.ELNRFQ
{
    public class ELNRFQCommonFunctions : IELNRFQCommonFunctions
    {
        #region oLogger definition
        PelroRio.NDLib.Core.Com.Logger oLogger = null; //#GLOBALLOGGING# Imports PelroRio.NDLib.Core.Com and oLogger initialisation has been declared here.
        #endregion

        #region ELNRFQCommonFunction
        public ELNRFQCommonFunctions()
        {
            //#INITIALIZATION# Declaring oLogger globally in Constructor.
            try
            {
                oLogger = PelroRio.Services.Helper.GlobalInternalStaticMethods.InitializeLogger("ELNRFQCommonFunctions");

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);

            }
        }
        #endregion

        #region IELNRFQ Common functions
        /// <summary>
        /// #VERYIMP#
        /// This method is used to get the common data for the given data type.
        /// </summary>
        /// <param name="Data_Type"> Name of the Data Type you need to fetch Data for. eg: Coupon, Remark Category, etc</param>
        /// <returns>Returns the data from DB to the binding method.</returns>
        public CommonFunctionDC[] GetCommonData(string Data_Type)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                //#PROCESS - Call DB to get the Details if Required

                DBELNRFQCommonFunction oDB = new DBELNRFQCommonFunction();
                // Get the Select Parameters from the DB.
                System.Data.DataTable dt = oDB.DB_Get_Common_Data(Data_Type);

                //#PROCESSEND
                //<RESULT> Convert Output data as expected by binding/calling method.
                return dt.ToList<CommonFunctionDC>().ToArray();
            }
            catch (System.Exception oErr)
            {
                oLogger.LogErrorMessage(oErr.Message);
                throw new PelroRioServiceException(oErr);
            }
            finally
            {
                //#FINALLY - To write logs irrespective of the success failure of the program
                //#GLOBALLOGGING# Writing log with end time.
                oLogger.WriteMethodEndDebugSymbol();
                //#FINALLYEND
            }
        }


        public CommonFunctionDC[] GetCommonData_Reason(string Data_Type, string Entity_ID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                //#PROCESS - Call DB to get the Details if Required

                DBELNRFQCommonFunction oDB = new DBELNRFQCommonFunction();
                // Get the Select Parameters from the DB.
                System.Data.DataTable dt = oDB.DB_Get_Common_Data_Reason(Data_Type, Entity_ID);

                //#PROCESSEND
                //<RESULT> Convert Output data as expected by binding/calling method.
                return dt.ToList<CommonFunctionDC>().ToArray();
            }
            catch (System.Exception oErr)
            {
                oLogger.LogErrorMessage(oErr.Message);
                throw new PelroRioServiceException(oErr);
            }
            finally
            {
                //#FINALLY - To write logs irrespective of the success failure of the program
                //#GLOBALLOGGING# Writing log with end time.
                oLogger.WriteMethodEndDebugSymbol();
                //#FINALLYEND
            }
        }

        public string GetLoginByGUID(string strGUID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                //#PROCESS - Call DB to get the Details if Required

                DBELNRFQCommonFunction oDB = new DBELNRFQCommonFunction();

                // Get the Select Parameters from the DB.
                return oDB.DB_GetLoginByGUID(strGUID);
            }
            catch (System.Exception oErr)
            {
                oLogger.LogErrorMessage(oErr.Message);
                throw new PelroRioServiceException(oErr);
            }
            finally
            {
                //#FINALLY - To write logs irrespective of the success failure of the program
                //#GLOBALLOGGING# Writing log with end time.
                oLogger.WriteMethodEndDebugSymbol();
                //#FINALLYEND
            }
        }
        public DefaultPersonalSettingsInfoDC[] GetDefaultPersonalSettingsInfo(long Entity_Id, string Login_Id, string Application_ID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                //#PROCESS - Call DB to get the Details if Required

                DBELNRFQCommonFunction oDB = new DBELNRFQCommonFunction();

                // Get the Select Parameters from the DB.
                System.Data.DataTable dt = oDB.DB_Get_DefaultPersonalSettingsInfo(Entity_Id, Login_Id, Application_ID);

                //#PROCESSEND
                //<RESULT> Convert Output data as expected by binding/calling method.
                return dt.ToList<DefaultPersonalSettingsInfoDC>().ToArray();
            }
            catch (System.Exception oErr)
            {
                oLogger.LogErrorMessage(oErr.Message);
                throw new PelroRioServiceException(oErr);
            }
            finally
            {
                //#FINALLY - To write logs irrespective of the success failure of the program
                //#GLOBALLOGGING# Writing log with end time.
                oLogger.WriteMethodEndDebugSymbol();
                //#FINALLYEND
            }
        }
        public LoginEntityDC[] Get_Entity_List_From_Login(string LoginId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                //#PROCESS - Call DB to get the Details if Required

                DBELNRFQCommonFunction oDB = new DBELNRFQCommonFunction();
                // Get the Select Parameters from the DB.
                System.Data.DataTable dt = oDB.DB_Get_LoginEntity(LoginId);

                //#PROCESSEND
                //<RESULT> Convert Output data as expected by binding/calling method.
                return dt.ToList<LoginEntityDC>().ToArray();
            }
            catch (System.Exception oErr)
            {
                oLogger.LogErrorMessage(oErr.Message);
                throw new PelroRioServiceException(oErr);
            }
            finally
            {
                //#FINALLY - To write logs irrespective of the success failure of the program
                //#GLOBALLOGGING# Writing log with end time.
                oLogger.WriteMethodEndDebugSymbol();
                //#FINALLYEND
            }
        }

        public LoginEntityDC[] Get_All_Entities_for_Adm()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                //#PROCESS - Call DB to get the Details if Required

                DBELNRFQCommonFunction oDB = new DBELNRFQCommonFunction();
                // Get the Select Parameters from the DB.
                System.Data.DataTable dt = oDB.DB_Get_All_Entities_for_Adm();

                //#PROCESSEND
                //<RESULT> Convert Output data as expected by binding/calling method.
                return dt.ToList<LoginEntityDC>().ToArray();
            }
            catch (System.Exception oErr)
            {
                oLogger.LogErrorMessage(oErr.Message);
                throw new PelroRioServiceException(oErr);
            }
            finally
            {
                //#FINALLY - To write logs irrespective of the success failure of the program
                //#GLOBALLOGGING# Writing log with end time.
                oLogger.WriteMethodEndDebugSymbol();
                //#FINALLYEND
            }
        }

        public Entities_DTO[] GetEntitiesOnRoleBasis(string sRole, string EntityID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                //#PROCESS - Call DB to get the Details if Required

                DBELNRFQCommonFunction oDB = new DBELNRFQCommonFunction();
                // Get the Select Parameters from the DB.
                System.Data.DataTable dt = oDB.DB_EntitiesOnRoleBasis(sRole, EntityID);

                //#PROCESSEND
                //<RESULT> Convert Output data as expected by binding/calling method.
                return dt.ToList<Entities_DTO>().ToArray();
            }
            catch (System.Exception oErr)
            {
                oLogger.LogErrorMessage(oErr.Message);
                throw new PelroRioServiceException(oErr);
            }
            finally
            {
                //#FINALLY - To write logs irrespective of the success failure of the program
                //#GLOBALLOGGING# Writing log with end time.
                oLogger.WriteMethodEndDebugSymbol();
                //#FINALLYEND
            }
        }


        public GetDeptNameDetails[] GetAllDeptName(string EntityID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                //#PROCESS - Call DB to get the Details if Required

                DBELNRFQCommonFunction oDB = new DBELNRFQCommonFunction();
                // Get the Select Parameters from the DB.
                System.Data.DataTable dt = oDB.GetAllDeptName(EntityID);

                //#PROCESSEND
                //<RESULT> Convert Output data as expected by binding/calling method.
                return dt.ToList<GetDeptNameDetails>().ToArray();
            }
            catch (System.Exception oErr)
            {
                oLogger.LogErrorMessage(oErr.Message);
                throw new PelroRioServiceException(oErr);
            }
            finally
            {
                //#FINALLY - To write logs irrespective of the success failure of the program
                //#GLOBALLOGGING# Writing log with end time.
                oLogger.WriteMethodEndDebugSymbol();
                //#FINALLYEND
            }
        }
        /// <summary>
        /// Saves Dept Name for an Entity
        /// </summary>
        /// <param name="DeptNameDetails"></param>
        /// <param name="EntityID"></param>
        /// <returns></returns>
        public bool saveDeptName(DeptNameDetails[] DeptNameDetails, string EntityID)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                //#PROCESS - Call DB to get the Details if Required

                DBELNRFQCommonFunction oDB = new DBELNRFQCommonFunction();
                // Adds Dept Name to Db for an Entity
                return oDB.saveDeptName(DeptNameDetails, EntityID);
            }
            catch (System.Exception oErr)
            {
                oLogger.LogErrorMessage(oErr.Message);
                throw new PelroRioServiceException(oErr);
            }
            finally
            {
                //#FINALLY - To write logs irrespective of the success failure of the program
                //#GLOBALLOGGING# Writing log with end time.
                oLogger.WriteMethodEndDebugSymbol();
                //#FINALLYEND
            }
        }
        /// <summary>
        /// #VERYIMP#
        /// This method is used to get the common data for the given data type and entity.
        /// </summary>
        /// <param name="Data_Type"> Name of the Data Type you need to fetch Data for. eg: Coupon, Remark Category, etc</param>
        /// <param name="Entity_ID"> Entity_ID</param>
        /// <param name="Misc3"> This is the last Token we used to identify the RFQ type.</param>
        /// <returns>Returns the data from DB to the binding method.</returns>
        public CommonFunctionDC[] GetCommonDataEntityWise(string Data_Type, string Entity_ID, string Misc3)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                //#PROCESS - Call DB to get the Details if Required

                DBELNRFQCommonFunction oDB = new DBELNRFQCommonFunction();
                // Get the Select Parameters from the DB.
                System.Data.DataTable dt = oDB.DB_Get_Common_Data(Data_Type, Entity_ID, Misc3);

                //#PROCESSEND
                //<RESULT> Convert Output data as expected by binding/calling method.
                return dt.ToList<CommonFunctionDC>().ToArray();
            }
            catch (System.Exception oErr)
            {
                oLogger.LogErrorMessage(oErr.Message);
                throw new PelroRioServiceException(oErr);
            }
            finally
            {
                //#FINALLY - To write logs irrespective of the success failure of the program
                //#GLOBALLOGGING# Writing log with end time.
                oLogger.WriteMethodEndDebugSymbol();
                //#FINALLYEND
            }
        }

        public int UpdateKIDRequestFlag(string strRFQID, string PP_Code, string strLoginId)
        {
            //#INIT START
            DB_ELNRFQ oDB = null;
            //#INIT END
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_UpdateKIDRequestFlag(strRFQID, PP_Code, strLoginId);
            }
            catch (Exception err)
            {
                oLogger.LogErrorMessage(err.Message);
                throw new PelroRioServiceException(err, "UpdateKIDRequestFlag()");
            }
            finally
            {

                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// #VERYIMP# DescripVerification Complete 
        /// </summary>
        /// <param name="Booking_Center">Booking_Center</param>
        /// <param name="strLoginId">Login ID</param>
        /// <param name="localTime">localTime</param>
        /// <returns></returns>
        public bool Check_Validity(string Booking_Center, string strLoginId, DateTime localTime)
        {
            //#INIT START
            DB_ELNRFQ oDB = null;
            bool blnValid = false;
            //#INIT END
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                blnValid = oDB.DB_Check_Validity(Booking_Center, strLoginId, localTime);
                return blnValid;
            }
            catch (Exception err)
            {
                oLogger.LogErrorMessage(err.Message);
                throw new PelroRioServiceException(err, "Check_Validity()");
            }
            finally
            {

                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public bool insertCrossBorderUserMapping(RestrictOrderCaptureData_DTO[] struct_detail)
        {
            //#INIT START
            DB_ELNRFQ oDB;
            //#INIT END
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_Insert_OrderData(struct_detail);
            }
            catch (Exception err)
            {
                oLogger.LogErrorMessage(err.Message);
                throw new PelroRioServiceException(err, "insertCrossBorderUserMapping()");
            }
            finally
            {

                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public string Fill_DataGridCrossBorderUserMapping(string loginId, int pageNo)
        {
            //#INIT START
            DB_ELNRFQ oDB = null;
            System.Data.DataTable dtbl = null;
            //#INIT END
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                dtbl = oDB.DB_Fill_DataGridCrossBorderUserMapping(loginId, pageNo);
                if (dtbl != null)
                {
                    using (System.IO.StringWriter writer = new System.IO.StringWriter())
                    {
                        dtbl.WriteXml(writer, System.Data.XmlWriteMode.WriteSchema);
                        return writer.ToString();
                    }
                }
                return "";
            }
            catch (Exception err)
            {
                oLogger.LogErrorMessage(err.Message);
                throw new PelroRioServiceException(err, "Fill_DataGridCrossBorderUserMapping()");
            }
            finally
            {
                oDB = null;
                if (dtbl != null)
                    dtbl.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public string Get_BookingCenter(string user)
        {
            //#INIT START
            DB_ELNRFQ oDB;
            string strXML = string.Empty;
            System.Data.DataTable dtbl = null;
            //#INIT END
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                dtbl = oDB.DB_Get_BookingCenter(user);
                if (dtbl != null)
                {
                    using (System.IO.StringWriter writer = new System.IO.StringWriter())
                    {
                        dtbl.WriteXml(writer, System.Data.XmlWriteMode.WriteSchema);
                        strXML = writer.ToString();
                    }
                }
                return strXML;
            }
            catch (Exception err)
            {
                oLogger.LogErrorMessage(err.Message);
                throw new PelroRioServiceException(err, "Get_BookingCenter()");
            }
            finally
            {

                oDB = null;
                if (dtbl != null)
                    dtbl.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        public bool Delete_CBUM(int id)
        {
            //#INIT START
            DB_ELNRFQ oDB;
            //#INIT END
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_Delete_CBUM(id);
            }
            catch (Exception err)
            {
                oLogger.LogErrorMessage(err.Message);
                throw new PelroRioServiceException(err, "Delete_CBUM()");
            }
            finally
            {

                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public string getUID()
        {
            //#INIT START
            DB_ELNRFQ oDB;
            System.Data.DataTable dtbl = null;
            //#INIT END
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                dtbl = oDB.DB_GetUID();
                if (dtbl != null)
                {
                    using (System.IO.StringWriter writer = new System.IO.StringWriter())
                    {
                        dtbl.WriteXml(writer, System.Data.XmlWriteMode.WriteSchema);
                        return writer.ToString();
                    }
                }
                return "";
            }
            catch (Exception err)
            {
                oLogger.LogErrorMessage(err.Message);
                throw new PelroRioServiceException(err, "getUID()");
            }
            finally
            {
                oDB = null;
                if (dtbl != null)
                    dtbl.Dispose();
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// #VERYIMP#DescripVerification Complete
        /// <br></br>
        /// This method is used to delete the allocated order from ELN1Y_Portfolio and ELNRFQ_Allocation_TRN tables.
        /// And insert the passed order into ELN1Y_Portfolio and ELNRFQ_Allocation_TRN tables. 
        /// If the order is posted to sales for completion, post order allocation becomes complete.
        /// The trader message id is approved in ELNRFQ_TRN table with the status "CT" or "T"
        /// </summary>
        /// <param name="sAlloOrder"></param>
        /// <param name="strLoginID">User Login</param>
        public bool Delete_Allocated_orders(string sAlloOrder, string strLoginID)
        {
            DB_ELNRFQ oDB = null;
            Boolean blnValid = false;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                //#PROCESS - Delete the allocated order and update respective tables

                if (oDB.DB_Delete_Allocated_orders(sAlloOrder, strLoginID) == true)
                {
                    blnValid = true;
                }
                else
                {
                    blnValid = false;
                }
                //#PROCESS END
                return blnValid;


            }
            catch (Exception err)
            {
                oLogger.LogErrorMessage(err.Message);
                throw new PelroRioServiceException(err, "Error occurred at Delete_Allocated_orders() ");
            }
            finally
            {

                oDB = null;
                //#FINALLY - To write logs irrespective of the success failure of the program

                //#GLOBALLOGGING# Writing log with end time.
                oLogger.WriteMethodEndDebugSymbol();
                //#FINALLYEND
            }
        }

        /// <summary>
        /// #VERYIMP# DescripVerification Complete
        /// <br></br>
        /// This method is used to do post order allocation.
        /// </summary>
        /// <param name="strXMLPostOrderAllocation">XML Data as string</param>
        /// <param name="strXMLPostOrderAllocationUpdate">XML Data for the update as string</param>
        /// <param name="strFill_Source">Fill source</param>
        /// <param name="strAlloOrPool">Allocation or pool</param>
        /// <param name="strPoolID">Pool ID</param>
        /// <param name="strRMName">RM Name</param>
        /// <returns></returns>
        public bool Insert_PostOrderAllocation(string strXMLPostOrderAllocation, string strXMLPostOrderAllocationUpdate, string strFill_Source, string strAlloOrPool, string strPoolID, string strRMName)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_Insert_PostOrderAllocation(strXMLPostOrderAllocation, strXMLPostOrderAllocationUpdate, strFill_Source, strAlloOrPool, strPoolID, strRMName);

            }
            catch (Exception err)
            {
                oLogger.LogErrorMessage(err.Message);

                throw new PelroRioServiceException(err, "Error occurred at Insert_PostOrderAllocation() ");
            }
            finally
            {
                oDB = null;
                //#FINALLY - To write logs irrespective of the success failure of the program

                //#GLOBALLOGGING# Writing log with end time.
                oLogger.WriteMethodEndDebugSymbol();
                //#FINALLYEND
            }
        }

        #region Accrual Days
        public Int64 Get_NoOfDaysAccrual(string strExchange, int Tenor, char strTenorType, string strBase_Ccy, string strEntityID, string strSettleFrequency)
        {
            DB_ELNRFQ oDB = null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                Int64 lNoOfDays = 0;
                lNoOfDays = oDB.DB_Get_NoOfDaysAccrual(strExchange, Tenor, strTenorType, strBase_Ccy, strEntityID, strSettleFrequency);
                return lNoOfDays;

            }
            catch (Exception err)
            {
                oLogger.LogErrorMessage(err.Message);

                throw new PelroRioServiceException(err, "Error occurred at Get_NoOfDaysAccrual() ");
            }
            finally
            {
                oDB = null;
                //#FINALLY - To write logs irrespective of the success failure of the program

                //#GLOBALLOGGING# Writing log with end time.
                oLogger.WriteMethodEndDebugSymbol();
                //#FINALLYEND
            }

        }
        #endregion

        /// <summary>
        /// #VERYIMP#DescripVerification Complete
        /// <br></br>
        /// This method is used to update the suitability flag for the corresponding RFQ.
        /// </summary>
        /// <returns>Result of the update</returns>
        /// <param name="strRFQID">Parent RFQID</param>
        /// <param name="Flag">Suitability flag</param>
        /// <param name="Reason">Reason for selecting the flag</param>
        bool IELNRFQCommonFunctions.Update_Validated_SuitabilityFlag(string strRFQID, string Flag, string Reason)
        {
            //#INIT START
            DB_ELNRFQ oDB;
            //#INIT END
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oDB = new DB_ELNRFQ();
                return oDB.DB_UpdateSuitabilityFlag(strRFQID, Flag, Reason);
            }
            catch (Exception err)
            {
                oLogger.LogErrorMessage(err.Message);
                throw new PelroRioServiceException(err, "UpdateSuitabilityFlag()");
            }
            finally
            {
                oDB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
    }
}
