/*
 * Supplies payoff simulation data for notes on a share basket. This covers scenario records in
 * general, low and high forms, back-testing records, tenors, KIKO values, what-if CSVs and
 * currencies, share name lists, and note masters matching a share set on the current date or over
 * a date range. Scenarios can also be created, deleted, flagged for document generation and
 * numbered. All calls go through one DB_UCP_PayoffSimulationBasket made in the constructor; table
 * results become typed arrays, while scalar results pass back unchanged. Methods that take a
 * request object unpack its fields into separate provider arguments.
 */
using System;
using System.Linq;
using PelroRio.DB_Provider.UCP_PayoffSimulationBasket;
using PelroRio.DataContracts.UCP_PayoffSimulationBasket;
using System.Data;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.UCP_PayoffSimulationBasket
{
    /// <summary>
    /// WCF service facade over DB_UCP_PayoffSimulationBasket. Each method forwards its arguments
    /// unchanged and wraps any failure in PelroRioServiceException, so callers see one fault type
    /// whatever the database layer throws.
    /// </summary>
    public class UCP_PayoffSimulationBasket : IUCP_PayoffSimulationBasket
    {
        /// <summary>
        /// Created in the constructor and shared by every method of the instance.
        /// </summary>
        private DB_UCP_PayoffSimulationBasket oDB;

        public UCP_PayoffSimulationBasket()
        {
            oDB = new DB_UCP_PayoffSimulationBasket();
        }

        


        /// <summary>
        /// Unlike the _Low and _High variants, this one also passes the user id to the provider;
        /// all three return their rows as Records.
        /// </summary>
        public Records[] GetRecords(string strNoteMasterId,string sScenarioNo,string UserID)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                dtTemp = oDB.DB_GetRecords(strNoteMasterId, sScenarioNo, UserID);
                return dtTemp.ToList<Records>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Same row type as GetRecords, taken from the provider's low query for the note and
        /// scenario.
        /// </summary>
        public Records[] GetRecords_Low(string strNoteMasterId,string sScenarioNo)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                dtTemp = oDB.DB_GetRecords_Low(strNoteMasterId,sScenarioNo);
                return dtTemp.ToList<Records>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// High counterpart of GetRecords_Low; only the provider query differs.
        /// </summary>
        public Records[] GetRecords_High(string strNoteMasterId,string sScenarioNo)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                dtTemp = oDB.DB_GetRecords_High(strNoteMasterId,sScenarioNo);
                return dtTemp.ToList<Records>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Rows for the note come back as ProductInfoByShareName entries.
        /// </summary>
        public ProductInfoByShareName[] GetProductInfoByShareName(string NoteMasterId)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                dtTemp = oDB.DB_GetProductInfoByShareName(NoteMasterId);
                return dtTemp.ToList<ProductInfoByShareName>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
      
        /// <summary>
        /// The share count and share name go to the provider as strings, with no parsing here.
        /// </summary>
        public NoteMastersID[] GetNoteMastersForCurrentDate(string noOfShares,string shareName)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                dtTemp = oDB.DB_GetNoteMastersForCurrentDate(noOfShares,shareName);
                return dtTemp.ToList<NoteMastersID>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Adds trade date, tenor and asset type to the share count and name; all five are passed
        /// as strings.
        /// </summary>
        public NoteMastersID[] GetNoteMastersForCurrentDate_PayoffWhatIf(string noOfShares, string shareName, string tradeDate, string tenor, string AssetType)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                dtTemp = oDB.DB_GetNoteMastersForCurrentDate_PayoffWhatIf(noOfShares, shareName, tradeDate, tenor, AssetType);
                return dtTemp.ToList<NoteMastersID>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
       
        /// <summary>
        /// The start and end dates are passed through as strings without checks.
        /// </summary>
        public NoteMastersID[] GetNoteMastersForBackDate(string noOfShares, string shareName, string startDate, string endDate)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                dtTemp = oDB.DB_GetNoteMastersForBackDate(noOfShares, shareName, startDate, endDate);
                return dtTemp.ToList<NoteMastersID>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// A null objRecord throws NullReferenceException inside the try, so the caller receives it
        /// wrapped in PelroRioServiceException. The same holds for every method here that reads
        /// fields from a request object.
        /// </summary>
        public RecordsBackTesting[] GetRecordsBacktesting(ipRecordsBacktesting objRecord)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                dtTemp = oDB.DB_GetRecordsBacktesting(objRecord.strTemplateName, objRecord.strShareName, objRecord.strDate);
                return dtTemp.ToList<RecordsBackTesting>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Only three fields of objFreeHandCurve reach the provider: the scenario count, the strike
        /// array and the id, in that order.
        /// </summary>
        public bool  InsertFreehandCurve_Scenario(ipFreeHandCurve objFreeHandCurve)
        {
            try
            {
                return oDB.DB_InsertFreehandCurve_Scenario(objFreeHandCurve.strScenarioCount, objFreeHandCurve.arrStrike, objFreeHandCurve.strId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        
        /// <summary>
        /// Returns the scenario data as one string, exactly as the provider builds it.
        /// </summary>
        public string GetScenarion_Data(string strNoteMasterId, string sScenarioNo, string userID)
        {
            try
            {
                return oDB.DB_GetScenarion_Data(strNoteMasterId, sScenarioNo, userID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// The scenario number, note id and user are passed in that order, and the bool result
        /// comes from the provider.
        /// </summary>
        public bool DeleteScenarion(string strNo, string strNoteMasterId, string userID)
        {
            try
            {
                return oDB.DB_DeleteScenarion(strNo, strNoteMasterId,userID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
           
        }

        /// <summary>
        /// Returns the provider's string for the note unchanged.
        /// </summary>
        public string UsedForDocgen(string strNoteMasterId)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                return oDB.DB_UsedForDocgen(strNoteMasterId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// bFlag is forwarded as is, along with the scenario and note ids.
        /// </summary>
        public bool InsertForDocgen(string strScenarionNo, string strNoteMasterID, bool bFlag)
        {
            try
            {
                return oDB.DB_InsertForDocgen(strScenarionNo, strNoteMasterID,bFlag);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// The highest scenario number comes back as a string, not a number.
        /// </summary>
        public string GetMaxScenarioNo(string strNoteMasterId)
        {
            try
            {
                return oDB.Db_GetMaxScenarioNo(strNoteMasterId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Back-test counterpart of GetMaxScenarioNo; only the provider query differs.
        /// </summary>
        public string GetMaxScenarioNoBackTest(string strNoteMasterId)
        {
            try
            {
                return oDB.Db_GetMaxScenarioNoBackTest(strNoteMasterId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
       
        /// <summary>
        /// Returns the provider's share name list for the note as a single string.
        /// </summary>
        public string GetShareNameList(string strNoteMasterId)
        {
            try
            {
                return oDB.Db_GetShareNameList(strNoteMasterId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Unpacks the scenario number, note id, share list and flag from objShareName, in that
        /// order.
        /// </summary>
        public string GetShareNameListBackTest(ipShareName objShareName)
        {
            try
            {
                return oDB.Db_GetShareNameListBackTest(objShareName.strScenarionNo, objShareName.strNoteMasterID, objShareName.strShareList, objShareName.blflag);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        		/// <summary>
        		/// Tenor rows for the note are converted the same way as the other table results.
        		/// </summary>
        		public Tenor[] GetTenor(string strNoteMasterId)
		{
			try
			{
				DataTable dtTemp = new DataTable();
				dtTemp = oDB.DB_GetTenor(strNoteMasterId);
				return dtTemp.ToList<Tenor>().ToArray();
			}
			catch (Exception ex)
			{
				throw new PelroRioServiceException(ex);
			}

		}

        /// <summary>
        /// AbsoluteSpot is forwarded as is along with the note id, and the string result is
        /// returned unchanged.
        /// </summary>
        public string GetKIKOValues(string strNoteMasterId, bool AbsoluteSpot)
        {
            try
            {
                return oDB.DB_GetKIKOValues(strNoteMasterId, AbsoluteSpot);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        public string GetWhatIfCSV (string sTemplateID)
        {
            try
            {
                return oDB.DB_GetWhatIfCSV(sTemplateID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// Both template codes are sent together, and the rows come back as
        /// WhatIfCSVFromTemplateCode entries.
        /// </summary>
        public WhatIfCSVFromTemplateCode[] GetWhatIfCSVFromTemplateCode(string sTemplateCodeSingle, string sTemplateCodeBasket)
        {
            try
            {
                return oDB.DB_GetWhatIfCSVFromTemplateCode(sTemplateCodeSingle,sTemplateCodeBasket).ToList<WhatIfCSVFromTemplateCode>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        public string GetTemplateCode(string strTemplateID)
        {
            try
            {
                return oDB.DB_GetTemplateCode(strTemplateID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        public string GetWhatIfCurrency(string sNoteMasterID)
        {
            try
            {
                return oDB.DB_GetWhatIfCurrency(sNoteMasterID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }

        /// <summary>
        /// Only these six fields of ScenarioParameters are read and sent: code, name, description,
        /// curve name, vol and target.
        /// </summary>
        public bool InsertScenarioParameters(ScenarioParameters oScenarioParameters)
        {
            try
            {
                return oDB.DB_InsertScenarioParameters(oScenarioParameters.SM_ScenarioCode, oScenarioParameters.SM_ScenarioName, oScenarioParameters.SM_ScenarioDescription, oScenarioParameters.SM_Curvename, oScenarioParameters.SM_Vol, oScenarioParameters.SM_Target);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        
        /// <summary>
        /// Unlike most methods here, the scenario number and note id are ints rather than strings.
        /// </summary>
        public bool InsertNewScenarioCurveName(string scenarioCurveName, int scenarioNo, int noteMasterID, string userID)
        {
            try
            {
                return oDB.DB_InsertNewScenarioCurveName(scenarioCurveName, scenarioNo, noteMasterID, userID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        
        /// <summary>
        /// The search term goes to the provider unchanged, and matching rows come back as
        /// ScenarioParameters, the same type InsertScenarioParameters takes.
        /// </summary>
        public ScenarioParameters[] GetScenariosFromSM(string term)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                dtTemp = oDB.DB_GetScenariosFromSM(term);
                return dtTemp.ToList<ScenarioParameters>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            


        }

        /// <summary>
        /// Returns the provider's string for the note unchanged.
        /// </summary>
        public string GetAbsKO(string strNoteMasterId)
        {
            try
            {
                return oDB.DB_GetAbsKO(strNoteMasterId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Returns the template id for a note as the provider's string.
        /// </summary>
        public string GetTemplateIDFromNMID(string strNoteMasterId)
        {
            try
            {
                return oDB.DB_GetTemplateIDFromNMID(strNoteMasterId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


    }
}
