/*
 * Implements license checks for an entity group on top of PelroRio_Security_BASE.
 * DB_FillSecurityInfo reads the Misc2 and Misc1 columns of LicenseKey for the license group of the
 * logged-in user's active home entity. DB_GetActiveLoginCount and DB_GetSessionCount then count
 * logins for the group name held in the base class field m_UdtSecInfo.FS_Misc1, so they depend on
 * that field holding the group name that Misc1 carries in the fill query. All three queries run
 * against the common database and take their values as parameters. The fill method and
 * DecipherLicenseToken rethrow failures, while the two count methods report failures as Db_Error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Linq;
using Microsoft.VisualBasic;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Cryptography;


namespace PelroRio.BO.LSSLIB
{
    /// <summary>
    /// Uses the base constructor for setup and overrides only the data access and token decryption
    /// steps.
    /// </summary>
    internal class PelroRio_Security_EntityGroup : PelroRio_Security_BASE
    {
        internal PelroRio_Security_EntityGroup(int HomeEntityIDOfLogin) : base(HomeEntityIDOfLogin)
        { }

        /// <summary>
        /// Returns Db_Successful with the table when at least one row matches. Otherwise it returns
        /// Db_No_Data and never assigns SecurityInfoDataTable. Any exception from the accessor
        /// reaches the caller unchanged.
        /// </summary>
        internal override FillSecurityInfoResponse DB_FillSecurityInfo(long HomeEntityIDOfLogin)
        {
            try
            {
                // This instance represents the response of the entire Transaction
                FillSecurityInfoResponse TransactionResponse = new FillSecurityInfoResponse();

                StringBuilder sb_Insert = new StringBuilder();
                IFINIQDBAccess dbAccessObject;
                List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
                sb_Insert.Append("SELECT [LK].[Misc2] ");
                sb_Insert.Append("\t,[LK].[Misc1] ");
                sb_Insert.Append("FROM [LicenseKey] [LK] WITH (NOLOCK) ");
                // The join yields one row for each LicenseKey whose Misc1 equals the entity's
                // License_Group_Name, so an inactive or unknown entity yields no rows.
                sb_Insert.Append("INNER JOIN [Entity_Master] [EM] WITH (NOLOCK) ON [LK].[Misc1] = [EM].[License_Group_Name] ");
                sb_Insert.Append("WHERE [EM].[Entity_ID] = @HomeEntityIDOfLoggedInUser ");
                sb_Insert.Append("\tAND [EM].[ActiveYN] = 'Y' ");


                dbAccessObject = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The long ID is cast to int, which in the default unchecked context keeps only
                // its low 32 bits, so IDs must fit in an int.
                dbParams.Add(dbAccessObject.GetIntParameter("@HomeEntityIDOfLoggedInUser", (int)HomeEntityIDOfLogin));

                DataTable O_dtblSecurityInfo_Local = dbAccessObject.GetDataTable(sb_Insert.ToString(), dbParams.ToArray());

                if (O_dtblSecurityInfo_Local != null && O_dtblSecurityInfo_Local.Rows.Count > 0)
                {
                    TransactionResponse.DTR_FillSecurityInfo = Database_Transaction_Response.Db_Successful;
                    TransactionResponse.SecurityInfoDataTable = O_dtblSecurityInfo_Local;
                }
                else
                {
                    //In DB_FillSecurityInfo no records found is being treated as valid behavior
                    TransactionResponse.DTR_FillSecurityInfo = Database_Transaction_Response.Db_No_Data;
                }

                return TransactionResponse;
            }
            catch (Exception ex)
            {
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// The decryption key is the configured bank name followed by the upper-cased security key,
        /// so keys that differ only in letter case decipher the token the same way. A null
        /// ENC_SecurityKey throws from ToUpper, and that exception is rethrown.
        /// </summary>
        protected override string DecipherLicenseToken(string ENC_SecurityKey, string ENC_LicenseToken)
        {
            string DecipheredToken = string.Empty;

            try
            {
                DecipheredToken = string.Empty;

                var KeyValParams = PELRORIO_CRYPARAM_FACTORY.CreateKVPairObject(LSS_PARAM.Instance().BankName + ENC_SecurityKey.ToUpper(), ENC_LicenseToken, PelroRioCyptoContext.PelroRioLicenseString);
                DecipheredToken = new PELRORIO_ED_PROCESSOR(KeyValParams).Get_Decrypted_Val(PelroRioCyptoContext.PelroRioLicenseString);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            { }

            return DecipheredToken;
        }

        /// <summary>
        /// Counts Login rows with Active = 1 whose login entity belongs to the license group. The
        /// count is written to O_intSessionCount only when it is above zero. On zero, the ref value
        /// keeps whatever the caller passed and Db_No_Data is returned.
        /// </summary>
        internal override Database_Transaction_Response DB_GetActiveLoginCount(ref int O_intSessionCount)
        {
            Database_Transaction_Response Returnval;
            StringBuilder sb_Insert;

            try
            {
                bool IgnoreLicenseCheckForAdminLevelUsers = LSS_PARAM.Instance().IgnoreLicenseCheckForAdminLevelUsers;

                IFINIQDBAccess dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb_Insert = new StringBuilder();

                List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
                dbParams.Add(dbAccess.GetINParameter("@LicenseGroupName", Strings.Trim(m_UdtSecInfo.FS_Misc1), System.Data.DbType.String));

                sb_Insert.Append(" SELECT COUNT(*) AS Active_Logins FROM Login L WITH(NOLOCK) ");
                // When this setting is on, the inner join keeps only logins of users whose Role is
                // 'Application', so users with any other role are not counted.
                if (IgnoreLicenseCheckForAdminLevelUsers)
                {
                    sb_Insert.Append(" Inner Join Users U WITH(NOLOCK) On L.U_Id = U.U_Id And U.Role = 'Application' ");
                }

                sb_Insert.Append(" WHERE L.Active = 1");
                // EXISTS keeps only logins whose Login_Entity_Id is an entity in the group. For
                // example, if entities 5 and 7 are both in group G, logins from either entity
                // count toward G.
                sb_Insert.Append("\tAND EXISTS ( ");
                sb_Insert.Append("\t\t\tSELECT [EM].[Entity_Id] ");
                sb_Insert.Append("\t\t\tFROM [Entity_Master] [EM] WITH (NOLOCK) ");
                sb_Insert.Append("\t\t\tWHERE [EM].[Entity_Id] = [L].[Login_Entity_Id] ");
                sb_Insert.Append("\t\t\t\tAND [EM].[License_Group_Name] = @LicenseGroupName ");
                sb_Insert.Append("\t\t\t) ");

                int ISessionCount = dbAccess.ExecuteIntegerScalar(sb_Insert.ToString(), dbParams.ToArray());
                if (ISessionCount > 0)
                {
                    O_intSessionCount = ISessionCount;
                    Returnval = Database_Transaction_Response.Db_Successful;
                }
                else
                {
                    Returnval = Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception ex)
            {
                // An exception is reported only through the return value, and O_intSessionCount
                // keeps the value the caller passed.
                Returnval = Database_Transaction_Response.Db_Error;
            }
            finally
            {
                sb_Insert = null;
            }

            return Returnval;
        }

        /// <summary>
        /// Counts open sessions rather than Active flags: a LoginDetails row counts when its
        /// Logout_Time is null or empty, it links to a Login row, and that login's entity is in the
        /// license group. The ref and return value rules match DB_GetActiveLoginCount.
        /// </summary>
        internal override Database_Transaction_Response DB_GetSessionCount(ref int O_intSessionCount)
        {
            Database_Transaction_Response Returnval;
            StringBuilder sb_Insert;
            IFINIQDBAccess dbAccess;

            try
            {
                sb_Insert = new StringBuilder();
                if (LSS_PARAM.Instance().IgnoreLicenseCheckForAdminLevelUsers)
                {
                    sb_Insert.Append(" SELECT COUNT(*) AS [Active_Logins] ");
                    sb_Insert.Append(" FROM [LoginDetails] AS [LD] WITH(NOLOCK) INNER JOIN");
                    sb_Insert.Append(" [Login] AS [L] WITH(NOLOCK) ON [LD].[Login_Id] = [L].[L_Id] INNER JOIN");
                    // Besides the login link, LD.User_Name must equal U.U_Id, and only users with
                    // the 'Application' role are counted.
                    sb_Insert.Append(" [Users] AS [U] WITH(NOLOCK) ON [L].[U_Id] = [U].[U_Id] AND [LD].[User_Name] = [U].[U_Id]");
                    sb_Insert.Append(" WHERE ([U].[Role] = N'Application') AND ([LD].[Logout_Time] IS NULL OR [LD].[Logout_Time] = '')");
                    sb_Insert.Append(" \tAND EXISTS ( ");
                    sb_Insert.Append(" \t\tSELECT [EM].[Entity_Id] ");
                    sb_Insert.Append(" \t\tFROM [Entity_Master] [EM] WITH (NOLOCK) ");
                    sb_Insert.Append(" \t\tWHERE [EM].[Entity_Id] = [L].[Login_Entity_Id] ");
                    sb_Insert.Append(" \t\t\tAND [EM].[License_Group_Name] = @LicenseGroupName ");
                    sb_Insert.Append(" \t\t) ");
                }
                else
                {
                    // With the setting off, every open session counts whatever the user's role.
                    // The comma join with L.L_Id = LD.Login_Id works as an inner join.
                    sb_Insert.Append("SELECT COUNT(*) AS Active_Logins FROM LoginDetails LD WITH(NOLOCK),Login L WITH(NOLOCK) ");
                    sb_Insert.Append(" WHERE L.L_Id = LD.Login_Id");
                    sb_Insert.Append(" AND(LD.Logout_Time IS NULL OR LD.Logout_Time = '')");
                    sb_Insert.Append(" \tAND EXISTS ( ");
                    sb_Insert.Append(" \t\tSELECT [EM].[Entity_Id] ");
                    sb_Insert.Append(" \t\tFROM [Entity_Master] [EM] WITH (NOLOCK) ");
                    sb_Insert.Append(" \t\tWHERE [EM].[Entity_Id] = [L].[Login_Entity_Id] ");
                    sb_Insert.Append(" \t\t\tAND [EM].[License_Group_Name] = @LicenseGroupName ");
                    sb_Insert.Append(" \t\t) ");
                }

                dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
                // This is the same trimmed group name as in the active login count, so both counts
                // cover the same set of entities.
                dbParams.Add(dbAccess.GetINParameter("@LicenseGroupName", Strings.Trim(m_UdtSecInfo.FS_Misc1), System.Data.DbType.String));

                int ISessionCount = dbAccess.ExecuteIntegerScalar(sb_Insert.ToString(), dbParams.ToArray());
                // For example, three open sessions set O_intSessionCount to 3 and return
                // Db_Successful, while zero sessions return Db_No_Data.
                if (ISessionCount > 0)
                {
                    O_intSessionCount = ISessionCount;
                    Returnval = Database_Transaction_Response.Db_Successful;
                }
                else
                {
                    Returnval = Database_Transaction_Response.Db_No_Data;
                }
            }
            catch (Exception ex)
            {
                Returnval = Database_Transaction_Response.Db_Error;
            }
            finally
            {
                sb_Insert = null;
            }

            return Returnval;
        }
    }
}
