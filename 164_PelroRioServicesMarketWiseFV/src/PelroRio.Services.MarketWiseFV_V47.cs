/*
 * Exposes a WCF service for reading, adding, updating and deleting rows of a market-wise forecast
 * and volume table in the common database, plus a list of exchange names. Calls enter through
 * ImportService, which implements the IMarketWiseFV contract, creates a fresh ImportDB for each
 * call and turns any failure into a service exception or fault. ImportDB builds the SQL text in
 * its SQL builder, gets a database accessor from the factory, and runs the query or command. Reads
 * return DataTables and writes return a bool. ImportService converts the read results into
 * data-contract arrays, which are serialized back to the client.
 */
namespace PelroRio.Services.MarketWiseFV
{
    /// <summary>
    /// Carries one row of the forecast and volume grid to the client. Every member is typed as
    /// string whatever the column holds, and only members marked DataMember are serialized.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DC_getMarketGridDetails
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MWFV_ID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MWFV_Market { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MWFV_Forecast { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MWFV_Vol { get; set; }
        
        /// <summary>
        /// The insert and update commands in ImportDB never write the three misc members, so they
        /// only ever arrive through the grid read.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MWFV_Misc1 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MWFV_Misc2 { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MWFV_Misc3 { get; set; }
    }
}
namespace PelroRio.Services.MarketWiseFV
{
    /// <summary>
    /// Wraps a single exchange name read from the exchange table.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DC_getExchangeName
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Exchange_Name { get; set; }
    }
}
namespace PelroRio.Services.MarketWiseFV
{
    /// <summary>
    /// Input record for both insert and update. An insert ignores MWFV_ID, while an update needs it
    /// to pick the row to change.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DC_InsertRecord
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MWFV_ID { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MWFV_Market { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MWFV_Forecast { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MWFV_Vol { get; set; }
    }
}
namespace PelroRio.Services.MarketWiseFV
{
    using System;
    using System.Linq;
    using System.Text;
    using System.ServiceModel;
    using System.Data;
    using System.Data.SqlClient;
    using PelroRio.SVCLib.Core.Com;
    using PelroRio.SVCLib.Core.DB;
    using PelroRio.NDLib.Core.ExtendedMethods;
    /// <summary>
    /// Data-access helper whose SQL and oConn fields are overwritten by each method, so one
    /// instance is not meant to serve overlapping calls; the service creates a new one per call.
    /// </summary>
    class ImportDB
    {
        public StringBuilder SQL;
        /// <summary>
        /// DB_InsertRecord reuses this accessor if it is already set and nulls it afterwards. The
        /// other methods always replace it with a new one from the factory.
        /// </summary>
        IFINIQDBAccess oConn;

        internal DataTable DB_getMarketGridDetails()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The ".." form names the table in the common database under its default schema.
                // WITH(NOLOCK) reads without shared locks, so uncommitted rows can be returned.
                SQL.AppendLine(" select *  from " + PELRORIO_DBN.Instance().CommonDBName + "..MarketWiseForecastAndVol  WITH(NOLOCK) ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                // Any failure, whether in creating the accessor or in the query, reaches the
                // client as a fault carrying only the innermost exception's message.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Runs after the query has already executed and its table has been taken as the
                // return value, so clearing the builder does not affect the result.
                SQL.Clear();
            }
        }
        internal DataTable DB_getExchangeName()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Selects only the Exchange_Name column, matching the single member of
                // DC_getExchangeName.
                SQL.AppendLine(" select Exchange_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Exchange  WITH(NOLOCK) ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL.Clear();
            }
        }
        internal bool DB_DeleteRecord(string Id)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The delete runs in its own transaction. It is committed and true is returned
                // when ExecuteSQL reports success; otherwise it is rolled back and false is
                // returned.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..MarketWiseForecastAndVol  with (rowlock) ");
                SQL.AppendLine(" where MWFV_ID=@MWFV_ID ");
                IDbDataParameter[] paramaters = new IDbDataParameter[1];
                // The ID is bound as a string parameter rather than concatenated into the SQL
                // text.
                paramaters[0] = oConn.GetINParameter("@MWFV_ID", Id, System.Data.DbType.String);
                if (oConn.ExecuteSQL(SQL.ToString(), paramaters))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Rolls back the open transaction before rethrowing as a fault.
                oConn.RollBackTransaction(true);
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                SQL.Clear();
            }
        }
        /// <summary>
        /// Mode "I" inserts each record and "U" updates each one by MWFV_ID; any other mode runs no
        /// command and leaves the result false. The result comes from the last record processed.
        /// For example, with three records where the second fails and the third succeeds, the
        /// method returns true. An empty array skips the loop and returns false.
        /// </summary>
        internal bool DB_InsertRecord(DC_InsertRecord[] InsertRecord, string mode)
        {
            Boolean blnOutput = false;
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Both parameter arrays are allocated once and refilled for every record: three
                // slots for insert and four for update.
                IDbDataParameter[] paramaters = new IDbDataParameter[3];
                IDbDataParameter[] paramaters1 = new IDbDataParameter[4];
                // One transaction is begun before the loop, and each record's command is then
                // committed or rolled back inside the loop.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                if (InsertRecord != null)
                {
                    foreach (var oRec in InsertRecord)
                    {
                        // A fresh builder is needed for each record, because AppendLine on the old
                        // one would pile up statements from earlier iterations.
                        SQL = new StringBuilder();
                        if (mode == "I")
                        {
                            // MWFV_ID is not in the column list, so any ID sent with an insert is
                            // dropped.
                            SQL.AppendLine("Insert Into " + PELRORIO_DBN.Instance().CommonDBName + "..MarketWiseForecastAndVol WITH (ROWLOCK) (MWFV_Market,MWFV_Forecast,MWFV_Vol)  ");
                            SQL.AppendLine(" Values(@MWFV_Market ,@MWFV_Forecast,@MWFV_Vol");
                            SQL.AppendLine("  ) ");
                            paramaters[0] = oConn.GetINParameter("@MWFV_Market", oRec.MWFV_Market, System.Data.DbType.String);
                            paramaters[1] = oConn.GetINParameter("@MWFV_Forecast", oRec.MWFV_Forecast, System.Data.DbType.String);
                            paramaters[2] = oConn.GetINParameter("@MWFV_Vol", oRec.MWFV_Vol, System.Data.DbType.String);

                            if (oConn.ExecuteSQL(SQL.ToString(), paramaters))
                            {
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                blnOutput = true;
                            }
                            else
                            {
                                oConn.RollBackTransaction(true);
                                blnOutput = false;
                            }
                        }
                        else if (mode == "U")
                        {
                            SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..MarketWiseForecastAndVol WITH (ROWLOCK) SET MWFV_Market = @MWFV_Market,MWFV_Forecast = @MWFV_Forecast,MWFV_Vol= @MWFV_Vol where  MWFV_ID = @MWFV_ID ");
                            paramaters1[0] = oConn.GetINParameter("@MWFV_Market", oRec.MWFV_Market, System.Data.DbType.String);
                            paramaters1[1] = oConn.GetINParameter("@MWFV_Forecast", oRec.MWFV_Forecast, System.Data.DbType.String);
                            paramaters1[2] = oConn.GetINParameter("@MWFV_Vol", oRec.MWFV_Vol, System.Data.DbType.String);
                            // The update is filtered by MWFV_ID, and every row with that ID has
                            // its market, forecast and volume replaced.
                            paramaters1[3] = oConn.GetINParameter("@MWFV_ID", oRec.MWFV_ID, System.Data.DbType.String);

                            if (oConn.ExecuteSQL(SQL.ToString(), paramaters1))
                            {
                                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                                blnOutput = true;
                            }
                            else
                            {
                                oConn.RollBackTransaction(true);
                                blnOutput = false;
                            }
                        }
                    }
                }
                else
                {
                    // For null input, the open transaction is committed with nothing executed and
                    // false is returned.
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    blnOutput = false;
                }
            }
            catch (Exception oEx)
            {
                oConn.RollBackTransaction(true);
                // Wrapped in PelroRioServiceException rather than FaultException, unlike the other
                // ImportDB methods. ImportService.InsertRecord then converts it into a plain
                // fault.
                throw new PelroRioServiceException(oEx);
            }
            finally
            {
                // Clearing both fields makes the next call on this instance get a new accessor
                // from the factory.
                oConn = null;
                SQL = null;
            }

            return blnOutput;
        }
    }
}
namespace PelroRio.Services.MarketWiseFV
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Text;
    using System.Data.SqlClient;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using PelroRio.NDLib.Core.ExtendedMethods;

    using PelroRio.SVCLib.Core.Com;
    using PelroRio.SVCLib.Core.DB;
    /// <summary>
    /// Implements the service contract. Each operation makes its own ImportDB and drops it
    /// afterwards, so the oDB field carries nothing from one call to the next.
    /// </summary>
    public class ImportService : IMarketWiseFV
    {
        ImportDB oDB;


        public DC_getMarketGridDetails[] getMarketGridDetails()
        {
            DataTable dtFDVDetails = new DataTable();
            oDB = new ImportDB();
            try
            {
                dtFDVDetails = oDB.DB_getMarketGridDetails();
                if (dtFDVDetails.Rows.Count > 0)
                {
                    // Rows are converted into contract objects by the ToList extension. An empty
                    // table yields null rather than an empty array, so callers have to check for
                    // null.
                    return dtFDVDetails.ToList<DC_getMarketGridDetails>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                // Failures are rethrown as PelroRioServiceException with logging to a disk file.
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oDB = null;
            }
        }
        public DC_getExchangeName[] getExchangeName()
        {
            DataTable dtFDVDetails = new DataTable();
            oDB = new ImportDB();
            try
            {
                dtFDVDetails = oDB.DB_getExchangeName();
                if (dtFDVDetails.Rows.Count > 0)
                {
                    return dtFDVDetails.ToList<DC_getExchangeName>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Returns the data layer's result: true only when ExecuteSQL succeeded and the delete
        /// transaction was committed.
        /// </summary>
        public bool DeleteRecord(string Id)
        {
            oDB = new ImportDB();
            try
            {
                return oDB.DB_DeleteRecord(Id);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
            finally
            {
                oDB = null;
            }
        }
        /// <summary>
        /// Passes mode through unchecked; the only checks on it are the "I" and "U" comparisons in
        /// DB_InsertRecord.
        /// </summary>
        public bool InsertRecord(DC_InsertRecord[] InsertRecord, string mode)
        {
            oDB = new ImportDB();
            try
            {
                return oDB.DB_InsertRecord(InsertRecord, mode);
            }
            catch (Exception ex)
            {
                // Unlike the other operations, this one returns a plain fault with the base
                // message instead of a logged PelroRioServiceException.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
namespace PelroRio.Services.MarketWiseFV
{
    using System;
    using System.Linq;
    using System.Text;
    using System.ServiceModel;
    using System.Data;


    /// <summary>
    /// The WCF contract clients call, with each operation mapped one-to-one onto an ImportService
    /// method.
    /// </summary>
    [ServiceContract()]
    public interface IMarketWiseFV
    {
        [OperationContract()]
        DC_getMarketGridDetails[] getMarketGridDetails();
        [OperationContract()]
        DC_getExchangeName[] getExchangeName();
        [OperationContract()]
        bool DeleteRecord(string Id);
        /// <summary>
        /// mode selects insert or update for the whole array at once.
        /// </summary>
        [OperationContract()]
        bool InsertRecord(DC_InsertRecord[] InsertRecord, string mode);
    }
}
