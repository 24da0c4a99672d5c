/*
 * Exposes the two-way mapping operations by delegating each call to TwoWayMapping_DB and returning
 * the results as arrays. The constructor builds one logger and one shared db instance, which the
 * read operations use. The insert, update and import paths each create their own TwoWayMapping_DB
 * bound to the same logger. Each operation logs any exception and rethrows it wrapped in
 * PelroRioServiceException. The read operations write a debug marker before and after their call,
 * insert and update write one only in finally, and import writes none.
 */
#region "Using Directives"

using System;
using System.Data;

// InHouse Core
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.NDLib.Core.Com;

// InHouse Service Core
using PelroRio.SVCLib.Core.Com;

#endregion
namespace PelroRio.Service.TwoWayMapping
{
    public class TwoWayMapping : ITwoWayMapping
    {
        #region "Form Level Declarations"

        /// <summary>
        /// Logger shared by this instance, its db and the per-call db objects; it starts null and
        /// is set by the constructor.
        /// </summary>
        Logger oLogger = null;
        /// <summary>
        /// Data-access object used by the read operations; the insert, update and import paths
        /// build their own instead.
        /// </summary>
        TwoWayMapping_DB db;

        #endregion


        #region "Constructors"

        /// <summary>
        /// Sets up the logger and the shared data-access object that the read methods rely on.
        /// </summary>
        public TwoWayMapping()
        {
            // Instantiate logger object..
            this.oLogger = CommonLogger.InitializeClassObject(this.oLogger);
            // Must run after the logger assignment so that db is built with the live logger rather
            // than the initial null.
            db = new TwoWayMapping_DB(oLogger);

        }

        #endregion

        #region "Methods and Functions"
        #region FillGrid
        /// <summary>
        /// Returns grid rows matching the three filter strings, which are passed unchanged to
        /// FillValuesInGrid; the result goes through ToList&lt;TwoWayMapping_DC&gt;() and is then
        /// copied into the array type that the contract declares.
        /// </summary>
        public TwoWayMapping_DC[] FillGrid(string Price_Provider, string Buyer_Entity, string Product)
        {
            DataTable dtGridData = new DataTable();
            try
            {

                // Log All the method level parameters with the caller's details..
                this.oLogger.WriteMethodBeginDebugSymbol();

                // Return the result to the caller..
                
                    return db.FillValuesInGrid(oLogger, Price_Provider, Buyer_Entity, Product).ToList<TwoWayMapping_DC>().ToArray();
                
            }
            catch (Exception ex)
            {
                // Logs the inner exception when there is one and otherwise the exception itself,
                // so for a wrapped database error only the inner text is written here, not the
                // wrapper's own message.
                this.oLogger.LogErrorMessage("Error" + (ex.InnerException ?? ex).ToString());
                // The original exception, not its inner one, is what gets wrapped and thrown to
                // the caller.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Log that the method execution is over...
                this.oLogger.WriteMethodBeginDebugSymbol();
            }

        }
        #endregion
        #region Fill Drop Down Product Names
        /// <summary>
        /// Product list for the filter drop-down; follows the same flow as FillGrid but takes no
        /// filter input.
        /// </summary>
        public DropDownProductNames[] FillDropDownProductNames()
        {
            DataTable dtGridData = new DataTable();
            try
            {

                // Log All the method level parameters with the caller's details..
                this.oLogger.WriteMethodBeginDebugSymbol();

                // Return the result to the caller..

                return db.FillDdlProductNames(oLogger).ToList<DropDownProductNames>().ToArray();

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error" + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Log that the method execution is over...
                this.oLogger.WriteMethodBeginDebugSymbol();
            }
        }
        #endregion
        #region Fill Drop Down Buyer Entity
        /// <summary>
        /// Buyer entities filtered by the caller-supplied user and CVPType; unlike most of the
        /// other fill calls, no logger is passed to the db method.
        /// </summary>
        public DropDownBuyerEntity[] FillDropDownBuyerEntity(string user, string CVPType)
        {
            DataTable dtGridData = new DataTable();
            try
            {

                // Log All the method level parameters with the caller's details..
                this.oLogger.WriteMethodBeginDebugSymbol();

                // Return the result to the caller..

                return db.FillDdlBuyerEntity(user, CVPType).ToList<DropDownBuyerEntity>().ToArray();

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error" + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Log that the method execution is over...
                this.oLogger.WriteMethodBeginDebugSymbol();
            }
        }
        #endregion
        #region Fill Drop Down Price Provider
        /// <summary>
        /// Price-provider list for the filter drop-down, built from FillDdlPriceProvider with the
        /// instance logger.
        /// </summary>
        public DropDownPriceProvider[] FillDropDownPriceProvider()
        {
            DataTable dtGridData = new DataTable();
            try
            {

                // Log All the method level parameters with the caller's details..
                this.oLogger.WriteMethodBeginDebugSymbol();

                // Return the result to the caller..

                return db.FillDdlPriceProvider(oLogger).ToList<DropDownPriceProvider>().ToArray();

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error" + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Log that the method execution is over...
                this.oLogger.WriteMethodBeginDebugSymbol();
            }
        }
        #endregion
        #region Fill Drop Down Product Names
        /// <summary>
        /// Product list from FillDdlGrd_ProductNames, a different db method from the one behind
        /// FillDropDownProductNames, although both return DropDownProductNames.
        /// </summary>
        public DropDownProductNames[] FillDropDownGrdProductNames()
        {
            DataTable dtGridData = new DataTable();
            try
            {

                // Log All the method level parameters with the caller's details..
                this.oLogger.WriteMethodBeginDebugSymbol();

                // Return the result to the caller..

                return db.FillDdlGrd_ProductNames(oLogger).ToList<DropDownProductNames>().ToArray();

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error" + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Log that the method execution is over...
                this.oLogger.WriteMethodBeginDebugSymbol();
            }
        }
        #endregion
        #region Fill Drop Down Buyer Entity
        /// <summary>
        /// Buyer-entity list from FillDdlGrd_BuyerEntity, filtered by user and CVPType in the same
        /// way as FillDropDownBuyerEntity but using a different db method.
        /// </summary>
        public DropDownBuyerEntity[] FillDropDownGrdBuyerEntity(string user, string CVPType)
        {
            DataTable dtGridData = new DataTable();
            try
            {

                // Log All the method level parameters with the caller's details..
                this.oLogger.WriteMethodBeginDebugSymbol();


                // Return the result to the caller..

                return db.FillDdlGrd_BuyerEntity(user, CVPType).ToList<DropDownBuyerEntity>().ToArray();

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error" + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Log that the method execution is over...
                this.oLogger.WriteMethodBeginDebugSymbol();
            }
        }
        #endregion
        #region Fill Drop Down Price Provider
        /// <summary>
        /// Price-provider list from FillDdlGrd_PriceProvider, which is separate from the
        /// FillDdlPriceProvider call used by FillDropDownPriceProvider.
        /// </summary>
        public DropDownPriceProvider[] FillDropDownGrdPriceProvider()
        {
            DataTable dtGridData = new DataTable();
            try
            {

                // Log All the method level parameters with the caller's details..
                this.oLogger.WriteMethodBeginDebugSymbol();

                // Return the result to the caller..

                return db.FillDdlGrd_PriceProvider(oLogger).ToList<DropDownPriceProvider>().ToArray();

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error" + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Log that the method execution is over...
                this.oLogger.WriteMethodBeginDebugSymbol();
            }
        }
        #endregion

