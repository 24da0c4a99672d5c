/*
 * Exposes service operations for saving and updating deal, RFQ, price-log, rollover, PCI and
 * remark data. Each operation hands its arguments straight to one database provider object and
 * returns that provider's result unchanged. The provider is built once in the constructor and
 * shared by every operation on the same instance. No operation adds validation, logic or required
 * call order of its own. The only shared behaviour is error translation: any exception from the
 * provider is replaced by a FaultException carrying the innermost exception's message, so callers
 * receive a service fault instead of the raw exception.
 */
using System;
using System.ServiceModel;
using PelroRio.DataContracts;
using PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data;
using System.Data.SqlClient;

namespace PelroRio.Services.PelroRio_SaveAll_DCI_Data
{
    /// <summary>
    /// Implements the service contract interface; every operation below follows the same
    /// forward-and-translate pattern.
    /// </summary>
    public class PelroRio_SaveAll_DCI_Data : IPelroRio_SaveAll_DCI_Data
    {
        /// <summary>
        /// Assigned only in the constructor and never reassigned, so all calls on one service
        /// instance go through the same provider object.
        /// </summary>
        private DB_Provider.PelroRio_DB_DCI_Save_Data ODB;

        /// <summary>
        /// Because the provider is built here, a failure in its constructor surfaces while the
        /// service instance is created, outside the try blocks that turn errors into faults.
        /// </summary>
        public PelroRio_SaveAll_DCI_Data()
        {
            ODB = new DB_Provider.PelroRio_DB_DCI_Save_Data();
        }

        /// <summary>
        /// The long result comes straight from the provider; arguments, including null or empty
        /// product code and mode, are forwarded without checks.
        /// </summary>
        public long DB_SaveAll_DCI_Data(DCI_SaveAll_Deal_Data I_DCI_SaveAll_Deal_Data, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_SaveAll_DCI_Data(I_DCI_SaveAll_Deal_Data, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException to the deepest exception. If the
                // provider wraps an error in an outer exception, the caller sees only the inner
                // message. The original exception type and stack trace are not placed in the
                // fault.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes RFQ data rather than deal data but passes the same product code and mode through
        /// in the same way.
        /// </summary>
        public long DB_Save_PriceLog(DCI_SaveAll_RFQ_Data I_DCI_SaveAll_RFQ_Data, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Save_PriceLog(I_DCI_SaveAll_RFQ_Data, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// A false result from the provider is returned as is; only a thrown exception becomes a
        /// fault.
        /// </summary>
        public bool Update_Deal_number_in_FEA_Monitor(string I_DealNum, string I_FEA_ID)
        {
            try
            {
                return ODB.Update_Deal_number_in_FEA_Monitor(I_DealNum, I_FEA_ID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public bool Save_RouteToDealerRFQ(Request_DCI_RouteToDealer_RFQData oReq_RouteToDealerData)
        {
            try
            {
                return ODB.DB_Save_RouteToDealerRFQ(oReq_RouteToDealerData);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool Update_DCDRFQ_STATUS_OnDealSave(Request_DCI_UpdateRFQStatus oReq_UpdateRFQStatus)
        {
            try
            {
                return ODB.DB_Update_DCDRFQ_STATUS_OnDealSave(oReq_UpdateRFQStatus);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool Update_DCDRFQ_STATUS_RouteToDealer(Request_DCI_UpdateRouteToDealerRFQStatus oReq)
        {
            try
            {
                return ODB.DB_Update_DCDRFQ_STATUS_RouteToDealer(oReq);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the provider's response object unchanged, so a null response reaches the caller
        /// as null.
        /// </summary>
        public Response_DCI_ExecutionDetails Get_Order_Execution_Details(Request_DCI_ExecutionDetails oReqExecDtl)
        {
            try
            {
                return ODB.DB_Get_Order_Execution_Details(oReqExecDtl);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DCI_InsertUCPTablesFromPCI_Response SaveUCPTablesFromPCI(DCI_InsertUCPTablesFromPCI_Request oReq)
        {
            try
            {
                return ODB.DB_Save_UCPTablesFromPCI(oReq);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DCI_InsertEmailRecordForPCI_Response SaveEmailRecordForPCI(DCI_InsertEmailRecordForPCI_Request oReq)
        {
            try
            {
                return ODB.DB_Save_EmailRecordForPCI(oReq);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DataContracts.DCI_Rollover_DataContract.Response_DCI_RollOver_Update_ParentDeal RollOver_Update_ParentDeal(DataContracts.DCI_Rollover_DataContract.Request_DCI_RollOver_Update_ParentDeal oReq)
        {
            try
            {
                return ODB.DB_RollOver_Update_ParentDeal(oReq);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DCI_InsertUCPTablesFromPCI_TradeIdea_Response SaveUCPTablesFromPCI_TradeIdea(DCI_InsertUCPTablesFromPCI_TradeIdea_Request oReq)
        {
            try
            {
                return ODB.DB_Save_UCPTablesFromPCI_TradeIdea(oReq);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Shares its request and response types with the reject-RFQ operation below but calls a
        /// different provider method.
        /// </summary>
        public DCI_InsertUCPTablesFromPCI_DI_Response Save_UCPTablesFromPCI_DI(DCI_InsertUCPTablesFromPCI_DI_Request oReq)
        {
            try
            {
                return ODB.DB_Save_UCPTablesFromPCI_DI(oReq);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Callers choose this path over the normal save only by which operation they invoke; the
        /// request type is the same.
        /// </summary>
        public DCI_InsertUCPTablesFromPCI_DI_Response Save_UCPTablesFromPCI_DI_RejectRFQ(DCI_InsertUCPTablesFromPCI_DI_Request oReq)
        {
            try
            {
                return ODB.DB_Save_UCPTablesFromPCI_DI_RejectRFQ(oReq);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The duplicate check itself is done by the provider; this method only forwards the
        /// request and translates errors.
        /// </summary>
        public CheckDuplicateDeal_Response CheckDuplicateDeal(CheckDuplicateDeal_Request oReq)
        {
            try
            {
                return ODB.DB_CheckDuplicateDeal(oReq);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DCI_AmendRemark_Response AmendRMDealerRemark(DCI_AmendRemark_Request oReq)
        {
            try
            {
                return ODB.DB_AmendRMDealerRemark(oReq);
            }
            catch (Exception ex)
            {
                // Uses the same innermost-message translation as every other operation here.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
