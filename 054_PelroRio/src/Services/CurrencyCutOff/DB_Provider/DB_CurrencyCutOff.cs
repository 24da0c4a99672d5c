/*
 * Reads and writes currency cut-off rows using SQL built in a StringBuilder and run through an
 * IFINIQDBAccess accessor from PELRORIO_DB_FACTORY. Each method creates the accessor when the
 * oConn field is null and clears the field in finally, so each call opens an accessor on the
 * database it needs. Cut-off rows use the common database and the currency list uses the
 * definition database. Saving runs one stored procedure per row inside one transaction, while
 * reads, the duplicate check and deletes run direct SQL with bound parameters.
 */
using System;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Text;
using PelroRio.DataContract.Services.CurrencyCutOff;

namespace PelroRio.Services.CurrencyCutOff.DB_Provider
{
    class DB_CurrencyCutOff
    {
        /// <summary>
        /// Holds the query text for the current call; each method that runs SQL text replaces it
        /// before building its query.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Null between calls, because every method's finally sets it back to null.
        /// </summary>
        IFINIQDBAccess oConn;

        /// <summary>
        /// Returns the cut-off rows of one entity sorted by currency ascending; the selected column
        /// names are the property names of CurrencyCutOffDetail.
        /// </summary>
        internal DataTable DB_CurrencyCutOffDetail(string EntityID)
        {

            DataTable dtCCCDetail = new DataTable("DtFillGridDetail");
            IDbDataParameter[] oParams = null;
            try
            {
                strSQL = new StringBuilder();
                oParams = new IDbDataParameter[1];

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //Build Query
                strSQL.AppendLine(" SELECT ");
                strSQL.AppendLine(" ID ,");
                strSQL.AppendLine(" Entity_Id ,");
                strSQL.AppendLine(" Ccy ,");
                strSQL.AppendLine(" ValueTodAllowed_YN ,");
                strSQL.AppendLine(" Tod ,");
                strSQL.AppendLine(" ValueTomAllowed_YN ,");
                strSQL.AppendLine(" Tom ,");
                strSQL.AppendLine(" Created_At ,");
                strSQL.AppendLine(" Created_By ,");
                strSQL.AppendLine(" Updated_At ,");
                strSQL.AppendLine(" Updated_By  ,");
                strSQL.AppendLine(" Ccy_ID  ");
                //Condition Check
                strSQL.AppendLine("From " + PELRORIO_DBN.Instance().CommonDBName + "..[CurrencyCutOff] " + DB_Com_Methods.WNLC());
                // Only the database name and the WNLC() result are concatenated into the text; the
                // entity value goes in through @EntityID.
                strSQL.AppendLine(" WHERE Entity_Id = @EntityID  Order by Ccy asc  ");

                //Set Parameter Values
                oParams[0] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);

                //Execute Query
                dtCCCDetail = oConn.GetDataTable(strSQL.ToString(), oParams);

                //Return Output
                return dtCCCDetail;

            }
            catch (Exception _Ex)
            {
                // GetBaseException unwraps to the innermost exception, so callers see the
                // underlying error rather than any wrapper.
                throw _Ex.GetBaseException();
            }
            finally
            {
                //Dispose
                oParams = null;
                oConn = null;

                if (dtCCCDetail != null)
                    dtCCCDetail.Dispose();
            }
        }

