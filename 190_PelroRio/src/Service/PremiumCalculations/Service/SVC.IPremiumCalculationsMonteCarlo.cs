using System;
using System.ServiceModel;
using PelroRio.DataContract.PremiumCalculations;

namespace PelroRio.Service.PremiumCalculations.Service
{
    /// <summary>
    /// Operations have no explicit Action, so their names form the default SOAP actions; renaming a
    /// method changes the action clients must send.
    /// </summary>
    [ServiceContract]
    public interface IPremiumCalculationsMonteCarlo
    {

        /// <summary>
        /// Every input arrives as a string and the result goes back as a string, so numeric and
        /// list values are parsed on the service side, not checked by WCF.
        /// </summary>
        [OperationContract]
        String PelroRio_DoubleHestonFrontAndBackSolverForGMCWrapper(String Seeded, String CalibrateY_N, String AP_User, String ConnectionTest, String InitialSpot, String StartDay, String Rate, String DividendYield, String Volatility, String TotalTenor, String NumberOfUnderlyings, String Correlation, String Simulations, String InitExpression, String PathExpression, String PayoffExpression, String CurrencyStr, String GreekListcsv, String AssetList, String Method, String solveFor, String targetPremium, String varName, String solveForRoot, String iterations, String assetClass);

#if MISSING_IN_CODE
        /// <summary>
        /// This takes the same 26 parameters in the same order as the Double Heston wrapper, so a
        /// client can switch models by changing only the operation it calls.
        /// </summary>
        [OperationContract]
        String PelroRio_SLVPricingFrontandBacksolveForGMCWrapper(String Seeded, String CalibrateY_N, String AP_User, String ConnectionTest, String InitialSpot, String StartDay, String Rate, String DividendYield, String Volatility, String TotalTenor, String NumberOfUnderlyings, String Correlation, String Simulations, String InitExpression, String PathExpression, String PayoffExpression, String CurrencyStr, String GreekListcsv, String AssetList, String Method, String solveFor, String targetPremium, String varName, String solveForRoot, String iterations, String assetClass);
#endif

        [OperationContract]
        String portfolioRebalancingWrapper(String method, string initialValues, string threshold,string clientRiskRating, string indices, string targetAllocation);

        [OperationContract]
        String bondIRRPriceCalc(BondsIRR BondsIRR, Double increment, string solveFor, string frontOrBack);

        [OperationContract]
        String performanceWrapper(String securities, String customerID, String facilityCode, String solveFor, String benchmark, String riskFreeRate, String date1, String date2, String weights);

        [OperationContract]
        String rollingAnalysisWrapper(String securities, String customerID, String facilityCode, String solveFor, String benchmark, String riskFreeRate, String period, String date1, String date2, String weights);

        /// <summary>
        /// This returns a jagged array rather than a string, so the matrix is serialized by the
        /// data contract serializer.
        /// </summary>
        [OperationContract]
        Double[][] correlationWrapper(String securities, String customerID, String facilityCode, String solveFor, String benchmark, String riskFreeRate, String date1, String date2, String weights);

        [OperationContract]
        String drawdownWrapper(String securities, String customerID, String facilityCode, String solveFor, String benchmark, String riskFreeRate, String date1, String date2, String weights);

        [OperationContract]
        String SecuritiesAssetsInfoWrapper(String customerID, String facilityCode, String solveFor);

        [OperationContract]
        String contributionWrapper(String securities, String customerID, String facilityCode, String solveFor, String benchmark, String riskFreeRate, String date1, String date2, String weights);

#if MISSING_IN_CODE
        /// <summary>
        /// Both parameters are Wrapped in one JSON body, so a client must name each one by its
        /// parameter name; renaming PMCI or structuredProductInputs breaks existing callers.
        /// </summary>
        [OperationContract]
        [System.ServiceModel.Web.WebInvoke(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, RequestFormat = System.ServiceModel.Web.WebMessageFormat.Json, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json)]
        PricingModelsResponse FXPremiumCalculationMethodWrapper(PricingModelCompareInputs PMCI, StructuredProductsInputs structuredProductInputs);
#endif
    }
}
