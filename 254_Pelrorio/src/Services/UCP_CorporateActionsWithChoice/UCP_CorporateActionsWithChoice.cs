/*
 * Exposes corporate-action-with-choice lookups and updates by forwarding each call to one
 * DB_CorporateActionsWithChoice provider created in the constructor. Table results are turned into
 * data contract arrays with the ToList extension, while string and bool results are returned as
 * the provider gives them. Every method wraps any failure, including one raised during conversion,
 * in PelroRioServiceException. Several configuration reads, such as Get_CA_DefaultChoice, take no
 * arguments and return a single string.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.DataContracts.UCP_CorporateActionsWithChoice;
using PelroRio.DB_Provider.UCP_CorporateActionsWithChoice;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.UCP_CorporateActionsWithChoice
{
    /// <summary>
    /// Service facade over DB_CorporateActionsWithChoice; every method delegates to the provider
    /// and wraps failures in PelroRioServiceException.
    /// </summary>
    public class UCP_CorporateActionsWithChoice:IUCP_CorporateActionsWithChoice
    {
        /// <summary>
        /// Provider used by every method of this instance; it is assigned only in the constructor.
        /// </summary>
        DB_CorporateActionsWithChoice oDB;
        public UCP_CorporateActionsWithChoice()
        {
            oDB = new DB_CorporateActionsWithChoice();
        }

        /// <summary>
        /// All four filters are forwarded unchanged, unlike the single-argument GetUDF_Values in
        /// the other corporate actions service, which sends empty strings for the last three.
        /// </summary>
        public DC_UDFValues[] GetUDF_Values(string I_strType, string I_strSubType, string strEntityId, string strNOtemasterId)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_GetUDF_Values(I_strType, I_strSubType, strEntityId, strNOtemasterId);
                return objdt.ToList<DC_UDFValues>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public DC_ShareDetails[] Get_Share_Details_CorpAct(string DealId, string iNoteMasterId)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_Get_Share_Details_CorpAct(DealId, iNoteMasterId);
                return objdt.ToList<DC_ShareDetails>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Returns the quantity as the provider's string, not a number.
        /// </summary>
        public string Get_Share_Quantity(string strShare)
        {
            try
            {
                return (oDB.DB_Get_Share_Quantity(strShare));
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// The entity ID is a long here, while the other IDs are strings. The ratio comes back as
        /// the provider's string, unparsed.
        /// </summary>
        public string Get_RatioPerShare(string iNoteMasterId, string templateCode, long sEntityID)
        {
            try
            {
                return (oDB.DB_Get_RatioPerShare(iNoteMasterId, templateCode, sEntityID));
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Calls DB_Get_Cash_Share_CorpWidChoice; the service and provider method names differ.
        /// Each returned row becomes a DC_CashShare entry.
        /// </summary>
        public DC_CashShare[] GetCashShareCorpWidChoice(string strCustId)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_Get_Cash_Share_CorpWidChoice(strCustId);
                return objdt.ToList<DC_CashShare>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// The last three parameters are optional and default to empty strings, which are passed on
        /// as such. All eight arguments, including the recompute flag, reach the provider in the
        /// order received.
        /// </summary>
        public DC_CorpActionsWithChoiceData[] Get_CorpActionWithChoiceDetails(string strNoteMasterId, string strCode, bool blnRecompute, string templateCode, string strQueueName, string StrCustomerID = "", string StrLoginID = "", string StrMode="")
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_Get_CorpActionWithChoice_Details(strNoteMasterId, strCode, blnRecompute, templateCode, strQueueName, StrCustomerID,StrLoginID,StrMode);
                return objdt.ToList<DC_CorpActionsWithChoiceData>().ToArray(); 
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Returns the status as an array of DC_OnlineStatus rows rather than the single bool that
        /// the method of the same name returns in the other corporate actions service.
        /// </summary>
        public DC_OnlineStatus[] Check_System_OnlineStatus(string entityID)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_Check_System_OnlineStatus(entityID);
                return objdt.ToList<DC_OnlineStatus>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// The whole update contract is passed to the provider in one call, and the provider's bool
        /// is the result.
        /// </summary>
        public bool Update_Cash_Share_Price(DC_UpdateContract UpdateContract)
        {
            try
            {
                return (oDB.DB_Update_Cash_Share_Price(UpdateContract));
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public string GetQueueName(string strQueueId)
        {
            try
            {
                string sReturn = oDB.DB_GetQueueName(strQueueId);
                return sReturn;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Calls DB_getDocHoldingQty, whose casing differs from this method's name, and returns the
        /// holding quantity as a string.
        /// </summary>
        public string GetDocHoldingQty(string iNoteMasterID, string CustomerID)
        {
            try
            {
                return (oDB.DB_getDocHoldingQty(iNoteMasterID, CustomerID));
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public string Get_Template_Code(string CustomerID)
        {
            try
            {
                return (oDB.DB_Get_Template_Code(CustomerID));
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Takes no arguments; the default choice is whatever single string the provider returns.
        /// </summary>
        public string Get_CA_DefaultChoice()
        {
            try
            {
                return (oDB.DB_Get_CA_DefaultChoice());
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// The name differs from the provider method it calls, DB_Get_CA_Template, and the result
        /// is returned unchanged.
        /// </summary>
        public string Get_CA_TemplateCashdiv()
        {
            try
            {
                return (oDB.DB_Get_CA_Template());
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Metadata rows for the given template become DC_CAWithChoice_Metadata entries.
        /// </summary>
        public DC_CAWithChoice_Metadata[] Get_CAWithChoice_MetadataC(string template)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_CAWithChoice_metadata(template);
                return objdt.ToList<DC_CAWithChoice_Metadata>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public string Get_CA_AllowMultipleResponse()
        {
            try
            {
                return (oDB.DB_Get_CA_AllowMultipleResponse());
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// This method and GetPaymentTp_CA below both map their rows to the same clientResChoice
        /// contract, though they call different provider methods.
        /// </summary>
        public clientResChoice[] GetClientResYN(string template)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_GetClientResYN(template);
                return objdt.ToList<clientResChoice>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Unlike GetClientResYN, this also forwards the note master ID along with the template.
        /// </summary>
        public clientResChoice[] GetPaymentTp_CA(string template, string notemaster_ID)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_GetPaymentTp_CA(template, notemaster_ID);
                return objdt.ToList<clientResChoice>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        public DC_SecurityMethod[] GetSecurityMethod_CA(string template)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_GetSecurityMethod_CA(template);
                return objdt.ToList<DC_SecurityMethod>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Forwards the login and entity ID, and maps the returned rows to DC_LoginRMMap entries.
        /// </summary>
        public DC_LoginRMMap[] GetLoginRMMappedCustomer(string Login, string entityID)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DB_GetloginRMCustomers(Login, entityID);
                return objdt.ToList<DC_LoginRMMap>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Sends the whole array of responses and the mode string in one provider call and returns
        /// its bool; the result does not depend on the DataTable created above.
        /// </summary>
        public bool SavedefaultRespones(DC_UpdateContract[] updateresponse, string mode)
        {
            DataTable objdt = new DataTable();

            try
            {
                return oDB.DB_SavedefaultRespones(updateresponse, mode);
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Calls DBGetAllHoldingdetails, whose name has no underscore after the DB prefix; rows for
        /// the note master and stock code become DC_HoldingqtyDetails entries.
        /// </summary>
        public DC_HoldingqtyDetails[] GetAllHoldingdetails(string NotemasterID, string stockcode)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DBGetAllHoldingdetails(NotemasterID, stockcode);
                return objdt.ToList<DC_HoldingqtyDetails>().ToArray();
                
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }

        /// <summary>
        /// Calls DBGetROHCount with the note master ID and maps its rows to DC_ROHCount entries.
        /// </summary>
        public DC_ROHCount[] GetROHCount(string NotemasterID)
        {
            DataTable objdt = new DataTable();
            try
            {
                objdt = oDB.DBGetROHCount(NotemasterID);
                return objdt.ToList<DC_ROHCount>().ToArray();
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
    }
}
