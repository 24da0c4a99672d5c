/*
 * Reads deal, deletion, rounding and relationship-manager data for the log-details service and
 * hands it back as DataTables or a single number. Four methods run named stored procedures in the
 * common database between a begin and a commit, rolling back and rethrowing on failure. Two other
 * methods build a parameterised SELECT against the definition database instead. Every method sets
 * the shared oConn field to a fresh accessor from the factory at its start and nulls it in
 * finally, so no accessor carries from one call to the next. Results go to the caller as the
 * accessor returns them, except that the deletion viewer, and the amendment list when pending,
 * gain three empty text columns.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.LogDetails.DataContract;
using PelroRio.SVCLib.Core.DB;

namespace  PelroRio.Services.LogDetails.DB_Provider
{
    /// <summary>
    /// Created once per service call with that call's logger; an instance holds an accessor only
    /// for the span of one query method.
    /// </summary>
    public class DB_LogDetails
    {
        /// <summary>
        /// Assigned at the start of each query method and reset to null in its finally block; a
        /// method's catch block uses it to roll back the transaction that same method began.
        /// </summary>
        private IFINIQDBAccess oConn = null;
        /// <summary>
        /// Built fresh by the two methods that compose inline SQL; DB_Get_Data also clears it,
        /// though it never builds any text.
        /// </summary>
        private StringBuilder strSQL;
        private Logger oLogger;

        /// <summary>
        /// Stores the caller's logger; no accessor is obtained until a query method runs.
        /// </summary>
        internal DB_LogDetails(Logger iLogger)
        {
            oLogger = iLogger;
        }

        /// <summary>
        /// Runs usp_DealDetails with every filter passed as a string, left empty when the caller
        /// omits it, and returns the table the accessor builds from the procedure's result.
        /// </summary>
        internal DataTable DB_Get_Data(string DealNo = "", string Deal_Type = "", string Entity_ID = "", string FromDate = "", string ToDate = "", string Product = "",
            string DateFilterChoice = "", string Deleted = "", string Matured = "", string GlobalServerDate = "", string SegmentCode = "",
            string HomeEntityId = "", string RelManager = "")
        {
            DataTable dt = new DataTable();
            try
            {
                // Deal, deletion and amendment lookups read the common database; rounding and
                // relationship-manager lookups read the definition database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dt_GetData = new DataTable("dt_GetData");

                // Thirteen named parameters. The procedure sees the strings, such as
                // @I_Date_Filter for DateFilterChoice and @Deleated for Deleted. A C# argument can
                // be renamed without touching the procedure, but changing one of these strings
                // breaks the match with it.
                IDbDataParameter[] sqlParams = new IDbDataParameter[13];
                sqlParams[0] = new System.Data.SqlClient.SqlParameter("@DealNo", DealNo);
                sqlParams[1] = new System.Data.SqlClient.SqlParameter("@Deal_Type", Deal_Type);
                sqlParams[2] = new System.Data.SqlClient.SqlParameter("@Entity_ID", Entity_ID);
                sqlParams[3] = new System.Data.SqlClient.SqlParameter("@FromDate", FromDate);
                sqlParams[4] = new System.Data.SqlClient.SqlParameter("@ToDate", ToDate);
                sqlParams[5] = new System.Data.SqlClient.SqlParameter("@Product", Product);
                sqlParams[6] = new System.Data.SqlClient.SqlParameter("@I_Date_Filter", DateFilterChoice);
                sqlParams[7] = new System.Data.SqlClient.SqlParameter("@Deleated", Deleted);
                sqlParams[8] = new System.Data.SqlClient.SqlParameter("@Matured", Matured);
                sqlParams[9] = new System.Data.SqlClient.SqlParameter("@GlobalServerDate", GlobalServerDate);
                sqlParams[10] = new System.Data.SqlClient.SqlParameter("@SegmentCode", SegmentCode);
                sqlParams[11] = new System.Data.SqlClient.SqlParameter("@HomeEntityId", HomeEntityId);
                sqlParams[12] = new System.Data.SqlClient.SqlParameter("@RelManager", RelManager);
                
                // The read runs between BeginTransaction and CommitTransaction, so a failure part
                // way through can be rolled back in the catch block below.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                dt = oConn.GetDataTableFromStProc("usp_DealDetails", sqlParams);
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                return dt;
            }
            catch (Exception)
            {
                // Rolls back the transaction begun above; the bare throw then passes on the
                // original exception with its stack trace intact.
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {

                // Clearing both fields leaves the instance without an accessor, whether the call
                // succeeded or failed.
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Looks up one currency code in AssetDef and returns its DecimalAmount. A 0 result stands
        /// for a missing code, a NULL amount and a stored 0 alike, so callers cannot tell these
        /// cases apart.
        /// </summary>
        internal double GetAssetDefAmountRounding(String Ccy)
        {
            DataTable dt = new DataTable();
            strSQL = new StringBuilder();
            try
            {
                dt = new DataTable("dt");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // Only the database name is concatenated into the text; the currency code travels
                // as @Ccy, so its value is treated as data rather than SQL.
                strSQL.AppendLine("SELECT DecimalAmount FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef With (NOLOCK)");
                strSQL.AppendLine(" WHERE Code= @Ccy");
                IDbDataParameter[] sqlParams = new IDbDataParameter[1];
                sqlParams[0] = new System.Data.SqlClient.SqlParameter("@Ccy", Ccy);
                dt = oConn.GetDataTable(strSQL.ToString(), sqlParams);
                // Only the first row is read, so if several rows share the code the rest are
                // ignored. For example, an unknown code gives 0 from the outer else, and a
                // matching row whose DecimalAmount is NULL gives 0 from the inner else.
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["DecimalAmount"] != DBNull.Value)
                    {
                        // The unboxing cast needs the column to come back as a SQL float; any
                        // other type throws and is passed on to the caller.
                        return (double)dt.Rows[0]["DecimalAmount"];
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception)
            {
                // Every failure, including a failed connection, is passed on to the caller.
                throw;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Runs usp_DeletionViewer with all eleven fields of the parameter object. rdVal and
        /// CancellationStatus are sent only by this method, and DealStatus is the one field it does
        /// not send.
        /// </summary>
        internal DataTable DB_GetDeletionViewerData(DCDeletionViewerParams IDCDeletionViewerParams)
        {
            DataTable dtDeletionViewer = new DataTable("dtDeletionViewer");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] sqlParams = new IDbDataParameter[11];
                sqlParams[0] = new System.Data.SqlClient.SqlParameter("@AutogenOptionExportDetails", IDCDeletionViewerParams.AutogenOptionExportDetails);
                sqlParams[1] = new System.Data.SqlClient.SqlParameter("@EnableMultiEntity", IDCDeletionViewerParams.EnableMultiEntity);
                sqlParams[2] = new System.Data.SqlClient.SqlParameter("@ProductId", IDCDeletionViewerParams.ProductId);
                sqlParams[3] = new System.Data.SqlClient.SqlParameter("@FromDate", IDCDeletionViewerParams.FromDate);
                sqlParams[4] = new System.Data.SqlClient.SqlParameter("@ToDate", IDCDeletionViewerParams.Todate);
                sqlParams[5] = new System.Data.SqlClient.SqlParameter("@CancellationStatus", IDCDeletionViewerParams.CancellationStatus);
                sqlParams[6] = new System.Data.SqlClient.SqlParameter("@CustomerGroup", IDCDeletionViewerParams.CustomerGroup);
                sqlParams[7] = new System.Data.SqlClient.SqlParameter("@EntityId", IDCDeletionViewerParams.EntityId);
                sqlParams[8] = new System.Data.SqlClient.SqlParameter("@rdVal", IDCDeletionViewerParams.rdVal);
                sqlParams[9] = new System.Data.SqlClient.SqlParameter("@EnableMultiProductFunctionality", IDCDeletionViewerParams.EnableMultiProductFunctionality);
                sqlParams[10] = new System.Data.SqlClient.SqlParameter("@DealId", IDCDeletionViewerParams.DealId);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                dtDeletionViewer = oConn.GetDataTableFromStProc("usp_DeletionViewer", sqlParams);
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                // Columns.Add(string) creates text columns that are DBNull in every row already
                // loaded. These names must not already appear in the procedure's result, because
                // Add throws DuplicateNameException on a repeated column name.
                dtDeletionViewer.Columns.Add("Reason");
                dtDeletionViewer.Columns.Add("Deposit_Delta_Amt");
                dtDeletionViewer.Columns.Add("Alternate_Delta_Amt");
                return dtDeletionViewer;
            }
            catch (Exception)
            {
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Runs usp_DeletionDueToAmendment with ten parameters. DealStatus and
        /// OverdraftFeatureEnabled are sent, while rdVal, CancellationStatus and DealId are not.
        /// </summary>
        internal DataTable DB_GetDeletionDueToAmendment(DCDeletionViewerParams IDCDeletionViewerParams)
        {
            DataTable dtDelDueToAmendment = new DataTable("dtDelDueToAmendment");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] sqlParams = new IDbDataParameter[10];
                sqlParams[0] = new System.Data.SqlClient.SqlParameter("@EnableMultiEntity", IDCDeletionViewerParams.EnableMultiEntity);

                sqlParams[1] = new System.Data.SqlClient.SqlParameter("@ProductId", IDCDeletionViewerParams.ProductId);
                sqlParams[2] = new System.Data.SqlClient.SqlParameter("@FromDate", IDCDeletionViewerParams.FromDate);
                sqlParams[3] = new System.Data.SqlClient.SqlParameter("@ToDate", IDCDeletionViewerParams.Todate);

                sqlParams[4] = new System.Data.SqlClient.SqlParameter("@CustomerGroup", IDCDeletionViewerParams.CustomerGroup);
                sqlParams[5] = new System.Data.SqlClient.SqlParameter("@EntityId", IDCDeletionViewerParams.EntityId);
                sqlParams[6] = new System.Data.SqlClient.SqlParameter("@DealStatus", IDCDeletionViewerParams.DealStatus);

                sqlParams[7] = new System.Data.SqlClient.SqlParameter("@EnableMultiProductFunctionality", IDCDeletionViewerParams.EnableMultiProductFunctionality);
                sqlParams[8] = new System.Data.SqlClient.SqlParameter("@AutogenOptionExportDetails", IDCDeletionViewerParams.AutogenOptionExportDetails);
                sqlParams[9] = new System.Data.SqlClient.SqlParameter("@OverdraftFeatureEnabled", IDCDeletionViewerParams.OverdraftFeatureEnabled);

                oConn.BeginTransaction(OnErrorAction.RollBack);
                dtDelDueToAmendment = oConn.GetDataTableFromStProc("usp_DeletionDueToAmendment", sqlParams);
                oConn.CommitTransaction(OnErrorAction.RollBack, true);

                // The string comparison is ordinal and case-sensitive, so only the exact text
                // Pending adds the three columns. A status of pending or Approved returns the
                // procedure's columns alone.
                if (IDCDeletionViewerParams.DealStatus == "Pending")
                {
                    //Below 3 line arer for additional 3 columns
                    dtDelDueToAmendment.Columns.Add("Reason");
                    dtDelDueToAmendment.Columns.Add("Deposit_Delta_Amt");
                    dtDelDueToAmendment.Columns.Add("Alternate_Delta_Amt");
                }
                return dtDelDueToAmendment;
            }

            catch (Exception)
            {
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
                // Nulling the local here happens after the return value has been taken, so the
                // caller still receives the table.
                dtDelDueToAmendment = null;
            }
        }

        /// <summary>
        /// Runs usp_DeletionDueToCancellation with eleven parameters, sending DealId and DealStatus
        /// but not rdVal or CancellationStatus. The table is returned without added columns.
        /// </summary>
        internal DataTable DB_GetDeletionDueToCancellation(DCDeletionViewerParams IDCDeletionViewerParams)
        {
            DataTable dtDeletionDueToCancellation = new DataTable("dtDelDueToCancellation");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] sqlParams = new IDbDataParameter[11];
                sqlParams[0] = new System.Data.SqlClient.SqlParameter("@EnableMultiEntity", IDCDeletionViewerParams.EnableMultiEntity);
                sqlParams[1] = new System.Data.SqlClient.SqlParameter("@ProductId", IDCDeletionViewerParams.ProductId);
                sqlParams[2] = new System.Data.SqlClient.SqlParameter("@FromDate", IDCDeletionViewerParams.FromDate);
                sqlParams[3] = new System.Data.SqlClient.SqlParameter("@ToDate", IDCDeletionViewerParams.Todate);
                sqlParams[4] = new System.Data.SqlClient.SqlParameter("@CustomerGroup", IDCDeletionViewerParams.CustomerGroup);
                sqlParams[5] = new System.Data.SqlClient.SqlParameter("@EntityId", IDCDeletionViewerParams.EntityId);
                sqlParams[6] = new System.Data.SqlClient.SqlParameter("@EnableMultiProductFunctionality", IDCDeletionViewerParams.EnableMultiProductFunctionality);
                sqlParams[7] = new System.Data.SqlClient.SqlParameter("@AutogenOptionExportDetails", IDCDeletionViewerParams.AutogenOptionExportDetails);
                sqlParams[8] = new System.Data.SqlClient.SqlParameter("@OverdraftFeatureEnabled", IDCDeletionViewerParams.OverdraftFeatureEnabled);
                sqlParams[9] = new System.Data.SqlClient.SqlParameter("@DealStatus", IDCDeletionViewerParams.DealStatus);

                sqlParams[10] = new System.Data.SqlClient.SqlParameter("@DealId", IDCDeletionViewerParams.DealId);
                oConn.BeginTransaction(OnErrorAction.RollBack);
                dtDeletionDueToCancellation = oConn.GetDataTableFromStProc("usp_DeletionDueToCancellation", sqlParams);
                oConn.CommitTransaction(OnErrorAction.RollBack, true);

                return dtDeletionDueToCancellation;
            }

            catch (Exception)
            {
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
            }
        }

        /// <summary>
        /// Has the same shape as the cancellation query minus DealId: ten parameters go to
        /// usp_DeletionDueToWrongEntry, and the table comes back unchanged.
        /// </summary>
        internal DataTable DB_GetDeletionDueToWrongEntry(DCDeletionViewerParams IDCDeletionViewerParams)
        {
            DataTable dtDeletionDueToWrongEntry = new DataTable("dtDelDueToWrongEntry");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] sqlParams = new IDbDataParameter[10];
                sqlParams[0] = new System.Data.SqlClient.SqlParameter("@EnableMultiEntity", IDCDeletionViewerParams.EnableMultiEntity);
                sqlParams[1] = new System.Data.SqlClient.SqlParameter("@ProductId", IDCDeletionViewerParams.ProductId);
                sqlParams[2] = new System.Data.SqlClient.SqlParameter("@FromDate", IDCDeletionViewerParams.FromDate);
                sqlParams[3] = new System.Data.SqlClient.SqlParameter("@ToDate", IDCDeletionViewerParams.Todate);

                sqlParams[4] = new System.Data.SqlClient.SqlParameter("@CustomerGroup", IDCDeletionViewerParams.CustomerGroup);
                sqlParams[5] = new System.Data.SqlClient.SqlParameter("@EntityId", IDCDeletionViewerParams.EntityId);
                sqlParams[6] = new System.Data.SqlClient.SqlParameter("@EnableMultiProductFunctionality", IDCDeletionViewerParams.EnableMultiProductFunctionality);

                sqlParams[7] = new System.Data.SqlClient.SqlParameter("@AutogenOptionExportDetails", IDCDeletionViewerParams.AutogenOptionExportDetails);
                sqlParams[8] = new System.Data.SqlClient.SqlParameter("@OverdraftFeatureEnabled", IDCDeletionViewerParams.OverdraftFeatureEnabled);
                sqlParams[9] = new System.Data.SqlClient.SqlParameter("@DealStatus", IDCDeletionViewerParams.DealStatus);

                oConn.BeginTransaction(OnErrorAction.RollBack);
                dtDeletionDueToWrongEntry = oConn.GetDataTableFromStProc("usp_DeletionDueToWrongEntry", sqlParams);
                oConn.CommitTransaction(OnErrorAction.RollBack, true);

                return dtDeletionDueToWrongEntry;
            }

            catch (Exception)
            {
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Lists active relationship managers for a comma-separated set of entity ids, plus a
        /// constant All row, reading from the definition and DCD databases named by PELRORIO_DBN.
        /// </summary>
        internal DataTable DB_GetRelManager(String strEntity)
        {
            DataTable dt = new DataTable();
            strSQL = new StringBuilder();
            try
            {
                dt = new DataTable("dt");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                
                // DISTINCT drops repeated name, dealer and Misc5 combinations, which the joins can
                // produce when one manager name appears on several Login_RM_Map rows.
                strSQL.AppendLine(" SELECT DISTINCT Rel_Manager_Name,DD.DealerID,DM.Misc5 FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM" + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" inner join " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD" + DB_Com_Methods.WNLC() + " on DD.DealerName=LRM.Rel_Manager_Name ");
                strSQL.AppendLine(" inner join " + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM " + DB_Com_Methods.WNLC() + " on DD.DealerID=DM.DealerID  ");
                strSQL.AppendLine(" WHERE ");
                // Only dealers whose DealerActivationFlag is 0 are listed.
                strSQL.AppendLine(" DD.DealerActivationFlag=0");
                // @strEntity is passed to the ParmsToList function with ',' as its second
                // argument. A dealer qualifies when its Dealer_Entity_Id is among the values that
                // function returns.
                strSQL.AppendLine(" AND DD.Dealer_Entity_Id in (SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..[ParmsToList](@strEntity,',')) ");
                strSQL.AppendLine(" UNION ");
                // The constant row puts an All entry, with DealerID '0' and Misc5 'All', in every
                // result, even when no dealer matches. UNION also removes any row repeated between
                // the two parts.
                strSQL.AppendLine(" SELECT 'All' Rel_Manager_Name ,'0' AS DealerID,'All' as Misc5 ");
                // ORDER BY applies to the whole union, so the All row is sorted by name among the
                // dealers rather than placed first; for example, a manager named Adams sorts
                // before All.
                strSQL.AppendLine(" ORDER BY Rel_Manager_Name ");
                IDbDataParameter[] sqlParams = new IDbDataParameter[1];
                sqlParams[0] = new System.Data.SqlClient.SqlParameter("@strEntity", strEntity);
                dt = oConn.GetDataTable(strSQL.ToString(), sqlParams);

                // A table returned here always holds at least the All row; the null branch only
                // covers an accessor that returns no table.
                if (dt != null)
                {
                    return dt;
                }
                else
                {
                    return null;
                }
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
