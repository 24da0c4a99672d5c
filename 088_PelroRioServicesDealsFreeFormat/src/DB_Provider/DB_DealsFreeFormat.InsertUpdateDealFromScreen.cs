/*
 * Saves a deal entered on a screen as one database transaction. It builds INSERT statements as
 * text for the Deals, DealsMisc and Deals_Info tables and a Processing_Status row, and runs each
 * one only after the previous one succeeds. It then optionally marks the source deal with its
 * child, writes FX option legs, updates customer dormancy data and a deal life cycle record. Each
 * column list and its value list grow under matching configuration switches and column-existence
 * flags from ParameterForDealDataContract. Failures return false after a rollback, and the
 * entity-length error also leaves its text in the class-level dtReturnDataFFI table.
 */
using System;
using PelroRio.SVCLib.Core.DB;
using System.Data;
using System.Text;
using PelroRio.Services.DealsFreeFormat.DataContract;
using PelroRio.SVCLib.Core;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.DealsFreeFormat.DB_Provider
{
    public partial class DB_DealsFreeFormat
    {

        #region DB_Insert_Update_Deal_From_Screen


         /// <summary>
         /// Returns true when the deal and its dependent rows were written and committed, and false
         /// after a rollback. oSaveDealDataDataContract supplies every value written and is also
         /// changed: Deals_OptionTime is overwritten with the database server time.
         /// oConfigDataContract supplies feature switches, modes and dates.
         /// oParameterForDealDataContract says which optional columns exist in the target tables.
         /// oCustomerTransactionDataContract is filled in only for the dormancy step. The
         /// class-level fields SQL, dtReturnDataFFI and dtCrossDef are read or replaced during the
         /// call.
         /// </summary>
         public bool DB_Insert_Update_Deal_From_Screen(SaveDealDataDataContract oSaveDealDataDataContract, ConfigsDataContract oConfigDataContract, ParameterForDealDataContract oParameterForDealDataContract,CustomerTransactionDataContract oCustomerTransactionDataContract)
        {
            // Starts null, so the method always obtains its own accessor below. That same accessor
            // is passed to every helper, so all their statements run inside the one transaction
            // opened here.
            IFINIQDBAccess accessor = null;

            // Stays empty unless multi-entity mode finds an Entity_Master row. Its trimmed length
            // decides whether an entity-based deal reference can be built.
            string strEntityCode = string.Empty;
            // Built from either the entity code or the DC prefix before any insert runs. It is
            // stored later in DealsMisc.Reference_Number.
            string strDealReferenceNum = string.Empty;
            // Holds the UPDATE that stamps the new option ID as Child_Deal_Num on the source deal.
            // It stays empty in DCDFFI mode, and that emptiness decides later whether it is
            // executed.
            StringBuilder sbChildDealSQL = new StringBuilder();
            // Must be T for the FX, dormancy and life-cycle steps to run; it is set in the
            // child-deal step.
            string strContinueFlag = string.Empty;
            // SQL is a class-level builder shared by every statement. Each statement starts from a
            // new instance, so no text from an earlier call or statement carries over into the
            // next one.
            SQL = new StringBuilder();

            // True when this method owns the transaction. Every commit and rollback below is
            // guarded by it. On most failure paths it is reset to false and that false is returned
            // as the result.
            bool blnTransControl = false;
            bool processStatus = false;
            // Number of decimal places for the spot and strike rates, taken from the cross
            // definition of the good-order currency pair.
            int intNoOfDecimals = 0; 
            DataRow dr;

            // A single slot, used only for the one parameter of the entity lookup.
            IDbDataParameter[] Parameters;

            try
            {
                // accessor is always null at this point, so this branch always runs. The method
                // opens an accessor on the DCD database and marks itself as the owner of the
                // transaction.
                if (accessor == null)
                {
                    accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                    blnTransControl = true;
                }
                if (blnTransControl)
                {
                    // The transaction starts before any read or write, so the FX number
                    // reservation and the entity lookup also run on the transacted accessor.
                    accessor.BeginTransaction(OnErrorAction.RollBack);
                }

                // Prepares the shared result table with a message column, a flag column and a
                // single row. The entity-length failure below is the only path here that writes
                // into it.
                dr = dtReturnDataFFI.NewRow();
                dtReturnDataFFI.Columns.Add("strMessage", typeof(System.String));
                dtReturnDataFFI.Columns.Add("strFlag", typeof(System.Boolean));
                dtReturnDataFFI.Rows.Add(dr);

                Parameters = new IDbDataParameter[1];

                // Stays 0 unless automatic option export is on. A reserved number is later written
                // unquoted to Deals_Info.Option_Link_No and used as the number of the first FX
                // leg.
                long CurrentYear_FXOptionNo = 0;
                if (oConfigDataContract.AutogenOptionExportDetails == "Y")
                {
                    // The reservation happens before the deal insert and on the transaction's
                    // accessor. Any work Get_Next_FX_DealNo does through it therefore shares the
                    // deal's commit or rollback.
                    CurrentYear_FXOptionNo = Get_Next_FX_DealNo(accessor);
                }

                 // IsMultiEntityEnabled is compared as trimmed upper-case text, so y and Y both
                 // turn on the entity lookup. Any other value leaves the entity code empty.
                 if (oConfigDataContract.IsMultiEntityEnabled.ToString().Trim().ToUpper() == "Y")
                {
                    DataTable dtEntity = new DataTable();
                    SQL = new StringBuilder();
                    // Entity_Master is read from the common database with NOLOCK. The entity ID is
                    // passed as a string parameter rather than concatenated into the text.
                    SQL.Append(" SELECT Entity_Code FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master WITH (NOLOCK) WHERE Entity_ID =@entityID");
                    Parameters[0] = accessor.GetINParameter("@entityID", oConfigDataContract.lngEntityId.ToString() , DbType.String);
                    dtEntity = accessor.GetDataTable(SQL.ToString(), Parameters);

                   
                    // If no row matches, strEntityCode stays empty. That empty code then fails the
                    // length check below whenever entity-based references are switched on.
                    if (dtEntity.Rows.Count > 0)
                    {
                        strEntityCode = Convert.ToString(dtEntity.Rows[0]["Entity_Code"]);
                    }

                }
                else
                {
                    // With multi-entity mode off there is no code. An entity-based reference can
                    // then only pass the length check if Entity_Code_Character_Length is 0.
                    strEntityCode = "";
                }
                // Accepts YES or Y in any letter case. Example: with entity code AB, a configured
                // length of 2 and O_lngOptionID 1234, the reference is AB00001234, because the
                // format #00000000 pads to at least eight digits. A nine-digit ID keeps all nine
                // digits.
                if (oConfigDataContract.DealReferenceByEntity.Trim().ToUpper() == "YES" || oConfigDataContract.DealReferenceByEntity.Trim().ToUpper() == "Y")
                {
                    if (strEntityCode.Trim().Length == oConfigDataContract.Entity_Code_Character_Length)
                    {
                        strDealReferenceNum = strEntityCode  + oSaveDealDataDataContract.O_lngOptionID.ToString("#00000000");
                    }
                    else
                    {
                        // Nothing has been inserted yet. The message stays in the shared table for
                        // the caller, the transaction is rolled back and false is returned.
                        dtReturnDataFFI.Rows[0]["strMessage"] = "Entity code must be " + oConfigDataContract.Entity_Code_Character_Length.ToString() + " character in length, please contact System Administrator";
                        processStatus = false;
                        if (blnTransControl)
                        {
                            accessor.RollBackTransaction(true);
                        }
                        return processStatus;
                    }
                }
                else
                {
                    // Fallback reference: DC, then the last two digits of the four-digit year of
                    // Global_Server_Date, then the option ID padded to at least six digits. An ID
                    // of 1234 therefore gives DC, the two year digits and 001234.
                    strDealReferenceNum = "DC" + Convert.ToDateTime(oConfigDataContract.Global_Server_Date).Year.ToString().Substring(2) + oSaveDealDataDataContract.O_lngOptionID.ToString("#000000");
                }


                #region "Insert Deal Information - Live"

                // The Deals column list is built first and the VALUES list after it, using the
                // same conditions in the same order. A column added or moved here needs its value
                // added or moved at the matching place below. Otherwise the insert fails, or
                // values land in the wrong columns.
                SQL = new StringBuilder();
                SQL.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals ");
                SQL.Append(" (OptionID ,OptionDate,OptionTime,CustomerId,Customer,CurrencyPairId,CurrencyPairMnemonic,DepositCurrency,AlternateCurrency,OptionNotional,");
                SQL.Append(" OptionSpotRate,OptionStrikeRate,ValueDays,OptionValueDate,MaturityDays,OptionMaturity,DealerId,DealerName,BookId,BookName,MktPremium,");
                SQL.Append(" PremSpread,MktYield,MMSpread,TotalPremium,AnnualPremium,RoundingFactor,TotalYield,OptionEnhancedYield,OptionEmailCounter,OptionLowerBarrier,");
                SQL.Append(" OptionUpperBarrier,OptionBarrierCrossDate,PI_Type1,PI_Account1,PI_Type2,PI_Account2,PI_Type3,PI_Account3,PI_Type4,PI_Account4,OptionActivationFlag");

                
                // The p_blnIs flags report whether an optional column exists in the target table,
                // so the statement names only columns the schema has. Configuration flags, by
                // contrast, switch whole feature groups on or off.
                if (oParameterForDealDataContract.p_blnIsRMIdExists)
                {
                    SQL.Append(" ,RM_ID");
                }
                if (oParameterForDealDataContract.p_blnIsValueDaysType)
                {
                    SQL.Append(" ,Value_Days_Type");
                }



                // Loan_To_Value is named only when LTV capture is exactly Y. The matching value
                // block checks the same text.
                if (oConfigDataContract.CaptureLTVAtDealLevel == "Y")
                {
                    SQL.Append(" ,Loan_To_Value");
                }

                // Four time-zone columns are added as a group. The hub date and time come from the
                // database clock; the local date and time come from configured dates.
                if (oConfigDataContract.EnableTimeZone)
                {
                    SQL.Append(" ,Hub_Business_Date");
                    SQL.Append(" ,Hub_Deal_Creation_Time");
                    SQL.Append(" ,Local_Business_Date");
                    SQL.Append(" ,Local_Deal_Creation_Time");
                }

               
                    // The metal columns are considered only when metal processing is enabled. Each
                    // one is then still gated by its own existence flag.
                    if (oConfigDataContract.AllowSpecialProcessingForMetalsInDCD == "Y")
                    {
                        if (oParameterForDealDataContract.p_blnIsExistDepoCcyMetalYN)
                        {
                            SQL.Append(" ,DepoCcyMetalYN");
                        }
                        if (oParameterForDealDataContract.p_blnIsExistAltCcyMetalYN)
                        {
                            SQL.Append(" ,AltCcyMetalYN");
                        }
                        if (oParameterForDealDataContract.p_blnIsExistSubProductCode)
                        {
                            SQL.Append(" ,SubProductCode");
                        }
                    }
                

                // Book ID and name pairs for the dealing RM and for the customer, each switched by
                // its own configuration flag.
                if (oConfigDataContract.CaptureDealingRMsBookNameIDAtDealLevel == "Y")
                {
                    SQL.Append(" ,DRM_BookID");
                    SQL.Append(" ,DRM_BookName");
                }

                if (oConfigDataContract.CaptureCustomersBookNameIDAtDealLevel == "Y")
                {
                    SQL.Append(" ,Customer_BookID");
                    SQL.Append(" ,Customer_BookName");
                }
               
                    // The delta amounts and the tax-split yield and premium columns that follow
                    // are each optional on their own, with no shared switch.
                    if (oParameterForDealDataContract.p_blnIsExistDealsDCDeltaAmt)
                    {
                        SQL.Append(" ,DC_Delta_Amount");
                    }
                
               
                    if (oParameterForDealDataContract.p_blnIsExistDealsACDeltaAmt)
                    {
                        SQL.Append(" ,AC_Delta_Amount");
                    }
                
                
                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustYield_BeforeTax)
                    {
                        SQL.Append(" ,CustYield_BeforeTax");
                    }
                
                
                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustPremiumPct_BeforeTax)
                    {
                        SQL.Append(" ,CustPremiumPct_BeforeTax");
                    }
                
                
                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustAnnPremium_BeforeTax)
                    {
                        SQL.Append(" ,CustAnnPremium_BeforeTax");
                    }
                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustPremiumPct)
                    {
                        SQL.Append(" ,CustPremiumPct");
                    }
                
                
                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustAnnPremium)
                    {
                        SQL.Append(" ,CustAnnPremium");
                    }

                    if (oParameterForDealDataContract.p_blnIsExistDeals_MktYield_AfterTax)
                    {
                        SQL.Append(" ,MktYield_AfterTax");
                    }
                   
                    if (oParameterForDealDataContract.p_blnIsExistDeals_NetFDRate_BeforeTax)
                    {
                        SQL.Append(" ,NetFDRate_BeforeTax");
                    }
                    if (oParameterForDealDataContract.p_blnIsExistDeals_NetFDRate_AfterTax)
                    {
                        SQL.Append(" ,NetFDRate_AfterTax");
                    }
                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustYield_AfterTax)
                    {
                        SQL.Append(" ,CustYield_AfterTax");
                    }
                
    
                // Principal protection adds five columns together. The DealsMisc insert adds its
                // own principal-protection group under the same switch.
                if (oConfigDataContract.EnablePrincipalProtection == "Y")
                {
                    SQL.Append(" ,PrincipalProtected_YN");
                    SQL.Append(" ,Actual_RM_Margin_Pct");
                    SQL.Append(" ,Principal_Protection_Pct");
                    SQL.Append(" ,Principal_Protection_Cost");
                    SQL.Append(" ,Principal_Protection_Cost_Amt");
                }

                
                    // The DT_ trade, value and maturity date columns are optional per column.
                    if (oParameterForDealDataContract.p_blnIsExistDeals_DT_Trade_Date)
                    {
                        SQL.Append(" ,DT_Trade_Date");
                    }
                
                    if (oParameterForDealDataContract.p_blnIsExistDeals_DT_Value_Date)
                    {
                        SQL.Append(" ,DT_Value_Date");
                    }
                
                    if (oParameterForDealDataContract.p_blnIsExistDeals_DT_Maturity_Date)
                    {
                        SQL.Append(" ,DT_Maturity_Date");
                    }
                    // These twelve columns are always present. They sit after all the optional
                    // groups above, so their values must follow the matching optional value
                    // groups.
                    SQL.Append(" ,Vega_Value_Amt,Gamma_Value_Amt,Theta_Value_Amt,Rho_Value_Amt,PI_Type5,PI_Account5,Vega_Value,Gamma_Value,Theta_Value,Rho_Value,StaticField1,NewToDCI");

                
                    // The two bank buy and sell option premium columns depend on a boolean switch
                    // rather than a Y text flag.
                    if (oConfigDataContract.DCDDEN_CalculatePrincipalProtectedNetPremium)
                    {
                        SQL.Append(" ,MktPrem_FS_BankBuy_Option");
                        SQL.Append(" ,MktPrem_FS_BankSell_Option");
                    }
                

                // The exotic columns depend only on product type DCX, not on any configuration
                // switch. Their barrier-type values come from the DCX-specific properties.
                if (oSaveDealDataDataContract.Deals_Info_Product_Type == "DCX")
                {
                    SQL.Append(" ,Exotic_DigitalRiskYN");
                    SQL.Append(" ,Exotic_Original_DigitalRiskYN");
                    SQL.Append(" ,Exotic_Spreading_Method");
                    SQL.Append(" ,Exotic_PremSpread_In_Vol");
                    SQL.Append(" ,Exotic_Spread_Multipler");
                    SQL.Append(" ,Exotic_Fixed_PremSpread");
                    SQL.Append(" ,Exotic_Stealth_Factor");
                    SQL.Append(" ,Exotic_Stealth_Charge");
                    SQL.Append(" ,Exotic_Fixed_Stealth_Charge");
                    SQL.Append(" ,OptionUpperBarrierType");
                    SQL.Append(" ,OptionLowerBarrierType");
                }
                // Multi-product columns are chosen by product type: TCD adds second-pair fields,
                // and TWX adds barrier types and barriers 2 to 4. Any other type adds none of
                // them, even with the multi-product switch on.
                if ((oConfigDataContract.DCDNET_EnableMultiProductFunctionality) && (oSaveDealDataDataContract.Deals_Info_Product_Type == "TCD"))
                {
                    SQL.Append(" ,Pair2_CurrencyPair");
                    SQL.Append(" ,Pair2_CallPut");
                    SQL.Append(" ,Pair2_GoodOrderYN");
                    SQL.Append(" ,Product_SubType");
                    SQL.Append(" ,Pair2_Spot");
                    SQL.Append(" ,Pair2_Strike");
                    SQL.Append(" ,Pair12_Corelation");
                    SQL.Append(" ,Pair2_GoodOrderLabel");
                    SQL.Append(" ,Pair2_Volatility");
                    SQL.Append(" ,Pair2_Ccy2_IR");
                    SQL.Append(" ,Pair12_CrossVolatility");
                    SQL.Append(" ,Pair12_Input_CV_CR_Flag");
                    SQL.Append(" ,D_Alternate_Ccy2");
                    SQL.Append(" ,Pair2_ForwardRate");
                }
                else if ((oConfigDataContract.DCDNET_EnableMultiProductFunctionality) && (oSaveDealDataDataContract.Deals_Info_Product_Type == "TWX"))
                {
                    SQL.Append(" ,OptionUpperBarrierType");
                    SQL.Append(" ,OptionUpperBarrier_2");
                    SQL.Append(" ,OptionLowerBarrierType");
                    SQL.Append(" ,OptionLowerBarrier_2");
                    SQL.Append(" ,OptionUpperBarrier_3");
                    SQL.Append(" ,OptionLowerBarrier_3");
                    SQL.Append(" ,OptionUpperBarrier_4");
                    SQL.Append(" ,OptionLowerBarrier_4");
                }
                // The option ID is written unquoted as a number. Almost every other value is
                // wrapped in single quotes and left to the database to convert to the column type.
                SQL.Append(" ) VALUES (");
                SQL.Append(oSaveDealDataDataContract.O_lngOptionID);
                // OptionDate is computed in SQL from the Deals_OptionDate text. It takes the first
                // seven characters of a CHAR(12) conversion with style 106, then appends a comma,
                // a space and the year that SQL Server parses from the same text.
                SQL.Append(" ,SUBSTRING(CONVERT(CHAR(12),'").Append(oSaveDealDataDataContract.Deals_OptionDate).Append("'").Append(" ,106),1,7) + ', ' + CAST(YEAR('").Append(oSaveDealDataDataContract.Deals_OptionDate).Append("'").Append(") AS VARCHAR) ");

                DataTable dtOptionTime = new DataTable();
                // Reads the database server's current time in style 8 (hh:mi:ss) and overwrites
                // Deals_OptionTime on the caller's contract. The stored time is therefore the
                // server's, not the screen's. If no row came back, the caller's value is kept.
                dtOptionTime = accessor.GetDataTable("SELECT CONVERT(Char(8), GetDate(), 8) AS ServerTime");
                if (dtOptionTime.Rows.Count > 0)
                {
                    oSaveDealDataDataContract.Deals_OptionTime = dtOptionTime.Rows[0]["ServerTime"].ToString();
                }
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionTime).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CustomerId).Append("'");
                // Free-text names pass through Core_String.gFixSQLString before they are quoted.
                // IDs, codes and numbers in this statement are appended as they are.
                SQL.Append(" ,'").Append(Core_String.gFixSQLString(oSaveDealDataDataContract.Deals_Customer)).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CurrencyPairId).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CurrencyPairMnemonic).Append("'");
                
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DepositCurrency).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_AlternateCurrency).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionNotional).Append("'");

                // The precision comes from the good-order pair through CrossDefDecimalRate over
                // the class-level dtCrossDef, not from Deals_CurrencyPairId. If Convert.ToInt32
                // cannot convert the result, the exception lands in the catch and the transaction
                // is rolled back.
                intNoOfDecimals = Convert.ToInt32(CrossDefDecimalRate(dtCrossDef, oSaveDealDataDataContract.strGoodOrderCcyPair));

                // Both rates are formatted to that precision and then stripped of commas. For
                // example, if the formatted text were 1,234.56789, the stored text would be
                // 1234.56789.
                SQL.Append(" ,'").Append(FormatRateUsingAssetDecimalRate (oSaveDealDataDataContract.Deals_OptionSpotRate.ToString(), intNoOfDecimals).Replace(",", "")).Append("'");
                SQL.Append(" ,'").Append(FormatRateUsingAssetDecimalRate(oSaveDealDataDataContract.Deals_OptionStrikeRate.ToString(), intNoOfDecimals ).Replace(",", "")).Append("'");

                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_ValueDays).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionValueDate).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_MaturityDays).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionMaturity).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DealerId).Append("'");
                SQL.Append(" ,'").Append(Core_String.gFixSQLString(oSaveDealDataDataContract.Deals_DealerName)).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_BookId).Append("'");
                SQL.Append(" ,'").Append(Core_String.gFixSQLString(oSaveDealDataDataContract.Deals_BookName)).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_MktPremium).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PremSpread).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_MktYield).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_MMSpread).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_TotalPremium).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_AnnualPremium).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_RoundingFactor).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_TotalYield).Append("'");


                int outputValueNoOfDecimals;
                // CustomerYieldRoundingDecimals is used only if it parses as an integer. Example:
                // a setting of 2 and a yield of 5.6789 give the N2 text 5.68. A blank or
                // non-numeric setting stores the yield text unchanged.
                bool isNumerical = int.TryParse(oConfigDataContract.CustomerYieldRoundingDecimals .ToString(), out outputValueNoOfDecimals);
                if (!string.IsNullOrEmpty(oConfigDataContract.CustomerYieldRoundingDecimals.ToString().Trim()) && (isNumerical != false))
                    SQL.Append(" ,'").Append(Convert.ToDouble(oSaveDealDataDataContract.Deals_OptionEnhancedYield).ToString("N" +oConfigDataContract.CustomerYieldRoundingDecimals.ToString() )).Append("'");
                else
                {
                     
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionEnhancedYield).Append("'");
                }





                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionEmailCounter ).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionLowerBarrier).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionUpperBarrier).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionBarrierCrossDate).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Type1).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Account1).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Type2).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Account2).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Type3).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Account3).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Type4).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Account4).Append("'");
                // OptionActivationFlag always starts as 0 for a deal entered from the screen.
                SQL.Append(" ,'0'");

                // From here on, each value block repeats the condition of its column block, in the
                // same order as the column list.
                if (oParameterForDealDataContract.p_blnIsRMIdExists)
                {
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.RM_ID).Append("'");  
                }


                if (oParameterForDealDataContract.p_blnIsValueDaysType)
                {
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Value_Days_Type).Append("'");  
                }


                if (oConfigDataContract.CaptureLTVAtDealLevel == "Y")
                {
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Loan_To_Value).Append("'");  
                }

                if (oConfigDataContract.EnableTimeZone)
                {
                    // Hub_Business_Date is the database's current date in style 106, with its
                    // spaces replaced by hyphens, giving dd-Mon-yyyy text. Hub_Deal_Creation_Time
                    // is the full database timestamp.
                    SQL.Append(" ,REPLACE(CONVERT(NVARCHAR(11),getDate(),106),' ','-')");
                    SQL.Append(" ,CONVERT(DATETIME,getDate())");

                    // The local business date and creation time come from configuration through
                    // Core_Date.PelroRioDate. They reflect the business date and the
                    // offset-adjusted server date, not the database clock.
                    SQL.Append(" ,'").Append(Core_Date.PelroRioDate(oConfigDataContract.Global_Business_Date)).Append("'");

                    SQL.Append(" ,'").Append(Core_Date.PelroRioDate(oConfigDataContract.Global_Server_Date_PostOffSet)).Append("'");

                }


                    // The metal values follow the same two-level condition as the metal columns:
                    // the feature switch first, then each existence flag.
                    if (oConfigDataContract.AllowSpecialProcessingForMetalsInDCD == "Y")
                    {
                        if (oParameterForDealDataContract.p_blnIsExistDepoCcyMetalYN)
                        {
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DepoCcyMetalYN).Append("'");
                        }
                        if (oParameterForDealDataContract.p_blnIsExistAltCcyMetalYN)
                        {
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_AltCcyMetalYN).Append("'");
                        }
                        if (oParameterForDealDataContract.p_blnIsExistSubProductCode)
                        {
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_SubProductCode).Append("'");
                        }
                    }
                
                   
                // Book names are escaped through gFixSQLString; book IDs are appended as they are.
                if (oConfigDataContract.CaptureDealingRMsBookNameIDAtDealLevel == "Y")
                {
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DRM_BookId).Append("'");
                    SQL.Append(" ,'").Append(Core_String.gFixSQLString(oSaveDealDataDataContract.Deals_DRM_BookName)).Append("'");
                }


                if (oConfigDataContract.CaptureCustomersBookNameIDAtDealLevel == "Y")
                {
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Customer_BookId).Append("'");
                    SQL.Append(" ,'").Append(Core_String.gFixSQLString(oSaveDealDataDataContract.Deals_Customer_BookName)).Append("'");
                }

                
                    // Each optional delta, yield, premium and FD-rate value below is written only
                    // when its existence flag is set, mirroring the column list.
                    if (oParameterForDealDataContract.p_blnIsExistDealsDCDeltaAmt)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DC_Delta_Amount).Append("'");
                    }
                
                   
                    if (oParameterForDealDataContract.p_blnIsExistDealsACDeltaAmt)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_AC_Delta_Amount).Append("'");
                    }
                
                
                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustYield_BeforeTax)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CustYield_BeforeTax).Append("'");
                    }
                
                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustPremiumPct_BeforeTax)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CustPremiumPct_BeforeTax).Append("'");
                    }
                
                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustAnnPremium_BeforeTax)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CustAnnPremium_BeforeTax).Append("'");
                    }
                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustPremiumPct)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CustPremiumPct).Append("'");
                    }
               
                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustAnnPremium)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CustAnnPremium).Append("'");
                    }
                
                    if (oParameterForDealDataContract.p_blnIsExistDeals_MktYield_AfterTax)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_MktYield_AfterTax).Append("'");
                    }
                
                    if (oParameterForDealDataContract.p_blnIsExistDeals_NetFDRate_BeforeTax)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_NetFDRate_BeforeTax).Append("'");
                    }
                
                    if (oParameterForDealDataContract.p_blnIsExistDeals_NetFDRate_AfterTax)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_NetFDRate_AfterTax).Append("'");
                    }
                    if (oParameterForDealDataContract.p_blnIsExistDeals_CustYield_AfterTax)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_CustYield_AfterTax).Append("'");
                    }
                
                
                // The five principal-protection values are appended raw, in the order
                // PrincipalProtected_YN, RM margin, protection percent, cost and cost amount.
                if (oConfigDataContract.EnablePrincipalProtection == "Y")
                {
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PrincipalProtected_YN).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Actual_RM_Margin_Pct).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Principal_Protection_Pct).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Principal_Protection_Cost).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Principal_Protection_Cost_Amt).Append("'");
                }


               
                   
                    // The optional DT_ dates come straight from the contract as text, with no
                    // reformatting.
                    if (oParameterForDealDataContract.p_blnIsExistDeals_DT_Trade_Date)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DT_Trade_Date).Append("'");
                    }
                
                    if (oParameterForDealDataContract.p_blnIsExistDeals_DT_Value_Date)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DT_Value_Date).Append("'");
                    }
                
                    if (oParameterForDealDataContract.p_blnIsExistDeals_DT_Maturity_Date)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_DT_Maturity_Date).Append("'");
                    }
                
                
                // The Greek amounts, fifth payment instruction, raw Greeks, StaticField1 and
                // NewToDCI are always written. They match the fixed twelve-column group.
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Vega_Value_Amt).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Gamma_Value_Amt).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Theta_Value_Amt).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Rho_Value_Amt).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Type5).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_PI_Account5).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Vega_Value).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Gamma_Value).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Theta_Value).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Rho_Value).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Static_Field1).Append("'");
                SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_NewToDCI).Append("'");



                // Uses the same boolean switch as the two bank buy and sell premium columns.
                if (oConfigDataContract.DCDDEN_CalculatePrincipalProtectedNetPremium)
                {
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_MktPrem_FS_BankBuy_Option).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_MktPrem_FS_BankSell_Option).Append("'");
                }

                // DCX values use the _DCX barrier-type properties. The TWX block below writes its
                // own barrier types from the plain properties.
                if (oSaveDealDataDataContract.Deals_Info_Product_Type == "DCX")
                {
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_DigitalRiskYN).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_Original_DigitalRiskYN).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_Spreading_Method).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_PremSpread_In_Vol).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_Spread_Multipler).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_Fixed_PremSpread).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_Stealth_Factor).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_Stealth_Charge).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Exotic_Fixed_Stealth_Charge).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionUpperBarrierType_DCX).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionLowerBarrierType_DCX).Append("'");
                }

                

                if (oConfigDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TCD")
                {
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_CurrencyPair ).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_CallPut ).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_GoodOrderYN).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Product_SubType).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_Spot).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_Strike).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair12_Corelation).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_GoodOrderLabel).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_Volatility).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair2_Ccy2_IR).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Pair12_CrossVolatility).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_D_Alternate_Ccy2 ).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Pair2_ForwardRate).Append("'");
                }


                if (oConfigDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TWX")
                {
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionUpperBarrierType).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionUpperBarrier_2).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionLowerBarrierType).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionLowerBarrier_2).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionUpperBarrier_3).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionLowerBarrier_3).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionUpperBarrier_4).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_OptionLowerBarrier_4).Append("'");
                }

                SQL.Append(" )");

                #endregion "Insert Deal Information - Live"

                // Each insert runs only if ExecuteSQL reported success for the previous one. A
                // false at any level drops to the matching else branch, which rolls back and
                // returns false. The order is always Deals, then DealsMisc, then Deals_Info, then
                // Processing_Status.
                if (accessor.ExecuteSQL(SQL.ToString()))
                {
                    #region "Insert Misc Table"

                    // DealsMisc is keyed by the same option ID and follows the same rule as Deals:
                    // each optional column group here has a value group later, in the same
                    // position.
                    SQL = new StringBuilder();
                    SQL.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsMisc ( ");
                    SQL.Append(" OptionID ,OptionFixingDate,Remarks,OptionNotionalBasis,OptionNotionalPercent,Repayment1,Repayment2,ResidualAtMat,FullRepayment,InterestAtMat, ");
                    SQL.Append(" DailyAccrual,NotionalCcy2,MMInterestAmount1,MMInterestAmount2,OptionPremiumAmount1,OptionPremiumAmount2,TotalMarginAmount,ResidualNotional,TaxAmount, ");
                    SQL.Append(" UnderlyingPair,UnderlyingText,OptionType,OriginalSpotRate,OriginalDelta,EnteredDelta,OriginalMktPremium,OriginalPremSpread,OriginalMktYield,OriginalMMSpread, ");
                    SQL.Append(" OriginalMktYieldCcy2,OriginalSalesSpread,OriginalVol,BestQuotedYld,Reference_Number,Parent_Deal_Num,Child_Deal_Num,Spot_Days,Spot_Date,Customer_Type,Contracted_Person, ");
                    SQL.Append(" Contracted_Tel_Num,Authoriser_ID,Authoriser_Name,Confirmation_YN_Flag,Profit_Centre,Business_Unit,Authorised_Flag,STP_Flag,First_Deal_Flag,Discounted_YN_Flag,");
                    SQL.Append(" Deal_Direction,Matured_Flag,Reversed_Flag,Reinvested_Flag,Completed_Flag,Converted_Flag,GoodOrderYN,GoodOrderLabel,GoodOrderSpotRate,GoodOrderStrikeRate,GoodOrderCcy1,");
                    SQL.Append(" GoodOrderCcy2,GoodOrderInfo,ExtKey_MM_WithCustomer,ExtKey_OPT_WithCustomer,ExtKey_MM_WithInternal,ExtKey_PREM_WithInternal,ExtKey_OPT_WithInternal,ExtKey_RCF_WithCustomer, ");
                    SQL.Append(" ExtKey_MCF_WithCustomer,Misc1,Misc2,Misc3,Misc4,Misc5 ");
                    // The non-rounded after-tax repayment columns exist only on some schemas, as
                    // reported by their existence flags.
                    if (oParameterForDealDataContract.p_blnIsExistRepayment1_AfterTax_NonRounded)
                    {
                        SQL.Append(" ,Repayment1_AfterTax_NonRounded");
                    }
                    if (oParameterForDealDataContract.p_blnIsExistRepayment2_AfterTax_NonRounded)
                    {
                        SQL.Append(" ,Repayment2_AfterTax_NonRounded");
                    }

                    // The equivalent-amounts switch adds 23 columns together, covering spreads,
                    // margins, good-order pair rates and equivalent amounts in deal, base and
                    // local currency. The value block below appends the same 23 values in this
                    // order.
                    if (oConfigDataContract.CaptureEquivalentAmountsAtDealLevel == "Y")
                    {
                        SQL.Append(" ,DC_MM_Spread_Amt");
                        SQL.Append(" ,BC_MM_Spread_Amt");
                        SQL.Append(" ,LC_MM_Spread_Amt");
                        SQL.Append(" ,DC_RM_Spread_Amt");
                        SQL.Append(" ,BC_RM_Spread_Amt");
                        SQL.Append(" ,LC_RM_Spread_Amt");
                        SQL.Append(" ,DC_Prem_Spread_Amt");
                        SQL.Append(" ,BC_Prem_Spread_Amt");
                        SQL.Append(" ,LC_Prem_Spread_Amt");
                        SQL.Append(" ,BC_TotalMarginAmount");
                        SQL.Append(" ,LC_TotalMarginAmount");
                        SQL.Append(" ,Depo_Base_Pair_GO_Rate");
                        SQL.Append(" ,Depo_Base_Pair_GO_YN");
                        SQL.Append(" ,Depo_Local_Pair_GO_Rate");
                        SQL.Append(" ,Depo_Local_Pair_GO_YN");
                        SQL.Append(" ,Base_Equivalent_Deposit_Amount");
                        SQL.Append(" ,Base_Equivalent_Option_Amount");
                        SQL.Append(" ,Base_Equivalent_Repayment1_Amount");
                        SQL.Append(" ,Base_Equivalent_Repayment2_Amount");
                        SQL.Append(" ,Local_Equivalent_Deposit_Amount");
                        SQL.Append(" ,Local_Equivalent_Option_Amount");
                        SQL.Append(" ,Local_Equivalent_Repayment1_Amount");
                        SQL.Append(" ,Local_Equivalent_Repayment2_Amount");
                    }

                    // The before-tax repayments are gated by their own existence flags and placed
                    // after the equivalent amounts.
                    if (oParameterForDealDataContract.p_blnIsExistDealsMisc_Repayment1_BeforeTax)
                    {
                        SQL.Append(" ,Repayment1_BeforeTax");                    
                    }
                    if (oParameterForDealDataContract.p_blnIsExistDealsMisc_Repayment2_BeforeTax)
                    {
                        SQL.Append(" ,Repayment2_BeforeTax");
                    }

                    // Ten principal-protection columns. All their values except the converted flag
                    // have commas removed below.
                    if (oConfigDataContract.EnablePrincipalProtection == "Y")
                    {
                        SQL.Append(" ,GoodOrderStrikeRate_FS");
                        SQL.Append(" ,RepaymentFS");
                        SQL.Append(" ,Converted_Flag_FS");
                        SQL.Append(" ,DC_Actual_RM_Margin_Amt");
                        SQL.Append(" ,BC_Actual_RM_Margin_Amt");
                        SQL.Append(" ,Notional_FS");
                        SQL.Append(" ,InterestAmount_FS");
                        SQL.Append(" ,OrdinaryIntAmount_FS");
                        SQL.Append(" ,PremiumReceivable_FS");
                        SQL.Append(" ,PremiumPayable_FS");
                    }

                    
                        if (oParameterForDealDataContract.p_blnIsExistDealsMisc_DT_Fixing_Date)
                        {
                            SQL.Append(" ,DT_Fixing_Date");
                        }
                    
                        if (oParameterForDealDataContract.p_blnIsExistDealsMisc_DT_Spot_Date)
                        {
                            SQL.Append(" ,DT_Spot_Date");
                        }
                    // Volatility_FS is always written, after the optional date columns.
                    SQL.Append(" ,Volatility_FS");

                    if (oConfigDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TCD")
                    {
                        SQL.Append(" ,Pair2_Repayment2");
                        SQL.Append(" ,Repayment3_AfterTax_NonRounded");
                        SQL.Append(" ,Delta1_DepoCcy");
                        SQL.Append(" ,Delta1_AltCcy");
                        SQL.Append(" ,Delta2_DepoCcy");
                        SQL.Append(" ,Delta2_AltCcy");
                        SQL.Append(" ,Delta1_DepoPct");
                        SQL.Append(" ,Delta1_AltPct");
                        SQL.Append(" ,Delta2_DepoPct");
                        SQL.Append(" ,Delta2_AltPct");
                        SQL.Append(" ,Delta1_DepoAmt");
                        SQL.Append(" ,Delta1_AltAmt");
                        SQL.Append(" ,Delta2_DepoAmt");
                        SQL.Append(" ,Delta2_AltAmt");
                        SQL.Append(" ,DC_Spot_Spread_Amt");
                        SQL.Append(" ,BC_Spot_Spread_Amt");
                        SQL.Append(" ,LC_Spot_Spread_Amt");
                    }
                    else if (oConfigDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TWX")
                    {
                        SQL.Append(" ,Funding_Percentage");
                        SQL.Append(" ,Tower_ATM_Vol");
                        SQL.Append(" ,Minimum_Yield");
                        SQL.Append(" ,Tower_Payout");
                        SQL.Append(" ,Tower_Premium");
                        SQL.Append(" ,Minimum_Repay");
                        SQL.Append(" ,Range_Type");
                        SQL.Append(" ,TotalRanges");
                        SQL.Append(" ,FundingPerRange");
                        SQL.Append(" ,Tower_Premium_Range_2");
                        SQL.Append(" ,Tower_Premium_Range_3");
                        SQL.Append(" ,Tower_Premium_Range_4");
                        SQL.Append(" ,Tower_Payout_Range_2");
                        SQL.Append(" ,Tower_Payout_Range_3");
                        SQL.Append(" ,Tower_Payout_Range_4");
                        SQL.Append(" ,Repayment_Range_1");
                        SQL.Append(" ,Repayment_Range_2");
                        SQL.Append(" ,Repayment_Range_3");
                        SQL.Append(" ,Repayment_Range_4");
                        SQL.Append(" ,Yield_Range");
                        SQL.Append(" ,Yield_Range_2");
                        SQL.Append(" ,Yield_Range_3");
                        SQL.Append(" ,Yield_Range_4");
                        SQL.Append(" ,MaximumRepayment");
                    }
                    if (oParameterForDealDataContract.p_IsDM_TotalRanges_ColumnExists)
                    {
                        SQL.Append(" ,TotalRanges");
                    }


                    SQL.Append(" ) VALUES (");
                    SQL.Append(oSaveDealDataDataContract.O_lngOptionID);
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OptionFixingDate).Append("'");
                    // Only the remarks are escaped in this group; the fixing date and notional
                    // basis are appended as they are.
                    SQL.Append(" ,'").Append(Core_String.gFixSQLString(oSaveDealDataDataContract.DealsMisc_Remarks)).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OptionNotionalBasis).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OptionNotionalPercent).Append("'");
                    // Amounts are formatted to the precision of the currency they are in.
                    // Repayment1, full repayment, interest at maturity, daily accrual, MM interest
                    // 1, premium 1 and total margin use the deposit currency's decimals.
                    // Repayment2, notional in the second currency, MM interest 2 and premium 2 use
                    // the alternate currency's. Commas are then removed, so formatted text of
                    // 1,000,000.00 becomes 1000000.00.
                    SQL.Append(" ,'").Append(FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_Repayment1.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                    SQL.Append(" ,'").Append(FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_Repayment2.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountAlt)).Replace(",", "")).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ResidualAtMat).Append("'");
                    SQL.Append(" ,'").Append(FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_FullRepayment.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                    SQL.Append(" ,'").Append(FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_InterestAtMat.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                    SQL.Append(" ,'").Append(FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_DailyAccrual.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                    SQL.Append(" ,'").Append(FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_NotionalCcy2.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountAlt)).Replace(",", "")).Append("'");
                    SQL.Append(" ,'").Append(FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_MMInterestAmount1.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                    SQL.Append(" ,'").Append(FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_MMInterestAmount2.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountAlt)).Replace(",", "")).Append("'");
                    SQL.Append(" ,'").Append(FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount1.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                    SQL.Append(" ,'").Append(FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount2.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountAlt)).Replace(",", "")).Append("'");
                    SQL.Append(" ,'").Append(FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsMisc_TotalMarginAmount.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ResidualNotional).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_TaxAmount).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_UnderlyingPair).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_UnderlyingText).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OptionType).Append("'");

                    int intDecimalsGOStrikeRate;
                    // Same precision source as the Deals rates, looked up again for the good-order
                    // pair and applied to the original spot rate.
                    intDecimalsGOStrikeRate  =  Convert.ToInt32(CrossDefDecimalRate(dtCrossDef, oSaveDealDataDataContract.strGoodOrderCcyPair));

                    SQL.Append(" ,'").Append(FormatRateUsingAssetDecimalRate(oSaveDealDataDataContract.DealsMisc_OriginalSpotRate.ToString(), intDecimalsGOStrikeRate).Replace(",", "")).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalDelta).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_EnteredDelta).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalMktPremium).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalPremSpread).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalMktYield).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalMMSpread).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalMktYieldCcy2).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalSalesSpread).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OriginalVol).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_BestQuotedYld).Append("'");
                    // The reference built at the start of the method is stored here, in DealsMisc
                    // rather than in Deals.
                    SQL.Append(" ,'").Append(strDealReferenceNum).Append("'");


                    // This reads g_AP_Mode; the later child-deal step reads strMode. In DCDFFI
                    // mode both parent and child are empty. Otherwise the parent comes from the
                    // contract. Child_Deal_Num always starts empty on the new row.
                    if (oConfigDataContract.g_AP_Mode.ToUpper() == "DCDFFI")
                    {
                        SQL.Append(" ,''");
                        SQL.Append(" ,''");
                    }
                    else
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Parent_Deal_Num).Append("'");
                        SQL.Append(" ,''");
                    }

                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Spot_Days).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Spot_Date).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Customer_Type).Append("'");
                    SQL.Append(" ,'").Append(Core_String.gFixSQLString(oSaveDealDataDataContract.DealsMisc_Contracted_Person)).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Contracted_Tel_Num).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Authoriser_ID).Append("'");
                    SQL.Append(" ,'").Append(Core_String.gFixSQLString(oSaveDealDataDataContract.DealsMisc_Authoriser_Name)).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Confirmation_YN_Flag).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Profit_Centre).Append("'");
                    SQL.Append(" ,'").Append(Core_String.gFixSQLString(oSaveDealDataDataContract.DealsMisc_Business_Unit)).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Authorised_Flag).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_STP_Flag).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_First_Deal_Flag).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Discounted_YN_Flag).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Deal_Direction).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Matured_Flag).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Reversed_Flag).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Reinvested_Flag).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Completed_Flag).Append("'");
                    // Converted_Flag receives the quoted four-character text NULL, which is a
                    // string value, not a database null.
                    SQL.Append(" ,'NULL' ");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_GoodOrderYN).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_GoodOrderLabel).Append("'");


                    // The good-order spot and strike rates are formatted with the good-order
                    // pair's precision, computed the same way as above.
                    intDecimalsGOStrikeRate = Convert.ToInt32(CrossDefDecimalRate(dtCrossDef, oSaveDealDataDataContract.strGoodOrderCcyPair));
                    SQL.Append(" ,'").Append(FormatRateUsingAssetDecimalRate(oSaveDealDataDataContract.DealsMisc_GoodOrderSpotRate, intDecimalsGOStrikeRate)).Append("'");
                    SQL.Append(" ,'").Append(FormatRateUsingAssetDecimalRate(oSaveDealDataDataContract.DealsMisc_GoodOrderStrikeRate, intDecimalsGOStrikeRate)).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_GoodOrderCcy1).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_GoodOrderCcy2).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_GoodOrderInfo).Append("'");
                    // External keys and the five free Misc fields are appended raw. Misc5 is read
                    // again later to decide whether a second FX leg is built.
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ExtKey_MM_WithCustomer).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ExtKey_OPT_WithCustomer).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ExtKey_MM_WithInternal).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ExtKey_PREM_WithInternal).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ExtKey_OPT_WithInternal).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ExtKey_RCF_WithCustomer).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_ExtKey_MCF_WithCustomer).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Misc1).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Misc2).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Misc3).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Misc4).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Misc5).Append("'");

                    // The optional DealsMisc values start here, in the same order as their
                    // optional columns.
                    if (oParameterForDealDataContract.p_blnIsExistRepayment1_AfterTax_NonRounded)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Repayment1_AfterTax_NonRounded).Append("' ");
                    }
                    if (oParameterForDealDataContract.p_blnIsExistRepayment2_AfterTax_NonRounded)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Repayment2_AfterTax_NonRounded).Append("' ");
                    }



                    if (oConfigDataContract.CaptureEquivalentAmountsAtDealLevel == "Y")
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_DC_MM_Spread_Amt).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_BC_MM_Spread_Amt).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_LC_MM_Spread_Amt).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_DC_RM_Spread_Amt).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_BC_RM_Spread_Amt).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_LC_RM_Spread_Amt).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_DC_Prem_Spread_Amt).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_BC_Prem_Spread_Amt).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_LC_Prem_Spread_Amt).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_BC_TotalMarginAmount).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_LC_TotalMarginAmount).Append("'");

                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Depo_Base_Pair_GO_Rate ).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Depo_Base_Pair_GO_YN ).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Depo_Local_Pair_GO_Rate).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Depo_Local_Pair_GO_YN).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Base_Equivalent_Deposit_Amount).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Base_Equivalent_Option_Amount).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Base_Equivalent_Repayment1_Amount).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Base_Equivalent_Repayment2_Amount).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Local_Equivalent_Deposit_Amount).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Local_Equivalent_Option_Amount).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Local_Equivalent_Repayment1_Amount).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Local_Equivalent_Repayment2_Amount).Append("'");
                    }

                    if (oParameterForDealDataContract.p_blnIsExistDealsMisc_Repayment1_BeforeTax)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Repayment1_BeforeTax).Append("'");
                    }
               
                    if (oParameterForDealDataContract.p_blnIsExistDealsMisc_Repayment2_BeforeTax)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Repayment2_BeforeTax).Append("'");
                    }


                    if (oConfigDataContract.EnablePrincipalProtection == "Y")
                    {
                        // The principal-protection amounts have commas stripped from their text so
                        // that grouped numbers convert. The converted flag in the middle is copied
                        // as it is.
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_GoodOrderStrikeRate_FS.ToString().Replace(",", "")).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_RepaymentFS.ToString().Replace(",", "")).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Converted_Flag_FS).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_DC_Actual_RM_Margin_Amt.ToString().Replace(",", "")).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_BC_Actual_RM_Margin_Amt.ToString().Replace(",", "")).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Notional_FS.ToString().Replace(",", "")).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_InterestAmount_FS.ToString().Replace(",", "")).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OrdinaryIntAmount_FS.ToString().Replace(",", "")).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_PremiumReceivable_FS.ToString().Replace(",", "")).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_PremiumPayable_FS.ToString().Replace(",", "")).Append("'");
                    }
                    
                    
                        if (oParameterForDealDataContract.p_blnIsExistDealsMisc_DT_Fixing_Date)
                        {

                            // The optional fixing and spot dates are appended as text when their
                            // columns exist.
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_DT_Fixing_Date).Append("' ");
                        }

                        if (oParameterForDealDataContract.p_blnIsExistDealsMisc_DT_Spot_Date)
                        {
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_DT_Spot_Date).Append("' ");
                        }
                    // Always written, matching the fixed Volatility_FS column.
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_Volatility_FS).Append("' ");

                    if (oConfigDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TCD")
                    {
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.Pair2_Repayment2).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Pair2_UnderlyingPair).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Repayment3_AfterTax_NonRounded).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Delta1_DepoCcy).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Delta1_AltCcy).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Delta2_DepoCcy).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Delta2_AltCcy).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Delta1_DepoPct).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Delta1_AltPct).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Delta2_DepoPct).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Delta2_AltPct).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Delta1_DepoAmt).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Delta1_AltAmt).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Delta2_DepoAmt).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Delta2_AltAmt).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_DC_Spot_Spread_Amt).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_BC_Spot_Spread_Amt).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_LC_Spot_Spread_Amt).Append("'");
                    }

                    if (oConfigDataContract.DCDNET_EnableMultiProductFunctionality && oSaveDealDataDataContract.Deals_Info_Product_Type == "TWX")
                    {
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Funding_Percentage).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Tower_ATM_Vol).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Minimum_Yield).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Tower_Payout).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Tower_Premium).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Minimum_Repay).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Range_Type).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_TotalRanges).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_FundingPerRange).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Tower_Premium_Range_2).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Tower_Premium_Range_3).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Tower_Premium_Range_4).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Tower_Payout_Range_2).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Tower_Payout_Range_3).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Tower_Payout_Range_4).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Repayment_Range_1).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Repayment_Range_2).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Repayment_Range_3).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Repayment_Range_4).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Yield_Range).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Yield_Range_2).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Yield_Range_3).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_Yield_Range_4).Append("'");
                        SQL.Append(" ,").Append(oSaveDealDataDataContract.DealsMisc_MaximumRepayment).Append("'");
                    }
                    else if (oParameterForDealDataContract.p_IsDM_TotalRanges_ColumnExists)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_TotalRanges).Append("'");
                    }


                    SQL.Append(" )");

                    // Deals_Info is written only after DealsMisc succeeded.
                    if (accessor.ExecuteSQL(SQL.ToString()))
                    {
                        #endregion "Insert Misc Table"

                        #region "Insert Info Table - Live"

                        // The Deals_Info column list holds the fixed misc fields, then the
                        // optional groups, then the export-tracking columns, with Source_Screen
                        // last.
                        SQL = new StringBuilder();
                        SQL.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals_Info ( ");
                        SQL.Append(" OptionID ,Product_Type,Misc1,Misc3,Misc4,Misc8,Misc9,Misc10 ");

                     

                           // Misc12 is named only when the column exists. Its value is the tax
                           // rate.
                           if (oParameterForDealDataContract.p_IsMisc12_ColumnExists)
                           {
                               SQL.Append(", Misc12 ");
                           }
                        

                        // SaveAdditionalFieldsInDcdDeals switches 33 hedge and revenue-related
                        // columns. Six net-revenue columns are nested under ShowNetRevenue.
                        if (oConfigDataContract.SaveAdditionalFieldsInDcdDeals.Trim().ToUpper() == "Y")
                        {
                            SQL.Append(" ,Delta_Amount1,Delta_Amount2,Ordinary_Interest_Amount,Premium_Payable,Premium_Receivable,PPlusOrdinaryInterest,Solicited_Flag,GO_IR1,GO_IR2, ");
                            SQL.Append(" Base_Equivalent_Deposit_Amount,Base_Equivalent_Option_Amount,GO_Hedge_Direction,LCY_USD_Rate,LCY_USD_Position,RCY_USD_Rate,RCY_USD_Position, ");
                            SQL.Append(" LCY_To_RCY_Divide_Multiply,LCY_USD_Pair,RCY_USD_Pair,LCY_USD_Hedge_Buy_Sell,RCY_USD_Hedge_Buy_Sell,USD_Equivalent_Delta_Amount,Hedge_Remark, ");
                            SQL.Append(" Pre_Hedge_YN,Pre_Hedge_External_Ref,Hedge_Misc1,Hedge_Misc2,Hedge_Misc3,Hedge_Misc4,Hedge_Misc5,GO_LCY_Pair_YN,GO_RCY_Pair_YN,Result_Bid_Ask");

                            if (oConfigDataContract.ShowNetRevenue == "Y")
                            {
                                SQL.Append(" ,Support_Net_Margin_BaseCcy,Home_Net_Margin_BaseCcy,Support_Net_Margin_DepoCcy,Home_Net_Margin_DepoCcy,Depo_Base_Pair_GO_Rate,Depo_Base_Pair_GO_YN ");
                            }
                        }

                        // The price-provider column is added only in DCDFFI mode with third-party
                        // capture on. Its value is NULL when no positive provider ID was given.
                        if (oConfigDataContract.strMode == "DCDFFI" && oConfigDataContract.CaptureThirdPartyPriceProvider == "Y")
                        {
                            SQL.Append(", Price_Provider_ID ");
                        }

                       
                            // Option_Link_No is named only in DCDFFI or DCDCPY mode with automatic
                            // export on. That matches the case in which an FX number was reserved
                            // at the start.
                            if (oConfigDataContract.strMode == "DCDFFI" || oConfigDataContract.strMode == "DCDCPY")
                            {
                                if (oConfigDataContract.AutogenOptionExportDetails == "Y")
                                {
                                    SQL.Append(", Option_Link_No ");
                                }
                            }
                        
                        
                            // The before-tax and after-tax ordinary interest amounts and
                            // Product_ID are optional per column.
                            if (oParameterForDealDataContract.p_blnIsExistDealsInfo_AC_OrdIntAmt_BeforeTax)
                            {
                                SQL.Append(", AC_OrdIntAmt_BeforeTax ");
                            }
                        
                        
                            if (oParameterForDealDataContract.p_blnIsExistDealsInfo_DC_OrdIntAmt_AfterTax)
                            {
                                SQL.Append(", DC_OrdIntAmt_AfterTax ");
                            }
                        
                        

                            if (oParameterForDealDataContract.p_blnIsExistDealsInfo_AC_OrdIntAmt_AfterTax)
                        {
                              SQL.Append(", AC_OrdIntAmt_AfterTax ");
                        }
                        
                        
                        if (oParameterForDealDataContract.p_blnIsExistDealsInfo_Product_ID)
                        {
                            SQL.Append(", Product_ID ");
                        }
                        // These are the export-tracking columns. With
                        // DCDAMD_EnableBackwardCompatibility set to Y, the DHU amount, ready flag,
                        // exported-by and exported-at columns are left out, and DI_DHU_Exported_YN
                        // is the only DHU column kept.
                        SQL.Append(" ,DI_OPB2B_Deal_Dir,DI_OPB2B_Prem_Ccy,DI_DHISPT_Deal_Dir,DI_DHUSPT_Deal_Dir,DI_DHI_SpotRate");


                          if (oConfigDataContract.DCDAMD_EnableBackwardCompatibility != "Y")
                            {
                                SQL.Append(" ,DI_DHU_Ccy2_Amount");
                            }
                        

                        SQL.Append(" ,DI_B2C_CounterpartyName,DI_DHI_Export_Ready_YN,DI_DHI_Exported_YN, ");
                        SQL.Append(" DI_DHI_Exported_By,DI_DHI_Exported_At ");


                             if (oConfigDataContract.DCDAMD_EnableBackwardCompatibility != "Y")
                            {
                                SQL.Append(" ,DI_DHU_Export_Ready_YN");
                            }
                        

                        SQL.Append(" ,DI_DHU_Exported_YN ");


                              if (oConfigDataContract.DCDAMD_EnableBackwardCompatibility != "Y")
                            {
                                SQL.Append(" ,DI_DHU_Exported_By,DI_DHU_Exported_At ");
                            }
                        

                        // Source_Screen is always the last column, and its value closes the VALUES
                        // list.
                        SQL.Append(",Source_Screen");

                        SQL.Append(" ) VALUES ( ");
                        // The option ID is again unquoted. Misc1, Misc3 and Misc4 hold interest
                        // amounts formatted to the alternate, deposit and alternate currency
                        // precision respectively, with commas removed.
                        SQL.Append(oSaveDealDataDataContract.O_lngOptionID);
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.Deals_Info_Product_Type).Append("'");
                        SQL.Append(" ,'").Append(FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsInfo_Misc1_InterestAtMat_AltCcy.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountAlt)).Replace(",", "")).Append("'");
                        SQL.Append(" ,'").Append(FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsInfo_Misc3_InterestAtMat_BeforeTax.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountDepo)).Replace(",", "")).Append("'");
                        SQL.Append(" ,'").Append(FormatAmountUsingAssetDecimalAmount(oSaveDealDataDataContract.DealsInfo_Misc4_InterestBeforeTax_AltCcy.ToString(), Convert.ToInt32(oSaveDealDataDataContract.p_intAssetDefDecimalAmountAlt)).Replace(",", "")).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Misc8_ReferralSourceClosingID).Append("'");
                        // Among the misc fields, only the ARM code is escaped.
                        SQL.Append(" ,'").Append(Core_String.gFixSQLString(oSaveDealDataDataContract.DealsInfo_Misc9_ARMCode)).Append("'");
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Misc10_OldReasonPIDLogin).Append("'");

                        if (oParameterForDealDataContract.p_IsMisc12_ColumnExists)
                        {
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Misc12_TaxRate).Append("' ");
                        }



                        // The additional-field values mirror the 33 columns named above, in the
                        // same order.
                        if (oConfigDataContract.SaveAdditionalFieldsInDcdDeals == "Y")
                        {
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Delta_Amount1).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Delta_Amount2).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Ordinary_Interest_Amount).Append("'");

                            // With DCDFFI_Temporarily_Define_PP_As_PR on, OptionPremiumAmount1
                            // fills both Premium_Payable and Premium_Receivable instead of their
                            // own fields.
                            if (oConfigDataContract.DCDFFI_Temporarily_Define_PP_As_PR)
                            {
                                SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount1).Append("'");
                                SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsMisc_OptionPremiumAmount1).Append("'");
                            }
                            else
                            {
                                SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Premium_Payable).Append("'");
                                SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Premium_Receivable).Append("'");
                            }

                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_PPlusOrdinaryInterest).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Solicited_Flag).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_GO_IR1).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_GO_IR2).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Base_Equivalent_Deposit_Amount).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Base_Equivalent_Option_Amount).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_GO_Hedge_Direction).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_LCY_USD_Rate).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_LCY_USD_Position).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_RCY_USD_Rate).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_RCY_USD_Position).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_LCY_To_RCY_Divide_Multiply).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_LCY_USD_Pair).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_RCY_USD_Pair).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_LCY_USD_Hedge_Buy_Sell).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_RCY_USD_Hedge_Buy_Sell).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_USD_Equivalent_Delta_Amount).Append("'");
                            // The hedge remark is the only escaped value in this group.
                            SQL.Append(" ,'").Append(Core_String.gFixSQLString(oSaveDealDataDataContract.DealsInfo_Hedge_Remark)).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Pre_Hedge_YN).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Pre_Hedge_External_Ref).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Hedge_Misc1).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Hedge_Misc2).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Hedge_Misc3).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Hedge_Misc4).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Hedge_Misc5).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_GO_LCY_Pair_YN).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_GO_RCY_Pair_YN).Append("'");
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Result_Bid_Ask).Append("'");

                            // The six net-revenue values follow the additional fields, as in the
                            // column list.
                            if (oConfigDataContract.ShowNetRevenue == "Y")
                            {
                                SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Support_Net_Margin_BaseCcy).Append("'");
                                SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Home_Net_Margin_BaseCcy).Append("'");
                                SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Support_Net_Margin_DepoCcy).Append("'");
                                SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Home_Net_Margin_DepoCcy).Append("'");
                                SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Depo_Base_Pair_GO_Rate).Append("'");
                                SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Depo_Base_Pair_GO_YN).Append("'");
                            }
                        }
                        if (oConfigDataContract.g_AP_Mode.ToUpper() == "DCDFFI" && oConfigDataContract.CaptureThirdPartyPriceProvider == "Y")
                        {
                            // A provider ID of 0 or less is written as an unquoted SQL NULL rather
                            // than a quoted value.
                            if (oSaveDealDataDataContract.DealsInfo_PriceProvider_ID > 0)
                            {
                                SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_PriceProvider_ID).Append("'");
                            }
                            else
                            {
                                SQL.Append(" ,NULL ");
                            }
                        }


                   
                        if (oConfigDataContract.g_AP_Mode.ToUpper() == "DCDFFI" || oConfigDataContract.g_AP_Mode.ToUpper() == "DCDCPY")
                        {
                            if (oConfigDataContract.AutogenOptionExportDetails == "Y")
                            {
                                // The reserved FX number is written unquoted. It is the same
                                // number used for the first FX leg below.
                                SQL.Append(" ,").Append(CurrentYear_FXOptionNo).Append("");
                            }
                        }
                    

                    // The optional ordinary-interest amounts and Product_ID follow in the order of
                    // their columns.
                    if (oParameterForDealDataContract.p_blnIsExistDealsInfo_AC_OrdIntAmt_BeforeTax)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_AC_OrdIntAmt_BeforeTax).Append("'");
                    }
                    
                    if (oParameterForDealDataContract.p_blnIsExistDealsInfo_DC_OrdIntAmt_AfterTax)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DC_OrdIntAmt_AfterTax).Append("'");
                    }
                    
                    if (oParameterForDealDataContract.p_blnIsExistDealsInfo_AC_OrdIntAmt_AfterTax)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_AC_OrdIntAmt_AfterTax).Append("'");
                    }
                    
                    if (oParameterForDealDataContract.p_blnIsExistDealsInfo_Product_ID)
                    {
                        SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Product_ID).Append("'");
                    }
                    // The fixed export-tracking values follow. Their backward-compatibility checks
                    // match the ones on the column list.
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_OPB2B_Deal_Dir).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_OPB2B_Prem_Ccy).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHISPT_Deal_Dir).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHUSPT_Deal_Dir).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHI_SpotRate).Append("'");

                        if (oConfigDataContract.DCDAMD_EnableBackwardCompatibility != "Y")
                        {
                            SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHU_Ccy2_Amount).Append("'");
                        }
                    
                    SQL.Append(" ,'").Append(Core_String.gFixSQLString(oSaveDealDataDataContract.DealsInfo_DI_B2C_CounterpartyName)).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHI_Export_Ready_YN).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHI_Exported_YN).Append("'");
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHI_Exported_By).Append("'");
                    // DI_DHI_Exported_At starts as NULL for a newly saved deal.
                    SQL.Append(" ,NULL ");
                      if (oConfigDataContract.DCDAMD_EnableBackwardCompatibility != "Y")
                            {
                                SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHU_Export_Ready_YN).Append("'");
                            }
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHU_Exported_YN).Append("'");
                     if (oConfigDataContract.DCDAMD_EnableBackwardCompatibility != "Y")
                            {
                                SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_DI_DHU_Exported_By).Append("'");
                                // DI_DHU_Exported_At likewise starts as NULL, and only when the
                                // column is present.
                                SQL.Append(" ,NULL ");
                            }
                    SQL.Append(" ,'").Append(oSaveDealDataDataContract.DealsInfo_Source_Screen).Append("'");
                    SQL.Append(" ) ");

                        // Processing_Status is written only after Deals_Info succeeded.
                        if (accessor.ExecuteSQL(SQL.ToString()))
                        {
                            #endregion "Insert Info Table - Live"

                            #region Processing_Status 

                            // Processing_Status records the new deal with type D, using the same
                            // database time and user for both entry and last status update. The
                            // table has no database prefix, so it resolves in the accessor's
                            // current database.
                            SQL = new StringBuilder();
                            SQL.Append("INSERT INTO Processing_Status (");
                            SQL.Append(" Deal_Num,Deal_Type,Entered_At,Entered_By,StatusUpdated_At,StatusUpdated_By)");
                            SQL.Append(" VALUES (").Append(oSaveDealDataDataContract.O_lngOptionID).Append(",'D',");
                            SQL.Append(" CONVERT(smalldatetime, GetDate())");
                            SQL.Append(" ,'").Append(oConfigDataContract.UserID).Append("'");
                            SQL.Append(" ,CONVERT(smalldatetime, GetDate())");
                            SQL.Append(" ,'").Append(oConfigDataContract.UserID).Append("')");
                            if (accessor.ExecuteSQL(SQL.ToString()))
                            {
                                #region "Update Child Deal Number"

                                // Reads strMode. In DCDFFI mode there is no source deal to update.
                                // Otherwise the deal whose ID is Deals_OptionId gets the new
                                // O_lngOptionID as its Child_Deal_Num. For example, source 500 and
                                // new deal 1234 set Child_Deal_Num to 1234 on row 500.
                                if (oConfigDataContract.strMode.Trim().ToUpper() == "DCDFFI")
                                {
                                    strContinueFlag = "T";
                                }
                                else
                                {
                                    sbChildDealSQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..DealsMisc WITH(ROWLOCK)  ");
                                    sbChildDealSQL.Append(" SET Child_Deal_Num=").Append(oSaveDealDataDataContract.O_lngOptionID).Append("");
                                    sbChildDealSQL.Append(" WHERE OptionID =").Append(oSaveDealDataDataContract.Deals_OptionId).Append("");
                                    strContinueFlag = "T";
                                }

                                if (!string.IsNullOrEmpty(sbChildDealSQL.ToString()))
                                {
                                    // Runs on the same transaction. When no row has OptionID equal
                                    // to Deals_OptionId, the update touches nothing and the save
                                    // carries on.
                                    accessor.ExecuteSQL(sbChildDealSQL.ToString());
                                }

                                #endregion "Update Child Deal Number"

                                // Both branches above set the flag to T, so the FX, dormancy and
                                // life-cycle steps follow.
                                if (strContinueFlag == "T")
                                {
                                    #region "DCDDEN_CaptureConsolidatedFXOptionInfo"

                                    // Receives the FX leg data that SetDealsFXData builds by ref
                                    // and DB_Insert_DealsFX_Table reads. The same instance is
                                    // rebuilt for any second leg.
                                    DataContract.OutputSaveDealDataDataContract oSaveDealData = new DataContract.OutputSaveDealDataDataContract();
                                    // FX legs are written only when automatic export is on and the
                                    // suppression setting is not Y. The dormancy update sits
                                    // inside this block, so it is skipped when this condition
                                    // fails.
                                    if (oConfigDataContract.AutogenOptionExportDetails == "Y" && oConfigDataContract.SuppressExternalSourceDealsFromMurex != "Y")
                                    {
                                        // The first leg, called with 1, uses the FX number
                                        // reserved at the start. Every helper receives the same
                                        // accessor, so their writes share the transaction.
                                        SetDealsFXData(oSaveDealDataDataContract.O_lngOptionID, CurrentYear_FXOptionNo, 1, oSaveDealDataDataContract, oParameterForDealDataContract, oConfigDataContract, ref oSaveDealData, accessor);
                                        // A false status from the first-leg build does not roll
                                        // back. The rows already inserted are committed, true is
                                        // returned, and the later steps are skipped, including
                                        // DealLifeCycle.
                                        if (oSaveDealData.Process_Status == false)
                                        {
                                            if (blnTransControl)
                                            {
                                                accessor.CommitTransaction(OnErrorAction.RollBack, true);
                                            }
                                            blnTransControl = true;
                                            processStatus = blnTransControl;
                                            return processStatus;
                                        }
                                        else
                                        {
                                            // Only a successful first-leg insert leads on to
                                            // second legs and the dormancy update. A failure rolls
                                            // back everything and returns false.
                                            if (DB_Insert_DealsFX_Table(CurrentYear_FXOptionNo, oSaveDealData, oParameterForDealDataContract, oConfigDataContract, oSaveDealDataDataContract, accessor))
                                            {

                                                // A second leg is built for option types KIOC, KIOP,
                                                // RKIOC and RKIOP, and only when
                                                // DCDDEN_SaveSecondaryLeg is on.
                                                if (oSaveDealDataDataContract.DealsMisc_OptionType == "KIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "KIOP" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOC" || oSaveDealDataDataContract.DealsMisc_OptionType == "RKIOP")
                                                {
                                                    if (oConfigDataContract.DCDDEN_SaveSecondaryLeg == true)
                                                    {
                                                        CurrentYear_FXOptionNo = 0;
                                                        // The second leg reserves a fresh FX number rather
                                                        // than reusing the first leg's number.
                                                        CurrentYear_FXOptionNo = Get_Next_FX_DealNo(accessor);   
                                                        // Called with 2 where the first leg used 1,
                                                        // rebuilding oSaveDealData for this leg.
                                                        SetDealsFXData(oSaveDealDataDataContract.O_lngOptionID, CurrentYear_FXOptionNo, 2, oSaveDealDataDataContract, oParameterForDealDataContract, oConfigDataContract, ref oSaveDealData, accessor);
                                                        if (oSaveDealData.Process_Status == true)
                                                        {
                                                            if (DB_Insert_DealsFX_Table(CurrentYear_FXOptionNo, oSaveDealData, oParameterForDealDataContract, oConfigDataContract, oSaveDealDataDataContract, accessor)) 
                                                            {
                                                                // After the second leg is stored, an UPDATE on
                                                                // Deals_Info for Option_Link_No runs. A false from
                                                                // ExecuteSQL rolls everything back.
                                                                SQL = new StringBuilder();
                                                                SQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals_Info WITH(ROWLOCK)  ");
                                                                SQL.Append(" SET Option_Link_No=@lngLatestOptionNo  ");
                                                                SQL.Append(" WHERE OptionID =@Misc_Long4 ");

                                                                if (!accessor.ExecuteSQL(SQL.ToString()))
                                                                {
                                                                    if (blnTransControl)
                                                                    {
                                                                        accessor.RollBackTransaction(true);
                                                                    }
                                                                    blnTransControl = false;
                                                                    processStatus = blnTransControl;
                                                                    return processStatus;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (blnTransControl)
                                                                {
                                                                    accessor.RollBackTransaction(true);
                                                                }
                                                                blnTransControl = false;
                                                                processStatus = blnTransControl;
                                                                return processStatus;
                                                            }

                                                        }
                                                        else
                                                        {
                                                            if (blnTransControl)
                                                            {
                                                                accessor.RollBackTransaction(true);
                                                            }
                                                            blnTransControl = false;
                                                            processStatus = blnTransControl;
                                                            return processStatus;
                                                        }
                                                    }
                                                }

                                                // A second leg is also built when the screen
                                                // reported changed data and Misc5 is Split, or Misc5
                                                // is MultiEntry with consolidated FX capture on. It
                                                // follows the same reserve, build, insert and link
                                                // sequence, and any failure rolls back.
                                                if (oParameterForDealDataContract.p_blnIsDataChanged && (oSaveDealDataDataContract.DealsMisc_Misc5 == "Split" || (oSaveDealDataDataContract.DealsMisc_Misc5 == "MultiEntry" && oConfigDataContract.DCDDEN_CaptureConsolidatedFXOptionInfo)))
                                                {
                                                    CurrentYear_FXOptionNo = 0;
                                                    CurrentYear_FXOptionNo = Get_Next_FX_DealNo(accessor);   
                                                    SetDealsFXData(oSaveDealDataDataContract.O_lngOptionID, CurrentYear_FXOptionNo, 2, oSaveDealDataDataContract, oParameterForDealDataContract, oConfigDataContract, ref oSaveDealData, accessor);
                                                    if (oSaveDealData.Process_Status == true)
                                                    {
                                                        if (DB_Insert_DealsFX_Table(CurrentYear_FXOptionNo, oSaveDealData, oParameterForDealDataContract, oConfigDataContract, oSaveDealDataDataContract, accessor))
                                                        {
                                                            SQL = new StringBuilder();
                                                            SQL.Append(" UPDATE ").Append(PELRORIO_DBN.Instance().DCDDBName).Append("..Deals_Info WITH(ROWLOCK)  ");
                                                            SQL.Append(" SET Option_Link_No=@lngLatestOptionNo  ");
                                                            SQL.Append(" WHERE OptionID =@Misc_Long4 ");

                                                            if (!accessor.ExecuteSQL(SQL.ToString()))
                                                            {
                                                                if (blnTransControl)
                                                                {
                                                                    accessor.RollBackTransaction(true);
                                                                }
                                                                blnTransControl = false;
                                                                processStatus = blnTransControl;
                                                                return processStatus;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (blnTransControl)
                                                            {
                                                                accessor.RollBackTransaction(true);
                                                            }
                                                            blnTransControl = false;
                                                            processStatus = blnTransControl;
                                                            return processStatus;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (blnTransControl)
                                                        {
                                                            accessor.RollBackTransaction(true);
                                                        }
                                                        blnTransControl = false;
                                                        processStatus = blnTransControl;
                                                        return processStatus;
                                                    }
                                                }

                                                // Dormancy tracking fills the customer transaction
                                                // contract with the deal's customer ID and name.
                                                // With time zones on, it also sets the option date
                                                // as the last transaction date.
                                                if (oConfigDataContract.CaptureCustomerDormancyStatusAtDealLevel == "Y")
                                                {
                                                    oCustomerTransactionDataContract.CTS_CustomerId = oSaveDealDataDataContract.Deals_CustomerId;
                                                    oCustomerTransactionDataContract.CTS_CustomerName = oSaveDealDataDataContract.Deals_Customer;

                                                    if (oConfigDataContract.EnableTimeZone)
                                                    {
                                                        oCustomerTransactionDataContract.CTS_LastTxnDateTime = Core_Date.PelroRioDate(oSaveDealDataDataContract.Deals_OptionDate);
                                                    }
                                                    // The action parameters are fixed strings that name
                                                    // a new deal entry for this product, no customer
                                                    // change, and the stored-summary mode.
                                                    ParameterForCustomerTransactionDataContract oParameterForCustomerTransactionDataContract = new ParameterForCustomerTransactionDataContract();
                                                    oParameterForCustomerTransactionDataContract.USER_Action = "USER_ACTION.NEW_DEAL_ENTRY";
                                                    oParameterForCustomerTransactionDataContract.PELRORIO_PRODUCT_INTERNAL_CODE = "PELRORIO_PRODUCT_INTERNAL_CODE.PELRORIO_DCD";
                                                    // A deal counts as a metal deal if either its
                                                    // deposit or its alternate currency is flagged Y.
                                                    if (oSaveDealDataDataContract.Deals_DepoCcyMetalYN == "Y" || oSaveDealDataDataContract.Deals_AltCcyMetalYN == "Y")
                                                    {
                                                        oParameterForCustomerTransactionDataContract.METAL_NON_METAL_DEAL = "PELRORIO_DEAL_TYPE.METAL_DEAL";
                                                    }
                                                    else
                                                    {
                                                        oParameterForCustomerTransactionDataContract.METAL_NON_METAL_DEAL = "PELRORIO_DEAL_TYPE.NON_METAL_DEAL";
                                                    }
                                                    oParameterForCustomerTransactionDataContract.AMENDMENT_CUSTOMER_ACTION = "AMENDMENT_CUSTOMER_ACTION.AMENDMENT_CUSTOMER_NOT_CHANGED";
                                                    oParameterForCustomerTransactionDataContract.TRANSACTION_SUMMARY_MODE = "TRANSACTION_SUMMARY_MODE.GET_STORED_SUMMARY_AND_SHOW_ON_SCREEN";
                                                    oParameterForCustomerTransactionDataContract.I_strUseDBDateAsLastTxnDate = "NO";

                                                    bool processStatusSummary = false;
                                                    // Runs on the same accessor, so its writes commit or
                                                    // roll back together with the deal. A false result
                                                    // rolls everything back.
                                                    processStatusSummary = DB_Perform_Transaction_Summary_Action(oParameterForCustomerTransactionDataContract, oCustomerTransactionDataContract, oConfigDataContract, accessor, null);

                                                    if (!processStatusSummary)
                                                    {
                                                        if (blnTransControl)
                                                        {
                                                            accessor.RollBackTransaction(true);
                                                        }
                                                        blnTransControl = false;
                                                        processStatus = blnTransControl;
                                                        return processStatus;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (blnTransControl)
                                                {
                                                    accessor.RollBackTransaction(true);
                                                }
                                                blnTransControl = false;
                                                processStatus = blnTransControl;
                                                return processStatus;
                                            }

                                        }
                                    }

                                    #endregion "DCDDEN_CaptureConsolidatedFXOptionInfo"

                                    #region "Update DealLifeCycle"

                                    // The life-cycle update runs only if DealLifeCycle exists in
                                    // the common database, strg_ID_1 is RFQ and strg_ID_2 is not
                                    // empty. DealLifeCycle_RFQID is converted to int, so a
                                    // non-numeric value throws into the catch.
                                    if (accessor.IsTableExists(PELRORIO_DBN.Instance().CommonDBName, "DealLifeCycle") && oConfigDataContract.strg_ID_1.Trim().ToUpper() == "RFQ" && !string.IsNullOrEmpty(oConfigDataContract.strg_ID_2))
                                    {
                                        // The new option ID and the credit and debit cash-flow
                                        // references are passed with the RFQ ID. This block
                                        // commits or rolls back straight away, without the
                                        // blnTransControl guard.
                                        if (DB_Update_DLC_DealNo(Convert.ToInt32(oSaveDealDataDataContract.DealLifeCycle_RFQID), oSaveDealDataDataContract.O_lngOptionID, oSaveDealDataDataContract.DealLifeCycle_DLC_DR_CashFlow_Transaction_Reference_CR, oSaveDealDataDataContract.DealLifeCycle_DLC_DR_CashFlow_Transaction_Reference_DR, oConfigDataContract, accessor))
                                        {
                                            processStatus = true;
                                            accessor.CommitTransaction(OnErrorAction.RollBack, true);
                                        }
                                        else
                                        {
                                            processStatus = false;
                                            accessor.RollBackTransaction(true);
                                        }
                                    }

                                    #endregion "Update DealLifeCycle"

                                    // Normal end of the save: commit and report true.
                                    if (blnTransControl)
                                    {
                                        accessor.CommitTransaction(OnErrorAction.RollBack, true);
                                    }
                                    processStatus = true;
                                }
                                else
                                {
                                    if (blnTransControl)
                                    {
                                        accessor.RollBackTransaction(true);
                                    }
                                    blnTransControl = false;
                                    processStatus = blnTransControl;
                                    return processStatus;
                                }
                            }
                            else
                            {
                                // A failed Processing_Status insert undoes the Deals, DealsMisc
                                // and Deals_Info rows already written.
                                if (blnTransControl)
                                {
                                    accessor.RollBackTransaction(true);
                                }
                                blnTransControl = false;
                                processStatus = blnTransControl;
                                return processStatus;
                            }

                            #endregion Processing_Status
                        }
                        else
                        {
                            // A failed Deals_Info insert undoes the Deals and DealsMisc rows.
                            if (blnTransControl)
                            {
                                accessor.RollBackTransaction(true);
                            }
                            blnTransControl = false;
                            processStatus = blnTransControl;
                            return processStatus;
                        }

                    }
                    else
                    {
                        // A failed DealsMisc insert undoes the Deals row.
                        if (blnTransControl)
                        {
                            accessor.RollBackTransaction(true);
                        }
                        blnTransControl = false;
                        processStatus = blnTransControl;
                        return processStatus;
                    }
                }
                else
                {
                    // The Deals insert failed, so no deal row exists. The rollback still undoes
                    // any work Get_Next_FX_DealNo did on this accessor.
                    if (blnTransControl)
                    {
                        accessor.RollBackTransaction(true);
                    }
                    blnTransControl = false;
                    processStatus = blnTransControl;
                    return processStatus;
                }
            }
            catch (Exception)
            {
                // Any exception ends here with false and a rollback, including conversion failures
                // in the formatting steps. The exception itself is not passed on to the caller.
                processStatus = false;
                accessor.RollBackTransaction(true);
            }

            // Reached after the catch or after the normal commit. Every other failure inside the
            // try returns earlier.
            return processStatus;
        }

        #endregion DB_Insert_Update_Deal_From_Screen





    }
}
