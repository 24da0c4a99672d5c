/*
 * Builds a customer's collateral credit summary as a PDF file and returns the file's path. The one
 * method finds the customer's group, pulls many result sets from the CollCLPRReport service as
 * DataTables, and folds some of them by facility type or stock code. It also sums columns into
 * running totals that are kept as strings. Those tables and totals become the data sources and
 * parameters of a local RDLC report, which is rendered with fixed page settings and written under
 * the given report folder. A blank group ends the run early with an empty string. Any other error
 * is rethrown after the finally block has closed the file stream.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Service.CollateralCLPRReport;
using PelroRio.Service.CollateralCLPRReport.DataContract;
using Microsoft.Reporting.WebForms;
using System;
using System.Data;
using System.IO;
using System.Linq;

namespace PelroRio.Services.CustAllocSimulation
{

    /// <summary>
    /// Holds a logger and a database helper built from it. Each call to GenerateCollateralReport
    /// works on fresh local tables, so no report data is kept between calls.
    /// </summary>
    class CollateralReport
    {
        #region Class Constructor & Variable

        /// <summary>
        /// Receives the method's begin and end markers and its messages. It is also handed to the
        /// database helper.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Used in the shown code to look up the customer's group and a configuration value.
        /// </summary>
        private DBCustAllocSim oDB;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="oLogger1"></param>
        public CollateralReport(Logger oLogger1)
        {
            oLogger = oLogger1;
            // The database helper is given the same logger, so its messages land in the same log
            // as this class's messages.
            oDB = new DBCustAllocSim(oLogger);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the full path of the written PDF, or string.Empty when the customer has no
        /// group. sRDLCPath must contain "Credit Summary.rdlc". sReportPath must be an existing
        /// folder, because the FileStream below creates only the file and not its directory.
        /// </summary>
        internal string GenerateCollateralReport(string sCustomerId, string sEntityId, string sReportPath, string sRDLCPath)
        {
            // All report objects are declared before the try so the finally block can reach them,
            // whichever path the method leaves by.
            ReportViewer rptViewer = null;
            ReportDataSource dtRdltd1;
            ReportDataSource dtRdltd2;
            ReportDataSource dtRdltd3;
            ReportDataSource dtRdltd4;
            ReportDataSource dtRdltd5;
            ReportDataSource dtRdltd6;
            ReportDataSource dtRdltd7;
            ReportDataSource dtRdltd8;
            ReportDataSource dtRdltd9;
            ReportDataSource dtRdltd10;
            ReportDataSource dtRdltd11;
            ReportDataSource dtRdltd12;
            ReportDataSource dtRdltd13;
            ReportDataSource dtRdltd14;


            ReportParameter rptShortFallDateparam;
            ReportParameter rptShortFallStatusparam;
            ReportParameter rptShortFallDaysparam;
            ReportParameter rptLimUtiTotalLimitparam;
            ReportParameter rptRMName;
            ReportParameter rptLimUtiTotalLimit_NonLiqparam;
            ReportParameter rptLimUtiTotalLimitUsed_NonLiqparam;
            ReportParameter rptLimUtiTotalExposure_NonLiqparam;
            ReportParameter rptLimUtiTotallimitMargin_NonLiqparam;
            ReportParameter rptLimUtiTotalAvailLimitparam;
            ReportParameter rptLiqTotalMarketValparam;
            ReportParameter rptLiqTotalvalAfterLendRatioparam;
            ReportParameter rptLiqTotaValAfterConcRuleparam;
            ReportParameter rptNonLiqTotalMarketValparam;
            ReportParameter rptNonLiqTotalvalAfterLendRatioparam;
            ReportParameter rptNonLiqTotaValAfterConcRuleparam;

            ReportParameter rptNonLiqTotalvalAfterLendRatioparam2;
            ReportParameter rptNonLiqLifeInTotalMarketValparam;
            ReportParameter rptNonLiqLifeInTotalvalAfterLendRatioparam;
            ReportParameter rptNonLiqLifeInTotaValAfterConcRuleparam;
            ReportParameter rptNonLiqLifeInTotalMarketValparam2;
            ReportParameter rptNonLiqTotalvalAfterLendRatioparam3;
            ReportParameter rptNonLiqLifeInTotalvalAfterLendRatioparam2;
            ReportParameter rptNonLiqTotaValAfterConcRuleparam2;
            ReportParameter rptNonLiqLifeInTotaValAfterConcRuleparam2;


            ReportParameter rptLastRecalDate;
            ReportParameter rptPrintServerDate;
            ReportParameter rptAccountNo;
            ReportParameter rptLoanGrade;

            // One service client serves every report query in this call.
            CollCLPRReport CustReport1 = new CollCLPRReport();

            Get_Collateral_ShortFall_DTO[] Get_Collateral_ShortFall;
            DataTable dsCustomerLoanCollateral_DtLimitExposure_NonLiq = new DataTable();
            DataTable dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio = new DataTable();
            DataTable dsCustomerLoanCollateral_DtNonLiquidLessLifeIns;
            DataTable dsCustomerLoanCollateral_DtLimitExposure = new DataTable();
            DataTable dsCustomerLoanCollateral_DtLimitExposure_Liq = null;
            DataTable DtExposureDetails = new DataTable();
            DataTable dsCustomerLoanCollateral_DtLimitExposure1 = new DataTable("dt_mast");
            DataTable dsCustomerLoanCollateral_DtCustomerMollatercreditmast = new DataTable();
            DataTable Q2dt = new DataTable();
            DataTable dsCustomerLoanCollateral_dtShowShortFall = new DataTable();
            DataTable Q10dt = new DataTable();
            DataTable dsCustomerLoanCollateral_excessLoanableValueView = new DataTable();
            DataTable dsCustomerLoanCollateral_DtAvailableLonableValue = new DataTable();
            DataTable dsCustomerLoanCollateral_dtCustomerLoanCollateral = new DataTable();

            // Scratch row arrays, reused by each grouping loop below to hold the rows of one group
            // at a time.
            DataRow[] foreachRows;
            DataRow[] foreachRows2;
            int x;
            int n;

            string sGroupId = "";
            string Limit_source = string.Empty;
            String strBaseCcy;

            string CurTradeDate;

            String Grid_ShortFall_Days = String.Empty;
            String Grid_ShortFall_Status = String.Empty;
            String Grid_ShortFall_Date = String.Empty;

            // Earmark totals start at "0". Each addition parses the text, adds, and turns the
            // result back into a string.
            string sLiqEarmarkHKD = Convert.ToString(0);
            string sNonLiqEarmarkHKD = Convert.ToString(0);

            // Every total starts at "0.00", so a query that returns no rows still hands the report
            // a number it can parse and show.
            string RPT_NonLiq_TotalMarketVal = "0.00";
            string RPT_NonLiq_totalvalAfterLendRatio = "0.00";
            string RPT_NonLiq_totaValAfterConcRule = "0.00";
            string RPT_Liq_TotalMarketVal = "0.00";
            string RPT_Liq_totalvalAfterLendRatio = "0.00";
            string RPT_Liq_totaValAfterConcRule = "0.00";
            string RPT_LimUti_TotalMarginColl = "0.00";
            string RPT_LimUti_TotalLimitUsed = "0.00";
            string RPT_LimUti_TotalExposure = "0.00";
            string RPT_LimUti_TotalLimit = "0.00";
            string RPT_LimUti_TotalAvailLimit = "0.00";
            string RPT_LimUti_TotallimitMargin_NonLiq = "0.00";
            string RPT_LimUti_TotalLimitUsed_NonLiq = "0.00";
            string RPT_LimUti_TotalExposure_NonLiq = "0.00";
            string RPT_LimUti_TotalLimit_NonLiq = "0.00";
            string RPT_NonLiqLifeIn_TotalMarketVal = "0.00";
            string RPT_NonLiqLifeIn_totalvalAfterLendRatio = "0.00";
            string RPT_NonLiqLifeIn_totaValAfterConcRule = "0.00";
            string RPT_TotalAvailValue = "0.00";
            string RPT_TotalMarketValue = "0.00";



            // The PDF bytes and the output stream are declared here so the finally block can
            // release them.
            byte[] Bytes = null;

            FileStream FS = null;
            try 
            {

                oLogger.LogInformationMessage("");
                // The begin marker is paired with the end marker in finally, which runs on every
                // exit path.
                oLogger.WriteMethodBeginDebugSymbol();
              
                // The customer id is trimmed before the lookup. A null customer id throws
                // NullReferenceException here, before any query runs.
                sGroupId = oDB.DB_GetGroupIDForCustomer(sCustomerId.ToString().Trim());

                // With no group there is nothing to report, so no file is written. The finally
                // block still runs and logs the end marker.
                if (sGroupId == "")
                {
                    oLogger.LogErrorMessage("Customer group blank for customer id : " + sCustomerId);
                    return string.Empty;
                }
               
                strBaseCcy = oDB.DB_GetConfigValue("BankBaseCurrency");
                CurTradeDate = Core_Date.PelroRioCurrentDate();
                string curSysDateVal = Core_Date.PelroRioCurrentDateTime();
                double Collateral_Coverage_level=0, Total_Credit_Exposure=0;
                string strMarginRequired_RangVal = string.Empty;
                // Only the first row of the "Y" shortfall query is read. For example, a
                // Shortfall_Days of 3 becomes "3 Days", and the date is reformatted by
                // Core_Date.PelroRioDate. With no rows, the three strings stay empty.
                Get_Collateral_ShortFall = CustReport1.Get_Collateral_ShortFall(sGroupId, "Y");
                if (Get_Collateral_ShortFall.Length>0)
                {
                    dsCustomerLoanCollateral_dtShowShortFall = Get_Collateral_ShortFall.ToDataTable<Get_Collateral_ShortFall_DTO>();
                    
                    if (dsCustomerLoanCollateral_dtShowShortFall.Rows.Count > 0)
                    {
                        Grid_ShortFall_Days = dsCustomerLoanCollateral_dtShowShortFall.Rows[0]["Shortfall_Days"] + " Days";
                        Grid_ShortFall_Status = dsCustomerLoanCollateral_dtShowShortFall.Rows[0]["Shortfall_Status"].ToString();
                        Grid_ShortFall_Date = Core_Date.PelroRioDate(dsCustomerLoanCollateral_dtShowShortFall.Rows[0]["Shortfall_date"].ToString());
                    }
                }

                // The "N" query is read into locals that exist only inside this block. The report
                // parameters further down take their values from the "Y" query alone.
                Get_Collateral_ShortFall = CustReport1.Get_Collateral_ShortFall(sGroupId, "N");
                if (Get_Collateral_ShortFall.Length > 0)
                {
                    dsCustomerLoanCollateral_dtShowShortFall = Get_Collateral_ShortFall.ToDataTable<Get_Collateral_ShortFall_DTO>();
                    if (dsCustomerLoanCollateral_dtShowShortFall.Rows.Count > 0)
                    {
                        string Grid_ShortFall_Daysnon_liq = dsCustomerLoanCollateral_dtShowShortFall.Rows[0]["Shortfall_Days"] + " Days";
                        string Grid_ShortFall_Statusnon_liq = dsCustomerLoanCollateral_dtShowShortFall.Rows[0]["Shortfall_Status"].ToString();
                        string Grid_ShortFall_Datenon_liq = Core_Date.PelroRioDate(dsCustomerLoanCollateral_dtShowShortFall.Rows[0]["Shortfall_date"].ToString());
                    }
                }

                // This is the only query that takes sEntityId. Its table is later bound as the
                // report's master dataset.
                dsCustomerLoanCollateral_dtCustomerLoanCollateral = CustReport1.Get_ReportSource(sGroupId,sEntityId).ToDataTable<Get_ReportSource_DTO>();

                // Credit-master positions are fetched twice, once with flag "Y" and once with flag
                // "N". Both tables feed the two sums below.
                dsCustomerLoanCollateral_DtLimitExposure_Liq = CustReport1.Get_Customer_Loan_Collateral_From_CreditMaster(sGroupId, "Y").ToDataTable<Get_Customer_Loan_Collateral_Position_Details_DTO>();

                DtExposureDetails = CustReport1.Get_Customer_Loan_Collateral_From_CreditMaster(sGroupId, "N").ToDataTable<Get_Customer_Loan_Collateral_Position_Details_DTO>();


                for (int k = 0; k <= dsCustomerLoanCollateral_DtLimitExposure_Liq.Rows.Count - 1; k++)
                {

                    Collateral_Coverage_level += Convert.ToDouble(dsCustomerLoanCollateral_DtLimitExposure_Liq.Rows[k]["After_Earmark_Initial"]);
          
                    Total_Credit_Exposure += Convert.ToDouble(dsCustomerLoanCollateral_DtLimitExposure_Liq.Rows[k]["Collateral_MKV_before_cap"]);
                }

                for (int k = 0; k <= DtExposureDetails.Rows.Count - 1; k++) 
                {

                    Collateral_Coverage_level += Convert.ToDouble(DtExposureDetails.Rows[k]["After_Earmark_Initial"]);
          
                    Total_Credit_Exposure += Convert.ToDouble(DtExposureDetails.Rows[k]["Collateral_MKV_before_cap"]);

                }

                dsCustomerLoanCollateral_DtLimitExposure = CustReport1.Get_Exposure_Initial_facility_AvaliableLimit(sGroupId,"N").ToDataTable<Get_Exposure_Initial_facility_AvaliableLimit_DTO>();
                dsCustomerLoanCollateral_DtLimitExposure1 = CustReport1.Get_Exposure_HKDEqvAmt(sGroupId, "Y").ToDataTable<Get_Exposure_HKDEqvAmt_DTO>();
                Q2dt = CustReport1.Get_Exposure_HKDEqvAmt(sGroupId, "N").ToDataTable<Get_Exposure_HKDEqvAmt_DTO>();
                // String accumulators shared by both facility-type loops below. Each holds a
                // number as text between additions.
                string str_TotalMargginCallHKD_4Q1 = string.Empty;
                string str_TotalInitialMarginHKD_4Q1 = string.Empty;
                string str_LimitUsed = string.Empty;

               // Sum of initial margin, netted amount and floating PNL per facility type
               dsCustomerLoanCollateral_DtLimitExposure = CustReport1.Get_Limit_Utilization_Exposure(sGroupId).ToDataTable<Get_Limit_Utilization_Exposure_DTO>();

                // Groups the limit-utilisation rows by FacilityType and writes each group's totals
                // onto the group's first row only, so the report can show one total line per
                // facility type.
                if (dsCustomerLoanCollateral_DtLimitExposure.Rows.Count > 0)
                {
                    var query = from row in dsCustomerLoanCollateral_DtLimitExposure.AsEnumerable()
                                select row.Field<string>("FacilityType");
                    string totalNettedAmt = "0";
                    string floatingPNL = "0";
                    // The initial-margin total is set to "0" once, not per facility type, so it
                    // keeps growing across every group. The non-liquid loop later resets it.
                    str_TotalInitialMarginHKD_4Q1 = "0";

                    foreach (var name in query.Distinct())
                    {
                        floatingPNL = "0";
                        totalNettedAmt = "0";
                        // Select returns the matching rows in table order. The first of them is
                        // the row that receives the group's figures.
                        foreachRows = dsCustomerLoanCollateral_DtLimitExposure.Select("FacilityType = '" + name + "'");

                        for (n = 0; n <= foreachRows.Length - 1; n++)
                        {

                            // Example: FloatingPNL values 10 and -4 in one group give "6", which
                            // is stored as AggregateMTM.
                            floatingPNL = (Convert.ToDouble(floatingPNL.ToString()) + Convert.ToDouble(foreachRows[n]["FloatingPNL"].ToString())).ToString();
                            str_TotalInitialMarginHKD_4Q1 = (Convert.ToDouble(str_TotalInitialMarginHKD_4Q1.ToString()) + Convert.ToDouble(foreachRows[n]["Initial_Margin"].ToString())).ToString();
                            // Math.Abs adds the size of each netted amount whatever its sign. For
                            // example, -5 and 3 give a TotalNttededAMt of "8", not "-2".
                            totalNettedAmt = (Convert.ToDouble(totalNettedAmt) + Math.Abs(Convert.ToDouble(foreachRows[n]["NettedAmount"]))).ToString();

                        }

                        // GetLowerBound(0) is 0 for the array Select returns, so these writes go
                        // to the group's first row. That row's own AvailableLimitOrLimitExcess is
                        // copied into AvailableLimitOrLimitExcess1.
                        foreachRows[foreachRows.GetLowerBound(0)]["AvailableLimitOrLimitExcess1"] = (foreachRows[0]["AvailableLimitOrLimitExcess"].ToString());
                        // AggregateMM is written back as a double parsed from its own text. This
                        // keeps the first row's value and does not add up the group.
                        foreachRows[foreachRows.GetLowerBound(0)]["AggregateMM"] = Convert.ToDouble(foreachRows[0]["AggregateMM"].ToString());
                        foreachRows[foreachRows.GetLowerBound(0)]["AggregateMTM"] = floatingPNL;
                        foreachRows[foreachRows.GetLowerBound(0)]["TotalNttededAMt"] = totalNettedAmt;


                    }
                }


                // The non-liquid table is folded the same way, but per group it also joins the
                // distinct Limit_Source values and keeps a running limit total.
                dsCustomerLoanCollateral_DtLimitExposure_NonLiq = CustReport1.Get_Limit_Utilization_Exposure_NonLiq(sGroupId).ToDataTable<Get_Limit_Utilization_Exposure_DTO>();
                if (dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Rows.Count > 0)
                {
                    var query = from row in dsCustomerLoanCollateral_DtLimitExposure_NonLiq.AsEnumerable()
                                select row.Field<string>("FacilityType");
                    // str_LimitUsed is set once before the loop, so it accumulates across facility
                    // types rather than within each one.
                    str_LimitUsed = "0.00";
                    foreach (var name in query.Distinct())
                    {

                        // These two totals restart at "0" for each facility type.
                        str_TotalMargginCallHKD_4Q1 = "0";
                        str_TotalInitialMarginHKD_4Q1 = "0";
                        // The list starts with three spaces, and each source adds three more
                        // before itself and a comma after. The leading spaces are trimmed off when
                        // the list is stored.
                        Limit_source = "   ";


                        foreachRows = dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Select("FacilityType = '" + name + "'");



                        // Example: distinct sources L1 and L2 build "      L1,   L2,". Cutting the
                        // last character and trimming gives "L1,   L2" on the group's first row.
                        foreach (var eachDistinctLimitSourceRow in foreachRows.Select(row => row.Field<string>("Limit_Source")).Distinct())
                        {
                            Limit_source = Limit_source + "   " + eachDistinctLimitSourceRow + ",";
                        }

                        for (n = 0; n <= foreachRows.Length - 1; n++)
                        {
                            // Within a group, Exposure is summed into the margin-call string and
                            // LimitUsed into the initial-margin string.
                            str_TotalMargginCallHKD_4Q1 = (Convert.ToDouble(str_TotalMargginCallHKD_4Q1.ToString()) + Convert.ToDouble(foreachRows[n]["Exposure"].ToString())).ToString();
                            str_TotalInitialMarginHKD_4Q1 = (Convert.ToDouble(str_TotalInitialMarginHKD_4Q1.ToString()) + Convert.ToDouble(foreachRows[n]["LimitUsed"].ToString())).ToString();

                        }


                        // When the group has rows, the last character is the trailing comma added
                        // by the loop above, and this removes it.
                        Limit_source = Limit_source.Substring(0, Limit_source.Length - 1);

                        foreachRows[foreachRows.GetLowerBound(0)]["Limit_Source"] = Limit_source.Trim();

                        //append the each row limit to get total limit
                        str_LimitUsed = (Convert.ToDouble(str_LimitUsed.ToString()) + Convert.ToDouble(foreachRows[0]["Limit"].ToString())).ToString();

                        // Receives the running total, not this group's own limit. Example:
                        // first-row limits of 100 and then 50 give totLimit_NonLiq values of 100
                        // and 150 on the two groups.
                        foreachRows[foreachRows.GetLowerBound(0)]["totLimit_NonLiq"] = str_LimitUsed.Trim();
                        // GrdMargColl on the first row holds the group's summed Exposure. The
                        // totals loop further down adds GrdMargColl across all rows.
                        foreachRows[foreachRows.GetLowerBound(0)]["GrdMargColl"] = str_TotalMargginCallHKD_4Q1;

                        //Limit is used (Non-Liq) assigned to Limit_NONliq
                        foreachRows[foreachRows.GetLowerBound(0)]["Limit_NONliq"] = foreachRows[0]["Limit"].ToString();
                        //added for non liq
                        foreachRows[foreachRows.GetLowerBound(0)]["AvailableLimitOrLimitExcess_NonLiq"] = foreachRows[0]["AvailLimit_dup"].ToString();
                        // Stores the same Exposure sum as a double in the margin column used by
                        // the report.
                        foreachRows[foreachRows.GetLowerBound(0)]["MarginCollateralRequired_NonLiq"] = Convert.ToDouble(str_TotalMargginCallHKD_4Q1);
                        // Rewrites the group key onto the first row.
                        foreachRows[foreachRows.GetLowerBound(0)]["FacilityType"] = name;

                    }
                    // Commits the edits, so every row is Unchanged before the later filtering and
                    // copying.
                    dsCustomerLoanCollateral_DtLimitExposure_NonLiq.AcceptChanges();
                }

                // The non-liquid portfolio (without life insurance), the liquid portfolio and a
                // credit-summary view are fetched here. The liquid portfolio is the table whose
                // Weighting column is filled below.
                dsCustomerLoanCollateral_DtNonLiquidLessLifeIns = CustReport1.Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance(sGroupId).ToDataTable<Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance_DTO>();
                dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio = CustReport1.Get_Liquid_Collateral_PortFolio(sGroupId).ToDataTable<Get_Liquid_Collateral_PortFolio_DTO>();
                dsCustomerLoanCollateral_excessLoanableValueView = CustReport1.Get_ReportSource_CreditSummary2(sGroupId).ToDataTable<Get_ReportSource_CreditSummary2_DTO>();


                // Fills Weighting per distinct StockCode. A blank code is handled again by the
                // second loop below.
                var queryEachValeRow = from eachvalRow in dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio.AsEnumerable()
                                       select eachvalRow.Field<string>("StockCode");

                foreach (var name in queryEachValeRow.Distinct())
                {
                    foreachRows = dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio.Select("StockCode = '" + name + "'");
                    strMarginRequired_RangVal = "0";
                    for (x = 0; x <= foreachRows.Length - 1; x++)
                    {
                        // Rows with one of these five collateral codes add their
                        // ValueafterConcRulesHKD to a running sum. Each such row shows "N/A", and
                        // the group's first row shows the sum so far. Example: two STK rows of 100
                        // and 50 give the first row 150 and the second "N/A".
                        if (foreachRows[x]["collateral_code"].ToString() == "STK" | foreachRows[x]["collateral_code"].ToString() == "NB" | foreachRows[x]["collateral_code"].ToString() == "UT" | foreachRows[x]["collateral_code"].ToString() == "SP" | foreachRows[x]["collateral_code"].ToString() == "BND")
                        {
                            strMarginRequired_RangVal = (Convert.ToDouble(strMarginRequired_RangVal.ToString()) + Convert.ToDouble(foreachRows[x]["ValueafterConcRulesHKD"].ToString())).ToString();

                            foreachRows[x]["Weighting"] = "N/A";
                            // Order matters here. When the first row itself qualifies, it is first
                            // set to "N/A" and then immediately overwritten with the sum.
                            foreachRows[foreachRows.GetLowerBound(0)]["Weighting"] = strMarginRequired_RangVal;

                        }
                        else
                        {
                            // Any other code shows its own value. The running value restarts from
                            // this row, so a later qualifying row in the same group adds onto it.
                            strMarginRequired_RangVal = Convert.ToDouble(foreachRows[x]["ValueafterConcRulesHKD"].ToString()).ToString();
                            foreachRows[x]["Weighting"] = strMarginRequired_RangVal;
                        }
                    }
                }
                // Rows whose StockCode is blank get their own ValueafterConcRulesHKD as Weighting.
                // A database null comes back as DBNull, whose ToString is empty, so the second
                // test is the one that matches it.
                for (x = 0; x <= dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio.Rows.Count - 1; x++)
                {
                    strMarginRequired_RangVal = "0";
                    if (dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio.Rows[x]["StockCode"] == null | dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio.Rows[x]["StockCode"].ToString() == string.Empty)
                    {
                        strMarginRequired_RangVal = (Convert.ToDouble(strMarginRequired_RangVal.ToString()) + Convert.ToDouble(dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio.Rows[x]["ValueafterConcRulesHKD"].ToString())).ToString();
                        dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio.Rows[x]["Weighting"] = strMarginRequired_RangVal;
                    }
                }

                // Credit-master summary, life-insurance portfolio and earmark rows are fetched
                // here. All of them are bound to the report or summed below.
                dsCustomerLoanCollateral_DtCustomerMollatercreditmast = CustReport1.Get_ReportSource_CreditSummary3(sGroupId).ToDataTable<Get_ReportSource_CreditSummary3_DTO>();
                DataTable EarmarkofLonableCollateralValue = CustReport1.Get_Non_liquid_Collateral_Portfolio_Life_Insurance(sGroupId).ToDataTable<Get_Non_liquid_Collateral_Portfolio_Life_Insurance_DTO>();
                dsCustomerLoanCollateral_DtAvailableLonableValue = CustReport1.Get_Earmark_of_loanable_collateral(sGroupId).ToDataTable<Get_Earmark_of_loanable_collateral_DTO>();

                // Sums market value, value after lending ratio and value after concentration rules
                // over the non-liquid, non-life-insurance rows.
                if (dsCustomerLoanCollateral_DtNonLiquidLessLifeIns.Rows.Count > 0)
                {
                    for (int k = 0; k <= dsCustomerLoanCollateral_DtNonLiquidLessLifeIns.Rows.Count - 1; k++)
                    {
                        RPT_NonLiq_TotalMarketVal = Convert.ToString(Convert.ToDouble(RPT_NonLiq_TotalMarketVal) + Convert.ToDouble(dsCustomerLoanCollateral_DtNonLiquidLessLifeIns.Rows[k]["MarketValueHKD"].ToString()));
                        RPT_NonLiq_totalvalAfterLendRatio = Convert.ToString(Convert.ToDouble(RPT_NonLiq_totalvalAfterLendRatio) + Convert.ToDouble(dsCustomerLoanCollateral_DtNonLiquidLessLifeIns.Rows[k]["ValueAfterLendingRatioHKD"].ToString()));
                        RPT_NonLiq_totaValAfterConcRule = Convert.ToString(Convert.ToDouble(RPT_NonLiq_totaValAfterConcRule) + Convert.ToDouble(dsCustomerLoanCollateral_DtNonLiquidLessLifeIns.Rows[k]["ValueAfterConcRulesHKD"].ToString()));
                    }
                }

                // The same three sums over the liquid portfolio. The after-concentration total is
                // later passed to Get_Available_Loanable_Value.
                if (dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio.Rows.Count > 0)
                {
                    for (int k = 0; k <= dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio.Rows.Count - 1; k++)
                    {
                        RPT_Liq_TotalMarketVal = Convert.ToString(Convert.ToDouble(RPT_Liq_TotalMarketVal) + Convert.ToDouble(dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio.Rows[k]["MarketValueHKD"].ToString()));
                        RPT_Liq_totalvalAfterLendRatio = Convert.ToString(Convert.ToDouble(RPT_Liq_totalvalAfterLendRatio) + Convert.ToDouble(dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio.Rows[k]["ValueAfterLendingRatioHKD"].ToString()));
                        RPT_Liq_totaValAfterConcRule = Convert.ToString(Convert.ToDouble(RPT_Liq_totaValAfterConcRule) + Convert.ToDouble(dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio.Rows[k]["ValueAfterConcRulesHKD"].ToString()));
                    }
                }

                if (dsCustomerLoanCollateral_DtLimitExposure.Rows.Count > 0)
                {
                    for (int k = 0; k <= dsCustomerLoanCollateral_DtLimitExposure.Rows.Count - 1; k++)
                    {
                        if (dsCustomerLoanCollateral_DtLimitExposure.Rows[k]["GrdMargColl"].ToString() == "")
                        {
                            dsCustomerLoanCollateral_DtLimitExposure.Rows[k]["GrdMargColl"] = "0";
                        }
                        // Only each facility type's first row had AvailableLimitOrLimitExcess1
                        // written above. Other rows keep whatever the column held, and blanks
                        // there count as zero.
                        if (dsCustomerLoanCollateral_DtLimitExposure.Rows[k]["AvailableLimitOrLimitExcess1"].ToString().Trim() == "")
                        {
                            dsCustomerLoanCollateral_DtLimitExposure.Rows[k]["AvailableLimitOrLimitExcess1"] = "0";
                        }
                        RPT_LimUti_TotalMarginColl = Convert.ToString(Convert.ToDouble(RPT_LimUti_TotalMarginColl) + Convert.ToDouble(dsCustomerLoanCollateral_DtLimitExposure.Rows[k]["GrdMargColl"].ToString()));
                        RPT_LimUti_TotalLimitUsed = Convert.ToString(Convert.ToDouble(RPT_LimUti_TotalLimitUsed) + Convert.ToDouble(dsCustomerLoanCollateral_DtLimitExposure.Rows[k]["LimitUsed"].ToString()));
                        RPT_LimUti_TotalExposure = Convert.ToString(Convert.ToDouble(RPT_LimUti_TotalExposure) + Convert.ToDouble(dsCustomerLoanCollateral_DtLimitExposure.Rows[k]["Exposure"].ToString()));
                        RPT_LimUti_TotalAvailLimit = Convert.ToString(Convert.ToDouble(RPT_LimUti_TotalAvailLimit) + Convert.ToDouble(dsCustomerLoanCollateral_DtLimitExposure.Rows[k]["AvailableLimitOrLimitExcess1"].ToString()));
                        // A blank Limit_liq is skipped rather than parsed, so it adds nothing to
                        // the total limit.
                        if (dsCustomerLoanCollateral_DtLimitExposure.Rows[k]["Limit_liq"].ToString() != string.Empty)
                        {
                            RPT_LimUti_TotalLimit = Convert.ToString(Convert.ToDouble(RPT_LimUti_TotalLimit) + Convert.ToDouble(dsCustomerLoanCollateral_DtLimitExposure.Rows[k]["Limit_liq"].ToString()));
                        }
                    }
                }

                // Totals for the non-liquid table. Unlike the liquid loop, blanks are not replaced
                // here, and only a blank Limit_NONliq is skipped.
                if (dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Rows.Count > 0)
                {
                    for (int k = 0; k <= dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Rows.Count - 1; k++)
                    {
                        RPT_LimUti_TotallimitMargin_NonLiq = Convert.ToString(Convert.ToDouble(RPT_LimUti_TotallimitMargin_NonLiq) + Convert.ToDouble(dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Rows[k]["GrdMargColl"].ToString()));
                        RPT_LimUti_TotalLimitUsed_NonLiq = Convert.ToString(Convert.ToDouble(RPT_LimUti_TotalLimitUsed_NonLiq) + Convert.ToDouble(dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Rows[k]["LimitUsed"].ToString()));
                        RPT_LimUti_TotalExposure_NonLiq = Convert.ToString(Convert.ToDouble(RPT_LimUti_TotalExposure_NonLiq) + Convert.ToDouble(dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Rows[k]["Exposure"].ToString()));
                        if (dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Rows[k]["Limit_NONliq"].ToString() != string.Empty)
                        {
                            RPT_LimUti_TotalLimit_NonLiq = Convert.ToString(Convert.ToDouble(RPT_LimUti_TotalLimit_NonLiq) + Convert.ToDouble(dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Rows[k]["Limit_NONliq"].ToString()));
                        }
                    }
                }

                // Sums the three value columns over the life-insurance portfolio rows, which are
                // bound to the report as the non-liquid life-insurance dataset.
                if (EarmarkofLonableCollateralValue.Rows.Count > 0)
                {
                    for (int k = 0; k <= EarmarkofLonableCollateralValue.Rows.Count - 1; k++)
                    {
                        RPT_NonLiqLifeIn_TotalMarketVal = Convert.ToString(Convert.ToDouble(RPT_NonLiqLifeIn_TotalMarketVal) + Convert.ToDouble(EarmarkofLonableCollateralValue.Rows[k]["MarketValueHKD"].ToString()));
                        RPT_NonLiqLifeIn_totalvalAfterLendRatio = Convert.ToString(Convert.ToDouble(RPT_NonLiqLifeIn_totalvalAfterLendRatio) + Convert.ToDouble(EarmarkofLonableCollateralValue.Rows[k]["ValueAfterLendingRatioHKD"].ToString()));
                        RPT_NonLiqLifeIn_totaValAfterConcRule = Convert.ToString(Convert.ToDouble(RPT_NonLiqLifeIn_totaValAfterConcRule) + Convert.ToDouble(EarmarkofLonableCollateralValue.Rows[k]["ValueAfterConcRulesHKD"].ToString()));
                    }
                }

                // Splits earmarked amounts by LiquidYN. Only an exact "Y" counts as liquid, and
                // any other value, including blank, is added to the non-liquid earmark.
                if (dsCustomerLoanCollateral_DtAvailableLonableValue.Rows.Count > 0)
                {
                    for (int k = 0; k <= dsCustomerLoanCollateral_DtAvailableLonableValue.Rows.Count - 1; k++)
                    {
                        if (dsCustomerLoanCollateral_DtAvailableLonableValue.Rows[k]["LiquidYN"].ToString() == "Y")
                        {
                            sLiqEarmarkHKD = Convert.ToString(Convert.ToDouble(sLiqEarmarkHKD) + Convert.ToDouble(dsCustomerLoanCollateral_DtAvailableLonableValue.Rows[k]["AmtEarmarkedHKD"].ToString()));
                        }
                        else
                        {
                            sNonLiqEarmarkHKD = Convert.ToString(Convert.ToDouble(sNonLiqEarmarkHKD) + Convert.ToDouble(dsCustomerLoanCollateral_DtAvailableLonableValue.Rows[k]["AmtEarmarkedHKD"].ToString()));
                        }
                    }
                }

                // The non-liquid input combines both non-liquid totals. Example: 300 without life
                // insurance and 200 with it are passed as "500", alongside the liquid total, both
                // margin totals and both earmark totals.
                Q10dt = CustReport1.Get_Available_Loanable_Value(sGroupId.ToString(), RPT_Liq_totaValAfterConcRule, Convert.ToString(Convert.ToDouble(RPT_NonLiq_totaValAfterConcRule) + Convert.ToDouble(RPT_NonLiqLifeIn_totaValAfterConcRule)), RPT_LimUti_TotalMarginColl, RPT_LimUti_TotallimitMargin_NonLiq, sLiqEarmarkHKD, sNonLiqEarmarkHKD).ToDataTable<Get_Available_Loanable_Value_DTO>();
                // Shortfall-unit rows go straight to the report as their own dataset.
                DataTable dtShowShortFallUnits = CustReport1.Get_ShowShortfallUnit(sGroupId.ToString()).ToDataTable<Get_ShortFallUnits_DTO>();

                // Select with no filter returns every row in table order, so element 0 is the
                // table's first row.
                foreachRows2 = Q10dt.Select();

                if (Q10dt.Rows.Count > 0)
                {
                    // Both columns receive the strings declared near the top of the method, which
                    // still hold "0.00" at this point.
                    foreachRows2[foreachRows2.GetLowerBound(0)]["TotalAvailValue"] = RPT_TotalAvailValue;
                    foreachRows2[foreachRows2.GetLowerBound(0)]["TotalMarketValue"] = RPT_TotalMarketValue;

                    // Row 0's loanable value after FX haircut becomes the liquid figure. Row 1's,
                    // when present, becomes the non-liquid figure, and otherwise it is "0". Both
                    // are stored on the first row.
                    foreachRows2[foreachRows2.GetLowerBound(0)]["ValLiq_FXH"] = Convert.ToDouble(Q10dt.Rows[0]["LoanableValueafterFXHaircut"].ToString());

                    if (Q10dt.Rows.Count > 1)
                    {
                        foreachRows2[foreachRows2.GetLowerBound(0)]["ValNonLiq_FXH"] = Convert.ToDouble(Q10dt.Rows[1]["LoanableValueafterFXHaircut"].ToString());
                    }
                    else
                    {
                        foreachRows2[foreachRows2.GetLowerBound(0)]["ValNonLiq_FXH"] = "0";
                    }
                }

                // Commits the first-row edits before the table is handed to the report.
                Q10dt.AcceptChanges();



                // Keeps only rows with a margin value, using a numeric test when the column is
                // decimal and an empty-string test otherwise. The table is replaced only when some
                // row matches, because CopyToDataTable throws InvalidOperationException on an
                // empty row set.
                if (dsCustomerLoanCollateral_DtLimitExposure.Rows.Count > 0)
                {
                    if (dsCustomerLoanCollateral_DtLimitExposure.Columns["GrdMargColl"].DataType == typeof(decimal))
                    {
                        if ((dsCustomerLoanCollateral_DtLimitExposure.Select("GrdMargColl <> 0").Length > 0))
                        {
                            dsCustomerLoanCollateral_DtLimitExposure = dsCustomerLoanCollateral_DtLimitExposure.Select("GrdMargColl <> 0").CopyToDataTable();
                        }
                    }
                    else
                    {
                        if ((dsCustomerLoanCollateral_DtLimitExposure.Select("GrdMargColl <> ''").Length > 0))
                        {
                            dsCustomerLoanCollateral_DtLimitExposure = dsCustomerLoanCollateral_DtLimitExposure.Select("GrdMargColl <> ''").CopyToDataTable();
                        }
                    }

                }
                // The non-liquid table is filtered only when it has more than one row, so a
                // single-row table is bound as it stands. The copy again happens only when some
                // row passes the filter.
                if (dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Rows.Count > 1)
                {
                    if (dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Columns["GrdMargColl"].DataType == typeof(decimal))
                    {
                        if (dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Select("GrdMargColl <> 0").Length > 0)
                        {
                            dsCustomerLoanCollateral_DtLimitExposure_NonLiq = dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Select("GrdMargColl <> 0").CopyToDataTable();
                        }

                    }
                    else
                    {
                        if ((dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Select("GrdMargColl <> 0").Length > 0))
                        {
                            dsCustomerLoanCollateral_DtLimitExposure_NonLiq = dsCustomerLoanCollateral_DtLimitExposure_NonLiq.Select("GrdMargColl <> 0").CopyToDataTable();

                        }

                    }


                }
                // The viewer is used only as a host for LocalReport. No control is shown.
                rptViewer = new ReportViewer();

                // Each dataset name must match a dataset declared in the RDLC file. The report
                // reads its data through these names.
                dtRdltd1 = new ReportDataSource("DsCustomerLoanCollateral_DtLimitExposure", dsCustomerLoanCollateral_DtLimitExposure);
                dtRdltd2 = new ReportDataSource("DsCustomerLoanCollateral_DtLimitExposure_NonLiq", dsCustomerLoanCollateral_DtLimitExposure_NonLiq);
                dtRdltd3 = new ReportDataSource("DsCustomerLoanCollateral_DtLiquidCollaterPortFolio", dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio);
                dtRdltd4 = new ReportDataSource("DsCustomerLoanCollateral_DtNonLiquidLessLifeIns", dsCustomerLoanCollateral_DtNonLiquidLessLifeIns);
                dtRdltd5 = new ReportDataSource("DsCustomerLoanCollateral_DtNonLiquidLifeIns", EarmarkofLonableCollateralValue);
                dtRdltd6 = new ReportDataSource("DsCustomerLoanCollateral_dtMaster", dsCustomerLoanCollateral_dtCustomerLoanCollateral);
                // The available-loanable-value table is bound under several dataset names, so each
                // of those report regions reads the same rows.
                dtRdltd7 = new ReportDataSource("DsCustomerLoanCollateral_DtAvailableLonableValue", Q10dt);
                dtRdltd8 = new ReportDataSource("DsCustomerLoanCollateral_DtEarnmakingOfLonableCollateralValue", Q10dt);
                dtRdltd9 = new ReportDataSource("DsCustomerLoanCollateral_dtCustomerLoanCollateral1", dsCustomerLoanCollateral_excessLoanableValueView);
                dtRdltd10 = new ReportDataSource("DsCustomerLoanCollateral_dtCustomerLoanCollateral", Q10dt);
                dtRdltd11 = new ReportDataSource("DsCustomerLoanCollateral_dtCustomerCollateralCreditmaster1", dsCustomerLoanCollateral_DtCustomerMollatercreditmast);
                dtRdltd12 = new ReportDataSource("DsCustomerLoanCollateral_DtEarnmakingOfLonableCollateralValue", Q10dt);
                dtRdltd13 = new ReportDataSource("DsCustomerLoanCollateral_DtEarnmakingOfLonableCollateralValue", Q10dt);
                dtRdltd14 = new ReportDataSource("DsCustomerLoanCollateral_dtShowShortFallUnits", dtShowShortFallUnits);
                // Local mode renders in this process from the RDLC file, with no report server.
                rptViewer.ProcessingMode = ProcessingMode.Local;
                rptViewer.LocalReport.ReportPath = Path.Combine(sRDLCPath,"Credit Summary.rdlc");
                // The list is cleared first so that only the sources added below are attached.
                rptViewer.LocalReport.DataSources.Clear();

                rptViewer.LocalReport.DataSources.Add(dtRdltd1);
                rptViewer.LocalReport.DataSources.Add(dtRdltd2);
                rptViewer.LocalReport.DataSources.Add(dtRdltd3);
                rptViewer.LocalReport.DataSources.Add(dtRdltd4);
                rptViewer.LocalReport.DataSources.Add(dtRdltd5);
                rptViewer.LocalReport.DataSources.Add(dtRdltd6);
                rptViewer.LocalReport.DataSources.Add(dtRdltd7);
                rptViewer.LocalReport.DataSources.Add(dtRdltd8);
                rptViewer.LocalReport.DataSources.Add(dtRdltd9);
                rptViewer.LocalReport.DataSources.Add(dtRdltd10);
                rptViewer.LocalReport.DataSources.Add(dtRdltd11);
                rptViewer.LocalReport.DataSources.Add(dtRdltd12);
                rptViewer.LocalReport.DataSources.Add(dtRdltd13);
                rptViewer.LocalReport.DataSources.Add(dtRdltd14);

                // The shortfall parameters come from the first "Y" shortfall row. They are empty
                // strings when that query returned nothing.
                rptShortFallDateparam = new ReportParameter("Report_ShortFall_Date", Grid_ShortFall_Date);
                rptShortFallStatusparam = new ReportParameter("Report_ShortFall_Status", Grid_ShortFall_Status);
                rptShortFallDaysparam = new ReportParameter("Report_ShortFall_Days", Grid_ShortFall_Days);
                // Every total is passed as the text it was accumulated in, so the report receives
                // the number as a string.
                rptLimUtiTotalLimitparam = new ReportParameter("RPT_LimUti_TotalLimit", RPT_LimUti_TotalLimit);

                // These parameters are always sent as empty strings. The names still have to be
                // supplied because SetParameters matches them against the report's declared
                // parameters.
                rptRMName = new ReportParameter("RPT_RmName", "");
                rptLimUtiTotalLimit_NonLiqparam = new ReportParameter("RPT_LimUti_TotalLimit_NonLiq", RPT_LimUti_TotalLimit_NonLiq);
                rptLimUtiTotalLimitUsed_NonLiqparam = new ReportParameter("RPT_LimUti_TotalLimitUsed_NonLiq", RPT_LimUti_TotalLimitUsed_NonLiq);
                rptLimUtiTotalExposure_NonLiqparam = new ReportParameter("RPT_LimUti_TotalExposure_NonLiq", RPT_LimUti_TotalExposure_NonLiq);
                rptLimUtiTotallimitMargin_NonLiqparam = new ReportParameter("RPT_LimUti_TotallimitMargin_NonLiq", RPT_LimUti_TotallimitMargin_NonLiq);
                rptLimUtiTotalAvailLimitparam = new ReportParameter("RPT_LimUti_TotalAvailLimit", RPT_LimUti_TotalAvailLimit);
                rptLiqTotalMarketValparam = new ReportParameter("RPT_Liq_TotalMarketVal", RPT_Liq_TotalMarketVal);
                rptLiqTotalvalAfterLendRatioparam = new ReportParameter("RPT_Liq_totalvalAfterLendRatio", RPT_Liq_totalvalAfterLendRatio);
                rptLiqTotaValAfterConcRuleparam = new ReportParameter("RPT_Liq_totaValAfterConcRule", RPT_Liq_totaValAfterConcRule);

                rptNonLiqTotalMarketValparam = new ReportParameter("RPT_NonLiq_TotalMarketVal", RPT_NonLiq_TotalMarketVal);
                rptNonLiqTotalvalAfterLendRatioparam = new ReportParameter("RPT_NonLiq_totalvalAfterLendRatio", RPT_NonLiq_totalvalAfterLendRatio);
                rptNonLiqTotaValAfterConcRuleparam = new ReportParameter("RPT_NonLiq_totaValAfterConcRule", RPT_NonLiq_totaValAfterConcRule);


                rptNonLiqTotalvalAfterLendRatioparam2 = new ReportParameter("RPT_NonLiq_totalvalAfterLendRatio", RPT_NonLiq_totalvalAfterLendRatio);


                rptNonLiqLifeInTotalMarketValparam = new ReportParameter("RPT_NonLiqLifeIn_TotalMarketVal", RPT_NonLiqLifeIn_TotalMarketVal);
                rptNonLiqLifeInTotalvalAfterLendRatioparam = new ReportParameter("RPT_NonLiqLifeIn_totalvalAfterLendRatio", RPT_NonLiqLifeIn_totalvalAfterLendRatio);
                rptNonLiqLifeInTotaValAfterConcRuleparam = new ReportParameter("RPT_NonLiqLifeIn_totaValAfterConcRule", RPT_NonLiqLifeIn_totaValAfterConcRule);
                rptNonLiqLifeInTotalMarketValparam2 = new ReportParameter("RPT_NonLiqLifeIn_TotalMarketVal", RPT_NonLiqLifeIn_TotalMarketVal);


                rptNonLiqTotalvalAfterLendRatioparam3 = new ReportParameter("RPT_NonLiq_totalvalAfterLendRatio", RPT_NonLiq_totalvalAfterLendRatio);
                rptNonLiqLifeInTotalvalAfterLendRatioparam2 = new ReportParameter("RPT_NonLiqLifeIn_totalvalAfterLendRatio", RPT_NonLiqLifeIn_totalvalAfterLendRatio);
                rptNonLiqTotaValAfterConcRuleparam2 = new ReportParameter("RPT_NonLiq_totaValAfterConcRule", RPT_NonLiq_totaValAfterConcRule);
                rptNonLiqLifeInTotaValAfterConcRuleparam2 = new ReportParameter("RPT_NonLiqLifeIn_totaValAfterConcRule", RPT_NonLiqLifeIn_totaValAfterConcRule);
                rptLastRecalDate = new ReportParameter("RPT_LastRecalDate", "");
                rptPrintServerDate = new ReportParameter("RPT_PrintServerDate", "");
                rptAccountNo = new ReportParameter("RPT_AccountNo", "");
                rptLoanGrade = new ReportParameter("RPT_LoanGrade", "");

                // All parameters are set in one call, before rendering.
                rptViewer.LocalReport.SetParameters(new[] { rptShortFallDateparam, rptShortFallStatusparam, rptShortFallDaysparam, rptLimUtiTotalLimitparam, rptRMName, rptLimUtiTotalLimit_NonLiqparam, rptLimUtiTotalLimitUsed_NonLiqparam, rptLimUtiTotalExposure_NonLiqparam, rptLimUtiTotallimitMargin_NonLiqparam, rptLimUtiTotalAvailLimitparam, rptLiqTotalMarketValparam, rptLiqTotalvalAfterLendRatioparam, rptLiqTotaValAfterConcRuleparam, rptNonLiqTotalMarketValparam, rptNonLiqTotalvalAfterLendRatioparam, rptNonLiqTotaValAfterConcRuleparam, rptNonLiqTotalvalAfterLendRatioparam2, rptNonLiqLifeInTotalMarketValparam, rptNonLiqLifeInTotalvalAfterLendRatioparam, rptNonLiqLifeInTotaValAfterConcRuleparam, rptNonLiqLifeInTotalMarketValparam2, rptNonLiqTotalvalAfterLendRatioparam3, rptNonLiqLifeInTotalvalAfterLendRatioparam2, rptNonLiqTotaValAfterConcRuleparam2, rptNonLiqLifeInTotaValAfterConcRuleparam2, rptLastRecalDate, rptPrintServerDate, rptAccountNo, rptLoanGrade });


                //// Variables
                Microsoft.Reporting.WebForms.Warning[] warnings;

                // The out values that Render fills in.
                string[] streamids;
                string mimeType;
                string encoding;
                string filenameExtension;

                // Setup the report viewer object and get the array of bytes 
                string deviceInfo =
                    "<DeviceInfo>" +
                    "<OutputFormat>PDF</OutputFormat>" +
                    "<PageWidth>13.15in</PageWidth>" +
                    "<PageHeight>9in</PageHeight>" +
                    "<MarginTop>0.5in</MarginTop>" +
                    "<MarginLeft>0.1in</MarginLeft>" +
                    "<MarginRight>0.1in</MarginRight>" +
                    "<MarginBottom>0.5in</MarginBottom>" +
                    "</DeviceInfo>";
                // The layout is rendered from the disk report path set above.
                rptViewer.LocalReport.ReportPath = Path.Combine(sRDLCPath, "Credit Summary.rdlc");
                // Render returns the whole PDF in memory as one byte array, which is written to
                // disk in a single call below.
                Bytes = rptViewer.LocalReport.Render("PDF", deviceInfo, out mimeType, out encoding, out filenameExtension, out streamids, out warnings);

                // The name combines the customer id and the current date-time, with colons and
                // spaces turned into underscores so the stamp is legal in a Windows file name. Two
                // calls for the same customer within the same stamp produce the same name.
                string sFileName = Path.Combine(sReportPath, sCustomerId + "_CollateralReport_" + Core_Date.PelroRioCurrentDateTime().Replace(":", "_").Replace(" ", "_") + ".pdf");
                oLogger.LogInformationMessage(sFileName);

                // FileMode.Create overwrites an existing file with that name. The stream is closed
                // in finally, after the return value has already been computed.
                FS = new FileStream(sFileName, FileMode.Create);
                FS.Write(Bytes, 0, Bytes.Length);
                Bytes = null;
                return sFileName;

            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace intact. The
                // finally block runs before it reaches the caller.
                throw;
            }
            finally
            {
                // FS is null when the method returns early or fails before the file is opened.
                // Otherwise Dispose flushes and closes the file.
                if (FS != null)
                {
                    FS.Dispose();
                }

                Bytes = null;

                // Clears every local reference once the report has been produced or the call has
                // failed.
                rptViewer = null;
                dtRdltd1 = null;
                dtRdltd2 = null;
                dtRdltd3 = null;
                dtRdltd4 = null;
                dtRdltd5 = null;
                dtRdltd6 = null;
                dtRdltd7 = null;
                dtRdltd8 = null;
                dtRdltd9 = null;
                dtRdltd10 = null;
                dtRdltd11 = null;
                dtRdltd12 = null;
                dtRdltd13 = null;
                dtRdltd14 = null;


                rptShortFallDateparam = null;
                rptShortFallStatusparam = null;
                rptShortFallDaysparam = null;
                rptLimUtiTotalLimitparam = null;
                rptRMName = null;
                rptLimUtiTotalLimit_NonLiqparam = null;
                rptLimUtiTotalLimitUsed_NonLiqparam = null;
                rptLimUtiTotalExposure_NonLiqparam = null;
                rptLimUtiTotallimitMargin_NonLiqparam = null;
                rptLimUtiTotalAvailLimitparam = null;
                rptLiqTotalMarketValparam = null;
                rptLiqTotalvalAfterLendRatioparam = null;
                rptLiqTotaValAfterConcRuleparam = null;
                rptNonLiqTotalMarketValparam = null;
                rptNonLiqTotalvalAfterLendRatioparam = null;
                rptNonLiqTotaValAfterConcRuleparam = null;

                rptNonLiqTotalvalAfterLendRatioparam2 = null;
                rptNonLiqLifeInTotalMarketValparam = null;
                rptNonLiqLifeInTotalvalAfterLendRatioparam = null;
                rptNonLiqLifeInTotaValAfterConcRuleparam = null;
                rptNonLiqLifeInTotalMarketValparam2 = null;
                rptNonLiqTotalvalAfterLendRatioparam3 = null;
                rptNonLiqLifeInTotalvalAfterLendRatioparam2 = null;
                rptNonLiqTotaValAfterConcRuleparam2 = null;
                rptNonLiqLifeInTotaValAfterConcRuleparam2 = null;



                rptLastRecalDate = null;
                rptPrintServerDate = null;
                rptAccountNo = null;
                rptLoanGrade = null;

                CustReport1 = null;

                Get_Collateral_ShortFall = null;
                dsCustomerLoanCollateral_DtLimitExposure_NonLiq = null;
                dtdsCustomerLoanCollateral_dtLiquidCollaterPortFolio = null;
                dsCustomerLoanCollateral_DtNonLiquidLessLifeIns = null;
                dsCustomerLoanCollateral_DtLimitExposure = null;
                dsCustomerLoanCollateral_DtLimitExposure_Liq = null;
                DtExposureDetails = null;
                dsCustomerLoanCollateral_DtLimitExposure1 = null;
                dsCustomerLoanCollateral_DtCustomerMollatercreditmast = null;
                Q2dt = null;
                dsCustomerLoanCollateral_dtShowShortFall = null;
                Q10dt = null;
                dsCustomerLoanCollateral_excessLoanableValueView = null;
                dsCustomerLoanCollateral_DtAvailableLonableValue = null;
                dsCustomerLoanCollateral_dtCustomerLoanCollateral = null;

                foreachRows = null;
                foreachRows2 = null;

                // The end marker is logged on every exit path: a normal return, the blank-group
                // return, or a rethrown exception.
                oLogger.LogInformationMessage("");
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion

        #region Private Methods
        #endregion
    }
}
