/*
 * Implements the blotter service by handing each operation to a new DB_MarketLegBlotter, turning
 * the returned DataTable into an array of contract objects and wrapping any exception for the
 * caller. Nothing is kept between calls.
 */
namespace PelroRio.Services.MarketLegBlotter
{

    using PelroRio.NDLib.Core.ExtendedMethods;
    using PelroRio.Services.MarketLegBlotter.V47.DataContract;
    using PelroRio.Services.MarketLegBlotter.V47.DBProvider;
    using PelroRio.SVCLib.Core.Com;
    using System;


    public class MarketLegBlotter : IMarketLegBlotter
    {
        #region CONSTANTS
        #endregion

        #region CONSTRUCTORS
        #endregion

        #region MEMBERS
        #endregion

        #region METHODS
        #endregion

        #region PROPERTIES
        #endregion


        #region SERVICES METHODS
        public DC_MarketLegBlotterDetails[] Get_MarketLegBlotterDetails(string I_FromDate, string I_Todate)
        {
            // A fresh data-access instance per request keeps its connection field from being
            // shared between concurrent calls.
            DB_MarketLegBlotter dbCapDetails = new DB_MarketLegBlotter();
            try
            {
                // ToList is an extension from the imported ExtendedMethods namespace, as DataTable
                // has no LINQ ToList of its own; ToArray then yields the declared array type.
                return dbCapDetails.DB_Get_MarketLegBlotterDetails(I_FromDate, I_Todate).ToList<DC_MarketLegBlotterDetails>().ToArray();
            }
            catch (Exception ex)
            {
                // Any failure, including one from the data layer, reaches the caller wrapped in
                // PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbCapDetails = null;
            }
        }

        public DC_MarketLegBlotterOrderDetails[] Get_MarketLegBlotterOrderDetails(string I_DealID)
        {
            DB_MarketLegBlotter dbCapDetails = new DB_MarketLegBlotter();
            try
            {
                // The deal ID is passed through as given; no check is made here for null or empty
                // input.
                return dbCapDetails.DB_Get_MarketLegBlotterOrderDetails(I_DealID).ToList<DC_MarketLegBlotterOrderDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbCapDetails = null;
            }
        }
        #endregion
    }
}
