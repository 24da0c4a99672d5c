/*
 * Builds XML payloads, calls a bond calculation service and a REST quote endpoint, and reads and
 * writes bond order and deal rows for hedge entry. UpdateCustomerDeal is the main write path: it
 * loads a customer's deal rows through a stored procedure, prices each row with one of two
 * BondCalculation methods, packs the results into a DealDetails XML string, and saves each row
 * before updating the order ladder once. The other methods build a counterparty fill XML, look up
 * spread bands with a currency fallback, fetch RFQ prices, and list counterparty, buy, sell or
 * combined orders. Each database method sets the shared ObjCon and strSQL fields at its start and
 * clears them in finally, so no method can rely on values another one left behind.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using System.IO;
using System.Net;
using System.Configuration;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.BondCalculation.BondCalculationService;
using PelroRio.Services.BondCalculation.DataContracts;

using PelroRio.Services.Configuration;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DB_Provider
{
    internal partial class DB_MultiBlotterHedgeEntry
    {
        // The fields (strSQL, ObjCon, oLogger, oConfigReader) are declared in DB_MultiBlotterHedgeEntry.SchemeAndProductLookups.cs.

        #region CreateCounterpartyXML
        internal string CreateCounterpartyXML(string OrderNo ,string Amount, string AccIntrst, string SettleAMt,string External_Order_Id,
                                 string ExecutionTime, string YTM, string FXRate, string SettlAmtInAltCcy,
                                 string SettlementDate, string TradeDate, string Units,string M_D,string Price,string Counterparty,string DealerPortfolio)
        {
            try
            {
                // Only Amount and SettlementDate are transformed. Amount is round-tripped through
                // double, so "1000.00" is written as "1000". Every other argument is concatenated
                // exactly as passed, so values must not contain XML markup characters.
                // External_Order_Id fills three elements: OrderId, RegulatoryTradeID and
                // ExecutionID.
                return @"<ROOT>" +
                                       "<OrderDetails>" +
                                        "<LastQty>" + Convert.ToDouble(Amount).ToString() + @"</LastQty>" +
                                        "<OrderId>" + External_Order_Id + "</OrderId>" +
                                        "<RegulatoryTradeID>" + External_Order_Id + "</RegulatoryTradeID>" +
                                        "<FilledBy>" + Counterparty + @"</FilledBy>" +
                                        "<DealerPrice>" + Price + @"</DealerPrice>" +
                                        "<ExecutionID>" + External_Order_Id + @"</ExecutionID>" +
                                        "<TransactTime>" + ExecutionTime + @"</TransactTime>" +
                                        "<SettlDate>" + Core_Date.PelroRioDate(SettlementDate) + @"</SettlDate>" +
                                        "<Yield>" + YTM + @"</Yield>" +
                                        "<AccruedInterestAmt>" + AccIntrst + @"</AccruedInterestAmt>" +
                                        "<NetMoney>" + SettleAMt + @"</NetMoney>" +

                                        "<SettlCurrFxRate>" + FXRate + @"</SettlCurrFxRate>" +
                                        "<SettlCurrNetMoney>" + SettlAmtInAltCcy + @"</SettlCurrNetMoney>" +
                                        "<NoOfUnits>" + Units + @"</NoOfUnits>" +
                                        "<ManualTradeDate>" + TradeDate + @"</ManualTradeDate>" +
                                        "<SettlCurrFxRateCalc>" + M_D + @"</SettlCurrFxRateCalc>" +
                                        "<DealerPortfolio>" + DealerPortfolio + @"</DealerPortfolio>" +
                                       "</OrderDetails>" +
                                  "</ROOT>";
            }
            catch (Exception Ex)
            {
                // Any failure, including a bad Amount or a date the Core_Date call rejects,
                // reaches the caller as PelroRioServiceException.
                throw new PelroRioServiceException(Ex);
            }
        }
        #endregion CreateCounterpartyXML

        #region DB_Get_Min_MaxSpread

        /// <summary>
        /// Returns the BOND spread band for one entity, currency and tenor. If no row matches the
        /// exact currency, it repeats the lookup with DepositCurrency 'default'. The result columns
        /// are Bid_Spread, Ask_Spread, Min_Spread_Percentage, Max_Spread_Percentage,
        /// Min_BidSpreadBasis and Max_BidSpreadBasis. Sourcing_RM_retail_YN plays no part in either
        /// query.
        /// </summary>
        public DataTable DB_Get_Min_MaxSpread(string entity_id, string ccy, string tenor, string Sourcing_RM_retail_YN)
        {
            strSQL = new StringBuilder();
            DataTable dt_NDResult = new DataTable("DUMMY");
            // The parameters are bound by name, so their slot order need not follow the SQL. The
            // first query fills slot 0 with the entity, slot 1 with the tenor and slot 2 with the
            // currency.
            IDbDataParameter[] objPrms = new IDbDataParameter[3];
            IDbDataParameter[] objPrms1 = new IDbDataParameter[3];
            try
            {
                ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine(" select  Bid_Spread,Ask_Spread ,Min_AskSpreadBasis as Min_Spread_Percentage ,Max_AskSpreadBasis as Max_Spread_Percentage , Min_BidSpreadBasis,Max_BidSpreadBasis from ");
                strSQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread " + DB_Com_Methods.WNLC() + "");
                strSQL.AppendLine(" WHERE  Product='BOND'  ");

                // The band is inclusive at both ends: a row matches when tenor <= @tenor and
                // tenorto >= @tenor. With a band from 3 to 7, for example, the tenors 3, 5 and 7
                // all match.
                strSQL.AppendLine("AND tenor <= @tenor and tenorto >= @tenor and DepositCurrency=@CCY");
                objPrms[1] = ObjCon.GetINParameter("@tenor", tenor, DbType.String);
                objPrms[2] = ObjCon.GetINParameter("@CCY", ccy, DbType.String);

                strSQL.AppendLine(" and  Spread_Entity_Id=@entity_id ");

                objPrms[0] = ObjCon.GetINParameter("@entity_id", entity_id, DbType.String);

                dt_NDResult = ObjCon.GetDataTable(strSQL.ToString(), objPrms);

                // The fallback runs only when the exact-currency query returns no rows at all. If
                // one or more rows are found, they are returned as they are.
                if (dt_NDResult.Rows.Count == 0)
                {


                    strSQL.Clear();
                    strSQL.AppendLine(" select Bid_Spread,Ask_Spread ,Min_AskSpreadBasis as Min_Spread_Percentage ,Max_AskSpreadBasis as Max_Spread_Percentage , Min_BidSpreadBasis,Max_BidSpreadBasis  from ");
                    strSQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..SpecialSpread " + DB_Com_Methods.WNLC() + "");
                    strSQL.AppendLine(" WHERE  Product='BOND'  ");

                    // The currency is the literal 'default', so objPrms1 needs no @CCY and its
                    // slot 2 stays null.
                    strSQL.AppendLine("AND tenor <= @tenor and tenorto >= @tenor and DepositCurrency='default'");
                    objPrms1[1] = ObjCon.GetINParameter("@tenor", tenor, DbType.String);

                    strSQL.AppendLine(" and  Spread_Entity_Id=@entity_id ");

                    objPrms1[0] = ObjCon.GetINParameter("@entity_id", entity_id, DbType.String);

                    dt_NDResult = ObjCon.GetDataTable(strSQL.ToString(), objPrms1);
                }
                // The result can still have zero rows if no 'default' band covers the tenor, so
                // callers must handle an empty table.
                return dt_NDResult;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                // Only strSQL and the local arrays are cleared here. ObjCon keeps the accessor
                // this method assigned.
                strSQL = null;
                objPrms = null;
                objPrms1=null;
            }

        }
        #endregion DB_Get_Min_MaxSpread

        #region UpdateCustomerDeal
        /// <summary>
        /// Returns false without writing anything when the lookup finds no deal rows. It returns
        /// false as soon as one row's update procedure reports failure, and any rows processed
        /// before that one stay updated. It also returns false if the final ladder update fails,
        /// and true otherwise. Any exception, whether from the database, a conversion or the
        /// calculation service, is wrapped in PelroRioServiceException.
        /// </summary>
        internal bool UpdateCustomerDeal(string OrderNo, string Amount, string AccIntrst, string I_strLogin, string Counterparty, string settlDate, string TradeDAte, string ExecutionTime
            , Boolean i_floatingVariable, string M_D, string strAllRO_IDinLadder, string strCPTYDealID = "", string DealCancelYN = "")
        {
            // This nine-slot array is used twice. The lookup fills only slots 0 to 3, and each row
            // then overwrites all nine slots for the update call.
            IDbDataParameter[] ObjParamMaster = new IDbDataParameter[9];
            string strUpdateXMLs = "";

            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                ObjParamMaster[0] = ObjCon.GetINParameter("@Mo_ID", OrderNo, DbType.String);
                ObjParamMaster[1] = ObjCon.GetINParameter("@FXRate_M_D", M_D, DbType.String);
                ObjParamMaster[2] = ObjCon.GetINParameter("@TradeDAte", TradeDAte, DbType.String);
                // @CPTYNote_Deal_ID is bound only when a counterparty deal id is given. With the
                // default empty string, slot 3 stays null.
                if (strCPTYDealID != "")
                {
                    ObjParamMaster[3] = ObjCon.GetINParameter("@CPTYNote_Deal_ID", strCPTYDealID, DbType.String);
                }
                oLogger.LogDebugMessage("Before USP_TSOX_Get_Customer_Deal_Details_New");
                DataTable ObjDTMaster;
                // Only the exact value "Y" selects the cancel variant of the lookup. Any other
                // value, including the default "", uses the normal procedure.
                if (DealCancelYN == "Y")
                {
                    ObjDTMaster = ObjCon.GetDataTableFromStProc("USP_TSOX_Get_Customer_Deal_Details_New_ForCancel", ObjParamMaster);
                }
                else
                {
                    ObjDTMaster = ObjCon.GetDataTableFromStProc("USP_TSOX_Get_Customer_Deal_Details_New", ObjParamMaster);
                }
                oLogger.LogDebugMessage("After USP_TSOX_Get_Customer_Deal_Details_New");
                String customerCleanPrice, BankSettlAmt, marginSpread, marketcleanprice, marginPrice, marketYield, accruedInterest, YTM, DM, DV;
                string marginamount, customerCost, customerCostInAltCcy, NumDaysInterest;
                double number;

                // Each row returned by the lookup gets its own calculation and its own update
                // call, in the order the table holds them.
                if (ObjDTMaster.Rows.Count > 0)
                {
                    for (int i = 0; i < ObjDTMaster.Rows.Count; i++)
                    {
                        // These values are reset for every row so nothing carries over from the
                        // previous one. NumDaysInterest is never set by either branch, so its XML
                        // element is always empty.
                        customerCleanPrice = string.Empty;
                        NumDaysInterest = "";
                        BankSettlAmt = "";
                        // i_floatingVariable chooses the calculation. True calls
                        // GetAIAndCurrentYieldTSOX; false calls the calculation used in the else
                        // branch. Both branches fill the same local variables, so the rest of the
                        // loop does not depend on which one ran.
                        if (i_floatingVariable == true)
                        {
                            //Call New method
                            CurrentYieldAndAITSOXRequest objCurrentYieldAndAITSOXRequest = new CurrentYieldAndAITSOXRequest();
                            objCurrentYieldAndAITSOXRequest.productID = ObjDTMaster.Rows[i]["Product_ID"].ToString();
                            objCurrentYieldAndAITSOXRequest.templateID = ObjDTMaster.Rows[i]["Template_ID"].ToString();
                            objCurrentYieldAndAITSOXRequest.settlementDate = settlDate;
                            objCurrentYieldAndAITSOXRequest.nominalAmount = ObjDTMaster.Rows[i]["TotalNominalAmount"].ToString();
                            objCurrentYieldAndAITSOXRequest.EntityID = ObjDTMaster.Rows[i]["Entity_ID"].ToString();
                            objCurrentYieldAndAITSOXRequest.customerBuySell = ObjDTMaster.Rows[i]["BS_Direction"].ToString();
                            objCurrentYieldAndAITSOXRequest.orderType = ObjDTMaster.Rows[i]["OrderType"].ToString();
                            objCurrentYieldAndAITSOXRequest.executionCleanPrice = ObjDTMaster.Rows[i]["WeightedAvgPrice"].ToString();
                            var X = objCurrentYieldAndAITSOXRequest.executionCleanPrice;
                            objCurrentYieldAndAITSOXRequest.accruedInterest = ObjDTMaster.Rows[i]["TotalAccruedInt"].ToString();
                            objCurrentYieldAndAITSOXRequest.spreadBPS = ObjDTMaster.Rows[i]["Spread"].ToString();
                            objCurrentYieldAndAITSOXRequest.quantoFXRate = ObjDTMaster.Rows[i]["WeightedAvgFXRate"].ToString();
                            // The multiply/divide flag comes from the row's FXRAte_M_D column, not
                            // from the M_D argument. M_D is used only for the lookup parameter and
                            // the SettlCurrFxRateCalc element.
                            objCurrentYieldAndAITSOXRequest.multiplyDivide = ObjDTMaster.Rows[i]["FXRAte_M_D"].ToString(); //M_D
                            objCurrentYieldAndAITSOXRequest.bankCost = ObjDTMaster.Rows[i]["TotalSettlAmt"].ToString();
                            // BankSettlAmt is copied straight from TotalSettlAmt. It is not taken
                            // from the calculation response and is not checked by the TryParse
                            // block below.
                            BankSettlAmt = ObjDTMaster.Rows[i]["TotalSettlAmt"].ToString();
                            oConfigReader = new PelroRio.Services.Configuration.PelroRioConfigurationProviderService();
                            // Entity_ID must parse as an Int16, that is within -32768 to 32767.
                            // Otherwise Convert.ToInt16 throws and the whole method fails through
                            // the catch. The flag is true only when the configured text is exactly
                            // "YES".
                            Boolean AutoAdjustSpread = (oConfigReader.GetTextValue("AutoAdjustSpread", (System.Convert.ToInt16(ObjDTMaster.Rows[i]["Entity_ID"].ToString()))) == "YES") ? true : false;
                            PelroRio.Services.BondCalculation.BondCalculationService.BondCalculation Bond_Cal = new PelroRio.Services.BondCalculation.BondCalculationService.BondCalculation();
                            CurrentYieldAndAITSOXResponse objCurrentYieldAndAITSOXResponse = new CurrentYieldAndAITSOXResponse();

                            // The request is sent once for each row, so a ladder with several deal
                            // rows makes several calls to the service.
                            objCurrentYieldAndAITSOXResponse = Bond_Cal.GetAIAndCurrentYieldTSOX(objCurrentYieldAndAITSOXRequest);

                            customerCleanPrice = objCurrentYieldAndAITSOXResponse.customerCleanPrice;
                            customerCost = objCurrentYieldAndAITSOXResponse.CustomerCost;
                            marginSpread = objCurrentYieldAndAITSOXResponse.MarginSpread;
                            // The floating-rate response supplies no margin price, yield, market
                            // yield, modified duration or convexity. These are set to empty
                            // strings, so their XML elements are written empty.
                            marginPrice = "";
                            accruedInterest = objCurrentYieldAndAITSOXResponse.accruedInterest;
                            YTM = "";
                            marketYield = "";
                            DM = "";
                            DV = "";
                            customerCostInAltCcy = objCurrentYieldAndAITSOXResponse.CustomerCostQuanto;
                            marginamount = objCurrentYieldAndAITSOXResponse.MarginAmount;
                        }
                        else
                        {
                            //Call Old method
                            TSOXCalculationRequest objTSOXCalculationRequest = new TSOXCalculationRequest();
                            // This request's productID joins the row's Product_ID and the order
                            // number with a comma, so "P1" and order "R9" give "P1,R9".
                            objTSOXCalculationRequest.productID = ObjDTMaster.Rows[i]["Product_ID"].ToString() + "," + OrderNo;
                            objTSOXCalculationRequest.templateID = ObjDTMaster.Rows[i]["Template_ID"].ToString();
                            objTSOXCalculationRequest.EntityID = ObjDTMaster.Rows[i]["Entity_ID"].ToString();
                            objTSOXCalculationRequest.settlementDate = settlDate;
                            objTSOXCalculationRequest.nominalAmount = ObjDTMaster.Rows[i]["TotalNominalAmount"].ToString();
                            objTSOXCalculationRequest.bankBaseCurrency = ObjDTMaster.Rows[i]["Currency"].ToString();
                            objTSOXCalculationRequest.BuySellDirection = ObjDTMaster.Rows[i]["BS_Direction"].ToString();
                            objTSOXCalculationRequest.orderType = ObjDTMaster.Rows[i]["OrderType"].ToString();
                            objTSOXCalculationRequest.executionCleanPrice = ObjDTMaster.Rows[i]["WeightedAvgPrice"].ToString();
                            var X = objTSOXCalculationRequest.executionCleanPrice;
                            objTSOXCalculationRequest.accruedInterest = ObjDTMaster.Rows[i]["TotalAccruedInt"].ToString();
                            objTSOXCalculationRequest.spreadBPS = ObjDTMaster.Rows[i]["Spread"].ToString();
                            objTSOXCalculationRequest.quantoFXRate = ObjDTMaster.Rows[i]["WeightedAvgFXRate"].ToString();
                            // The refix index, perpetual check, assumed rate and call days are
                            // always sent as "0". The call days value is set once below.
                            objTSOXCalculationRequest.refixIndex = "0";
                            objTSOXCalculationRequest.perpCheck = "0";
                            objTSOXCalculationRequest.assumedRate = "0";
                            objTSOXCalculationRequest.baseCurrency = ObjDTMaster.Rows[i]["Currency"].ToString();
                            objTSOXCalculationRequest.refixIndex = "0";
                            objTSOXCalculationRequest.perpCheck = "0";
                            objTSOXCalculationRequest.assumedRate = "0";
                            objTSOXCalculationRequest.baseCurrency = ObjDTMaster.Rows[i]["Currency"].ToString();
                            objTSOXCalculationRequest.callDays = "0";
                            objTSOXCalculationRequest.multiplyDivide = ObjDTMaster.Rows[i]["FXRAte_M_D"].ToString();
                            objTSOXCalculationRequest.bankCost = ObjDTMaster.Rows[i]["TotalSettlAmt"].ToString();
                            BankSettlAmt = ObjDTMaster.Rows[i]["TotalSettlAmt"].ToString();
                            oConfigReader = new PelroRio.Services.Configuration.PelroRioConfigurationProviderService();
                            Boolean AutoAdjustSpread = (oConfigReader.GetTextValue("AutoAdjustSpread", (System.Convert.ToInt16(ObjDTMaster.Rows[i]["Entity_ID"].ToString()))) == "YES") ? true : false;
                            PelroRio.Services.BondCalculation.BondCalculationService.BondCalculation Bond_Cal = new PelroRio.Services.BondCalculation.BondCalculationService.BondCalculation();
                            TSOXCalculationResponse objTSOXCalculationResponse = new TSOXCalculationResponse();
                            objTSOXCalculationResponse = Bond_Cal.FinIQTSOXInterfaceCalculations(objTSOXCalculationRequest);

                            // Several fields of the response, such as the market dirty price and
                            // the various yields, are read into locals that the XML below never
                            // uses. Only the variables declared before the loop reach the update.
                            customerCleanPrice = objTSOXCalculationResponse.customerCleanPrice; marketcleanprice = objTSOXCalculationResponse.marketCleanPrice;
                            var marketdirtyprice = objTSOXCalculationResponse.marketDirtyPrice; var YTNC = objTSOXCalculationResponse.YTWCallable; var YTC = objTSOXCalculationResponse.YTC;
                            customerCost = objTSOXCalculationResponse.customerCost;
                            marginSpread = objTSOXCalculationResponse.marginSpread; marginPrice = objTSOXCalculationResponse.MarginPrice;
                            accruedInterest = objTSOXCalculationResponse.accruedInterest;
                            var YTN = objTSOXCalculationResponse.YTN; var BP = objTSOXCalculationResponse.stripYield;
                            YTM = objTSOXCalculationResponse.YTM;
                            var CY = objTSOXCalculationResponse.currentYield;
                            // modifiedDuration becomes DM and is written as Modified_Duration.
                            // convexity becomes DV and is written as Convexity.
                            marketYield = objTSOXCalculationResponse.marketYield; DM = objTSOXCalculationResponse.modifiedDuration;
                            DV = objTSOXCalculationResponse.convexity;
                            customerCostInAltCcy = objTSOXCalculationResponse.customerCostQuanto;
                            marginamount = objTSOXCalculationResponse.marginAmount;
                        }

                        // Every value double.TryParse rejects, including null, "" and text such as
                        // "N/A", is replaced with "". The parsed number is thrown away, so a valid
                        // string such as "101.2500" passes through unchanged. DM and BankSettlAmt
                        // skip this check and are written exactly as received.
                        if (!double.TryParse(customerCleanPrice, out number))
                        {
                            customerCleanPrice = "";
                        }
                        if (!double.TryParse(marginSpread, out number))
                        {
                            marginSpread = "";
                        }
                        if (!double.TryParse(marketYield, out number))
                        {
                            marketYield = "";
                        }
                        if (!double.TryParse(marginPrice, out number))
                        {
                            marginPrice = "";
                        }
                        if (!double.TryParse(marginamount, out number))
                        {
                            marginamount = "";
                        }
                        if (!double.TryParse(YTM, out number))
                        {
                            YTM = "";
                        }
                        if (!double.TryParse(customerCost, out number))
                        {
                            customerCost = "";
                        }
                        if (!double.TryParse(accruedInterest, out number))
                        {
                            accruedInterest = "";
                        }
                        if (!double.TryParse(DV, out number))
                        {
                            DV = "";
                        }
                        if (!double.TryParse(customerCostInAltCcy, out number))
                        {
                            customerCostInAltCcy = "";
                        }

                        // The XML is rebuilt from scratch for each row. customerCleanPrice is
                        // written into both customerCleanPrice and CustomerPrice, and
                        // DiscountMargin is always the literal 0.
                        strUpdateXMLs = @"<ROOT>";
                        strUpdateXMLs = strUpdateXMLs + "<DealDetails>" + "<customerCleanPrice>" + customerCleanPrice + @"</customerCleanPrice>";
                        strUpdateXMLs = strUpdateXMLs + "<marginSpread>" + marginSpread + @"</marginSpread>";
                        strUpdateXMLs = strUpdateXMLs + "<CustomerPrice>" + customerCleanPrice + @"</CustomerPrice>";
                        strUpdateXMLs = strUpdateXMLs + "<marketYield>" + marketYield + @"</marketYield>";
                        strUpdateXMLs = strUpdateXMLs + "<marginPrice>" + marginPrice + @"</marginPrice>";
                        strUpdateXMLs = strUpdateXMLs + "<MarginAmount>" + marginamount + @"</MarginAmount>";
                        strUpdateXMLs = strUpdateXMLs + "<customerYield>" + YTM + @"</customerYield>";
                        strUpdateXMLs = strUpdateXMLs + "<customerCost>" + customerCost + @"</customerCost>";
                        strUpdateXMLs = strUpdateXMLs + "<accruedInterest>" + accruedInterest + @"</accruedInterest>";
                        strUpdateXMLs = strUpdateXMLs + "<NumDaysInterest>" + NumDaysInterest + @"</NumDaysInterest>";
                        strUpdateXMLs = strUpdateXMLs + "<BankSettlAmt>" + BankSettlAmt + @"</BankSettlAmt>";
                        strUpdateXMLs = strUpdateXMLs + "<Convexity>" + DV + @"</Convexity>";
                        strUpdateXMLs = strUpdateXMLs + "<DiscountMargin>0</DiscountMargin>";
                        strUpdateXMLs = strUpdateXMLs + "<customerCostInAltCcy>" + customerCostInAltCcy + @"</customerCostInAltCcy>";
                        strUpdateXMLs = strUpdateXMLs + "<SettlDate>" + Core_Date.PelroRioDate(settlDate) + @"</SettlDate>";
                        // ExecutionTime and M_D are written as passed, with no formatting.
                        strUpdateXMLs = strUpdateXMLs + "<TransactTime>" + ExecutionTime + @"</TransactTime>";
                        strUpdateXMLs = strUpdateXMLs + "<SettlCurrFxRateCalc>" + M_D + @"</SettlCurrFxRateCalc>";

                        strUpdateXMLs = strUpdateXMLs + "<Modified_Duration>" + DM + @"</Modified_Duration>" +
                                            "</DealDetails>" +
                                       "</ROOT>";

                        // The update procedure uses its own parameter names, such as @MO_ID and
                        // @TradeDate, so every slot is rebuilt rather than reusing the lookup's
                        // parameters.
                        ObjParamMaster[0] = ObjCon.GetINParameter("@MO_ID", OrderNo, DbType.String);
                        // The average price is rounded to four decimals with N4, and the group
                        // separators are then removed. Under a culture that groups with commas,
                        // 1234.56789 becomes "1,234.5679" and then "1234.5679". A non-numeric
                        // WeightedAvgPrice throws here.
                        ObjParamMaster[1] = ObjCon.GetINParameter("@WeightedAvgPrice", Convert.ToDouble(ObjDTMaster.Rows[i]["WeightedAvgPrice"].ToString()).ToString("N4").Replace(",", ""), DbType.String);
                        // Every row saved by this loop is marked "Fully Filled", whatever its
                        // previous status.
                        ObjParamMaster[2] = ObjCon.GetINParameter("@OrdStatus", "Fully Filled", DbType.String);
                        ObjParamMaster[3] = ObjCon.GetINParameter("@PartyID", Counterparty, DbType.String);
                        ObjParamMaster[4] = ObjCon.GetINParameter("@DealDetails_XML", strUpdateXMLs, DbType.String);
                        // Math.Round to 4 places uses the default midpoint-to-even rule. So
                        // 1.23456 becomes 1.2346, and a value exactly halfway between two fourth
                        // decimals rounds to the even one. The rate is sent as a double, unlike
                        // the price above, which is sent as a string.
                        ObjParamMaster[5] = ObjCon.GetDoubleParameter("@WeightedAvgFXRate", Math.Round(Convert.ToDouble(ObjDTMaster.Rows[i]["WeightedAvgFXRate"].ToString()), 4));
                        ObjParamMaster[6] = ObjCon.GetINParameter("@TradeDate", TradeDAte, DbType.String);
                        ObjParamMaster[7] = ObjCon.GetINParameter("@AllRO_IDinLadder", strAllRO_IDinLadder, DbType.String);
                        // @ROID takes each row's own RO_Id, while @MO_ID is the same order number
                        // for every row.
                        ObjParamMaster[8] = ObjCon.GetINParameter("@ROID", ObjDTMaster.Rows[i]["RO_Id"].ToString(), DbType.String);

                        oLogger.LogDebugMessage("Done with Calculation and before USP_TSOX_Update_Customer_Order_And_Deal_DORVIMEX");
                        // A false return stops the loop at once, so the rows after the failed one
                        // and the ladder update are skipped.
                        if (!ObjCon.ExecuteStoredProc("USP_TSOX_Update_Customer_Order_And_Deal_DORVIMEX", ObjParamMaster))
                        {
                            return false;
                        }
                        else
                        {
                            oLogger.LogDebugMessage("After USP_TSOX_Update_Customer_Order_And_Deal_DORVIMEX");
                        }
                    }


                    // The ladder update runs once, after all rows have been saved. It links
                    // OrderNo to every order id in strAllRO_IDinLadder and always asks for note
                    // deals to be updated ("Y").
                    ObjParamMaster = new IDbDataParameter[3];
                    ObjParamMaster[0] = ObjCon.GetINParameter("@RO_ID", OrderNo, DbType.String);
                    ObjParamMaster[1] = ObjCon.GetINParameter("@AllRO_ID_in_ladder", strAllRO_IDinLadder, DbType.String);
                    ObjParamMaster[2] = ObjCon.GetINParameter("@UpdateNoteDealsYN", "Y", DbType.String);
                    oLogger.LogDebugMessage("Before usp_TSOX_Update_Ladder_ID");
                    if (!ObjCon.ExecuteStoredProc("usp_TSOX_Update_Ladder_ID", ObjParamMaster))
                    {
                        return false;
                    }
                    else
                    {
                        oLogger.LogDebugMessage("After usp_TSOX_Update_Ladder_ID");
                    }


                    return true;
                }
                else
                {
                    return false;
                }


            }
            catch (Exception oException)
            {
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                // Both shared fields are cleared on every exit path, including the early returns
                // of false.
                ObjCon = null;
                strSQL = null;
            }
        }
        #endregion UpdateCustomerDeal

        #region CalculateValues
        /// <summary>
        /// Calls a REST quote service with a GET request and returns the raw response body as a
        /// string. The arguments are placed as positional path segments, so their order must match
        /// what the service expects. Currency is sent twice, and several segments are fixed at "0".
        /// </summary>
        internal string CalculateValues(string OrderNo, string Note_master_Id, string Template_Id, string Settlement_Date, string Nominal_Amt, string Currency,
            string Direction, string OrderType, string Entity_ID, string Price, string AccIntrst, string Spread, string FXRate)
        {
            string bResult = string.Empty;
            string bResult1 = string.Empty;

            try
            {
                // This is the base endpoint. All the inputs follow it as slash-separated segments.
                bResult = "http://quote-host.example/QuoteService/RestApi/v1/QuoteRestful";

                // The first segment is Note_master_Id and OrderNo joined by a comma. No segment is
                // URL-encoded, so a '/' inside any argument would shift every later segment.
                // Settlement_Date is parsed with the current culture and reformatted as a
                // two-digit day, an abbreviated month name and a four-digit year. A date that
                // cannot be parsed throws before any request is sent.
                bResult = bResult + "/" + Note_master_Id + "," +
                                                    OrderNo + "/" + //aOrder_ID
                                                    Currency + "/" + //aMode - Spot (or)  Denominated Returns
                                                    Template_Id + "/" + //aProductTemplateID Templateid/Productid
                                                    Convert.ToDateTime(Settlement_Date).ToString("dd-MMM-yyyy") + @"/" +//aEffectiveDate
                                                    Nominal_Amt + "/" +//aBondPrincipal
                                                    Currency + "/" + //aNDInputCurrency
                                                     "0/" +// aInvCurrencyAmt
                                                    "0/" +//aNDCoupon
                                                    "0/" +//atmlite_ratio
                                                    Direction + "/" +//aBuySell
                                                    OrderType + "/" +//customerOrderType
                                                    "0/0/" + Entity_ID + "/" + Price + "/" + AccIntrst + "/" + Spread + "/" + FXRate;

                // The as-cast gives an HttpWebRequest because the URL uses the http scheme.
                HttpWebRequest urlRequest = (WebRequest.Create(bResult) as HttpWebRequest);
                urlRequest.Method = "GET";

                urlRequest.ContentType = "text/plain";

                using (HttpWebResponse urlResponse = (urlRequest.GetResponse() as HttpWebResponse))
                {
                    // GetResponse already throws WebException for error statuses. This check
                    // therefore rejects any other response that is not exactly 200, such as 204.
                    if (urlResponse.StatusCode != HttpStatusCode.OK)
                    {
                        throw new Exception(String.Format(
                        "Server error (HTTP {0}: {1}).",
                        urlResponse.StatusCode,
                        urlResponse.StatusDescription));
                    }

                    // The whole body is read as text, and both the reader and the response are
                    // disposed by their using blocks.
                    using (StreamReader sr = new StreamReader(urlResponse.GetResponseStream()))
                    {
                        bResult1 = sr.ReadToEnd();
                    }



                }

                // The body is returned without parsing, so interpreting its format is left to the
                // caller.
                return bResult1;
            }
            catch (Exception Ex)
            {
                // Rethrowing the caught object this way resets the stack trace. Also, unlike the
                // other methods here, the exception is not wrapped in PelroRioServiceException.
                throw Ex;
            }


            
        }
        #endregion CalculateValues

        #region DB_Get_RFQ_Details
        /// <summary>
        /// Returns the offer and bid prices recorded for the quote request that belongs to one RFQ
        /// id. The inner query compares with '=', so it needs at most one BOND_RFQ row per BR_ID,
        /// or the database reports an error. If no RFQ matches, the table is empty.
        /// </summary>
        internal DataTable DB_Get_RFQ_Details(string strRfqId)
        {
            DataTable ObjDT = new DataTable();
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] objPrms = new IDbDataParameter[7];
            try
            {
                strSQL = new StringBuilder();
                strSQL.Append(" select BPRD_OfferPrice ,BPRD_BidPrice ");
                strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..BOND_Price_Response_Details  " + DB_Com_Methods.WNLC() + " WHERE BPRD_BR_QuoteRequestId=( select BR_QuoteRequestId");
                strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..BOND_RFQ  " + DB_Com_Methods.WNLC() + " WHERE BR_ID=@strRfqId)");
                objPrms[0] = ObjCon.GetINParameter("@strRfqId", strRfqId, DbType.String);
                ObjDT = ObjCon.GetDataTable(strSQL.ToString(), objPrms);
                return ObjDT;
            }
            catch (Exception oException)
            {
                throw new PelroRioServiceException(oException);
            }
            finally
            {
                ObjCon = null;
                strSQL = null;
            }
        }
        #endregion DB_Get_RFQ_Details

        #region DB_GetBuyOrders_Counterparty
        /// <summary>
        /// Lists counterparty BUY orders for one note that are active and have not been
        /// funding-verified. The first six characters of their status flag must all be 'Y'. Results
        /// run oldest first, with RO_Id breaking ties. Because of the left join, an order with
        /// several NOTE_Deals rows appears once per deal, and an order with none has a null
        /// Hedge_Ref.
        /// </summary>
        public DataTable DB_GetBuyOrders_Counterparty(string I_strNoteMasterID, string Mode, string Ro_Id)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] ObjParamMaster = new IDbDataParameter[3];
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("  SELECT RM.RO_Id AS [Order_No] ,RM.Nominal_Amount AS [Order_Amount],RM.Customer_Name AS [Customer_Name],RM.Issue_Price AS [Price],");
                strSQL.AppendLine("  RM.Filled_Status AS [Order_Status],RM.Strike_Price_Per,RM.Created_At,ND.Note_Deal_Id AS Hedge_Ref ,left(RM.Misc15,1) as Discretionary_YN,");
                strSQL.AppendLine("  RM.Remark,RM.Parent_PO_ID As Product_Id,RM.Order_Confirmed_At As [Confirmed_At] ,RM.Order_Confirmed_By As [Confirmed_By], ");
                // Filled_Amt is always null in this result; the column is there only so the table
                // has that shape.
                strSQL.AppendLine("  RM.Created_By ,Null As Filled_Amt ,RM.NominalAmt_Pending As Pending_Amt_After_Filling,RM.Customer_Price_NR");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_ORDER_RM RM " + DB_Com_Methods.WNLC() + " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_Deals ND  ");
         
                strSQL.AppendLine(" On ND.Parent_RO_Id = RM.RO_Id  Where RM.Note_Master_Id= @I_strNoteMasterID AND  RM.ACTIVE_YNFLAG = 'Y' AND  SUBSTRING(RM.ORDER_STATUS_FLAG,1,6) = 'YYYYYY'");


                strSQL.AppendLine(" AND RM.BS_Direction = 'BUY' ");
                strSQL.AppendLine(" AND (RM.Funding_Verified_At is  null )");

                // Only the exact Mode "OPSRSPSI" selects fully filled orders. Any other Mode,
                // including null, selects orders that are OPEN or PART.
                if (Mode == "OPSRSPSI")
                {
                    strSQL.AppendLine(" AND  RM.Filled_Status = 'FULL' ");
                }
                else
                {
                    strSQL.AppendLine(" AND  (RM.Filled_Status = 'OPEN' Or RM.Filled_Status = 'PART') ");
                }

                // A null Ro_Id throws on Trim, and the error is wrapped below. An empty or
                // all-space Ro_Id adds no order filter, and the @Ro_Id parameter, still bound
                // below, is then simply not referenced.
                if (!string.IsNullOrEmpty(Ro_Id.Trim()))
                {
                    strSQL.AppendLine(" AND (RM.RO_ID=@Ro_Id )");
                }

                strSQL.AppendLine(" AND RM.Deal_Customer_Type='Counterparty' ");
                strSQL.AppendLine(" order by RM.Created_At ASC, RM.RO_Id ASC ");

                // Only slots 0 and 1 are filled; slot 2 stays null.
                ObjParamMaster[0] = ObjCon.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);
                ObjParamMaster[1] = ObjCon.GetINParameter("@Ro_Id", Ro_Id, DbType.String);

                return ObjCon.GetDataTable(strSQL.ToString(), ObjParamMaster);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null;
                ObjCon = null;
            }
        }
        #endregion DB_GetBuyOrders_Counterparty

        #region DB_GetSellOrders_Counterparty
        /// <summary>
        /// Does the same as the buy query but for SELL orders. The direction is upper-cased before
        /// the comparison, so stored values such as "Sell" also match.
        /// </summary>
        public DataTable DB_GetSellOrders_Counterparty(string I_strNoteMasterID, string Mode, string Ro_Id)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] ObjParamMaster = new IDbDataParameter[3];
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("  SELECT RM.RO_Id AS [Order_No] ,RM.Nominal_Amount AS [Order_Amount],RM.Customer_Name AS [Customer_Name],");
                strSQL.AppendLine("  RM.Issue_Price AS [Price],RM.Filled_Status AS [Order_Status],RM.Strike_Price_Per,RM.Created_At,ND.Note_Deal_Id AS Hedge_Ref ,");
                strSQL.AppendLine("  left(RM.Misc15,1) as Discretionary_YN,RM.Remark,RM.Parent_PO_ID As Product_Id,RM.Order_Confirmed_At As [Confirmed_At] ,");
                strSQL.AppendLine("  RM.Order_Confirmed_By As [Confirmed_By], RM.Created_By ,Null As Filled_Amt ,RM.NominalAmt_Pending As Pending_Amt_After_Filling,");
                strSQL.AppendLine("  RM.Customer_Price_NR");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_ORDER_RM RM " + DB_Com_Methods.WNLC() + " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_Deals ND  ");


                strSQL.AppendLine(" On ND.Parent_RO_Id = RM.RO_Id  Where RM.Note_Master_Id=@I_strNoteMasterID AND  RM.ACTIVE_YNFLAG = 'Y' AND  SUBSTRING(RM.ORDER_STATUS_FLAG,1,6) = 'YYYYYY'");

                strSQL.AppendLine(" AND UPPER(RM.BS_Direction) = 'SELL' ");
                strSQL.AppendLine(" AND (RM.Funding_Verified_At is  null )");

                if (Mode == "OPSRSPSI")
                {
                    strSQL.AppendLine(" AND  RM.Filled_Status = 'FULL' ");
                }
                else
                {
                    strSQL.AppendLine(" AND  (RM.Filled_Status = 'OPEN' Or RM.Filled_Status = 'PART') ");
                }

                // The same rules apply as in the buy query: a null Ro_Id throws, and a blank one
                // adds no filter.
                if (!string.IsNullOrEmpty(Ro_Id.Trim()))
                {
                    strSQL.AppendLine(" AND (RM.RO_ID=@Ro_Id)");
                }

                strSQL.AppendLine(" AND RM.Deal_Customer_Type='Counterparty' ");
                strSQL.AppendLine(" order by RM.Created_At ASC, RM.RO_Id ASC ");

                ObjParamMaster[0] = ObjCon.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);
                ObjParamMaster[1] = ObjCon.GetINParameter("@Ro_Id", Ro_Id, DbType.String);

                return ObjCon.GetDataTable(strSQL.ToString(), ObjParamMaster);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null;
                ObjCon = null;
            }
        }
        #endregion DB_GetSellOrders_Counterparty

        #region DB_GetCombinedOrders
        /// <summary>
        /// Lists orders in both directions and of every customer type, with the same status, Mode
        /// and Ro_Id filters as the buy and sell queries. It also returns BS_Direction and
        /// Deal_Customer_Type so callers can tell the rows apart.
        /// </summary>
        public DataTable DB_GetCombinedOrders(string I_strNoteMasterID, string Mode, string Ro_Id)
        {
            ObjCon = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] ObjParamMaster = new IDbDataParameter[3];
            try
            {
                strSQL = new StringBuilder();
                strSQL.AppendLine("  SELECT RM.RO_Id AS [Order_No] ,RM.Nominal_Amount AS [Order_Amount],RM.Customer_Name AS [Customer_Name],RM.Issue_Price AS [Price],RM.Filled_Status AS [Order_Status],RM.Strike_Price_Per,RM.Created_At,ND.Note_Deal_Id AS Hedge_Ref ,left(RM.Misc15,1) as Discretionary_YN,RM.Remark,RM.Parent_PO_ID As Product_Id,RM.Order_Confirmed_At As [Confirmed_At] ,RM.Order_Confirmed_By As [Confirmed_By], RM.Created_By ,Null As Filled_Amt ,RM.NominalAmt_Pending As Pending_Amt_After_Filling,RM.Customer_Price_NR");
                strSQL.AppendLine("  ,RM.BS_Direction,RM.Deal_Customer_Type ");
                strSQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_ORDER_RM RM " + DB_Com_Methods.WNLC() + " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_Deals ND  ");


                strSQL.AppendLine(" On ND.Parent_RO_Id = RM.RO_Id  Where RM.Note_Master_Id=@I_strNoteMasterID  AND  RM.ACTIVE_YNFLAG = 'Y' AND  SUBSTRING(RM.ORDER_STATUS_FLAG,1,6) = 'YYYYYY'");

                strSQL.AppendLine(" AND (RM.Funding_Verified_At is  null )");

                if (Mode == "OPSRSPSI")
                {
                    strSQL.AppendLine(" AND  RM.Filled_Status = 'FULL' ");
                }
                else
                {
                    strSQL.AppendLine(" AND  (RM.Filled_Status = 'OPEN' Or RM.Filled_Status = 'PART') ");
                }

                if (!string.IsNullOrEmpty(Ro_Id.Trim()))
                {
                    strSQL.AppendLine(" AND (RM.RO_ID=@Ro_Id)");
                }

                // The ordering matches the buy and sell queries, so the rows come out oldest first
                // across both directions.
                strSQL.AppendLine(" order by RM.Created_At ASC, RM.RO_Id ASC ");

                ObjParamMaster[0] = ObjCon.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, DbType.String);
                ObjParamMaster[1] = ObjCon.GetINParameter("@Ro_Id", Ro_Id, DbType.String);

                return ObjCon.GetDataTable(strSQL.ToString(), ObjParamMaster);

            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                strSQL = null;
                ObjCon = null;
            }
        }
        #endregion DB_GetCombinedOrders
    }
}
