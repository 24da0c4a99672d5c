/*
 * Exposes currency-pair reference data, dealer favourites, conventions, pair-family spreads and
 * pair locks as service operations. Each operation forwards its call to a newly created
 * DB_CurrencyPair and returns that call's result. Table results are turned into typed response
 * arrays through the ToList extension followed by ToArray, and most of these methods dispose the
 * source DataTable in a finally block. The class has no fields, so no state carries between calls
 * and operations may be called in any order. CheckPairIsLockedForLogin is the only operation that
 * interprets the returned rows itself.
 */
using System;
using System.Linq;
using System.ServiceModel.Web;
using System.Data;
using System.ServiceModel;

using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.VolSurf.Common;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
namespace PelroRio.Services.VolSurf.CurrencyPair
{
    /// <summary>
    /// WCF service implementation for currency pair lookups; each method builds a fresh
    /// DB_CurrencyPair and wraps any failure in PelroRioServiceException, except the two methods
    /// that raise FaultException with only the innermost message.
    /// </summary>
    public class CurrencyPair : ICurrencyPair
    {

        #region GetData

        /// <summary>
        /// The table created here is replaced by the one the data layer returns. The finally block
        /// disposes whichever table dtGetData refers to when the method exits, including this empty
        /// one if the data-layer call throws.
        /// </summary>
        public ParentPairResponse[] GetParentPair(ParentPairRequest[] request)
        {
            DataTable dtGetData = new DataTable();
            try
            {
                DB_CurrencyPair objDbParentPair = new DB_CurrencyPair();
                dtGetData = objDbParentPair.GetParentPair(request);
                // ToArray materializes the list before the finally block disposes the table.
                return dtGetData.ToList<ParentPairResponse>().ToArray();


            }
            catch (Exception ex)
            {
                // Failures from the data layer or from row conversion reach the client wrapped in
                // PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dtGetData != null)
                {
                    dtGetData.Dispose();
                }
            }
        }
        public CurrencyPairOfVolatilitySurfaceResponse[] GetCurrencyPairOfVolatilitySurface()
        {
            // Starts as null, so the finally block skips Dispose when the data layer throws before
            // returning a table.
            DataTable dtData = null;
            try
            {
                DB_CurrencyPair objDbCurrencyPair = new DB_CurrencyPair();

                dtData = objDbCurrencyPair.GetCurrencyPairOfVolatilitySurface();
                return dtData.ToList<CurrencyPairOfVolatilitySurfaceResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dtData != null)
                {
                    dtData.Dispose();
                }
            }
        }
        public ActiveFXCurrenciesResponse[] GetActiveFXCurrencies()
        {
            DataTable dtData = null;
            try
            {
                DB_CurrencyPair objDbCurrencyPair = new DB_CurrencyPair();
                ActiveFXCurrenciesResponse objFXCurrenciesResponse = new ActiveFXCurrenciesResponse();
                dtData = objDbCurrencyPair.GetActiveFXCurrencies();
                return dtData.ToList<ActiveFXCurrenciesResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dtData != null)
                {
                    dtData.Dispose();
                }
            }
        }
        public ActiveFXCurrencyPairsResponse[] GetActiveFXCurrencyPairs()
        {
            DataTable dtData = null;
            try
            {
                DB_CurrencyPair objDbCurrencyPair = new DB_CurrencyPair();
                ActiveFXCurrencyPairsResponse objFXCurrencyPairsResponse = new ActiveFXCurrencyPairsResponse();
                dtData = objDbCurrencyPair.GetActiveFXCurrencyPairs();
                return dtData.ToList<ActiveFXCurrencyPairsResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dtData != null)
                {
                    dtData.Dispose();
                }
            }
        }

        /// <summary>
        /// CcyPair is passed to the data layer unchanged, with no trimming or case handling here.
        /// </summary>
        public ActiveFXCurrencyPairsResponse[] GetActiveFXCurrencyDataByPair(string CcyPair)
        {
            DataTable dtData = null;
            try
            {
                DB_CurrencyPair objDbCurrencyPair = new DB_CurrencyPair();
                ActiveFXCurrencyPairsResponse objFXCurrencyPairsResponse = new ActiveFXCurrencyPairsResponse();
                dtData = objDbCurrencyPair.GetActiveFXCurrencyDataByPair(CcyPair);
                return dtData.ToList<ActiveFXCurrencyPairsResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dtData != null)
                {
                    dtData.Dispose();
                }
            }
        }

        #endregion

        #region CurrencyPairs

        public CurrencyPairsResponse[] GetCurrencyPairs()
        {
            DataTable dtData = null;
            try
            {
                DB_CurrencyPair objDbCurrencyPairs = new DB_CurrencyPair();
                CurrencyPairsResponse objCurrencyPairsResponse = new CurrencyPairsResponse();
                dtData = objDbCurrencyPairs.GetCurrencyPairs();
                return dtData.ToList<CurrencyPairsResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dtData != null)
                {
                    dtData.Dispose();
                }
            }
        }
        /// <summary>
        /// Holds no DataTable, so the finally block has nothing to release and the data layer's
        /// string is returned as is.
        /// </summary>
        public string GetPCSType(string Currency)
        {
            try
            {
                DB_CurrencyPair objDb = new DB_CurrencyPair();
                return objDb.GetPCSType(Currency);
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
            finally
            {
            }
        }
        public string GetChildPairFromPairFamilySpread(string Currency)
        {
            try
            {
                DB_CurrencyPair objDb = new DB_CurrencyPair();
                return objDb.GetChildPairFromPairFamilySpread(Currency);
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
            finally
            {
            }
        }


        /// <summary>
        /// All three filter values go straight to the data layer; none is checked here for null or
        /// empty.
        /// </summary>
        public FavouritesNameCTRPNLResponse[] GetFavouriteNameOfLoginMappedPairs(string DealerName, string PCSFName, string PCSF_CCY)
        {
            DataTable dtGetData = null;
            try
            {
                DB_CurrencyPair objDbFavName = new DB_CurrencyPair();
                dtGetData = objDbFavName.GetFavouriteNameOfLoginMappedPairs(DealerName, PCSFName, PCSF_CCY);

                return dtGetData.ToList<FavouritesNameCTRPNLResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dtGetData != null)
                {
                    dtGetData.Dispose();
                }
            }
        }
        /// <summary>
        /// The boolean comes unchanged from the data layer; any exception it raises is wrapped
        /// rather than turned into false.
        /// </summary>
        public bool SaveFavouriteNameOfLoginMappedPairs(FavouritesNameCTRPNLRequest objSaveCTRPNL)
        {
            try
            {
                DB_CurrencyPair objDb = new DB_CurrencyPair();
                return objDb.SaveFavouriteNameOfLoginMappedPairs(objSaveCTRPNL);
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
            finally
            {
            }
        }
        /// <summary>
        /// The data layer's integer result is returned without interpretation.
        /// </summary>
        public int DeleteFavouriteNameOfLoginMappedPairs(FavouriteNameOfLoginMappedPairsRequest objDeleteCTRPNL)
        {
            try
            {
                DB_CurrencyPair objDb = new DB_CurrencyPair();
                return objDb.DeleteFavouriteNameOfLoginMappedPairs(objDeleteCTRPNL);
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
            finally
            {
            }
        }
        public DealerFavoritePairsResponse[] GetDealerFavoritePairs(DealerFavoritePairsRequest objDealerFavPairs)
        {
            DataTable dt = null;
            try
            {
                DB_CurrencyPair objDbCCY = new DB_CurrencyPair();

                dt = objDbCCY.GetDealerFavoritePairs(objDealerFavPairs);

                // Each row becomes one DealerFavoritePairsResponse, and the table is released in
                // finally after the array is built.
                return dt.ToList<DealerFavoritePairsResponse>().ToArray();
            }
            catch (Exception ex)
            {

                throw (new PelroRioServiceException(ex));
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        #endregion

        #region Convention

        /// <summary>
        /// This operation has no finally block because it holds no disposable table.
        /// </summary>
        public bool SaveConventionsInputTerm(ConventionsInputTermRequest Request)
        {
            try
            {
                DB_CurrencyPair objDb = new DB_CurrencyPair();
                return objDb.SaveConventionsInputTerm(Request);
            }
            catch (Exception ex)
            {

                throw (new PelroRioServiceException(ex));
            }
        }

        #endregion

        #region ExcelServices

        /// <summary>
        /// blnData ends up true on every path that returns, so callers tell the outcomes apart by
        /// strNoDataReason. It is left unset for a lock held by the requesting user, set to
        /// DIFFUSER for a lock reported as someone else's, and set to NODATA when no lock row
        /// exists.
        /// </summary>
        public PairIsLockedForLoginResponse CheckPairIsLockedForLogin(PairIsLockedForLoginRequest Request)
        {
            DataTable dt = null;
            try
            {
                DB_CurrencyPair objDbCurrencyPair = new DB_CurrencyPair();
                PairIsLockedForLoginResponse objRes = new PairIsLockedForLoginResponse();
                dt = objDbCurrencyPair.CheckPairIsLockedForLogin(Request);
                // Only the first returned row is read; any further rows are ignored.
                if (dt.Rows.Count > 0)
                {
                    // Ownership is compared with strUser only when the caller asks to check by
                    // user. Otherwise the lock is reported as DIFFUSER even if strUser holds it.
                    if (Request.blnCheckBySameUser)
                    {
                        if (dt.Rows[0]["LockedBy"].ToString() != null)
                        {
                            // Example: LockedBy "U1" with Host "H1" gives "U1 - H1"; an empty Host
                            // gives just "U1".
                            objRes.strLockedBy = dt.Rows[0]["LockedBy"].ToString() + (dt.Rows[0]["Host"].ToString() == "" ? "" : " - " + dt.Rows[0]["Host"].ToString());
                            // LockedAt passes through its string form into Convert.ToDateTime, so
                            // an empty value raises FormatException, which reaches the caller as
                            // PelroRioServiceException.
                            objRes.strLockedAt = Core_Date.PelroRioDateTime(Convert.ToDateTime(dt.Rows[0]["LockedAt"].ToString()));

                            // String equality here is ordinal and case-sensitive, so "User" and
                            // "user" count as different users.
                            if (dt.Rows[0]["LockedBy"].ToString() == Request.strUser)
                            {
                                objRes.blnData = true;
                            }
                            else
                            {
                                objRes.strNoDataReason = "DIFFUSER";
                                objRes.blnData = true;
                            }
                        }
                        else
                        {
                            objRes.strNoDataReason = "DIFFUSER";
                            objRes.blnData = true;
                        }
                    }
                    else
                    {
                        objRes.strNoDataReason = "DIFFUSER";
                        // Builds the same display strings as the same-user branch, so the client
                        // can still show who holds the lock and since when.
                        objRes.strLockedBy = dt.Rows[0]["LockedBy"].ToString() + (dt.Rows[0]["Host"].ToString() == "" ? "" : " - " + dt.Rows[0]["Host"].ToString());
                        objRes.strLockedAt = Core_Date.PelroRioDateTime(Convert.ToDateTime(dt.Rows[0]["LockedAt"].ToString()));
                        objRes.blnData = true;
                    }
                }
                else
                {
                    // No lock row means the pair is free; strLockedBy and strLockedAt stay unset.
                    objRes.strNoDataReason = "NODATA";
                    objRes.blnData = true;
                }
                return objRes;
            }
            catch (Exception ex)
            {

                throw (new PelroRioServiceException(ex));
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        public RateInterpolationTypeForCcyResponse GetRateInterpolationBasisForCurrency(string I_strCcy1, string I_strCcy2)
        {
            try
            {
                RateInterpolationTypeForCcyResponse dt = new RateInterpolationTypeForCcyResponse();
                DB_CurrencyPair objcur = new DB_CurrencyPair();
                return objcur.GetRateInterpolationBasisForCurrency(I_strCcy1, I_strCcy2);

            }
            catch (Exception ex)
            {

                // The new FaultException carries only a message string, so the original exception
                // type and stack trace are not passed to the client.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public CurrencyDetailsResponse[] GetCurrencyDetails()
        {
            DataTable dtData = new DataTable();
            try
            {
                DB_CurrencyPair objcur = new DB_CurrencyPair();
                // The data layer's table is converted inline and never stored in a variable, so no
                // finally block disposes it.
                return objcur.GetCurrencyDetails().ToList<CurrencyDetailsResponse>().ToArray();
            }
            catch(Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// The two assets are forwarded in the order given; nothing here reorders them into a
        /// canonical pair.
        /// </summary>
        public PointShiftOfCurrencyPairResponse[] GetPointShiftOfCurrencyPair(string strAsset1, string strAsset2)
        {
            DataTable dtData = null;
            try
            {
                DB_CurrencyPair objDb = new DB_CurrencyPair();
                dtData = objDb.GetPointShiftOfCurrencyPair(strAsset1, strAsset2);
                return dtData.ToList<PointShiftOfCurrencyPairResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
            finally
            {
                if (dtData != null)
                {
                    dtData.Dispose();
                }
            }
        }
        public double GetAssetDefYearBasisShortTerm(string Asset1)
        {
            DataTable dt = null;
            try
            {
                DB_CurrencyPair objdbccy = new DB_CurrencyPair();
                return objdbccy.GetAssetDefYearBasisShortTerm(Asset1);
            }
            catch (Exception ex)
            {

                throw (new PelroRioServiceException(ex));
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        /// <summary>
        /// The response object is built entirely by the data layer; this method only forwards the
        /// two assets in the order given.
        /// </summary>
        public GoodOrderPairResponse GetGoodOrderPair(string Asset1, string Asset2)
        {
            try
            {
                DB_CurrencyPair objdbccy = new DB_CurrencyPair();
                return objdbccy.GetGoodOrderPair(Asset1, Asset2);
            }
            catch (Exception ex)
            {

                throw (new PelroRioServiceException(ex));
            }
            finally
            {

            }
        }
        public double GetDecimalRateFromCrossDef(string Asset1, string Asset2)
        {
            try
            {
                DB_CurrencyPair objdbccy = new DB_CurrencyPair();
                return objdbccy.GetDecimalRateFromCrossDef(Asset1, Asset2);
            }
            catch (Exception ex)
            {

                throw (new PelroRioServiceException(ex));
            }
        }
        /// <summary>
        /// The count and SaveMissingPairsOfPairFamily share no state in this class; any link
        /// between them lies in the data they read and write.
        /// </summary>
        public long GetMissingPairsCountOfPairFamily()
        {
            try
            {
                DB_CurrencyPair objDb = new DB_CurrencyPair();
                return objDb.GetMissingPairsCountOfPairFamily();
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
            finally
            {
            }

        }
        public bool SaveMissingPairsOfPairFamily()
        {
            try
            {
                DB_CurrencyPair objDb = new DB_CurrencyPair();
                return objDb.SaveMissingPairsOfPairFamily();
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
            finally
            {
            }
        }
        public PairFamilySpreadResponse[] GetPairFamilySpreadDetails()
        {
            DataTable dtGetData = null;
            try
            {
                DB_CurrencyPair objDbPSFID = new DB_CurrencyPair();
                // The returned table is converted and then disposed in finally, the same pattern
                // the other spread-detail methods follow.
                dtGetData = objDbPSFID.GetPairFamilySpreadDetails();

                return dtGetData.ToList<PairFamilySpreadResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dtGetData != null)
                {
                    dtGetData.Dispose();
                }
            }
        }
        public ParentPairOfFamilySpreadResponse[] GetParentPairOfFamilySpread()
        {
            DataTable dtData = null;
            try
            {
                DB_CurrencyPair objDb = new DB_CurrencyPair();
                dtData = objDb.GetParentPairOfFamilySpread();
                return dtData.ToList<ParentPairOfFamilySpreadResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
            finally
            {
                if (dtData != null)
                {
                    dtData.Dispose();
                }
            }
        }
        /// <summary>
        /// The request object is forwarded whole; this class applies no checks to it.
        /// </summary>
        public bool SavePairFamilySpread(PairFamilySpreadRequest gridcols)
        {
            try
            {
                DB_CurrencyPair objDb = new DB_CurrencyPair();
                return objDb.SavePairFamilySpread(gridcols);
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
            finally
            {
            }
        }
        /// <summary>
        /// Parent_pair selects which child pairs are listed and is passed on without validation.
        /// </summary>
        public ChildPairOfFamilySpreadResponse[] GetChildPairOfFamilySpread(string Parent_pair)
        {

            DataTable dtData = null;
            try
            {
                DB_CurrencyPair objDb = new DB_CurrencyPair();
                dtData = objDb.GetChildPairOfFamilySpread(Parent_pair);
                return dtData.ToList<ChildPairOfFamilySpreadResponse>().ToArray();
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
            finally
            {
                if (dtData != null)
                {
                    dtData.Dispose();
                }
            }
        }
        /// <summary>
        /// The identifier arrives as a string and is passed on as a string, with no numeric parse
        /// here.
        /// </summary>
        public bool DeletePairFamilySpread(string intPSFid)
        {
            try
            {
                DB_CurrencyPair objDb = new DB_CurrencyPair();
                return objDb.DeletePairFamilySpread(intPSFid);
            }
            catch (Exception ex)
            {
                throw (new PelroRioServiceException(ex));
            }
            finally
            {
            }
        }
        /// <summary>
        /// The day count is returned as the string the data layer produced, not as a number.
        /// </summary>
        public string GetCurrencyDaysInYear(string I_strCCY)
        {
            DataTable dt = null;
            try
            {
                DB_CurrencyPair objdbccy = new DB_CurrencyPair();
                return objdbccy.GetCurrencyDaysInYear(I_strCCY);
            }
            catch (Exception ex)
            {

                throw (new PelroRioServiceException(ex));
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        public CurrencyPairRes[] Fill_CurrencyPair()
        {
            DataTable dt = null;
            
            try
            {
                DB_CurrencyPair objDBCurrencyPair = new DB_CurrencyPair();
                CurrencyPairRes objCurRes = new CurrencyPairRes();
                dt = objDBCurrencyPair.Fill_CurrencyPair();


                // Each table row becomes one CurrencyPairRes, and the array is complete before the
                // finally block disposes the table.
                return dt.ToList<CurrencyPairRes>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        #endregion

    }
}
