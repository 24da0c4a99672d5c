/*
 * Runs a WCF service that lists, saves, deletes, activates, deactivates and checks for clashes
 * among rows of the Price_Provider table in the common database. Calls enter through
 * PriceProviderEmailSetup, which implements IPriceProviderEmailSetup and passes each call to a new
 * DB_PriceProviderEmailSetup object from GetInstance. For each query that data class gets an
 * accessor from PELRORIO_DB_FACTORY and builds SQL text or a stored-procedure call using the
 * database name from PELRORIO_DBN. It returns either a DataTable or the accessor's boolean result.
 * Read results become arrays of DC_PriceProviderEmailSetup, the string-only shape that crosses the
 * wire in both directions. The save operations never run the duplicate check, so a client that
 * wants unique codes and priorities has to call Check_Duplicate first.
 */
using System;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Data;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace Pelrorio.Service.PriceProviderEmailSetup
{
    /// <summary>
    /// Carries one provider record across the service boundary in both directions. Every member is
    /// a string, including timestamps, amount limits and the YN flags, so any formatting or parsing
    /// is left to the caller and to the database.
    /// </summary>
    public class DC_PriceProviderEmailSetup
    {
        [DataMember()]
        public string PP_ID { get; set; }

        [DataMember()]
        public string PP_CODE { get; set; }

        [DataMember()]
        public string PP_Name { get; set; }

        [DataMember()]
        public string PP_Email_To { get; set; }

        [DataMember()]
        public string PP_Email_From { get; set; }

        [DataMember()]
        public string PP_Email_CC { get; set; }

        [DataMember()]
        public string PP_Email_Bcc { get; set; }

        [DataMember()]
        public string PP_Created_By { get; set; }

        [DataMember()]
        public string PP_Created_At { get; set; }

        [DataMember()]
        public string PP_Updated_By { get; set; }

        [DataMember()]
        public string PP_Updated_At { get; set; }

        /// <summary>
        /// The Misc, Customer, Amount_Limit, Round_Strike and Premium override members are never
        /// selected, inserted or updated in this file. Reads have no column for them, and whatever
        /// a caller puts in them is dropped on every write.
        /// </summary>
        [DataMember()]
        public string PP_Misc1 { get; set; }

        [DataMember()]
        public string PP_Misc2 { get; set; }

        [DataMember()]
        public string PP_Misc3 { get; set; }

        [DataMember()]
        public string PP_Misc4 { get; set; }

        [DataMember()]
        public string PP_Misc5 { get; set; }

        [DataMember()]
        public string PP_Customer_ID { get; set; }

        [DataMember()]
        public string PP_ConsiderForBestPriceYN { get; set; }

        /// <summary>
        /// The filtered reads match exactly 'Y' or 'N', and the flag methods write only those two
        /// letters. A row holding any other value, or NULL, appears only in the unfiltered list.
        /// </summary>
        [DataMember()]
        public string PP_ActiveYN { get; set; }

        [DataMember()]
        public string PP_Type { get; set; }

        [DataMember()]
        public string Amount_Limit_1 { get; set; }

        [DataMember()]
        public string Amount_Limit_2 { get; set; }

        [DataMember()]
        public string Amount_Limit_3 { get; set; }

        [DataMember()]
        public string PP_Round_Strike_Diff { get; set; }

        [DataMember()]
        public string Premium_Override_Allowed_YN { get; set; }

        /// <summary>
        /// Check_Duplicate compares this value, together with PP_CODE, against other providers,
        /// using trimmed strings in C#.
        /// </summary>
        [DataMember()]
        public string PP_Priority { get; set; }

        [DataMember()]
        public string Code { get; set; }

        [DataMember()]
        public string ResponseMethod { get; set; }

        [DataMember()]
        public string PP_QueueToRead { get; set; }

        [DataMember()]
        public string PP_QueueToWrite { get; set; }


    }

    /// <summary>
    /// Handles data access for the Price_Provider table. Every method fetches its own accessor into
    /// oConn before using it and returns either a DataTable or the accessor's success flag. Values
    /// go through parameters, while the database name is spliced into the SQL text.
    /// </summary>
    [Serializable]
    class DB_PriceProviderEmailSetup
    {
        /// <summary>
        /// Every method overwrites this field at its start, so it holds only the accessor of the
        /// latest call made on this object.
        /// </summary>
        private PelroRio.SVCLib.Core.DB.IFINIQDBAccess oConn;
        /// <summary>
        /// Each GetInstance call reassigns this field, so it points to the most recently created
        /// object. The service methods use the reference that GetInstance returns, not this field.
        /// </summary>
        private static DB_PriceProviderEmailSetup _Instance = null;

        internal static DB_PriceProviderEmailSetup GetInstance()
        {
            try
            {
                // Builds a new object on every call, so no accessor is carried from one service
                // request to the next.
                _Instance = new DB_PriceProviderEmailSetup();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
            return _Instance;
        }

        #region Get Data

        /// <summary>
        /// Returns every provider, whatever its active flag. The database name comes from
        /// PELRORIO_DBN at run time.
        /// </summary>
        public DataTable DB_GetPriceProviderDetails()
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                // The accessor is picked by DBN.CommonDBName, but the SQL names the table in three
                // parts with PELRORIO_DBN.Instance().CommonDBName. The query therefore targets
                // that database on the accessor's server.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                // with(nolock) reads without taking shared locks, so a row being saved at the same
                // moment can be read in its uncommitted state.
                sbSql.Append("SELECT PP_ID, PP_CODE, PP_Name, PP_Email_From, PP_Email_To, PP_Email_CC, PP_Email_Bcc, PP_Type, PP_Priority, PP_ConsiderForBestPriceYN, Code, ResponseMethod, PP_ActiveYN ,PP_Created_By, PP_Created_At, PP_Updated_By ,  PP_Updated_At,PP_QueueToRead,PP_QueueToWrite FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider with(nolock)");
                return oConn.GetDataTable(sbSql.ToString());
            }
            catch (Exception Ex)
            {
                // Any failure, such as a connection error or a bad database name, reaches the
                // caller wrapped in PelroRioServiceException.
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Returns the same columns as the full list, limited to rows whose PP_ActiveYN is exactly
        /// 'Y'. All three reads feed the same contract type, so their select lists must stay in
        /// step.
        /// </summary>
        public DataTable DB_Active_GetPriceProviderDetails()
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                sbSql.Append("SELECT PP_ID, PP_CODE, PP_Name, PP_Email_From, PP_Email_To, PP_Email_CC, PP_Email_Bcc, PP_Type, PP_Priority, PP_ConsiderForBestPriceYN, Code, ResponseMethod,PP_ActiveYN , PP_Created_By, PP_Created_At, PP_Updated_By , PP_Updated_At,PP_QueueToRead,PP_QueueToWrite FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider with(nolock)");
                // The leading space keeps WHERE apart from the nolock hint, because the text
                // appended just before ends with no whitespace.
                sbSql.AppendLine(" WHERE PP_ActiveYN = 'Y' ");
                return oConn.GetDataTable(sbSql.ToString());
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Mirrors the active read with PP_ActiveYN = 'N'. Together the two filtered lists can hold
        /// fewer rows than the full list.
        /// </summary>
        public DataTable DB_Deactive_GetPriceProviderDetails()
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                sbSql.Append("SELECT PP_ID, PP_CODE, PP_Name, PP_Email_From, PP_Email_To, PP_Email_CC, PP_Email_Bcc, PP_Type, PP_Priority, PP_ConsiderForBestPriceYN, Code, ResponseMethod,PP_ActiveYN , PP_Created_By, PP_Created_At, PP_Updated_By ,  PP_Updated_At,PP_QueueToRead,PP_QueueToWrite FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider with(nolock)");
                sbSql.AppendLine(" WHERE PP_ActiveYN = 'N' ");
                return oConn.GetDataTable(sbSql.ToString());
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        #endregion

        #region Insert, Update, Delete

        /// <summary>
        /// Sends seventeen values to usp_Insert_Price_Provider. The updated-by and updated-at
        /// members are not passed, so on this path anything a caller puts in them is ignored, while
        /// PP_ActiveYN is passed.
        /// </summary>
        internal bool DB_Insert_Update_PriceProviderDetails(DC_PriceProviderEmailSetup PriceSetup)
        {
            try
            {
                // The array length must equal the number of slots filled below, because any slot
                // left unfilled stays null and is handed to the accessor that way.
                IDbDataParameter[] sqlParams = new IDbDataParameter[17];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                sqlParams[0] = oConn.GetINParameter("@PP_ID", PriceSetup.PP_ID, DbType.String);
                sqlParams[1] = oConn.GetINParameter("@PP_CODE", PriceSetup.PP_CODE, DbType.String);
                sqlParams[2] = oConn.GetINParameter("@PP_Name", PriceSetup.PP_Name, DbType.String);

                sqlParams[3] = oConn.GetINParameter("@PP_Type", PriceSetup.PP_Type, DbType.String);
                sqlParams[4] = oConn.GetINParameter("@PP_Priority", PriceSetup.PP_Priority, DbType.String);
                sqlParams[5] = oConn.GetINParameter("@PP_BestPriceYN", PriceSetup.PP_ConsiderForBestPriceYN, DbType.String);
                sqlParams[6] = oConn.GetINParameter("@Code", PriceSetup.Code, DbType.String);
                sqlParams[7] = oConn.GetINParameter("@ResponseMethod", PriceSetup.ResponseMethod, DbType.String);
                sqlParams[8] = oConn.GetINParameter("@PP_Created_By", PriceSetup.PP_Created_By, DbType.String);
                sqlParams[9] = oConn.GetINParameter("@PP_Created_At", PriceSetup.PP_Created_At, DbType.String);
                sqlParams[10] = oConn.GetINParameter("@PP_ActiveYN", PriceSetup.PP_ActiveYN, DbType.String);
                sqlParams[11] = oConn.GetINParameter("@PP_QueueToRead", PriceSetup.PP_QueueToRead, DbType.String);
                sqlParams[12] = oConn.GetINParameter("@PP_QueueToWrite", PriceSetup.PP_QueueToWrite, DbType.String);
                sqlParams[13] = oConn.GetINParameter("@PP_Email_From", PriceSetup.PP_Email_From, DbType.String);
                sqlParams[14] = oConn.GetINParameter("@PP_Email_To", PriceSetup.PP_Email_To, DbType.String);
                sqlParams[15] = oConn.GetINParameter("@PP_Email_CC", PriceSetup.PP_Email_CC, DbType.String);
                sqlParams[16] = oConn.GetINParameter("@PP_Email_Bcc", PriceSetup.PP_Email_Bcc, DbType.String);

                // The procedure is called by its db..name form, built from the PELRORIO_DBN
                // database name. The accessor's boolean comes back unchanged as the method's
                // result.
                if (
                                   oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Insert_Price_Provider",
                                                 sqlParams)
                )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Rethrows to PriceProviderEmailSetup, which wraps the exception in
                // PelroRioServiceException.
                throw ex;
            }
        }

        internal bool DB_Update_PriceProviderDetails(DC_PriceProviderEmailSetup PriceSetup)
        {
            try
            {
                IDbDataParameter[] sqlParams = new IDbDataParameter[18];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                sqlParams[0] = oConn.GetINParameter("@PP_ID", PriceSetup.PP_ID, DbType.String);
                sqlParams[1] = oConn.GetINParameter("@PP_CODE", PriceSetup.PP_CODE, DbType.String);
                sqlParams[2] = oConn.GetINParameter("@PP_Name", PriceSetup.PP_Name, DbType.String);

                sqlParams[3] = oConn.GetINParameter("@PP_Type", PriceSetup.PP_Type, DbType.String);
                sqlParams[4] = oConn.GetINParameter("@PP_Priority", PriceSetup.PP_Priority, DbType.String);
                sqlParams[5] = oConn.GetINParameter("@PP_BestPriceYN", PriceSetup.PP_ConsiderForBestPriceYN, DbType.String);
                sqlParams[6] = oConn.GetINParameter("@Code", PriceSetup.Code, DbType.String);
                sqlParams[7] = oConn.GetINParameter("@ResponseMethod", PriceSetup.ResponseMethod, DbType.String);
                sqlParams[8] = oConn.GetINParameter("@PP_Created_By", PriceSetup.PP_Created_By, DbType.String);
                sqlParams[9] = oConn.GetINParameter("@PP_Created_At", PriceSetup.PP_Created_At, DbType.String);
                sqlParams[10] = oConn.GetINParameter("@PP_Updated_By", PriceSetup.PP_Updated_By, DbType.String);
                sqlParams[11] = oConn.GetINParameter("@PP_Updated_At", PriceSetup.PP_Updated_At, DbType.String);
                sqlParams[12] = oConn.GetINParameter("@PP_QueueToRead", PriceSetup.PP_QueueToRead, DbType.String);
                sqlParams[13] = oConn.GetINParameter("@PP_QueueToWrite", PriceSetup.PP_QueueToWrite, DbType.String);
                sqlParams[14] = oConn.GetINParameter("@PP_Email_From", PriceSetup.PP_Email_From, DbType.String);
                sqlParams[15] = oConn.GetINParameter("@PP_Email_To", PriceSetup.PP_Email_To, DbType.String);
                sqlParams[16] = oConn.GetINParameter("@PP_Email_CC", PriceSetup.PP_Email_CC, DbType.String);
                sqlParams[17] = oConn.GetINParameter("@PP_Email_Bcc", PriceSetup.PP_Email_Bcc, DbType.String);

                if (oConn.ExecuteStoredProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Update_Price_Provider",
                                                 sqlParams)
                )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Changes only the two audit columns of the row with the given PP_ID. The active flag and
        /// every other field stay as they are.
        /// </summary>
        internal bool DB_Reflect_Update(string PP_Updated_At, string PP_Updated_By, string PP_ID)
        {
            try
            {
                IDbDataParameter[] sqlParams = new IDbDataParameter[3];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                StringBuilder sb_Sql = new StringBuilder();

                sqlParams[0] = oConn.GetINParameter("@PP_Updated_By", PP_Updated_By, DbType.String);
                sqlParams[1] = oConn.GetINParameter("@PP_Updated_At", PP_Updated_At, DbType.String);
                sqlParams[2] = oConn.GetINParameter("@PP_ID", PP_ID, DbType.String);

                sb_Sql.Append("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider ");
                sb_Sql.AppendLine(" SET  PP_Updated_By = @PP_Updated_By, PP_Updated_At= @PP_Updated_At ");
                // The AppendLine before this call has already ended the SET line, so WHERE needs
                // no leading space.
                sb_Sql.AppendLine("WHERE PP_ID=@PP_ID");

                if (oConn.ExecuteSQL(sb_Sql.ToString(), sqlParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Delete
        /// <summary>
        /// Removes the row outright instead of marking it inactive. A PP_ID that matches no row
        /// still runs the DELETE without an SQL error, and the result then depends on what
        /// ExecuteSQL reports.
        /// </summary>
        internal bool DB_Delete_PriceProviderDetails(string PP_ID)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                IDbDataParameter[] sqlParams = new IDbDataParameter[1];
                sqlParams[0] = oConn.GetINParameter("@PP_ID", PP_ID, DbType.String);

                sbSql.Append("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider ");
                sbSql.AppendLine("WHERE PP_ID = @PP_ID");

                if (oConn.ExecuteSQL(sbSql.ToString(), sqlParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // A bare throw keeps the original stack trace, and the service layer then adds its
                // own wrapper.
                throw;
            }
        }
        #endregion


        #region ActivateYN_Flag

        /// <summary>
        /// Sets PP_ActiveYN to 'Y' and stamps the row with the caller's updated-at and updated-by
        /// strings. The time comes from the caller, not from the database server's clock.
        /// </summary>
        internal bool DB_ActivateYN_Flag(string PP_Updated_At, string PP_Updated_By, string PP_ID)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                IDbDataParameter[] sqlParams = new IDbDataParameter[3];
                sqlParams[0] = oConn.GetINParameter("@PP_Updated_At", PP_Updated_At, DbType.String);
                sqlParams[1] = oConn.GetINParameter("@PP_Updated_By", PP_Updated_By, DbType.String);
                sqlParams[2] = oConn.GetINParameter("@PP_ID", PP_ID, DbType.String);

                sbSql.Append("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider ");
                sbSql.AppendLine(" SET PP_ActiveYN = 'Y', PP_Updated_At= @PP_Updated_At, PP_Updated_By = @PP_Updated_By ");
                sbSql.AppendLine("WHERE PP_ID = @PP_ID");

                if (oConn.ExecuteSQL(sbSql.ToString(), sqlParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region DeactivateYN_Flag

        /// <summary>
        /// Matches DB_ActivateYN_Flag except that it writes 'N'. That moves the row out of
        /// Active_GetPriceProviderDetails and into Deactive_GetPriceProviderDetails.
        /// </summary>
        internal bool DB_DeactivateYN_Flag(string PP_Updated_At, string PP_Updated_By, string PP_ID)
        {
            try
            {
                StringBuilder sbSql = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                IDbDataParameter[] sqlParams = new IDbDataParameter[3];
                sqlParams[0] = oConn.GetINParameter("@PP_Updated_At", PP_Updated_At, DbType.String);
                sqlParams[1] = oConn.GetINParameter("@PP_Updated_By", PP_Updated_By, DbType.String);
                sqlParams[2] = oConn.GetINParameter("@PP_ID", PP_ID, DbType.String);

                sbSql.Append("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider ");
                sbSql.AppendLine(" SET PP_ActiveYN = 'N', PP_Updated_At= @PP_Updated_At, PP_Updated_By = @PP_Updated_By ");
                sbSql.AppendLine("WHERE PP_ID = @PP_ID");

                if (oConn.ExecuteSQL(sbSql.ToString(), sqlParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion



        #region Duplication Check
        /// <summary>
        /// Returns one of four strings. It gives 'priority' or 'ppcode' when another provider
        /// already holds that value, 'true' when a clashing row came back but neither value
        /// compares equal in C#, and 'false' when no other provider shares either value. A null
        /// argument throws on Trim before any database work.
        /// </summary>
        internal string DB_Check_Duplicate(string PP_Priority, string PP_CODE, string PP_ID)
        {
            try
            {
                // Trimming up front means the SQL match and the later C# comparisons both use the
                // trimmed values. The further Trim calls below change nothing more.
                PP_CODE = PP_CODE.Trim();
                PP_Priority = PP_Priority.Trim();

                DataTable dt = new DataTable();
                StringBuilder sbSql = new StringBuilder();
                IDbDataParameter[] sqlParams = new IDbDataParameter[3];

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                sqlParams[0] = oConn.GetINParameter("@PP_ID", PP_ID.Trim(), DbType.String);
                sqlParams[1] = oConn.GetINParameter("@PP_CODE", PP_CODE.Trim(), DbType.String);
                sqlParams[2] = oConn.GetINParameter("@PP_Priority", PP_Priority.Trim(), DbType.String);

                // IF EXISTS runs the inner SELECT only when at least one clashing row exists. With
                // no clash the batch returns no row set, and the code below treats a table with no
                // rows as no duplicate.
                sbSql.Append(" IF EXISTS (SELECT PP_Priority,PP_CODE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider WITH (NOLOCK) ");
                // Excluding the record's own PP_ID lets an edit keep its current code and priority
                // without clashing with itself.
                sbSql.AppendLine(" WHERE PP_ID <> @PP_ID");
                sbSql.AppendLine("AND ( PP_CODE = @PP_CODE OR PP_Priority = @PP_Priority)) ");
                sbSql.AppendLine("BEGIN ");
                sbSql.AppendLine("SELECT PP_ID, PP_Priority, PP_CODE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Price_Provider WITH (NOLOCK) ");
                sbSql.AppendLine(" WHERE PP_ID <> @PP_ID");
                sbSql.AppendLine();
                sbSql.AppendLine("AND ( PP_CODE = @PP_CODE OR PP_Priority = @PP_Priority) ");
                sbSql.AppendLine("END");

                dt = oConn.GetDataTable(sbSql.ToString(), sqlParams);
                if (dt.Rows.Count > 0)
                {
                    // Only the first row is examined, and with no ORDER BY the server decides
                    // which row comes first. Priority is tested first, so a row matching both
                    // values gives 'priority'. Example: another provider has ID 7, code AB and
                    // priority 3. Checking priority 4, code AB, ID 9 finds column 1 = '3' not
                    // equal to '4', then column 2 = 'AB', so the result is 'ppcode'.
                    if (dt.Rows[0][1].ToString() == PP_Priority)
                    {
                        return "priority";
                    }
                    else if (dt.Rows[0][2].ToString() == PP_CODE)
                    {
                        return "ppcode";
                    }
                    else
                    {
                        // Reached when SQL matched a value that ordinal C# string equality does
                        // not treat as equal, for example a difference the database collation
                        // ignores.
                        return "true";
                    }
                }
                else
                {
                    return "false";
                }
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        #endregion

    }

    /// <summary>
    /// WCF implementation of IPriceProviderEmailSetup. Each call asks GetInstance for a fresh
    /// DB_PriceProviderEmailSetup, so no data-access state is shared between requests. Write
    /// operations wrap any exception in PelroRioServiceException. The read operations rethrow
    /// unchanged because the data layer has already wrapped the exception.
    /// </summary>
    public class PriceProviderEmailSetup : IPriceProviderEmailSetup
    {
        #region Get Data

        /// <summary>
        /// Converts each row of the full table into a contract object with the ToList extension,
        /// then returns an array because the contract declares arrays.
        /// </summary>
        public DC_PriceProviderEmailSetup[] GetPriceProviderDetails()
        {
            try
            {
                return DB_PriceProviderEmailSetup.GetInstance().DB_GetPriceProviderDetails().ToList<DC_PriceProviderEmailSetup>().ToArray();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        public DC_PriceProviderEmailSetup[] Active_GetPriceProviderDetails()
        {
            try
            {
                return DB_PriceProviderEmailSetup.GetInstance().DB_Active_GetPriceProviderDetails().ToList<DC_PriceProviderEmailSetup>().ToArray();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        public DC_PriceProviderEmailSetup[] Deactive_GetPriceProviderDetails()
        {
            try
            {
                return DB_PriceProviderEmailSetup.GetInstance().DB_Deactive_GetPriceProviderDetails().ToList<DC_PriceProviderEmailSetup>().ToArray();
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }
        #endregion

        #region Insert, Update, Delete

        /// <summary>
        /// Passes the record straight to the data layer with no duplicate check.
        /// </summary>
        public bool Insert_Update_PriceProviderDeatils(DC_PriceProviderEmailSetup PriceSetup)
        {
            try
            {
                return DB_PriceProviderEmailSetup.GetInstance().DB_Insert_Update_PriceProviderDetails(PriceSetup);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool Update_PriceProviderDeatils(DC_PriceProviderEmailSetup PriceSetup)
        {
            try
            {
                return DB_PriceProviderEmailSetup.GetInstance().DB_Update_PriceProviderDetails(PriceSetup);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Deletes the row for good; DeactivateYN_Flag is the reversible alternative.
        /// </summary>
        public bool Delete_PriceProviderDetails(string PP_ID)
        {
            try
            {
                return DB_PriceProviderEmailSetup.GetInstance().DB_Delete_PriceProviderDetails(PP_ID);

            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        public bool ActivateYN_Flag(string PP_Updated_At, string PP_Updated_By, string PP_ID)
        {
            try
            {
                return DB_PriceProviderEmailSetup.GetInstance().DB_ActivateYN_Flag(PP_Updated_At, PP_Updated_By, PP_ID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public bool DeactivateYN_Flag(string PP_Updated_At, string PP_Updated_By, string PP_ID)
        {
            try
            {
                return DB_PriceProviderEmailSetup.GetInstance().DB_DeactivateYN_Flag(PP_Updated_At, PP_Updated_By, PP_ID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        #endregion


        #region Duplication Check
        /// <summary>
        /// The data layer's string reaches the client unchanged, so the client must compare it
        /// against 'priority', 'ppcode', 'true' and 'false'.
        /// </summary>
        public string Check_Duplicate(string PP_Priority, string PP_CODE, string PP_ID)
        {
            try
            {
                return DB_PriceProviderEmailSetup.GetInstance().DB_Check_Duplicate(PP_Priority, PP_CODE, PP_ID);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        #endregion
    }


    /// <summary>
    /// WCF takes each operation name from its method name by default, so renaming any method here
    /// changes the operation that existing clients call.
    /// </summary>
    [ServiceContract()]
    public interface IPriceProviderEmailSetup
    {
        [OperationContract]
        DC_PriceProviderEmailSetup[] GetPriceProviderDetails();

        [OperationContract]
        DC_PriceProviderEmailSetup[] Active_GetPriceProviderDetails();

        [OperationContract]
        DC_PriceProviderEmailSetup[] Deactive_GetPriceProviderDetails();

        [OperationContract]
        bool Insert_Update_PriceProviderDeatils(DC_PriceProviderEmailSetup PriceSetup);

        [OperationContract]
        bool Update_PriceProviderDeatils(DC_PriceProviderEmailSetup PriceSetup);

        [OperationContract]
        bool Delete_PriceProviderDetails(string PP_ID);

        [OperationContract]
        bool ActivateYN_Flag(string PP_Updated_At, string PP_Updated_By, string PP_ID);

        [OperationContract]
        bool DeactivateYN_Flag(string PP_Updated_At, string PP_Updated_By, string PP_ID);

        [OperationContract]
        string Check_Duplicate(string PP_Priority, string PP_CODE, string PP_ID);
    }
}
