/*
 * Backs payment processing for notes through one DB_UCP_Payment created in the constructor. It
 * covers cash-flow, market, maturity, customer, beneficiary, entity and SSI lookups, token and
 * SWIFT message records, and correspondence inserts. Lookup methods convert the provider's
 * DataTable to the matching contract type and return an array, while the other methods return the
 * provider's bool, int or string as given. One method turns a base64 Word document into plain text
 * by writing a temporary file, reading the body text and deleting the file.
 */
using System;
using System.Data;
using PelroRio.DB_Provider.UCP_Payment;
using PelroRio.DataContracts.UCP_Payment;
using PelroRio.SVCLib.Core.Com;
using DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using PelroRio.SVCLib.Core.LSS;
using DocumentFormat.OpenXml;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.IO;

namespace PelroRio.Services.UCP_Payment
{
    /// <summary>
    /// WCF service facade over DB_UCP_Payment. Most methods wrap failures in
    /// PelroRioServiceException; GenerateFilesFromByte is the only one that rethrows the raw
    /// exception.
    /// </summary>
    public class UCP_Payment : IUCP_Payment
    {
        /// <summary>
        /// Created once in the constructor and shared by every call on this instance.
        /// </summary>
        private DB_UCP_Payment oDB;

        public UCP_Payment()
        {
            oDB = new DB_UCP_Payment();
        }

