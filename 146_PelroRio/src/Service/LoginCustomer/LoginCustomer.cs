/*
 * Serves customer, RM, login, entity and deal lookups and flag and status updates by forwarding
 * each call to the DB_LoginCustomer provider created in the constructor. Results come back in
 * three shapes: typed contract arrays mapped from DataTables with ToList, JSON text built by
 * ConvertDataTabletoString, or the provider's DataTable as is. InitializeLogger is optional and
 * builds a logger at most once from the LOG section of the INI settings. Each method that logs
 * checks the logger for null first, so every operation works whether or not InitializeLogger has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelroRio.DataContract.LoginCustomer;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.LoginCustomer.DB_Provider;
using System.Web.Script.Serialization;
using PelroRio.SVCLib.Core.Util;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Service.LoginCustomer
{
    #region Operation Implementation : Bank

    /// <summary>
    /// Service implementation; every public operation wraps a failure in PelroRioServiceException
    /// so callers see one fault type.
    /// </summary>
    public class LoginCustomer : ILoginCustomer
    {
        /// <summary>
        /// Stays null until InitializeLogger runs. Every method that writes a log line checks it
        /// first.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Provider that every operation forwards to. The constructor creates it, so calls work
        /// before InitializeLogger.
        /// </summary>
        private DB_LoginCustomer oDB;
        
        public LoginCustomer()
        {
            oDB = new DB_LoginCustomer();   
        }

        #region Private Functions

        /// <summary>
        /// Acts only while oLogger is null, so the first caller's UserID and EntityID stay in
        /// force. Later calls with other IDs change nothing.
        /// </summary>
        public void InitializeLogger(string UserID, string EntityID)
        {
            if (oLogger == null)
            {
                try
                {
                    // Only the directory part of ServiceLogPath is passed, so a value ending in a
                    // file name gives that file's parent folder. Level and file format come from
                    // LogLevel and WriteLogFileFormat.
                    oLogger = new Logger(UserID, "Login - Customer", EntityID, System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // Size control turns on only for the exact values "YES" or "Y". The comparison
                    // is case-sensitive, so "yes" leaves it off, and a missing key reads as "NO".
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // The limit defaults to 1024 KB when the key is absent. A value that is
                        // not a number throws here and falls into the catch below.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                }
                catch (Exception)
                {
                    // Any failure in the try, including one after the logger was already built,
                    // replaces the logger with one at level "DEBUG" and format "INTERNAL". The log
                    // folder still comes from the INI setting.
                    oLogger = new Logger(UserID, "Login - Customer", EntityID, System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
                // A logger-aware provider is made only when no provider exists. An existing one is
                // kept.
                if (oDB == null)
                {
                    oDB = new DB_LoginCustomer(oLogger);
                }
            }
        }

        #endregion

        #region Public Functions


        public DC_Customer[] GetCustomerGroup(string CustomerName,string EntityID)
        {
            DataTable dt = new DataTable();
            try
            {
                // The ToList extension maps the provider's rows to DC_Customer, and the result is
                // copied to an array for the contract.
                return oDB.DB_GetCustomerGroup(CustomerName, EntityID).ToList<DC_Customer>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public GetEntity[] GetEntity()
        {
            DataTable dt = new DataTable();
            try
            {
                return oDB.DB_GetEntity().ToList<GetEntity>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public DC_Login[] GetLoginGroup(string L_ID, string EntityID)
        {
            DataTable dt = new DataTable();
            try
            {
                // The provider's table is kept so the completion message can be logged before
                // mapping.
                dt = (oDB.DB_GetLoginGroup(L_ID, EntityID));
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("Get LoginGroup completed.");
                }
                // The mapping happens after the log line, so a mapping error is still wrapped, but
                // only after "completed" was logged.
                return dt.ToList<DC_Login>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public RMDTO[] GetRMGroup(string RMName, string EntityID)
        {
            DataTable dt = new DataTable();
            try
            {
                return oDB.DB_GetRMGroup(RMName, EntityID).ToList<RMDTO>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }


        /// <summary>
        /// Returns JSON text, not a typed array, built from whatever columns the provider's table
        /// has.
        /// </summary>
        public string GetDealDetails(Int64 CustomerId)
        {
            DataTable dt = new DataTable();
            try
            {
                return ConvertDataTabletoString(oDB.DB_GetDealDetails(CustomerId));
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// The flag goes to the provider unchanged. No range or value check is made here.
        /// </summary>
        public void updateflag(int flag, Int64 CustomerId)
        {
            try
            {
                oDB.DB_UpdateFlag(flag, CustomerId);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public string GetRMDetails(Int64 RMId)
        {
            try
            {
                return ConvertDataTabletoString(oDB.DB_GetRMDetails(RMId));
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public void RMupdateflag(int flag, Int64 RMId)
        {
            try
            {
                oDB.DB_RMUpdateFlag(flag, RMId);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Takes no filter arguments. The provider decides which users are counted.
        /// </summary>
        public DC_Login_Count[] GetLoginUser_Count()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = (oDB.DB_GetLoginUser_Count());
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("Get Login User Count completed.");
                }
                return dt.ToList<DC_Login_Count>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public void UpdateLoginStatus(int status, string L_Id)
        {
            try
            {
                oDB.DB_UpdateLoginStatus(status, L_Id);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Each row becomes a dictionary keyed by column name, and the whole list is serialized
        /// with JavaScriptSerializer. For example, two rows over columns A and B give a JSON array
        /// of two objects, each with keys A and B. An empty table gives "[]". A null table throws
        /// inside the try and is logged and wrapped.
        /// </summary>
        public string ConvertDataTabletoString(DataTable dt)
        {
            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
                Dictionary<string, object> row = null;
                foreach (DataRow dr in dt.Rows)
                {
                    row = new Dictionary<string, object>();
                    foreach (DataColumn col in dt.Columns)
                    {
                        // Column names in one DataTable are distinct, so Add does not meet a
                        // duplicate key within a row.
                        row.Add(col.ColumnName, dr[col]);
                    }
                    rows.Add(row);
                }
                return serializer.Serialize(rows);
            }
            catch (Exception Ex)
            {
                if (oLogger != null)
                {
                    // Logs the inner exception when one exists, otherwise the exception itself,
                    // then wraps the original.
                    oLogger.LogErrorMessage("Error in function 'ConvertDataTabletoString' " + (Ex.InnerException ?? Ex).ToString());
                }
                throw new PelroRioServiceException(Ex);
            }
        }

        #endregion

        #region Overloaded Functions


        /// <summary>
        /// Returns the provider's DataTable directly, with no mapping to a contract type.
        /// </summary>
        public DataTable GetLoginGroupRM(string entityID, string UID)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = (oDB.DBGetLoginGroupRM(entityID,UID));
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("Get Login Group completed.");
                }
                return dt;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }

        }


        public DataTable GetLoginInfoRM(string entityID, string UID)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = (oDB.DBGetLoginInfoRM(entityID, UID));
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("Get Login Info completed.");
                }
                return dt;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }

        }

        /// <summary>
        /// Sorted form of GetMappingRM. It passes exp and dir through to the same provider call,
        /// and when both are left empty it behaves like GetMappingRM.
        /// </summary>
        public DataTable GetMappingSortRM(string LoginID, int PageNumber, int PageSize, int expflag, string exp = "", string dir = "")
        {
            DataTable dt = new DataTable();
            try
            {
                dt = (oDB.DBGetMappingRM(LoginID, PageNumber, PageSize, expflag, exp, dir));
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("Get RM Mapping completed.");
                }
                return dt;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        /// <summary>
        /// Sends empty sort values, the same call GetMappingSortRM makes with its defaults.
        /// </summary>
        public DataTable GetMappingRM(string LoginID, int PageNumber, int PageSize,int expflag)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = (oDB.DBGetMappingRM(LoginID, PageNumber, PageSize,expflag, "", ""));
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("Get RM Mapping completed.");
                }
                return dt;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Adds an RMID filter to the sorted mapping query. Paging, expflag, exp and dir pass
        /// through unchanged.
        /// </summary>
        public DataTable GetMappingRMSortSearch(string LoginID, string RMID, int PageNumber, int PageSize,int expflag, string exp = "", string dir = "")
        {
            DataTable dt = new DataTable();
            try
            {
                dt = (oDB.DBGetMappingRMSearch(LoginID,RMID,PageNumber,PageSize, expflag, exp, dir));
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("Get RM Mapping completed.");
                }
                return dt;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        /// <summary>
        /// Unsorted search that sends empty exp and dir to the same provider method as
        /// GetMappingRMSortSearch.
        /// </summary>
        public DataTable GetMappingRMSearch(string LoginID, string RMID, int PageNumber, int PageSize,int expflag)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = (oDB.DBGetMappingRMSearch(LoginID, RMID, PageNumber, PageSize, expflag,"",""));
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("Get RM Mapping completed.");
                }
                return dt;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Forwards the login ID to the provider's deal lookup and returns its table unchanged.
        /// </summary>
        public DataTable DBGetDealDetailsLID(string LoginID)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = (oDB.DBGetDealDetailsLID(LoginID));
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("Get RM Mapping completed.");
                }
                return dt;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Returns the provider's status table for the entity as is.
        /// </summary>
        public DataTable GetUserStatus(string EntityID)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = (oDB.DBGetUserStatus(EntityID));
                if (oLogger != null)
                {
                    oLogger.LogInformationMessage("Get RM Mapping completed.");
                }
                return dt;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        #endregion
    }

    #endregion

}
