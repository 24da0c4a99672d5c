/*
 * Builds a customer's account-statement PDF for a date range and returns the saved file path.
 * GenerateCustomerStatement gets the business date and the customer detail rows, then creates the
 * shared rptViewer field. It then calls SetReportParam, which fetches transactions, holdings and
 * other transactions, binds all four data sources and sets the parameters. SetReportParam calls
 * SetBalTable to add opening, closing, ledger and running balances to the transaction rows.
 * Because SetReportParam uses rptViewer, it must only run after GenerateCustomerStatement has
 * assigned it. Errors inside the helpers are rethrown unchanged, and GenerateCustomerStatement
 * logs and wraps them.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Services.CustomerStatement;
using PelroRio.Services.CustomerStatement.DataContract;
using PelroRio.Services.Timezone;
using Microsoft.Reporting.WebForms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.ServiceModel.Activation;

namespace PelroRio.Services.CustAllocSimulation
{
    class CustomerStatementReport
    {
        private Logger oLogger;
        /// <summary>
        /// Shared between GenerateCustomerStatement, which creates it, and SetReportParam, which
        /// fills it; it stays null until the first call reaches the layout check.
        /// </summary>
        private Microsoft.Reporting.WebForms.ReportViewer rptViewer;
        /// <summary>
        /// Created once per instance and used for customer-name and config lookups.
        /// </summary>
        private DBCustAllocSim oDB;
        public CustomerStatementReport(Logger oLogger1)
        {
            oLogger = oLogger1;
            oDB = new DBCustAllocSim(oLogger);
        }
        
        #region CustomerStatement Report
        internal string GenerateCustomerStatement(string sCustomerId, string dtFrom, string dtTo, string sRDLCPath, string sReportPath, string sEntityId)
        {
            string pBusiness_Date = string.Empty;
            string strDeviceInfo = string.Empty;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                DataTable dt = new DataTable("dt");

                // sEntityId must be an integer string: Convert.ToInt32 throws on anything else,
                // and the outer catch wraps that error. The business date later forms the date
                // part of the Printed_On parameter.
                pBusiness_Date = Core_Date.PelroRioDate(new PelroRioTimeZoneService().GetBusinessDate(Convert.ToInt32(sEntityId)).BusinessDate);
                oLogger.LogInformationMessage("From date : " + dtFrom);
                oLogger.LogInformationMessage("To date : " + dtTo);
                CustomerStatement.CustomerStatement oCustomerStatement = new CustomerStatement.CustomerStatement();
                DC_Cust_Details[] dc_CustDetails = oCustomerStatement.Cust_Details(sCustomerId, dtFrom, dtTo);
                // With no detail rows, a table holding only a CustomerID column is built so that
                // the Select below still has a column to filter on.
                if (dc_CustDetails.Length > 0)
                {
                    dt = dc_CustDetails.ToDataTable<DC_Cust_Details>();
                }
                else
                {
                    dt = new DataTable("dt_GetData");
                    dt.Columns.Add("CustomerID");
                }


                #region adding customer add and branch add from accountholding
                // The filter puts sCustomerId into the expression without quotes, so the id must
                // be valid as a DataTable expression value.
                DataRow[] objRowsData = dt.Select("CustomerID = " + sCustomerId);
                // CopyToDataTable throws on an empty row array, so the empty case clears the rows
                // instead and keeps the columns.
                if (objRowsData.Length > 0)
                {
                    dt = objRowsData.CopyToDataTable();
                }
                else
                {
                    dt.Rows.Clear();
                }

                #endregion

                // The layout is checked only after the customer details are fetched, so those
                // service calls run even when the method then returns an empty string.
                if (System.IO.File.Exists(Path.Combine(sRDLCPath, "Account Statement.rdlc")))
                {
                    rptViewer = new Microsoft.Reporting.WebForms.ReportViewer();
                    rptViewer.LocalReport.ReportPath = Path.Combine(sRDLCPath, "Account Statement.rdlc");
                    rptViewer.ProcessingMode = ProcessingMode.Local;
                    rptViewer.LocalReport.DataSources.Clear();
                    // Adds every data source and parameter to rptViewer; it must run before Render
                    // and after the viewer is created above.
                    SetReportParam(dt, sCustomerId, dtFrom, dtTo, dc_CustDetails, pBusiness_Date);


                    // No rows is only logged: the statement is still rendered and saved.
                    if (dt.Rows.Count == 0)
                    {
                        oLogger.LogInformationMessage("No data found for selected customer.");
                    }
                    strDeviceInfo = "<DeviceInfo><OutputFormat>PDF</OutputFormat><PageWidth>13.15in</PageWidth><PageHeight>9in</PageHeight><MarginTop>0.5in</MarginTop><MarginLeft>0.1in</MarginLeft><MarginRight>0.1in</MarginRight><MarginBottom>0.5in</MarginBottom></DeviceInfo>";

                    string mimeType;
                    string encoding;
                    string extension;
                    string[] streamids;
                    Warning[] warnings;

                    byte[] pdfBuff = rptViewer.LocalReport.Render(
                        "PDF", strDeviceInfo, out mimeType, out encoding, out extension, out streamids,
                        out warnings);

                    string sPDFLoc = Path.Combine(sReportPath, sCustomerId + "_AccountStatementReport_" + Core_Date.PelroRioCurrentDateTime().Replace(":", "_").Replace(" ", "_") + ".pdf");
                    oLogger.LogInformationMessage(sPDFLoc);
                    // The using block disposes the stream even if Write throws; Close inside it is
                    // then a second, harmless release.
                    using (FileStream fs = new FileStream(sPDFLoc, FileMode.Create))
                    {
                        fs.Write(pdfBuff, 0, pdfBuff.Length);
                        fs.Close();
                    }
                    pdfBuff = null;
                    return sPDFLoc;
                }
                else
                {
                    // As in the found case, the caller must treat an empty string as "no report
                    // produced".
                    oLogger.LogWarningMessage("ACC_STMT_Report.rdlc missing from location : " + sRDLCPath);
                    return string.Empty;
                }
            }
            catch (Exception exp)
            {
                oLogger.LogErrorMessage("Failed to generate Customer Statement.");
                oLogger.LogErrorMessage(exp.GetBaseException().Message);
                if (exp.InnerException != null)
                {
                    oLogger.LogErrorMessage(exp.InnerException.Message);
                }
                // The error is logged without the stack trace and rethrown as
                // PelroRioServiceException wrapping the original.
                PelroRioServiceException objPelroRioErr = new PelroRioServiceException(exp);
                throw objPelroRioErr;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Binds four data sources (transactions, other transactions, holdings, customer details)
        /// and seven parameters to rptViewer. Data-source and parameter names must match the
        /// Account Statement layout. Every failure is rethrown unchanged to
        /// GenerateCustomerStatement.
        /// </summary>
        internal void SetReportParam(DataTable dtData, string _CustID, string dtFrom, string dtTo, DC_Cust_Details[] dc_CustDetails, string pBusiness_Date)
        {

            string Notice = string.Empty;
            string NewsHighlight = string.Empty;
            string CstName = string.Empty;
            try

            {
                oLogger.WriteMethodBeginDebugSymbol();
                CustomerStatement.CustomerStatement oCustomerStatement = new CustomerStatement.CustomerStatement();

                DataTable dtHold = null;
                DataTable dtTransStmt = null;
                DataRow[] drHolding = null;
                DataRow[] drTransStmt = null;

                //Transaction
                DC_Tran_Details_Acc_details dc_Details_Acc = oCustomerStatement.Tran_Details(_CustID, dtFrom, dtTo, dc_CustDetails);
                DataTable dtTrans = dc_Details_Acc.oDC_Tran_Details.ToDataTable<DC_Tran_Details>();

                //To set Balance Data
                dtTrans = SetBalTable(dtTrans, dtFrom, dtTo, _CustID, dc_Details_Acc.oDCAccounts);
                // Keeps only this customer's rows. When there are none, a cloned table with a
                // single all-null row is bound instead, so the dataset keeps its columns and is
                // never empty.
                drTransStmt = dtTrans.Select("CustomerID = " + _CustID);
                if (drTransStmt.Length > 0)
                {
                    dtTransStmt = drTransStmt.CopyToDataTable();
                }
                else
                {
                    dtTransStmt = dtTrans.Clone();
                    dtTransStmt.Rows.Add(new object[] { });
                }
                ReportDataSource rds;
                rds = new ReportDataSource();
                rds.Name = "ACCSTM_DataSet_Rpt_TrasactionsDetails";
                rds.Value = dtTransStmt;
                rptViewer.LocalReport.DataSources.Add(rds);

                //Holding
                dtHold = oCustomerStatement.Holding_Details(_CustID).ToDataTable<DC_Holding_Details>();
                dtHold.TableName = "dthold";

                //To show Notice and Customer_Name
                Notice = oDB.DB_GetConfigValue("Important_NoticeForClientStatement");
                // Both values are read from the "Important_NoticeForClientStatement" config key
                // and are copied into every holding row.
                NewsHighlight = oDB.DB_GetConfigValue("Important_NoticeForClientStatement");

                #region Fetching Trade date from oDCTrans array properties
                DataTable tdt = oCustomerStatement.TransactiondDetails(_CustID, dtFrom, dtTo).ToDataTable<DC_TranctionDetails>();
                // Rewrites each Trade_Date with Core_Date.PelroRioDate so the Other Details
                // section shows the day-month-year form.
                for (int i = 0; i < tdt.Rows.Count; i++)
                {
                    //To show date in ddmmyyyy format in Other Details.
                    tdt.Rows[i].SetField<string>("Trade_Date", Core_Date.PelroRioDate(tdt.Rows[i]["Trade_Date"].ToString()));
                }
                ReportDataSource _OtherTransaction;
                _OtherTransaction = new ReportDataSource();
                _OtherTransaction.Name = "OtherTransaction";
                _OtherTransaction.Value = tdt;
                rptViewer.LocalReport.DataSources.Add(_OtherTransaction);
                #endregion

                // The two columns are added only when absent, so a holding type that already has
                // them is reused without a duplicate-column error.
                if (!dtHold.Columns.Contains("Notice"))
                    dtHold.Columns.Add("Notice");
                if (!dtHold.Columns.Contains("NewsHighlight"))
                    dtHold.Columns.Add("NewsHighlight");
                for (int i = 0; i < dtHold.Rows.Count; i++)
                {
                    dtHold.Rows[i].SetField<string>("Notice", Notice);
                    dtHold.Rows[i].SetField<string>("NewsHighlight", NewsHighlight);
                }

                // With no holdings, a single row carrying only the customer id and the two notices
                // is added, so the notice text still reaches the report.
                if (dtHold.Rows.Count == 0)
                {
                    dtHold.Rows.Add(new object[] { });
                    dtHold.Rows[0].SetField<string>("CustomerID", _CustID);
                    dtHold.Rows[0].SetField<string>("Notice", Notice);
                    dtHold.Rows[0].SetField<string>("NewsHighlight", NewsHighlight);
                }

                CstName = oDB.DB_GetCustomerName(_CustID);
                // Re-filters by customer id; if nothing matches, an empty clone with one blank row
                // is bound, as for transactions.
                drHolding = dtHold.Select("CustomerID = " + _CustID);
                if (drHolding.Length > 0)
                {
                    dtHold = drHolding.CopyToDataTable();
                }
                else
                {
                    dtHold = dtHold.Clone();
                    dtHold.Rows.Add(new object[] { });
                }

                ReportDataSource rds1;
                rds1 = new ReportDataSource();
                rds1.Name = "ACCSTM_DataSet_Rpt_HoldingDetails";
                rds1.Value = dtHold;
                rptViewer.LocalReport.DataSources.Add(rds1);

                //Getting Customer Details
                ReportDataSource rds2;
                rds2 = new ReportDataSource();
                rds2.Name = "ACCSTM_DataSet_Rpt_CustDetails";
                // dtData is the customer-detail table already filtered in
                // GenerateCustomerStatement.
                rds2.Value = dtData;
                rptViewer.LocalReport.DataSources.Add(rds2);

                //Parameters
                List<ReportParameter> objRepParam = new List<ReportParameter>();
                objRepParam.Add(new ReportParameter("From", dtFrom));
                objRepParam.Add(new ReportParameter("To", dtTo));
                // Date part comes from the entity's business date, but the time part is the
                // server's local clock in 12-hour form with AM/PM.
                objRepParam.Add(new ReportParameter("Printed_On", pBusiness_Date + " " + DateTime.Now.ToString("hh:mm:ss tt")));
                // The three balance parameters are always empty strings; the balances reach the
                // report through the columns SetBalTable adds to the transaction rows.
                objRepParam.Add(new ReportParameter("Closing_Balance", ""));
                objRepParam.Add(new ReportParameter("Opening_Balance", ""));
                objRepParam.Add(new ReportParameter("Ledger_Balance", ""));
                objRepParam.Add(new ReportParameter("CustomerName", CstName));
                rptViewer.LocalReport.SetParameters(objRepParam);

                rptViewer.LocalReport.Refresh();
            }
            catch (Exception exp)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Adds CloseBalance, OpeningBalance, Ledger_Balance and Running_Balance columns to the
        /// transaction table and fills them per customer cash account, then returns the same table.
        /// The balance source depends on whether there are transactions: BalDetails with the
        /// accounts array, or ZeroBalDetails without it. Balances are written as strings, and empty
        /// balances end as 0.
        /// </summary>
        internal DataTable SetBalTable(DataTable dtTran, string dtFrom, string dtTo, string CustomerId, DCAccounts[] objDCAccounts)
        {
            DataTable dtResult;
            DataRow[] drs;
            DataRow[] drt;
            double rrb = 0;
            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                CustomerStatement.CustomerStatement cs = new CustomerStatement.CustomerStatement();
                if (dtTran.Rows.Count > 0)
                {
                    dtResult = cs.BalDetails(dtFrom, dtTo, string.Empty, CustomerId, string.Empty,objDCAccounts).ToDataTable<DC_BalDetails>();

                }
                else
                {
                    dtResult = cs.ZeroBalDetails(dtFrom, dtTo, string.Empty, CustomerId, string.Empty).ToDataTable<DC_BalDetails>();
                }
                // Columns.Add throws if a column of that name already exists, so this must run
                // only once on a given table.
                dtTran.Columns.Add("CloseBalance");
                dtTran.Columns.Add("OpeningBalance");
                dtTran.Columns.Add("Ledger_Balance");
                dtTran.Columns.Add("Running_Balance");
                // For each balance row, drs collects every balance row of the same customer and
                // account, and drt collects the transactions on that cash account. An account
                // listed in several balance rows is therefore processed again with the same
                // result.
                for (int i = 0; i <= dtResult.Rows.Count - 1; i++)
                {
                    if (dtTran.Rows.Count > 0)
                    {
                        drs = dtResult.Select("Customer_ID = '" + dtResult.Rows[i]["Customer_ID"].ToString() + "' AND CEHDC_Account_No ='" + dtResult.Rows[i]["CEHDC_Account_No"].ToString() + "' ");
                        drt = dtTran.Select("CustomerID='" + dtResult.Rows[i]["Customer_ID"].ToString() + "' AND Customer_Cash_AC_Number ='" + dtResult.Rows[i]["CEHDC_Account_No"].ToString() + "' ");
                    }
                    else
                    {
                        drs = dtResult.Select("Customer_ID = '" + dtResult.Rows[i]["Customer_ID"].ToString() + "' AND CEHDC_Account_No ='" + dtResult.Rows[i]["CEHDC_Account_No"].ToString() + "' ");
                        drt = dtTran.Select("CustomerID='" + dtResult.Rows[i]["Customer_ID"].ToString() + "' AND Customer_Cash_AC_Number ='" + dtResult.Rows[i]["CEHDC_Account_No"].ToString() + "' ");
                    }

                    if (drs.Length > 0)
                    {
                        if (drt.Length > 0)
                        {
                            // Only the first matching transaction row gets the three balances:
                            // closing and ledger from the first balance row, opening from the
                            // last. The later rows keep empty balances until the loops below set
                            // them to 0.
                            drt[drt.GetLowerBound(0)]["CloseBalance"] = drs[0]["Closing_Balance"].ToString();
                            drt[drt.GetLowerBound(0)]["OpeningBalance"] = drs[drs.Length - 1]["Opening_Balance"].ToString();
                            drt[drt.GetLowerBound(0)]["Ledger_Balance"] = drs[0]["Ledger_Balance"].ToString();
                            // Running balance accumulates from the opening balance through the
                            // transactions in table order. Example: opening 1000 with amounts 200
                            // and -50 gives 1200, then 1150. rrb is reset at j == 0, so each
                            // account starts again from its own opening balance.
                            for (int j = 0; j <= drt.Length - 1; j++)
                            {
                                if (j == 0)
                                {
                                    rrb = 0;
                                    drt[j]["Running_Balance"] = Convert.ToDouble(drs[drs.Length - 1]["Opening_Balance"].ToString()) + Convert.ToDouble(drt[j]["Amount_in_A_C_ccy"].ToString());
                                    rrb = Convert.ToDouble(drs[drs.Length - 1]["Opening_Balance"].ToString()) + Convert.ToDouble(drt[j]["Amount_in_A_C_ccy"].ToString());
                                }
                                else
                                {
                                    drt[j]["Running_Balance"] = rrb + Convert.ToDouble(drt[j]["Amount_in_A_C_ccy"].ToString());
                                    rrb = rrb + Convert.ToDouble(drt[j]["Amount_in_A_C_ccy"].ToString());
                                }
                            }

                        }
                        else
                        {
                            // A placeholder is added only while the transaction table is
                            // completely empty, so at most one "--No Transaction--" row is
                            // created, for the first account that has a balance. The Facility and
                            // note columns set here must already exist on the table.
                            if (dtTran.Rows.Count == 0)
                            {
                                dtTran.Rows.Add(new object[] { });
                                dtTran.Rows[0]["CustomerID"] = CustomerId;
                                dtTran.Rows[0]["CloseBalance"] = drs[0]["Closing_Balance"].ToString();
                                dtTran.Rows[0]["Ledger_Balance"] = drs[drs.Length - 1]["Ledger_Balance"].ToString();
                                dtTran.Rows[0]["OpeningBalance"] = drs[drs.Length - 1]["Opening_Balance"].ToString();
                                dtTran.Rows[0]["Facility_Name"] = "Share Margin Facility";
                                dtTran.Rows[0]["Facility_Code"] = "SMF";
                                dtTran.Rows[0]["Customer_Cash_AC_Number"] = dtResult.Rows[i]["CEHDC_Account_No"].ToString();
                                dtTran.Rows[0]["Note_product_Name"] = "--No Transaction--";
                            }
                        }
                    }
                }

                for (int i = 0; i <= dtTran.Rows.Count - 1; i++)
                {
                    // `|` binds tighter than `&&`, so the test reads "row not deleted and (value
                    // is DBNull or empty text)". Non-first rows of each account fall into this
                    // case and show 0.
                    if (dtTran.Rows[i].RowState != DataRowState.Deleted && dtTran.Rows[i]["OpeningBalance"] == DBNull.Value | dtTran.Rows[i]["OpeningBalance"].ToString().Equals(""))
                    {
                        dtTran.Rows[i]["OpeningBalance"] = 0;
                    }
                }

                for (int i = 0; i <= dtTran.Rows.Count - 1; i++)
                {
                    if (dtTran.Rows[i].RowState != DataRowState.Deleted && dtTran.Rows[i]["CloseBalance"] == DBNull.Value | dtTran.Rows[i]["CloseBalance"].ToString().Equals(""))
                    {
                        dtTran.Rows[i]["CloseBalance"] = 0;
                    }
                }

                for (int i = 0; i <= dtTran.Rows.Count - 1; i++)
                {
                    if (dtTran.Rows[i].RowState != DataRowState.Deleted && dtTran.Rows[i]["Ledger_Balance"] == DBNull.Value | dtTran.Rows[i]["Ledger_Balance"].ToString().Equals(""))
                    {
                        dtTran.Rows[i]["Ledger_Balance"] = 0;
                    }
                }
                // The same table object that was passed in is returned, now modified, rather than
                // a copy.
                return dtTran;
            }
            catch (Exception exp)
            {
                throw;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }
        #endregion CustomerStatement Report

    }
}
