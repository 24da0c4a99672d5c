/*
 * Reads and writes internal FIX mapping data in the common database for the service layer. Lookup
 * lists come from fixed SQL text or stored procedures and are returned as DataTables. One update
 * writes a mapping row and then its secret-vault entries. Each method creates an accessor from the
 * database factory when the shared field oCon is null and sets oCon back to null in finally, so
 * each call starts with a new accessor. Exceptions are caught and rethrown to the service class,
 * which converts them. DB_UpdateInternalFixMappingDetails calls DB_InsertSecretFixMappingDetails
 * once per secret entry, and that nested call also clears oCon.
 */
using System;
using System.Data;
using PelroRio.Services.InternalFixMappingDetails.DataContract;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.InternalFixMappingDetails.DBProvider
{
    internal class DBInternalFixMapping
    {
        /// <summary>
        /// Accessor shared by all methods of one instance; no method may assume it is set on entry,
        /// and it is null again after any nested call returns.
        /// </summary>
        IFINIQDBAccess oCon;
        /// <summary>
        /// Runs USP_GetFixMappingDetailsSetup with buyer and asset bound as string parameters and
        /// returns its result set; how empty or null filters are treated is up to the procedure.
        /// </summary>
        public DataTable DB_GetInternalFixMappingDetails(string Buyer, string Asset)
        {
            IDbDataParameter[] oPrm = new IDbDataParameter[2];
            try
            {
                // Normally true on entry, because every method resets oCon in its finally block.
                if (oCon == null)
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oPrm[0] = oCon.GetINParameter("@Buyer", Buyer, DbType.String);
                oPrm[1] = oCon.GetINParameter("@Asset", Asset, DbType.String);
                return oCon.GetDataTableFromStProc("USP_GetFixMappingDetailsSetup", oPrm);
            }
            catch (Exception ex)
            {
                // Rethrown unchanged; ServiceInternalFixMapping wraps it in a FaultException
                // before it reaches the client.
                throw ex;
            }
            finally
            {
                // Runs on success and on exception alike, so the next call builds a new accessor.
                oCon = null;
            }
        }
        /// <summary>
        /// Returns the Data_Value column of Common_Data rows whose data_type is 'Assetclass';
        /// NOLOCK reads without shared locks, so uncommitted rows can appear.
        /// </summary>
        public DataTable DB_GetAssetClass()
        {
            try
            {
                if (oCon == null)
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strSQL;
                // The fragments are joined with no separator, so each one carries its own leading
                // or trailing space; dropping one would fuse two keywords.
                strSQL = " ";
                strSQL = strSQL + " SELECT Data_Value FROM PELRORIO_COMMON..Common_Data WITH (NOLOCK) WHERE data_type='Assetclass' ";
                return oCon.GetDataTable(strSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oCon = null;
            }
        }
        /// <summary>
        /// Returns Entity_ID and Entity_Code of every Entity_Master row with Entity_Alias 'BUYER',
        /// the same names as the two DCBuySideCode properties.
        /// </summary>
        public DataTable DB_GetBuySideCode()
        {
            try
            {
                if (oCon == null)
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strSQL;
                strSQL = " ";
                strSQL = strSQL + "SELECT Entity_ID, Entity_Code FROM PelroRio_Common..Entity_Master WITH (NOLOCK) WHERE Entity_Alias = 'BUYER' ";

                return oCon.GetDataTable(strSQL);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oCon = null;
            }
        }
        /// <summary>
        /// Resolves buy-side codes to entity IDs in one two-statement batch: the code string and
        /// ',' go to ParmsToList in the DCD database, its rows are copied into #TempBuyerCode, then
        /// Entity_ID is returned for each Entity_Master row whose Entity_Code is in that table.
        /// </summary>
        public DataTable DB_GetBuySideEntityID(string BuySideCode)
        {
            string strSQL;
            IDbDataParameter[] oPrm = new IDbDataParameter[1];
            try
            {
                if (oCon == null)
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = " ";
                strSQL = strSQL + "SELECT *";
                // SELECT INTO creates the temp table with whatever columns ParmsToList returns;
                // the later IN (SELECT *) needs it to have exactly one column.
                strSQL = strSQL + " INTO #TempBuyerCode";
                strSQL = strSQL + " FROM (";
                strSQL = strSQL + "SELECT * ";
                // Only the database name is concatenated into the text; the code list itself
                // travels as the bound @BuySideCode parameter.
                strSQL = strSQL + "FROM " + PELRORIO_DBN.Instance().DCDDBName + "..[ParmsToList](@BuySideCode, ',')"; 
                strSQL = strSQL + ") BuyerID";
                strSQL = strSQL + " ";
                strSQL = strSQL + " SELECT Entity_ID FROM PELRORIO_COMMON..Entity_Master WITH (NOLOCK)";
                strSQL = strSQL + " WHERE Entity_Code IN(SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..#TempBuyerCode) ";

                // The name must match the @BuySideCode placeholder used inside the batch text.
                oPrm[0] = oCon.GetINParameter("@BuySideCode", BuySideCode, DbType.String);
                // Both statements go out in one GetDataTable call, so the second can read the temp
                // table the first creates; the rows returned come from the final SELECT.
                return oCon.GetDataTable(strSQL,oPrm);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oCon = null;
            }

        }
        /// <summary>
        /// Returns PP_ID and PP_CODE of price providers whose PP_ActiveYN is 'Y'; providers with
        /// any other flag are left out.
        /// </summary>
        public DataTable DB_GetSellSideCode()
        {
            try
            {
                if (oCon == null)
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strSQL;
                strSQL = " ";
                strSQL = strSQL + " SELECT PP_ID, PP_CODE FROM PELRORIO_COMMON..Price_Provider WITH (NOLOCK) WHERE PP_ActiveYN = 'Y' ";
                return oCon.GetDataTable(strSQL);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oCon = null;
            }
        }
        /// <summary>
        /// Same two-statement pattern as DB_GetBuySideEntityID, but codes are matched against
        /// Price_Provider.PP_Code and PP_ID is returned; unlike DB_GetSellSideCode, PP_ActiveYN is
        /// not checked.
        /// </summary>
        public DataTable DB_GetPPID(string PPCode)
        {
            string strSQL;
            IDbDataParameter[] oPrm = new IDbDataParameter[1];
            try
            {
                if (oCon == null)
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = " ";
                strSQL = " ";
                strSQL = strSQL + "SELECT *";
                strSQL = strSQL + " INTO #TempIssuerCode";
                strSQL = strSQL + " FROM (";
                strSQL = strSQL + "SELECT * ";
                strSQL = strSQL + "FROM " + PELRORIO_DBN.Instance().DCDDBName + "..[ParmsToList](@PPCode, ',')";
                strSQL = strSQL + ") IssuerID";
                strSQL = strSQL + " ";
                strSQL = strSQL + " SELECT PP_ID FROM PELRORIO_COMMON..Price_Provider WITH (NOLOCK) ";
                strSQL = strSQL + " WHERE PP_Code IN(SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..#TempIssuerCode) ";

                oPrm[0] = oCon.GetINParameter("@PPCode", PPCode, DbType.String);
                return oCon.GetDataTable(strSQL, oPrm);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oCon = null;
            }
        }
        /// <summary>
        /// Returns Data_Value entries whose Data_Type is 'InternalFIXPriceOrder'; this query and
        /// the next three omit the NOLOCK hint.
        /// </summary>
        public DataTable DB_GetPriceOrder()
        {
            try
            {
                if (oCon == null)
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strSQL;
                strSQL = " ";
                strSQL = strSQL + " SELECT Data_Value FROM PELRORIO_COMMON..Common_Data WHERE Data_Type = 'InternalFIXPriceOrder' ";
                return oCon.GetDataTable(strSQL);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oCon = null;
            }
        }
        /// <summary>
        /// Same query shape, for Data_Type 'InternalFIXPayoff'.
        /// </summary>
        public DataTable DB_GetPayOff()
        {
            try
            {
                if (oCon == null)
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strSQL;
                strSQL = " ";
                strSQL = strSQL + " SELECT Data_Value FROM PELRORIO_COMMON..Common_Data WHERE Data_Type = 'InternalFIXPayoff' ";
                return oCon.GetDataTable(strSQL);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oCon = null;
            }
        }
        /// <summary>
        /// Same query shape, for Data_Type 'InternalFIXIntegrationMode'.
        /// </summary>
        public DataTable DB_GetIntegrationMode()
        {
            try
            {
                if (oCon == null)
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strSQL;
                strSQL = " ";
                strSQL = strSQL + " SELECT Data_Value FROM PELRORIO_COMMON..Common_Data WHERE Data_Type = 'InternalFIXIntegrationMode' ";
                return oCon.GetDataTable(strSQL);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oCon = null;
            }
        }
        /// <summary>
        /// Same query shape, for Data_Type 'InternalFIXPasswordType'.
        /// </summary>
        public DataTable DB_GetPasswordType()
        {
            try
            {
                if (oCon == null)
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strSQL;
                strSQL = " ";
                strSQL = strSQL + " SELECT Data_Value FROM PELRORIO_COMMON..Common_Data WHERE Data_Type = 'InternalFIXPasswordType' ";
                return oCon.GetDataTable(strSQL);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oCon = null;
            }
        }
        /// <summary>
        /// Runs USP_UpdateInternalFixMappingDetails and, only if it succeeds, inserts each
        /// SecretVaultDetails entry. Returns false if the update or any insert fails. Example: with
        /// three entries where the second insert returns false, the third is still tried and the
        /// result is false, while the update and the other two inserts have already run.
        /// </summary>
        public bool DB_UpdateInternalFixMappingDetails(DCInternalFixMapping arrInternalFixMappingDetails, string UserName)
        {
            // Sixteen slots, indexes 0 to 15; a new procedure parameter needs a larger array.
            IDbDataParameter[] oPrm = new IDbDataParameter[16];
            bool blnResult = false;
            try
            {
                if (oCon == null)
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oPrm[0] = oCon.GetINParameter("@BuySideCode", arrInternalFixMappingDetails.BuysideCode, DbType.String);
                oPrm[1] = oCon.GetINParameter("@BuySideEntityID", arrInternalFixMappingDetails.BuysideEntityID, DbType.String);
                oPrm[2] = oCon.GetINParameter("@SellSideCode", arrInternalFixMappingDetails.SellsideCode, DbType.String);
                oPrm[3] = oCon.GetINParameter("@PPID", arrInternalFixMappingDetails.PPID, DbType.String);
                oPrm[4] = oCon.GetINParameter("@AssetClass", arrInternalFixMappingDetails.AssetClass, DbType.String);
                oPrm[5] = oCon.GetINParameter("@SenderCompID", arrInternalFixMappingDetails.SenderCompID, DbType.String);
                oPrm[6] = oCon.GetINParameter("@TargetCompID", arrInternalFixMappingDetails.TargetCompID, DbType.String);
                // ConfigFilePath goes out as @FullyQualifiedPath, and PayOffCode as @PayOff;
                // parameter names do not always match property names.
                oPrm[7] = oCon.GetINParameter("@FullyQualifiedPath", arrInternalFixMappingDetails.ConfigFilePath, DbType.String);
                oPrm[8] = oCon.GetINParameter("@OnBehalfOfCompID", arrInternalFixMappingDetails.OnBehalfCompID, DbType.String);
                oPrm[9] = oCon.GetINParameter("@DeliverToCompID", arrInternalFixMappingDetails.DeliverToCompID, DbType.String);
                oPrm[10] = oCon.GetINParameter("@PriceOrder", arrInternalFixMappingDetails.PriceOrder, DbType.String);
                oPrm[11] = oCon.GetINParameter("@PayOff", arrInternalFixMappingDetails.PayOffCode, DbType.String);
                oPrm[12] = oCon.GetINParameter("@FixIntegrationMode", arrInternalFixMappingDetails.FIXintegrationMode, DbType.String);
                oPrm[13] = oCon.GetINParameter("@ActiveYN", arrInternalFixMappingDetails.ActiveYN, DbType.String);
                // The editor comes from the UserName argument, not from the contract's Updated_By
                // or UserName properties.
                oPrm[14] = oCon.GetINParameter("@UpdatedBy", UserName, DbType.String);
                // The same ID is later passed to every secret insert as the owning mapping.
                oPrm[15] = oCon.GetINParameter("@ID", arrInternalFixMappingDetails.ID, DbType.String);
                if (oCon.ExecuteStoredProc("USP_UpdateInternalFixMappingDetails", oPrm))
                {
                    // SecretVaultDetails must be non-null; a null list throws here, after the
                    // mapping update has already executed.
                    if (arrInternalFixMappingDetails.SecretVaultDetails.Count == 0)
                    {
                        blnResult = true;
                    }
                    else
                    {
                        blnResult = true;
                        // The loop never stops early; blnResult only records whether any insert
                        // failed.
                        for (int intCount = 0; intCount < arrInternalFixMappingDetails.SecretVaultDetails.Count; intCount++)
                        {
                            // The nested call sets oCon to null in its finally, so code after this
                            // loop must recreate oCon before using it.
                            if (!DB_InsertSecretFixMappingDetails(arrInternalFixMappingDetails.SecretVaultDetails[intCount], arrInternalFixMappingDetails.ID, UserName))
                            { blnResult = false;  }
                        }
                    }
                    return blnResult;
                }
                else
                {
                    // blnResult is still false here, so a failed update skips every secret insert.
                    return blnResult;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oCon = null;
            }
        }

        /// <summary>
        /// Inserts one secret entry for the given mapping ID through USP_InsertSecretFixMapping,
        /// passing SV_ID_C, SV_ID_K, SV_ID_S, the credential type and the mapping entity type as
        /// received, and returns the procedure's success flag.
        /// </summary>
        public bool DB_InsertSecretFixMappingDetails(DCSecretVault arrInternalFixMappingDetails, string ID, string UserName)
        {
            // Seven slots, indexes 0 to 6.
            IDbDataParameter[] oPrm = new IDbDataParameter[7];
            try
            {
                if (oCon == null)
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oPrm[0] = oCon.GetINParameter("@Secret", arrInternalFixMappingDetails.SV_ID_C, DbType.String);
                oPrm[1] = oCon.GetINParameter("@CredentialType", arrInternalFixMappingDetails.SV_Credential_Type, DbType.String);
                oPrm[2] = oCon.GetINParameter("@ID5Key", arrInternalFixMappingDetails.SV_ID_K, DbType.String);
                oPrm[3] = oCon.GetINParameter("@ID6Salt", arrInternalFixMappingDetails.SV_ID_S, DbType.String);
                oPrm[4] = oCon.GetINParameter("@UpdatedBy", UserName, DbType.String);
                oPrm[5] = oCon.GetINParameter("@ID", ID, DbType.String);
                oPrm[6] = oCon.GetINParameter("@EntityMappingType", arrInternalFixMappingDetails.SV_Mapping_Entity_Type, DbType.String);


                if (oCon.ExecuteStoredProc("USP_InsertSecretFixMapping", oPrm))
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
            finally
            {
                oCon = null;
            }
        }

        /// <summary>
        /// Returns SV_ID_S and SV_ID_K from Secret_Vault rows matching both SV_Map_Id and
        /// SV_Credential_Type; no match gives an empty table and several matches give several rows.
        /// </summary>
        public DataTable DB_GetExistingSaltandKey(string ID, string CredentialType)
        {
            string strSQL;
            IDbDataParameter[] oPrm = new IDbDataParameter[2];
            try
            {
                if (oCon == null)
                    oCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = " ";
                strSQL = strSQL + " SELECT SV_ID_S, SV_ID_K FROM PELRORIO_COMMON..Secret_Vault WHERE SV_Map_Id = @ID and SV_Credential_Type = @CredentialType ";
                oPrm[0] = oCon.GetINParameter("@ID", ID, DbType.String);
                oPrm[1] = oCon.GetINParameter("@CredentialType", CredentialType, DbType.String);
                return oCon.GetDataTable(strSQL,oPrm);
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oCon = null;
            }
        }

    }
}
