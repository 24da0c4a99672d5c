/*
 * Builds a customer holdings report as a PDF file and returns where it was written.
 * GenerateSPVReport resolves the customer's account list, then calls one fetcher per product
 * group, and each fetcher asks a CustHoldingReport service for an array that ToDataTable turns
 * into a DataTable. GetSsnSummaryALL then builds one summary row per product header from those raw
 * tables, and only after that are placeholder rows, processing-date parameters and empty schema
 * tables added for missing data. The finished tables go to a local ReportViewer as DataSet1 to
 * DataSet16, together with fixed visibility and header parameters. The report is rendered to PDF
 * bytes and saved under the report folder, with a name made from the CIF and the current time.
 */
using Aspose.Pdf;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.CustomerHoldingReport.DataContract;
using PelroRio.Services.CustomerHoldingReport.Service;
using PelroRio.SVCLib.Core.Com;
using Microsoft.Reporting.WebForms;
using Microsoft.VisualBasic;
using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using PelroRio.NDLib.Core.Com;
using System.IO;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.ServiceModel;

namespace PelroRio.Services.CustAllocSimulation
{
        /// <summary>
        /// Holds only a logger. Each call to GenerateSPVReport builds its own service objects and
        /// tables, so one instance keeps no report data between calls.
        /// </summary>
        class SPVReport
        {
            /// <summary>
            /// Logger given to the constructor. It records the method-begin marker, the output
            /// path, the no-data warning and the error details before a rethrow.
            /// </summary>
            private Logger oLogger;
            /// <summary>
            /// Stores the logger as given. Every later method writes through it, so a null logger
            /// only fails when the first log call is made.
            /// </summary>
            public SPVReport(Logger oLogger1)
            {
                oLogger = oLogger1;
            }
            /// <summary>
            /// Returns the full path of the written PDF, or an empty string when the summary table
            /// comes back null. The order of steps matters. The fetched tables are summarised while
            /// still empty, then placeholders are added, then processing dates are read from row 0,
            /// then missing tables are replaced with empty schemas, and only then is the report
            /// bound. sRDLCPath is the folder holding "Invested Holdings.rdlc", and sReportPath is
            /// the folder the PDF is written to.
            /// </summary>
            internal string GenerateSPVReport(string sEntityId, string CustomerCIF, string CustomerName, string sRDLCPath, string sReportPath)
            {
                // Scratch string that is reused for every product group's processing date. Each
                // block below assigns it before use, so no value carries over from one group to
                // the next.
                string ent1 = string.Empty;
                try
                {
                    // Marks method entry in the log before any service call, so a failure in
                    // GetCIF is still logged after this marker.
                    oLogger.WriteMethodBeginDebugSymbol();

                    string[] accountNumbers;
                    string sBuildAccNos = string.Empty;
                    string cif = string.Empty;

                    // The service instance here is used only to resolve the CIF and the account
                    // list. Each fetcher below creates its own instance.
                    PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport _oCustHoldingRprt = new PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport();
                    // CustomerCIF must parse as an int. For example, "001234" becomes 1234, so
                    // leading zeros are lost before GetCIF sees it. Non-numeric text throws
                    // FormatException and a value over int.MaxValue throws OverflowException. Both
                    // end in the catch below and are rethrown wrapped.
                    cif = _oCustHoldingRprt.GetCIF(int.Parse(CustomerCIF));

                    // Uses the CIF string returned by GetCIF, not the raw argument, to look up the
                    // customer's account numbers.
                    accountNumbers = _oCustHoldingRprt.Get_AccountNo_ForCIF(cif);
                    // A null result leaves sBuildAccNos empty, so every fetcher below is still
                    // called, with an empty account list.
                    if (accountNumbers != null)
                    {
                        // Joins with commas and no spaces. For example, {"A1", "B22"} becomes
                        // "A1,B22". An empty array also gives "".
                        sBuildAccNos = string.Join(",", accountNumbers);
                    }

                    // One table per product group. Each table is bound to a numbered report
                    // dataset further down, and DataSet11 is a copy of dtSummaryALL.
                    DataTable dtCASA;
                    DataTable dtTP;
                    DataTable dtSDepo;
                    DataTable dtELN;
                    DataTable dtMaxiYield;
                    DataTable dtBondDetails;
                    DataTable dtSNDetails;
                    DataTable dtShareDetails;
                    DataTable dtSummaryALL;
                    DataTable UT;
                    DataTable dtInsurance;
                    DataTable dtSRSCPF;
                    DataTable dtCommodity;
                    DataTable dtSDNP;
                    DataTable dtXAUGold;

                    // The fetchers receive the raw CustomerCIF argument and the comma-joined
                    // account list. The value resolved by GetCIF is used only for the account
                    // lookup above.
                    dtCASA = GetSsndgvCurSavAcct(sEntityId, CustomerCIF, CustomerName, sBuildAccNos);
                    dtTP = GetSsnTD(sEntityId, CustomerCIF, CustomerName, sBuildAccNos);
                    dtSDepo = GetSsndgvStructDepo(sEntityId, CustomerCIF, CustomerName, sBuildAccNos);
                    dtELN = GetSsndgvEquity(sEntityId, CustomerCIF, CustomerName, sBuildAccNos);
                    dtMaxiYield = GetSsnMaxiYield(sEntityId, CustomerCIF, CustomerName, sBuildAccNos);
                    dtBondDetails = GetSsnBondDetails(sEntityId, CustomerCIF, CustomerName, sBuildAccNos);
                    dtSNDetails = GetSsnSNDetails(sEntityId, CustomerCIF, CustomerName, sBuildAccNos);
                    dtShareDetails = GetSsnShareDetails(sEntityId, CustomerCIF, CustomerName, sBuildAccNos);
                    UT = GetSsnGdvUnitTrust(sEntityId, CustomerCIF, CustomerName, sBuildAccNos);
                    dtInsurance = GetSsnINSDetails(sEntityId, CustomerCIF, CustomerName, sBuildAccNos);
                    // These three groups are set to null and never fetched. As a result, the
                    // null-table paths below always apply to them: no placeholder row, an empty
                    // processing date, and an empty schema table.
                    dtSRSCPF = null;
                    dtCommodity = null;
                    dtSDNP = null;
                    // XAUGold is fetched last, but it is still passed to the summary together with
                    // the others.
                    dtXAUGold = GetSsndgvXAUGold(sEntityId, CustomerCIF, CustomerName, sBuildAccNos);

                    // The summary must be built before any placeholder row is added.
                    // GetSsnSummaryALL uses a row count of zero to write "NA", and it sums decimal
                    // columns. A placeholder row with no values would give a non-zero count, and
                    // Field<decimal> on an empty cell throws InvalidCastException.
                    dtSummaryALL = GetSsnSummaryALL(sEntityId, dtCASA, dtTP, dtSDepo, dtELN, dtMaxiYield, dtBondDetails, dtSNDetails, dtShareDetails, UT, dtInsurance, dtSRSCPF, dtCommodity, dtSDNP, dtXAUGold);
                    // Everything up to the return of the file path runs only when a summary table
                    // exists. A null summary skips rendering and returns "" from the else branch.
                    if (dtSummaryALL != null)
                    {
                        // An empty CASA table gets one row with "No Data Found" in AccountNumber.
                        // The report then shows that text, and Rows[0] is valid when the
                        // processing date is read below.
                        if (dtCASA != null)
                        {
                            if (dtCASA.Rows.Count == 0)
                            {
                                // Rows.Add() with no values leaves every other cell at its column
                                // default, which is DBNull unless the column defines a default.
                                dtCASA.Rows.Add();
                                dtCASA.Rows[0].SetField("AccountNumber", "No Data Found");
                            }
                        }
                        // An empty summary gets one blank row. In the balance copy below, that
                        // row's empty Balance fails IsNumeric and becomes "0.00".
                        if (dtSummaryALL.Rows.Count == 0)
                        {
                            dtSummaryALL.Rows.Add();
                        }
                        // Same placeholder rule as CASA. It applies only when the table exists and
                        // has zero rows. A null table is left null here and is replaced by an
                        // empty schema table further down.
                        if (dtTP != null)
                        {
                            if (dtTP.Rows.Count == 0)
                            {
                                dtTP.Rows.Add();
                                dtTP.Rows[0].SetField("AccountNumber", "No Data Found");
                            }
                        }
                        if (dtSDepo != null)
                        {
                            if (dtSDepo.Rows.Count == 0)
                            {
                                dtSDepo.Rows.Add();
                                dtSDepo.Rows[0].SetField("AccountNumber", "No Data Found");
                            }
                        }
                        if (dtELN != null)
                        {
                            if (dtELN.Rows.Count == 0)
                            {
                                dtELN.Rows.Add();
                                dtELN.Rows[0].SetField("AccountNumber", "No Data Found");
                            }
                        }
                        if (dtMaxiYield != null)
                        {
                            if (dtMaxiYield.Rows.Count == 0)
                            {
                                dtMaxiYield.Rows.Add();
                                dtMaxiYield.Rows[0].SetField("AccountNumber", "No Data Found");
                            }
                        }
                        if (dtBondDetails != null)
                        {
                            if (dtBondDetails.Rows.Count == 0)
                            {
                                dtBondDetails.Rows.Add();
                                dtBondDetails.Rows[0].SetField("AccountNumber", "No Data Found");
                            }
                        }
                        if (dtSNDetails != null)
                        {
                            if (dtSNDetails.Rows.Count == 0)
                            {
                                dtSNDetails.Rows.Add();
                                dtSNDetails.Rows[0].SetField("AccountNumber", "No Data Found");
                            }
                        }
                        if (dtShareDetails != null)
                        {
                            if (dtShareDetails.Rows.Count == 0)
                            {
                                dtShareDetails.Rows.Add();
                                dtShareDetails.Rows[0].SetField("AccountNumber", "No Data Found");
                            }
                        }
                        // The unit trust table uses Account_Number with an underscore, so the
                        // placeholder text goes into that column rather than AccountNumber.
                        if (UT != null)
                        {
                            if (UT.Rows.Count == 0)
                            {
                                UT.Rows.Add();
                                UT.Rows[0].SetField("Account_Number", "No Data Found");
                            }
                        }
                        // Insurance rows have no account column in the shape used here, so the
                        // placeholder text goes into Policy_Name.
                        if (dtInsurance != null)
                        {
                            if (dtInsurance.Rows.Count == 0)
                            {
                                dtInsurance.Rows.Add();
                                dtInsurance.Rows[0].SetField("Policy_Name", "No Data Found");
                            }
                        }
                        // dtSRSCPF is always null at this point, so this block and the two after
                        // it never run with the current assignments above.
                        if (dtSRSCPF != null)
                        {
                            if (dtSRSCPF.Rows.Count == 0)
                            {
                                dtSRSCPF.Rows.Add();
                                dtSRSCPF.Rows[0].SetField("Account_Number", "No Data Found");
                            }
                        }
                        if (dtCommodity != null)
                        {
                            if (dtCommodity.Rows.Count == 0)
                            {
                                dtCommodity.Rows.Add();
                                dtCommodity.Rows[0].SetField("Account_Number", "No Data Found");
                            }
                        }
                        if (dtSDNP != null)
                        {
                            if (dtSDNP.Rows.Count == 0)
                            {
                                dtSDNP.Rows.Add();
                                dtSDNP.Rows[0].SetField("Account_Number", "No Data Found");
                            }
                        }
                        // The XAUGold placeholder also writes to Account_Number, matching the
                        // underscore naming of its schema below.
                        if (dtXAUGold != null)
                        {
                            if (dtXAUGold.Rows.Count == 0)
                            {
                                dtXAUGold.Rows.Add();
                                dtXAUGold.Rows[0].SetField("Account_Number", "No Data Found");
                            }
                        }

                        // These four parameters are built whatever data was found. The customer
                        // CIF and name are passed exactly as received.
                        ReportParameter paramCustCIF = new ReportParameter("CustCIF", CustomerCIF);
                        ReportParameter paramCustName = new ReportParameter("CustName", CustomerName);
                        // The parameter named Balance receives the current date string from
                        // Core_Date, not an amount. Amounts reach the report through the Balance
                        // column of DataSet11.
                        ReportParameter paramBalance = new ReportParameter("Balance", PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDate());
                        // Date receives the current date and time string. The same Core_Date call
                        // also supplies the time part of the output file name below.
                        ReportParameter paramDate = new ReportParameter("Date", PelroRio.NDLib.Core.Com.Core_Date.PelroRioCurrentDateTime());

                        // Reading Rows[0] relies on the placeholder step above. A non-null table
                        // now has at least one row, so the index cannot be out of range.
                        if (dtCASA != null)
                        {
                            ent1 = dtCASA.Rows[0]["Processing_Date"].ToString();
                        }
                        else
                        {
                            ent1 = string.Empty;
                        }
                        ReportParameter LastProcessDateCASA;
                        // An empty or whitespace-only date is passed as "" so that PelroRioDate is
                        // only called on real values.
                        if (string.IsNullOrEmpty(ent1.Trim()))
                        {
                            LastProcessDateCASA = new ReportParameter("ProcessDateCASA", "");
                        }
                        else
                        {
                            // Only non-blank values reach PelroRioDate, so the formatting of that
                            // text is left to Core_Date.
                            LastProcessDateCASA = new ReportParameter("ProcessDateCASA", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ent1));
                        }
                        // For a TD table that held only the placeholder row, the Processing_Date
                        // cell is normally empty. ToString then gives "" and ProcessingDateTD is
                        // passed as an empty value.
                        if (dtTP != null)
                        {
                            ent1 = dtTP.Rows[0]["Processing_Date"].ToString();
                        }
                        else
                        {
                            ent1 = string.Empty;
                        }
                        ReportParameter ProcessDateTD;
                        if (string.IsNullOrEmpty(ent1.Trim()))
                        {
                            ProcessDateTD = new ReportParameter("ProcessingDateTD", "");
                        }
                        else
                        {
                            ProcessDateTD = new ReportParameter("ProcessingDateTD", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ent1));
                        }
                        // Structured deposits follow the same read, trim and format pattern. The
                        // parameter name ProcessingDateSD must match the name the report declares.
                        if (dtSDepo != null)
                        {
                            ent1 = dtSDepo.Rows[0]["Processing_Date"].ToString();
                        }
                        else
                        {
                            ent1 = string.Empty;
                        }
                        ReportParameter ProcessDateSD;
                        if (string.IsNullOrEmpty(ent1.Trim()))
                        {
                            ProcessDateSD = new ReportParameter("ProcessingDateSD", "");
                        }
                        else
                        {
                            ProcessDateSD = new ReportParameter("ProcessingDateSD", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ent1));
                        }
                        // Only the first row's date is used, so the code assumes one processing
                        // date for the whole ELN table. Later rows are not checked.
                        if (dtELN != null)
                        {
                            ent1 = dtELN.Rows[0]["Processing_Date"].ToString();
                        }
                        else
                        {
                            ent1 = string.Empty;
                        }
                        ReportParameter ProcessDateELN;
                        if (string.IsNullOrEmpty(ent1.Trim()))
                        {
                            ProcessDateELN = new ReportParameter("ProcessingDateELN", "");
                        }
                        else
                        {
                            ProcessDateELN = new ReportParameter("ProcessingDateELN", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ent1));
                        }
                        // The Maxi Yield date is also taken from row 0. An empty result becomes ""
                        // through the same trimmed check.
                        if (dtMaxiYield != null)
                        {
                            ent1 = dtMaxiYield.Rows[0]["Processing_Date"].ToString();
                        }
                        else
                        {
                            ent1 = string.Empty;
                        }
                        ReportParameter ProcessDateMaxi;
                        if (string.IsNullOrEmpty(ent1.Trim()))
                        {
                            ProcessDateMaxi = new ReportParameter("ProcessingDateMaxi", "");
                        }
                        else
                        {
                            ProcessDateMaxi = new ReportParameter("ProcessingDateMaxi", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ent1));
                        }
                        // UT goes through the same steps even though its schema uses underscore
                        // names elsewhere. Its date column is still called Processing_Date.
                        if (UT != null)
                        {
                            ent1 = UT.Rows[0]["Processing_Date"].ToString();
                        }
                        else
                        {
                            ent1 = string.Empty;
                        }
                        ReportParameter ProcessDateUT;
                        if (string.IsNullOrEmpty(ent1.Trim()))
                        {
                            ProcessDateUT = new ReportParameter("ProcessingDateUT", "");
                        }
                        else
                        {
                            ProcessDateUT = new ReportParameter("ProcessingDateUT", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ent1));
                        }
                        // The bond date is read the same way. The order these parameters are built
                        // in does not affect the report, because parameters are matched by name.
                        if (dtBondDetails != null)
                        {
                            ent1 = dtBondDetails.Rows[0]["Processing_Date"].ToString();
                        }
                        else
                        {
                            ent1 = string.Empty;
                        }
                        ReportParameter ProcessDateBonds;
                        if (string.IsNullOrEmpty(ent1.Trim()))
                        {
                            ProcessDateBonds = new ReportParameter("ProcessingDateBonds", "");
                        }
                        else
                        {
                            ProcessDateBonds = new ReportParameter("ProcessingDateBonds", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ent1));
                        }
                        // The structured notes date is also read from row 0. A null table yields
                        // an empty ProcessingDateSN.
                        if (dtSNDetails != null)
                        {
                            ent1 = dtSNDetails.Rows[0]["Processing_Date"].ToString();
                        }
                        else
                        {
                            ent1 = string.Empty;
                        }
                        ReportParameter ProcessDateSN;
                        if(string.IsNullOrEmpty(ent1.Trim()))
                        {
                            ProcessDateSN = new ReportParameter("ProcessingDateSN", "");
                        }
                        else
                        {
                            ProcessDateSN = new ReportParameter("ProcessingDateSN", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ent1));
                        }
                        // The shares date comes from the first row, with the same empty handling
                        // as the other groups.
                        if (dtShareDetails != null)
                        {
                            ent1 = dtShareDetails.Rows[0]["Processing_Date"].ToString();
                        }
                        else
                        {
                            ent1 = string.Empty;
                        }
                        ReportParameter ProcessDateShares;
                        if (string.IsNullOrEmpty(ent1.Trim()))
                        {
                            ProcessDateShares = new ReportParameter("ProcessingDateShares", "");
                        }
                        else
                        {
                            ProcessDateShares = new ReportParameter("ProcessingDateShares", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ent1));
                        }

                        // The insurance date is read from the fetched table's Processing_Date
                        // column. The schema built below for a null insurance table is only made
                        // after this read, so this code never reads from that schema.
                        if (dtInsurance != null)
                        {
                            ent1 = dtInsurance.Rows[0]["Processing_Date"].ToString();
                        }
                        else
                        {
                            ent1 = string.Empty;
                        }
                        ReportParameter ProcessDateIns;
                        if (string.IsNullOrEmpty(ent1.Trim()))
                        {
                            ProcessDateIns = new ReportParameter("ProcessingDateIns", "");
                        }
                        else
                        {
                            ProcessDateIns = new ReportParameter("ProcessingDateIns", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ent1));
                        }
                        // dtSRSCPF is always null here, so ProcessingDateSRSCPF is always "".
                        if (dtSRSCPF != null)
                        {
                            ent1 = dtSRSCPF.Rows[0]["Processing_Date"].ToString();
                        }
                        else
                        {
                            ent1 = string.Empty;
                        }
                        ReportParameter ProcessDateSRSCPF;
                        if (string.IsNullOrEmpty(ent1.Trim()))
                        {
                            ProcessDateSRSCPF = new ReportParameter("ProcessingDateSRSCPF", "");
                        }
                        else
                        {
                            ProcessDateSRSCPF = new ReportParameter("ProcessingDateSRSCPF", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ent1));
                        }
                        // dtCommodity is always null here, so ProcessingDateCommodity is always
                        // "".
                        if (dtCommodity != null)
                        {
                            ent1 = dtCommodity.Rows[0]["Processing_Date"].ToString();
                        }
                        else
                        {
                            ent1 = string.Empty;
                        }
                        ReportParameter ProcessDateCommodity;
                        if (string.IsNullOrEmpty(ent1.Trim()))
                        {
                            ProcessDateCommodity = new ReportParameter("ProcessingDateCommodity", "");
                        }
                        else
                        {
                            ProcessDateCommodity = new ReportParameter("ProcessingDateCommodity", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ent1));
                        }
                        // dtSDNP is always null here, so ProcessingDateSDNP is always "".
                        if (dtSDNP != null)
                        {
                            ent1 = dtSDNP.Rows[0]["Processing_Date"].ToString();
                        }
                        else
                        {
                            ent1 = string.Empty;
                        }
                        ReportParameter ProcessDateSDNP;
                        if (string.IsNullOrEmpty(ent1.Trim()))
                        {
                            ProcessDateSDNP = new ReportParameter("ProcessingDateSDNP", "");
                        }
                        else
                        {
                            ProcessDateSDNP = new ReportParameter("ProcessingDateSDNP", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ent1));
                        }
                        // XAUGold has a real fetch, so its date can be filled. The parameter name
                        // ProcessingDateXAUGold differs from the variable name.
                        if (dtXAUGold != null)
                        {
                            ent1 = dtXAUGold.Rows[0]["Processing_Date"].ToString();
                        }
                        else
                        {
                            ent1 = string.Empty;
                        }
                        ReportParameter LastProcessDateXAUGold;
                        if (string.IsNullOrEmpty(ent1.Trim()))
                        {
                            LastProcessDateXAUGold = new ReportParameter("ProcessingDateXAUGold", "");
                        }
                        else
                        {
                            LastProcessDateXAUGold = new ReportParameter("ProcessingDateXAUGold", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(ent1));
                        }

                        // A table that is still null is replaced by an empty DataTable with named
                        // string columns. Every ReportDataSource below then gets a table with the
                        // expected columns, even when no rows exist.
                        if (dtTP == null)
                        {
                            dtTP = new DataTable("dtTP");
                            dtTP.Columns.Add("CustomerCIF");
                            dtTP.Columns.Add("CustomerName");
                            dtTP.Columns.Add("AccountName");
                            dtTP.Columns.Add("AccountNumber");
                            dtTP.Columns.Add("ProductName");
                            dtTP.Columns.Add("ReceiptNumber");
                            dtTP.Columns.Add("BaseCurrency");
                            dtTP.Columns.Add("Tenor");
                            dtTP.Columns.Add("ValueDate");
                            dtTP.Columns.Add("MaturityDate");
                            dtTP.Columns.Add("OriginalPrincipalAmount");
                            dtTP.Columns.Add("OutstandingPrincipalAmountBaseCurrency");
                            dtTP.Columns.Add("OutstandingPrincipalAmountLCYE");
                            dtTP.Columns.Add("MarketExchangeRate");
                            dtTP.Columns.Add("InterestRate");
                            dtTP.Columns.Add("InterestAmount");
                            dtTP.Columns.Add("InterestPaid");
                            dtTP.Columns.Add("MaturityInstruction");
                            dtTP.Columns.Add("Pledge_Indicator");
                            dtTP.Columns.Add("Tenorcode");
                            dtTP.Columns.Add("Processing_Date");
                            dtTP.Columns.Add("Investment_Type");
                            // AcceptChanges commits the schema so the new table carries no pending
                            // changes when it is bound.
                            dtTP.AcceptChanges();
                        }
                        // The structured deposit schema. Its column list is the same as dtSDNP's
                        // below, apart from the table name.
                        if (dtSDepo == null)
                        {
                            dtSDepo = new DataTable("dtSDepo");
                            dtSDepo.Columns.Add("CustomerCIF");
                            dtSDepo.Columns.Add("CustomerName");
                            dtSDepo.Columns.Add("AccountName");
                            dtSDepo.Columns.Add("AccountNumber");
                            dtSDepo.Columns.Add("ProductName");
                            dtSDepo.Columns.Add("ReceiptNumber");
                            dtSDepo.Columns.Add("BaseCurrency");
                            dtSDepo.Columns.Add("StartDate");
                            dtSDepo.Columns.Add("MaturityDate");
                            dtSDepo.Columns.Add("PrincipalAmountBase");
                            dtSDepo.Columns.Add("PrincipalAmountLCYE");
                            dtSDepo.Columns.Add("MarketExchangeRate");
                            dtSDepo.Columns.Add("Tenor");
                            dtSDepo.Columns.Add("AccumulatedCouponAmount");
                            dtSDepo.Columns.Add("MaturityInstruction");
                            dtSDepo.Columns.Add("Pledge_Indicator");
                            dtSDepo.Columns.Add("TenorCode");
                            dtSDepo.Columns.Add("Processing_Date");
                            dtSDepo.Columns.Add("Investment_Type");
                            dtSDepo.AcceptChanges();
                        }
                        // The ELN schema. Column names, including TradetDate, are kept exactly as
                        // written, because report fields bind to DataTable columns by name.
                        if (dtELN == null)
                        {
                            dtELN = new DataTable("dtELN");
                            dtELN.Columns.Add("CustomerCIF");
                            dtELN.Columns.Add("CustomerName");
                            dtELN.Columns.Add("AccountName");
                            dtELN.Columns.Add("AccountNumber");
                            dtELN.Columns.Add("ProductName");
                            dtELN.Columns.Add("ReceiptNumber");
                            dtELN.Columns.Add("BaseCurrency");
                            dtELN.Columns.Add("TradetDate");
                            dtELN.Columns.Add("MaturityDate");
                            dtELN.Columns.Add("PrincipalAmountBase");
                            dtELN.Columns.Add("PrincipalAmountLCYE");
                            dtELN.Columns.Add("IssuePrice");
                            dtELN.Columns.Add("StrikePrice");
                            dtELN.Columns.Add("MarketPriceMTM");
                            dtELN.Columns.Add("MarketValueBaseCCY");
                            dtELN.Columns.Add("MarketValueLCYE");
                            dtELN.Columns.Add("YieldRate");
                            dtELN.Columns.Add("YieldAmount");
                            dtELN.Columns.Add("PledgeIndicator");
                            dtELN.Columns.Add("Processing_Date");
                            dtELN.Columns.Add("Investment_Type");
                            dtELN.AcceptChanges();
                        }
                        // The Maxi Yield schema has the widest set of columns among the
                        // deposit-style groups, including upper and lower barrier pairs.
                        if (dtMaxiYield == null)
                        {
                            dtMaxiYield = new DataTable("dtMaxiYield");
                            dtMaxiYield.Columns.Add("CustomerCIF");
                            dtMaxiYield.Columns.Add("CustomerName");
                            dtMaxiYield.Columns.Add("AccountName");
                            dtMaxiYield.Columns.Add("AccountNumber");
                            dtMaxiYield.Columns.Add("ProductName");
                            dtMaxiYield.Columns.Add("DealRefNo");
                            dtMaxiYield.Columns.Add("ReceiptNumber");
                            dtMaxiYield.Columns.Add("PrinAmtBaseCCY");
                            dtMaxiYield.Columns.Add("PrinAmtLCYE");
                            dtMaxiYield.Columns.Add("MarketExRate");
                            dtMaxiYield.Columns.Add("Barrier_Type_Upper");
                            dtMaxiYield.Columns.Add("Barrier_Level_Upper");
                            dtMaxiYield.Columns.Add("Barrier_Type_Lower");
                            dtMaxiYield.Columns.Add("Barrier_Level_Lower");
                            dtMaxiYield.Columns.Add("Spot_Price");
                            dtMaxiYield.Columns.Add("Strike_Price");
                            dtMaxiYield.Columns.Add("Yield_Rate");
                            dtMaxiYield.Columns.Add("Tenor");
                            dtMaxiYield.Columns.Add("ValueDate");
                            dtMaxiYield.Columns.Add("FixingDate");
                            dtMaxiYield.Columns.Add("MaturityDate");
                            dtMaxiYield.Columns.Add("Base_Currency");
                            dtMaxiYield.Columns.Add("Alternate_Currency");
                            dtMaxiYield.Columns.Add("Base_Amount");
                            dtMaxiYield.Columns.Add("Alternate_Amount");
                            dtMaxiYield.Columns.Add("Pledge_Indicator");
                            dtMaxiYield.Columns.Add("TenorCode");
                            dtMaxiYield.Columns.Add("Processing_Date");
                            dtMaxiYield.Columns.Add("Investment_Type");
                            dtMaxiYield.AcceptChanges();
                        }
                        // The bond schema. It is only used when the bond fetch returned null,
                        // since an empty but non-null table is kept and given a placeholder row
                        // instead.
                        if (dtBondDetails == null)
                        {
                            dtBondDetails = new DataTable("dtBondDetails");
                            dtBondDetails.Columns.Add("CustomerCIF");
                            dtBondDetails.Columns.Add("CustomerName");
                            dtBondDetails.Columns.Add("AccountName");
                            dtBondDetails.Columns.Add("AccountNumber");
                            dtBondDetails.Columns.Add("Pledge_Indicator");
                            dtBondDetails.Columns.Add("BondName");
                            dtBondDetails.Columns.Add("ISINCode");
                            dtBondDetails.Columns.Add("BaseCcy");
                            dtBondDetails.Columns.Add("TradeDate");
                            dtBondDetails.Columns.Add("MaturityDate");
                            dtBondDetails.Columns.Add("CouponRate");
                            dtBondDetails.Columns.Add("NominalAmt");
                            dtBondDetails.Columns.Add("AvgCostPrice");
                            dtBondDetails.Columns.Add("NetCostValue");
                            dtBondDetails.Columns.Add("InitialAccInt");
                            dtBondDetails.Columns.Add("NetSettlementAmt");
                            dtBondDetails.Columns.Add("MarketPrice");
                            dtBondDetails.Columns.Add("MarketValue_BaseCcy");
                            dtBondDetails.Columns.Add("MarketValue_LCYE");
                            dtBondDetails.Columns.Add("MarketExchangeRate");
                            dtBondDetails.Columns.Add("CurrentAccInt");
                            dtBondDetails.Columns.Add("AccumulatedCoupon");
                            dtBondDetails.Columns.Add("UnrealizedPNLAmt");
                            dtBondDetails.Columns.Add("TotalReturnAmt");
                            dtBondDetails.Columns.Add("UnrealizedPNLPer");
                            dtBondDetails.Columns.Add("TotalReturnPer");
                            dtBondDetails.Columns.Add("Processing_Date");
                            dtBondDetails.Columns.Add("Investment_Type");
                            dtBondDetails.AcceptChanges();
                        }
                        // The structured notes schema. Spellings such as IncestmentAmt_LCYE and
                        // IsuePrice are kept as they stand, because the columns are looked up by
                        // name.
                        if (dtSNDetails == null)
                        {
                            dtSNDetails = new DataTable("dtSNDetails");
                            dtSNDetails.Columns.Add("CustomerCIF");
                            dtSNDetails.Columns.Add("CustomerName");
                            dtSNDetails.Columns.Add("AccountName");
                            dtSNDetails.Columns.Add("AccountNumber");
                            dtSNDetails.Columns.Add("Pledge_Indicator");
                            dtSNDetails.Columns.Add("ProductName");
                            dtSNDetails.Columns.Add("ISINCode");
                            dtSNDetails.Columns.Add("TradeDate");
                            dtSNDetails.Columns.Add("IssueDate");
                            dtSNDetails.Columns.Add("MaturityDate");
                            dtSNDetails.Columns.Add("BaseCcy");
                            dtSNDetails.Columns.Add("Issuer");
                            dtSNDetails.Columns.Add("InvestmentAmt_BaseCcy");
                            dtSNDetails.Columns.Add("IncestmentAmt_LCYE");
                            dtSNDetails.Columns.Add("AccumulatedCoupon");
                            dtSNDetails.Columns.Add("IsuePrice");
                            dtSNDetails.Columns.Add("MarketValue_BaseCcy");
                            dtSNDetails.Columns.Add("MarketValue");
                            dtSNDetails.Columns.Add("Processing_Date");
                            dtSNDetails.Columns.Add("MTMper");
                            dtSNDetails.Columns.Add("Exchange");
                            dtSNDetails.Columns.Add("Investment_Type");
                            dtSNDetails.AcceptChanges();
                        }
                        // The shares schema, used only when the shares fetch returned null.
                        if (dtShareDetails == null)
                        {
                            dtShareDetails = new DataTable("dtShareDetails");
                            dtShareDetails.Columns.Add("CustomerCIF");
                            dtShareDetails.Columns.Add("CustomerName");
                            dtShareDetails.Columns.Add("AccountName");
                            dtShareDetails.Columns.Add("AccountNumber");
                            dtShareDetails.Columns.Add("Pledge_Indicator");
                            dtShareDetails.Columns.Add("ShareName");
                            dtShareDetails.Columns.Add("TradeDate");
                            dtShareDetails.Columns.Add("MarketCodeDesc");
                            dtShareDetails.Columns.Add("ISINCode");
                            dtShareDetails.Columns.Add("StockCode");
                            dtShareDetails.Columns.Add("Quantity");
                            dtShareDetails.Columns.Add("BaseCcy");
                            dtShareDetails.Columns.Add("AvgCostPrice");
                            dtShareDetails.Columns.Add("NetCostValue");
                            dtShareDetails.Columns.Add("AccCashDividend");
                            dtShareDetails.Columns.Add("MarketPriceBaseCcy");
                            dtShareDetails.Columns.Add("MarketValueBaseCcy");
                            dtShareDetails.Columns.Add("MarketValue_LCYE");
                            dtShareDetails.Columns.Add("MarketExchangeRate");
                            dtShareDetails.Columns.Add("UnrealizedPNLAmt");
                            dtShareDetails.Columns.Add("TotalReturnAmt");
                            dtShareDetails.Columns.Add("UnrealizedPNLPer");
                            dtShareDetails.Columns.Add("TotalReturnPer_LCYE");
                            dtShareDetails.Columns.Add("Processing_Date");
                            dtShareDetails.Columns.Add("Investment_Type");
                            dtShareDetails.AcceptChanges();
                        }
                        // The unit trust schema uses underscore names, such as Customer_CIF,
                        // unlike the CASA-style groups.
                        if (UT == null)
                        {
                            UT = new DataTable("UT");
                            UT.Columns.Add("Customer_CIF");
                            UT.Columns.Add("Customer_Name");
                            UT.Columns.Add("Account_Name");
                            UT.Columns.Add("Account_Number");
                            UT.Columns.Add("Fund_Name");
                            UT.Columns.Add("Fund_Code");
                            UT.Columns.Add("ISIN_Code");
                            UT.Columns.Add("Fund_Currency");
                            UT.Columns.Add("Investment_Type");
                            UT.Columns.Add("Current_Quantity");
                            UT.Columns.Add("Pledged_Quantity");
                            UT.Columns.Add("Pending_Subscription_Quantity");
                            UT.Columns.Add("Pending_Redemption_Quantity");
                            UT.Columns.Add("Average_Cost");
                            UT.Columns.Add("Net_Cost_Value");
                            UT.Columns.Add("Current_NAV");
                            UT.Columns.Add("Market_Value");
                            UT.Columns.Add("Market_Value_LCYE");
                            UT.Columns.Add("Market_Exchange_Rate");
                            UT.Columns.Add("Accumulated_Cash_Dividend");
                            UT.Columns.Add("Unrealised_PL_Amount");
                            UT.Columns.Add("Unrealised_PL_PC");
                            UT.Columns.Add("Processing_Date");
                            UT.AcceptChanges();
                        }
                        // In this insurance schema the date column is named Processing_date. It is
                        // created only after the insurance date has been read, so the casing does
                        // not affect that read.
                        if (dtInsurance == null)
                        {
                            dtInsurance = new DataTable("dtInsurance");
                            dtInsurance.Columns.Add("Customer_CIF");
                            dtInsurance.Columns.Add("Customer_Name");
                            dtInsurance.Columns.Add("Policy_Name");
                            dtInsurance.Columns.Add("Policy_Number");
                            dtInsurance.Columns.Add("Insurer");
                            dtInsurance.Columns.Add("Policy_Currency");
                            dtInsurance.Columns.Add("Sum_Assured_BaseCcy");
                            dtInsurance.Columns.Add("Sum_Assured_LCYECcy");
                            dtInsurance.Columns.Add("Face_Value_BaseCcy");
                            dtInsurance.Columns.Add("Face_Value_LCYECcy");
                            dtInsurance.Columns.Add("Policy_Tenor");
                            dtInsurance.Columns.Add("Premium_Amount");
                            dtInsurance.Columns.Add("Premium_Tenor");
                            dtInsurance.Columns.Add("Premium_Payment_Mode");
                            dtInsurance.Columns.Add("Policy_Inception_Date");
                            dtInsurance.Columns.Add("Maturity_Date");
                            dtInsurance.Columns.Add("Surrender_Value_BaseCcy");
                            dtInsurance.Columns.Add("Surrender_Value_LCYECcy");
                            dtInsurance.Columns.Add("Market_Exchange_Rate");
                            dtInsurance.Columns.Add("Life_Assured_1_Name");
                            dtInsurance.Columns.Add("Life_Assured_1_Legal_ID_number");
                            dtInsurance.Columns.Add("Life_Assured_2_Name");
                            dtInsurance.Columns.Add("Life_Assured_2_Legal_ID_number");
                            dtInsurance.Columns.Add("Policy_Owner_1_Name");
                            dtInsurance.Columns.Add("Policy_Owner_1_Legal_ID_number");
                            dtInsurance.Columns.Add("Next_premium_due_date");
                            dtInsurance.Columns.Add("Premium_policy_status");
                            dtInsurance.Columns.Add("Outstanding_premium_due_amount");
                            dtInsurance.Columns.Add("Policy_Risk_Status");
                            dtInsurance.Columns.Add("Policy_Risk_Commencement_Date");
                            dtInsurance.Columns.Add("Processing_date");
                            dtInsurance.Columns.Add("Investment_Type");
                            dtInsurance.Columns.Add("Policy_Type");
                            dtInsurance.Columns.Add("Maturity_Value");
                            dtInsurance.Columns.Add("Maturity_Value_Refresh_Date");
                            dtInsurance.Columns.Add("Surrender_Value_Refresh_Date");
                            dtInsurance.AcceptChanges();
                        }
                        // dtCommodity is always null here, so this schema is always the table
                        // bound to DataSet13.
                        if (dtCommodity == null)
                        {
                            dtCommodity = new DataTable("dtCommodity");
                            dtCommodity.Columns.Add("Customer_CIF");
                            dtCommodity.Columns.Add("Customer_Name");
                            dtCommodity.Columns.Add("Account_Name");
                            dtCommodity.Columns.Add("Account_Number");
                            dtCommodity.Columns.Add("Pledge_Indicator");
                            dtCommodity.Columns.Add("Product_Name");
                            dtCommodity.Columns.Add("Product_Code");
                            dtCommodity.Columns.Add("Quantity");
                            dtCommodity.Columns.Add("Base_Currency");
                            dtCommodity.Columns.Add("Avg_Cost_Price");
                            dtCommodity.Columns.Add("Net_Cost_Value");
                            dtCommodity.Columns.Add("Market_Price");
                            dtCommodity.Columns.Add("Market_Value_BaseCCY");
                            dtCommodity.Columns.Add("Market_Value_LCYE");
                            dtCommodity.Columns.Add("Market_Exchange_Rate");
                            dtCommodity.Columns.Add("Unrealised_PL_Amt_BaseCCY");
                            dtCommodity.Columns.Add("Unrealised_PL_Per");
                            dtCommodity.Columns.Add("Investment_Type");
                            dtCommodity.Columns.Add("Processing_Date");
                            dtCommodity.Columns.Add("TRADABLE_LOT");
                            dtCommodity.Columns.Add("UNIT");
                            dtCommodity.AcceptChanges();
                        }
                        // dtSRSCPF is always null here, so this schema is always the table bound
                        // to DataSet14.
                        if (dtSRSCPF == null)
                        {
                            dtSRSCPF = new DataTable("dtSRSCPF");
                            dtSRSCPF.Columns.Add("Customer_CIF");
                            dtSRSCPF.Columns.Add("Customer_Name");
                            dtSRSCPF.Columns.Add("Account_Number");
                            dtSRSCPF.Columns.Add("Account_Name");
                            dtSRSCPF.Columns.Add("Product_Name");
                            dtSRSCPF.Columns.Add("Base_Currency");
                            dtSRSCPF.Columns.Add("Ledger_Bal");
                            dtSRSCPF.Columns.Add("Earmarked_Amt");
                            dtSRSCPF.Columns.Add("Float_Amt");
                            dtSRSCPF.Columns.Add("ODLimit");
                            dtSRSCPF.Columns.Add("Available_Balance");
                            dtSRSCPF.Columns.Add("Available_BalanceLCYE");
                            dtSRSCPF.Columns.Add("Market_Exchange_Rate");
                            dtSRSCPF.Columns.Add("Processing_Date");
                            dtSRSCPF.AcceptChanges();
                        }
                        // dtSDNP is always null here, so this schema, which is shaped like the
                        // structured deposit one, is always bound to DataSet15.
                        if (dtSDNP == null)
                        {
                            dtSDNP = new DataTable("dtSDNP");
                            dtSDNP.Columns.Add("CustomerCIF");
                            dtSDNP.Columns.Add("CustomerName");
                            dtSDNP.Columns.Add("AccountName");
                            dtSDNP.Columns.Add("AccountNumber");
                            dtSDNP.Columns.Add("ProductName");
                            dtSDNP.Columns.Add("ReceiptNumber");
                            dtSDNP.Columns.Add("BaseCurrency");
                            dtSDNP.Columns.Add("StartDate");
                            dtSDNP.Columns.Add("MaturityDate");
                            dtSDNP.Columns.Add("PrincipalAmountBase");
                            dtSDNP.Columns.Add("PrincipalAmountLCYE");
                            dtSDNP.Columns.Add("MarketExchangeRate");
                            dtSDNP.Columns.Add("Tenor");
                            dtSDNP.Columns.Add("AccumulatedCouponAmount");
                            dtSDNP.Columns.Add("MaturityInstruction");
                            dtSDNP.Columns.Add("Pledge_Indicator");
                            dtSDNP.Columns.Add("TenorCode");
                            dtSDNP.Columns.Add("Processing_Date");
                            dtSDNP.Columns.Add("Investment_Type");
                            dtSDNP.AcceptChanges();
                        }
                        // The XAUGold schema, used when the precious metals fetch returned null.
                        if (dtXAUGold == null)
                        {
                            dtXAUGold = new DataTable("dtXAUGold");
                            dtXAUGold.Columns.Add("Customer_CIF");
                            dtXAUGold.Columns.Add("Customer_Name");
                            dtXAUGold.Columns.Add("Account_Name");
                            dtXAUGold.Columns.Add("Account_Number");
                            dtXAUGold.Columns.Add("Quantity");
                            dtXAUGold.Columns.Add("BaseCurr");
                            dtXAUGold.Columns.Add("AvgCost");
                            dtXAUGold.Columns.Add("NetCostValue");
                            dtXAUGold.Columns.Add("MarketPrice");
                            dtXAUGold.Columns.Add("MarketValueBCcy");
                            dtXAUGold.Columns.Add("MarketValueLCYE");
                            dtXAUGold.Columns.Add("MktExchRate");
                            dtXAUGold.Columns.Add("UnrealisedPnL");
                            dtXAUGold.Columns.Add("UnrealisedPnLPerc");
                            dtXAUGold.Columns.Add("Processing_Date");
                            dtXAUGold.AcceptChanges();
                        }


                        // Dataset names must match the dataset names in the report definition. The
                        // numbers are not in product order: DataSet2 is the raw summary and
                        // DataSet11 is the cleaned balance copy. If dtCASA is null here, DataSet1
                        // is bound to null, because no schema table is built for CASA above.
                        ReportDataSource rptDS1 = new ReportDataSource("DataSet1", dtCASA);
                        ReportDataSource rptDS2 = new ReportDataSource("DataSet2", dtSummaryALL);
                        ReportDataSource rptDS3 = new ReportDataSource("DataSet3", dtTP);
                        ReportDataSource rptDS4 = new ReportDataSource("DataSet4", dtSDepo);
                        ReportDataSource rptDS5 = new ReportDataSource("DataSet5", dtELN);
                        ReportDataSource rptDS6 = new ReportDataSource("DataSet6", dtMaxiYield);
                        ReportDataSource rptDS7 = new ReportDataSource("DataSet7", dtBondDetails);
                        ReportDataSource rptDS8 = new ReportDataSource("DataSet8", dtSNDetails);
                        ReportDataSource rptDS9 = new ReportDataSource("DataSet9", dtShareDetails);
                        ReportDataSource rptDS10 = new ReportDataSource("DataSet10", UT);
                        // DataSet11 is left out here because its table is built from the summary
                        // just below.
                        ReportDataSource rptDS12 = new ReportDataSource("DataSet12", dtInsurance);
                        ReportDataSource rptDS13 = new ReportDataSource("DataSet13", dtCommodity);
                        ReportDataSource rptDS14 = new ReportDataSource("DataSet14", dtSRSCPF);
                        ReportDataSource rptDS15 = new ReportDataSource("DataSet15", dtSDNP);
                        ReportDataSource rptDS16 = new ReportDataSource("DataSet16", dtXAUGold);

                        // Copy() duplicates both the schema and the rows, so cleaning Balance here
                        // leaves the "NA" values in DataSet2 as they were.
                        DataTable balanceDT;
                        balanceDT = dtSummaryALL.Copy();

                        // Every summary row's Balance is made numeric and non-negative. For
                        // example, "NA" becomes "0.00", "" becomes "0.00", "-125.50" becomes
                        // "0.00" and "300.25" is kept.
                        for (int i = 0; i < balanceDT.Rows.Count; i++)
                        {
                            // The first check runs first, so Convert.ToDecimal below only sees
                            // text that IsNumeric accepted or that was just set to "0.00".
                            if (balanceDT.Rows[i]["Balance"].ToString() == "NA" || Information.IsNumeric(balanceDT.Rows[i]["Balance"].ToString()) == false)
                            {
                                balanceDT.Rows[i].SetField("Balance", "0.00");
                            }

                            // Negative totals are clamped to zero in this copy only. The raw
                            // summary keeps the signed value.
                            if (System.Convert.ToDecimal(balanceDT.Rows[i]["Balance"].ToString()) < 0)
                            {
                                balanceDT.Rows[i].SetField("Balance", "0.00");
                            }

                        }
                        // Commits the edited Balance values before the copy is wrapped in a data
                        // source.
                        balanceDT.AcceptChanges();

                        // Bound as DataSet11, so the report sees the cleaned, non-negative
                        // balances under this name.
                        ReportDataSource rptDS11 = new ReportDataSource("DataSet11", balanceDT);

                        // A new viewer is created for each call and used only to render the local
                        // report. It is never shown.
                        ReportViewer viewer1 = new ReportViewer();
                        // The report file name is fixed. Only its folder comes from sRDLCPath.
                        viewer1.LocalReport.ReportPath = Path.Combine(sRDLCPath, "Invested Holdings.rdlc");

                        // Local mode makes the viewer process the report in-process from the given
                        // report file and data sources.
                        viewer1.ProcessingMode = ProcessingMode.Local;

                        // The viewer's data source collection is cleared before all sixteen
                        // sources are added, so only the sources added below are bound.
                        viewer1.LocalReport.DataSources.Clear();

                        // The sixteen sources are added in numeric order. Order does not matter
                        // for binding, since each is matched by its dataset name.
                        viewer1.LocalReport.DataSources.Add(rptDS1);
                        viewer1.LocalReport.DataSources.Add(rptDS2);
                        viewer1.LocalReport.DataSources.Add(rptDS3);
                        viewer1.LocalReport.DataSources.Add(rptDS4);
                        viewer1.LocalReport.DataSources.Add(rptDS5);
                        viewer1.LocalReport.DataSources.Add(rptDS6);
                        viewer1.LocalReport.DataSources.Add(rptDS7);
                        viewer1.LocalReport.DataSources.Add(rptDS8);
                        viewer1.LocalReport.DataSources.Add(rptDS9);
                        viewer1.LocalReport.DataSources.Add(rptDS10);
                        viewer1.LocalReport.DataSources.Add(rptDS11);
                        viewer1.LocalReport.DataSources.Add(rptDS12);
                        viewer1.LocalReport.DataSources.Add(rptDS13);
                        viewer1.LocalReport.DataSources.Add(rptDS14);
                        viewer1.LocalReport.DataSources.Add(rptDS15);
                        viewer1.LocalReport.DataSources.Add(rptDS16);

                        // BaseCCY and Show_Investment_Type are always passed as empty values.
                        ReportParameter param0 = new ReportParameter("BaseCCY", "");
                        ReportParameter param1 = new ReportParameter("Show_Investment_Type", "");
                        // Visibility flags take "Y" or "N". Each section is marked visible here,
                        // except SRSCPF and Commodity.
                        ReportParameter param4 = new ReportParameter("CASAVisibleYN", "Y");
                        ReportParameter param5 = new ReportParameter("TDVisibleYN", "Y");
                        ReportParameter param6 = new ReportParameter("SDepoVisibleYN", "Y");
                        ReportParameter param7 = new ReportParameter("ELNVisibleYN", "Y");
                        ReportParameter param8 = new ReportParameter("MaxiYieldVisibleYN", "Y");
                        ReportParameter param9 = new ReportParameter("BondVisibleYN", "Y");
                        ReportParameter param10 = new ReportParameter("SNVisibleYN", "Y");
                        ReportParameter param11 = new ReportParameter("ShareVisibleYN", "Y");
                        ReportParameter param12 = new ReportParameter("UTVisibleYN", "Y");
                        ReportParameter param14 = new ReportParameter("InsVisibleYN", "Y");
                        // SRSCPF and Commodity sections are hidden with "N". Their data sources
                        // are still bound, to empty schema tables.
                        ReportParameter param15 = new ReportParameter("SRSCPFVisibleYN", "N");
                        ReportParameter param16 = new ReportParameter("CommodityVisibleYN", "N");
                        // Section header texts are fixed here. Changing a header only needs a
                        // change to these strings.
                        ReportParameter param17 = new ReportParameter("HeaderCASA", "Current/Savings Account");
                        ReportParameter param18 = new ReportParameter("HeaderTD", "Deposits");
                        ReportParameter param19 = new ReportParameter("HeaderSD", "Structured Deposit");
                        ReportParameter param20 = new ReportParameter("HeaderELN", "Equity Linked Structured Notes");
                        ReportParameter param21 = new ReportParameter("HeaderMaxi", "DCI");
                        ReportParameter param22 = new ReportParameter("HeaderBond", "Bonds");
                        ReportParameter param23 = new ReportParameter("HeaderSN", "Structured Notes");
                        ReportParameter param24 = new ReportParameter("HeaderShare", "Shares");
                        ReportParameter param25 = new ReportParameter("HeaderUT", "Mutual Funds");
                        ReportParameter param26 = new ReportParameter("HeaderINS", "Insurance");
                        // SRS and Commodity headers are empty strings, matching the hidden
                        // sections above.
                        ReportParameter param27 = new ReportParameter("HeaderSRS", "");
                        ReportParameter param28 = new ReportParameter("HeaderCommodity", "");
                        // SDNP is marked visible and uses the same header text as structured
                        // deposits, while its table is always the empty schema built above.
                        ReportParameter param29 = new ReportParameter("HeaderSDNP", "Structured Deposit");
                        ReportParameter param30 = new ReportParameter("SDNPVisibleYN", "Y");
                        ReportParameter param31 = new ReportParameter("HeaderXAUGold", "Precious Metals");
                        ReportParameter param32 = new ReportParameter("XAUGoldVisibleYN", "Y");

                        // All parameters are set in one call. The names must match parameters
                        // defined in the report, and the order in the array does not matter.
                        // param2, param3 and param13 do not exist, so the gaps in numbering are
                        // not missing entries.
                        viewer1.LocalReport.SetParameters(new ReportParameter[] { paramCustCIF, paramCustName, paramBalance, paramDate, LastProcessDateCASA, ProcessDateTD, ProcessDateSD, ProcessDateELN, ProcessDateMaxi, ProcessDateUT, ProcessDateBonds, ProcessDateSN, ProcessDateShares, ProcessDateSRSCPF, param0, param1, ProcessDateCommodity, ProcessDateSDNP, param4, param5, param6, param7, param8, param9, param10, param11, param12, param14, param15, param16, param17, param18, param19, param20, param21, param22, param23, param24, param25, param26, param27, param28, param29, param30, ProcessDateIns, LastProcessDateXAUGold, param31, param32 });

                        // Keeps the report body included in the viewer output.
                        viewer1.ShowReportBody = true;

                        // Variables

                        Warning[] warnings;
                        // Out values filled by Render. Only the returned bytes are used
                        // afterwards.
                        string[] streamids;
                        string mimeType;
                        string encoding;
                        string filenameExtension;

                        // Device info for PDF. With 0.1in side margins on a 13.15in page, 12.95in
                        // of width is left for content, and 9in minus 0.5in top and bottom leaves
                        // 8in of height.
                        string deviceInfo =

                    "<DeviceInfo>" +
                    "  <OutputFormat>PDF</OutputFormat>" +
                    "  <PageWidth>13.15in</PageWidth>" +
                    "  <PageHeight>9in</PageHeight>" +
                    "  <MarginTop>0.5in</MarginTop>" +
                    "  <MarginLeft>0.1in</MarginLeft>" +
                    "  <MarginRight>0.1in</MarginRight>" +
                    "  <MarginBottom>0.5in</MarginBottom>" +
                    "</DeviceInfo>";

                        // Render the report

                        byte[] bytes = viewer1.LocalReport.Render("PDF", deviceInfo, out mimeType, out encoding, out filenameExtension, out streamids, out warnings);

                        // The file name is the CIF, the fixed text "_CustomerHoldingsReport_", the
                        // current date-time with colons and spaces turned into underscores, then
                        // ".pdf". For example, a time part "10:15:30" becomes "10_15_30".
                        var ReportPath = Path.Combine(sReportPath, CustomerCIF + "_CustomerHoldingsReport_" + Core_Date.PelroRioCurrentDateTime().Replace(":","_").Replace(" ", "_") + ".pdf");
                        // The full output path is logged before the file is written, so a failed
                        // write still leaves the intended path in the log.
                        oLogger.LogInformationMessage(ReportPath);

                        // FileMode.Create overwrites an existing file. A second call for the same
                        // CIF that produces the same time string replaces the earlier PDF.
                        using (FileStream fs = new FileStream(ReportPath, FileMode.Create))
                        {
                            fs.Write(bytes, 0, bytes.Length);
                            fs.Close();
                        }

                        // Clears the local reference to the PDF bytes before returning.
                        bytes = null;

                        // Returns the path that was just written. The caller receives only the
                        // location, not the PDF bytes.
                        return ReportPath;
                    }
                    else
                    {
                        // Reached only when GetSsnSummaryALL returns null. The caller then gets an
                        // empty string, with no exception.
                        oLogger.LogWarningMessage("No data to export.");
                        return string.Empty;
                    }
                }
                catch (Exception ex)
                {
                    // The base exception, the inner exception and the stack trace are logged
                    // separately before the error is rethrown wrapped in PelroRioServiceException.
                    // Callers therefore always get that type.
                    oLogger.LogErrorMessage("Failed to generate SPV report.");
                    // GetBaseException returns the innermost exception. When there is exactly one
                    // inner exception, this line and the inner exception log below write the same
                    // message.
                    oLogger.LogErrorMessage(ex.GetBaseException().Message);
                    if (ex.InnerException != null)
                    {
                        oLogger.LogErrorMessage(ex.InnerException.Message);
                    }
                    // The stack trace is logged here because the wrapping exception thrown next
                    // starts a new throw point.
                    oLogger.LogErrorMessage(ex.StackTrace);
                    // Any failure, including a parse error, a service error or a file write error,
                    // leaves the method as this wrapped type.
                    throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
                }

            }

            /// <summary>
            /// Fetches CASA rows for the entity, CIF, name and comma-joined account list, and
            /// returns them as a DataTable. GetSsnSummaryALL later sums AvailableBalance2, Payable
            /// and Receivable from this table as decimals.
            /// </summary>
            internal DataTable GetSsndgvCurSavAcct(string strentity, string custcif, string custname, string sAccountNos)
            {
                try
                {

                    DC_Get_CASA_Data[] oDCCustSAVDeposit;
                    PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport _oCustHoldingReportService = new PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport();
                    // A new service instance is created for this single call. The result array is
                    // converted straight to a table.
                    oDCCustSAVDeposit = _oCustHoldingReportService.DB_Get_CASA_Data(strentity, custcif, custname, sAccountNos);
                    // The ToDataTable extension from the ExtendedMethods namespace builds the
                    // table from DC_Get_CASA_Data. Column names such as AccountNumber and
                    // Processing_Date, used later, come from that conversion.
                    return oDCCustSAVDeposit.ToDataTable<DC_Get_CASA_Data>();
                }
                catch (Exception ex)
                {
                    // Rethrows with the original stack trace. Logging and wrapping happen once, in
                    // GenerateSPVReport's catch.
                    throw;
                }
                finally
                {
                }
            }

            /// <summary>
            /// Fetches term deposit rows through Get_GTDData. The summary uses
            /// OutstandingPrincipalAmountLCYE as this group's balance, under the GTD product code.
            /// </summary>
            internal DataTable GetSsnTD(string strentity, string custcif, string custname, string sAccountNos)
            {
                try
                {

                    DC_Get_GTD_Data[] oDCCustTPDeposit;
                    PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport _oCustHoldingReportService = new PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport();
                    // Receives the same four arguments as every other fetcher, so the account
                    // filter is the comma-joined list built in GenerateSPVReport.
                    oDCCustTPDeposit = _oCustHoldingReportService.Get_GTDData(strentity, custcif, custname, sAccountNos);
                    return oDCCustTPDeposit.ToDataTable<DC_Get_GTD_Data>();

                }
                catch (Exception ex)
                {
                    throw;
                }
                finally
                {
                }
            }

            /// <summary>
            /// Fetches structured deposit rows. The summary uses PrincipalAmountLCYE as this
            /// group's balance, under the SD product code.
            /// </summary>
            internal DataTable GetSsndgvStructDepo(string strentity, string custcif, string custname, string sAccountNos)
            {
                try
                {

                    DC_get_CustSDData[] oDCCustSDDeposit;
                    PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport _oCustHoldingReportService = new PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport();
                    oDCCustSDDeposit = _oCustHoldingReportService.get_CustSDData(strentity, custcif, custname, sAccountNos);
                    return oDCCustSDDeposit.ToDataTable<DC_get_CustSDData>();

                }
                catch (Exception ex)
                {
                    throw;
                }
                finally
                {
                }
            }

            /// <summary>
            /// Fetches equity-linked note rows through get_CustELNData. The summary also uses
            /// PrincipalAmountLCYE as their balance, under the ELN product code.
            /// </summary>
            internal DataTable GetSsndgvEquity(string strentity, string custcif, string custname, string sAccountNos)
            {
                try
                {

                    DC_get_CustELNData[] oDCCustELNDepoist;
                    PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport _oCustHoldingReportService = new PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport();
                    oDCCustELNDepoist = _oCustHoldingReportService.get_CustELNData(strentity, custcif, custname, sAccountNos);
                    return oDCCustELNDepoist.ToDataTable<DC_get_CustELNData>();

                }
                catch (Exception ex)
                {
                    throw;
                }
                finally
                {
                }
            }

            /// <summary>
            /// Fetches Maxi Yield rows. The summary uses PrinAmtLCYE as their balance, under the
            /// Maxi_Yield product code.
            /// </summary>
            internal DataTable GetSsnMaxiYield(string strentity, string custcif, string custname, string sAccountNos)
            {
                try
                {

                    DC_CustMax_YieldData[] oDCCustMAXYLDDeposit;
                    PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport _oCustHoldingReportService = new PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport();
                    oDCCustMAXYLDDeposit = _oCustHoldingReportService.get_CustMax_YieldData(strentity, custcif, custname, sAccountNos);
                    return oDCCustMAXYLDDeposit.ToDataTable<DC_CustMax_YieldData>();
                }
                catch (Exception ex)
                {
                    throw;
                }
                finally
                {
                }
            }

            /// <summary>
            /// Fetches bond holdings. The summary uses MarketValue_LCYE as their balance, under the
            /// Bonds product code.
            /// </summary>
            internal DataTable GetSsnBondDetails(string strentity, string custcif, string custname, string sAccountNos)
            {
                try
                {

                    DC_Cust_Bond_Details[] oDCCustBondDepoist;
                    PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport _oCustHoldingReportService = new PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport();
                    oDCCustBondDepoist = _oCustHoldingReportService.get_Cust_Bond_Details_dData(strentity, custcif, custname, sAccountNos);
                    return oDCCustBondDepoist.ToDataTable<DC_Cust_Bond_Details>();
                }
                catch (Exception ex)
                {
                    throw;
                }
                finally
                {
                }
            }

            /// <summary>
            /// Fetches structured note holdings. The summary uses MarketValue as their balance,
            /// under the Structured_Notes product code.
            /// </summary>
            internal DataTable GetSsnSNDetails(string strentity, string custcif, string custname, string sAccountNos)
            {
                try
                {

                    PelroRio.Services.CustomerHoldingReport.DataContract.DC_Cust_Structured_Notes[] oDCCustStrDepoist;
                    PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport _oCustHoldingReportService = new PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport();
                    oDCCustStrDepoist = _oCustHoldingReportService.get_Cust_Structured_Notes_Data(strentity, custcif, custname, sAccountNos);
                    return oDCCustStrDepoist.ToDataTable<PelroRio.Services.CustomerHoldingReport.DataContract.DC_Cust_Structured_Notes>();

                }
                catch (Exception ex)
                {
                    throw;
                }
                finally
                {
                }
            }

            /// <summary>
            /// Fetches share holdings. The summary uses MarketValue_LCYE as their balance, under
            /// the Shares product code.
            /// </summary>
            internal DataTable GetSsnShareDetails(string strentity, string custcif, string custname, string sAccountNos)
            {
                try
                {

                    PelroRio.Services.CustomerHoldingReport.DataContract.DC_Cust_Shares[] oDCCustShareDepoist;
                    PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport _oCustHoldingReportService = new PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport();
                    oDCCustShareDepoist = _oCustHoldingReportService.get_Cust_Shares_Data(strentity, custcif, custname, sAccountNos);
                    return oDCCustShareDepoist.ToDataTable<PelroRio.Services.CustomerHoldingReport.DataContract.DC_Cust_Shares>();
                }
                catch (Exception ex)
                {
                    throw;
                }
                finally
                {
                }
            }

            /// <summary>
            /// Fetches unit trust holdings through DB_get_UT. The summary uses Market_Value_LCYE as
            /// their balance, under the UT product code.
            /// </summary>
            internal DataTable GetSsnGdvUnitTrust(string strentity, string custcif, string custname, string sAccountNos)
            {
                try
                {
                    PelroRio.Services.CustomerHoldingReport.DataContract.DC_GetUTData[] oDCGetUTnitTrust;
                    PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport _oCustHoldingReportService = new PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport();
                    oDCGetUTnitTrust = _oCustHoldingReportService.DB_get_UT(strentity, custcif, custname, sAccountNos);
                    return oDCGetUTnitTrust.ToDataTable<PelroRio.Services.CustomerHoldingReport.DataContract.DC_GetUTData>();

                }
                catch (Exception ex)
                {
                    throw;
                }
                finally
                {
                }
            }

            /// <summary>
            /// Fetches insurance policies. The summary uses Sum_Assured_LCYECcy as this group's
            /// balance, under the Insurance product code.
            /// </summary>
            internal DataTable GetSsnINSDetails(string strentity, string custcif, string custname, string sAccountNos)
            {
                try
                {

                    PelroRio.Services.CustomerHoldingReport.DataContract.DC_Get_Insurance[] oDCGetInsdep;
                    PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport _oCustHoldingReportService = new PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport();
                    oDCGetInsdep = _oCustHoldingReportService.Get_Insurance_Data(strentity, custcif, custname, sAccountNos);
                    return oDCGetInsdep.ToDataTable<PelroRio.Services.CustomerHoldingReport.DataContract.DC_Get_Insurance>();

                }
                catch (Exception ex)
                {
                    throw;
                }
                finally
                {
                }
            }


            /// <summary>
            /// Fetches precious metal holdings. The summary uses MarketValueLCYE as their balance,
            /// under the XAUGOLD product code.
            /// </summary>
            internal DataTable GetSsndgvXAUGold(string strentity, string custcif, string custname, string sAccountNos)
            {
                try
                {
                    DC_XAUGold[] oDCGetXAUGolddep;
                    PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport _oCustHoldingReportService = new PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport();
                    oDCGetXAUGolddep = _oCustHoldingReportService.Get_XAUGold_Data(strentity, custcif, custname, sAccountNos);
                    return oDCGetXAUGolddep.ToDataTable<DC_XAUGold>();

                }
                catch (Exception ex)
                {
                    throw;
                }
                finally
                {
                }
            }

            /// <summary>
            /// Builds the summary table from the entity's portfolio headers and the raw product
            /// tables. It must be given the tables before any placeholder row is added. Each header
            /// row is matched by PSH_Product_Code and gets an anchor link and a Balance, Payable
            /// and Receivable total, or "NA" when the matching table is null or empty. The
            /// dtSRSCPF, dtCommodity and dtSDNP arguments are not read by any case below.
            /// </summary>
            internal DataTable GetSsnSummaryALL(string sEntityId, DataTable dtCASA, DataTable dtTP, DataTable dtSDepo, DataTable dtELN, DataTable dtMaxiYield, DataTable dtBondDetails, DataTable dtSNDetails, DataTable dtShareDetails, DataTable UT, DataTable dtInsurance, DataTable dtSRSCPF, DataTable dtCommodity, DataTable dtSDNP, DataTable dtXAUGold)
            {
                try
                {
                    DataTable dtSummaryALL;
                    PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport _oCustHoldingReportService = new PelroRio.Services.CustomerHoldingReport.Service.CustHoldingReport();
                    // The header rows come only from the entity, so the set and order of summary
                    // lines is decided by this service call, not by which tables hold data.
                    DC_Get_Portfolio_Summary_Headers[] oPortfolio_Summary_Headers = _oCustHoldingReportService.Get_Portfolio_Summary_Headers(sEntityId);

                    dtSummaryALL = oPortfolio_Summary_Headers.ToDataTable<DC_Get_Portfolio_Summary_Headers>(); // dtSummaryALL = to converted to datatable
                    // The four added columns take their default type, string. Totals are therefore
                    // stored as text, and "NA" fits in the same column.
                    dtSummaryALL.Columns.Add("Balance");
                    dtSummaryALL.Columns.Add("Link");
                    dtSummaryALL.Columns.Add("Payable");
                    dtSummaryALL.Columns.Add("Receivable");

                    // Rows are processed in place. Each row's new cells are set at most once, by
                    // the single case that matches its code.
                    for (int i = 0; i < dtSummaryALL.Rows.Count; i++)
                    {
                        // Matching is exact and case-sensitive. A code with no case, for example
                        // one for SRSCPF, leaves Link, Balance, Payable and Receivable as DBNull.
                        // That later becomes "0.00" in the balance copy.
                        switch (dtSummaryALL.Rows[i]["PSH_Product_Code"].ToString())
                        {
                            // The link value is an in-report anchor. It is set even when the
                            // totals become "NA".
                            case "CASA":
                                dtSummaryALL.Rows[i].SetField("Link", "#dCurrentSAvings");
                                // Null and empty tables both give "NA" for all three totals, so
                                // the report cannot tell an unavailable fetch from a customer with
                                // no holdings.
                                if (dtCASA != null)
                                {
                                    if (dtCASA.Rows.Count == 0)
                                    {
                                        dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                        dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                        dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                    }
                                    else
                                    {
                                        // Each total is a decimal sum turned into text. For
                                        // example, AvailableBalance2 values 100.50 and 200.25 give
                                        // "300.75". A DBNull or non-decimal cell in any summed
                                        // column throws InvalidCastException, which is rethrown
                                        // below.
                                        dtSummaryALL.Rows[i].SetField("Balance", dtCASA.AsEnumerable().Sum(r => r.Field<decimal>("AvailableBalance2")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Payable", dtCASA.AsEnumerable().Sum(r => r.Field<decimal>("Payable")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Receivable", dtCASA.AsEnumerable().Sum(r => r.Field<decimal>("Receivable")).ToString());
                                    }
                                }
                                else
                                {
                                    dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                    dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                    dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                }
                                break;
                            // Term deposits use the GTD code and the #dTermDeposit anchor. Payable
                            // and Receivable must exist as decimal columns in the TD table too.
                            case "GTD":
                                dtSummaryALL.Rows[i].SetField("Link", "#dTermDeposit");
                                if (dtTP != null)
                                {
                                    if (dtTP.Rows.Count == 0)
                                    {
                                        dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                        dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                        dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                    }
                                    else
                                    {
                                        // The balance is the sum of
                                        // OutstandingPrincipalAmountLCYE. Negative sums pass
                                        // through here and are clamped only in the DataSet11 copy.
                                        dtSummaryALL.Rows[i].SetField("Balance", dtTP.AsEnumerable().Sum(r => r.Field<decimal>("OutstandingPrincipalAmountLCYE")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Payable", dtTP.AsEnumerable().Sum(r => r.Field<decimal>("Payable")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Receivable", dtTP.AsEnumerable().Sum(r => r.Field<decimal>("Receivable")).ToString());
                                    }
                                }
                                else
                                {
                                    dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                    dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                    dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                }
                                break;
                            // Structured deposits use the SD code and the #StructuredDeposit
                            // anchor, which is written without the "d" prefix that the other
                            // anchors have.
                            case "SD":
                                dtSummaryALL.Rows[i].SetField("Link", "#StructuredDeposit");
                                if (dtSDepo != null)
                                {
                                    if (dtSDepo.Rows.Count == 0)
                                    {
                                        dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                        dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                        dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                    }
                                    else
                                    {
                                        // Sums PrincipalAmountLCYE, the same column name the ELN
                                        // case uses below, for the structured deposit balance.
                                        dtSummaryALL.Rows[i].SetField("Balance", dtSDepo.AsEnumerable().Sum(r => r.Field<decimal>("PrincipalAmountLCYE")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Payable", dtSDepo.AsEnumerable().Sum(r => r.Field<decimal>("Payable")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Receivable", dtSDepo.AsEnumerable().Sum(r => r.Field<decimal>("Receivable")).ToString());
                                    }
                                }
                                else
                                {
                                    dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                    dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                    dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                }
                                break;
                            // Equity-linked notes use the ELN code with the #dEquity anchor.
                            case "ELN":
                                dtSummaryALL.Rows[i].SetField("Link", "#dEquity");
                                if (dtELN != null)
                                {
                                    if (dtELN.Rows.Count == 0)
                                    {
                                        dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                        dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                        dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                    }
                                    else
                                    {
                                        // The ELN balance is principal-based rather than market
                                        // value. For example, rows with 5000 and 2500 give "7500".
                                        dtSummaryALL.Rows[i].SetField("Balance", dtELN.AsEnumerable().Sum(r => r.Field<decimal>("PrincipalAmountLCYE")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Payable", dtELN.AsEnumerable().Sum(r => r.Field<decimal>("Payable")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Receivable", dtELN.AsEnumerable().Sum(r => r.Field<decimal>("Receivable")).ToString());
                                    }
                                }
                                else
                                {
                                    dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                    dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                    dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                }
                                break;
                            // The code is Maxi_Yield and the anchor is #dMaxYeild, spelled as
                            // shown. The anchor text must match the target the report defines.
                            case "Maxi_Yield":
                                dtSummaryALL.Rows[i].SetField("Link", "#dMaxYeild");
                                if (dtMaxiYield != null)
                                {
                                    if (dtMaxiYield.Rows.Count == 0)
                                    {
                                        dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                        dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                        dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                    }
                                    else
                                    {
                                        // balance amt
                                        dtSummaryALL.Rows[i].SetField("Balance", dtMaxiYield.AsEnumerable().Sum(r => r.Field<decimal>("PrinAmtLCYE")).ToString());
                                        // Payable and Receivable are summed exactly as in the
                                        // other cases, so the Maxi Yield table also needs both as
                                        // decimal columns.
                                        dtSummaryALL.Rows[i].SetField("Payable", dtMaxiYield.AsEnumerable().Sum(r => r.Field<decimal>("Payable")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Receivable", dtMaxiYield.AsEnumerable().Sum(r => r.Field<decimal>("Receivable")).ToString());
                                    }
                                }
                                else
                                {
                                    dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                    dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                    dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                }
                                break;
                            // Unit trusts use the UT code and the #dUnitTrust anchor.
                            case "UT":
                                dtSummaryALL.Rows[i].SetField("Link", "#dUnitTrust");
                                if (UT != null)
                                {
                                    if (UT.Rows.Count == 0)
                                    {
                                        // balance amt
                                        dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                        dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                        dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                    }
                                    else
                                    {
                                        // The unit trust balance is the sum of Market_Value_LCYE.
                                        // Two funds at 1200.00 and 800.00 give "2000.00".
                                        dtSummaryALL.Rows[i].SetField("Balance", UT.AsEnumerable().Sum(r => r.Field<decimal>("Market_Value_LCYE")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Payable", UT.AsEnumerable().Sum(r => r.Field<decimal>("Payable")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Receivable", UT.AsEnumerable().Sum(r => r.Field<decimal>("Receivable")).ToString());
                                    }
                                }
                                else
                                {
                                    dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                    dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                    dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                }
                                break;
                            // Insurance uses the Insurance code and the #dInsurance anchor.
                            case "Insurance":
                                dtSummaryALL.Rows[i].SetField("Link", "#dInsurance");
                                if (dtInsurance != null)
                                {
                                    if (dtInsurance.Rows.Count == 0)
                                    {
                                        // balance amt
                                        dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                        dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                        dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                    }
                                    else
                                    {
                                        // The insurance balance is the total sum assured in LCYE,
                                        // Sum_Assured_LCYECcy, not a surrender or market value.
                                        dtSummaryALL.Rows[i].SetField("Balance", dtInsurance.AsEnumerable().Sum(r => r.Field<decimal>("Sum_Assured_LCYECcy")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Payable", dtInsurance.AsEnumerable().Sum(r => r.Field<decimal>("Payable")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Receivable", dtInsurance.AsEnumerable().Sum(r => r.Field<decimal>("Receivable")).ToString());
                                    }
                                }
                                else
                                {
                                    dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                    dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                    dtSummaryALL.Rows[i].SetField("Receivable", "NA");

                                }
                                break;
                            // Bonds use the Bonds code and the #dBonds anchor.
                            case "Bonds":
                                dtSummaryALL.Rows[i].SetField("Link", "#dBonds");
                                if (dtBondDetails != null)
                                {
                                    if (dtBondDetails.Rows.Count == 0)
                                    {
                                        // balance amt
                                        dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                        dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                        dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                    }
                                    else
                                    {
                                        // The bond balance sums MarketValue_LCYE, the same column
                                        // the Shares case uses.
                                        dtSummaryALL.Rows[i].SetField("Balance", dtBondDetails.AsEnumerable().Sum(r => r.Field<decimal>("MarketValue_LCYE")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Payable", dtBondDetails.AsEnumerable().Sum(r => r.Field<decimal>("Payable")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Receivable", dtBondDetails.AsEnumerable().Sum(r => r.Field<decimal>("Receivable")).ToString());

                                    }
                                }
                                else
                                {
                                    dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                    dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                    dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                }
                                break;
                            // Structured notes use the Structured_Notes code and the
                            // #dStructuredNotes anchor.
                            case "Structured_Notes":
                                dtSummaryALL.Rows[i].SetField("Link", "#dStructuredNotes");
                                if (dtSNDetails != null)
                                {
                                    if (dtSNDetails.Rows.Count == 0)
                                    {
                                        dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                        dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                        dtSummaryALL.Rows[i].SetField("Receivable", "NA");

                                    }
                                    else
                                    {
                                        // The structured notes balance sums MarketValue, a column
                                        // without an LCYE suffix, unlike the bond and share cases.
                                        dtSummaryALL.Rows[i].SetField("Balance", dtSNDetails.AsEnumerable().Sum(r => r.Field<decimal>("MarketValue")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Payable", dtSNDetails.AsEnumerable().Sum(r => r.Field<decimal>("Payable")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Receivable", dtSNDetails.AsEnumerable().Sum(r => r.Field<decimal>("Receivable")).ToString());
                                    }
                                }
                                else
                                {
                                    // balance amt
                                    dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                    dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                    dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                }
                                break;
                            // Shares use the Shares code and the #dShares anchor.
                            case "Shares":
                                dtSummaryALL.Rows[i].SetField("Link", "#dShares");
                                if (dtShareDetails != null)
                                {
                                    if (dtShareDetails.Rows.Count == 0)
                                    {
                                        // balance amt
                                        dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                        dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                        dtSummaryALL.Rows[i].SetField("Receivable", "NA");

                                    }
                                    else
                                    {
                                        // Sums MarketValue_LCYE across all share rows. One
                                        // negative row lowers the total, and only a negative
                                        // overall total is clamped later.
                                        dtSummaryALL.Rows[i].SetField("Balance", dtShareDetails.AsEnumerable().Sum(r => r.Field<decimal>("MarketValue_LCYE")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Payable", dtShareDetails.AsEnumerable().Sum(r => r.Field<decimal>("Payable")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Receivable", dtShareDetails.AsEnumerable().Sum(r => r.Field<decimal>("Receivable")).ToString());

                                    }
                                }
                                else
                                {
                                    dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                    dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                    dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                }
                                break;
                            // Precious metals use the all-capitals XAUGOLD code, so a header
                            // stored with different casing falls through with no totals.
                            case "XAUGOLD":
                                dtSummaryALL.Rows[i].SetField("Link", "#dXAUGold");
                                if (dtXAUGold != null)
                                {
                                    if (dtXAUGold.Rows.Count == 0)
                                    {
                                        // balance amt
                                        dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                        dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                        dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                    }
                                    else
                                    {
                                        // The balance sums MarketValueLCYE, with no underscore,
                                        // unlike the bond and share columns.
                                        dtSummaryALL.Rows[i].SetField("Balance", dtXAUGold.AsEnumerable().Sum(r => r.Field<decimal>("MarketValueLCYE")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Payable", dtXAUGold.AsEnumerable().Sum(r => r.Field<decimal>("Payable")).ToString());
                                        dtSummaryALL.Rows[i].SetField("Receivable", dtXAUGold.AsEnumerable().Sum(r => r.Field<decimal>("Receivable")).ToString());
                                    }
                                }
                                else
                                {
                                    dtSummaryALL.Rows[i].SetField("Balance", "NA");
                                    dtSummaryALL.Rows[i].SetField("Payable", "NA");
                                    dtSummaryALL.Rows[i].SetField("Receivable", "NA");
                                }
                                break;
                        }
                    }

                    // Returns the table with text totals and "NA" markers. GenerateSPVReport adds
                    // a blank row to it if it has none, and makes the cleaned copy from it.
                    return dtSummaryALL;
                }
                catch (Exception ex)
                {
                    throw;
                }
                finally
                {
                }
            }
        }
}
