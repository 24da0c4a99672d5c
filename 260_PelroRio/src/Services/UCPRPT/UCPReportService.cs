using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using PelroRio.DataContracts.UCPRPT;
using PelroRio.UCPRPT.Classes;
using PelroRio.UCPRPT.Logger;

namespace PelroRio.Services.UCPRPT
{
    /// <summary>
    /// WCF service that wraps every failure in PelroRioServiceException, so callers see only that
    /// fault type.
    /// </summary>
    public class UCPReportService : IUCPReportService
    {
        #region IUCPReportService Members
        /// <summary>
        /// This API is called by the UCPReport application to get the log settings before using them for logging 
        /// (a new object is created by initialization of class)
        /// </summary>
        /// <returns>PelroRio.DataContracts.UCPRPT.UCPReportLogSettings object</returns>
        public UCPReportLogSettings GetUCPReportLogSettings()
        {
            return new UCPReportLogSettings();
        }
        /// <summary>
        /// Return all the reports for the TokenIDs that are send.
        /// The Array postion for both the parameter and the return values correspond to each other.
        /// </summary>
        /// <param name="TokenId">string array of token IDs</param>
        public string[] GetReportNamesByToken(string[] TokenId)
        {
            try
            {
                // Each index of the returned array answers the token at the same index of the
                // input.
                return CommonMethods.GetReportName(TokenId);
            }
            catch (Exception e)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(e);
            }
        }
        /// <summary>
        /// This is the Main API that is called by UCPReport GUI to get Report Data which is bound to GUI Grid#1
        /// </summary>
        /// <param name="SerialNumber">Serial number given by GUI</param>
        /// <param name="TokenID">Token ID for which the report has to run</param>
        /// <param name="SessionUserID">User ID (Key part of log)</param>
        /// <param name="HomeEntityID">Home Entity ID  (Key part of log)</param>
        /// <param name="HomeEntityName">Home Entity Name  (Key part of log)</param>
        /// <returns>PelroRio.DataContracts.UCPRPT.UCPReportInfo object</returns>
        public UCPReportInfo GetUCPReportInfo(string SerialNumber, string TokenID, string SessionUserID, int HomeEntityID, string HomeEntityName)
        {
            ReportDataProvider    oObjRepDataProvider = null;
            UCPReportInfo oObjReportInfo = null;
            bool isTokenLocked = false;

            try
            {
                ReportLogger oObjLogger = CommonMethods.GetLogger(SessionUserID, HomeEntityName);
                oObjReportInfo = new UCPReportInfo();


                string errorMsg = string.Empty;

                oObjRepDataProvider = new ReportDataProvider(SerialNumber, ref errorMsg);

                

                oObjReportInfo.ErrorMessage = errorMsg;
                // Success reflects only the error text left by the provider constructor. Filter
                // keys and data are still fetched when that text is not empty.
                oObjReportInfo.ReportGenerationSucceeded = (errorMsg == string.Empty);



                

                    oObjReportInfo.KeyFields.DateFilterKey = oObjRepDataProvider.GetDateFilterKey();
                    oObjReportInfo.KeyFields.SchemeFilterKey = oObjRepDataProvider.GetSchemeFilterKey();
                    oObjReportInfo.KeyFields.TemplateFilterKey = oObjRepDataProvider.GetTemplateFilterKey();
                    oObjReportInfo.KeyFields.FilterKeys = oObjRepDataProvider.GetFilterKeys();

                    


                DataTable oObjReportDataTable = oObjRepDataProvider.GetReportData(oObjLogger);

                if (oObjReportDataTable != null)
                {



                    oObjReportInfo.ProductLaunchFieldName = oObjRepDataProvider.GetProductLaunchKey();



                    // This is true only when the provider names a launch field and the returned
                    // table actually has a column of that name. An empty name always gives false.
                    oObjReportInfo.HasProductLaunchKey = oObjReportInfo.ProductLaunchFieldName != string.Empty
                                                            && oObjReportDataTable.Columns.Contains(oObjReportInfo.ProductLaunchFieldName);


                    /* COP-4497 Start */
                    oObjReportDataTable.RemotingFormat = SerializationFormat.Binary;
                    /* COP-4497 End */

                    MemoryStream oObjMemStrm = new MemoryStream();
                    BinaryFormatter oObjBinaryFormatter = new BinaryFormatter();
                    oObjBinaryFormatter.Serialize(oObjMemStrm, oObjReportDataTable);
                    byte[] arrDataBuffer = oObjMemStrm.GetBuffer();
                    oObjMemStrm.Close();

                    oObjReportInfo.ReportData = arrDataBuffer;
                    // The token is flagged for locking only once a data table has been built and
                    // serialized. If the provider returns no table, or anything above throws, the
                    // token is never updated.
                    isTokenLocked = true;
                }


                return oObjReportInfo;
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
            finally
            {
                try
                {
                    // This runs in finally, so the lock is written after the return value is
                    // built. If the update fails, the report result is replaced by the wrapped
                    // exception.
                    if (isTokenLocked)
                    {
                        string serverTimeZone = String.Empty;
                        string serverBusinessDate = String.Empty;
                        SVCLib.Core.Timezone.PelroRioBusinessDate.GetBusinessDate(HomeEntityID, ref serverTimeZone, ref serverBusinessDate);
                        DateTime businessDateWithServerTimeStamp;

                        // If the business date cannot be parsed, the server's local clock time is
                        // used as the lock timestamp.
                        if (!DateTime.TryParse(serverBusinessDate, out businessDateWithServerTimeStamp))
                        {
                            businessDateWithServerTimeStamp = DateTime.Now;
                        }

                        oObjRepDataProvider.UpdateToken(TokenID, SessionUserID, businessDateWithServerTimeStamp);
                    }
                }
                catch (Exception ex)
                {
                    throw new SVCLib.Core.Com.PelroRioServiceException(ex, true);
                }
            }
        }

        /// <summary>
        /// Returns the token, quote and note identifiers for one note as "T:", "Q:" and "N:"
        /// strings. All three are empty when no product trade token matches.
        /// </summary>
        public UCPReportProductLaunchParameters GetProductLaunchKeyParams(string NoteMasterID)
        {
            try
            {
                UCPReportProductLaunchParameters oObjReportInfo = new UCPReportProductLaunchParameters();

                string Param11 = string.Empty;
                string Param12 = string.Empty;
                string Param13 = string.Empty;

                CommonMethods.SetProductLaunchKeyParams(NoteMasterID, out Param11, out Param12, out Param13);

                oObjReportInfo.Param11 = Param11;
                oObjReportInfo.Param12 = Param12;
                oObjReportInfo.Param13 = Param13;

                return oObjReportInfo;
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        #endregion
    }
}
