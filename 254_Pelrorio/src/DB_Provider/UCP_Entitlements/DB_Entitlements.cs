/*
 * Reads and writes corporate-action entitlement data for a note in the common database, mostly
 * through stored procedures. The refresh method takes value date, asset and curve code from the
 * corporate-actions-with-choice provider. It then looks up a holdings snapshot record date and
 * passes all of these, with the caller's arguments, to USPRefreshEntitlementDetails. The other
 * methods each bind a few parameters and return a table, a reply text, a quantity or share
 * details. Every method gets a fresh accessor from the factory and nulls the shared oConn and
 * strSQL fields in finally, so nothing carries over between calls.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;

using PelroRio.DataContracts.UCP_Entitlements;
using PelroRio.DB_Provider.UCP_CorporateActionsWithChoice;

using PelroRio.NDLib.Core.Com;

using PelroRio.SVCLib.Core.DB;

namespace PelroRio.DB_Provider.UCP_Entitlements
{
    class DB_Entitlements
    {
        /// <summary>
        /// Text of the inline SELECT being built. Only the refresh and share-detail methods fill
        /// it, but every method clears it.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor for the common database, reassigned on each call.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Stored Procedure to refresh the Entitlements Details
        /// </summary>
        /// <param name="strNoteMasterId">Note Master Id</param>
        /// <param name="strCode">CA Type</param>
        /// <param name="blnRecompute">False- Delete previous data and insert again</param>
        /// <param name="templateCode">CA template Code</param>
        /// <param name="strQueueName">Queue Name</param>
        /// <param name="StrCustomerId">Customer Id</param>
        /// <param name="LoginId">Login Id</param>
        /// <returns></returns>
        internal bool DB_RefreshEntitlementDetails(string strNoteMasterId, string strCode, bool blnRecompute, string templateCode, string strQueueName, string StrCustomerID,string LoginId)
        {
            // Defaults: when there is no parameter row, value date, asset and curve code stay
            // empty strings and reach the procedure as such.
            strSQL = new StringBuilder();
            DataTable NMDate = new DataTable();
            string strValDate = "";
            DataTable dtParameters = new DataTable();
            string strAsset = "";
            string strTranCode = "";
            string strValueDate = "";
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Empty, so the snapshot table is addressed by database name alone, and
                // @srServerName is sent as an empty string.
                String srServerName = "";

                DB_CorporateActionsWithChoice db_CACW = new DB_CorporateActionsWithChoice();
                // Only the first returned row is read, and only its Value_Date, Asset and
                // Curve_Code columns are used.
                dtParameters = db_CACW.get_parameters(strNoteMasterId);
                if (dtParameters.Rows.Count != 0)
                {
                    strValueDate = Core_Date.PelroRioDate(dtParameters.Rows[0]["Value_Date"].ToString());
                    strAsset = dtParameters.Rows[0]["Asset"].ToString();
                    strTranCode = dtParameters.Rows[0]["Curve_Code"].ToString();
                }
                // A second accessor replaces the first before the snapshot lookups.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL = new StringBuilder();
                // Record-date lookup: with a value date, take the latest active snapshot date on
                // or before it; without one, take the latest active snapshot date overall.
                if (strValueDate != "")
                {
                    IDbDataParameter[] parms = new IDbDataParameter[11];
                    // @ValueDate is bound as a string holding the value date as formatted by
                    // Core_Date.PelroRioDate.
                    parms[0] = oConn.GetINParameter("@ValueDate", strValueDate.ToString(), DbType.String);
                    strSQL.Append("select top 1 CEHDS_Record_Date  from ").Append(srServerName).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.EQCash_Holding_Details_Snapshot with(NOLOCK) ");
                    strSQL.Append(" where CEHDS_Record_Date <= @ValueDate");
                    strSQL.AppendLine(" and CEHDS_CEHD_Active_YN_Flag='Y' order by CEHDS_Record_Date desc ");
                    NMDate = oConn.GetDataTable(strSQL.ToString(), parms);
                }
                else
                {
                    strSQL = new StringBuilder();
                    strSQL.Append("select  top 1 CEHDS_Record_Date  from ").Append(srServerName).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.EQCash_Holding_Details_Snapshot with(NOLOCK)");
                    strSQL.AppendLine("where CEHDS_CEHD_Active_YN_Flag='Y'");
                    strSQL.AppendLine("order by CEHDS_Record_Date desc");
                    NMDate = oConn.GetDataTable(strSQL.ToString());
                    if (NMDate.Rows.Count > 0)
                    {
                        strValDate = Core_Date.PelroRioDate(NMDate.Rows[0]["CEHDS_Record_Date"].ToString());
                    }
                }

                // Fallback: if the dated lookup found nothing, for example because the value date
                // falls before the earliest snapshot, the latest active snapshot is used instead.
                // If the table has no active rows at all, strValDate stays empty.
                if (NMDate.Rows.Count > 0)
                {
                     strValDate = Core_Date.PelroRioDate(NMDate.Rows[0]["CEHDS_Record_Date"].ToString());
                }
                else
                {
                    strSQL = new StringBuilder();
                    strSQL.Append("select  top 1 CEHDS_Record_Date  from ").Append(srServerName).Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.EQCash_Holding_Details_Snapshot with(NOLOCK)");
                    strSQL.AppendLine("where CEHDS_CEHD_Active_YN_Flag='Y'");
                    strSQL.AppendLine("order by CEHDS_Record_Date desc");
                    NMDate = oConn.GetDataTable(strSQL.ToString());
                    if (NMDate.Rows.Count > 0)
                    {
                        strValDate = Core_Date.PelroRioDate(NMDate.Rows[0]["CEHDS_Record_Date"].ToString());
                    }
                }
                // Twelve inputs for USPRefreshEntitlementDetails. blnRecompute travels as the text
                // True or False. @strValueDate is the note's value date, while @strRecordDate is
                // the snapshot date found above.
                IDbDataParameter[] objData = new IDbDataParameter[12];
                objData[0] = oConn.GetINParameter("@blnRecompute", blnRecompute.ToString(), DbType.String);
                objData[1] = oConn.GetINParameter("@strNoteMasterId", strNoteMasterId, DbType.String);
                objData[2] = oConn.GetINParameter("@templateCode", templateCode, DbType.String);
                objData[3] = oConn.GetINParameter("@strQueueName", strQueueName, DbType.String);
                objData[4] = oConn.GetINParameter("@strCode", strCode, DbType.String);
                objData[5] = oConn.GetINParameter("@strValueDate", strValueDate, DbType.String);
                objData[6] = oConn.GetINParameter("@strAsset", strAsset, DbType.String);
                objData[7] = oConn.GetINParameter("@strTranCode", strTranCode, DbType.String);
                objData[8] = oConn.GetINParameter("@strRecordDate", strValDate, DbType.String);
                objData[9] = oConn.GetINParameter("@srServerName", srServerName, DbType.String);
                objData[10] = oConn.GetINParameter("@CustomerID", StrCustomerID, DbType.String);
                objData[11] = oConn.GetINParameter("@LoginId", LoginId, DbType.String);

                // The result is the boolean returned by ExecuteStoredProc.
                return oConn.ExecuteStoredProc("USPRefreshEntitlementDetails", objData);
            }
            catch (Exception)
            {
                // Exceptions are rethrown unchanged, after finally has cleared the fields.
                throw;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Stored Proceudre to get the EntitlementDetails
        /// </summary>
        /// <param name="NoteMasterId"></param>
        /// <param name="TemplateCode"></param>
        /// <returns></returns>
        internal DataTable DB_GetEntitlementDetails(long NoteMasterId, string TemplateCode,string Mode)
        {
            try
            {
                // The long note id is bound through GetDoubleParameter, and Mode is passed through
                // unchanged for the procedure to interpret.
                IDbDataParameter[] objData = new IDbDataParameter[3];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                objData[0] = oConn.GetDoubleParameter("@NoteMasterId", NoteMasterId); 
                objData[1] = oConn.GetINParameter("@TemplateCode", TemplateCode, DbType.String);
                objData[2] = oConn.GetINParameter("@Mode", Mode, DbType.String);
                // Returns the procedure's table as it is, without turning an empty result into
                // null.
                return oConn.GetDataTableFromStProc("USPGetEntitlementDetails", objData);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Stored Proceudure to Save the Entitlement Details
        /// </summary>
        /// <param name="UpdateContract">Save Contract</param>
        /// <param name="LoginId">Login Id</param>
        /// <returns></returns>
        internal string DB_SaveEntitlementDetails(DC_Entitlements UpdateContract, String LoginId,string Mode)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                List<IDbDataParameter> parms = new List<IDbDataParameter>
                {
                    oConn.GetDoubleParameter("@NoteMasterId", Convert.ToDouble(UpdateContract.NoteMasterId)),
                    oConn.GetINParameter("@TemplateCode", UpdateContract.TemplateCode ?? string.Empty, DbType.String),
                    oConn.GetDoubleParameter("@CustomerId", Convert.ToDouble(UpdateContract.CustomerId)),
                    oConn.GetDoubleParameter("@QualifyingQuantity", Convert.ToDouble(UpdateContract.QualifyingQuantity)),
                    oConn.GetINParameter("@LoginId", LoginId, DbType.String),
                    oConn.GetINParameter("@Mode", Mode, DbType.String),
                    oConn.GetINParameter("@CRBPId", UpdateContract.CRBPId, DbType.String)
                };
                DataTable dt = oConn.GetDataTableFromStProc("USPInsertUpdateEntitlements", parms.ToArray());
                // The procedure's reply is the first cell of the first row, converted to text. A
                // null table or a table with no rows gives an empty string.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.Rows[0][0].ToString();
                }


                return string.Empty;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }


        /// <summary>
        /// Stored Procedure to get the Custodian Entitled Qty
        /// </summary>
        /// <param name="NoteMasterId">Note Master Id</param>
        /// <param name="TemplateCode">Template Code</param>
        /// <returns></returns>
        internal double DB_GetCustodianEntitledQty(long NoteMasterId, string TemplateCode)
        {
            try
            {
                // Same binding as the entitlement-details call, without Mode.
                IDbDataParameter[] objData = new IDbDataParameter[2];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                objData[0] = oConn.GetDoubleParameter("@NoteMasterId", NoteMasterId); 
                objData[1] = oConn.GetINParameter("@TemplateCode", TemplateCode, DbType.String);
                DataTable dt = oConn.GetDataTableFromStProc("USPGetCustodianEntitledQty", objData);
                // The quantity is the first cell of the first row. A null table or no rows yields
                // 0, so a missing result and a real zero look the same to the caller.
                if (dt != null && dt.Rows.Count > 0)
                {
                    return Convert.ToDouble(dt.Rows[0][0]);
                }
                return 0;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Stored Procedure to Get the Share Details
        /// </summary>
        /// <param name="iNoteMasterId">Note master id</param>
        /// <returns></returns>
        internal DataTable DB_GetShareDetails(long iNoteMasterId)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Share details come from note_master joined to AssetDef in the definition
                // database on the asset code. A note whose asset has no AssetDef row therefore
                // returns an empty table. ISIN_code is returned under the name ISIN.
                strSQL.AppendLine("SELECT NM.Asset,AD.LongName,NM.Product_Name,NM.Trade_Date,NM.Value_Date,NM.Currency,AD.Misc1, AD.ISIN_code ISIN ");
                strSQL.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine(".dbo.note_master NM with(nolock) ");
                strSQL.AppendLine("join ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine(".dbo.AssetDef AD with(nolock) on NM.Asset=AD.Code");
                strSQL.AppendLine("WHERE");
                strSQL.AppendLine("NM.Note_Master_Id = @NoteMasterId");

                List<IDbDataParameter> parms = new List<IDbDataParameter>
                {
                    oConn.GetDoubleParameter("@NoteMasterId", iNoteMasterId)
                };
                return oConn.GetDataTable(strSQL.ToString(), parms.ToArray());
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
    }
}
