/*
 * Prices FX option products by checking ProductType, then PricingModel and Method, and calling
 * PremiumCalculations.FXPremiumCalculationMethod once or twice with the request's fields. The
 * semicolon-separated text it returns is split, and fixed positions are copied into a
 * PricingModelsResponse as price, delta and vega. Before any branch runs, the method builds one
 * declaration string from the structured-product inputs and passes it unchanged to every pricing
 * call. StringLiteral quotes each text value for that string, and NumericLiteral checks each
 * number, throwing FormatException before pricing if a value is not finite. TEKO and TARFSELL
 * first read template metadata so the path/payoff text and what-if suffix are filled in before
 * their call. STRADDLE, STRANGLE and RSKREV price two legs and add or subtract the results.
 */
using PelroRio.DataContract.Common;
using PelroRio.DataContract.PremiumCalculations;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PelroRio.Service.Common.Service;
using PelroRio.Service.Common.Service.Validation;
using PelroRio.Service.PremiumCalculations.Service;

namespace PelroRio.Service.PremiumCalculations
{
    /// <summary>
    /// Holds no fields; each call to the wrapper creates its own database and calculation helpers,
    /// so separate requests share no state through an instance of this class.
    /// </summary>
    public class PremiumCalculationsMonteCarlo : IPremiumCalculationsMonteCarlo
    {
        /// <summary>
        /// Returns a PricingModelsResponse whose price, delta and vega are left unset when no
        /// branch matches the product type or model. Conversion and indexing errors are not caught
        /// here and reach the caller as exceptions.
        /// </summary>
        public PricingModelsResponse FXPremiumCalculationMethodWrapper(PricingModelCompareInputs PMCI, StructuredProductsInputs structuredProductInputs)
        {
            // Both helpers are created fresh on every call. Each database read and pricing call
            // below goes through these two instances.
            var databaseFunctions = new DatabaseFunctions();
            var premiumCalculations = new PremiumCalculations();
            // The response starts empty. Each branch fills only the fields it can, and any branch
            // that does not match a pricing model returns it as it stands.
            PricingModelsResponse PMR = new PricingModelsResponse();

            // PathPayoffDetails and what_if_suffix start empty and are passed to every pricing
            // call. The TEKO and TARFSELL branches set them from template metadata before their
            // call; the BLACKSCHOLES/VANNAVOLGA, barrier and two-leg branches pass them empty.
            var PathPayoffDetails = "";
            var what_if_suffix = "";
            // CcyPair is read as two codes joined by a hyphen, e.g. "EUR-USD" gives ccyPair[0] =
            // "EUR" and ccyPair[1] = "USD". A value with no hyphen splits to a single element, and
            // ccyPair[1] below then throws IndexOutOfRangeException. Any elements past the second
            // are ignored.
            var ccyPair = PMCI.CcyPair.Split('-');

            // Builds one text of C#-style declarations, each ending in a semicolon, such as string
            // LeftCcy = "EUR"; double Pivot = 1.1;. This text is handed unchanged to every
            // FXPremiumCalculationMethod call. Text inputs pass through StringLiteral so embedded
            // quotes or backslashes cannot end a literal early. Numeric inputs pass through
            // NumericLiteral, which throws before any database or pricing call if a value is not a
            // finite number. The other declarations are fixed starting values that do not depend
            // on the request.
            var parameterList = @"string NotionalCcy = " + StringLiteral(PMCI.InvestmentCurrency) + @"; " +
                "string LeftCcy = " + StringLiteral(ccyPair[0]) + "; " +
                "string rightccy = " + StringLiteral(ccyPair[1]) + "; " +
                "string PremiumCcy = " + StringLiteral(PMCI.premiumccy) + "; " +
                "double NotionalPerFixing = " + NumericLiteral(PMCI.notionalAmount) + "; " +
                "int Fixing_Freq = " + NumericLiteral(structuredProductInputs.fixingFreq) + "; " +
                "double LowerStrike = " + NumericLiteral(structuredProductInputs.lowerStrike) + "; " +
                "double Pivot = " + NumericLiteral(structuredProductInputs.pivot) + "; " +
                "double UpperStrike = " + NumericLiteral(structuredProductInputs.upperStrike) + "; " +
                "int leverage = " + NumericLiteral(structuredProductInputs.leverage) + "; " +
                "string CapType = " + StringLiteral(structuredProductInputs.capType) + "; " +
                "string TargetAdjustmentType = " + StringLiteral(structuredProductInputs.TargetAdjustmentType) + "; " +
                "double ITMEvent = " + NumericLiteral(structuredProductInputs.ITM) + "; " + 
                "double Capvalue = " + NumericLiteral(structuredProductInputs.capValue) + "; " + //Capvalue
                "double intRate = 0.02; " +
                "double dayBasis = 360.00; " + //dayBasis 
                "int Current_Leg_Quantity = 0; " +  //Current_Leg_Quantity 
                "bool CapFlag = false;  " + //CapFlag
                "int fixingCycle = 0; " +  //int fixingCycle = 0
                "double NumofFixings = 0;  " +
                "int koDay = 0;  " + //koDay 
                "double payoff = 0.00;  " +  //payoff
                "double Current_PnL = 0.00;  " + //Current_PnL 
                "double FixingGain_RCY = 0.00;  " + //FixingGain_RCY
                "double AdjustedNotionalPerFixing = 0.00;  " + //AdjustedNotionalPerFixing 
                "double AccStrikePts = 0.00;  " + //AccStrikePts
                "int AccGainCount = 0;  " + //AccGainCount 
                "int Leg_Quantity = 0;  " + //Leg_Quantity
                "double Strike = 0;  " + //Strike = 0
                "string CappedLossYN = " + StringLiteral(structuredProductInputs.cappedLossYN) + "; " +
                "bool CappedLossFlag = false;  " + //CappedLossFlag 
                "string KIStyle = " + StringLiteral(structuredProductInputs.KIStyle) + "; " +
                "double Total_Loss = 0;  " + //Total_Loss = 0 
                "double KIRate = 90;  " +
                "bool WhatIf_KIFlag = false;  " + //WhatIf_KIFlag 
                "double CappedLoss = " + NumericLiteral(structuredProductInputs.capLoss) + "; " +
                "int TotalTenor = " + NumericLiteral(structuredProductInputs.totalTenor) + "; " +
                "bool WhatIf_CappedGainFlag = false; " + //WhatIf_CappedGainFlag
                "int WhatIf_FixingCycle = 0;";

            var atm = Convert.ToString(Convert.ToDouble(PMCI.Strike) / Convert.ToDouble(PMCI.Spot) * 100);

            //GET VOL Surface Data and then GENERATE TERM RATES FOR MODEL
            var volResponse = premiumCalculations.GetVol(PMCI.DepositDays, PMCI.entityID, PMCI.CcyPair, PMCI.User);

            double actualDaysinYear = 360.0;
            var maturities = new List<double>();
            var dataTable = new DataTable();
            dataTable = databaseFunctions.VolData(PMCI.CcyPair);
            var i = 0;
            var j = 0;
            var x = new double[dataTable.Rows.Count];
            for (; j < dataTable.Rows.Count; j++)
            {
                maturities.Add(Convert.ToDouble(dataTable.Rows[j]["Maturity"]));
                x[i] = maturities[i] / actualDaysinYear;
                i++;
            }
            double[,] y = new double[maturities.Count, 5];
            i = 0; j = 0;
            while (i < maturities.Count)
            {
                if (maturities[i] == Convert.ToDouble(dataTable.Rows[j]["Maturity"]))
                {
                    y[i, 0] = Convert.ToDouble(dataTable.Rows[j]["s10DC"]) + Convert.ToDouble(dataTable.Rows[j]["ATM"]);
                    y[i, 1] = Convert.ToDouble(dataTable.Rows[j]["s25DC"]) + Convert.ToDouble(dataTable.Rows[j]["ATM"]);
                    y[i, 2] = Convert.ToDouble(dataTable.Rows[j]["ATM"]);
                    y[i, 3] = Convert.ToDouble(dataTable.Rows[j]["s25DP"]) + Convert.ToDouble(dataTable.Rows[j]["ATM"]);
                    y[i, 4] = Convert.ToDouble(dataTable.Rows[j]["s10DP"]) + Convert.ToDouble(dataTable.Rows[j]["ATM"]);
                    i++; j++;
                }
                else
                {
                    j++;
                }
            }


            // Product types are matched with exact, case-sensitive string equality along this
            // else-if chain. The first match decides the branch, and every branch returns, so one
            // request runs at most one product path.
            if (PMCI.ProductType == "FXOPTION")
            {
                // Black-Scholes and Vanna-Volga share one path: a single call with the inputs as
                // supplied, after which fixed positions of the result are read.
                if (PMCI.PricingModel == "BLACKSCHOLES" || PMCI.PricingModel == "VANNAVOLGA")
                {
                    // Every request field goes in by position, along with parameterList and the
                    // two empty path/payoff strings. Many parameters are strings, so two swapped
                    // arguments would still compile; the order must match
                    // FXPremiumCalculationMethod's declaration exactly.
                    var FXOptionResult = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, PMCI.Strike, PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                        PMCI.CcyPair, PMCI.bankBuySell, PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier,
                        PMCI.UpperBArrier, PMCI.LowerBarrier, PMCI.notionalAmount, PMCI.optionType, PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel,
                        PMCI.ConnectionTest, PMCI.StartValues,  PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                        PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                        what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue);
                    // The result is one semicolon-separated string. Field 1 is read as price and
                    // fields 27 and 29 as delta and vega, so it needs at least 30 fields, or the
                    // indexing below throws IndexOutOfRangeException.
                    var resultArray = FXOptionResult.Split(';');
                    // Price is copied as the returned text without parsing, and it is not
                    // sign-adjusted here; only the two Greeks below depend on the side.
                    PMR.price = resultArray[1];

                    ////Invert Greeks if we are selling the Option
                if ((PMCI.CallPutFlag == "PUT" && PMCI.bankBuySell == "SELL") || (PMCI.CallPutFlag == "CALL" && PMCI.bankBuySell == "SELL"))
                    {
                        PMR.delta = Convert.ToString(-1 * Convert.ToDouble(resultArray[27]));
                        PMR.vega = Convert.ToString(-1 * Convert.ToDouble(resultArray[29]));
                    }
                    else
                    {
                        // Any other combination, such as BUY or a flag other than CALL or PUT,
                        // copies the two Greek fields through unchanged as text.
                        PMR.delta = resultArray[27];
                        PMR.vega = resultArray[29];
                    }
                    //End Greek Inversion
                    PMR.pricingModel = PMCI.PricingModel;
                    // pricingModel, method and productType echo the request. Every branch that
                    // reaches a pricing result sets these same three fields before returning.
                    PMR.method = PMCI.Method;
                    PMR.productType = PMCI.ProductType;
                    return PMR;
                }
                else if (PMCI.PricingModel == "HMC" && PMCI.Method == "DE")
                {
                    var resultJson = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, PMCI.Strike, PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                        PMCI.CcyPair, PMCI.bankBuySell, PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                        PMCI.LowerBarrier, PMCI.notionalAmount, PMCI.optionType, PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                        PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                        PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                        what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25,
                        PMCI.MarketValue);

                    var resultArray = resultJson.Split(';');
                    DataTable modeldata = databaseFunctions.getColumnsFromTemplateMaster(PMCI.templateID);
                    var what_if_prefix_list = "";
                    for (i = 0; i < modeldata.Rows.Count; i++)
                    {
                        what_if_prefix_list = Convert.ToString(modeldata.Rows[i]["what_if_prefix"]);
                    }


                    var param = (what_if_prefix_list.Split(';'));

                    var list = "";
                    for (int Index = 0; Index < param.Length; Index++)
                    {
                        list = list + "," + param[Index];
                    }
                    DataTable paramList = databaseFunctions.getPathPayoffFromMetaData(param, Convert.ToInt32(PMCI.templateID));
                    PathPayoffDetails = Convert.ToString(paramList.Select("Field_Name = '" + param[7] + "'"));
                    what_if_suffix = Convert.ToString(paramList.Select("Field_Name = '" + param[8] + "'"));
                    PMR.delta = resultArray[27];
                    PMR.vega = resultArray[29];
                    PMR.pricingModel = PMCI.PricingModel;
                    PMR.method = PMCI.Method;
                    PMR.productType = PMCI.ProductType;
                    return PMR;
                }
                // Reached for FXOPTION when the model is neither Black-Scholes/Vanna-Volga nor HMC
                // with DE. The response goes back with no price, delta or vega.
                return PMR;
            }
            #region FXBARRIER
            else if (PMCI.ProductType == "FXBARRIER")
            {
                // Appends "C" for CALL and "P" for any other flag to the requested optionType
                // before pricing. This writes to the caller's PMCI object, so pricing the same
                // input object a second time appends a second letter.
                if (PMCI.CallPutFlag == "CALL")
                { PMCI.optionType = PMCI.optionType + "C"; }
                else
                {
                    PMCI.optionType = PMCI.optionType + "P";
                }
                // Barriers are priced only under Black-Scholes or Vanna-Volga. Other models reach
                // the final return with the suffix already applied but no price.
                if (PMCI.PricingModel == "BLACKSCHOLES" || PMCI.PricingModel == "VANNAVOLGA")
                {

                    // The barrier inputs (KIBarrier, KOBarrier, Barrier, upper and lower barrier,
                    // BarrierStyle, Rebate) go through the same positional argument list as plain
                    // options; only optionType differs, now carrying the C/P suffix. The result is
                    // split in the same expression.
                    var resultArray = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, PMCI.Strike, PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                        PMCI.CcyPair, PMCI.bankBuySell, PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                        PMCI.LowerBarrier, PMCI.notionalAmount, PMCI.optionType, PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                       PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                        PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                        what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue).Split(';');
                
                    // Uses the same field positions as the plain option: 1 for price, 27 and 29
                    // for delta and vega. No sign change is applied for a SELL in this branch.
                    PMR.price = resultArray[1];
                    PMR.delta = resultArray[27];
                    PMR.vega = resultArray[29];
                    PMR.pricingModel = PMCI.PricingModel;
                    PMR.method = PMCI.Method;
                    PMR.productType = PMCI.ProductType;
                    return PMR;
                }
                // Barrier requests under any other model return the empty response.
                return PMR;
            }
            #endregion FXBARRIER

            #region FXAQ
            else if (PMCI.ProductType == "FXAQ")
            {
                DataTable modeldata = databaseFunctions.getColumnsFromTemplateMaster(PMCI.templateID);
                var what_if_prefix_list = "";
                for (i = 0; i < modeldata.Rows.Count; i++)
                {
                    what_if_prefix_list = Convert.ToString(modeldata.Rows[i]["what_if_prefix"]);
                }
                var param = (what_if_prefix_list.Split(';'));

                var list = "";
                for (int Index = 0; Index < param.Length; Index++)
                {
                    list = list + "," + param[Index];
                }
                DataTable paramList = databaseFunctions.getPathPayoffFromMetaData(param, Convert.ToInt32(PMCI.templateID));
                PathPayoffDetails = Convert.ToString(paramList.Select("Field_Name = '" + list[7] + "'")); //Converting to String from the datatable Bug-3016
                what_if_suffix = Convert.ToString(paramList.Select("Field_Name = '" + list[8] + "'")); //Converting to String from the datatable Bug-3016

                PMCI.Abscissa2Use = "3";
                return PMR;
            }
            #endregion FXAQ

            #region FXDQ
            else if (PMCI.ProductType == "FXDQ")
            {
                return PMR;
            }
            #endregion FXDQ

            #region TEKO
            else if (PMCI.ProductType == "TEKO")
            {
                // TEKO under HMC with the DE method. Each TEKO model branch reads template
                // metadata first, so PathPayoffDetails and what_if_suffix are set before its
                // pricing call.
                if (PMCI.PricingModel == "HMC" && PMCI.Method == "DE")
                {

                    // The template rows are fetched by PMCI.templateID. The loop overwrites on
                    // each row, so only the last row's what_if_prefix is kept, and an empty table
                    // leaves the list empty.
                    DataTable modeldata = databaseFunctions.getColumnsFromTemplateMaster(PMCI.templateID);
                    var what_if_prefix_list = "";
                    for (i = 0; i < modeldata.Rows.Count; i++)
                    {
                        what_if_prefix_list = Convert.ToString(modeldata.Rows[i]["what_if_prefix"]);
                    }

                    // The prefix list is semicolon-separated and must hold at least nine entries,
                    // because entries 7 and 8 name the metadata fields to read. An empty list
                    // splits to one empty element, and param[7] then throws
                    // IndexOutOfRangeException. Convert.ToInt32 on the next line throws
                    // FormatException for a non-numeric templateID.
                    var param = (what_if_prefix_list.Split(';'));

                    //we need to get path and payoff here 
                    DataTable paramList = databaseFunctions.getPathPayoffFromMetaData(param, Convert.ToInt32(PMCI.templateID));
                    // DataTable.Select filters paramList with the text Field_Name = '<entry 7>'.
                    // [0] takes the first matching row and throws IndexOutOfRangeException when
                    // none match. Field_Default_Value is converted to text, and a DBNull gives an
                    // empty string.
                    PathPayoffDetails = Convert.ToString(paramList.Select("Field_Name = '" + param[7] + "'")[0]["Field_Default_Value"]);
                    // Entry 8 is looked up the same way to give what_if_suffix. Both values must
                    // be assigned before the call below, because they are passed into it as
                    // arguments.
                    what_if_suffix = Convert.ToString(paramList.Select("Field_Name = '" + param[8] + "'")[0]["Field_Default_Value"]);

                    // Priced once, with the metadata-filled PathPayoffDetails and what_if_suffix
                    // and the same parameterList built at the top.
                    var PMCIResult = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, PMCI.Strike, PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                        PMCI.CcyPair, PMCI.bankBuySell, PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                        PMCI.LowerBarrier, PMCI.notionalAmount, PMCI.optionType, PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                        PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                        PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                        what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue);

                    // This result uses the same layout as the plain-option branches: at least 30
                    // fields, with price at 1 and delta and vega at 27 and 29.
                    var resultArray = PMCIResult.Split(';');

                    PMR.price = resultArray[1];
                    PMR.delta = resultArray[27];
                    PMR.vega = resultArray[29];
                    PMR.pricingModel = PMCI.PricingModel;
                    PMR.method = PMCI.Method;
                    PMR.productType = PMCI.ProductType;
                    return PMR;
                }
                else if (PMCI.PricingModel == "GMC (FLAT VOL)")
                {
                    // The model name must equal "GMC (FLAT VOL)" exactly, including the space and
                    // parentheses. Its metadata lookup matches the HMC branch; only the result
                    // layout it reads differs.
                    DataTable modeldata = databaseFunctions.getColumnsFromTemplateMaster(PMCI.templateID);
                    var what_if_prefix_list = "";
                    for (i = 0; i < modeldata.Rows.Count; i++)
                    {
                        what_if_prefix_list = Convert.ToString(modeldata.Rows[i]["what_if_prefix"]);

                    }

                    var param = (what_if_prefix_list.Split(';'));

                    //we need to get path and payoff here 
                    DataTable paramList = databaseFunctions.getPathPayoffFromMetaData(param, Convert.ToInt32(PMCI.templateID));
                    PathPayoffDetails = Convert.ToString(paramList.Select("Field_Name = '" + param[7] + "'")[0]["Field_Default_Value"]);
                    what_if_suffix = Convert.ToString(paramList.Select("Field_Name = '" + param[8] + "'")[0]["Field_Default_Value"]);

                    var resultArray = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, PMCI.Strike, PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                        PMCI.CcyPair, PMCI.bankBuySell, PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                        PMCI.LowerBarrier, PMCI.notionalAmount, PMCI.optionType, PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                       PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                        PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                        what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue).Split(';');

                    // This model's result is read with delta and vega in fields 2 and 3 rather
                    // than 27 and 29, so it needs at least four fields. Reading it with the other
                    // layout would report unrelated fields as Greeks without any error.
                    PMR.price = resultArray[1];
                    PMR.delta = resultArray[2];
                    PMR.vega = resultArray[3];
                    PMR.pricingModel = PMCI.PricingModel;
                    PMR.method = PMCI.Method;
                    PMR.productType = PMCI.ProductType;
                    return PMR;
                }
                else if (PMCI.PricingModel == "DUPIRE")
                {
                    // DUPIRE uses the same template lookup, arguments and result positions (1, 27,
                    // 29) as HMC with DE; only PricingModel reaches the calculation with a
                    // different value.
                    DataTable modeldata = databaseFunctions.getColumnsFromTemplateMaster(PMCI.templateID);
                    var what_if_prefix_list = "";
                    for (i = 0; i < modeldata.Rows.Count; i++)
                    {
                        what_if_prefix_list = Convert.ToString(modeldata.Rows[i]["what_if_prefix"]);

                    }

                    var param = (what_if_prefix_list.Split(';'));

                    //we need to get path and payoff here 
                    DataTable paramList = databaseFunctions.getPathPayoffFromMetaData(param, Convert.ToInt32(PMCI.templateID));
                    PathPayoffDetails = Convert.ToString(paramList.Select("Field_Name = '" + param[7] + "'")[0]["Field_Default_Value"]);
                    what_if_suffix = Convert.ToString(paramList.Select("Field_Name = '" + param[8] + "'")[0]["Field_Default_Value"]);

                    var resultArray = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, PMCI.Strike, PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                        PMCI.CcyPair, PMCI.bankBuySell, PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                        PMCI.LowerBarrier, PMCI.notionalAmount, PMCI.optionType, PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                       PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                        PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                        what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue).Split(';');

                    PMR.price = resultArray[1];
                    PMR.delta = resultArray[27];
                    PMR.vega = resultArray[29];
                    PMR.pricingModel = PMCI.PricingModel;
                    PMR.method = PMCI.Method;
                    PMR.productType = PMCI.ProductType;
                    return PMR;
                }
                else if (PMCI.PricingModel == "HMC" && PMCI.Method == "CUI")
                {
                    // HMC with the CUI method differs from the DE branch above only in the Method
                    // value passed through. The lookup and result positions are identical.
                    DataTable modeldata = databaseFunctions.getColumnsFromTemplateMaster(PMCI.templateID);
                    var what_if_prefix_list = "";
                    for (i = 0; i < modeldata.Rows.Count; i++)
                    {
                        what_if_prefix_list = Convert.ToString(modeldata.Rows[i]["what_if_prefix"]);

                    }

                    var param = (what_if_prefix_list.Split(';'));

                    //we need to get path and payoff here 
                    DataTable paramList = databaseFunctions.getPathPayoffFromMetaData(param, Convert.ToInt32(PMCI.templateID));
                    PathPayoffDetails = Convert.ToString(paramList.Select("Field_Name = '" + param[7] + "'")[0]["Field_Default_Value"]);
                    what_if_suffix = Convert.ToString(paramList.Select("Field_Name = '" + param[8] + "'")[0]["Field_Default_Value"]);

                    var resultArray = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, PMCI.Strike, PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                        PMCI.CcyPair, PMCI.bankBuySell, PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                        PMCI.LowerBarrier, PMCI.notionalAmount, PMCI.optionType, PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                       PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                        PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                        what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue).Split(';');

                    PMR.price = resultArray[1];
                    PMR.delta = resultArray[27];
                    PMR.vega = resultArray[29];
                    PMR.pricingModel = PMCI.PricingModel;
                    PMR.method = PMCI.Method;
                    PMR.productType = PMCI.ProductType;
                    return PMR;
                }
                // A TEKO request whose model or method matches none of the four branches returns
                // the empty response without a pricing call.
                return PMR;
            }
            #endregion TEKO

            #region TARFSELL
            else if (PMCI.ProductType == "TARFSELL")
            {
                // TARFSELL repeats the four TEKO branches line for line: the same metadata lookup,
                // argument list and result positions. A change made in one copy is not picked up
                // by the others.
                if (PMCI.PricingModel == "HMC" && PMCI.Method == "DE")
                {
                    // Template rows are read by templateID as for TEKO. The last row's
                    // what_if_prefix wins, and it must split into at least nine entries.
                    DataTable modeldata = databaseFunctions.getColumnsFromTemplateMaster(PMCI.templateID);
                    var what_if_prefix_list = "";
                    for (i = 0; i < modeldata.Rows.Count; i++)
                    {
                        what_if_prefix_list = Convert.ToString(modeldata.Rows[i]["what_if_prefix"]);

                    }

                    var param = (what_if_prefix_list.Split(';'));

                    //we need to get path and payoff here 
                    DataTable paramList = databaseFunctions.getPathPayoffFromMetaData(param, Convert.ToInt32(PMCI.templateID));
                    // Entries 7 and 8 of the prefix list each must match a Field_Name row, or [0]
                    // throws. Their Field_Default_Value texts become the path/payoff details and
                    // the what-if suffix.
                    PathPayoffDetails = Convert.ToString(paramList.Select("Field_Name = '" + param[7] + "'")[0]["Field_Default_Value"]);
                    what_if_suffix = Convert.ToString(paramList.Select("Field_Name = '" + param[8] + "'")[0]["Field_Default_Value"]);

                    var resultArray = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, PMCI.Strike, PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                        PMCI.CcyPair, PMCI.bankBuySell, PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                        PMCI.LowerBarrier, PMCI.notionalAmount, PMCI.optionType, PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                       PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                        PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                        what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue).Split(';');

                    // Uses the standard layout: price at field 1, delta and vega at 27 and 29,
                    // copied as text.
                    PMR.price = resultArray[1];
                    PMR.delta = resultArray[27];
                    PMR.vega = resultArray[29];
                    PMR.pricingModel = PMCI.PricingModel;
                    PMR.method = PMCI.Method;
                    PMR.productType = PMCI.ProductType;
                    return PMR;
                }
                else if (PMCI.PricingModel == "GMC (FLAT VOL)")
                {
                    // The flat-vol GMC branch for TARFSELL reads the same metadata as the HMC
                    // branch before it.
                    DataTable modeldata = databaseFunctions.getColumnsFromTemplateMaster(PMCI.templateID);
                    var what_if_prefix_list = "";
                    for (i = 0; i < modeldata.Rows.Count; i++)
                    {
                        what_if_prefix_list = Convert.ToString(modeldata.Rows[i]["what_if_prefix"]);

                    }

                    var param = (what_if_prefix_list.Split(';'));

                    //we need to get path and payoff here 
                    DataTable paramList = databaseFunctions.getPathPayoffFromMetaData(param, Convert.ToInt32(PMCI.templateID));
                    // Both values are resolved before pricing, because the call takes them by
                    // position next to parameterList.
                    PathPayoffDetails = Convert.ToString(paramList.Select("Field_Name = '" + param[7] + "'")[0]["Field_Default_Value"]);
                    what_if_suffix = Convert.ToString(paramList.Select("Field_Name = '" + param[8] + "'")[0]["Field_Default_Value"]);

                    var resultArray = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, PMCI.Strike, PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                        PMCI.CcyPair, PMCI.bankBuySell, PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                        PMCI.LowerBarrier, PMCI.notionalAmount, PMCI.optionType, PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                       PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                        PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                        what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue).Split(';');

                    PMR.price = resultArray[1];
                    // As in the TEKO flat-vol branch, delta and vega come from fields 2 and 3, not
                    // 27 and 29.
                    PMR.delta = resultArray[2];
                    PMR.vega = resultArray[3];
                    PMR.pricingModel = PMCI.PricingModel;
                    PMR.method = PMCI.Method;
                    PMR.productType = PMCI.ProductType;
                    return PMR;
                }
                else if (PMCI.PricingModel == "DUPIRE")
                {
                    // The DUPIRE branch for TARFSELL mirrors the TEKO DUPIRE branch, including the
                    // same metadata lookups.
                    DataTable modeldata = databaseFunctions.getColumnsFromTemplateMaster(PMCI.templateID);
                    var what_if_prefix_list = "";
                    for (i = 0; i < modeldata.Rows.Count; i++)
                    {
                        what_if_prefix_list = Convert.ToString(modeldata.Rows[i]["what_if_prefix"]);

                    }

                    var param = (what_if_prefix_list.Split(';'));

                    //we need to get path and payoff here 
                    DataTable paramList = databaseFunctions.getPathPayoffFromMetaData(param, Convert.ToInt32(PMCI.templateID));
                    PathPayoffDetails = Convert.ToString(paramList.Select("Field_Name = '" + param[7] + "'")[0]["Field_Default_Value"]);
                    what_if_suffix = Convert.ToString(paramList.Select("Field_Name = '" + param[8] + "'")[0]["Field_Default_Value"]);

                    var resultArray = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, PMCI.Strike, PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                        PMCI.CcyPair, PMCI.bankBuySell, PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                        PMCI.LowerBarrier, PMCI.notionalAmount, PMCI.optionType, PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                       PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                        PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                        what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue).Split(';');

                    // Price, delta and vega are taken from fields 1, 27 and 29, as in the HMC
                    // branches.
                    PMR.price = resultArray[1];
                    PMR.delta = resultArray[27];
                    PMR.vega = resultArray[29];
                    PMR.pricingModel = PMCI.PricingModel;
                    PMR.method = PMCI.Method;
                    PMR.productType = PMCI.ProductType;
                    return PMR;
                }
                else if (PMCI.PricingModel == "HMC" && PMCI.Method == "CUI")
                {
                    // HMC with CUI for TARFSELL shares the whole DE path except for the Method
                    // value sent to the calculation.
                    DataTable modeldata = databaseFunctions.getColumnsFromTemplateMaster(PMCI.templateID);
                    var what_if_prefix_list = "";
                    for (i = 0; i < modeldata.Rows.Count; i++)
                    {
                        what_if_prefix_list = Convert.ToString(modeldata.Rows[i]["what_if_prefix"]);

                    }

                    var param = (what_if_prefix_list.Split(';'));

                    //we need to get path and payoff here 
                    DataTable paramList = databaseFunctions.getPathPayoffFromMetaData(param, Convert.ToInt32(PMCI.templateID));
                    PathPayoffDetails = Convert.ToString(paramList.Select("Field_Name = '" + param[7] + "'")[0]["Field_Default_Value"]);
                    what_if_suffix = Convert.ToString(paramList.Select("Field_Name = '" + param[8] + "'")[0]["Field_Default_Value"]);

                    var resultArray = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, PMCI.Strike, PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                        PMCI.CcyPair, PMCI.bankBuySell, PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                        PMCI.LowerBarrier, PMCI.notionalAmount, PMCI.optionType, PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                       PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                        PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                        what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue).Split(';');

                    PMR.price = resultArray[1];
                    // Same positions as the DE branch: 27 for delta and 29 for vega.
                    PMR.delta = resultArray[27];
                    PMR.vega = resultArray[29];
                    PMR.pricingModel = PMCI.PricingModel;
                    PMR.method = PMCI.Method;
                    PMR.productType = PMCI.ProductType;
                    return PMR;
                }
                // Reached when no TARFSELL model branch matches; nothing is priced.
                return PMR;
            }
            #endregion TARFSELL


            #region PIVOT
            else if (PMCI.ProductType == "PIVOT")
            {
                return PMR;
            }
            #endregion PIVOT

            #region STRADDLE
            else if (PMCI.ProductType == "STRADDLE")
            {
                // The two-leg products read CallPutFlag and Strike as comma-separated pairs and
                // price each leg as its own single option under Black-Scholes or Vanna-Volga.
                if (PMCI.PricingModel == "BLACKSCHOLES" || PMCI.PricingModel == "VANNAVOLGA")
                {
                    // Strikes are reordered so arrStrike[0] is the call strike and arrStrike[1]
                    // the put strike. E.g. CallPutFlag "PUT,CALL" with Strike "1.05,1.10" prices a
                    // call at 1.10 and a put at 1.05. Only the first flag is checked, and fewer
                    // than two strikes throws IndexOutOfRangeException.
                    var CallPutFlags = PMCI.CallPutFlag.Split(',');
                    var strikes = PMCI.Strike.Split(',');
                    var arrStrike = new String[strikes.Length];
                    if (CallPutFlags[0] == "CALL")
                    {
                        arrStrike[0] = strikes[0];
                        arrStrike[1] = strikes[1];
                    }
                    else
                    {
                        arrStrike[0] = strikes[1];
                        arrStrike[1] = strikes[0];
                    }
                    // This is the call leg: strike arrStrike[0], side fixed to BUY, and "CALL" in
                    // the optionType position. The full comma-joined CallPutFlag still goes in its
                    // own position.
                    var FXOptionResult = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, arrStrike[0], PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                       PMCI.CcyPair, "BUY", PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                       PMCI.LowerBarrier, PMCI.notionalAmount, "CALL", PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                       PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                       PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                       what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue);

                    // The put leg mirrors the call leg with arrStrike[1] and "PUT"; both legs
                    // share notional, tenors and every other input.
                    var FXOptionResult2 = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, arrStrike[1], PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                       PMCI.CcyPair, "BUY", PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                       PMCI.LowerBarrier, PMCI.notionalAmount, "PUT", PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                       PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                       PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                       what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue);

                    // Each leg's result is split on its own and must have at least 30 fields for
                    // the reads below.
                    var resultArray = FXOptionResult.Split(';');
                    var resultArray2 = FXOptionResult2.Split(';');

                    // Price, delta and vega are each added as doubles using the current culture,
                    // e.g. leg prices 0.012 and 0.010 give "0.022".
                    PMR.price = Convert.ToString(Convert.ToDouble(resultArray[1]) + Convert.ToDouble(resultArray2[1]));

                    PMR.delta = Convert.ToString(Convert.ToDouble(resultArray[27]) + Convert.ToDouble(resultArray2[27]));
                    PMR.vega = Convert.ToString(Convert.ToDouble(resultArray[29]) + Convert.ToDouble(resultArray2[29]));
                    PMR.pricingModel = PMCI.PricingModel;
                    PMR.method = PMCI.Method;
                    PMR.productType = PMCI.ProductType;
                    return PMR;

                }
                // A STRADDLE under any other model returns the empty response.
                return PMR;
            }
            #endregion STRADDLE

            #region STRANGLE
            else if (PMCI.ProductType == "STRANGLE")
            {
                // STRANGLE is priced the same way as STRADDLE, with the same strike ordering, two
                // BUY legs and summed results; the strikes come from the request's Strike field.
                if (PMCI.PricingModel == "BLACKSCHOLES" || PMCI.PricingModel == "VANNAVOLGA")
                {
                    var CallPutFlags = PMCI.CallPutFlag.Split(',');
                    var strikes = PMCI.Strike.Split(',');
                    var arrStrike = new String[strikes.Length];
                    if (CallPutFlags[0] == "CALL")
                    {
                        arrStrike[0] = strikes[0];
                        arrStrike[1] = strikes[1];
                    }
                    else
                    {
                        arrStrike[0] = strikes[1];
                        arrStrike[1] = strikes[0];
                    }
                    // The call leg is bought at arrStrike[0], with "CALL" in the optionType
                    // position.
                    var FXOptionResult = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, arrStrike[0], PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                       PMCI.CcyPair, "BUY", PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                       PMCI.LowerBarrier, PMCI.notionalAmount, "CALL", PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                       PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                       PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                       what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue);

                    // The put leg is bought at arrStrike[1], with "PUT" in the optionType
                    // position.
                    var FXOptionResult2 = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, arrStrike[1], PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                       PMCI.CcyPair, "BUY", PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                       PMCI.LowerBarrier, PMCI.notionalAmount, "PUT", PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                       PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                       PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                       what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue);

                    var resultArray = FXOptionResult.Split(';');
                    var resultArray2 = FXOptionResult2.Split(';');

                    // Sums the two legs' price, delta and vega as doubles.
                    PMR.price = Convert.ToString(Convert.ToDouble(resultArray[1]) + Convert.ToDouble(resultArray2[1]));

                    PMR.delta = Convert.ToString(Convert.ToDouble(resultArray[27]) + Convert.ToDouble(resultArray2[27]));
                    PMR.vega = Convert.ToString(Convert.ToDouble(resultArray[29]) + Convert.ToDouble(resultArray2[29]));
                    PMR.pricingModel = PMCI.PricingModel;
                    PMR.method = PMCI.Method;
                    PMR.productType = PMCI.ProductType;
                    return PMR;
                }
                // A STRANGLE under any other model returns the empty response.
                return PMR;
            }
            #endregion STRANGLE

            #region RSKREV
            else if (PMCI.ProductType == "RSKREV")
            {
                // The risk reversal buys the call leg and sells the put leg, then subtracts the
                // put's figures from the call's.
                if (PMCI.PricingModel == "BLACKSCHOLES" || PMCI.PricingModel == "VANNAVOLGA")
                {
                    var CallPutFlags = PMCI.CallPutFlag.Split(',');
                    var strikes = PMCI.Strike.Split(',');
                    var arrStrike = new String[strikes.Length];
                    // The strike ordering matches the straddle: the strike paired with CALL goes
                    // to the bought leg.
                    if (CallPutFlags[0] == "CALL")
                    {
                        arrStrike[0] = strikes[0];
                        arrStrike[1] = strikes[1];
                    }
                    else
                    {
                        arrStrike[0] = strikes[1];
                        arrStrike[1] = strikes[0];
                    }
                    var FXOptionResult = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, arrStrike[0], PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                       PMCI.CcyPair, "BUY", PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                       PMCI.LowerBarrier, PMCI.notionalAmount, "CALL", PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                       PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                       PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                       what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue);

                    // The put leg is sent as SELL. Its Greeks are not negated here as in the
                    // FXOPTION branch; the subtraction below is what combines the two legs into
                    // net figures.
                    var FXOptionResult2 = premiumCalculations.FXPremiumCalculationMethod(PMCI.Spot, arrStrike[1], PMCI.ForwardDays, PMCI.OptionDays, PMCI.DepositDays, PMCI.RMMargin, PMCI.CallPutFlag, PMCI.entityID,
                       PMCI.CcyPair, "SELL", PMCI.User, PMCI.SoftTenorCode, PMCI.CurrentDate, PMCI.KIBarrier, PMCI.KOBarrier, PMCI.Barrier, PMCI.UpperBArrier,
                       PMCI.LowerBarrier, PMCI.notionalAmount, "PUT", PMCI.InvestmentCurrency, PMCI.premiumccy, PMCI.BarrierStyle, PMCI.PricingModel, PMCI.ConnectionTest, PMCI.StartValues,
                       PMCI.Abscissa2Use, PMCI.Daybasis, PMCI.CallAndPut, PMCI.NumbersOfGeneration, PMCI.NumbersofPopulation, PMCI.CrossOverRatios,
                       PMCI.Mutationfactor, PMCI.Seeded, PMCI.DomesticRate, PMCI.ForeignRate, PMCI.simulations, parameterList, PathPayoffDetails,
                       what_if_suffix, PMCI.greekListcsv, PMCI.Method, PMCI.Rebate, PMCI.InputVol, PMCI.RiskReversal_RS, PMCI.Butterfly_25, PMCI.MarketValue);

                    var resultArray = FXOptionResult.Split(';');
                    var resultArray2 = FXOptionResult2.Split(';');

                    // E.g. a call price of 0.015 and a put price of 0.009 give "0.006"; delta and
                    // vega are differenced in the same way.
                    PMR.price = Convert.ToString(Convert.ToDouble(resultArray[1]) - Convert.ToDouble(resultArray2[1]));

                    PMR.delta = Convert.ToString(Convert.ToDouble(resultArray[27]) - Convert.ToDouble(resultArray2[27]));
                    PMR.vega = Convert.ToString(Convert.ToDouble(resultArray[29]) - Convert.ToDouble(resultArray2[29]));
                    PMR.pricingModel = PMCI.PricingModel;
                    PMR.method = PMCI.Method;
                    PMR.productType = PMCI.ProductType;
                    return PMR;
                }
                // A risk reversal under any other model returns the empty response.
                return PMR;
            }
            #endregion RSKREV
            else
            {
                // Any product type not listed above, including one that differs only in letter
                // case, gets this message, and no pricing call is made.
                PMR.productTypeString = "Please specify product type";
                return PMR;
            }
        }

        private static string StringLiteral(object value)
        {
            // Convert.ToString with InvariantCulture gives text that does not depend on the
            // current culture, and a null value yields an empty literal. Regex.Unescape throws
            // ArgumentException on an unrecognised escape or a lone trailing backslash, which ends
            // the whole request.
            var text = Regex.Unescape(Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty);
            var builder = new StringBuilder("\"");
            foreach (var c in text)
            {
                // Each character is handled once, so the backslashes added by these escapes are
                // never escaped again; a single backslash becomes two.
                if (c == '\\') builder.Append("\\\\");
                else if (c == '"') builder.Append("\\\"");
                else if (char.IsControl(c) || c == '\u2028' || c == '\u2029') builder.Append("\\u").Append(((int)c).ToString("x4"));
                else builder.Append(c);
            }
            // The closing quote is added only after every character, so the literal always begins
            // and ends with a quote, even for empty input.
            return builder.Append('"').ToString();
        }

        /// <summary>
        /// Checks a value meant for a numeric slot and returns its text without reformatting, so
        /// "1e6" stays "1e6".
        /// </summary>
        private static string NumericLiteral(object value)
        {
            // Escape sequences are resolved as in StringLiteral, then surrounding whitespace is
            // trimmed so it does not reach parameterList; " 2.50 " becomes "2.50".
            var text = Regex.Unescape(Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty).Trim();
            double parsed;
            // NumberStyles.Float with InvariantCulture accepts a sign, a '.' decimal point and an
            // exponent, but not thousands separators, so "1,000" is rejected. "NaN" and infinity
            // parse successfully, hence the explicit checks. Any rejection throws FormatException
            // before pricing begins.
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed) || double.IsNaN(parsed) || double.IsInfinity(parsed))
            {
                throw new FormatException("Invalid numeric value: " + text);
            }
            // Returns the checked original text rather than parsed.ToString(), so the digits and
            // notation reach parameterList exactly as supplied.
            return text;
        }
    }
}
