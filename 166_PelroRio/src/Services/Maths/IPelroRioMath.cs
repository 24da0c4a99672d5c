/*
 * Declares the WCF contract for a set of pricing, yield and calibration operations. Most
 * operations take one request data contract and return a matching response contract. Three
 * operations instead take every input as a separate string parameter and return a single string.
 * The interface holds no state and sets no call order, so each operation stands alone as far as
 * this contract shows.
 */
using System.ServiceModel;
using PelroRio.DataContracts.Maths;
using System.Data.SqlClient;
using PelroRio.Services.VolQuery;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// WCF exposes only members that carry OperationContract, so a method added here without that
    /// attribute would be invisible to clients.
    /// </summary>
    [ServiceContract]
    public interface IPelroRioMath
    {
        /// <summary>
        /// By default WCF names each operation after its method, so renaming a method changes the
        /// operation name that clients call and breaks proxies built against the old name.
        /// </summary>
        [OperationContract]
        CalPremiumAndEnhancedYieldResponse CalPremiumAndEnhancedYield(CalPremiumAndEnhancedYieldRequest _iVolqueryRequest);

        /// <summary>
        /// This is a separate operation from CalPremiumAndEnhancedYield, with its own request and
        /// response types.
        /// </summary>
        [OperationContract]
        CalPremiumAndEnhancedYield_Truncate_Response CalPremiumAndEnhancedYield_tr(CalPremiumAndEnhancedYield_Truncate_Request _igetCalPremiumYield_Truncate_Request);

        [OperationContract]
        BoardRate_InterpolationResponse BoardRateInterpolation(BoardRate_InterpolationRequest _iBoardRate_InterpolationRequest);

        [OperationContract]
        IR_Compounding_YearBasis_Response IR_Compounding_YearBasis(IR_Compounding_YearBasisRequest _iIR_Compounding_YearBasisRequest);

        [OperationContract]
        IR_Compounding_365Basis_Response IR_Compounding_365Basis(IR_Compounding_365BasisRequest _iIR_Compounding_365BasisRequest);

        [OperationContract]
        Backsolve_Strike_Using_Iterations_Response Backsolve_Strike_Using_Iterations(Backsolve_Strike_Using_Iterations_Request _iBacksolve_Strike_Using_Iterations_Request);

        [OperationContract]
        DeltaCalc_Response DeltaCalc(DeltaCalc_Request _iDeltaCalcRequest);

        /// <summary>
        /// It uses the same request and response types as DeltaCalc but stays a distinct operation
        /// because its method name differs. WCF rejects two operations with the same name in one
        /// contract, so these two cannot become plain overloads.
        /// </summary>
        [OperationContract]
        DeltaCalc_Response DeltaCalculation(DeltaCalc_Request _igetDeltaCalcRequest);

        [OperationContract]
        CalEnhancedYield_Response CalEnhancedYield(CalEnhancedYield_Request _iCalEnhancedYieldRequest);

        [OperationContract]
        perform_Interpolation_Response perform_Interpolation(perform_Interpolation_Request _iperform_Interpolation_Request);

        /// <summary>
        /// Its request and response types are separate from those of CalEnhancedYieldAndTotalYield,
        /// declared next, so changing one contract does not alter the other.
        /// </summary>
        [OperationContract]
        CalEnhancedYieldAndTotalYield_V2_Response CalEnhancedYieldAndTotalYield_V2(CalEnhancedYieldAndTotalYield_V2_Request objCalEnhancedYieldAndTotalYield_V2_Request);

        [OperationContract]
        CalEnhancedYieldAndTotalYieldResponse CalEnhancedYieldAndTotalYield(CalEnhancedYieldAndTotalYieldRequest objCalEnhancedYieldAndTotalYieldRequest);

        /// <summary>
        /// Every input travels as a string and the result comes back as one string, so callers must
        /// format numbers, flags and day counts as text. Callers compiled against this signature
        /// depend on the exact parameter order.
        /// </summary>
        [OperationContract]
        string BacksolveForStrikeUsingIterations(string Spot, string CPFlag, string IR1, string IR2, string Volatility, string SettlementDays, string MaturityDays, string ForwardDay,
            string BoardRate, string RM_Margin, string MM_Spread, string Prem_Spread, string CustomerYield, string PremSpreadBasedOn, string OptionPremBasedOn, string volType_Bid_Mid_Ask, string CcyPair, string TSDFlag, string ExpiryDays, string Ccy_Basis1, string Ccy_Basis2,
           string VIM, string IRIM, string AP_User, string To_Do_Spot, string EntityID, string Notional, string USD_Notional, string AdjustedSpread, string VolqueryMethodType);

        /// <summary>
        /// The defaults on the last four parameters apply only to callers compiled directly against
        /// this interface. Client proxies generated from service metadata do not carry C# default
        /// values.
        /// </summary>
        [OperationContract]
        string Wrapper_BSBarrierCalculation(string fixingDay, string bankBuySell, string Barrier, string KIBarrier, string KOBbarrier, string UpperBarier, string LowerBarrier, string BarrierSytle, string CurrencyPair, string Call_PutFlag, string Input_Strike, string InputSpot, string InputInvestmentCurrency, string InputNotional, string InputOptionType, string InputPremiumCurrency, string Input_PricingModel, string EntityID, string totalCount, double InputBF25 = 0, double InputRR25 = 0, double InputVol = 0, string MarketValue = "YES");

        [OperationContract]
        BarrierResponse PelroRio_BarrierPricing(BarrierRequest objBarrierRequest);

        [OperationContract]
        HestonPricingResponse PelroRio_HestonPricingForGMC(HestonPricingRequest objHestonRequest);

        [OperationContract]
        BackSolveHestonPricingResponse PelroRio_BackSolveUsingHeston(BackSolveHestonPricingRequest objHestonBackSolveRequest);

        [OperationContract]
        HestonDECalibritionResponse PelroRio_HestonDECalibration(HestonDECalibritionRequest objHestonDERequest);

        [OperationContract]
        HestonCuiCalibritionResponse PelroRio_HestonCuiCalibration(HestonCuiCalibritionRequest objHestonCuiRequest);

        [OperationContract]
        FXFPResponse PelroRio_FXFPPricing(FXFPRequest objFXFPRequest);

        [OperationContract]
        FXFPBackSolveResponse PelroRio_FXFPBackSolvePricing(FXFPBackSolveRequest objFXFPBackSolveRequest);

        /// <summary>
        /// This shares its request and response types with the barrier operation below, and the two
        /// differ here only in operation name.
        /// </summary>
        [OperationContract]
        FXAccumBackSolveResponse PelroRio_FXAccumBackSolvePricingForStrike(FXAccumBackSolveRequest objAccumBackSolveRequest);

        [OperationContract]
        FXAccumBackSolveResponse PelroRio_FXAccumBackSolvePricingForBarrier(FXAccumBackSolveRequest objAccumBackSolveRequest);

        [OperationContract]
        FXCollarResponse PelroRio_FXCollarPricing(FXCollarRequest objFXCollarRequest);

        [OperationContract]
        FXCollarBackSolveResponse PelroRio_FXCollarBackSolve(FXCollarBackSolveRequest objFXCollarRequest);

        [OperationContract]
        FXAccumPriceResponse PelroRio_AccumPricing(FXAccumPriceRequest objRequest);

        [OperationContract]
        DoubleHestonCalibrationResponse PelroRio_DoubleHestonCalibration(DoubleHestonCalibrationRequest ObjDoubleHestonCalibrationRequest);

        [OperationContract]
        DoubleHestonPricingResponse PelroRio_DoubleHestonPricingForGMC(DoubleHestonPricingRequest objHestonRequest);

        /// <summary>
        /// Like the other string wrappers, this takes all inputs as text and returns one string.
        /// The blank line inside the parameter list has no effect on the signature.
        /// </summary>
        [OperationContract]
        string PelroRio_DoubleHestonPricingForGMCWrapper(string Seeded, string CalibrateY_N, string AP_User, string ConnectionTest, string InitialSpot, string StartDay, string Rate,
            string DividendYield, string Volatility, string TotalTenor, string NumberOfUnderlyings, string Correlation, string

            Simulations, string InitExpression, string PathExpression, string PayoffExpression, string CurrencyStr, string GreekListcsv,
            string AssetList, string Method);

    }
}
