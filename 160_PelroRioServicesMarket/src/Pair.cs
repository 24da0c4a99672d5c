/*
 * Serves currency pair reference data from a CrossDef definition table. The table is read once
 * through the database factory and cached in a DataTable on a lazily created shared Pair. Each
 * per-field getter, on whatever instance it is called, goes through Instance() to that shared
 * copy, filters it by pair code with DataTable.Select and reads one column from the first matching
 * row, falling back to 0, an empty string, false or 1 when nothing matches. GetAllPairs filters
 * the same table by market type, asset type and activation flag. The remaining methods only parse
 * strings: pair labels split at " - " and a space-separated deal underlying string split into
 * fourteen fields.
 */
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Text;

namespace PelroRio.Services.Market.Core.Market
{
    [ServiceBehavior]
    internal class Pair
    {
        /// <summary>
        /// Cached CrossDef rows with aliased column names; lookups only ever read the shared
        /// instance's copy of this field.
        /// </summary>
        private DataTable _dtAsset;
        /// <summary>
        /// Held only while initialize runs; its finally block sets it back to null.
        /// </summary>
        private IFINIQDBAccess oDBAccess;
        /// <summary>
        /// Scratch holder for the rows matched by the latest lookup; each getter resets it in
        /// finally.
        /// </summary>
        private DataRow[] dr;
        /// <summary>
        /// Backing value for the static Deactivated property, stored on the shared instance.
        /// </summary>
        private EN_ActivationFilter _Deactivated;
        /// <summary>
        /// Created and loaded on the first call to Instance() and then reused for the life of the
        /// static field.
        /// </summary>
        private static Pair _Instance;

        /// <summary>
        /// Reads and writes the shared instance's filter, so the first use of either accessor
        /// creates that instance and loads the table from the database.
        /// </summary>
        public static EN_ActivationFilter Deactivated
        {
            get { return Pair.Instance()._Deactivated; }
            set { Pair.Instance()._Deactivated = value; }
        }

        /// <summary>
        /// Public, so other code can create its own Pair, but its table stays null until initialize
        /// is called on it, and the getters read the shared instance's table regardless. The filter
        /// starts at Include.
        /// </summary>
        public Pair()
        {
            // A null table is what lets initialize run its query the first time.
            _dtAsset = null;
            _Deactivated = EN_ActivationFilter.Include;
        }

        /// <summary>
        /// Later calls return the cached object without touching the database. _Instance is
        /// assigned before initialize runs, so if loading throws, the next call gets that same
        /// instance with a null table and the getters fall back to their defaults.
        /// </summary>
        private static Pair Instance()
        {
            if (_Instance == null)
            {
                _Instance = new Pair();
                _Instance.initialize();
            }
            return _Instance;
        }

        public void initialize()
        {
            StringBuilder stringBuilder;
            try
            {
                // The accessor is obtained before the loaded check, so every call asks the factory
                // for one even when the table is already cached; finally clears it either way.
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                stringBuilder = new StringBuilder();
                // Loads at most once per instance: once _dtAsset is set, later calls, including
                // the one GetAllPairs makes, return here without querying.
                if (_dtAsset != null)
                    return;

                // The aliases here (PairID, PairCode, RateDecimalPlaces, AssetCrossFlag,
                // SpotFactor) are the column names the getters and Select filters use, so renaming
                // one breaks the matching lookup.
                stringBuilder = stringBuilder.AppendLine("SELECT Id PairID, Code PairCode, LongName, DecimalRate RateDecimalPlaces, PointShift, AssetCross AssetCrossFlag, AssetOrder, ");
                stringBuilder = stringBuilder.AppendLine(" ExoticTradableYN, MinExoticPointsAllowed, MaxExoticPointsAllowed, QuoteType,TypeMarket,TypeAsset, ");
                stringBuilder = stringBuilder.AppendLine(" Left_USD_Pair, Right_USD_Pair, Bid_Calculation_Method, Ask_Calculation_Method, FX_Spot_Factor SpotFactor, ActivationFlag ");
                // The table name is qualified with the definition database name from PELRORIO_DBN,
                // then followed by the text DB_Com_Methods.WNLC returns.
                stringBuilder = stringBuilder.AppendLine(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC());
                // The whole result set stays in memory; nothing in this class reloads it, so later
                // changes to CrossDef are only seen by a newly loaded instance.
                _dtAsset = oDBAccess.GetDataTable(stringBuilder.ToString());
            }
            catch (Exception ex)
            {
                // SetProjectError records the exception for the Visual Basic Err object. The
                // rethrow sends only the innermost exception's message as a FaultException, losing
                // its type and stack. The other methods repeat this pattern.
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                // The instance keeps no database accessor between calls.
                oDBAccess = (IFINIQDBAccess)null;
                stringBuilder = (StringBuilder)null;
            }
        }

