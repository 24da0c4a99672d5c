/*
 * Database side of the MDC and MDA profile imports; each call gets its own accessor for the common
 * database from PELRORIO_DB_FACTORY, and no state is kept between calls. The MDC path is three
 * calls made in order by the service: clear the CES_MDC_STAGING table, bulk-copy parsed records
 * into it inside a transaction, then call SP_CUD_MDC_UserProfiles_In_PelroRio. The MDA path makes
 * one call to SP_MDA_UserProfiles_In_PelroRio per attribute change. Both procedure calls receive
 * the caller's audit details as an XML string built by GetAuditInfoXML, and turn the procedure's
 * output parameters into a PelroRioActionResponse.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.BO.Profiling;
using PelroRio.DataContracts.Profiling;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.DB.Profiling
{
    internal class ProfilingDataProvider
    {
        /// <summary>
        /// Errors are not thrown but returned as an unsuccessful response whose message carries the
        /// full exception text, so callers must inspect Status. The affected row count reaches the
        /// message through the ref counter, e.g. 12 deleted rows give "Successfully deleted 12
        /// record(s) from staging table ...".
        /// </summary>
        internal static PelroRioActionResponse DeleteStagingDataByDate(DateTime bizDate)
        {
            try
            {
                StringBuilder sqlSb = new StringBuilder();
                int counter = 0;
                // The table name is prefixed with the common database name and two dots, so the
                // statement targets that database's default schema whatever database the
                // connection starts in; WITH(ROWLOCK) asks SQL Server for row-level locks during
                // the delete.
                sqlSb.Append(" DELETE FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..[CES_MDC_STAGING] WITH(ROWLOCK) ");
                IFINIQDBAccess finIQDBA = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> lstParams = new List<IDbDataParameter>()
                {
                    finIQDBA.GetDateParameter("@BizDate", bizDate),
                };
                // ExecuteSQL fills counter by reference; counter starts at 0, so the message
                // reports 0 if the accessor leaves it untouched.
                finIQDBA.ExecuteSQL(sqlSb.ToString(), lstParams.ToArray(), ref counter);
                return new PelroRioActionResponse()
                {
                    Status = PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful,
                    ResponseMessage = "Successfully deleted " + counter + " record(s) from staging table where CreatedAt = " + bizDate.ToString("dd-MMM-yyyy HH:mm:ss"),
                };
            }
            catch (Exception ex)
            {
                return new PelroRioActionResponse()
                {
                    Status = PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful,
                    ResponseMessage = "Error occurred while deleting old data from staging table! " + ex.ToString(),
                };
            }
        }
        /// <summary>
        /// Unlike DeleteStagingDataByDate, failures here are rolled back and rethrown rather than
        /// returned, so the only response this method produces is a success with an empty message.
        /// </summary>
        internal static PelroRioActionResponse SaveDataInStagingTable(List<MDCRecord> records)
        {
            IFINIQDBAccess finIQDBA = null;
            PelroRioTransaction tx = null;

            try
            {
                // These in-memory column names are the source side of columnMapping below, so
                // renaming one here needs the same change there.
                DataTable dataTbl = new DataTable("MDC");

                dataTbl.Columns.Add("Field1", typeof(string));
                dataTbl.Columns.Add("Field2", typeof(string));
                dataTbl.Columns.Add("DerivedGroupID", typeof(string));
                dataTbl.Columns.Add("CreatedAt", typeof(DateTime));
                dataTbl.Columns.Add("ProcessingStatus", typeof(string));

                // A null records list throws as the loop starts, before any accessor or
                // transaction exists; an empty list gives a zero-row table that still goes through
                // the bulk copy.
                foreach (MDCRecord rec in records)
                {
                    // DateTime.Now is read once per row, not once per batch, so rows of one import
                    // can carry slightly different CreatedAt values; every row starts with
                    // ProcessingStatus PENDING.
                    dataTbl.Rows.Add(rec.Field1,
                                     rec.Field2,
                                     rec.DerivedGroupID,
                                     DateTime.Now,
                                     "PENDING");
                }

                // Each pair is source column then destination column; only DerivedGroupID is
                // renamed, landing in the InternalGroupID column of CES_MDC_STAGING.
                string[,] columnMapping = new string[,]
                {
                    { "Field1", "Field1" },
                    { "Field2", "Field2" },
                    { "DerivedGroupID", "InternalGroupID" },
                    { "CreatedAt", "CreatedAt" },
                    { "ProcessingStatus", "ProcessingStatus" },
                };

                finIQDBA = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The transaction is opened before the bulk copy so that the copy can be rolled
                // back as a whole if it fails part-way.
                tx = finIQDBA.BeginTransaction(OnErrorAction.RollBack);

                finIQDBA.BulkCopyFromDataTable(dataTbl, "CES_MDC_STAGING", columnMapping);

                finIQDBA.CommitTransaction(OnErrorAction.RollBack, true);

                return new PelroRioActionResponse()
                {
                    Status = NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful,
                    ResponseMessage = string.Empty,
                };
            }
            catch (Exception)
            {
                // tx stays null when the failure happens before BeginTransaction returns, and then
                // there is nothing to roll back; the original exception is rethrown either way.
                if (tx != null && finIQDBA != null)
                    finIQDBA.RollBackTransaction(true);
                throw;
            }
        }

        /// <summary>
        /// The encrypted password change and expiry dates are passed through as opaque strings; the
        /// outcome is read only from the output parameters after the procedure returns.
        /// </summary>
        internal static PelroRioActionResponse ProcessMDC(DataContracts.Profiling.PelroRioAuditRequest auditInfo,
                                                       string PasswordChangeDateCipher,
                                                       string PasswordExpiryDateCipher)
        {
            try
            {
                IFINIQDBAccess finIQDBA = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> lstParams = new List<IDbDataParameter>();

                lstParams.Add(finIQDBA.GetINParameter("@AuditInfoXML", GetAuditInfoXML(auditInfo), System.Data.DbType.String));
                lstParams.Add(finIQDBA.GetINParameter("@PelroRioPasswordChangeDate", PasswordChangeDateCipher, DbType.String));
                lstParams.Add(finIQDBA.GetINParameter("@PelroRioPasswordExpiryDate", PasswordExpiryDateCipher, DbType.String));

                // The four output parameters follow the three inputs; the message output is sized
                // at 2048 characters.
                IDbDataParameter outParam_ActionMessageDelimiter = finIQDBA.GetOUTParameter("@ActionResponseMessageDelimiter", 1, System.Data.DbType.String);
                lstParams.Add(outParam_ActionMessageDelimiter);

                IDbDataParameter outParam_ActionMessage = finIQDBA.GetOUTParameter("@ActionResponseMessage", 2048, System.Data.DbType.String);
                lstParams.Add(outParam_ActionMessage);

                IDbDataParameter outParam_ActionResult = finIQDBA.GetOUTParameter("@ActionResult", 0, System.Data.DbType.Boolean);
                lstParams.Add(outParam_ActionResult);

                IDbDataParameter outParam_ActionErrorCode = finIQDBA.GetOUTParameter("@ActionErrorCode", 0, System.Data.DbType.Int64);
                lstParams.Add(outParam_ActionErrorCode);

                finIQDBA.ExecuteStoredProc("SP_CUD_MDC_UserProfiles_In_PelroRio", lstParams.ToArray());

                PelroRioActionResponse actionResp = new PelroRioActionResponse()
                {
                    Status = PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful,
                    ResponseMessage = string.Empty,
                };

                // Success needs ActionResult to be non-null and convert to true; a false result or
                // a null value both give PS_Unsuccessful with the procedure's message. On success
                // the message is left empty.
                if (outParam_ActionResult.Value != null && Convert.ToBoolean(outParam_ActionResult.Value))
                {
                    actionResp.Status = PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful;
                    actionResp.ResponseMessage = string.Empty;
                }
                else
                {
                    actionResp.Status = PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful;
                    actionResp.ResponseMessage = Convert.ToString(outParam_ActionMessage.Value);
                }

                return actionResp;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same output-parameter handling as ProcessMDC, but for one user attribute change per
        /// call, and the procedure's message is returned on success as well as on failure.
        /// </summary>
        internal static PelroRioActionResponse ProcessMDA(DataContracts.Profiling.PelroRioAuditRequest auditInfo,
                                                       string UserID, string AttributeName, string AttributeValue)
        {
            try
            {
                PelroRioActionResponse actionResp = new PelroRioActionResponse()
                {
                    Status = PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful,
                    ResponseMessage = string.Empty,
                };

                IFINIQDBAccess finIQDBA = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> lstParams = new List<IDbDataParameter>();

                lstParams.Add(finIQDBA.GetINParameter("@AuditInfoXML", GetAuditInfoXML(auditInfo), System.Data.DbType.String));
                lstParams.Add(finIQDBA.GetINParameter("@UserID", UserID, DbType.String));
                lstParams.Add(finIQDBA.GetINParameter("@AttributeName", AttributeName, DbType.String));
                lstParams.Add(finIQDBA.GetINParameter("@AttributeValue", AttributeValue, DbType.String));

                IDbDataParameter outParam_ActionMessageDelimiter = finIQDBA.GetOUTParameter("@ActionResponseMessageDelimiter", 1, System.Data.DbType.String);
                lstParams.Add(outParam_ActionMessageDelimiter);

                IDbDataParameter outParam_ActionMessage = finIQDBA.GetOUTParameter("@ActionResponseMessage", 2048, System.Data.DbType.String);
                lstParams.Add(outParam_ActionMessage);

                IDbDataParameter outParam_ActionResult = finIQDBA.GetOUTParameter("@ActionResult", 0, System.Data.DbType.Boolean);
                lstParams.Add(outParam_ActionResult);

                IDbDataParameter outParam_ActionErrorCode = finIQDBA.GetOUTParameter("@ActionErrorCode", 0, System.Data.DbType.Int64);
                lstParams.Add(outParam_ActionErrorCode);

                finIQDBA.ExecuteStoredProc("SP_MDA_UserProfiles_In_PelroRio", lstParams.ToArray());

                if (outParam_ActionResult.Value != null && Convert.ToBoolean(outParam_ActionResult.Value))
                {
                    actionResp.Status = PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus.PS_Successful;
                    actionResp.ResponseMessage = Convert.ToString(outParam_ActionMessage.Value);
                }
                else
                {
                    actionResp.Status = PelroRio.NDLib.Core.Com.Core_Const.ProcessStatus.PS_Unsuccessful;
                    actionResp.ResponseMessage = Convert.ToString(outParam_ActionMessage.Value);
                }

                return actionResp;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Produces XML with root AuditInfo holding one HostData and one AppData element, each with
        /// a child element per column, e.g.
        /// &lt;AuditInfo&gt;&lt;HostData&gt;&lt;AuditHostIP&gt;...&lt;/AuditHostIP&gt;... Element
        /// names come from the table and column names, so renaming any of them changes the XML the
        /// procedures receive. Only six request properties are written; AuditUserHomeEntityID,
        /// AuditUserRole and AuditUserSessionStartedAt are left out. A null request throws
        /// NullReferenceException.
        /// </summary>
        private static string GetAuditInfoXML(PelroRioAuditRequest AuditRequest)
        {
            System.Data.DataSet ds = new DataSet("AuditInfo");

            DataTable hostTbl = ds.Tables.Add("HostData");

            hostTbl.Columns.Add("AuditHostIP");
            hostTbl.Columns.Add("AuditHostName");
            hostTbl.Columns.Add("OSName");

            DataRow drHostRow = hostTbl.NewRow();

            drHostRow["AuditHostIP"] = AuditRequest.ClientIP;
            drHostRow["AuditHostName"] = AuditRequest.ClientMachineName;
            drHostRow["OSName"] = AuditRequest.ClientOperatingSystem;

            hostTbl.Rows.Add(drHostRow);

            DataTable appTbl = ds.Tables.Add("AppData");

            appTbl.Columns.Add("AppMode");
            appTbl.Columns.Add("AppStartupPath");
            appTbl.Columns.Add("AuditActionBy");

            DataRow drAppRow = appTbl.NewRow();

            drAppRow["AppMode"] = AuditRequest.ApplicationMode;
            drAppRow["AppStartupPath"] = AuditRequest.ApplicationStartupPath;
            drAppRow["AuditActionBy"] = AuditRequest.AuditActionBy;

            appTbl.Rows.Add(drAppRow);

            ds.AcceptChanges();

            return ds.GetXml();
        }
    }
}
