/*
 * Handles customer group permission operations by sending each call to the
 * DB_CustomerGroupPermission provider and turning the DataTable it returns into a contract array.
 * The constructor builds one logger from the LOG section of the INI reader and one provider that
 * receives that logger, and the methods share both through fields. Write operations work the other
 * way: the incoming contract array becomes a DataTable through ToDataTable and goes to the
 * provider as one batch. Failures are logged, except in Get_DisplayTenorDays, and rethrown as
 * PelroRioServiceException or FaultException. GetCustomer_ID is the exception to this and returns
 * a marker string instead.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.CustomerGroupPermission.DataContract;
using PelroRio.Services.CustomerGroupPermission.DB_Provider;
using PelroRio.Services.CustomerGroupPermission.ServiceContract;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel;

namespace PelroRio.Services.CustomerGroupPermission.Service
{
    public class CustomerGroupPermission : ICustomerGroupPermission
    {
        #region Global_Objects
        Logger oLogger;
        /// <summary>
        /// Provider that runs the database calls. It is created once in the constructor with the
        /// same logger and is the source of every DataTable this class converts.
        /// </summary>
        DB_CustomerGroupPermission obj;
        /// <summary>
        /// Only the Select method writes this field; the other methods declare a local dt that
        /// hides it.
        /// </summary>
        DataTable dt;
        #endregion

        #region Constructor
        public CustomerGroupPermission()
        {
            // Entity name and login are fixed here, so every log line from this service carries
            // the "SYSTEM" login whoever the caller is.
            oLogger = InitializeLogger("CustomerGroupPermission", "SYSTEM");
            obj = new DB_CustomerGroupPermission(oLogger);
        }
        #endregion

        /// <summary>
        /// Builds the logger from three LOG keys of the INI file: ServiceLogPath, cut down to its
        /// directory by Path.GetDirectoryName, then LogLevel and WriteLogFileFormat.
        /// </summary>
        private Logger InitializeLogger(string EntityName, string LoginId)
        {

            try
            {
                return new Logger(LoginId, "CustomerGroupPermission", EntityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
            }
            catch (Exception)
            {
                // Fallback when a read or the Logger constructor throws: keeps the configured
                // directory but forces DEBUG level and INTERNAL format. Because ServiceLogPath is
                // read again here, an exception from that read leaves this block and the
                // constructor.
                return new Logger(LoginId, "CustomerGroupPermission", EntityName, Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
            }
        }

        #region Spot Customer Group Permission Methods

        #region Select
        public DC_CustomerGroupPermission[] DB_Get_CustomerGroupPermission(string mode, string EntityID)
        {
            oLogger.WriteMethodBeginDebugSymbol();
            try
            {

                dt = new DataTable("CGP");
                oLogger.LogDebugMessage("Before DB Function Call. Function Name:- DB_Get_CustomerGroupPermission;");
                // The table created above is replaced by the provider's result. mode and EntityID
                // are passed through unchanged, so whatever selection they make happens in the
                // provider.
                dt = obj.DB_Get_CustomerGroupPermission(mode, EntityID);

                // The ToList extension turns the rows into DC_CustomerGroupPermission objects,
                // then ToArray gives the array form the contract returns.
                return (dt.ToList<DC_CustomerGroupPermission>()).ToArray();

            }
            catch (Exception Ex)
            {
                // Only Ex.Message is logged; the exception itself is passed to the
                // PelroRioServiceException thrown next.
                oLogger.LogErrorMessage("error occured in 'DB_Get_CustomerGroupPermission' Function " + Ex.Message + ".");
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                obj = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region Insert

        public DC_ErrorDetails[] DB_UPSERT_CustomerGroupPermissionDetails(DC_CustomerGroupPermission[] DC_CustomerGroupPermission)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DataTable dt = new DataTable();
                oLogger.LogDebugMessage("Before DB Function Call. Function Name:- DB_UPSERT_CustomerGroupPermissionDetails;");
                // ToDataTable turns the whole contract array into one table, so the provider
                // receives the batch in a single call.
                dt = DC_CustomerGroupPermission.ToDataTable();
                // The provider's result table is mapped to DC_ErrorDetails, which is how the
                // outcome of the upsert reaches the caller.
                return obj.DB_UPSERT_CustomerGroupPermissionDetails(dt).ToList<DC_ErrorDetails>().ToArray();
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_UPSERT_CustomerGroupPermissionDetails' Function " + Ex.Message + ".");
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                obj = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Update
        public DC_ErrorDetails[] DB_CHECKER_VERIFY_REJECT_CustomerGroupPermissionDetails(DC_CustomerGroupPermission[] DC_CustomerGroupPermission, string Mode)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DataTable dt = new DataTable();
                oLogger.LogDebugMessage("Before DB Function Call. Function Name:- DB_CHECKER_VERIFY_REJECT_CustomerGroupPermissionDetails;");
                dt = DC_CustomerGroupPermission.ToDataTable();
                // Mode is handed to the provider as given. This layer does not check it, so
                // handling an unexpected value is left to the provider.
                return obj.DB_CHECKER_VERIFY_REJECT_CustomerGroupPermissionDetails(dt, Mode).ToList<DC_ErrorDetails>().ToArray();
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_CHECKER_VERIFY_REJECT_CustomerGroupPermissionDetails' Function " + Ex.Message + ".");
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                obj = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Delete
        public DC_ErrorDetails[] DB_MAKER_DELETE_CustomerGroupPermissionDetails(DC_CustomerGroupPermission[] DC_CustomerGroupPermission)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DataTable dt = new DataTable();
                oLogger.LogDebugMessage("Before DB Function Call. Function Name:- DB_MAKER_DELETE_CustomerGroupPermissionDetails;");
                dt = DC_CustomerGroupPermission.ToDataTable();
                // Same batch shape as the upsert: one table in, error details out.
                return obj.DB_MAKER_DELETE_CustomerGroupPermissionDetails(dt).ToList<DC_ErrorDetails>().ToArray();
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_MAKER_DELETE_CustomerGroupPermissionDetails' Function " + Ex.Message + ".");
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                // Here the end marker is written before obj is cleared; both steps run whether the
                // call succeeded or threw.
                oLogger.WriteMethodEndDebugSymbol();
                obj = null;
            }
        }
        #endregion
        #region Duplicate Check
        /// <summary>
        /// Returns the provider's answer for whether a matching permission already exists. Database
        /// errors become a PelroRioServiceException, not false.
        /// </summary>
        public bool DB_CheckForDuplicate_CustomerGroupPermission(string CustomerGroupPermission, string Id, string entityid, string CheckForCustomer, string strCurranyPairGroup, string CustomerId)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before DB Function Call. Function Name:- DB_CheckForDuplicate_CustomerGroupPermission;");
                // Arguments go to the provider in the order they arrive, and the if/else returns
                // exactly the provider's bool.
                if (obj.DB_CheckForDuplicate_PermissinGroupMapDetails(CustomerGroupPermission, Id, entityid, CheckForCustomer, strCurranyPairGroup, CustomerId))
                    return true;
                else
                    return false;
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'DB_CheckForDuplicate_CustomerGroupPermission' Function " + Ex.Message + ".");
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                obj = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #endregion

        #region GetCurrencyPair
        public DC_CurrencyPair[] GetSpotSpreadCurrencyPair()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before DB Function Call. Function Name:- GetSpotSpreadCurrencyPair;");
                return (obj.DB_GetSpotSetupCurrencyPair().ToList<DC_CurrencyPair>()).ToArray();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("error occured in 'GetSpotSpreadCurrencyPair' Function " + ex.Message + ".");
                // GetBaseException follows InnerException to the innermost exception, so the fault
                // reason the client sees is the root error's message, not a wrapper's.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region GetCustomerGroup
        public DC_Groupname[] GetCustomerGroup()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before DB Function Call. Function Name:- GetCustomerGroup;");
                // Customer group names come straight from the provider with no filtering at this
                // layer.
                return (obj.DB_Get_CustomerGroup().ToList<DC_Groupname>()).ToArray();
               
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'GetCustomerGroup' Function " + Ex.Message + ".");
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
               
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region GetCurrencyPairGroup
        public CurrencyPairGroup_DTO[] GetCurrencyPairGroup()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before DB Function Call. Function Name:- GetCurrencyPairGroup;");
                // Currency pair groups are returned as CurrencyPairGroup_DTO objects built from
                // the provider's rows.
                return (obj.DB_Get_CurrencyPairGroup().ToList<CurrencyPairGroup_DTO>()).ToArray();

            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'GetCurrencyPairGroup' Function " + Ex.Message + ".");
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region CustomerGroupMappedPermission
        public DC_CustomerGroupMappedPermission[] CustomerGroupMappedPermission()
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before DB Function Call. Function Name:- CustomerGroupMappedPermission;");
                // Takes no parameters, so any scoping of the mapped permissions is decided inside
                // the provider.
                return (obj.DB_Get_CustomerGroupMappedPermission().ToList<DC_CustomerGroupMappedPermission>()).ToArray();
             
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'CustomerGroupMappedPermission' Function " + Ex.Message + ".");
                throw new FaultException(Ex.GetBaseException().Message);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region Report
        public DC_CustomerGroupPermission_Log[] Customer_Group_permission_log_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            DataTable dt=null;
            try
            {

                oLogger.WriteMethodBeginDebugSymbol();
                dt = new DataTable();
                oLogger.LogDebugMessage("Before DB Function Call. Function Name:- Customer_Group_permission_log_Rpt;");
                // All nine filter arguments are forwarded unchanged. The date strings are not
                // parsed here, so their format is whatever the provider accepts.
                dt = obj.DB_Customer_Group_permission_log_Rpt(I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag,
                    I_blnInsertFlag, I_blnDeleteFlag,I_blnUpdateOldFlag, I_blnUpdateNewFlag);
                // A null table and a table with zero rows both yield null instead of an empty
                // array. For example, a date range with no log entries returns null, so callers
                // must check for null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.ToList<DC_CustomerGroupPermission_Log>().ToArray();
                }
                else 
                {
                    return null;
                }
            }
            catch (Exception ex)
            {

                oLogger.LogErrorMessage("error occured in 'Customer_Group_permission_log_Rpt' Function " + ex.Message + ".");
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion
        #region Get_DisplayTenorDays
        /// <summary>
        /// Unlike the other methods here, this one writes no log entries, so a failure shows up
        /// only as the FaultException's message.
        /// </summary>
        public DisplayTenorDays_DTO[] Get_DisplayTenorDays(string SoftTenor)
        {
            DataTable dt = null;
            try
            {

                // If the provider returns null, dt stays null and the finally block skips Dispose.
                dt = obj.DB_DisplayTenorDays(SoftTenor);
                return dt.ToList<DisplayTenorDays_DTO>().ToArray();


            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

            finally
            {
                obj = null;
                // The table is disposed after ToArray has already built the result, on success and
                // on failure alike.
                if (dt != null)
                    dt.Dispose();
            }
        }
        #endregion
        #region GetTenor
        public DisplayTenor_DTO[] GetTenor(string EntityID)
        {
            // Declared outside try so the finally block can still reach it to dispose it.
            DataTable dt =null;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before DB Function Call. Function Name:- GetTenor;");
                // EntityID goes straight to the provider, and the rows it returns become
                // DisplayTenor_DTO objects.
                dt = obj.DB_GetTenor(EntityID);
                return dt.ToList<DisplayTenor_DTO>().ToArray();

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("error occured in 'GetTenor' Function " + ex.Message + ".");
                 throw new FaultException(ex.GetBaseException().Message);

              }
             finally
             {
                 obj = null;
                 if (dt != null)
                     dt.Dispose();
                     // Despite its indentation, this call is outside the if, so the end marker is
                     // written whether or not dt was null.
                     oLogger.WriteMethodEndDebugSymbol();
             }
        }
        #endregion
        #region GetCustomer_ID
        public string GetCustomer_ID(string Cust_name)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Before DB Function Call. Function Name:- GetCustomer_ID;");
                // The provider's string is returned as is, with no trimming or check.
                return obj.DB_GetCustomer_ID(Cust_name);
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("error occured in 'GetCustomer_ID' Function " + Ex.Message + ".");
                // Any failure returns the literal string "false" instead of throwing, so callers
                // must compare the result with "false" to detect an error. The exception message
                // reaches only the log.
                return "false";
            }
            finally
            {
                 obj = null;
                oLogger.WriteMethodEndDebugSymbol();
              }
         }
        #endregion
     
    }

}
