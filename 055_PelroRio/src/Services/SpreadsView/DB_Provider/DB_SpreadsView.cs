/*
 * Reads FX tier spread rows together with the lookup lists used to filter them. DisplayGridData
 * builds its query in the SQL field on an accessor kept in oConn, adding one WHERE condition per
 * filter value. The lookup methods build their SQL in a local string on their own local accessor.
 * Every method clears oConn and SQL in its finally block and rethrows failures unchanged with a
 * bare throw.
 */
namespace PelroRio.Services.SpreadsView.DB_Provider
{
    #region using directives

    using PELRORIO = PelroRio.Services;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using System.Data;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.DataContracts.SpreadsView;
    using System.Text;
    using System;

    #endregion using directives
    #region Class: DB_SpreadsView
    internal class DB_SpreadsView
    {
        /// <summary>
        /// Query text for DisplayGridData. It is created at the start of the call and set back to
        /// null in the finally block.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Reset to null by every finally block, so DisplayGridData's null check takes a new
        /// accessor from the factory on each call.
        /// </summary>
        private IFINIQDBAccess oConn = null;

        /// <summary>
        /// Returns the spread rows for one entity and one channel, where the channel is compared
        /// with SourceSystemCode. The rows are further narrowed by segment, product, event,
        /// instrument and both currencies. Timestamps come back as dd-Mon-yyyy text with a 12-hour
        /// time and an AM/PM marker.
        /// </summary>
        internal DataTable DisplayGridData(DataGridFilters DataGridFilters)
        {
            try
            {

                SQL = new StringBuilder();
                if (oConn == null)
                {
                    IFinIQDBFactory oFactory = PELRORIO_DB_FACTORY.CreateFactory();
                    oConn = oFactory.GetAccessor(DBN.RatesDBName);
                }
                // All eight parameters are always bound, even when an ALL filter leaves that
                // parameter's name out of the SQL text.
                IDbDataParameter[] arParams = new IDbDataParameter[8];
                arParams[0] = oConn.GetINParameter("@Channel", DataGridFilters.Channel, DbType.String);
                arParams[1] = oConn.GetINParameter("@Instrument", DataGridFilters.Instrument, DbType.String);
                arParams[2] = oConn.GetINParameter("@SpreadProduct", DataGridFilters.Product, DbType.String);
                arParams[3] = oConn.GetINParameter("@CustomerSegment", DataGridFilters.CustomerSegment, DbType.String);
                arParams[4] = oConn.GetINParameter("@Event", DataGridFilters.Event, DbType.String);
                arParams[5] = oConn.GetINParameter("@EntityID", DataGridFilters.EntityID, DbType.String);
                arParams[6] = oConn.GetINParameter("@Ccy1", DataGridFilters.Ccy1, DbType.String);
                arParams[7] = oConn.GetINParameter("@Ccy2", DataGridFilters.Ccy2, DbType.String);

                SQL.AppendLine(" SELECT [Spread_ID],[Product_Id] ,[Product_Code] ,[SourceSystemId] ,[SourceSystemCode] ,[SpreadProduct] ,[CustomerSegment] ,[TierCode] ,[Event] ,[Tenor] ,[Interpolation] ,[Ccy1] ,[Ccy2] ,[BidSpread] ,[AskSpread] ,[MinimumNotional] ,[MaximumNotional] ,[EntityID] ,[ActiveYN] ,[UpdatedBy] ,[CreatedBy],");
                SQL.AppendLine(" [UpdatedAt]= Replace(CONVERT(Varchar(11) ,[UpdatedAt],13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,[UpdatedAt],109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,[UpdatedAt],109),8),2),");
                SQL.AppendLine(" [Rate_Received_At]= Replace(CONVERT(Varchar(11) ,[Rate_Received_At],13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,[Rate_Received_At],109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,[Rate_Received_At],109),8),2),");
                SQL.AppendLine(" [CreatedOn]= Replace(CONVERT(Varchar(11) ,[CreatedOn],13),' ', '-') + ' ' +   Left(Right(CONVERT(nVarchar ,[CreatedOn],109),14),8) +' '+ Right(Right(CONVERT(nVarchar ,[CreatedOn],109),8),2)");
                SQL.AppendLine(" from " + PELRORIO_DBN.Instance().RatesDBName + "..[FX_Tier_Spread] ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine("Where EntityID = @EntityID");
                SQL.AppendLine(" and SourceSystemCode = @Channel");

                // Each filter is compared with ALL after ToUpper, so "all" and "All" also switch
                // it off. A null filter value throws NullReferenceException here and reaches the
                // caller as a fault. Example: Ccy1 "usd" is not ALL, so "and Ccy1 = @Ccy1" is
                // appended and the database compares it with the value as sent.
                if (DataGridFilters.CustomerSegment.ToUpper() == "ALL")
                {
                    // Under SQL Server's padded string comparison, "<> ' '" drops rows whose value
                    // is empty, only spaces, or NULL. So ALL means every non-blank value, not
                    // every row.
                    SQL.AppendLine(" and CustomerSegment <> ' '");
                }
                else
                {
                    SQL.AppendLine(" and CustomerSegment = @CustomerSegment");
                }

                if (DataGridFilters.Product.ToUpper() == "ALL")
                {
                    SQL.AppendLine(" and SpreadProduct <> ' '");
                }
                else
                {
                    SQL.AppendLine(" and SpreadProduct = @SpreadProduct");
                }

                if (DataGridFilters.Event.ToUpper() == "ALL")
                {
                    SQL.AppendLine(" and Event <> ' '");
                }
                else
                {
                    SQL.AppendLine(" and Event = @Event");
                }

                // Instrument filters the Product_Code column, while the Product filter filters
                // SpreadProduct.
                if (DataGridFilters.Instrument.ToUpper() == "ALL")
                {
                    SQL.AppendLine(" and Product_Code <> ' '");
                }
                else
                {
                    SQL.AppendLine(" and Product_Code = @Instrument");
                }

                if (DataGridFilters.Ccy1.ToUpper() == "ALL")
                {
                    SQL.AppendLine(" and Ccy1 <> ' '");
                }
                else
                {
                    SQL.AppendLine(" and Ccy1 = @Ccy1");
                }

                if (DataGridFilters.Ccy2.ToUpper() == "ALL")
                {
                    SQL.AppendLine(" and Ccy2 <> ' '");
                }
                else
                {
                    SQL.AppendLine(" and Ccy2 = @Ccy2");
                }

                // The conditions are joined with AND in a fixed order, so adding a filter means
                // appending another condition and binding one more parameter in the array above.
                return oConn.GetDataTable(SQL.ToString(), arParams);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the source systems marked 'Y' as active for the entity, read from the common
        /// database and sorted by SSM_Code.
        /// </summary>
        internal DataTable DB_Get_SourceSystem(string EntityId)
        {
            IFINIQDBAccess oFactory = null;
            string sSQL = "";
            try
            {
                
                IDbDataParameter[] parameters = new IDbDataParameter[1];              
                oFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                sSQL = "Select [SSM_Code],[SSM_Name] from " + PELRORIO_DBN.Instance().CommonDBName + "..Source_System_Master " + DB_Com_Methods.WNLC() + " ";
                sSQL += " WHERE SSM_Active_YN='Y' AND SSM_Entity_ID = @EntityId";
                sSQL += " ORDER BY SSM_Code";
                parameters[0] = oFactory.GetINParameter("@EntityId", EntityId, DbType.String);
                return oFactory.GetDataTable(sSQL, parameters);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns every product class, with no entity filter and sorted by Product_Code. The query
        /// runs without parameters, so the one-slot array stays unused.
        /// </summary>
        internal DataTable DB_Get_Product()
        {
            IFINIQDBAccess oFactory = null;
            string sSQL = "";
            try
            {

                IDbDataParameter[] parameters = new IDbDataParameter[1];
                oFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sSQL = "Select [Product_Code],[Product_Name] from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + DB_Com_Methods.WNLC() + " ";
                sSQL += " ORDER BY Product_Code";

                return oFactory.GetDataTable(sSQL);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists the distinct segments that already appear in the entity's spread rows, so a
        /// segment with no spreads is never offered.
        /// </summary>
        internal DataTable DB_Get_CustomerSegment(string EntityId)
        {
            IFINIQDBAccess oFactory = null;
            string sSQL = "";
            try
            {
                
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                oFactory = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                sSQL = "Select distinct [CustomerSegment] from " + PELRORIO_DBN.Instance().RatesDBName + "..FX_Tier_Spread " + DB_Com_Methods.WNLC() + " ";
                sSQL += " WHERE EntityID = @EntityId";
                sSQL += " ORDER BY CustomerSegment";
                parameters[0] = oFactory.GetINParameter("@EntityId", EntityId, DbType.String);
                return oFactory.GetDataTable(sSQL, parameters);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
    #endregion Class: DB_SpreadsView

}