        /// <summary>
        /// Saves a batch of cut-off rows by calling USP_InsertUpdateCurrencyCutOff once per row;
        /// this method never chooses between insert and update, because every row goes to the same
        /// procedure.
        /// </summary>
        internal bool DB_InsertUpdateCurrencyCutOff(CurrencyCutOffDetail[] strAddQueue)
        {
            int iLoopCounter = 0;
            // Stays false for an empty array because the loop never runs, so an empty batch is
            // rolled back and reported as false.
            bool blnFlag = false;

            IDbDataParameter[] oParams = null;

            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // All rows share this transaction, so one failed row also undoes the rows already
                // sent in this call.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                //START LOOP
                for (iLoopCounter = 0; iLoopCounter <= strAddQueue.Length - 1; iLoopCounter++)
                {
                    oParams = new IDbDataParameter[10];
                    oParams[0] = oConn.GetINParameter("@ID", strAddQueue[iLoopCounter].ID.ToString(), DbType.String);
                    oParams[1] = oConn.GetINParameter("@EntityID", strAddQueue[iLoopCounter].Entity_Id.ToString(), DbType.String);
                    oParams[2] = oConn.GetINParameter("@Ccy", strAddQueue[iLoopCounter].Ccy.ToString(), DbType.String);
                    oParams[3] = oConn.GetINParameter("@ValueTodAllowed_YN", strAddQueue[iLoopCounter].ValueTodAllowed_YN.ToString(), DbType.String);
                    oParams[4] = oConn.GetINParameter("@Tod", strAddQueue[iLoopCounter].Tod.ToString(), DbType.String);
                    oParams[5] = oConn.GetINParameter("@ValueTomAllowed_YN", strAddQueue[iLoopCounter].ValueTomAllowed_YN.ToString(), DbType.String);
                    oParams[6] = oConn.GetINParameter("@Tom", strAddQueue[iLoopCounter].Tom.ToString(), DbType.String);
                    oParams[7] = oConn.GetINParameter("@Ccy_ID", strAddQueue[iLoopCounter].Ccy_ID.ToString(), DbType.String);
                    // The user names use Convert.ToString, so a null there does not throw. A null
                    // in ID, Ccy, Tod, Tom, Ccy_ID or either _YN field throws at ToString and
                    // takes the catch path.
                    oParams[8] = oConn.GetINParameter("@CreatedBy", Convert.ToString(strAddQueue[iLoopCounter].Created_By), DbType.String);
                    oParams[9] = oConn.GetINParameter("@UpdatedBy", Convert.ToString(strAddQueue[iLoopCounter].Updated_By), DbType.String);
                    // Example: with three rows where the second call returns false, the loop
                    // breaks, the third row is never sent, and the first row is rolled back.
                    if (oConn.ExecuteStoredProc("USP_InsertUpdateCurrencyCutOff", oParams) == true)
                        blnFlag = true;
                    else
                    {
                        blnFlag = false;
                        break;
                    }
                }
                //END LOOP

                if (blnFlag)
                { oConn.CommitTransaction(OnErrorAction.RollBack, true); return true; }
                else
                { oConn.RollBackTransaction(true); return false; }

            }
            catch (Exception _Ex)
            {
                // An exception raised after BeginTransaction, such as a null array or a null
                // element, is rolled back before it is rethrown.
                oConn.RollBackTransaction(true);
                throw _Ex.GetBaseException();
            }
            finally
            {
                //Dispose
                oParams = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Lists the active FX assets from AssetDef in the definition database, ordered by code,
        /// with columns ID and Code matching CurrencyCutOffCurrencyCode.
        /// </summary>
        internal DataTable DB_CurrencyCutOffCurrencyCode()
        {
            DataTable dtCCC = new DataTable("DtCurrency");

            try
            {
                strSQL = new StringBuilder();

                // Unlike the other methods, this one opens the accessor on the definition
                // database.
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                strSQL.AppendLine(" select [ID], [Code]  from " + PELRORIO_DBN.Instance().DefinitionDBName + "..[AssetDef] ").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" Where TypeMarket = 'FX' ");
                strSQL.AppendLine(" AND TypeAsset = 'FX' ");
                strSQL.AppendLine(" AND ActivationFlag = 1 ");
                strSQL.AppendLine(" Order by Code ");

                dtCCC = oConn.GetDataTable(strSQL.ToString());

                return dtCCC;
            }
            catch (Exception _Ex)
            {
                throw _Ex.GetBaseException();
            }
            finally
            {
                //Dispose
                oConn = null;
                strSQL = null;

                if (dtCCC != null)
                    dtCCC.Dispose();
            }
        }

        internal bool DB_DeleteCurrencyCutOff(string Id, string EntityID)
        {

            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[2];
                strSQL = new StringBuilder();

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.Append("delete from CurrencyCutOff WITH(ROWLOCK) ");
                // @Id carries a whole comma-separated list handed to the database's Split function
                // with ',' as separator, so one call can remove several rows. The Entity_Id
                // condition leaves rows of other entities untouched even when their ID is listed.
                strSQL.AppendLine(" Where ID in (select data from [" + PELRORIO_DBN.Instance().CommonDBName + "].[dbo].[Split] (@Id, ',')) ");
                strSQL.AppendLine(" AND Entity_Id = @EntityID   ");

                oParams[0] = oConn.GetINParameter("@Id", Id, DbType.String);
                oParams[1] = oConn.GetINParameter("@EntityID", EntityID, DbType.String);

                // Returns ExecuteSQL's result as it stands; the number of rows removed is not
                // inspected.
                if (oConn.ExecuteSQL(strSQL.ToString(), oParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception _Ex)
            {
                // Unlike the other methods, failures here are wrapped in PelroRioServiceException
                // rather than rethrown through GetBaseException.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(_Ex);
            }
            finally
            {
                strSQL = null;
                oConn = null;
            }
        }

        /// <summary>
        /// Returns true when another row of the same entity already uses the currency. The row with
        /// the given ID is excluded, so re-saving an existing row does not count itself.
        /// </summary>
        internal bool DB_CheckDuplicate(string ID, string Ccy, string EntityID)
        {
            DataTable dtDuplicationCheck = null;
            IDbDataParameter[] oParams = null;
            try
            {
                strSQL = new StringBuilder();
                oParams = new IDbDataParameter[6];

                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strSQL.AppendLine(" select Ccy  from " + PELRORIO_DBN.Instance().CommonDBName + "..[CurrencyCutOff] ").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" Where Ccy = @Ccy ");

                // NOT IN with one parameter compares against a single ID value. Example: an entity
                // has ID 1 with USD and ID 2 with EUR. Checking ID 1 with USD gives false, and
                // checking ID 2 with USD gives true.
                strSQL.AppendLine(" AND ID NOT IN (@ID) ");
                strSQL.AppendLine(" AND Entity_Id = @EntityID ");

                oParams[0] = oConn.GetINParameter("@ID", ID.ToString(), DbType.String);
                oParams[1] = oConn.GetINParameter("@Ccy", Ccy.ToString(), DbType.String);
                oParams[2] = oConn.GetINParameter("@EntityID", EntityID.ToString(), DbType.String);

                dtDuplicationCheck = oConn.GetDataTable(strSQL.ToString(), oParams);

                if (dtDuplicationCheck != null && dtDuplicationCheck.Rows.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception _Ex)
            {
                throw _Ex.GetBaseException();
            }
            finally
            {
                //Dispose All Objects
                oParams = null;
                oConn = null;
                strSQL = null;

                if (dtDuplicationCheck != null)
                    dtDuplicationCheck.Dispose();
            }
        }
    }
}
