/*
 * Data access for the term sheet uploader: each method gets an accessor on the common database,
 * binds one or two string parameters and reads the first row of the result. Key lookups in
 * Common_Data and Config_Settings supply the SFTP and switch settings. Stored procedures keyed by
 * RFQ ID supply the file location, file name, entity, payoff and note master ID, and another
 * returns the generated document rows. The four key and file lookups log through the shared logger
 * before rethrowing, while the note master, entity and payoff lookups wrap the failure in a new
 * exception that keeps the original as inner exception.
 */
using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.UploadTermSheets
{
    class DB_UploadTermSheets
    {
        /// <summary>
        /// Same logger instance as the service class; written only when a lookup fails, before the
        /// exception is rethrown.
        /// </summary>
        private Logger oLogger;

        public DB_UploadTermSheets(Logger oLogger1)
        {
            this.oLogger = oLogger1;
        }
		
        /// <summary>
        /// Returns Data_Value from the first Common_Data row whose Data_Type equals the argument,
        /// or null when nothing matches. The service reads every connection setting and the final
        /// term sheet event code through this method.
        /// </summary>
        internal string DB_GetSFTPDetails(string Data_Value)
        {

            IFINIQDBAccess oDBAccess;
            StringBuilder strBuilder = new StringBuilder();
           IDbDataParameter[] parameters = new IDbDataParameter[1];
            DataTable dt = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The database name comes from configuration and is spliced into the text, while
                // the key itself is passed as a parameter. WITH(NOLOCK) reads without taking
                // shared locks.
                strBuilder.AppendLine(" Select Data_Value FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data WITH(NOLOCK) ");

                strBuilder.AppendLine("WHERE Data_Type = @Data_Type");

                parameters[0] = oDBAccess.GetINParameter("@Data_Type", Data_Value, DbType.String);


                dt = oDBAccess.GetDataTable(strBuilder.ToString(), parameters);

                // If several rows share the key, only the first is used.
                if (dt != null && dt.Rows.Count > 0)
                    return dt.Rows[0]["Data_Value"].ToString();
                else
                    return null;

            }
            catch (Exception ex)
            {

                oLogger.LogErrorMessage("Error in function 'DB_GetSFTPDetails' " + ex.ToString());
                throw ex;
            }
         
            finally
            {
                // The returned string is extracted before finally runs, so disposing the table
                // here does not affect the result.
                if (dt != null)
                    dt.Dispose();

                oDBAccess = null;
                strBuilder = null;
            }
            
        }



        /// <summary>
        /// Returns the first column of the first row from the file-location procedure for this RFQ
        /// ID, or null when nothing comes back. The service treats the value as a full local file
        /// path.
        /// </summary>
        internal string DB_GetFileLocation(string rfqid)
        {

            IFINIQDBAccess oDBAccess;
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            DataTable dt = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters[0] = oDBAccess.GetINParameter("@RFQID", rfqid, DbType.String);
                

                // Stored procedure call, so no SQL text is built here.
                dt = oDBAccess.GetDataTableFromStProc("usp_Get_Avaloq_SFTP_FileLocation", parameters);

                if (dt != null && dt.Rows.Count > 0)
                    return dt.Rows[0][0].ToString();
                else
                    return null;

            }
            catch (Exception ex)
            {

                oLogger.LogErrorMessage("Error in function 'DB_GetFileLocation' " + ex.ToString());
                throw ex;
            }

            finally
            {
                if (dt != null)
                    dt.Dispose();

                oDBAccess = null;
            }
            

        }


        /// <summary>
        /// Reads the Filename column of the first row from the file-name procedure. The service
        /// appends an output extension to this value and uses the result as the remote path.
        /// </summary>
        internal string DB_GetFilename(string rfqid)
        {

            IFINIQDBAccess oDBAccess;
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            DataTable dt = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameters[0] = oDBAccess.GetINParameter("@RFQID", rfqid, DbType.String);
                

                dt = oDBAccess.GetDataTableFromStProc("usp_Get_Avaloq_SFTP_FileName", parameters);

                if (dt != null && dt.Rows.Count > 0)
                    return dt.Rows[0]["Filename"].ToString();
                else
                    return null;

            }
            catch (Exception ex)
            {

                oLogger.LogErrorMessage("Error in function 'DB_GetFilename' " + ex.ToString());
                throw ex;
            }

            finally
            {
                if (dt != null)
                    dt.Dispose();

                oDBAccess = null;
            }

        }
        /// <summary>
        /// Same lookup shape as DB_GetSFTPDetails, but against Config_Settings: returns
        /// Default_Value by Setting_Name, or null when no row matches.
        /// </summary>
        internal string DB_GetConfigSettings(string Setting_Name)
        {

            IFINIQDBAccess oDBAccess;
            StringBuilder strBuilder = new StringBuilder();
            IDbDataParameter[] parameters = new IDbDataParameter[1];
            DataTable dt = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strBuilder.AppendLine(" Select Default_Value FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Config_Settings WITH(NOLOCK) ");

                strBuilder.AppendLine("WHERE Setting_Name = @Setting_Name");

                parameters[0] = oDBAccess.GetINParameter("@Setting_Name", Setting_Name, DbType.String);


                dt = oDBAccess.GetDataTable(strBuilder.ToString(), parameters);

                if (dt != null && dt.Rows.Count > 0)
                    return dt.Rows[0]["Default_Value"].ToString();
                else
                    return null;

            }
            catch (Exception ex)
            {

                oLogger.LogErrorMessage("Error in function 'DB_GetConfigSettings' " + ex.ToString());
                throw ex;
            }

            finally
            {
                if (dt != null)
                    dt.Dispose();
                oDBAccess = null;
                strBuilder = null;
            }
        }

        internal DataTable DBGetDocBody(string TokenId, string PrimaryTransactionNumber, string SecondaryTransactionNumber, string TertiaryTransactionNumber, string EventCode)
        {
            try
            {

                if (PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DocGen_UseDocGenDbForDocumentTracking", 0, "").ToUpper().Trim().StartsWith("Y"))
                {
                    IFINIQDBAccess oDBAccess2 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DOCGenDBName);
                }
                else
                {
                    IFINIQDBAccess oDBAccess2 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The document query runs on the common database, with the procedure name
                // qualified by that database name. Only PrimaryTransactionNumber and EventCode are
                // sent as parameters. The DataTable is returned undisposed, so the caller owns it.
                IFINIQDBAccess oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = oDBAccess.GetINParameter("@NoteMasterID", PrimaryTransactionNumber, DbType.String);
                parameters[1] = oDBAccess.GetINParameter("@FinalTermsheetEventCode", EventCode, DbType.String);
                return oDBAccess.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_SFTP_Termsheet_via_Docgen", parameters);
            }
            catch (Exception ex)
            {
                
                throw ex;
            }
        }

        /// <summary>
        /// Assumes at least one row. An empty result makes Rows[0] throw, and that exception is
        /// rethrown wrapped with the method name.
        /// </summary>
        public string DB_GetNoteMasterIDFromRFQID(string RFQID)
        {
            IFINIQDBAccess oDBAccess;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = oDBAccess.GetINParameter("@RFQID", RFQID, DbType.String);

                DataTable dt = oDBAccess.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Get_NoteMasterID_from_RFQID", parameters);
                return dt.Rows[0][0].ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetNoteMasterIDFromRFQID : " + ex.Message, ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }


        /// <summary>
        /// The first column is parsed as a long, so a non-numeric value or an empty result ends in
        /// a wrapped exception rather than a default ID.
        /// </summary>
        public long DB_GetEntityIDFromRFQID(string RFQID)
        {
            IFINIQDBAccess oDBAccess;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = oDBAccess.GetINParameter("@RFQID", RFQID, DbType.String);


                DataTable dt = oDBAccess.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Get_EntityID_from_RFQID", parameters);
                return long.Parse(dt.Rows[0][0].ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetEntityIDFromRFQID : " + ex.Message, ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }

        /// <summary>
        /// Unlike the other RFQ lookups, a null or empty result returns an empty string, so callers
        /// can apply string methods to it without a null check.
        /// </summary>
        public string DB_GetPayoffFromRFQID(string RFQID)
        {
            IFINIQDBAccess oDBAccess;
           
            DataTable dt = null;
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = oDBAccess.GetINParameter("@RFQID", RFQID, DbType.String);


                dt = oDBAccess.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Get_Payoff_From_RFQID", parameters);

                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.Rows[0][0].ToString();
                }
                return "";
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetPayoffFromRFQID : " + ex.Message, ex);
            }
            finally
            {
                oDBAccess = null;
            }
        }
    }
}
