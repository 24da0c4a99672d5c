/*
 * Exposes currency, currency-pair, tradable-pair and additional-information lookups, plus one deal
 * write, each passed straight to the PelroRio_DB_AssetInfo built in the constructor with the same
 * logger. Every method follows one sequence: write a begin debug marker, delegate to the DB layer,
 * and copy any returned collection into an array. On failure a method logs the immediate inner
 * exception (or the exception itself) and throws a PelroRioServiceException wrapping the original.
 * Each finally block sets ODB to null, and only the constructor assigns it, so an instance is set
 * up for one call.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.FXCommonFunction.DataContract;
using PelroRio.Service.FXCommonFunction.DBClass;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Service.FXCommonFunction
{
    /// <summary>
    /// Service-side lookups that forward to PelroRio_DB_AssetInfo, log failures and rethrow them
    /// wrapped in PelroRioServiceException.
    /// </summary>
    public class AssetInfo : IAssetInfo
    {
        /// <summary>
        /// Database helper used by every method; each finally block clears it, so it holds a value
        /// only until the first call on this instance ends.
        /// </summary>
        PelroRio_DB_AssetInfo ODB;
        NDLib.Core.Com.Logger oLogger;
        public AssetInfo()
        {
            // oLogger is still null when passed, so the logger comes from the helper's return
            // value; it must exist before ODB is built, because ODB receives it.
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            ODB = new PelroRio_DB_AssetInfo(oLogger);
        }

        /// <summary>
        /// To retrieve details about currencies
        /// </summary>
        public DC_CurrencyInfo[] DB_Get_Currency_Details(int iEntityID, int iProductId, string ProductCode, string Mode, string Ccy)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                // The DB result is copied through a list into a new array, and that array is what
                // the caller receives.
                return ODB.DB_Get_Currency_Details(iEntityID, iProductId, ProductCode,Mode, Ccy).ToList<DC_CurrencyInfo>().ToArray();
            }
            catch (System.Exception ex)
            {
                // When an inner exception exists only it is logged, so a DB error wrapped once
                // logs the DB error's text; the thrown PelroRioServiceException still wraps the
                // outer exception.
                oLogger.LogErrorMessage("Error in function 'DB_Get_Currency_Details' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Runs on success and on failure alike, after the return value or the exception
                // has been produced.
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// To retrieve details about Currency Pair
        /// </summary>
        public DC_PairInfo[] DB_Get_CurrencyPair_Details(int iEntityID, int iProductId, string ProductCode, string Mode, string CcyPair)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();

                return ODB.DB_Get_CurrencyPair_Details(iEntityID, iProductId, ProductCode, Mode, CcyPair).ToList<DC_PairInfo>().ToArray(); ;
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_CurrencyPair_Details' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// To retrieve tradable pair details
        /// </summary>
        public Pair_Tradable_Details[] DB_Get_Tradable_Pair_Details(int iEntityID, int iProductId, string ProductCode, string Mode, string sAssetIdentifier, string FetchOnlyStandardPairs, string selectedDepoCcy, string selectedAlternatCcy)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The standard-pairs flag and the two selected currencies are forwarded unchanged;
                // no filtering happens at this layer.
                return ODB.DB_Get_Tradable_Pair_Details(iEntityID, iProductId, ProductCode, Mode, sAssetIdentifier, FetchOnlyStandardPairs, selectedDepoCcy, selectedAlternatCcy).ToList<Pair_Tradable_Details>().ToArray();
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Tradable_Pair_Details' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// To write Underlying_Text to deals
        /// </summary>
        public string Write_Deals_UnderlyingText(DC_UnderlyingText ObjReq)
        {
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                // The DB layer's string is returned as-is, with no array copy, since the result is
                // a single value.
                return ODB.Write_Deals_UnderlyingText(ObjReq);
            }
            catch (System.Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'Write_Deals_UnderlyingText' " + (ex.InnerException ?? ex).ToString());
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                ODB = null;
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

		/// <summary>
		/// Retrieves Currency Pair Object Additional Information
		/// </summary>
		public DC_ResOAICcyPair[] Get_CcyPair_Object_Additional_Information(int iEntityID, int iProductId, string ProductCode, string Mode, string Ccy)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Same forward-and-copy pattern as the currency lookup, with the same five
				// arguments.
				return ODB.Get_CcyPair_Object_Additional_Information(iEntityID, iProductId, ProductCode, Mode, Ccy).ToList<DC_ResOAICcyPair>().ToArray();
			}
			catch (System.Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Get_CcyPair_Object_Additional_Information' " + (ex.InnerException ?? ex).ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				ODB = null;
				oLogger.WriteMethodEndDebugSymbol();
			}
		}

		#region Get Currency Pair
		/// <summary>
		/// To retrieve details about Currency Pair
		/// </summary>
		public DC_CcyPair[] Get_Currency_Pair()
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Unlike the other lookups, no entity, product, mode or currency is passed to the
				// DB layer.
				return ODB.DB_Get_Currency_Pair().ToList<DC_CcyPair>().ToArray();
			}
			catch (System.Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Fill_Currency_Pair' " + (ex.InnerException ?? ex).ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				ODB = null;
				oLogger.WriteMethodEndDebugSymbol();
			}

		}
		#endregion
	}
}
