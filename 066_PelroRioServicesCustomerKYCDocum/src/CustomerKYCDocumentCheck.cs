/*
 * Exposes customer KYC lookups and a KYC save as a WCF service. Each of its seven operations
 * forwards to one DB_CustomerKYCDocumentCheck method and returns that method's result. The
 * constructor runs InitializeLogger, which builds the logger from INI settings and then creates
 * the shared ODB helper, so every operation depends on the constructor having run first. Table
 * results come back from the helper as DataTable and are turned into contract arrays, while string
 * and bool results pass straight through. Any exception is rethrown as a FaultException that
 * carries the message of the innermost exception.
 */
using System;
using System.Linq;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.IO;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;

namespace PelroRio.Services.CustomerKYCDocumentCheck
{
    /// <summary>
    /// Service contract for the KYC document check; each operation matches one public method of
    /// CustomerKYCDocumentCheck and, through it, one DB_CustomerKYCDocumentCheck method.
    /// </summary>
    [ServiceContract()]
    public interface ICustomerKYCDocumentCheck
    {
        [OperationContract()]
        DC_GetProduct[] GetProductData();

        [OperationContract()]
        DC_GetCustomerKYCData[] GetCustomerKYCDocumentDetails(DC_GetCustomerKYCData_Parameter GetCustomerKYCData_Parameter);

        [OperationContract()]
        DC_GetCustomerDetails[] GetCustomerDetails(string CustomerPAN);

        [OperationContract()]
        bool SaveCustomerKYCDetails(DC_SaveCustomerKYCDetails_Parameter SaveCustomerKYCDetails_Parameter);

        [OperationContract()]
        string GetCustomerDetails_Verified(string CustomerPAN);

        [OperationContract()]
        string Getentityhome_ccy(string EntityId);
        /// <summary>
        /// Returns true when the helper counts no blocking KYC list entry for this customer,
        /// product and entity; see DB_GetCustomerProductMapped for the count.
        /// </summary>
        [OperationContract()]
        bool GetCustomerProductMapped(long Customer_Id, long Product_ID,string EntityId);





    }

    public class CustomerKYCDocumentCheck : ICustomerKYCDocumentCheck
    {
        #region ALL VARIABLE DECLARATIONS
        Logger oLogger = null;

        /// <summary>
        /// Shared database helper, created inside InitializeLogger after the logger so it receives
        /// that same logger instance.
        /// </summary>
        private DB_CustomerKYCDocumentCheck ODB = null;


        #endregion

        #region CONSTRUCTORS
        private CustomerKYCDocumentCheck()
        {
            InitializeLogger();
        }
        #endregion


        /// <summary>
        /// Builds the logger only once: if oLogger is already set, nothing happens, and that
        /// includes the ODB creation nested inside the same check. ServiceLogPath goes through
        /// Path.GetDirectoryName, so the logger receives only the folder part of the configured
        /// path.
        /// </summary>
        private void InitializeLogger(string LoginId = "AUTO")
        {
            if (oLogger == null)
            {
                try
                {

                    oLogger = new Logger("SYSTEM", "Customer KYC Document Check", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // Size control is turned on only for the exact values YES or Y; the limit is
                    // read in kilobytes and defaults to 1024 when the key is absent.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }

                }
                catch (Exception ex)
                {
                    // Any failure above, such as a non-numeric size limit making Convert.ToInt32
                    // throw, falls back to a logger with DEBUG level and INTERNAL format, so a
                    // logger always exists before ODB is built.
                    oLogger = new Logger("SYSTEM", "Customer KYC Document Check", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
                if(ODB==null)
                {
                    ODB = new DB_CustomerKYCDocumentCheck(oLogger);
                }
            }
        }

        public DC_GetProduct[] GetProductData()
        {
            try
            {
                // The helper's DataTable is converted to contract objects by the ToList extension
                // from the imported ExtendedMethods namespace, then copied into an array for the
                // response.
                return ODB.DB_Get_Products().ToList<DC_GetProduct>().ToArray();
            }
            catch (Exception ex)
            {
                // GetBaseException walks the InnerException chain to the innermost exception, so
                // the "Error while ..." prefix added by the helper is dropped and the client sees
                // only the original error message.
                throw new FaultException((ex.GetBaseException().Message));
            }
        }

        public DC_GetCustomerKYCData[] GetCustomerKYCDocumentDetails(DC_GetCustomerKYCData_Parameter GetCustomerKYCData_Parameter)
        {
            try
            {
                // ApplicableTo and SignAuth must be non-null, because the helper calls ToString on
                // them and the resulting NullReferenceException would reach the client as a fault.
                return ODB.DB_GetCustomerKYCDocumentDetails(GetCustomerKYCData_Parameter).ToList<DC_GetCustomerKYCData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException((ex.GetBaseException().Message));
            }
        }

        public DC_GetCustomerDetails[] GetCustomerDetails(string CustomerPAN)
        {
            try
            {
               
                return ODB.DB_GetCustomerDetails(CustomerPAN).ToList<DC_GetCustomerDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException((ex.GetBaseException().Message));
            }
        }

        public bool SaveCustomerKYCDetails(DC_SaveCustomerKYCDetails_Parameter SaveCustomerKYCDetails_Parameter)
        {
            try
            {

                return ODB.DB_SaveCustomerKYCDetails(SaveCustomerKYCDetails_Parameter);
            }
            catch (Exception ex)
            {
                throw new FaultException((ex.GetBaseException().Message));
            }
        }


        public string GetCustomerDetails_Verified(string CustomerPAN)
        {
            try
            {

                // The result is an empty string both when the customer has no row and when the
                // stored flag is null, so callers cannot tell those two cases apart.
                return ODB.DB_GetCustomerDetails_Verified(CustomerPAN);
            }
            catch (Exception ex)
            {
                throw new FaultException((ex.GetBaseException().Message));
            }
        }
        public string Getentityhome_ccy(string EntityId)
        { 
        try
        {

                return ODB.DB_Getentityhome_ccy(EntityId);
        }
        catch (Exception ex)
        {
            throw new FaultException((ex.GetBaseException().Message));
        }
    }

        public bool GetCustomerProductMapped(long Customer_Id, long Product_ID,string EntityId)
        {
            try
            {

                return ODB.DB_GetCustomerProductMapped(Customer_Id, Product_ID,EntityId);
            }
            catch (Exception ex)
            {
                throw new FaultException((ex.GetBaseException().Message));
            }
        }


        }

}
