/*
 * Exposes a large set of WCF read operations, each forwarding its arguments unchanged to the one
 * PelroRio_DB_DCI_Market_Data object held in ODB. When the data layer returns rows, they become an
 * array of a data-contract type through the ToList<T> extension followed by ToArray; scalar
 * strings, doubles and bools pass straight through. A few operations shape the data themselves.
 * The publish-detail operations split a multi-table DataSet into XML strings and typed arrays by
 * fixed table position, two operations read only the first cell of a DataTable, and the
 * price-provider list gets an extra first row. Inside this class, ODB is the only state shared
 * between calls, and no operation needs another to have run first.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.Data;
using System.IO;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.PelroRio_GetAll_Market_Data.DB_Provider;


namespace PelroRio.Services.PelroRio_GetAll_Market_Data
{
    /// <summary>
    /// This class is the WCF service implementation. Every operation delegates to the data layer
    /// and turns any exception into a service fault. Operations that use PelroRioServiceException
    /// wrap the full exception. Operations that use FaultException send only the innermost
    /// exception's message. Clients therefore receive two different fault shapes depending on the
    /// operation.
    /// </summary>
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class PelroRio_GetAll_Market_Data : IPelroRio_GetAll_Market_Data
    {
        #region "Business Logic Services"
        /// <summary>
        /// The data-layer object behind every operation. It is assigned only in the constructor and
        /// never replaced, so all calls handled by one service instance share it. No
        /// ServiceBehavior attribute here sets InstanceContextMode, so WCF's default decides how
        /// many calls one instance serves.
        /// </summary>
        private PelroRio_DB_DCI_Market_Data ODB;
        /// <summary>
        /// WCF runs this constructor whenever it creates a service instance. An exception thrown
        /// while building the data-layer object happens outside every operation's try block, so
        /// none of the catch blocks below convert it.
        /// </summary>
        public PelroRio_GetAll_Market_Data()
        {
            // Must complete before any operation runs. Every method below dereferences ODB without
            // a null check.
            this.ODB = new PelroRio_DB_DCI_Market_Data();
        }

        /// <summary>
        /// Passes entity, product code and mode through unchanged and maps each returned row onto
        /// DCI_Get_Base_Local_Currency_Details. The eight Bank…Currency… operations from here on
        /// share this exact signature and result type and differ only in the data-layer method they
        /// call. A client that calls the wrong one still gets a well-formed array, but it holds a
        /// different query's rows.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankBaseCurrencyDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode)
        {
            try
            {
                // ToList<T> builds the contract objects from the data-layer result and ToArray
                // yields the array type the service contract declares. A failure in either the
                // query or the row mapping lands in the catch below.
                return ODB.GetBankBaseCurrencyDecimalRate(I_EntityID, I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details>().ToArray();
            }
            catch (Exception ex)
            {
                // The whole exception is wrapped. How much of it reaches the client depends on
                // PelroRioServiceException.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Amount counterpart of the rate operation above. Because this public method implements
        /// IPelroRio_GetAll_Market_Data, changing its parameters or return type also means changing
        /// the contract interface, or the class no longer compiles.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankBaseCurrencyDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.GetBankBaseCurrencyDecimalAmount(I_EntityID, I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details>().ToArray();
            }
            catch (Exception ex)
            {
                // Catches everything, including mapping errors raised after the query succeeded,
                // so the client cannot tell a database failure from a conversion failure by fault
                // type alone.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Local-currency rate variant. Argument handling and row mapping are identical to the
        /// base-currency operations above.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankLocalCurrencyDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.GetBankLocalCurrencyDecimalRate(I_EntityID, I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Local-currency amount variant, with the same pass-through and mapping.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankLocalCurrencyDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.GetBankLocalCurrencyDecimalAmount(I_EntityID, I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// First of the four pair variants. They still return DCI_Get_Base_Local_Currency_Details,
        /// so any column the pair query adds is kept only if that contract has a matching member
        /// for ToList to fill.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankBaseCurrencyPairDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.GetBankBaseCurrencyPairDecimalRate(I_EntityID, I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Base-currency pair amount variant, with the same three forwarded arguments.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankBaseCurrencyPairDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.GetBankBaseCurrencyPairDecimalAmount(I_EntityID, I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Local-currency pair rate variant, with the same three forwarded arguments.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankLocalCurrencyPairDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.GetBankLocalCurrencyPairDecimalRate(I_EntityID, I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Last of the eight same-shaped currency operations.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankLocalCurrencyPairDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.GetBankLocalCurrencyPairDecimalAmount(I_EntityID, I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Returns settlement-detail rows for the entity, product code and mode.
        /// DB_Get_Entity_Pair_Settlement_Details_For_Selected_Pair, further down, returns the same
        /// contract type and passes one extra pair argument to the data layer.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Entity_Pair_Settlement_Details[] DB_Get_Entity_Pair_Settlement_Details(string I_EntityID, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Entity_Pair_Settlement_Details(I_EntityID, I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Entity_Pair_Settlement_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Forwards nine arguments by position. Eight of them are strings, so swapping two here or
        /// in the data-layer signature still compiles and silently exchanges filters.
        /// bFetchOnlyStandardPairs is the only non-string argument and is passed as given.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Pair_Details[] DB_GetEntity_Tradable_Pairs(string I_Asset_Identifier, string I_EntityID, string I_ProductID, string I_EntityName, string I_DepoCcy, string I_AlternateCcy, bool bFetchOnlyStandardPairs, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_GetEntity_Tradable_Pairs(I_Asset_Identifier, I_EntityID, I_ProductID, I_EntityName, I_DepoCcy, I_AlternateCcy, bFetchOnlyStandardPairs, I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Pair_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// The empty-string defaults apply only to C# code that calls this class directly. Code
        /// calling through the interface uses the interface's own defaults, and a WCF message that
        /// omits a string parameter delivers null, not "".
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Pair_Details[] DB_Get_Pair_Details(string I_ProductCode = "", string I_Mode = "")
        {
            try
            {
                return ODB.DB_Get_Pair_Details(I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Pair_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Returns the data layer's string as is. No date parsing or formatting happens here, so
        /// the client sees exactly the text format the data layer produces.
        /// </summary>
        public string DB_Get_BookbasedFixingDate(string I_BookID, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_BookbasedFixingDate(I_BookID, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Takes only product code and mode and maps every returned row onto Maturities.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Maturities[] DB_GetMaturities_List(string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_GetMaturities_List(I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Maturities>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Forwards nineteen string arguments by position, including dates, settlement days and
        /// flag-like values, none of which is parsed or validated here. Their order must match the
        /// data-layer method exactly, because a transposed pair of strings compiles without
        /// complaint.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Dates[] DB_GetDates_List(string DepoCcy, string AltCcy, string BaseCcy, string TradeDate, string Tenor, string DR_Settlement_Date, string CR_Settlement_Date, string DateCalculationLogic, string IsRollOverMode, string RollOver_ValueDate, string EntityID, string Tenor_Code, string Prem_Settlement_Days, string UseProductInDateMetadataDefinition, string ProductId, string sSpecialShortTermMaturityThresholdBasedOn, string sSpecialShortTermMaturityThreshold, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_GetDates_List(DepoCcy, AltCcy, BaseCcy, TradeDate, Tenor, DR_Settlement_Date, CR_Settlement_Date, DateCalculationLogic, IsRollOverMode, RollOver_ValueDate, EntityID, Tenor_Code, Prem_Settlement_Days, UseProductInDateMetadataDefinition, ProductId, sSpecialShortTermMaturityThresholdBasedOn, sSpecialShortTermMaturityThreshold, I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Dates>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// This and the following AmountInfo and MarginInfo operations take only product code and
        /// mode and return the data layer's string untouched. Any numeric conversion, and the
        /// handling of an empty or non-numeric value, is left to the caller.
        /// </summary>
        public string DB_GetSingleDeals_Min_AmountInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_GetSingleDeals_Min_AmountInfo(I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Maximum counterpart of the single-deal amount lookup. It forwards the same two
        /// arguments.
        /// </summary>
        public string DB_GetSingleDeals_Max_AmountInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_GetSingleDeals_Max_AmountInfo(I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Multi…Single… minimum lookup, another pure string pass-through.
        /// </summary>
        public string DB_GetMultiSingleDeals_Min_AmountInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_GetMultiSingleDeals_Min_AmountInfo(I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Multi…Single… maximum lookup, another pure string pass-through.
        /// </summary>
        public string DB_GetMultiSingleDeals_Max_AmountInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_GetMultiSingleDeals_Max_AmountInfo(I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Multi…Total… minimum lookup, another pure string pass-through.
        /// </summary>
        public string DB_GetMultiTotalDeals_Min_AmountInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_GetMultiTotalDeals_Min_AmountInfo(I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Multi…Total… maximum lookup, another pure string pass-through.
        /// </summary>
        public string DB_GetMultiTotalDeals_Max_AmountInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_GetMultiTotalDeals_Max_AmountInfo(I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Margin lookup with the same two-argument shape as the amount lookups. The result is
        /// still a string, not a number.
        /// </summary>
        public string DB_GetMultiSingleDeals_Min_MarginInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_GetMultiSingleDeals_Min_MarginInfo(I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Total-deal margin counterpart of the operation above.
        /// </summary>
        public string DB_GetMultiTotalDeals_Min_MarginInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_GetMultiTotalDeals_Min_MarginInfo(I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Spread minimum lookup with the same string pass-through.
        /// </summary>
        public string DB_GetSpread_Min_AmountInfo(string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_GetSpread_Min_AmountInfo(I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Bid, ask and mid each take one standard-pair string plus product code and mode. Each
        /// returns whatever double the data layer computes, with no rounding or range check here.
        /// </summary>
        public double DB_Get_Spot_Bid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Spot_Bid_Rate(I_StandardPair, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Ask-side counterpart of the bid lookup. It takes the same arguments and returns a double
        /// unchanged.
        /// </summary>
        public double DB_Get_Spot_Ask_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Spot_Ask_Rate(I_StandardPair, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Mid-rate counterpart. Any relation to the bid and ask values is not enforced here.
        /// </summary>
        public double DB_Get_Spot_Mid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Spot_Mid_Rate(I_StandardPair, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Identifies the pair by two separate asset strings. DB_Get_Actual_Pair_Decimal_Rate,
        /// further down, takes a single pair string instead, so callers holding only a combined
        /// pair use that one.
        /// </summary>
        public double DB_Get_Pair_Decimal_Rate(string I_Asset1, string I_Asset2, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Pair_Decimal_Rate(I_Asset1, I_Asset2, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Two-asset form of the pointshift lookup. DB_Get_Actual_Pair_Pointshift is the
        /// single-pair-string form.
        /// </summary>
        public double DB_Get_Pair_Pointshift(string I_Asset1, string I_Asset2, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Pair_Pointshift(I_Asset1, I_Asset2, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Unlike the two operations above, this takes one pair string, named I_ActualPair, and
        /// returns a double.
        /// </summary>
        public double DB_Get_Pair_SpotFactor(string I_ActualPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Pair_SpotFactor(I_ActualPair, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Decimal information for amounts comes back as a string keyed by a single currency, while
        /// the rate decimal lookups above return doubles keyed by pair.
        /// </summary>
        public string DB_Get_Pair_DecimalAmount(string Ccy, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Pair_DecimalAmount(Ccy, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Takes the two assets in the order given and returns the data layer's string. Nothing
        /// here normalises the asset order first.
        /// </summary>
        public string get_Call_Put(string I_Asset1, string I_Asset2, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.get_Call_Put(I_Asset1, I_Asset2, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Looks up by deal number and returns a string unchanged.
        /// </summary>
        public string Get_Rollover_At(string I_DealNo, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.Get_Rollover_At(I_DealNo, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Passes the parent value through and returns the data layer's bool directly. A failed
        /// lookup surfaces as a fault, not as false.
        /// </summary>
        public bool DetectDuplicateRollover(string parent, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DetectDuplicateRollover(parent, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Maps the rows for one deal number onto Rollover_Deal_Details.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Rollover_Deal_Details[] get_Values_From_Deal(string DealNo, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.get_Values_From_Deal(DealNo, I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Rollover_Deal_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Calls the same data-layer method as GET_DB_FindDealRootDetails, further down. This
        /// version takes the deal number directly, maps onto Rollover_Root_Details and wraps
        /// failures in PelroRioServiceException. The other maps onto a DCI_Rollover_DataContract
        /// type and raises a plain FaultException.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Rollover_Root_Details[] FindDealRootDetails(string DealNo)
        {
            try
            {
                return ODB.DB_FindDealRootDetails(DealNo).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Rollover_Root_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Forwards the group name, entity, product code and mode, and maps the rows onto
        /// Metal_Currency_Pair_Details.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Metal_Currency_Pair_Details[] DB_Get_Metal_CurrencyPair_Details(string I_strMetalCurrencyGroupName, string I_EntityID, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Metal_CurrencyPair_Details(I_strMetalCurrencyGroupName, I_EntityID, I_ProductCode, I_Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Metal_Currency_Pair_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// The two bool switches are forwarded as given. Any filtering they control happens in the
        /// data layer, not here.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Product_Details[] DB_Get_Products(string EntityId, bool DCDMCP_AllowDynamicCustomerProductMapping, bool isMultiEntityEnabled)
        {
            try
            {
                return ODB.DB_Get_Products(EntityId, DCDMCP_AllowDynamicCustomerProductMapping, isMultiEntityEnabled).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Product_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Keyed by currency, entity and product code. Unlike most operations above, there is no
        /// mode argument.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Notional_Band[] DB_Get_NotionalBand(string I_Ccy, string I_EntityID, string I_ProductCode)
        {
            try
            {
                return ODB.DB_Get_NotionalBand(I_Ccy, I_EntityID, I_ProductCode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Notional_Band>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Depo and alternate currency are passed in that order. Any inversion for the opposite
        /// order is up to the data layer.
        /// </summary>
        public double DB_Get_FXRate(string I_DepoCcy, string I_AltCcy)
        {
            try
            {
                return ODB.DB_Get_FXRate(I_DepoCcy, I_AltCcy);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Has the same two-currency signature as DB_Get_FXRate and GetCrossRate, so the three are
        /// distinguished only by the data-layer method they call.
        /// </summary>
        public double GetSimpleCrossRate(string I_DepoCcy, string I_AltCcy)
        {
            try
            {
                return ODB.GetSimpleCrossRate(I_DepoCcy, I_AltCcy);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Third of the two-currency double lookups, with the same pass-through.
        /// </summary>
        public double GetCrossRate(string I_DepoCcy, string I_AltCcy)
        {
            try
            {
                return ODB.GetCrossRate(I_DepoCcy, I_AltCcy);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Keyed by depo currency, entity and product code, and mapped onto Maturity_Band.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Maturity_Band[] DB_Get_MaturityBand(string I_DepoCcy, string I_EntityID, string I_ProductCode)
        {
            try
            {
                return ODB.DB_Get_MaturityBand(I_DepoCcy, I_EntityID, I_ProductCode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Maturity_Band>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Takes only currency and entity; no product or mode is forwarded.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Yield_Band[] DB_Get_YieldBand(string I_DepoCcy, string I_EntityID)
        {
            try
            {
                return ODB.DB_Get_YieldBand(I_DepoCcy, I_EntityID).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Yield_Band>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Takes a currency pair, entity and both a product code and a product ID, all forwarded in
        /// that order.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Delta_Band[] DB_Get_DeltaBand(string I_CcyPair, string I_EntityID, string ProductCode, string ProductID)
        {
            try
            {
                return ODB.DB_Get_DeltaBand(I_CcyPair, I_EntityID, ProductCode, ProductID).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Delta_Band>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }


        }

        /// <summary>
        /// Forwards twenty-one arguments by position: nineteen strings plus the two capture flags.
        /// DB_Get_VolSpread, further down, takes the same list minus
        /// bCaptureSpreadsByValidDateRange, TradeDate and I_Location, so a change to the shared
        /// filters usually has to be made in both.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Special_Spread[] DB_Get_SpecialSpread(string I_EntityID, string I_NotionalBand, string I_MaturityBand, string I_YieldBand, string I_DeltaBand, string I_CustomerGroup, string I_CustomerType, string I_CustomerName, string I_DealerName, string I_BookName, bool bCaptureSpreadsByProduct, bool bCaptureSpreadsByValidDateRange, string TradeDate, string I_ProductCode, string I_DepoCcy, string I_AltCcy, string I_DealerGroup, string I_CustomerIdType, string I_CustomerRelPckCode, string I_CustomerStaffIndicator, string I_Location)
        {
            try
            {
                return ODB.DB_Get_SpecialSpread(I_EntityID, I_NotionalBand, I_MaturityBand, I_YieldBand, I_DeltaBand, I_CustomerGroup, I_CustomerType, I_CustomerName, I_DealerName, I_BookName, bCaptureSpreadsByProduct, bCaptureSpreadsByValidDateRange, TradeDate, I_ProductCode, I_DepoCcy, I_AltCcy, I_DealerGroup, I_CustomerIdType, I_CustomerRelPckCode, I_CustomerStaffIndicator, I_Location).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Special_Spread>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }


        }
        /// <summary>
        /// Passes the whole request object to DB_Exception_Rules. Nothing here checks it for null
        /// or inspects its members.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Response_Exception_Rules[] GET_Exception_Rules(DataContracts.PelroRio_GetAll_Market_Data.Request_Exception_Rules oRequestParam)
        {
            try
            {
                return ODB.DB_Exception_Rules(oRequestParam).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Response_Exception_Rules>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// From here through GetOtherInterestRates_RMSP, failures use FaultException. The flag
        /// named bEnableProductBasedTenorDefinition is a string and is forwarded without parsing.
        /// </summary>
        public DataContracts.PelroRio_GetAll_Market_Data.EntityMemberDetails[] DB_GetDetailsFromEntityMemberMap(string MemberType, string EntityId, string bEnableProductBasedTenorDefinition, string sProductId)
        {
            try
            {
                return ODB.DB_GetDetailsFromEntityMemberMap(MemberType, EntityId, bEnableProductBasedTenorDefinition, sProductId).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.EntityMemberDetails>().ToArray();
            }
            catch (Exception ex)

            {
                // A FaultException built from a string is an untyped fault whose reason is this
                // text. The exception type and stack trace stay on the server, and a client
                // catching typed faults from the PelroRioServiceException operations will not
                // match these.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the data layer's string for the request object as is.
        /// </summary>
        public string DB_Get_Quote_Validity_Period(DataContracts.PelroRio_GetAll_Market_Data.Request_Quote_Validity oRequestParam)
        {
            try
            {
                return ODB.DB_Get_Quote_Validity_Period(oRequestParam);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Keyed by depo currency and entity, mapped onto BaseAndLocalCurrencyDefinitionDetails.
        /// </summary>
        public DataContracts.PelroRio_GetAll_Market_Data.BaseAndLocalCurrencyDefinitionDetails[] DB_GetBaseAndLocalCurrencyDefinitionDetails(string DepoCcy, string EntityId)
        {
            try
            {
                return ODB.DB_GetBaseAndLocalCurrencyDefinitionDetails(DepoCcy, EntityId).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.BaseAndLocalCurrencyDefinitionDetails>().ToArray();
            }
            catch (Exception ex)

            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }



        /// <summary>
        /// Returns rows rather than a bool, so the client reads the rollover state from
        /// RolloverStatus members. An unknown deal number gives whatever the query returns,
        /// typically an empty array, not an error raised here.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.RolloverStatus[] DB_IsDealRolledOver(string sDealNumber)
        {
            try
            {
                return ODB.DB_IsDealRolledOver(sDealNumber).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.RolloverStatus>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Exercise-state counterpart of DB_IsDealRolledOver, with the same single deal-number
        /// argument and row mapping.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ExercisedStatus[] DB_IsDealExercised(string sDealNumber)
        {
            try
            {
                return ODB.DB_IsDealExercised(sDealNumber).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ExercisedStatus>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// The four GetOtherInterestRates_ operations share the OtherInterestRates result type.
        /// This one and the MMSP one take currency and rate-set name only.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.OtherInterestRates[] GetOtherInterestRates_FDRT(string sDepoCcy, string RateSetName)
        {
            try
            {
                return ODB.GetOtherInterestRates_FDRT(sDepoCcy, RateSetName).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.OtherInterestRates>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Same two arguments as the FDRT variant; only the data-layer method differs.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.OtherInterestRates[] GetOtherInterestRates_MMSP(string sDepoCcy, string RateSetName)
        {
            try
            {
                return ODB.GetOtherInterestRates_MMSP(sDepoCcy, RateSetName).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.OtherInterestRates>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Adds currency pair, entity and product ID to the currency and rate-set name.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.OtherInterestRates[] GetOtherInterestRates_OPSP(string sDepoCcy, string RateSetName, string sCurrencyPair, string EntityId, string sProductID)
        {
            try
            {
                return ODB.GetOtherInterestRates_OPSP(sDepoCcy, RateSetName, sCurrencyPair, EntityId, sProductID).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.OtherInterestRates>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Takes depo currency, alternate currency and entity, with no rate-set name.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.OtherInterestRates[] GetOtherInterestRates_RMSP(string sDepoCcy, string sAltCcy, string EntityId)
        {
            try
            {
                return ODB.GetOtherInterestRates_RMSP(sDepoCcy, sAltCcy, EntityId).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.OtherInterestRates>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// PelroRioServiceException wrapping resumes here and continues through
        /// AddWorkingDays_ValueDate. The two string and bool settings are forwarded as given.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.CurrencyPairs[] DB_Get_CurrencyPairsForQuoteDetails(string EntityId, string VolatilitySurfaceModel, bool VolQueryCheckDailyPublishing, string I_ProductCode)
        {
            try
            {
                return ODB.DB_Get_CurrencyPairsForQuoteDetails(EntityId, VolatilitySurfaceModel, VolQueryCheckDailyPublishing, I_ProductCode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.CurrencyPairs>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// The four parameterless operations that follow all map onto PublishCommonData, so that
        /// contract must carry members for every column any of their queries returns.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData[] DB_Get_PublishSpreadTiers()
        {
            try
            {
                return ODB.DB_Get_PublishSpreadTiers().ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
            }
            catch (Exception ex)

            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Parameterless and mapped onto PublishCommonData, like the spread-tier list.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData[] DB_Get_PublishTriggers()
        {
            try
            {
                return ODB.DB_Get_PublishTriggers().ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
            }
            catch (Exception ex)

            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Parameterless and mapped onto PublishCommonData, like the spread-tier list.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData[] DB_Get_TenorsForQuoteDetails()
        {
            try
            {
                return ODB.DB_Get_TenorsForQuoteDetails().ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
            }
            catch (Exception ex)

            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Parameterless and mapped onto PublishCommonData, like the spread-tier list.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData[] DB_Get_StrikePointsForQuoteDetails()
        {
            try
            {
                return ODB.DB_Get_StrikePointsForQuoteDetails().ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
            }
            catch (Exception ex)

            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Tier names for an entity and product, mapped onto NotionalTierSpreads.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.NotionalTierSpreads[] DB_Get_NotionalTierNames(string EntityId, string ProductId)
        {
            try
            {
                return ODB.DB_Get_NotionalTierNames(EntityId, ProductId).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.NotionalTierSpreads>().ToArray();
            }
            catch (Exception ex)

            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Same result type as DB_Get_NotionalTierNames, narrowed further by spread type and
        /// denomination unit.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.NotionalTierSpreads[] DB_Get_NotionalTierSpreads(string EntityId, string ProductId, string SpreadType, string DenominationUnit)
        {
            try
            {
                return ODB.DB_Get_NotionalTierSpreads(EntityId, ProductId, SpreadType, DenominationUnit).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.NotionalTierSpreads>().ToArray();
            }
            catch (Exception ex)

            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Takes one pair string and maps its asset details onto CrossPairDetails.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.CrossPairDetails[] DB_Get_CrossPairs_AssetDetails(string CurrencyPair)
        {
            try
            {
                return ODB.DB_Get_CrossPairs_AssetDetails(CurrencyPair).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.CrossPairDetails>().ToArray();
            }
            catch (Exception ex)

            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Keyed by login ID only, with rows mapped onto PublishCommonData.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData[] DB_GetLoginTierForPublishDetails(string LoginId)
        {
            try
            {
                return ODB.DB_GetLoginTierForPublishDetails(LoginId).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
            }
            catch (Exception ex)

            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the order check as a string. CheckAssetOrder, further down, answers a similar
        /// question for a single pair string as a bool.
        /// </summary>
        public string IsGoodOrder(string Asset1, string Asset2)
        {
            try
            {
                return ODB.IsGoodOrder(Asset1, Asset2);
            }
            catch (Exception ex)

            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// The count comes back as a string, so the caller must parse it.
        /// </summary>
        public string DB_Get_PublishDetails_Count(string sCcyPair, string ProductId, string EntityId)
        {
            try
            {
                return ODB.DB_Get_PublishDetails_Count(sCcyPair, ProductId, EntityId);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Converts the data layer's table into a bool here rather than passing it on.
        /// </summary>
        public bool DB_CheckIfIndicativeYieldPublishedToday(string ProductId, string EntityID)
        {
            try
            {
                bool bIndicativepublished;
                DataTable dt = null;
                // If the data layer returns null instead of a table, the Rows access below throws,
                // and the caller gets a PelroRioServiceException rather than false.
                dt = ODB.DB_CheckIfIndicativeYieldPublishedToday(ProductId, EntityID);
                // Only the first row's first column is read; any other rows or columns are
                // ignored. An empty table counts as not published.
                if (dt.Rows.Count > 0)
                {
                    // A database NULL in that cell is treated as not published instead of raising
                    // an error.
                    if (dt.Rows[0].ItemArray[0] != System.DBNull.Value)
                    {
                        // Convert.ToInt32 throws on a non-numeric value, and that reaches the
                        // client as a PelroRioServiceException rather than false.
                        if (Convert.ToInt32(dt.Rows[0].ItemArray[0]) > 0)
                        {
                            // Any value converting to a positive integer counts as published. For
                            // example, 3 gives true, and so does 1.5, because Convert.ToInt32
                            // rounds it to 2.
                            bIndicativepublished = true;
                        }
                        else
                        {
                            // Zero, negative counts, and fractions that Convert.ToInt32 rounds to
                            // zero all give false. For example, 0.4 gives 0, and 0.5 also gives 0
                            // because halves round to the even number.
                            bIndicativepublished = false;
                        }
                    }
                    else
                    {
                        bIndicativepublished = false;
                    }
                }
                else
                {
                    bIndicativepublished = false;
                }
                return bIndicativepublished;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Reduces the data layer's table to a single string.
        /// </summary>
        public string DB_Get_PublishAtDateTime(string EntityId)
        {
            try
            {
                string PublishedAt;
                DataTable dt = null;
                // If the data layer returns null, the next line throws, and the caller gets a
                // PelroRioServiceException.
                dt = ODB.DB_Get_PublishAtDateTime(EntityId);
                // As in DB_CheckIfIndicativeYieldPublishedToday, only the first cell of the first
                // row matters.
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0].ItemArray[0] != System.DBNull.Value)
                    {
                        // ToString uses the service thread's current culture. If the cell holds a
                        // DateTime, the text format therefore depends on the server's culture
                        // settings, not on the client.
                        PublishedAt = dt.Rows[0].ItemArray[0].ToString();
                    }
                    else
                    {
                        // A NULL cell and an empty table both return "", so the caller cannot tell
                        // them apart from the result.
                        PublishedAt = "";
                    }
                }
                else
                {
                    PublishedAt = "";
                }
                return PublishedAt;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Keyed by currency pair and product ID and mapped onto StrikeDetails.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.StrikeDetails[] DB_Get_ShiftLevelForStrikePoints(string currencyPair, string ProductId)
        {
            try
            {
                return ODB.DB_Get_ShiftLevelForStrikePoints(currencyPair, ProductId).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.StrikeDetails>().ToArray();
            }
            catch (Exception ex)

            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the data layer's bool for the existence check unchanged.
        /// </summary>
        public bool IsPublishRecommenedTableExists()
        {
            try
            {
                return ODB.IsPublishRecommenedTableExists();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Splits the DataSet by position. Table 0 becomes SDetailsXML, table 1 RDetailsXML, table
        /// 2 Pairs and table 3 Triggers. At least four tables are required, and any further tables
        /// are ignored.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetailsForPairs DB_Get_TodayPublishedDetailsForSelectedPair(string EntityId, string sTenor, string sCCyPair_S, string sCCyPair_R, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals)
        {
            try
            {
                DataSet dsPublishDetails = null;
                PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetailsForPairs oQPDFP = new PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetailsForPairs();
                // A null DataSet, or one with fewer than four tables, makes the Tables access
                // below throw. A Tables index past the last table raises IndexOutOfRangeException,
                // which the catch wraps.
                dsPublishDetails = ODB.DB_Get_TodayPublishedDetailsForSelectedPair(EntityId, sTenor, sCCyPair_S, sCCyPair_R, sProductId, CustomerYieldRoundingMethod, CustomerYieldRoundingDecimals);
                StringWriter strWtr = null;
                strWtr = new StringWriter();
                // WriteXml with only a writer writes the rows without a schema, and it throws when
                // the table has no TableName. Element names come from the DataSet and table names,
                // so renaming them in the data layer changes the XML the client must parse.
                dsPublishDetails.Tables[0].WriteXml(strWtr);
                oQPDFP.SDetailsXML = strWtr.ToString();
                // A fresh writer is required; writing table 1 into the first writer would append
                // its XML after table 0's.
                strWtr = null;
                strWtr = new StringWriter();
                dsPublishDetails.Tables[1].WriteXml(strWtr);
                oQPDFP.RDetailsXML = strWtr.ToString();
                // Pairs and Triggers both map onto PublishCommonData, so that contract must cover
                // the columns of both tables.
                oQPDFP.Pairs = dsPublishDetails.Tables[2].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                oQPDFP.Triggers = dsPublishDetails.Tables[3].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                return oQPDFP;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Differs from the operation above only in the data-layer method it calls. The four-table
        /// layout and the mapping must stay identical, so change both together.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetailsForPairs DB_Get_TodayPublishedDetailsForSelectedPair_WithDates(string EntityId, string sTenor, string sCCyPair_S, string sCCyPair_R, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals)
        {
            try
            {
                DataSet dsPublishDetails = null;
                PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetailsForPairs oQPDFP = new PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetailsForPairs();
                // Expects the same four-table DataSet as
                // DB_Get_TodayPublishedDetailsForSelectedPair, in the same order.
                dsPublishDetails = ODB.DB_Get_TodayPublishedDetailsForSelectedPair_WithDates(EntityId, sTenor, sCCyPair_S, sCCyPair_R, sProductId, CustomerYieldRoundingMethod, CustomerYieldRoundingDecimals);
                StringWriter strWtr = null;
                strWtr = new StringWriter();
                dsPublishDetails.Tables[0].WriteXml(strWtr);
                oQPDFP.SDetailsXML = strWtr.ToString();
                strWtr = null;
                strWtr = new StringWriter();
                dsPublishDetails.Tables[1].WriteXml(strWtr);
                oQPDFP.RDetailsXML = strWtr.ToString();
                oQPDFP.Pairs = dsPublishDetails.Tables[2].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                oQPDFP.Triggers = dsPublishDetails.Tables[3].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                return oQPDFP;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Expects six tables. Tables 0 and 1 become the S and R XML strings, then 2 Pairs, 3
        /// Spreads, 4 NotionalTiers and 5 Triggers. Triggers sits at index 5 here but at index 3 in
        /// the selected-pair operations.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetails DB_Get_TodayPublishedDetailsForLoginTier(string EntityId, string sTenor, string sLoginTier, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals, bool bEnableBookBasedPublish)
        {
            try
            {
                DataSet dsPublishDetails = null;
                PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetails oQPD = new PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetails();
                // The seven arguments, including the rounding settings and the book-based flag,
                // only reach the data layer. Nothing here rounds or filters.
                dsPublishDetails = ODB.DB_Get_TodayPublishedDetailsForLoginTier(EntityId, sTenor, sLoginTier, sProductId, CustomerYieldRoundingMethod, CustomerYieldRoundingDecimals, bEnableBookBasedPublish);
                StringWriter strWtr = null;
                strWtr = new StringWriter();
                // Same schema-less WriteXml and table-name requirement as in the selected-pair
                // operation.
                dsPublishDetails.Tables[0].WriteXml(strWtr);
                oQPD.SDetailsXML = strWtr.ToString();
                strWtr = null;
                // A fresh writer is needed so the R XML is not appended to the S XML.
                strWtr = new StringWriter();
                dsPublishDetails.Tables[1].WriteXml(strWtr);
                oQPD.RDetailsXML = strWtr.ToString();
                oQPD.Pairs = dsPublishDetails.Tables[2].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                oQPD.Spreads = dsPublishDetails.Tables[3].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                // Fewer than six tables makes this line or the next throw, and the whole result is
                // lost rather than partly returned.
                oQPD.NotionalTiers = dsPublishDetails.Tables[4].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                oQPD.Triggers = dsPublishDetails.Tables[5].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                return oQPD;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Differs from the operation above only in its data-layer method. The six-table order must
        /// stay the same.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetails DB_Get_TodayPublishedDetailsForLoginTier_WithDates(string EntityId, string sTenor, string sLoginTier, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals, bool bEnableBookBasedPublish)
        {
            try
            {
                DataSet dsPublishDetails = null;
                PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetails oQPD = new PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetails();
                // Any change to the order of tables in the data layer's result has to be mirrored
                // in the index mapping below.
                dsPublishDetails = ODB.DB_Get_TodayPublishedDetailsForLoginTier_WithDates(EntityId, sTenor, sLoginTier, sProductId, CustomerYieldRoundingMethod, CustomerYieldRoundingDecimals, bEnableBookBasedPublish);
                StringWriter strWtr = null;
                strWtr = new StringWriter();
                dsPublishDetails.Tables[0].WriteXml(strWtr);
                oQPD.SDetailsXML = strWtr.ToString();
                strWtr = null;
                strWtr = new StringWriter();
                dsPublishDetails.Tables[1].WriteXml(strWtr);
                oQPD.RDetailsXML = strWtr.ToString();
                oQPD.Pairs = dsPublishDetails.Tables[2].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                oQPD.Spreads = dsPublishDetails.Tables[3].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                oQPD.NotionalTiers = dsPublishDetails.Tables[4].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                oQPD.Triggers = dsPublishDetails.Tables[5].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                return oQPD;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Uses the same six-table layout as the login-tier operations, but takes a
        /// last-published-at string where they take a login tier.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetails DB_Get_LastPublishedDetails(string EntityId, string sTenor, string sLastPublishedAt, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals, bool bEnableBookBasedPublish)
        {
            try
            {
                DataSet dsPublishDetails = null;
                PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetails oQPD = new PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetails();
                // sLastPublishedAt is passed on as text. No date parsing happens here.
                dsPublishDetails = ODB.DB_Get_LastPublishedDetails(EntityId, sTenor, sLastPublishedAt, sProductId, CustomerYieldRoundingMethod, CustomerYieldRoundingDecimals, bEnableBookBasedPublish);
                StringWriter strWtr = null;
                strWtr = new StringWriter();
                // Schema-less XML of table 0, named as in the other publish operations.
                dsPublishDetails.Tables[0].WriteXml(strWtr);
                oQPD.SDetailsXML = strWtr.ToString();
                strWtr = null;
                // A separate writer keeps the R XML on its own.
                strWtr = new StringWriter();
                dsPublishDetails.Tables[1].WriteXml(strWtr);
                oQPD.RDetailsXML = strWtr.ToString();
                oQPD.Pairs = dsPublishDetails.Tables[2].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                oQPD.Spreads = dsPublishDetails.Tables[3].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                oQPD.NotionalTiers = dsPublishDetails.Tables[4].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                // Triggers again comes from index 5, matching the login-tier layout.
                oQPD.Triggers = dsPublishDetails.Tables[5].ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData>().ToArray();
                return oQPD;
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns a single table as schema-less XML text rather than typed contracts. Building any
        /// file from it is left to the caller.
        /// </summary>
        public string DB_Get_PublishDetailsForExportToExcel(string EntityId, string sCCyPair_S, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals)
        {
            try
            {
                DataTable dtData = ODB.DB_Get_PublishDetailsForExportToExcel(EntityId, sCCyPair_S, sProductId, CustomerYieldRoundingMethod, CustomerYieldRoundingDecimals);
                StringWriter strWtr = null;
                strWtr = new StringWriter();
                // Throws if the table has no TableName, and the error reaches the client as a
                // PelroRioServiceException.
                dtData.WriteXml(strWtr);
                return strWtr.ToString();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Returns a string result. ValidateHegdePairOnlineOffline, further down, returns a bool
        /// and uses FaultException, so the two checks report differently.
        /// </summary>
        public string ValidatePairOnlineOffline(string sDepoCcy, string sAltCcy, string sProductCode, string sEntity_Id, string sProduct_Id)
        {
            try
            {
                return ODB.ValidatePairOnlineOffline(sDepoCcy, sAltCcy, sProductCode, sEntity_Id, sProduct_Id);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Forwards seven strings by position and maps the rows onto SystemState.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.SystemState[] ValidateSystemState(string sCurrencyPair, string sAppMode, string Entity_Id, string sPricerMode, string sDepoCCY, string sAltCCY, string Product_ID)
        {
            try
            {
                return ODB.ValidateSystemState(sCurrencyPair, sAppMode, Entity_Id, sPricerMode, sDepoCCY, sAltCCY, Product_ID).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.SystemState>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Takes a single pair string and returns the data layer's bool unchanged.
        /// </summary>
        public bool CheckAssetOrder(string Pair)
        {
            try
            {
                return ODB.CheckAssetOrder(Pair);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Nine arguments are forwarded by position. blnUseTier is a bool, while the other
        /// flag-like settings are strings passed without parsing.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Publish_Details[] DB_Get_Publish_Details_For_SelectedPair(string strPair, string strTier, string strEntityId, bool blnUseTier, string strUseDCDPublishRatesSet, string strSpread, string strVolQuery_CheckDailyPublishing, string sAbsoluteSpreadPercBasedAmount, string strProductID)
        {
            try
            {
                return ODB.DB_Get_Publish_Details_For_SelectedPair(strPair, strTier, strEntityId, blnUseTier, strUseDCDPublishRatesSet, strSpread, strVolQuery_CheckDailyPublishing, sAbsoluteSpreadPercBasedAmount, strProductID).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Publish_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Parameterless and mapped onto Publish_Fav_Maturity.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Publish_Fav_Maturity[] DB_Publish_Fav_Maturity()
        {
            try
            {
                return ODB.DB_Publish_Fav_Maturity().ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Publish_Fav_Maturity>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Shares most arguments with DB_Get_Publish_Details_For_SelectedPair but takes a favourite
        /// code instead of spread settings. Any sorting is done by the data layer.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Sorted_Tenor[] DB_Get_Sorted_Publish_Tenor(string strPair, string strTier, string strEntityId, bool blnUseTier, string strUseDCDPublishRatesSet, string strFavoriteCode, string strVolQuery_CheckDailyPublishing, string strProductID)
        {
            try
            {
                return ODB.DB_Get_Sorted_Publish_Tenor(strPair, strTier, strEntityId, blnUseTier, strUseDCDPublishRatesSet, strFavoriteCode, strVolQuery_CheckDailyPublishing, strProductID).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Sorted_Tenor>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Parameterless and mapped onto PublishedAtLatest.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishedAtLatest[] DB_Get_Latest_PublishAt()
        {
            try
            {
                return ODB.DB_Get_Latest_PublishAt().ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishedAtLatest>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Parameterless and mapped onto Strike_Common.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Strike_Common[] DB_Get_StrikePoints_From_CommonData()
        {
            try
            {
                return ODB.DB_Get_StrikePoints_From_CommonData().ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Strike_Common>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Same result type as DB_Get_Entity_Pair_Settlement_Details, with I_Pair added as the
        /// fourth argument to the data layer.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Entity_Pair_Settlement_Details[] DB_Get_Entity_Pair_Settlement_Details_For_Selected_Pair(string I_EntityID, string I_ProductCode, string I_Mode, string I_Pair)
        {
            try
            {
                return ODB.DB_Get_Entity_Pair_Settlement_Details_For_Selected_Pair(I_EntityID, I_ProductCode, I_Mode, I_Pair).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Entity_Pair_Settlement_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Calls DB_Get_Holiday_Check_Details, which has a different name from this operation, with
        /// data mode, product ID and entity in that order.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.HolidaySettings[] Get_Holiday_Check_Details(string sDataMode, string sProductId, string I_EntityID)
        {
            try
            {
                return ODB.DB_Get_Holiday_Check_Details(sDataMode, sProductId, I_EntityID).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.HolidaySettings>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Eighteen arguments forwarded by position, sharing their order with DB_Get_SpecialSpread
        /// up to bCaptureSpreadsByProduct.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Vol_Spread[] DB_Get_VolSpread(string I_EntityID, string I_NotionalBand, string I_MaturityBand, string I_YieldBand, string I_DeltaBand, string I_CustomerGroup, string I_CustomerType, string I_CustomerName, string I_DealerName, string I_BookName, bool bCaptureSpreadsByProduct, string I_ProductCode, string I_DepoCcy, string I_AltCcy, string I_DealerGroup, string I_CustomerIdType, string I_CustomerRelPckCode, string I_CustomerStaffIndicator)
        {
            try
            {
                return ODB.DB_Get_VolSpread(I_EntityID, I_NotionalBand, I_MaturityBand, I_YieldBand, I_DeltaBand, I_CustomerGroup, I_CustomerType, I_CustomerName, I_DealerName, I_BookName, bCaptureSpreadsByProduct, I_ProductCode, I_DepoCcy, I_AltCcy, I_DealerGroup, I_CustomerIdType, I_CustomerRelPckCode, I_CustomerStaffIndicator).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Vol_Spread>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the data layer's string for the product code unchanged.
        /// </summary>
        public string DB_Get_Template_ID(string I_ProductCode)
        {
            try
            {
                return ODB.DB_Get_Template_ID(I_ProductCode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Looks up by book name only and returns a string.
        /// </summary>
        public string DB_Get_Location(string I_BookName)
        {
            try
            {
                return ODB.DB_Get_Location(I_BookName);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// iMaturityDays is the only integer input among these operations. It is forwarded as
        /// given, with no range check here.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.EdgeRatio_Upp_Low_Threshold_Amt[] DB_Get_EdgeRatio_Upp_Low_Threshold_Amt(string sCcyPair, int iMaturityDays)
        {
            try
            {
                return ODB.DB_Get_EdgeRatio_Upp_Low_Threshold_Amt(sCcyPair, iMaturityDays).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.EdgeRatio_Upp_Low_Threshold_Amt>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// The three staleness operations share StaleNess_Check. This one takes only the currency
        /// pair.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.StaleNess_Check[] Staleness_Check_For_FX_Spot(string sCurrencyPair)
        {
            try
            {
                return ODB.DB_Staleness_Check_For_FX_Spot(sCurrencyPair).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.StaleNess_Check>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// The soft and hard tenors are strings that the data layer interprets.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.StaleNess_Check[] Staleness_Check_For_YC_Rates(string sCurrency, string sSoftTenor, string sHardTenor)
        {
            try
            {
                return ODB.DB_Staleness_Check_For_YC_Rates(sCurrency, sSoftTenor, sHardTenor).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.StaleNess_Check>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Same as Staleness_Check_For_YC_Rates, plus a schedule-time string passed through without
        /// parsing.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.StaleNess_Check[] Staleness_Check_For_YC_Rates_For_Bootstrap(string sCurrency, string sSoftTenor, string sHardTenor, string BootstrapBasedUSDIRCalculationScheduleTime)
        {
            try
            {
                return ODB.DB_Staleness_Check_For_YC_Rates_For_Bootstrap(sCurrency, sSoftTenor, sHardTenor, BootstrapBasedUSDIRCalculationScheduleTime).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.StaleNess_Check>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Single-pair-string double lookup, like DB_Get_Pair_SpotFactor.
        /// </summary>
        public double DB_Get_Pair_SpotSpread(string I_ActualPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Pair_SpotSpread(I_ActualPair, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// The date and the currency list are both plain strings. Their format is whatever the data
        /// layer accepts.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Holiday_Info[] CheckHoliday(string I_Date, string I_Currencies)
        {
            try
            {
                return ODB.DB_CheckHoliday(I_Date, I_Currencies).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Holiday_Info>().ToArray();
            }

            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Pips arrives as a string and is forwarded unparsed, together with pair, entity and
        /// product.
        /// </summary>
        public string Web_Check_Strike_Price_Tolerance_V2(string Pair, string Pips, string EntityID, string ProductID)
        {
            try
            {
                return ODB.Web_Check_Strike_Price_Tolerance_V2(Pair, Pips, EntityID, ProductID);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Reads five members of the request object. A null request throws a
        /// NullReferenceException, and the catch wraps it.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PriceProviderList_Response[] DB_GetPriceProviderList(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PriceProviderList_Request reqPP)
        {

            try
            {
                // Only the listed request members reach the data layer; any other members of the
                // request are ignored.
                DataTable dtPriceProvider = ODB.DB_GetPriceProviderList(reqPP.EnableEntityProductPriceProviderMap, reqPP.EntityId, reqPP.InternalProductClass, reqPP.DisplayPriceProvidersMappedToSubProducts, reqPP.ExoticLongName);
                // NewRow gives a row with this table's columns. Only column 0 is set below, so the
                // other columns keep their defaults, usually DBNull.
                DataRow BestPriceRow = dtPriceProvider.NewRow();
                // Column 0 must accept a string. If that column or another non-nullable column
                // without a default rejects the row, the assignment or the insert throws, and the
                // caller gets a fault instead of a list.
                BestPriceRow[0] = "Best Price";
                // Inserting at index 0 puts "Best Price" first. The response therefore has at
                // least one element, even when the data layer returns no providers.
                dtPriceProvider.Rows.InsertAt(BestPriceRow, 0);
                // The added row is mapped like the others, so its unset members come from the
                // DBNull handling of ToList.
                return dtPriceProvider.ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PriceProviderList_Response>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }



        /// <summary>
        /// Forwards the RFQ ID and mode and maps the rows onto DI_RFQDetails.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DI_RFQDetails[] DB_GET_DIRFQDETAILS(string RFQID, string Mode)
        {
            try
            {
                return ODB.DB_GET_DIRFQDETAILS(RFQID, Mode).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DI_RFQDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Single pair-string form of DB_Get_Pair_Decimal_Rate.
        /// </summary>
        public double DB_Get_Actual_Pair_Decimal_Rate(string I_ActualPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Actual_Pair_Decimal_Rate(I_ActualPair, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Single pair-string form of DB_Get_Pair_Pointshift.
        /// </summary>
        public double DB_Get_Actual_Pair_Pointshift(string I_ActualPair, string I_ProductCode, string I_Mode)
        {
            try
            {
                return ODB.DB_Get_Actual_Pair_Pointshift(I_ActualPair, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns one response object, built by the data layer, rather than an array.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ProductInfo_Response GetProductInfoDetails(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ProductInfo_Request reqProdInfo)
        {
            try
            {
                return ODB.DB_Get_ProductInfo(reqProdInfo);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Passes the request object through and returns the data layer's response unchanged.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.AddWorkingDays_Response AddWorkingDays_ValueDate(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.AddWorkingDays_Request oReq)
        {
            try
            {
                return ODB.AddWorkingDays_ValueDate(oReq);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// From here to the end of the class, failures are raised as FaultException carrying only
        /// the base exception's message.
        /// </summary>
        public PelroRio.DataContracts.DCI_Rollover_DataContract.Response_DCI_GetRolloverInfo[] GetRolloverInfo(PelroRio.DataContracts.DCI_Rollover_DataContract.Request_DCI_GetRolloverInfo Req)
        {
            try
            {
                return ODB.DB_GetRolloverInfo(Req).ToList<PelroRio.DataContracts.DCI_Rollover_DataContract.Response_DCI_GetRolloverInfo>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Reads DealNumber from the request. A null request becomes a fault whose reason is the
        /// NullReferenceException message.
        /// </summary>
        public PelroRio.DataContracts.DCI_Rollover_DataContract.Response_DCI_FindDealRootDetails[] GET_DB_FindDealRootDetails(PelroRio.DataContracts.DCI_Rollover_DataContract.Request_DCI_FindDealRootDetails Req)
        {
            try
            {
                return ODB.DB_FindDealRootDetails(Req.DealNumber).ToList<PelroRio.DataContracts.DCI_Rollover_DataContract.Response_DCI_FindDealRootDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the data layer's single response object unchanged.
        /// </summary>
        public PelroRio.DataContracts.DCI_Rollover_DataContract.Response_DCI_Verify_RolloverDeal Verify_RolloverDeal(PelroRio.DataContracts.DCI_Rollover_DataContract.Request_DCI_Verify_RolloverDeal Req)
        {
            try
            {
                return ODB.DB_Verify_RolloverDeal(Req);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes the request object through and maps the rows onto BarrierTypes_Response.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.BarrierTypes_Response[] GetBarrierTypesList(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.BarrierTypes_Request oReq)
        {
            try
            {
                return ODB.DB_GetBarrierTypesList(oReq).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.BarrierTypes_Response>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns a raw DataTable instead of contract types, so the client depends on the data
        /// layer's column names. WCF can serialise it only if it has a TableName.
        /// </summary>
        public DataTable Get_RFQDetailsFromFXORFQ(string DCDRFQID)
        {
            try
            {
                return ODB.DB_Get_RFQDetailsFromFXORFQ(DCDRFQID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The parameter is the request contract despite its name, and it is forwarded unchanged.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ProductTypes_Response[] GetProductTypes(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ProductTypes_Request ProductTypes_Response)
        {
            try
            {
                return ODB.DB_GetProductTypes(ProductTypes_Response).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ProductTypes_Response>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the data layer's single response object for the request.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ShowContainerID_Response GetContainerIDData(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ShowContainerID_Request oRequest)
        {
            try
            {
                return ODB.DB_GetContainerIDData(oRequest);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Maps the rows onto TradableValueDaysList_Response.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.TradableValueDaysList_Response[] GetTradableValueDaysList(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.TradableValueDaysList_Request oReq)
        {
            try
            {
                return ODB.DB_GetTradableValueDaysList(oReq).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.TradableValueDaysList_Response>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes the request object through and maps the rows onto AssetPairDetails_Response.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.AssetPairDetails_Response[] Get_AssetPairDetails(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.AssetPairDetails_Request oReq)
        {
            try
            {
                return ODB.DB_Get_AssetPairDetails(oReq).ToList<PelroRio.DataContracts.PelroRio_GetAll_Market_Data.AssetPairDetails_Response>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the data layer's bool for the two currencies unchanged.
        /// </summary>
        public bool ValidateHegdePairOnlineOffline(string DepoCcy, string AltCcy)
        {
            try
            {
                return ODB.DB_ValidateHegdePairOnlineOffline(DepoCcy, AltCcy);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns one response object. Any staleness verdict is computed in the data layer.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Staleness_BoardRate_Response Staleness_Check_For_BoardRate(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Staleness_BoardRate_Request oReq)
        {
            try
            {
                return ODB.DB_Staleness_Check_For_BoardRate(oReq);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
    }


}
