/*
 * Builds the semicolon-separated Murex interface string for a deal, optionally stores it as export
 * messages, and supplies the currency rounding, interest and premium arithmetic used elsewhere in
 * the class. Generate_Murex_InterfaceString drives a fixed sequence of helpers from the rest of
 * the class: field layout, defaults, database read, data assignment, enrichment, padding and
 * concatenation. Because ConcatenateMurexDataString receives only a separator and the output
 * buffer, it must read what the earlier steps left in class state, so each leg has to run that
 * sequence in order. For four DCX option types it repeats the whole sequence for a second leg. The
 * premium payable path reads one data row and computes ordinary interest, either as simple
 * interest or split across a year boundary. It rounds that interest with a configurable method and
 * subtracts it from interest at maturity, unless a flag makes it derive the payable from the
 * premium received.
 */
using System;
using System.Linq;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.DealsFreeFormat.DataContract;
using System.ServiceModel;

namespace PelroRio.Services.DealsFreeFormat.DB_Provider
{
    public partial class DB_DealsFreeFormat
    {
        /// <summary>
        /// Generate Murex Interface String
        /// </summary>
        /// <param name="oSaveDealDataDataContract"></param>
        /// <param name="oConfigsDataContract"></param>
        /// <param name="oConfigsForMurexDataContract"></param>
        /// <param name="oParameterForMurexStringDataContract"></param>
        /// <param name="strMurexString"></param>
        /// <param name="oConn"></param>
        /// <returns></returns>
        public bool Generate_Murex_InterfaceString(
            SaveDealDataDataContract oSaveDealDataDataContract
            , ConfigsDataContract oConfigsDataContract
            , ConfigsForMurexDataContract oConfigsForMurexDataContract
            , ParameterForMurexStringDataContract oParameterForMurexStringDataContract
            , ref string strMurexString
            , IFINIQDBAccess oConn = null
 )
        {
            // Any exception, including one from a helper call, is rethrown as a FaultException
            // carrying only the innermost exception's message, so service callers receive that
            // message rather than the original exception.
            try
            {
                // Holds the string for the leg currently being built; when a second leg is
                // produced this buffer is cleared and rebuilt, so only the last leg built ever
                // reaches strMurexString.
                string strMurexStringBk = "";
                // strPutOption carries the option type for the first leg and strCallOption the
                // type for the optional second leg; outside the DCX mapping below, strCallOption
                // stays empty.
                string strPutOption = "";
                string strCallOption = "";
                // Stays false on every early exit; the path where the database read itself fails
                // returns it without assigning strMurexString, so the caller's value is left in
                // place.
                bool blnSuccess = false;
                MXCaptureDataContract oMultiEntryMX = new MXCaptureDataContract();
                DataTable oMXData = new DataTable();
                string strPosSide = "";

                // Only the emptiness of the parameter is tested: a non-empty value switches the
                // class field to the configured EnableBarrierOption, not to the parameter's own
                // text. The first leg's enrichment and padding read this field later.
                if (string.IsNullOrEmpty(oParameterForMurexStringDataContract.I_strEnableBarrierOption))
                {
                    this.strEnableBarrierOption = "NO";
                }
                else
                {
                    this.strEnableBarrierOption = oConfigsDataContract.EnableBarrierOption;
                }

                // A blank or whitespace direction defaults to B; a null strDirection makes Trim
                // throw here, which surfaces as a FaultException.
                if (string.IsNullOrEmpty(oParameterForMurexStringDataContract.strDirection.Trim()))
                {
                    oParameterForMurexStringDataContract.strDirection = "B";
                }

                // DCX deals map each of four option types to a pair of leg types. This switch
                // compares the trimmed value case-sensitively, while the later second-leg check
                // also upper-cases it.
                if (oParameterForMurexStringDataContract.ProductType == "DCX")
                {
                    strPosSide = oSaveDealDataDataContract.DealsMisc_OptionType.Trim();
                    switch (strPosSide)
                    {
                        case "KIOC":
                            strPutOption = "UAOC";
                            strCallOption = "DKOC";
                            break;
                        case "KIOP":
                            strPutOption = "DAOP";
                            strCallOption = "DKOP";
                            break;
                        case "RKIOC":
                            strPutOption = "DAOC";
                            strCallOption = "DKOC";
                            break;
                        case "RKIOP":
                            strPutOption = "UAOP";
                            strCallOption = "DKOP";
                            break;
                        // Any other DCX type keeps the untrimmed option type for a single leg and
                        // leaves the second-leg type empty.
                        default:
                            strPutOption = oSaveDealDataDataContract.DealsMisc_OptionType;
                            strCallOption = "";
                            break;
                    }
                }
                else
                {
                    // Products other than DCX build a single leg from the raw option type.
                    strPutOption = oSaveDealDataDataContract.DealsMisc_OptionType;
                }

                // Assign field position in MurexString output string 
                Assign_Field_Position_In_MurexString_By_Product(oParameterForMurexStringDataContract.ProductType, ref strPutOption);
                // Assign default Murex value 
                Initialize_OriginalValue(
                    oParameterForMurexStringDataContract.I_strMX_SOURCE_AC
                    , oParameterForMurexStringDataContract.I_strMX_Dest_Ac
                    , oParameterForMurexStringDataContract.I_str_MX_UDT1104_SALES_TRADER
                    , oParameterForMurexStringDataContract.strUSE_FIXED_MARKETER_IN_MX_STRING
                    , oParameterForMurexStringDataContract.strUSE_FIXED_SOURCE_TRADER_IN_MX_STRING
                    , oParameterForMurexStringDataContract.strDEFAULT_MX_SOURCE_TRADER
                    , oConfigsForMurexDataContract
                    , oSaveDealDataDataContract
                    , oConfigsDataContract
                    , ""
               );

                // Read Deal Data & Assign to Murex String
                if (Read_MurexInfo_From_Database(oParameterForMurexStringDataContract.DealNum.ToString(), oParameterForMurexStringDataContract.I_blnIsMultiEntry, ref oMXData, oConfigsDataContract, oConn))
                {
                    // A successful read that returns no rows is treated as a deal that cannot be
                    // found; the else branch below reports it.
                    if (oMXData.Rows.Count > 0)
                    {
                        // Multi-entry deals are loaded into the MX capture structure before being
                        // assigned. Single-entry deals map the row directly, passing true to mark
                        // the first leg and zero as the rounding amount.
                        if (oParameterForMurexStringDataContract.I_blnIsMultiEntry)
                        {
                            Assign_MultiEntryRecData_To_MXStructure(oMXData, oConfigsDataContract, ref oMultiEntryMX);
                            Assign_MultiEntryStructureData_To_OriginalValue(oMultiEntryMX, oConfigsDataContract, oConfigsForMurexDataContract);
                        }
                        else
                        {
                            Assign_Data_To_OriginalValue(
                                oMXData
                                , oConfigsDataContract
                                , oConfigsForMurexDataContract
                                , oSaveDealDataDataContract
                                , oParameterForMurexStringDataContract.strDirection
                                , oParameterForMurexStringDataContract.strUSE_FIXED_MARKETER_IN_MX_STRING
                                , oParameterForMurexStringDataContract.strUSE_FIXED_SOURCE_TRADER_IN_MX_STRING
                                , oParameterForMurexStringDataContract.strDEFAULT_MX_SOURCE_TRADER
                                , oParameterForMurexStringDataContract.I_blnB2B_Leg
                                , oParameterForMurexStringDataContract.strBlankOffSourceCommentsFields
                                , oParameterForMurexStringDataContract.strExport_Zero_Sales_Margin_In_Option_Export
                                , true
                                , strPutOption
                                , oParameterForMurexStringDataContract.blnIsPPLeg
                                , 0
                            );
                        }

                        // Give data to usage area
                        Enrich_Data_To_EnrichedValue(oConfigsDataContract, oSaveDealDataDataContract, strEnableBarrierOption, strPutOption, oParameterForMurexStringDataContract.blnIsPPLeg);

                        // Pad space to remaining output area
                        Pad_Space_to_OutputValue(oSaveDealDataDataContract, this.strEnableBarrierOption, strPutOption);

                        // Concatenate Data String
                        ConcatenateMurexDataString(";", ref strMurexStringBk);
                        //-------------- Naked Option leg for KOIC & KOIP: Begin 
                        bool blnSucceed = false;
                        // Message insertion, and with it any second leg, happens only when export
                        // is requested and the deal is not multi-leg. Otherwise the first leg's
                        // string is returned without writing to the database.
                        if (oParameterForMurexStringDataContract.blnInsertIntoExportMessages && !oParameterForMurexStringDataContract.blnIsMultiLegDeal)
                        {
                            // The first leg is written with a trailing argument of 0; if the
                            // insert reports failure, the method returns false with an empty
                            // string.
                            if (InsertMessageStringToDB(
                                oConfigsDataContract
                                , oParameterForMurexStringDataContract.InputSystem
                                , oParameterForMurexStringDataContract.OutputSystem
                                , oParameterForMurexStringDataContract.ProductType
                                , oParameterForMurexStringDataContract.DealNum.ToString()
                                , strMurexStringBk
                                , oParameterForMurexStringDataContract.AutoExportYN
                                , oParameterForMurexStringDataContract.AutoExportYN
                                , oConfigsDataContract.UserID
                                , oMXData
                                , ref blnSucceed
                                , oConn,
                                0
   )
    )
                            {
                                // For DCX deals the option type is checked again to decide whether
                                // a second leg is needed.
                                if (oParameterForMurexStringDataContract.ProductType == "DCX")
                                {
                                    strPosSide = oSaveDealDataDataContract.DealsMisc_OptionType.Trim().ToUpper();
                                    // Only KIOC, KIOP, RKIOC and RKIOP produce a second leg. Other
                                    // DCX types fall through to the assignment after this block,
                                    // which returns the first leg's string with success.
                                    if (strPosSide == "KIOC" || strPosSide == "KIOP" || strPosSide == "RKIOC" || strPosSide == "RKIOP")
                                    {
                                        // Assign field position in MurexString output string 
                                        Assign_Field_Position_In_MurexString_By_Product(oParameterForMurexStringDataContract.ProductType, ref strCallOption);
                                        // Assign default Murex value 
                                        Initialize_OriginalValue(
                                            oParameterForMurexStringDataContract.I_strMX_SOURCE_AC
                                            , oParameterForMurexStringDataContract.I_strMX_Dest_Ac
                                            , oParameterForMurexStringDataContract.I_str_MX_UDT1104_SALES_TRADER
                                            , oParameterForMurexStringDataContract.strUSE_FIXED_MARKETER_IN_MX_STRING
                                            , oParameterForMurexStringDataContract.strUSE_FIXED_SOURCE_TRADER_IN_MX_STRING
                                            , oParameterForMurexStringDataContract.strDEFAULT_MX_SOURCE_TRADER
                                            , oConfigsForMurexDataContract
                                            , oSaveDealDataDataContract
                                            , oConfigsDataContract
                                            , strCallOption
                                        );
                                        // Read Deal Data & Assign to Murex String
                                        Read_MurexInfo_From_Database(oParameterForMurexStringDataContract.DealNum.ToString(), oParameterForMurexStringDataContract.I_blnIsMultiEntry, ref oMXData, oConfigsDataContract, oConn);
                                        // The result of the re-read is not checked. Multi-entry
                                        // deals skip the row mapping for this leg and go straight
                                        // to enrichment.
                                        if (!oParameterForMurexStringDataContract.I_blnIsMultiEntry)
                                        {
                                            // Passes false to mark the second leg and, unlike the
                                            // first leg, the configured bank base currency
                                            // rounding amount. A false result returns false with
                                            // an empty string.
                                            if (!Assign_Data_To_OriginalValue(
                                                oMXData
                                                , oConfigsDataContract
                                                , oConfigsForMurexDataContract
                                                , oSaveDealDataDataContract
                                                , oParameterForMurexStringDataContract.strDirection
                                                , oParameterForMurexStringDataContract.strUSE_FIXED_MARKETER_IN_MX_STRING
                                                , oParameterForMurexStringDataContract.strUSE_FIXED_SOURCE_TRADER_IN_MX_STRING
                                                , oParameterForMurexStringDataContract.strDEFAULT_MX_SOURCE_TRADER
                                                , oParameterForMurexStringDataContract.I_blnB2B_Leg
                                                , oParameterForMurexStringDataContract.strBlankOffSourceCommentsFields
                                                , oParameterForMurexStringDataContract.strExport_Zero_Sales_Margin_In_Option_Export
                                                , false
                                                , strCallOption
                                                , oParameterForMurexStringDataContract.blnIsPPLeg
                                                , oParameterForMurexStringDataContract.dblBankBase_CcyAmount_Rounding
                                            )
                                        )
                                            {
                                                strMurexString = "";
                                                blnSuccess = false;
                                                return blnSuccess;
                                            }
                                        }
                                        // Give data to usage area
                                        Enrich_Data_To_EnrichedValue(oConfigsDataContract, oSaveDealDataDataContract, oParameterForMurexStringDataContract.I_strEnableBarrierOption, strCallOption, false);
                                        // Pad space to remaining output area
                                        Pad_Space_to_OutputValue(oSaveDealDataDataContract, oParameterForMurexStringDataContract.I_strEnableBarrierOption, strCallOption);
                                        // Concatenate Data String
                                        strMurexStringBk = "";
                                        // The buffer was cleared just before, so it now holds the
                                        // second leg alone. The enrichment and padding above
                                        // received the raw I_strEnableBarrierOption parameter, not
                                        // the class field set at the start.
                                        ConcatenateMurexDataString(";", ref strMurexStringBk);
                                        // The second leg is written with a trailing argument of 2,
                                        // together with the same deal number, systems and export
                                        // flags as the first.
                                        if (InsertMessageStringToDB(
                                            oConfigsDataContract
                                            , oParameterForMurexStringDataContract.InputSystem
                                            , oParameterForMurexStringDataContract.OutputSystem
                                            , oParameterForMurexStringDataContract.ProductType
                                            , oParameterForMurexStringDataContract.DealNum.ToString()
                                            , strMurexStringBk
                                            , oParameterForMurexStringDataContract.AutoExportYN
                                            , oParameterForMurexStringDataContract.AutoExportYN
                                            , oConfigsDataContract.UserID
                                            , oMXData
                                            , ref blnSucceed
                                            , oConn,
                                            2
                                       )
                                    )
                                        {
                                            // On this path the returned string is the second
                                            // leg's; the first leg exists only as the message
                                            // inserted earlier.
                                            blnSuccess = true;
                                        }
                                        else
                                        {
                                            blnSuccess = false;
                                            strMurexString = "";
                                            return blnSuccess;
                                        }
                                    }

                                }
                                else
                                {
                                    // Products other than DCX count as successful once their
                                    // single message is inserted.
                                    blnSuccess = true;
                                }
                            }
                            else
                            {
                                blnSuccess = false;
                                strMurexString = "";
                                return blnSuccess;
                            }
                        }
                        //-------------- Naked Option leg for KOIC & KOIP: End 
                        strMurexString = strMurexStringBk;
                        // The export path and the no-export path both end here, returning
                        // whichever leg string was built last.
                        blnSuccess = true;
                    }
                    else
                    {
                        strMurexString = "";
                        blnSuccess = false;
                        // Writes the reason into the shared dtReturnDataAMD table. That table must
                        // already hold a row with a strMessage column, or this line throws and
                        // becomes a FaultException.
                        dtReturnDataAMD.Rows[0]["strMessage"] = "The deal " + oParameterForMurexStringDataContract.DealNum.ToString() + " can not be found for Murex String Generation";
                        return blnSuccess;
                    }
                }

                // Reached only when Read_MurexInfo_From_Database returns false; blnSuccess is
                // still false and strMurexString keeps the caller's value.
                return blnSuccess;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Round Fn
        /// </summary>
        /// <param name="I_Asset"></param>
        /// <param name="Return_Amount"></param>
        public void Round_Amount_For_Currency(string I_Asset, ref double Return_Amount)
        {
            double dblAssetDefDecimal = 0;

            // Decimal places come from the class-level dtAssetDef table; AssetDefDecimalAmount
            // falls back to 2 when the asset is unknown or the lookup fails.
            dblAssetDefDecimal = AssetDefDecimalAmount(dtAssetDef, I_Asset);

            // Math.Round here rounds midpoints to even, and Convert.ToInt32 rounds a fractional
            // configured count to the nearest integer. More than 15 places makes Math.Round throw,
            // and this method does not catch that.
            if (dblAssetDefDecimal > 0)
            {
                Return_Amount = Math.Round(Return_Amount, Convert.ToInt32(dblAssetDefDecimal));
            }
            else if(dblAssetDefDecimal == 0)
            {
                // A configured zero is handled like the default and rounds to two places. A
                // negative configured count matches neither branch and leaves the amount
                // unrounded.
                Return_Amount = Math.Round(Return_Amount, 2);
            }
        }


        /// <summary>
        /// Asset Def
        /// </summary>
        /// <param name="dtAssetDef"></param>
        /// <param name="I_Asset"></param>
        /// <returns></returns>
        public double AssetDefDecimalAmount(DataTable dtAssetDef, string I_Asset)
        {
            // Starts at 2. That value is returned for an empty table, for no matching Code, for a
            // DBNull DecimalAmount, and for any exception such as a null table or a null asset
            // code.
            double dblAssetDefDecimal = 0;
            dblAssetDefDecimal = 2;
            try
            {
                if (dtAssetDef.Rows.Count > 0)
                {
                    // Single quotes in the code are doubled so the DataTable filter stays a valid
                    // string literal. The code is trimmed first, so " ABC " matches a row whose
                    // Code is ABC.
                    DataRow[] dr = dtAssetDef.Select("Code = " + "'" + I_Asset.Trim().Replace("'", "''") + "'");
                    // If Code is duplicated, only the first matching row is used.
                    if (dr != null && dr.Length > 0 && dr[0]["DecimalAmount"] != DBNull.Value)
                    {
                        dblAssetDefDecimal = Convert.ToDouble(dr[0]["DecimalAmount"]);
                    }
                }
            }
            catch (Exception)
            {
                dblAssetDefDecimal = 2;
            }

            return dblAssetDefDecimal;
        }




        /// <summary>
        /// Alt Ccy
        /// </summary>
        /// <param name="I_CcyPair"></param>
        /// <returns></returns>
        public string GetAlternateCcy(string I_CcyPair)
        {
            string strAlternateCcy = null;

            strAlternateCcy = String.Empty;

            int intSeparatorPos = 0;

            // Returns the trimmed text after the first hyphen, so "EUR-USD" and "EUR - USD" both
            // give "USD". A pair with no hyphen, or one that starts with a hyphen, yields an empty
            // string, and a null pair throws.
            intSeparatorPos = I_CcyPair.IndexOf("-");

            if (intSeparatorPos > 0)
            {
                strAlternateCcy = I_CcyPair.Substring(intSeparatorPos + 1).Trim();
            }

            return strAlternateCcy;
        }


        /// <summary>
        /// Calcualte
        /// </summary>
        /// <param name="OptionPremiumAmount"></param>
        /// <param name="OptionNotional"></param>
        /// <returns></returns>
        public double CalOptionPremPercentage(double OptionPremiumAmount, double OptionNotional)
        {
            // Premium as a percentage of notional, e.g. 5,000 on 100,000 gives 5; the notional
            // passes through Core_Number.ZeroCheck before the division.
            return OptionPremiumAmount / Core_Number.ZeroCheck(OptionNotional) * 100;
        }

        /// <summary>
        /// Calculate_Customer_Premium_Payable
        /// </summary>
        /// <param name="dtdata"></param>
        /// <param name="oConfigsDataContract"></param>
        /// <param name="oSaveDealDataDataContract"></param>
        /// <param name="O_dblPremiumPayable"></param>
        /// <returns></returns>
        private bool Calculate_Customer_Premium_Payable(
            System.Data.DataTable dtdata
            , ConfigsDataContract oConfigsDataContract
            , SaveDealDataDataContract oSaveDealDataDataContract
            , ref double O_dblPremiumPayable
  )
        {
            // Any failure, such as an empty table, a missing column or a non-numeric value,
            // returns false and leaves O_dblPremiumPayable unchanged.
            try
            {
                double dblOrdinaryInterestAmount = 0;
                double dblNotional = 0;

                double dblMarkeyYield = 0;

                int intDepositMaturityDays = 0;
                double dblInterestAtMat = 0;
                double dblDepositCcyYearBasis = 0;

                // Every input is taken from the first row of dtdata only.
                dblNotional = Convert.ToDouble(dtdata.Rows[0]["OptionNotional"]);

                // Market yield plus money-market spread, each stripped of thousands separators
                // first, so "1,234.5" becomes 1234.5. The sum is the percentage rate used for
                // ordinary interest.
                dblMarkeyYield = Convert.ToDouble(dtdata.Rows[0]["MktYield"].ToString().Replace(",","")) + Convert.ToDouble(dtdata.Rows[0]["MMSpread"].ToString().Replace(",", ""));

                intDepositMaturityDays = Convert.ToInt32(dtdata.Rows[0]["MaturityDays"]);

                dblInterestAtMat = Convert.ToDouble(dtdata.Rows[0]["InterestAtMat"]);

                // The short-term deposit year basis is the divisor;
                // Calculate_Ordinary_Interest_Amount returns 0 when it is 0.
                dblDepositCcyYearBasis = oSaveDealDataDataContract.p_dblDepoShortTermYearBasis;

                // The result is rounded to the deposit asset's decimal places using the configured
                // ordinary-interest rounding method.
                dblOrdinaryInterestAmount = Calculate_Ordinary_Interest_Amount(
                    oConfigsDataContract
                    , oSaveDealDataDataContract
                    , dblMarkeyYield
                    , dblNotional
                    , intDepositMaturityDays
                    , dblDepositCcyYearBasis
                    , Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)
                    , oConfigsDataContract.OrdinaryInterestAmountRoundingMethod
   );

                // When this flag is set, payable is the premium received less the absolute total
                // margin, and the ordinary interest just computed does not affect the result.
                if (oConfigsDataContract.DCDDEN_CalculatePremPayableFromPremRec)
                {
                    
                    O_dblPremiumPayable = Calculate_Premium_Payable_Amount_FromPremRcvd(
                        Convert.ToDouble(dtdata.Rows[0]["OptionPremiumAmount1"]),
                        Convert.ToDouble(dtdata.Rows[0]["TotalMarginAmount"])
                );
                }
                else
                {

                    // Otherwise payable is interest at maturity less ordinary interest, e.g. 1,500
                    // minus 1,000 gives 500.
                    O_dblPremiumPayable = Calculate_Premium_Payable_Amount(
                        dblInterestAtMat
                        , dblOrdinaryInterestAmount
   );
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Calculate_Ordinary_Interest_Amount
        /// </summary>
        /// <param name="oConfigsDataContract"></param>
        /// <param name="oSaveDealDataDataContract"></param>
        /// <param name="I_dblBoardRatePct"></param>
        /// <param name="I_dblNotional"></param>
        /// <param name="I_intDepositMaturityDays"></param>
        /// <param name="I_dblDepositCcyYearBasis"></param>
        /// <param name="I_intRoundingDecimals"></param>
        /// <param name="I_strRoundingMethod"></param>
        /// <returns></returns>
        private double Calculate_Ordinary_Interest_Amount(
            ConfigsDataContract oConfigsDataContract    
            ,SaveDealDataDataContract oSaveDealDataDataContract
            ,double I_dblBoardRatePct
            ,double I_dblNotional
            ,int I_intDepositMaturityDays
            ,double I_dblDepositCcyYearBasis
            ,int I_intRoundingDecimals
            ,string I_strRoundingMethod
      )
        {
            double dblAmt = 0;

            try
            {
                dblAmt = 0;

                // A zero year basis returns 0 before any division or rounding takes place.
                if (I_dblDepositCcyYearBasis == 0)
                {
                    return 0;
                }

                // Only the exact string "Y" selects the year-boundary split. The deal's long-term
                // year basis is passed as the leap-year basis, and this method's basis as the
                // non-leap one.
                if (oConfigsDataContract.CalculateSplitInterestWithSpecialLeapYearBasis == "Y")
                {
                    dblAmt = Calc_Interest_Amount_With_LeapYear_Handling(
                        Convert.ToDouble(I_dblNotional)
                        , Convert.ToDouble(I_dblBoardRatePct)
                        , Convert.ToInt32(I_intDepositMaturityDays)
                        , Convert.ToInt64(I_dblDepositCcyYearBasis)
                        , Convert.ToInt64(oSaveDealDataDataContract.p_intLongTermYearBasis)
                        , oSaveDealDataDataContract.p_ValueDate
                        , oSaveDealDataDataContract.p_MaturityDate
                        , oConfigsDataContract
             );
                }
                else
                {
                    // Simple interest: 3.5 on 1,000,000 for 90 days over a basis of 365 gives
                    // 0.035 × 1,000,000 × 90 / 365 ≈ 8,630.137. The day count is an int, but
                    // dividing by the double basis avoids integer truncation.
                    dblAmt = (I_dblBoardRatePct / 100) * (I_dblNotional) * (I_intDepositMaturityDays / I_dblDepositCcyYearBasis);
                }

                // With 2 decimals and method R, 8,630.137 becomes 8,630.14.
                Format_Amount_With_Rounding_Method(ref dblAmt, I_intRoundingDecimals, I_strRoundingMethod);

                // Formats with group separators to the same number of decimals and parses the text
                // back in the current culture, which is a second rounding at those places. A parse
                // failure falls to the catch and returns 0.
                dblAmt = Convert.ToDouble(dblAmt.ToString("N" + I_intRoundingDecimals.ToString()));

                return dblAmt;
            }
            catch (Exception)
            {
                // Any exception, including one from the rounding helpers, yields 0 instead of
                // propagating.
                return 0;
            }
        }


        /// <summary>
        /// Format Amounts
        /// </summary>
        /// <param name="IO_dblAmount"></param>
        /// <param name="I_intDecimal"></param>
        /// <param name="I_strRoundingMethod"></param>
        public void Format_Amount_With_Rounding_Method(ref double IO_dblAmount, int I_intDecimal, string I_strRoundingMethod)
        {
            // The method code is trimmed and upper-cased, so " u " selects round-up, and any
            // unrecognised code rounds to nearest like R. A null code throws, and this method does
            // not catch it.
            switch (I_strRoundingMethod.Trim().ToUpper())
            {
                case "R":
                    IO_dblAmount = Math.Round(IO_dblAmount, I_intDecimal);
                    break;
                case "U":
                    // U, D and T work on the amount's current-culture string form, so their digit
                    // counting depends on that text using "." as the decimal separator.
                    IO_dblAmount = RoundUp(Convert.ToString(IO_dblAmount), Convert.ToDouble(I_intDecimal));
                    break;
                case "D":
                    IO_dblAmount = RoundDown(Convert.ToString(IO_dblAmount), I_intDecimal);
                    break;
                case "T":
                    IO_dblAmount = TruncateAmount(Convert.ToString(IO_dblAmount), I_intDecimal);
                    break;
                default:
                    IO_dblAmount = Math.Round(IO_dblAmount, I_intDecimal);
                    break;
            }
        }



        /// <summary>
        /// RoundU
        /// </summary>
        /// <param name="I_strAmount"></param>
        /// <param name="I_dblDecimal"></param>
        /// <returns></returns>
        public double RoundUp(string I_strAmount, double I_dblDecimal)
        {
            double dblAmt = 0;
            int intLengthDeci = 0;
            int intLengthInt = 0;

            try
            {
                dblAmt = Convert.ToDouble(I_strAmount);

                // Position of the decimal point. Only "." is recognised, so an integer, or text
                // without ".", is returned as parsed.
                intLengthDeci = I_strAmount.IndexOf(".");

                if (intLengthDeci > 0)
                {
                    // Despite its name, intLengthInt counts the digits after the point: "12.3456"
                    // gives 4.
                    intLengthInt = I_strAmount.Length - 1 - I_strAmount.IndexOf(".");
                }

                if ((intLengthDeci > 0) & (intLengthInt > 0))
                {
                    // If the requested places already cover every digit, the value is returned
                    // unchanged.
                    if (I_dblDecimal >= intLengthInt)
                    {
                        dblAmt = Convert.ToDouble(I_strAmount);
                    }
                    else if (I_dblDecimal < intLengthInt)
                    {
                        // Keeps the requested places and adds one unit in the last place:
                        // "12.3456" with 2 gives "12.34" + 0.01 ≈ 12.35. For a negative amount the
                        // addition moves toward zero: "-12.3456" gives about -12.33.
                        dblAmt = Convert.ToDouble(I_strAmount.Substring(0, Convert.ToInt32(intLengthDeci) + Convert.ToInt32(I_dblDecimal) + 1)) + (1 / Math.Pow(10, I_dblDecimal));
                    }
                }

                return dblAmt;
            }
            catch (Exception)
            {
                // A parse or substring failure returns whatever dblAmt held at that point: the
                // parsed amount, or 0.
                return dblAmt;
            }
        }

        /// <summary>
        /// RoundDn
        /// </summary>
        /// <param name="I_strAmount"></param>
        /// <param name="I_dblDecimal"></param>
        /// <returns></returns>
        public double RoundDown(string I_strAmount, double I_dblDecimal)
        {
            double dblAmt = 0;
            int intLengthDeci = 0;

            try
            {
                dblAmt = Convert.ToDouble(I_strAmount);

                // Only "." is recognised; without it the parsed amount is returned as it is.
                intLengthDeci = I_strAmount.IndexOf(".");

                if (intLengthDeci > 0)
                {
                    // Keeps the requested places by cutting the string, so "12.3456" with 2 gives
                    // 12.34 and "-12.3456" gives -12.34. If the text has fewer decimals than
                    // requested, Substring throws and the catch returns the parsed amount
                    // unchanged.
                    dblAmt = Convert.ToDouble(I_strAmount.Substring(0, Convert.ToInt32(intLengthDeci) + Convert.ToInt32(I_dblDecimal) + 1));
                }

                return dblAmt;
            }
            catch (Exception)
            {
                return dblAmt;
            }
        }


        /// <summary>
        /// TruncateAmount
        /// </summary>
        /// <param name="I_strAmount"></param>
        /// <param name="I_lngTruncatePlaces"></param>
        /// <returns></returns>
        public double TruncateAmount(string I_strAmount, long I_lngTruncatePlaces)
        {
            // Nothing in this method is caught, so a conversion failure propagates. Reached
            // through method T of Format_Amount_With_Rounding_Method, such a failure ends in
            // Calculate_Ordinary_Interest_Amount's catch, which returns 0.
            int intLengthAmount = 0, intLengthDeci = 0, intLength = 0;

            intLength = 20;

            // Reformats the amount with 20 decimal places and current-culture group separators, so
            // the index arithmetic below works on this formatted text rather than on the caller's
            // string.
            I_strAmount = Convert.ToDouble(I_strAmount).ToString("N" + intLength.ToString());

            if ((Convert.ToInt32(I_strAmount)) != 0)
            {
                intLengthDeci = I_strAmount.IndexOf(".");

                if (intLengthDeci != 0)
                {
                    intLengthAmount = I_strAmount.Length - 1 - I_strAmount.IndexOf(".");

                    if (intLengthAmount > I_lngTruncatePlaces)
                    {
                        I_strAmount = I_strAmount.Substring(0, Convert.ToInt32(intLengthDeci) + Convert.ToInt32(I_lngTruncatePlaces));
                    }
                    else
                    {
                        if (intLengthAmount.ToString().Length != 2)
                        {
                            I_strAmount = Convert.ToDouble(I_strAmount).ToString("####,0000,00.00");
                        }
                    }
                }
            }

            return Convert.ToDouble(I_strAmount);

        }




        /// <summary>
        /// Calculate Ordinary Interest Amount with leap year consideration
        /// </summary>
        /// <param name="I_dblAmount"></param>
        /// <param name="I_dblYield"></param>
        /// <param name="I_lngDepositDays"></param>
        /// <param name="I_lngNonLeapYearBasis"></param>
        /// <param name="I_lngLeapYearBasis"></param>
        /// <param name="I_strValueDate"></param>
        /// <param name="I_strMaturityDate"></param>
        /// <param name="oConfigsDataContract"></param>
        /// <returns></returns>
        public double Calc_Interest_Amount_With_LeapYear_Handling(
            double I_dblAmount
            ,double I_dblYield
            ,int I_lngDepositDays
            ,long I_lngNonLeapYearBasis
            ,long I_lngLeapYearBasis
            ,string I_strValueDate
            ,string I_strMaturityDate
            ,ConfigsDataContract oConfigsDataContract
       )
        {

            double dblInterestAmount = 0;
            long lngInterestCountingDays = 0;
            long lngNextYearCountingDays = 0;
            double dblNextYearInterestAmount = 0;
            long lngInterestCountingBasis = 0;
            long lngNextYearBasis = 0;

            try
            {
                // The value date's year, routed through Core_Date.PelroRioDate and converted to
                // int, picks the basis for the days counted up to the year boundary: the leap
                // basis in a leap year, otherwise the non-leap basis.
                if (IsLeapYear(Convert.ToInt32(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToString(Convert.ToDateTime(I_strValueDate).Year)))))
                {
                    lngInterestCountingBasis = I_lngLeapYearBasis;
                }
                else
                {
                    lngInterestCountingBasis = I_lngNonLeapYearBasis;
                }

                // The maturity year likewise picks the basis for the days from 1 January of that
                // year onward.
                if (IsLeapYear(Convert.ToInt32(PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Convert.ToString(Convert.ToDateTime(I_strMaturityDate).Year)))))
                {
                    lngNextYearBasis = I_lngLeapYearBasis;
                }
                else
                {
                    lngNextYearBasis = I_lngNonLeapYearBasis;
                }

                // When both dates fall in the same year, a single simple-interest calculation uses
                // the passed deposit days and the value year's basis.
                if (Convert.ToDateTime(I_strValueDate.Trim()).Year == Convert.ToDateTime(I_strMaturityDate.Trim()).Year)
                {
                    dblInterestAmount = Calc_Enhanced_Yield_Amount(Convert.ToDouble(I_dblAmount), Convert.ToDouble(I_dblYield), Convert.ToInt32(I_lngDepositDays), Convert.ToInt32(lngInterestCountingBasis));
                }
                else
                {
                    string currYear = Convert.ToDateTime(oConfigsDataContract.Global_Server_Date).Year.ToString();
                    // Days from the value date to 1 January of the maturity year. If the deal
                    // spans more than one year boundary, every day before the maturity year uses
                    // the value year's basis.
                    lngInterestCountingDays = (Convert.ToDateTime("01-Jan-" + Core_Date.PelroRioDate(Convert.ToString(Convert.ToDateTime(I_strMaturityDate).Year))) - Convert.ToDateTime(Core_Date.PelroRioDate(Convert.ToDateTime(I_strValueDate)))).Days;
                    // Days from 1 January of the maturity year to the maturity date. In this
                    // branch the passed deposit-day count is not used, because both parts come
                    // from the dates.
                    lngNextYearCountingDays = (Convert.ToDateTime(Core_Date.PelroRioDate(Convert.ToDateTime(I_strMaturityDate))) - Convert.ToDateTime("01-Jan-" + Core_Date.PelroRioDate(Convert.ToString(Convert.ToDateTime(I_strMaturityDate).Year)))).Days;

                    // For example, 1,000,000 at 5 with 17 days over 365 and 73 days over 366 gives
                    // about 2,328.77 + 9,972.68 = 12,301.45. The leading double keeps the long
                    // divisions in floating point.
                    double dblInterestAmt1 = I_dblAmount * I_dblYield / 100 * lngInterestCountingDays / lngInterestCountingBasis;
                    dblNextYearInterestAmount = I_dblAmount * I_dblYield / 100 * lngNextYearCountingDays / lngNextYearBasis;

                    dblInterestAmount = dblInterestAmt1 + dblNextYearInterestAmount;
                }

                return dblInterestAmount;
            }
            catch (Exception)
            {
                // Unparseable dates or other failures give 0 interest instead of an exception.
                dblInterestAmount = 0;
                return dblInterestAmount;
            }

        }


        /// <summary>
        /// IsLeapYear
        /// </summary>
        /// <param name="intYear"></param>
        /// <returns></returns>
        private bool IsLeapYear(int intYear)
        {
            bool blnIsLeapYear = false;

            blnIsLeapYear = false;

            // Gregorian rule: a year divisible by 4 is leap, except that a year divisible by 100
            // is leap only if it is also divisible by 400.
            if (intYear % 4 == 0)
            {
                if (intYear % 100 == 0)
                {
                    if (intYear % 400 == 0)
                    {
                        blnIsLeapYear = true;
                    }
                }
                else
                {
                    blnIsLeapYear = true;
                }
            }

            return blnIsLeapYear;
        }


        /// <summary>
        /// Calc_Enhanced_Yield_Amount
        /// </summary>
        /// <param name="dblPrinciple"></param>
        /// <param name="dblEnhancedYield"></param>
        /// <param name="intDepoDays"></param>
        /// <param name="intDepoBasis"></param>
        /// <returns></returns>
        private double Calc_Enhanced_Yield_Amount(double dblPrinciple, double dblEnhancedYield, int intDepoDays, int intDepoBasis)
        {
            // Simple interest, principal × rate% × days / basis: 1,000,000 at 4 for 90 days over
            // 360 gives 10,000. Evaluation runs left to right from a double, so the int division
            // never truncates, and a zero basis yields infinity or NaN rather than an exception.
            return dblPrinciple * dblEnhancedYield / 100 * intDepoDays / intDepoBasis;
        }


        /// <summary>
        /// Calculate Customer Premium Payable 
        /// </summary>
        /// <param name="PremiumReceivable"></param>
        /// <param name="MarginInDepoCcy"></param>
        /// <returns></returns>
        public double Calculate_Premium_Payable_Amount_FromPremRcvd(double PremiumReceivable, double MarginInDepoCcy)
        {
            try
            {
                // The margin's sign is ignored: 12,000 received with a margin of -2,000 or 2,000
                // gives 10,000.
                return (PremiumReceivable - Math.Abs(MarginInDepoCcy));
            }
            catch (Exception)
            {
                return 0;
            }
        }


        /// <summary>
        /// Calculate Customer Premium Payable 
        /// </summary>
        /// <param name="I_dblTotalInterestAmount"></param>
        /// <param name="I_dblOrdinaryInterestAmount"></param>
        /// <returns></returns>
        public double Calculate_Premium_Payable_Amount(double I_dblTotalInterestAmount, double I_dblOrdinaryInterestAmount)
        {
            try
            {
                // Total interest at maturity less ordinary interest; a negative difference is
                // returned as it is.
                return (I_dblTotalInterestAmount - I_dblOrdinaryInterestAmount);
            }
            catch (Exception)
            {
                return 0;
            }
        }


    }
}
