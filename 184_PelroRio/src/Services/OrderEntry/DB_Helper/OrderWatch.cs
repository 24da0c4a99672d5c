/*
 * Reads and maintains order-watch data: currency-pair order summaries and positions, order and
 * deal status updates, and a per-pair threshold table with read, insert, update, delete and
 * duplicate-check operations. Each method gets an accessor from PELRORIO_DB_FACTORY for the
 * definition or common database. It either calls a stored procedure or builds inline SQL that
 * names tables through the database names held by PELRORIO_DBN. The threshold methods share the
 * objDBAccessor and SQL fields: each creates the accessor only if the field is null and clears it
 * in finally, so each call starts with a new accessor. Calls on one instance must not overlap,
 * because they would overwrite each other's fields.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.OrderEntry.DB_Helper
{
    class OrderWatch
    {
        /// <summary>
        /// Shared by the threshold methods and left null after each of them returns.
        /// DB_GetOrderPairForTrader declares a local of the same name, so that method never touches
        /// this field.
        /// </summary>
        IFINIQDBAccess objDBAccessor;
        /// <summary>
        /// Each method that builds SQL assigns a new builder first, so no text carries over between
        /// calls even when an earlier finally did not null it.
        /// </summary>
        StringBuilder SQL;

        /// <summary>
        /// Method to get MFT OrderPair.
        /// </summary>
        /// <returns></returns>
        internal DataTable DB_GetOrderPairForTrader(string LoginID, string UseTraderPairMappingInFXOrderWatch)
        {
            IDbDataParameter[] _aParams = new IDbDataParameter[4];
            // This local shadows the field of the same name, so the null assignment in finally
            // affects only this local.
            IFINIQDBAccess objDBAccessor = null;
            try
            {
                // This is the only method here that uses the definition database; the others use
                // the common database.
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                _aParams[0] = objDBAccessor.GetINParameter("@LoginId", LoginID, DbType.String);
                _aParams[1] = objDBAccessor.GetINParameter("@UseTraderPairMappingInFXOrderWatch", UseTraderPairMappingInFXOrderWatch, DbType.String);
                // The common and rates database names are passed as values to the stored
                // procedure, together with the login and the mapping flag.
                _aParams[2] = objDBAccessor.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                _aParams[3] = objDBAccessor.GetINParameter("@RatesDBName", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
                return objDBAccessor.GetDataTableFromStProc("usp_GetFXOrderWatchPairs", _aParams);
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
            finally
            {
                SQL = null;
                objDBAccessor = null;
            }
        }
        internal DataTable DB_GetOrderPosition(string LoginID)
        {
            try
            {
                SQL = new StringBuilder(); ;
                // The table created here is replaced by the query result; its name is not kept.
                DataTable dtOrder = new DataTable("OrderPairs");
                IFINIQDBAccess DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.Append(" SELECT ");
                SQL.Append(" [Pair]");
                SQL.Append(",[Direction]");
                // The aliases rename bracketed view columns so the row code below can read them as
                // MinTargetLevel, MaxTargetLevel and OrderCount.
                SQL.Append(",[Aggregate Amount] [Aggregate_Amount]");
                SQL.Append(",[Target Level] [Target_Level]");
                SQL.Append(",[MinTL] [MinTargetLevel]");
                SQL.Append(",[MaxTL] [MaxTargetLevel]");
                SQL.Append(",[Order Count] [OrderCount]");
                SQL.Append(",[LastOrderAt]");
                SQL.Append(",[Order_Type]");
                SQL.Append(",[Ready_YN]");
                SQL.Append(",[Flash]");
                SQL.Append(",[MarketBidRate]");
                SQL.Append(",[MarketOfferRate]");
                SQL.Append(",[MarketMidRate]");
                SQL.Append(",[LastRateRefreshAt]");
                SQL.Append(",[ReadyToFill]");
                SQL.Append(",[Zone] [TargetZone]");
                SQL.Append(",[ZoneYN]");
                // This empty string column is a placeholder that the loop below fills with a "min
                // : max" text for each row.
                SQL.Append(",'' [ZoneRange]");
                SQL.Append(", CD.DecimalRate");
                // The two-dot names resolve to the default schema of the database whose name
                // PELRORIO_DBN supplies at run time.
                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..VW_GetOrderPositionByZone V WITH(NOLOCK)");
                SQL.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..CrossDef CD WITH(NOLOCK)");
                SQL.Append(" ON V.Pair = CD.Code");
                dtOrder = DBAccessor.GetDataTable(SQL.ToString());
                if (dtOrder!= null && dtOrder.Rows.Count > 0)
                {
                    for (int i = 0; i < dtOrder.Rows.Count; i++)
                    {
                            // The precision is fixed at 5; the DecimalRate column fetched above is
                            // not used for formatting.
                            int ccrDecimalGF = 5;
                            // A range is built only when both levels are present and the row
                            // covers more than one order. The (double) casts unbox directly, so
                            // the columns must come back as float, or an InvalidCastException is
                            // thrown.
                            if (dtOrder.Rows[i].IsNull("MinTargetLevel") == false && dtOrder.Rows[i].IsNull("MaxTargetLevel") == false && Convert.ToInt32(dtOrder.Rows[i]["OrderCount"])>1)
                            {
                                var MinTradeLevelGF = ((double)dtOrder.Rows[i]["MinTargetLevel"]).ToString("N" + ccrDecimalGF.ToString());
                                var MaxTradeLevelGF = ((double)dtOrder.Rows[i]["MaxTargetLevel"]).ToString("N" + ccrDecimalGF.ToString());
                                // Both levels are compared after rounding to 5 places, so tiny
                                // gaps do not create a range. For example, 1.234561 and 1.234564
                                // both give 1.23456, and ZoneRange stays empty. For 1.2345 and
                                // 1.2350 it becomes "1.23450 : 1.23500".
                                if (Convert.ToDouble(MinTradeLevelGF) != Convert.ToDouble(MaxTradeLevelGF))
                                {
                                    dtOrder.Rows[i]["ZoneRange"] = ((double)dtOrder.Rows[i]["MinTargetLevel"]).ToString("N" + ccrDecimalGF.ToString()) + " : "
                                                                               + ((double)dtOrder.Rows[i]["MaxTargetLevel"]).ToString("N" + ccrDecimalGF.ToString());
                                }
                            }
                    }

                }
                // AcceptChanges marks the ZoneRange edits as unchanged, so each row's RowState
                // reads as unmodified to the caller.
                dtOrder.AcceptChanges();
                return dtOrder;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                SQL = null;
            }
        }
        /// <summary>
        /// Method to Update Order And DealStatus
        /// </summary>
        /// <param name="OrderID"></param>
        /// <param name="DealNo"></param>
        /// <param name="OrderStatus"></param>
        /// <param name="OrderRemaining"></param>
        /// <param name="LoginID"></param>
        /// <returns></returns>
        internal DataTable DB_UpdateOrderAndDealStatus(string OrderID, string DealNo, string OrderStatus, double OrderRemaining, string LoginID)
        {
            // Sends the order ID, deal number, new status, remaining amount and login to
            // usp_UpdateOrderAndDealStatus and returns whatever table the procedure selects.
            _ = string.Empty;
            IFINIQDBAccess DBAccessor;
            try
            {
                IDbDataParameter[] Params = new IDbDataParameter[5];
                DataTable Result = new DataTable("FX_Order");
                DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                Params[0] = DBAccessor.GetINParameter("@OrderID", OrderID, DbType.String);
                Params[1] = DBAccessor.GetINParameter("@DealNo", DealNo, DbType.String);
                Params[2] = DBAccessor.GetINParameter("@OrderStatus", OrderStatus, DbType.String);
                // The remaining amount is converted with double.ToString under the current culture
                // and then labelled DbType.Double, so the provider has to parse that text back.
                Params[3] = DBAccessor.GetINParameter("@OrderRemaining", OrderRemaining.ToString(), DbType.Double);
                // A null LoginID makes ToString throw a NullReferenceException, which the catch
                // below rethrows.
                Params[4] = DBAccessor.GetINParameter("@LoginID", LoginID.ToString(), DbType.String);
                return DBAccessor.GetDataTableFromStProc("usp_UpdateOrderAndDealStatus", Params);

            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception, but its stack trace now starts at this
                // line.
                throw ex;
            }
            finally
            {
                DBAccessor = null;
            }
        }

        /// <summary>
        /// Method to Get  CCY ThresholdSetup Data
        /// </summary>
        /// <returns>DataTable</returns>
        internal DataTable DB_GetCCYThresholdSetupData()
        {
            IDbDataParameter[] _aParams = new IDbDataParameter[4];

            // The accessor is created outside the try, so a factory failure reaches the caller as
            // is and is not wrapped in a FaultException.
            if (objDBAccessor == null)
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                DataTable DT_CCY_ThresholdSetup = new DataTable("CCY_ThresholdSetup");

                SQL = new StringBuilder();
                // Returns every column and row of the threshold table with no filter.
                SQL.AppendLine("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..OrderWatch_Ccy_ThresholdSetup with (nolock) ");

                return objDBAccessor.GetDataTable(SQL.ToString(), _aParams);
            }
            catch (Exception error)
            {
                // Only the innermost exception's message travels to the WCF client. The original
                // exception type and stack trace are dropped.
                throw new FaultException(error.GetBaseException().Message);
            }
            finally
            {
                // Clearing the field makes the next threshold call create a new accessor.
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// It Insert CCY ThresholdSetup
        /// </summary>
        /// <returns>bool</returns>
        internal bool DB_InsertCCYThresholdSetup(string CCYPair, double NearThreshold, double FarThreshold)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] _aParams = new IDbDataParameter[4];
            long intCCYThresholdID = 0;

            // Accessor creation is outside the try, so its exceptions propagate, while any failure
            // inside the try only yields false.
            if (objDBAccessor == null)
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }

            try
            {

                // The ID lookup and the insert both run inside this transaction, which is set to
                // roll back on error.
                objDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                // If ID is an identity column, the database assigns it, and both the column list
                // and the values list below leave ID out.
                bool IsIdentity = objDBAccessor.IsIdentitySet("OrderWatch_Ccy_ThresholdSetup", "ID");
                // The next ID is read before the insert. When ID is an identity column this value
                // is computed but not referenced by the statement.
                intCCYThresholdID = DB_Com_Methods.GetNextValue(objDBAccessor, "OrderWatch_Ccy_ThresholdSetup", "ID");

                SQL.Append("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..OrderWatch_Ccy_ThresholdSetup with (rowlock) (");
                if (!IsIdentity) { SQL.Append("ID,"); }
                SQL.Append("Ccy_Pair,");
                SQL.Append("Near_Threshold,");
                SQL.Append("Far_Threshold)");
                SQL.Append("Values(");
                if (!IsIdentity) { SQL.Append("@CCYThreshold_ID, "); }
                SQL.Append("@CCYPair,");
                SQL.Append("@NearThreshold,");
                SQL.Append("@FarThreshold )");

                // All values, numbers included, are sent as strings, and the database converts
                // them to the column types. The ID parameter is added even when the SQL does not
                // reference it.
                _aParams[0] = objDBAccessor.GetINParameter("@CCYThreshold_ID", intCCYThresholdID.ToString(), DbType.String);
                _aParams[1] = objDBAccessor.GetINParameter("@CCYPair", CCYPair, DbType.String);
                _aParams[2] = objDBAccessor.GetINParameter("@NearThreshold", NearThreshold.ToString(), DbType.String);
                _aParams[3] = objDBAccessor.GetINParameter("@FarThreshold", FarThreshold.ToString(), DbType.String);

                if (objDBAccessor.ExecuteSQL(SQL.ToString(), _aParams))
                {
                    // Commit happens only when ExecuteSQL reports success; otherwise the else
                    // branch rolls back and returns false.
                    objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    objDBAccessor.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception inside the try is swallowed after rollback, so callers learn of
                // failures only through the false return.
                objDBAccessor.RollBackTransaction(true);
                return false;
                
            }
            finally
            {
                objDBAccessor = null;
            }
        }

        public bool DB_UpdateCCYThresholdSetup(long CCYThresholdID, string CCYPair, double NearThreshold, double FarThreshold)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] _aParams = new IDbDataParameter[4];
            if (objDBAccessor == null)
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                objDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                // Overwrites the pair and both thresholds of the row whose ID matches; the values
                // go in as parameters, not as text in the SQL.
                SQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..OrderWatch_Ccy_ThresholdSetup with (rowlock) SET ");
                SQL.Append("Ccy_Pair =@CCYPair,");
                SQL.Append(" Near_Threshold =@NearThreshold,");
                SQL.Append(" Far_Threshold = @FarThreshold");
                SQL.Append(" WHERE ID = @CCYThresholdID");
                _aParams[0] = objDBAccessor.GetINParameter("@CCYPair", CCYPair, DbType.String);
                _aParams[1] = objDBAccessor.GetINParameter("@NearThreshold", NearThreshold.ToString(), DbType.String);
                _aParams[2] = objDBAccessor.GetINParameter("@FarThreshold", FarThreshold.ToString(), DbType.String);
                // The ID is sent as a string, like the thresholds, for the database to convert
                // when it compares with the ID column.
                _aParams[3] = objDBAccessor.GetINParameter("@CCYThresholdID", CCYThresholdID.ToString(), DbType.String);
                if (objDBAccessor.ExecuteSQL(SQL.ToString(), _aParams))
                {
                    objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    objDBAccessor.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception)
            {
                // As in the insert, an exception becomes a rollback and a false return, with no
                // message kept.
                objDBAccessor.RollBackTransaction(true);
                return false;
                
            }
            finally
            {
                objDBAccessor = null;
            }
        }
        public bool DB_DeleteCCYThresholdSetup(long CCYThresholdID)
        {
            SQL = new StringBuilder();
            IDbDataParameter[] _aParams = new IDbDataParameter[1];
            if (objDBAccessor == null)
            {
                objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            }
            try
            {
                objDBAccessor.BeginTransaction(OnErrorAction.RollBack);
                // Removes at most the single row whose ID matches, inside a transaction that
                // commits only when ExecuteSQL succeeds.
                SQL.Append(" Delete from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..OrderWatch_Ccy_ThresholdSetup");
                SQL.Append(" where ID =@CCYThresholdID");
                _aParams[0] = objDBAccessor.GetINParameter("@CCYThresholdID", CCYThresholdID.ToString(), DbType.String);
                if (objDBAccessor.ExecuteSQL(SQL.ToString(), _aParams))
                {
                    objDBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    objDBAccessor.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception)
            {
                objDBAccessor.RollBackTransaction(true);
                return false;

            }
            finally
            {
                objDBAccessor = null;
            }
        }
        /// <summary>
        /// Method will take ccyPair, Near_Threshold and Far_Threshold and check
        /// whether the data is already exist in database or not
        /// </summary>
        /// <param name="_Ccy_Pair"></param>
        /// <param name="_Far_Threshold"></param>
        /// <param name="_Near_Threshold"></param>
        /// <returns></returns>
        public bool Is_Duplicate(string _Ccy_Pair, string _Far_Threshold, string _Near_Threshold)
        {
            // The result stays false unless the query returns a table with at least one row; a
            // null table also gives false.
            bool bolIsDup = false;

            DataTable dtRowCount = null;
            SQL = new StringBuilder();
            IDbDataParameter[] _aParams = new IDbDataParameter[3];
            try
            {
                if (objDBAccessor == null)
                {
                    objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL.Append("SELECT Ccy_Pair, Near_Threshold, Far_Threshold ");
                SQL.Append(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..OrderWatch_Ccy_ThresholdSetup with (nolock) ");
                SQL.Append(" WHERE ");
                SQL.Append(" Ccy_Pair = @_Ccy_Pair");
                // A row counts as a duplicate only if the pair and both thresholds all match; a
                // pair with different thresholds is not a duplicate.
                SQL.Append(" AND Near_Threshold = @_Near_Threshold").Append(" AND Far_Threshold = @_Far_Threshold");

                // Parameters are matched by name, so their order here does not need to follow the
                // order in the WHERE clause.
                _aParams[0] = objDBAccessor.GetINParameter("@_Ccy_Pair", _Ccy_Pair, DbType.String);
                _aParams[1] = objDBAccessor.GetINParameter("@_Far_Threshold", _Far_Threshold, DbType.String);
                _aParams[2] = objDBAccessor.GetINParameter("@_Near_Threshold", _Near_Threshold, DbType.String);

                dtRowCount = objDBAccessor.GetDataTable(SQL.ToString(), _aParams);
                if (dtRowCount != null)
                {
                    if (dtRowCount.Rows.Count > 0)
                    {
                        bolIsDup = true;
                    }
                    else
                    {
                        bolIsDup = false;
                    }
                }
            }
            catch (Exception error)
            {
               {
                    bolIsDup = false;
                    // The exception is rethrown to the caller, with its stack trace restarting
                    // here.
                    throw error;
                }
            }
            finally
            {
                // The field is cleared even when it held an accessor before this call, so any
                // later caller must create a new one.
                objDBAccessor = null;
            }
            return bolIsDup;
        }
    }
}