        /// <summary>
        /// Maps a pair code to its numeric Id, or 0 when the code is unknown or the shared table
        /// never loaded. If several rows share the code, only the first is used.
        /// </summary>
        public int GetPairID(string i_PairCode)
        {
            try
            {
                // The lookup always runs against the shared instance's table, whichever instance
                // this method is called on.
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToInteger(DB_Com_Methods.Get_Record_Value(dr[0], "PairID"));
                return 0;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                // dr is a field rather than a local, so finally resets it after every call and no
                // match outlives the call that made it.
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// Returns the stored PairCode of the first row matching i_PairCode, or an empty string
        /// when none matches.
        /// </summary>
        public string GetPairCode(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToString(DB_Com_Methods.Get_Record_Value(dr[0], "PairCode"));
                return "";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// Same lookup as GetPairID, returning the LongName column as text, or an empty string for
        /// an unknown code.
        /// </summary>
        public string GetLongName(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToString(DB_Com_Methods.Get_Record_Value(dr[0], "LongName"));
                return "";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// Reads the column aliased from DecimalRate; an unknown code gives 0 places.
        /// </summary>
        public int GetRateDecimalPlaces(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToInteger(DB_Com_Methods.Get_Record_Value(dr[0], "RateDecimalPlaces"));
                return 0;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// An unknown code gives 0; a stored value that Conversions.ToInteger cannot convert
        /// surfaces as a FaultException.
        /// </summary>
        public int GetPointShift(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToInteger(DB_Com_Methods.Get_Record_Value(dr[0], "PointShift"));
                return 0;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// Returns the column aliased from AssetCross as raw text; the flag is not interpreted
        /// here.
        /// </summary>
        public string GetAssetCrossFlag(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToString(DB_Com_Methods.Get_Record_Value(dr[0], "AssetCrossFlag"));
                return "";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// Returns the ordering value as text, or an empty string for an unknown code.
        /// </summary>
        public string GetAssetOrder(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToString(DB_Com_Methods.Get_Record_Value(dr[0], "AssetOrder"));
                return "";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// True only when the first matching row's text is Y or YES in any letter case. An unknown
        /// code, or any other text such as TRUE or 1, gives false.
        /// </summary>
        public bool GetExoticTradableYN(string i_PairCode)
        {
            string str;
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                {
                    // Uppercasing lets "yes", "Yes" and "y" match the comparisons below.
                    str = DB_Com_Methods.Get_Record_Value(dr[0], "ExoticTradableYN").ToUpper();
                    // Passing false selects a binary comparison, so after ToUpper only exact "YES"
                    // or "Y" pass; surrounding spaces make the value fail.
                    if (Operators.CompareString(str, "YES", false) == 0 || Operators.CompareString(str, "Y", false) == 0)
                        return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// Returned as text rather than a number, and as an empty string for an unknown code, so
        /// callers must parse it themselves.
        /// </summary>
        public string GetMinExoticPointsAllowed(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToString(DB_Com_Methods.Get_Record_Value(dr[0], "MinExoticPointsAllowed"));
                return "";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// Text counterpart of GetMinExoticPointsAllowed for the upper bound; an unknown code gives
        /// an empty string.
        /// </summary>
        public string GetMaxExoticPointsAllowed(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToString(DB_Com_Methods.Get_Record_Value(dr[0], "MaxExoticPointsAllowed"));
                return "";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// Raw QuoteType text, or an empty string for an unknown code.
        /// </summary>
        public string GetQuoteType(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToString(DB_Com_Methods.Get_Record_Value(dr[0], "QuoteType"));
                return "";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// Returns the Left_USD_Pair column as stored; no lookup of that referenced pair is made
        /// here.
        /// </summary>
        public string GetLeftUSDPair(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToString(DB_Com_Methods.Get_Record_Value(dr[0], "Left_USD_Pair"));
                return "";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// Returns the Right_USD_Pair column as stored, or an empty string for an unknown code.
        /// </summary>
        public string GetRightUSDPair(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToString(DB_Com_Methods.Get_Record_Value(dr[0], "Right_USD_Pair"));
                return "";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// Returns the stored method text without interpreting it, or an empty string for an
        /// unknown code.
        /// </summary>
        public string GetBidCalculationMethod(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToString(DB_Com_Methods.Get_Record_Value(dr[0], "Bid_Calculation_Method"));
                return "";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// Ask counterpart of GetBidCalculationMethod, with the same empty-string fallback.
        /// </summary>
        public string GetAskCalculationMethod(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToString(DB_Com_Methods.Get_Record_Value(dr[0], "Ask_Calculation_Method"));
                return "";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// Gives 1 both for an unknown code and for a blank stored value, so callers never get 0
        /// from a missing factor. Example: "" or "   " gives 1, "1000" gives 1000, and "abc" raises
        /// a FaultException.
        /// </summary>
        public int GetSpotFactor(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (Information.IsNothing((object)dr) || dr.Length <= 0)
                    return 1;
                // The value is trimmed only for the blank test; the untrimmed value is what gets
                // converted.
                if (!string.IsNullOrEmpty(DB_Com_Methods.Get_Record_Value(dr[0], "SpotFactor").Trim()))
                    return Conversions.ToInteger(DB_Com_Methods.Get_Record_Value(dr[0], "SpotFactor"));
                return 1;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// ToBoolean accepts True or False text, or a number where any non-zero value is true, so a
        /// stored "1" gives true and "0" gives false. Other text throws and surfaces as a
        /// FaultException; an unknown code gives false.
        /// </summary>
        public bool GetActiveYN(string i_PairCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_PairCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToBoolean(DB_Com_Methods.Get_Record_Value(dr[0], "ActivationFlag"));
                return false;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        /// <summary>
        /// Returns null when the shared table is missing or empty, an empty array when no row
        /// matches, and otherwise every matching row. Callers treat null and empty alike.
        /// </summary>
        private DataRow[] FindPairInfo(string i_PairCode)
        {
            try
            {
                // This is the shared instance's dr, because every caller invokes this method
                // through Instance().
                dr = (DataRow[])null;
                // Single quotes are doubled for the Select expression, so code O'X becomes
                // PairCode = 'O''X' and stays one literal; a null code is searched as an empty
                // string.
                if (!Information.IsNothing((object)Pair.Instance()._dtAsset) && Pair.Instance()._dtAsset.Rows.Count > 0)
                    dr = Pair.Instance()._dtAsset.Select("PairCode = '" + (i_PairCode ?? "").Replace("'", "''") + "'");
                return dr;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The defaults ask for active pairs whose market type and asset type are both FX.
        /// </summary>
        public PelroRioPairInfo GetAllPairs(string i_TypeMarket = "FX", string i_TypeAsset = "FX", bool i_ActiveYN = true)
        {
            string str1 = string.Empty;
            PelroRioPairInfo pelroRioPairInfo;
            try
            {
                dr = (DataRow[])null;
                PelroRioPairInfo p0_Ret = new PelroRioPairInfo();
                // initialize runs on this instance, while the filter below reads the shared
                // instance's table.
                initialize();
                if (Pair.Instance()._dtAsset != null && Pair.Instance()._dtAsset.Rows.Count > 0)
                {
                    // A blank or null market or asset type falls back to FX, since CompareString
                    // treats null as empty. The ?? guard is needed because IIf evaluates both
                    // branches before choosing. Example: ("", "Spot", true) gives TypeMarket =
                    // 'FX' AND TypeAsset = 'Spot' AND ActivationFlag = '1'.
                    str1 = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject(Operators.ConcatenateObject((object)"TypeMarket = '", Interaction.IIf(Operators.CompareString(i_TypeMarket, string.Empty, false) == 0, "FX", (object)(i_TypeMarket ?? "").Replace("'", "''"))), (object)"' AND TypeAsset = '"), Interaction.IIf(Operators.CompareString(i_TypeAsset, string.Empty, false) == 0, "FX", (object)(i_TypeAsset ?? "").Replace("'", "''"))), (object)"' "));
                    // Active requests match flag '1' and inactive ones '0'; rows with any other
                    // flag value are never returned.
                    if (i_ActiveYN)
                        str1 += " AND ActivationFlag = '1'";
                    else
                        str1 += " AND ActivationFlag = '0'";
                }
                // When the shared table has no rows, str1 is still empty, Select returns nothing
                // and a default result comes back. A null table makes this line throw, which is
                // reported as a FaultException.
                dr = Pair.Instance()._dtAsset.Select(str1);
                // Only the first matching row is copied, so the result describes one pair even
                // when many match the market, asset type and activation filter. With no match, a
                // default PelroRioPairInfo is returned.
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                {
                    p0_Ret.Ask_Calculation_Method = Conversions.ToString(dr[0]["Ask_Calculation_Method"]);
                    p0_Ret.AssetCrossFlag = Conversions.ToString(dr[0]["AssetCrossFlag"]);
                    p0_Ret.AssetOrder = Conversions.ToString(dr[0]["AssetOrder"]);
                    p0_Ret.Bid_Calculation_Method = Conversions.ToString(dr[0]["Bid_Calculation_Method"]);
                    // Here ExoticTradableYN goes through ToBoolean, so a non-null stored value
                    // must be convertible to Boolean, and DBNull gives false. Min and Max fall
                    // back to an empty string on DBNull, while the other columns are converted
                    // directly.
                    p0_Ret.ExoticTradableYN = Conversions.ToBoolean(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(dr[0]["ExoticTradableYN"])), false, RuntimeHelpers.GetObjectValue(dr[0]["ExoticTradableYN"])));
                    p0_Ret.MaxExoticPointsAllowed = Conversions.ToString(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(dr[0]["MaxExoticPointsAllowed"])), (object)string.Empty, RuntimeHelpers.GetObjectValue(dr[0]["MaxExoticPointsAllowed"])));
                    p0_Ret.MinExoticPointsAllowed = Conversions.ToString(Interaction.IIf(Information.IsDBNull(RuntimeHelpers.GetObjectValue(dr[0]["MinExoticPointsAllowed"])), (object)string.Empty, RuntimeHelpers.GetObjectValue(dr[0]["MinExoticPointsAllowed"])));
                    p0_Ret.Left_USD_Pair = Conversions.ToString(dr[0]["Left_USD_Pair"]);
                    p0_Ret.LongName = Conversions.ToString(dr[0]["LongName"]);
                    p0_Ret.PairCode = Conversions.ToString(dr[0]["PairCode"]);
                    // PairID, PointShift, RateDecimalPlaces and SpotFactor must hold values
                    // ToInteger accepts; unlike GetSpotFactor, there is no default of 1 for the
                    // factor here.
                    p0_Ret.PairID = Conversions.ToInteger(dr[0]["PairID"]);
                    p0_Ret.PointShift = Conversions.ToInteger(dr[0]["PointShift"]);
                    p0_Ret.QuoteType = Conversions.ToString(dr[0]["QuoteType"]);
                    p0_Ret.RateDecimalPlaces = Conversions.ToInteger(dr[0]["RateDecimalPlaces"]);
                    p0_Ret.Right_USD_Pair = Conversions.ToString(dr[0]["Right_USD_Pair"]);
                    p0_Ret.SpotFactor = Conversions.ToInteger(dr[0]["SpotFactor"]);
                    p0_Ret.TypeAsset = Conversions.ToString(dr[0]["TypeAsset"]);
                    p0_Ret.TypeMarket = Conversions.ToString(dr[0]["TypeMarket"]);
                }
                pelroRioPairInfo = p0_Ret;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            return pelroRioPairInfo;
        }

        /// <summary>
        /// Returns the text before the first " - ". For "EUR - USD", InStr gives 4, so Mid takes 3
        /// characters: "EUR". Without the separator InStr gives 0, the length becomes -1 and Mid
        /// throws, which reaches the caller as a FaultException.
        /// </summary>
        public string GetLeftAsset(string Pair)
        {
            try
            {
                return Strings.Mid(Pair, 1, checked(Strings.InStr(Pair, " - ", CompareMethod.Binary) - 1));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Starts just past the separator: for "EUR - USD", InStr gives 4, 4 + 3 = 7, and Mid
        /// returns "USD". With no separator the start is 3, so "EURUSD" yields "RUSD" rather than
        /// an error.
        /// </summary>
        public string GetRightAsset(string Pair)
        {
            try
            {
                return Strings.Mid(Pair, checked(Strings.InStr(Pair, " - ", CompareMethod.Binary) + 3));
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Despite the parameter name, the value is matched against PairCode, so it must be a pair
        /// code; an unknown code gives an empty string.
        /// </summary>
        public string Get_TypeAsset(string i_AssetCode)
        {
            try
            {
                dr = Pair.Instance().FindPairInfo(i_AssetCode);
                if (!Information.IsNothing((object)dr) && dr.Length > 0)
                    return Conversions.ToString(DB_Com_Methods.Get_Record_Value(dr[0], "TypeAsset"));
                return "";
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            finally
            {
                dr = (DataRow[])null;
            }
        }

        public UnderlyingInfo Read_Deals_UnderlyingPair(string I_UnderlyingPair)
        {
            UnderlyingInfo underlyingInfo1;
            try
            {
                // A null string returns the type's default value, while an empty or all-space
                // string returns a new UnderlyingInfo with no field set.
                if (Information.IsNothing((object)I_UnderlyingPair))
                {
                    underlyingInfo1 = default(UnderlyingInfo);
                }
                else
                {
                    string str = I_UnderlyingPair;
                    UnderlyingInfo p0_Ret = new UnderlyingInfo();
                    // Each block takes the text up to the first space as one field and keeps the
                    // rest. Fourteen fields are filled in a fixed order, and once only spaces
                    // remain, this block and every later one are skipped.
                    if (Strings.Len(Strings.Trim(str)) > 0)
                    {
                        // A non-blank remainder with no space makes InStr return 0, giving Mid a
                        // length of -1 and a FaultException, so every token but the last must be
                        // followed by a space. Example: "A B C" sets Pair_CP to "A" and
                        // GO_CurrencyPair to "B", then throws on "C"; "A B C " fills three fields
                        // and stops.
                        p0_Ret.Pair_CP = Strings.Mid(str, 1, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) - 1));
                        str = Strings.Mid(str, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) + 1), Strings.Len(str));
                    }
                    if (Strings.Len(Strings.Trim(str)) > 0)
                    {
                        // Two adjacent spaces yield an empty field. After "A  B " sets Pair_CP to
                        // "A", the remainder " B " starts with a space, so GO_CurrencyPair becomes
                        // "" and "B" moves on to GO_FXRateRounding.
                        p0_Ret.GO_CurrencyPair = Strings.Mid(str, 1, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) - 1));
                        str = Strings.Mid(str, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) + 1), Strings.Len(str));
                    }
                    if (Strings.Len(Strings.Trim(str)) > 0)
                    {
                        p0_Ret.GO_FXRateRounding = Strings.Mid(str, 1, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) - 1));
                        str = Strings.Mid(str, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) + 1), Strings.Len(str));
                    }
                    if (Strings.Len(Strings.Trim(str)) > 0)
                    {
                        p0_Ret.GO_RoundingPointShift = Strings.Mid(str, 1, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) - 1));
                        str = Strings.Mid(str, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) + 1), Strings.Len(str));
                    }
                    if (Strings.Len(Strings.Trim(str)) > 0)
                    {
                        p0_Ret.DC_Pair = Strings.Mid(str, 1, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) - 1));
                        str = Strings.Mid(str, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) + 1), Strings.Len(str));
                    }
                    if (Strings.Len(Strings.Trim(str)) > 0)
                    {
                        p0_Ret.DC_InterestRateRounding = Strings.Mid(str, 1, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) - 1));
                        str = Strings.Mid(str, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) + 1), Strings.Len(str));
                    }
                    if (Strings.Len(Strings.Trim(str)) > 0)
                    {
                        p0_Ret.DC_AmountRounding = Strings.Mid(str, 1, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) - 1));
                        str = Strings.Mid(str, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) + 1), Strings.Len(str));
                    }
                    if (Strings.Len(Strings.Trim(str)) > 0)
                    {
                        p0_Ret.DC_ShortTermBasis = Strings.Mid(str, 1, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) - 1));
                        str = Strings.Mid(str, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) + 1), Strings.Len(str));
                    }
                    if (Strings.Len(Strings.Trim(str)) > 0)
                    {
                        p0_Ret.DC_LongTermBasis = Strings.Mid(str, 1, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) - 1));
                        str = Strings.Mid(str, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) + 1), Strings.Len(str));
                    }
                    if (Strings.Len(Strings.Trim(str)) > 0)
                    {
                        p0_Ret.AC_Pair = Strings.Mid(str, 1, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) - 1));
                        str = Strings.Mid(str, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) + 1), Strings.Len(str));
                    }
                    if (Strings.Len(Strings.Trim(str)) > 0)
                    {
                        p0_Ret.AC_InterestRateRounding = Strings.Mid(str, 1, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) - 1));
                        str = Strings.Mid(str, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) + 1), Strings.Len(str));
                    }
                    if (Strings.Len(Strings.Trim(str)) > 0)
                    {
                        p0_Ret.AC_AmountRounding = Strings.Mid(str, 1, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) - 1));
                        str = Strings.Mid(str, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) + 1), Strings.Len(str));
                    }
                    if (Strings.Len(Strings.Trim(str)) > 0)
                    {
                        p0_Ret.AC_ShortTermBasis = Strings.Mid(str, 1, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) - 1));
                        str = Strings.Mid(str, checked(Strings.InStr(1, str, " ", CompareMethod.Binary) + 1), Strings.Len(str));
                    }
                    // The fourteenth field takes the whole remainder, spaces included, so any
                    // tokens after the thirteenth space end up together in AC_LongTermBasis.
                    if (Strings.Len(Strings.Trim(str)) > 0)
                        p0_Ret.AC_LongTermBasis = str;
                    underlyingInfo1 = p0_Ret;
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                Exception oEx_Al_rr = ex;
                throw new FaultException(oEx_Al_rr.GetBaseException().Message);
            }
            return underlyingInfo1;
        }
    }
}
