/*
 * Serves customer profit and loss data and builds a downloadable profit and loss report from it.
 * Each fetch method creates its own DB_CustomerPnL, copies the provider's rows into an array and
 * rethrows any failure as PelroRioServiceException. GeneratePnLReport calls three of those fetch
 * methods and reads the customer name, configured folders and common display values from the same
 * provider. It then fills a local ReportViewer report, renders it to Excel or PDF, writes the
 * bytes to disk and returns a read stream on that file. The logger field is created lazily by
 * InitializeClassObject when GeneratePnLReport starts, and is then kept for the instance.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.CustomerPnL.DataContract;
using PelroRio.Services.CustomerPnL.DB_Provider;
using PelroRio.SVCLib.Core.Com;
using Microsoft.Reporting.WebForms;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.ServiceModel.Web;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.CustomerPnL
{
    public class CustomerPnL : ICustomerPnL
    {
        /// <summary>
        /// Stays null until GeneratePnLReport runs; after that the same logger is reused by later
        /// calls on this instance, and the fetch methods never write to it.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// This procedure is called to get the Customer profit and loss values
        /// </summary>
        /// <param name="I_CustomerID"></param>
        /// <param name="RptMod"></param>
        /// <returns></returns>
        public DC_Stock_Pnl_Report[] GetProfitNLossData(string I_CustomerID, string RptMod)
        {            
            // A fresh provider is created per call; setting it to null in finally only drops this
            // local reference.
            DB_CustomerPnL CustomerPnLDB = new DB_CustomerPnL();

            try
            {
                // Exceptions from the data layer are wrapped in PelroRioServiceException. The same
                // pattern repeats in the other fetch methods, which GeneratePnLReport relies on to
                // catch rate failures.
                return (CustomerPnLDB.DB_Stock_PNLData_Rpt(I_CustomerID, RptMod)).ToList<DC_Stock_Pnl_Report>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                CustomerPnLDB = null;
            }                
        }

        /// <summary>
        /// This procedure is called to get the Customer profit and loss values by facility
        /// </summary>
        /// <param name="I_CustomerID"></param>
        /// <param name="RptMod"></param>
        /// <returns></returns>
        public DC_Stock_PNLData_Rpt_BYFacility[] Stock_PNLData_Rpt_BYFacility(string I_CustomerID, string RptMod)
        {
            DB_CustomerPnL CustomerPnLDB = new DB_CustomerPnL();

            try
            {
                // The provider result is materialised with ToList and then copied to an array, so
                // the caller gets a fixed snapshot of the rows.
                return (CustomerPnLDB.DB_Stock_PNLData_Rpt_BYFacility(I_CustomerID, RptMod)).ToList<DC_Stock_PNLData_Rpt_BYFacility>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                CustomerPnLDB = null;
            }
        }

        /// <summary>
        /// This procedure is called to get the Customer TWRR and MWRR values by Mcc
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <returns></returns>
        public DC_TWRRMWRR[] Get_TWRRMWRR(string CustomerID)
        { 
            DB_CustomerPnL CustomerPnLDB = new DB_CustomerPnL();
            DataTable objResult = new DataTable();
            
            try
            {
                // Same wrap-and-rethrow pattern; any provider exception reaches the caller as
                // PelroRioServiceException.
                return (CustomerPnLDB.DB_GetTWRRMWRR(CustomerID)).ToList<DC_TWRRMWRR>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally { CustomerPnLDB = null; }
        }


        /// <summary>
        /// This procedure is called to get the Customer TWRR and MWRR values
        /// </summary>
        /// <param name="CustomerID"></param>
        /// <returns></returns>
        public DC_CustTWRRMWRR[] Get_CustTWRRMWRR(string CustomerID)
        {
            DB_CustomerPnL CustomerPnLDB = new DB_CustomerPnL();
            DataTable objResult = new DataTable();

            try
            {
                return (CustomerPnLDB.DB_GetCustTWRRMWRR(CustomerID)).ToList<DC_CustTWRRMWRR>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally { CustomerPnLDB = null; }
        }

        /// <summary>
        /// This procedure is called to get the Customer PortFolio Profit & Loss data
        /// </summary>
        /// <param name="I_CustomerID"></param>
        /// <param name="RptMod"></param>
        /// <param name="sFacDesc"></param>
        /// <returns></returns>
        public DC_Stock_Pnl_Report[] GetProfitNLossDataByPortfolio(string I_CustomerID, string RptMod, string sFacDesc)
        {
            DB_CustomerPnL CustomerPnLDB = new DB_CustomerPnL();

            try
            {
                return (CustomerPnLDB.DB_Stock_PNLData_Rpt_By_Portfolio(I_CustomerID, RptMod, sFacDesc)).ToList<DC_Stock_Pnl_Report>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                CustomerPnLDB = null;
            }
        }
        /// <summary>
        /// This procedure is called to generate the Customer profit and loss report
        /// </summary>
        /// <param name="sCustomerId"></param>
        /// <param name="sUserId"></param>
        /// <param name="sFormat"></param>
        /// <returns></returns>
        public Stream GeneratePnLReport(string sCustomerId, string sUserId, string sFormat)
        {
            string sFilePath = string.Empty;

            try
            {
                oLogger = InitializeClassObject(oLogger, "CustomerPnL", sUserId);

                DataTable objDt = new DataTable("DataSetRpt_DT");
                DataTable objDt2 = new DataTable();

                // The full data set is requested with the fixed mode "CIFFULL"; when no rows come
                // back, objDt stays an empty table, so the report still renders, only without
                // detail rows.
                DC_Stock_Pnl_Report[] arrPnLdata = GetProfitNLossData(sCustomerId, "CIFFULL");
                if (arrPnLdata.Length > 0)
                {
                    objDt = arrPnLdata.ToDataTable<DC_Stock_Pnl_Report>();
                }
                else
                {
                    oLogger.LogInformationMessage("No data found.");
                }
                // Reset clears any previous report definition and data sources before this
                // instance is configured.
                ReportViewer rptviewer = new ReportViewer();
                rptviewer.Reset();
                string TWRR = string.Empty;
                string MWRR = string.Empty;

                // A failure here is logged and swallowed, and the rest of the block is skipped.
                // Anything already assigned is kept, for example objDt2 when only the
                // customer-level fetch fails, and empty figures later become 0.00.
                try
                {
                    DC_TWRRMWRR[] objTWRRMWRR = Get_TWRRMWRR(sCustomerId);
                    if (objTWRRMWRR.Length > 0)
                    {
                        objDt2 = objTWRRMWRR.ToDataTable<DC_TWRRMWRR>();
                    }
 
                    DC_CustTWRRMWRR[] objCustTWRRMWRR = Get_CustTWRRMWRR(sCustomerId);
                    if (objCustTWRRMWRR.Length > 0)
                    {
                        DataTable objDt1 = objCustTWRRMWRR.ToDataTable<DC_CustTWRRMWRR>();

                        // Only the first row is used; both columns must exist in the converted
                        // table, or the lookup throws into the catch below.
                        TWRR = objDt1.Rows[0]["TWRR"].ToString();
                        MWRR = objDt1.Rows[0]["MWRR"].ToString();
                    }
                }
                catch (Exception)
                {
                    oLogger.LogErrorMessage("Error occured in fetching TWRRMWRR details."); 
                   
                }

                if (!string.IsNullOrEmpty(TWRR))
                {
                    double dTWRR = Convert.ToDouble(TWRR);
                    TWRR = dTWRR.ToString("##,##0.00");
                }
                else
                { TWRR = "0.00"; }

                if (!string.IsNullOrEmpty(MWRR))
                {
                    double dMWRR = Convert.ToDouble(MWRR);
                    MWRR = dMWRR.ToString("##,##0.00");
                }
                else
                { MWRR = "0.00"; }
                
                // The percent sign is added after formatting, so a missing figure is shown as
                // "0.00%".
                TWRR = TWRR + "%";
                MWRR = MWRR + "%";
                ReportParameter TWRREx = new ReportParameter("TWRR", TWRR);
                ReportParameter MWRREx = new ReportParameter("MWRR", MWRR);
                
                DB_CustomerPnL customerPnLDB = new DB_CustomerPnL();

                string customerName = customerPnLDB.DB_GetCustomerName(sCustomerId);
                ReportParameter CustomerNameParam = new ReportParameter("CustomerName", customerName);
                // The report folder comes from configuration, with a fixed fallback folder when
                // the value is empty.
                string RDLCPath = customerPnLDB.DB_GetConfigValue("CombinedReportRDLCPath");
                if (string.IsNullOrEmpty(RDLCPath))
                {
                    RDLCPath = @"F:\1PelroRio_Logs\CombinedReport\RDLC";
                }
                // Only the folder is checked, not the .rdlc file itself; when the folder is
                // missing the method returns null instead of a stream.
                if (!Directory.Exists(RDLCPath))
                {
                    oLogger.LogErrorMessage("Profit and Loss.rdlc does not exist at path : " + RDLCPath);
                    return null;
                }
                rptviewer.LocalReport.ReportPath = Path.Combine(RDLCPath, "Profit and Loss.rdlc");

                string logoPath = string.Empty;
                string companyAddress = string.Empty;
                string LicenceStatement = string.Empty;

                // Common values are matched by upper-casing Data_Value, and the first match
                // supplies Misc1. The whole lookup is skipped when the table is null or the profit
                // and loss table has no rows, so the logo path, address and licence text stay
                // empty.
                DataTable objCommanData = customerPnLDB.DB_GetCommonData("CustomerPnLParams");

                if (objCommanData != null && objDt.Rows.Count > 0)
                {
                    var foundRows = objCommanData.AsEnumerable().Where(i => i["Data_Value"].ToString().ToUpper() == "LOGOPATH").ToArray();
                    if (foundRows.Length > 0)
                    {
                        logoPath = foundRows[0]["Misc1"].ToString();
                    }

                    // Get Company Address
                    foundRows = objCommanData.AsEnumerable().Where(i => i["Data_Value"].ToString().ToUpper() == "COMPANYADDRESS").ToArray();
                    if (foundRows.Length > 0)
                    {
                        companyAddress = foundRows[0]["Misc1"].ToString();
                    }

                    // Get Licence Statement
                    foundRows = objCommanData.AsEnumerable().Where(i => i["Data_Value"].ToString().ToUpper() == "LICENCESTATEMENT").ToArray();
                    if (foundRows.Length > 0)
                    {
                        LicenceStatement = foundRows[0]["Misc1"].ToString();
                    }
                }

                // The data source names must match the dataset names inside the report definition,
                // or rendering fails.
                rptviewer.LocalReport.DataSources.Add(new ReportDataSource("DataSetRpt", objDt));
                
                rptviewer.LocalReport.DataSources.Add(new ReportDataSource("DSTWRR", objDt2));

                ReportParameter reportCompany = new ReportParameter("LogoPath", logoPath);
                ReportParameter reportCompanyAddress = new ReportParameter("CompanyAddress", companyAddress);
                ReportParameter reportLicenceStatement = new ReportParameter("LicenceStatement", LicenceStatement);

                // External images must be enabled so the report can load the logo from the
                // LogoPath parameter.
                rptviewer.LocalReport.EnableExternalImages = true;
                // All parameters are set in one call, and their names must match those declared in
                // the report definition.
                rptviewer.LocalReport.SetParameters(new ReportParameter[] { TWRREx, MWRREx, CustomerNameParam, reportCompany, reportCompanyAddress, reportLicenceStatement });
                rptviewer.LocalReport.Refresh();
               
                // Despite its name, sFilePath holds the device-info XML passed to Render for both
                // formats: a 13.15 by 9 inch page with 0.5 inch top and bottom and 0.1 inch side
                // margins.
                sFilePath = "<DeviceInfo>" +
                "<OutputFormat>PDF</OutputFormat>" +
                "<PageWidth>13.15in</PageWidth>" +
                "<PageHeight>9in</PageHeight>" +
                "<MarginTop>0.5in</MarginTop>" +
                "<MarginLeft>0.1in</MarginLeft>" +
                "<MarginRight>0.1in</MarginRight>" +
                "<MarginBottom>0.5in</MarginBottom>" +
                "</DeviceInfo>";

                // Reports go into an APIReports subfolder of the configured or fallback path; the
                // subfolder is created if absent.
                string savePath = customerPnLDB.DB_GetConfigValue("CombinedReportPath");
                if (string.IsNullOrEmpty(savePath))
                {
                    savePath = @"F:\1PelroRio_Logs\CombinedReport\Reports";
                }
                savePath = Path.Combine(savePath, "APIReports");
                if (!Directory.Exists(savePath))
                {
                    Directory.CreateDirectory(savePath);
                }

                byte[] reportBytes;
                string mimeType, encoding, extension;
                string[] streamids;
                Warning[] warnings;
                string fileName;
                // The comparison ignores case, and any value other than EXCEL produces a PDF; a
                // null sFormat throws and is wrapped by the outer catch.
                if (sFormat.ToUpper() == "EXCEL")
                {
                    reportBytes = rptviewer.LocalReport.Render("Excel", sFilePath, out mimeType, out encoding, out extension, out streamids, out warnings);
                    // The file name is built from the customer id and the current timestamp, with
                    // colons and spaces replaced by underscores. Example: "C1" at "10:05:00 AM"
                    // gives a name like C1_CustomerPnLReport_..._10_05_00_AM.xls.
                    fileName = CombineReportFilePath(savePath, sCustomerId + "_CustomerPnLReport_" + Core_Date.PelroRioCurrentDateTime().Replace(":", "_").Replace(" ", "_") + ".xls");
                    WebOperationContext.Current.OutgoingResponse.ContentType = "application/ms-excel";
                }
                else
                {
                    reportBytes = rptviewer.LocalReport.Render("PDF", sFilePath, out mimeType, out encoding, out extension, out streamids, out warnings);
                    fileName = CombineReportFilePath(savePath, sCustomerId + "_CustomerPnLReport_" + Core_Date.PelroRioCurrentDateTime().Replace(":", "_").Replace(" ", "_") + ".pdf");
                    WebOperationContext.Current.OutgoingResponse.ContentType = "application/pdf";
                }
                oLogger.LogInformationMessage(fileName);

                // FileMode.Create overwrites a file of the same name. The bytes are saved first,
                // then the file is reopened read-only for the response.
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    fs.Write(reportBytes, 0, reportBytes.Length);
                    fs.Close();
                }
                // Only the bare file name goes into the header, so the download does not expose
                // the server folder.
                WebOperationContext.Current.OutgoingResponse.Headers["Content-Disposition"] = "attachment; filename=" + Path.GetFileName(fileName);
                return File.OpenRead(fileName);
            }
            catch (Exception ex)
            {
                // Any other failure, including file or rendering errors, reaches the caller
                // wrapped in PelroRioServiceException.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Normalises the folder and the combined path, then compares the result's parent directory
        /// with the folder, ignoring case. Example: folder C:\R\APIReports with name "..\x.pdf"
        /// resolves to C:\R\x.pdf, whose directory C:\R differs, so it throws. A valid name returns
        /// the un-normalised Path.Combine result.
        /// </summary>
        private static string CombineReportFilePath(string folder, string name)
        {
            string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string fullPath = Path.GetFullPath(Path.Combine(fullFolder, name));
            if (!string.Equals(Path.GetDirectoryName(fullPath), fullFolder, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid customer id for report file name.");
            }
            return Path.Combine(folder, name);
        }

        /// <summary>
        /// Returns the given logger unchanged when it is not null. Otherwise it builds one from the
        /// LOG section of the INI reader: folder of ServiceLogPath, LogLevel and
        /// WriteLogFileFormat.
        /// </summary>
        internal static Logger InitializeClassObject(Logger oLogger, String sAppMode, String sUserId)
        {
            if ((oLogger == null))
            {
                try
                {
                    oLogger = new Logger(sUserId, sAppMode, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                         false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));

                    // The match is case-sensitive, so only exactly "YES" or "Y" turns on size
                    // control; the limit is read in kilobytes, defaulting to 1024.
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }

                    return oLogger;
                }
                catch (Exception)
                {
                    // The fallback uses fixed DEBUG level and INTERNAL format, but it reads
                    // ServiceLogPath again, so a failure in that read escapes this method.
                    oLogger = new Logger(sUserId, sAppMode, "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                         false, "DEBUG", "INTERNAL");
                    return oLogger;
                }
            }
            else
            {
                return oLogger;
            }
        }
    }
}