        #region  Insert/Update
        /// <summary>
        /// Inserts one mapping row by forwarding every argument to DB_Insert_Data and returning its
        /// Boolean unchanged; the Y/N flags, times and priority travel as strings and are not
        /// checked here.
        /// </summary>
        public Boolean Insert_Data(string PriceProvider, string BuyerEntity, string Product, string IssuerYN, string BuyerYN
                      , long BuyerEntityID, long IssuerEntityID, string StartTime, string EndTime, string WindowYN, string SendRFQ
                      , string ModeOfCommunication, string Priority)
        {
            // Creates a new data-access object for this call, sharing this instance's logger,
            // instead of using the shared db field.
            TwoWayMapping_DB _db = new TwoWayMapping_DB(oLogger);
            try
            {
                // Argument order must match DB_Insert_Data's parameter list exactly: most
                // arguments are strings, so two swapped arguments would still compile and would be
                // stored in the wrong columns.
                return _db.DB_Insert_Data(PriceProvider, BuyerEntity, Product, IssuerYN, BuyerYN, BuyerEntityID
                                         , IssuerEntityID, StartTime, EndTime, WindowYN, SendRFQ, ModeOfCommunication, Priority);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error" + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // This is the only debug marker for the method; none is written on entry.
                this.oLogger.WriteMethodBeginDebugSymbol();
            }

        }

        /// <summary>
        /// Updates the row identified by ID, forwarding the same fields as Insert_Data plus
        /// UpdatedAt and UpdatedBy, which arrive as strings from the caller.
        /// </summary>
        public Boolean Update_Data(Int64 ID,string PriceProvider, string BuyerEntity, string Product, string IssuerYN, string BuyerYN
                      , long BuyerEntityID, long IssuerEntityID, string StartTime, string EndTime, string WindowYN, string SendRFQ
                      , string ModeOfCommunication, string Priority, string UpdatedAt, string UpdatedBy)
        {
            TwoWayMapping_DB _db = new TwoWayMapping_DB(oLogger);
            try
            {
                // The same ordering rule as for the insert applies: positional string arguments
                // must line up with DB_Update_Data's parameters.
                return _db.DB_Update_Data(ID, PriceProvider, BuyerEntity, Product, IssuerYN, BuyerYN, BuyerEntityID
                                         , IssuerEntityID, StartTime, EndTime, WindowYN, SendRFQ, ModeOfCommunication, Priority
                                         , UpdatedAt, UpdatedBy);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error" + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                this.oLogger.WriteMethodBeginDebugSymbol();
            }

        }
        #endregion
        #region Import
        /// <summary>
        /// Bulk-imports mapping rows: the ToDataTable&lt;ImportTwoWayMapData&gt; extension turns
        /// the array into a DataTable, which is passed to DB_ImportData in one call, and the method
        /// returns that call's true or false.
        /// </summary>
        public Boolean ImportData(ImportTwoWayMapData[] dtImport)
        {
            TwoWayMapping_DB _db = new TwoWayMapping_DB(oLogger);
            try
            {
                if (_db.DB_ImportData(dtImport.ToDataTable<ImportTwoWayMapData>()))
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
                // Uses the same logging and wrapping as the other operations, but there is no
                // finally block, so no debug marker is written for imports.
                this.oLogger.LogErrorMessage("Error" + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }

        }
        #endregion
        #endregion

    }
}