		/// <summary>
		/// All six filters go to the provider unchanged; the dates stay strings, and no parsing or
		/// validation happens here.
		/// </summary>
		public CashFlow_Details[] Get_CashFlow_Details(long I_CustomerID, string I_strFromDate, string I_strToDate, long lngEntity_ID ,string strCustomerType, string strNoteMasterId)
        {
            DataTable dtTemp = new DataTable();

            try
            {
				return oDB.DB_Get_CashFlow_Details( I_CustomerID, I_strFromDate, I_strToDate, lngEntity_ID, strCustomerType, strNoteMasterId).ToList<CashFlow_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The date range is passed as strings without parsing, and the result is the provider's
        /// bool.
        /// </summary>
        public bool Insert_Aggregate_Token(string I_strFromDate, string I_strToDate)
        {
            try
            {
                return oDB.DB_Insert_Aggregate_Tokens(I_strFromDate, I_strToDate);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

		/// <summary>
		/// Forwards the token ids, mode and user to the provider and returns its bool.
		/// </summary>
		public bool Insert_TokenStatus(string QM_ID, string TI_ID, string Mode, string User_ID)
		{
			try
			{
				return oDB.DB_Insert_TokenStatus(QM_ID, TI_ID, Mode, User_ID);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}

		}

        public MarketData[] GetMarketData() {
            DataTable dtTemp = new DataTable();
            try
            {
                return oDB.DB_Get_Market_Data().ToList<MarketData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public Trade_Maturity_Date_Data[] Get_Trade_Maturity_Date_Payment(string sNMId)
        {
            DataTable dtTemp = new DataTable();
            try
            {
                return oDB.DB_Get_Trade_Maturity_Date(sNMId).ToList<Trade_Maturity_Date_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the provider's string result for the token and entity without change.
        /// </summary>
        public string Insert_TokenInstance(string sToken, int sEntityID)
        {
            try
            {
                return oDB.DB_Insert_TokenInstance(sToken, sEntityID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
       
        /// <summary>
        /// The parent id and filter string pass through, and the rows come back as
        /// Payment_NoteMaster entries.
        /// </summary>
        public Payment_NoteMaster[] GetNoteMaster(int iParentId, string sParentChildFilter)
        {
            DataTable dtTemp = new DataTable();
            try
            {
                return oDB.DB_GetNoteMaster(iParentId, sParentChildFilter).ToList<Payment_NoteMaster>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        
        public CustomerDetails[] GetCustomerName(long _NMId)
        {
            DataTable dtTemp = new DataTable();
            try
            {
                return oDB.DB_Get_Customer_Name(_NMId).ToList<CustomerDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        
        /// <summary>
        /// Returns the provider's single int for the asset code without change.
        /// </summary>
        public int GetDecimalRateAndDecimalAmount(string Asset1)
        {
            try
            {
                return oDB.DB_Get_Decimal_Rate_And_Decimal_Amount(Asset1);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        public BeneficiaryName[] GetBeneficiary(long _NMId)
        {
            DataTable dtTemp = new DataTable();
            try
            {
                return oDB.DB_Get_Beneficiary(_NMId).ToList<BeneficiaryName>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool InsertCustomerCorrespondence(long CustID, long DealNO, long UserID)
        {
            try
            {
                return oDB.DB_Insert_Customer_Correspondence(CustID, DealNO, UserID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        
        public DBEntityData[] GetEntityData()
        {
            DataTable dtTemp = new DataTable();
            try
            {
                return oDB.DB_Get_Entity_Data().ToList<DBEntityData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the stored SWIFT message text for the token id exactly as the provider gives it.
        /// </summary>
        public string GetSwiftMsg(string strTokenId)
        {
            try
            {
                return oDB.DB_GetSwiftMsg(strTokenId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        public SSIMsgDetails[] GetSsiMsg(string custid)
        {
            DataTable dtTemp = new DataTable();
            try
            {
                return oDB.DB_GetSsiMsg(custid).ToList<SSIMsgDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Decodes FileData from base64, saves it as a .DOCX under the entity's DOCGEN_TEMP_PATH
        /// folder, and returns the text of the document body.
        /// </summary>
        public string GenerateFilesFromByte(string FileData, long ientity)
        {
           
            string strMessage = string.Empty;

            string strFile = string.Empty;

            try
            {
                // Each call writes its own uniquely named file, which is removed afterwards.
                strFile =

                PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DOCGEN_TEMP_PATH", ientity, "") + "\\Temp_SwiftAdvise_" + Guid.NewGuid().ToString("N") + ".DOCX";

                // The file name is Temp_SwiftAdvise_ plus the 32 hex digits of the "N" Guid
                // format, followed by .DOCX. No fallback folder is applied here, so an empty
                // setting gives a path at the root of the current drive. Malformed base64 makes
                // FromBase64String throw FormatException before any file is written.
                File.WriteAllBytes(strFile, Convert.FromBase64String(FileData));

                // The using block closes the document first, so the file is no longer held open
                // when the finally block deletes it.
                using (WordprocessingDocument wordDoc = WordprocessingDocument.Open(strFile, true))
                {
                    // Body.InnerText joins the text of all descendant elements without separators,
                    // so paragraph breaks are not kept in the returned string.
                    strMessage = ((OpenXmlElement)wordDoc.MainDocumentPart.Document.Body).InnerText;
                }

                return strMessage;
            }
            catch (Exception ex)
            {
                
                throw ex;

            }
            finally
            {
                // Runs on success and on failure alike; the existence check covers failures that
                // happen before the file is created.
                if (!string.IsNullOrEmpty(strFile) && File.Exists(strFile))
                    File.Delete(strFile);
            }
        }
        
        /// <summary>
        /// The TrafficMonitor record and the message text go to the provider in one call.
        /// </summary>
        public bool Insert_Swift(TrafficMonitor structTraficMonoitor, string strSwiftMsg)
        {
            try
            {
                return oDB.DB_Insert_Swift(structTraficMonoitor,strSwiftMsg);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public string GetAsset(string Code)
        {
            try
            {
                return oDB.DB_GetAsset(Code);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


		/// <summary>
		/// Forwards the token id to the provider and returns its bool.
		/// </summary>
		public bool Update_swiftFlag(string token_id)
		{
			try
			{
				return oDB.DB_Update_swiftFlag(token_id);
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}

		/// <summary>
		/// Uses the same row type as Get_Trade_Maturity_Date_Payment but a different provider
		/// query.
		/// </summary>
		public Trade_Maturity_Date_Data[] GetFromTODate(string sNoteMasterID)
		{
			try
			{
				return oDB.DB_GetFromTODate(sNoteMasterID).ToList<Trade_Maturity_Date_Data>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}
		}


	}

}
