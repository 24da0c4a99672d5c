/*
 * Two service operations live here. The first builds three blocks of C#-style script text for a
 * single-fixing target payoff on a USD/JPY pair: variable setup, a per-tenor step, and an
 * end-of-run step. It hands them, with the caller's market and solver inputs, to BackSolve, which
 * is asked to solve for Strike. The second loads what-if template data for a note and returns the
 * first row's Asset value. The two methods share no state beyond the class's database, what-if and
 * logger members used by the second.
 */
using PelroRio.SVCLib.Core;
using PelroRio.Services.Market;
using PelroRio.Services.Maths;
using PelroRio.Services.Common;
using PelroRio.Services.ScheduleGeneration;
using PelroRio.Services.VolQuery;
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using System.Diagnostics;
namespace PelroRio.Service.PremiumCalculations
{
    public partial class PremiumCalculations : IPremiumCalculations
    {
        /// <summary>
        /// All inputs arrive as strings and go straight to BackSolve without being parsed or
        /// checked here, so any format rules are enforced there. The payoff terms, including
        /// strike, cap and notional, are fixed inside the script text rather than taken from these
        /// parameters.
        /// </summary>
        public String testTarfBacksolve(String riskFreeRateString, String divYield, String spotList, String volatility, String hardTenor,
                String basketSize, String solveFor,
                String targetPremium, String Numsims,
                String flatVolYN, String assetList,
                String solveForRoot, String maxIterations)
        {
            // This is the setup script, with one declaration per product term and running total.
            // NotionalCcy equals LeftCcy ("USD"), so the per-tenor script later uses
            // NotionalPerFixing unchanged as AdjustedNotionalPerFixing (10000). Fixing_Days holds
            // only 22, so only tenor 22 is a fixing. Strike here is the variable named by
            // solveTarget below.
            String premiumFormuala = "string NotionalCcy   =  \"USD\";\r\n            string LeftCcy = \"USD\";\r\n" +
                "            string RightCcy = \"JPY\";\r\n            string PremiumCcy = \"USD\";\r\n            double NotionalPerFixing = 10000.00;\r\n" +
                "            int Fixing_Freq = 20;\r\n            int[] Fixing_Days = {22} ;\r\n            double Strike = 105.47;\r\n            int leverage = 1;\r\n" +
                "            string CapType = \"Big Figure\";\r\n            string TargetAdjustmentType = \"CAPPED\";\r\n            double ITMEvent = 0.00;\r\n" +
                "            double Capvalue = 10.00;\r\n            double intRate = 0.02;\r\n            double dayBasis = 252.00;\r\n            int NumofFixings = 1;\r\n" +
                "            string KIStyle = \"NO\";\r\n            double KIRate = 0.00;\r\n            string CappedLossYN = \"No\";\r\n" +
                "            double CappedLoss = 0.00;\r\n            double Current_PnL = 0.00;\r\n            double FixingGain_RCY = 0.00;\r\n" +
                "            int Leg_Quantity = 0;\r\n            bool CapFlag = false;\r\n            int fixingCycle = 0;\r\n" +
                "            double AdjustedNotionalPerFixing = 0.00;\r\n            int Current_Leg_Quantity = 0;\r\n            double AccStrikePts = 0.00;\r\n" +
                "            int AccGainCount = 0;\r\n            int koDay = 0;\r\n            double payoff = 0.00;\r\n            double Total_Loss = 0.00;\r\n" +
                "            bool CappedLossFlag = false;\r\n            double WhatIf_PnL = 0.00;\r\n            int WhatIf_FixingCycle = 1;\r\n" +
                "            bool WhatIf_CappedGainFlag = false;\r\n            bool WhatIf_CappedLossFlag = false;\r\n            bool WhatIf_KIFlag = false; ";
            // This is the per-tenor script. It uses tenor, totalTenor, spot_sim, Contains and
            // discounted without declaring them, so the code that runs it must supply these. At
            // tenor 1 it sets the adjusted notional. On a fixing day, while neither CapFlag nor
            // CappedLossFlag is set, it books one fixing based on KIStyle. A spot at or above
            // Strike adds an unlevered gain to AccStrikePts. Below Strike the outcome depends on
            // the style. "NO" books a levered loss. E101 and E102 book nothing above KIRate and a
            // levered loss at or below it. E112 books an unlevered loss above KIRate, and its
            // KIRate test is a separate if.
            String tenorPayoffFormulalIn = "if (tenor == 1)\r\n                {\r\n                if (NotionalCcy == LeftCcy)\r\n" +
                "                {\r\n                AdjustedNotionalPerFixing = NotionalPerFixing;\r\n                }\r\n                else\r\n                {\r\n" +
                "                AdjustedNotionalPerFixing = NotionalPerFixing / Strike;\r\n                }\r\n" +
                "                if (CappedLossYN == \"N\")\r\n                {\r\n                CappedLossFlag = false;\r\n                }\r\n                }\r\n" +
                "                if (Contains(Fixing_Days, tenor))\r\n                {\r\n                if ((CapFlag == false ) && (CappedLossFlag == false ))\r\n                {\r\n" +
                "                fixingCycle = fixingCycle + 1;\r\n                if (KIStyle == \"NO\")\r\n                {\r\n                if (spot_sim[0] >= Strike)\r\n" +
                "                {\r\n                Current_PnL = (spot_sim[0] - Strike );\r\n                Current_Leg_Quantity = 1;\r\n" +
                "                AccStrikePts = AccStrikePts + Current_PnL;\r\n                AccGainCount = AccGainCount + 1;\r\n" +
                "                payoff = payoff + discounted((Current_PnL* AdjustedNotionalPerFixing), totalTenor, intRate, dayBasis);\r\n" +
                "                }\r\n                else\r\n                {\r\n                Current_PnL = (spot_sim[0] - Strike );\r\n" +
                "                Current_Leg_Quantity = leverage;\r\n" +
                "                Total_Loss = Total_Loss + Current_PnL* AdjustedNotionalPerFixing * leverage;\r\n" +
                "                payoff = payoff + discounted((Current_PnL* AdjustedNotionalPerFixing* leverage),totalTenor,intRate,dayBasis);\r\n" +
                "                }\r\n                }\r\n                else if (KIStyle == \"E101\")\r\n                {\r\n" +
                "                if (spot_sim[0] >= Strike)\r\n                {\r\n                Current_PnL = (spot_sim[0] - Strike);\r\n" +
                "                Current_Leg_Quantity = 1;\r\n                AccStrikePts = AccStrikePts + Current_PnL;\r\n" +
                "                AccGainCount = AccGainCount + 1;\r\n                payoff = payoff + discounted((Current_PnL * AdjustedNotionalPerFixing), totalTenor, intRate, dayBasis);\r\n" +
                "                }\r\n                else if ((spot_sim[0] < Strike) && (spot_sim[0] > KIRate))\r\n                {\r\n                Current_PnL = 0;\r\n" +
                "                payoff = payoff;\r\n                }\r\n                else if (spot_sim[0] <= KIRate)\r\n                {\r\n                WhatIf_KIFlag = true;\r\n" +
                "                Current_PnL = (spot_sim[0] - Strike) * leverage;\r\n                Current_Leg_Quantity = leverage;\r\n" +
                "                Total_Loss = Total_Loss + Current_PnL * AdjustedNotionalPerFixing * leverage;\r\n" +
                "                payoff = payoff + discounted((Current_PnL * AdjustedNotionalPerFixing * leverage), totalTenor, intRate, dayBasis);\r\n" +
                "                }\r\n                }\r\n                else if (KIStyle == \"E102\")\r\n                {\r\n                if (spot_sim[0] >= Strike)\r\n" +
                "                {\r\n                Current_PnL = (spot_sim[0] - Strike);\r\n                Current_Leg_Quantity = 1;\r\n" +
                "                AccStrikePts = AccStrikePts + Current_PnL;\r\n                AccGainCount = AccGainCount + 1;\r\n" +
                "                payoff = payoff + discounted((Current_PnL * AdjustedNotionalPerFixing), totalTenor, intRate, dayBasis);\r\n" +
                "                }\r\n                else if ((spot_sim[0] < Strike) && (spot_sim[0] > KIRate))\r\n                {\r\n                Current_PnL = 0;\r\n" +
                "                payoff = payoff;\r\n                }\r\n                else if (spot_sim[0] <= KIRate)\r\n                {\r\n                WhatIf_KIFlag = true;\r\n" +
                "                Current_PnL = (spot_sim[0] - Strike) * leverage;\r\n                Current_Leg_Quantity = leverage;\r\n                Total_Loss = Total_Loss + Current_PnL * AdjustedNotionalPerFixing * leverage;\r\n" +
                "                payoff = payoff + discounted((Current_PnL * AdjustedNotionalPerFixing * leverage), totalTenor, intRate, dayBasis);\r\n                }\r\n                }\r\n" +
                "                else if (KIStyle == \"E112\")\r\n                {\r\n                if (spot_sim[0] >= Strike)\r\n                {\r\n" +
                "                Current_PnL = (spot_sim[0] - Strike);\r\n                Current_Leg_Quantity = 1;\r\n                AccStrikePts = AccStrikePts + Current_PnL;\r\n" +
                "                AccGainCount = AccGainCount + 1;\r\n                payoff = payoff + discounted((Current_PnL * AdjustedNotionalPerFixing), totalTenor, intRate, dayBasis);\r\n" +
                "                }\r\n                else if ((spot_sim[0] < Strike) && (spot_sim[0] > KIRate))\r\n                {\r\n                Current_PnL = (spot_sim[0] - Strike);\r\n" +
                "                Current_Leg_Quantity = 1;\r\n                Total_Loss = Total_Loss + Current_PnL * AdjustedNotionalPerFixing;\r\n" +
                "                payoff = payoff + discounted((Current_PnL * AdjustedNotionalPerFixing), totalTenor, intRate, dayBasis);\r\n                }\r\n" +
                "                if (spot_sim[0] <= KIRate)\r\n                {\r\n                WhatIf_KIFlag = true;\r\n                Current_PnL = (spot_sim[0] - Strike) * leverage;\r\n" +
                "                Current_Leg_Quantity = leverage;\r\n                Total_Loss = Total_Loss + Current_PnL * AdjustedNotionalPerFixing * leverage;\r\n" +
                "                payoff = payoff + discounted((Current_PnL * AdjustedNotionalPerFixing * leverage), totalTenor, intRate, dayBasis);\r\n                }\r\n                }\r\n" +
                "                if (CappedLossYN == \"Y\")\r\n                {\r\n                if (Total_Loss <= (-1 * CappedLoss))\r\n                {\r\n                CappedLossFlag = true;\r\n" +
                "                WhatIf_CappedLossFlag = true;\r\n                WhatIf_FixingCycle = fixingCycle;\r\n                }\r\n                }\r\n" +
                "                if (CapType == \"Big Figure\" && AccStrikePts >= Capvalue)\r\n                {\r\n                CapFlag = true;\r\n" +
                "                WhatIf_CappedGainFlag = true;\r\n                WhatIf_FixingCycle = fixingCycle;\r\n                koDay = tenor;\r\n" +
                "                if (TargetAdjustmentType == \"CAPPED\")\r\n                {\r\n                Current_PnL = Current_PnL - (AccStrikePts - Capvalue);\r\n" +
                "                payoff = payoff - discounted(((AccStrikePts - Capvalue) * AdjustedNotionalPerFixing), totalTenor, intRate, dayBasis);\r\n" +
                "                }\r\n                }\r\n                else if (CapType == \"ITM\" && AccGainCount >= ITMEvent)\r\n                {\r\n                CapFlag = true;\r\n" +
                "                WhatIf_CappedGainFlag = true;\r\n                WhatIf_FixingCycle = fixingCycle;\r\n                koDay = tenor;\r\n                }\r\n" +
                "                FixingGain_RCY = FixingGain_RCY + Current_PnL;\r\n                Leg_Quantity = Leg_Quantity + Current_Leg_Quantity;\r\n                }\r\n                }\r\n" +
                "                Current_Leg_Quantity = 0;\r\n                Current_PnL = 0;\r\n";
            // This is the end-of-run script. It copies payoff into premium and sets WhatIf_PnL as
            // FixingGain_RCY times the adjusted notional. It then zeroes the running totals and
            // flags. Without this reset, a later run using the same variables would start with the
            // previous run's cap, loss and payoff state.
            String tenorPayoffFormulalOut = "premium   =   payoff;\r\n            WhatIf_PnL   =   FixingGain_RCY   *   AdjustedNotionalPerFixing;\r\n" +
                "            Current_PnL   =   0;\r\n            AdjustedNotionalPerFixing   =   0;\r\n            payoff   =   0;\r\n            CapFlag   =   false;\r\n" +
                "            Leg_Quantity   =   0;\r\n            koDay   =   0;\r\n            fixingCycle   =   0;\r\n            AccStrikePts   =   0;\r\n" +
                "            AccGainCount   =   0;\r\n            Total_Loss   =   0;\r\n            CappedLossFlag   =   false;\r\n            FixingGain_RCY   =   0.00; ";
            // This value is fixed here and passed to BackSolve as the strike root argument,
            // separate from the caller's solveForRoot.
            String strikeRoot = "1";
            // "Strike" matches a variable declared in the setup script, which links the solved
            // quantity to the strike used in every payoff comparison.
            String solveTarget = "Strike";
            // The argument order must match BackSolve's parameters exactly. Almost every argument
            // is a string, so a swapped pair would still compile.
            return BackSolve(premiumFormuala, tenorPayoffFormulalIn, tenorPayoffFormulalOut, strikeRoot, riskFreeRateString, divYield, spotList, volatility,
                             hardTenor, basketSize, solveFor, targetPremium, Numsims, solveTarget, flatVolYN, assetList, solveForRoot, maxIterations);

        }
        /// <summary>
        /// Returns a single string: the Asset column of the first row of the adjusted template
        /// table, not a list of rows.
        /// </summary>
        public String GeShareListForWhatIf(String noteMasterId, String templateCSV, String templateCode)
        {
            // Any failure inside this block, whether in the database fetch, the template
            // assignment or the row lookup, is logged and rethrown.
            try
            {
                DataTable dtWhatIF = null;
                // The template code is used twice: once here to select the template data for the
                // note, and again below when that data is assigned.
                dtWhatIF = oDBFunctions.GetTemplateData(noteMasterId, templateCode);
                // If the returned table has no rows, Rows[0] throws. A missing "Asset" column also
                // throws. A DBNull value in the column turns into an empty string through
                // ToString.
                return oWhatIf.AssignTemplateData(dtWhatIF, templateCode, templateCSV).Rows[0]["Asset"].ToString();
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged. The exception type and message are not written
                // to the log.
                oLogger.LogErrorMessage("Exception= " + ex.StackTrace.ToString());
                // The new exception's message is the old stack trace text. The caller gets a plain
                // Exception, and the original exception is not attached as an inner exception.
                throw new Exception(ex.StackTrace.ToString());
            }
        }
    }
}
