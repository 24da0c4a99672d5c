/*
 * Exposes traffic-monitor lookups, traffic queries and trade updates as WCF service operations,
 * each handing its arguments straight to one DB_TrafficMonitor call. The constructor builds a
 * logger first and then a DB_TrafficMonitor that shares it, so both write to the same log. Each
 * operation writes a begin marker, copies the provider's result into an array, and writes an end
 * marker in a finally block. Most operations turn any exception into a FaultException carrying
 * only the innermost message. The two traffic-data queries instead rethrow the original exception
 * unchanged.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using System;
using System.Linq;
using System.ServiceModel;
using PelroRio.Services.InterfaceTrafficMonitor.DataContract;
using PelroRio.Services.InterfaceTrafficMonitor.DB_Provider;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.Data;



namespace PelroRio.Services.InterfaceTrafficMonitor
{
    public class EQDInterfaceTrafficMonitor : ServiceContract.IEQDInterfaceTrafficMonitor
    {
        /// <summary>
        /// Built once per service instance in the constructor and used by every operation for its
        /// begin and end markers.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Data-access object that performs all real work; it holds the same logger, so its log
        /// lines land in the same file.
        /// </summary>
        private DB_TrafficMonitor ODB;

        public EQDInterfaceTrafficMonitor()
        {
            // The logger must exist before the provider is built, because the provider takes it.
            // InitializeLogger falls back to a DEBUG-level logger if reading its settings fails.
            oLogger = GlobalInternalStaticMethods.InitializeLogger("EQDTrafficMonitor", "SYSTEM", false);
            ODB = new DB_TrafficMonitor(oLogger);
        }

        public TemplateDetails[] GetTemplateDetails()
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                // ToList followed by ToArray materializes whatever sequence the provider returns
                // into an array, which is the type the contract returns.
                return ODB.DB_GetTemplateDetails().ToList<TemplateDetails>().ToArray();
            }
            catch (Exception Ex)
            {
                // GetBaseException walks down to the innermost exception. If a database error is
                // wrapped in another exception, the client sees the database message. Only the
                // message text crosses the service boundary; the stack trace stays on the server.
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                // Runs on success and on fault alike, so every begin marker gets a matching end
                // marker in the log.
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public TemplateDetails[] GetTemplateDetailsBond()
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetTemplateDetailsBond().ToList<TemplateDetails>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public EntityDetails[] GetEntityDetails(string loginid)
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                // The login ID is passed through unchanged; any per-user filtering happens inside
                // the provider.
                return ODB.DB_GetEntityDetails(loginid).ToList<EntityDetails>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public EntityDetails[] GetAllEntityDetails()
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                // Uses the provider's parameterless overload of the same method that
                // GetEntityDetails calls with a login ID.
                return ODB.DB_GetEntityDetails().ToList<EntityDetails>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public EntityDetails[] GetSingleEntityDetails(string entityID)
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetSingleEntityDetails(entityID).ToList<EntityDetails>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public ProductDetails[] GetProductDetails()
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                return ODB.DB_GetProductDetails().ToList<ProductDetails>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// All filters, including the dates and IDs, arrive as strings and are passed unparsed, so
        /// any format checking is left to the provider.
        /// </summary>
        public EQO_Traffic_Monitor_Instrument[] DB_Get_EQOTrafficMonitor_Data_Instrument(string DateType, string intEntityID, string fromDate, string toDate, string Interface_ID, string intProductID, string strStatus, string sDealFilter, string sDealNo, string RejectionFilter)
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                DataTable dtResult = new DataTable("EQOTrafficMonitor_Data");

                return ODB.DB_Get_EQOTrafficMonitor_Data_Instrument(DateType, intEntityID, fromDate, toDate, Interface_ID, intProductID, strStatus, sDealFilter, sDealNo, RejectionFilter).ToList<EQO_Traffic_Monitor_Instrument>().ToArray();
            }
            catch (Exception ex)
            {
                // A bare throw keeps the original exception type and stack. Unlike most operations
                // here, the error is not wrapped in a FaultException.
                throw;
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }
        /// <summary>
        /// Takes the same filters as the instrument query, plus PageNumber and PageSize, which go
        /// straight to the provider's paged MIFID call.
        /// </summary>
        public EQD_Traffic_Monitor[] DB_Get_MIFIDTrafficMonitor_Data(string DateType, string intEntityID, string fromDate, string toDate, string Interface_ID, string intProductID, string strStatus, string sDealFilter, string sDealNo, string RejectionFilter, int PageNumber, int PageSize)
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();

                DataTable dtResult = new DataTable("MIFIDTrafficMonitor_Data");

                return ODB.DB_Get_MIFIDTrafficMonitor_Data_Instrument(DateType, intEntityID, fromDate, toDate, Interface_ID, intProductID, strStatus, sDealFilter, sDealNo, RejectionFilter, PageNumber, PageSize).ToList<EQD_Traffic_Monitor>().ToArray();
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }
        
        
        public bool DB_Update_Resend_Flag(string FIMID, string noteDealId, string vardate, string product_id, string template_code, string userid, string businessdate, long entityid)
        {
            try
            {
                bool rValue;
                this.oLogger.WriteMethodBeginDebugSymbol();
                // This is the only provider call that also receives the logger as an argument, on
                // top of the one given in the constructor.
                rValue = ODB.DB_Update_Resend_Flag(FIMID, noteDealId, vardate, product_id, template_code, userid, businessdate, entityid, this.oLogger);

                return rValue;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public bool DB_Update_ProcessTrade(string FIMID, string remark, string UserID, string DealBookID)
        {
            try
            {
                bool rValue;
                this.oLogger.WriteMethodBeginDebugSymbol();
                // The remark and UserID are passed through with the trade's FIMID and DealBookID;
                // the provider's boolean result is returned as is.
                rValue = ODB.DB_Update_ProcessTrade(FIMID, remark, UserID, DealBookID);

                return rValue;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public TemplateDetails[] GetTemplateDeatils_Mifid()
        {
            try
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
                return ODB.GetTemplateDeatils_Mifid().ToList<TemplateDetails>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public bool Check_Deal_Booking(string FIMID)
        {
            try
            {
                bool rValue;
                this.oLogger.WriteMethodBeginDebugSymbol();
                // Returns the provider's yes/no answer for the given FIMID, unchanged.
                rValue = ODB.DB_Check_Deal_Booking(FIMID);

                return rValue;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }

        public bool ValidateBulkDeal(string FIMID, string templateCode)
        {
            try
            {
                bool rValue;
                this.oLogger.WriteMethodBeginDebugSymbol();
                // The template code is passed with the FIMID so the provider can apply that
                // template's bulk-deal check; its boolean is returned unchanged.
                rValue = ODB.DB_ValidateBulkDeal(FIMID, templateCode);

                return rValue;
            }
            catch (Exception Ex)
            {
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                this.oLogger.WriteMethodEndDebugSymbol();
            }
        }
    }
}
