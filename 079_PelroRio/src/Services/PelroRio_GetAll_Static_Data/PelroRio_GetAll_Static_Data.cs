/*
 * Exposes lookup operations for entities, books, dealers, customers, tax, settlement instructions
 * and personal settings as a service implementing IPelroRio_GetAll_Static_Data, and each call is
 * passed straight to the single data-provider object held in ODB. Results that need conversion go
 * through the generic ToList<T> extension and then ToArray, which turns them into the typed arrays
 * the contract returns. Scalar results such as bool and string come back exactly as the provider
 * gives them. Most operations catch any exception and rethrow it as a FaultException that carries
 * only the innermost exception's message. Get_OptionCut and Get_PCI_Customer_Omni_Bus_Acc instead
 * wrap the full exception in PelroRioServiceException, and isFirstDeal_ForCustomer has no handler.
 * No operation depends on another having run first, and the provider created in the constructor is
 * the only shared state.
 */
using System;
using PelroRio.DataContracts.PelroRio_GetAll_Static_Data;
using System.ServiceModel;
using IPelroRio_GetAll_Static_Data = PelroRio.Services.PelroRio_GetAll_Static_Data.IPelroRio_GetAll_Static_Data;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.PelroRio_GetAll_Static_Data
{
    public class PelroRio_GetAll_Static_Data : IPelroRio_GetAll_Static_Data
    {
        /// <summary>
        /// Holds one data-provider instance for each service object, and every operation uses it.
        /// Nothing in this class replaces or disposes it, so it lives as long as this service
        /// instance.
        /// </summary>
        private Services.PelroRio_GetAll_Static_Data.DB_Provider.PelroRio_DB_DCI_Static_Data ODB;

        /// <summary>
        /// Creates the provider eagerly. A failure while constructing it therefore happens when the
        /// service object is built, outside every operation's try/catch, and is not turned into a
        /// FaultException.
        /// </summary>
        public PelroRio_GetAll_Static_Data() : base()
        {
            ODB = new Services.PelroRio_GetAll_Static_Data.DB_Provider.PelroRio_DB_DCI_Static_Data();
        }

        #region "Entity Data"

        /// <summary>
        /// Fetches the entity rows for the login and maps each row into DCI_GetAll_Entity_Data.
        /// ToList&lt;T&gt; produces a typed list and ToArray gives the array shape the contract
        /// declares. A failure in either the query or the mapping reaches the catch below.
        /// </summary>
        public DCI_GetAll_Entity_Data[] GetEntityDetails(string LoginID)
        {
            try
            {
                return ODB.GetEntityDetails(LoginID).ToList<DCI_GetAll_Entity_Data>().ToArray();
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception. If the
                // provider throws a wrapper around a lower-level error, the client sees only that
                // inner error's message, and the outer messages, exception type and stack trace
                // are dropped.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Follows the same pattern as GetEntityDetails but calls the provider's list variant. Both
        /// map into DCI_GetAll_Entity_Data, so changing that contract's members affects the mapping
        /// of both.
        /// </summary>
        public DCI_GetAll_Entity_Data[] GetAllEntityDetailsList(string LoginID)
        {
            try
            {
                return ODB.GetAllEntityDetailsList(LoginID).ToList<DCI_GetAll_Entity_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Is keyed by the numeric entity id instead of a login. Its rows come back typed as
        /// DCI_GetAll_Entity_Data, the same contract as the entity lookups above.
        /// </summary>
        public DCI_GetAll_Entity_Data[] GetRateSetName_FromEntity(long EntityID)
        {
            try
            {
                return ODB.GetRateSetName_FromEntity(EntityID).ToList<DCI_GetAll_Entity_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion "Entity Data"

        #region "Dealer Data"

        /// <summary>
        /// Returns books for an entity as DCI_GetAll_Dealer_Data. That mapping target is shared
        /// with GetDealers, GetBookForRelationshipManager, Get_SCSCode_For_RM and getRMfromLogin,
        /// so a change to the contract touches all of them.
        /// </summary>
        public DCI_GetAll_Dealer_Data[] GetBooks(long EntityID)
        {
            try
            {
                return ODB.GetBooks(EntityID).ToList<DCI_GetAll_Dealer_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion "Dealer Data"

        #region "Customer Data"

        /// <summary>
        /// Passes the entity id and I_strRM to the provider unchanged. No validation happens here,
        /// so an empty or null string reaches the query as given.
        /// </summary>
        public DCI_GetAll_Customer_Data[] GetCustomers(long I_EntityID, string I_strRM)
        {
            try
            {
                return ODB.GetCustomers(I_EntityID, I_strRM).ToList<DCI_GetAll_Customer_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Forwards I_strMode as it is. Any effect a particular mode value has on the returned rows
        /// is decided by the provider, not by this method.
        /// </summary>
        public DCI_GetAll_Dealer_Data[] GetDealers(string I_LoginID, long EntityID, string I_strMode)
        {
            try
            {
                return ODB.GetDealers(I_LoginID, EntityID, I_strMode).ToList<DCI_GetAll_Dealer_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Maps the rows into DCI_GetAll_Book_Counterparty_Data. The same contract is used by
        /// Get_BookbasedOptionCut, GetBookCounterparty, DB_GetOptionCutMappedToBook and
        /// DB_GetCounterparties.
        /// </summary>
        public DCI_GetAll_Book_Counterparty_Data[] Get_AdvanceOptionCut(long I_EntityID, string Map_Value)
        {
            try
            {
                return ODB.Get_AdvanceOptionCut(I_EntityID, Map_Value).ToList<DCI_GetAll_Book_Counterparty_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes the customer id first and the entity id second, which is the reverse of
        /// GetCustomers. Both are long, so swapping them still compiles but sends the wrong keys to
        /// the provider.
        /// </summary>
        public DCI_GetAll_Customer_Data[] GetCustomer_Info(long CustomerID, long I_EntityID)
        {
            try
            {
                return ODB.GetCustomer_Info(CustomerID, I_EntityID).ToList<DCI_GetAll_Customer_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DCI_GetAll_Book_Counterparty_Data[] Get_BookbasedOptionCut(long I_RM_ID)
        {
            try
            {
                return ODB.Get_BookbasedOptionCut(I_RM_ID).ToList<DCI_GetAll_Book_Counterparty_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DCI_GetAll_Dealer_Data[] GetBookForRelationshipManager(long I_RM_ID)
        {
            try
            {
                return ODB.GetBookForRelationshipManager(I_RM_ID).ToList<DCI_GetAll_Dealer_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the provider's bool directly with no conversion. Only exceptions are translated
        /// here.
        /// </summary>
        public bool Is_PAN_Individual(long I_PAN)
        {
            try
            {
                return ODB.Is_PAN_Individual(I_PAN);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the provider's string unchanged. Nothing here parses it into a bool or any other
        /// type, so callers must read the text themselves.
        /// </summary>
        public string Is_This_Shared_Customer(long I_EntityID, long I_CustomerID)
        {
            try
            {
                return ODB.Is_This_Shared_Customer(I_EntityID, I_CustomerID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DCI_GetAll_Book_Counterparty_Data[] GetBookCounterparty(long I_BookID)
        {
            try
            {
                return ODB.GetBookCounterparty(I_BookID).ToList<DCI_GetAll_Book_Counterparty_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Forwards all three arguments untouched and returns the provider's string as it is.
        /// </summary>
        public string Get_BookGroupName(string I_udeFindBookGroupFrom, long I_EntityID, long I_SearchKey)
        {
            try
            {
                return ODB.Get_BookGroupName(I_udeFindBookGroupFrom, I_EntityID, I_SearchKey);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public string GetBookType(long I_BookID)
        {
            try
            {
                return ODB.GetBookType(I_BookID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes I_blnLoadAllMappedRMCustomer to the provider together with the RM id, entity id
        /// and user id. The resulting rows map into DCI_GetAll_Customer_Data, like GetCustomers and
        /// GetCustomer_Info.
        /// </summary>
        public DCI_GetAll_Customer_Data[] FillCustomerControlMapRM(long I_RMID, long I_EntityID, bool I_blnLoadAllMappedRMCustomer, string I_UserID)
        {
            try
            {
                return ODB.FillCustomerControlMapRM(I_RMID, I_EntityID, I_blnLoadAllMappedRMCustomer, I_UserID).ToList<DCI_GetAll_Customer_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Receives the entity id as a string, unlike the long entity ids in the customer and
        /// dealer lookups, and forwards it without conversion.
        /// </summary>
        public string GetPersonalSettings(string ObjectName, string LoginName, string FieldCodeNo, string I_EntityID)
        {
            try
            {
                return ODB.GetPersonalSettings(ObjectName, LoginName, FieldCodeNo, I_EntityID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Forwards ID_Name_Flag together with both the RM id and the RM name. This method does not
        /// choose between them; the provider receives all four values.
        /// </summary>
        public DCI_GetAll_Dealer_Data[] Get_SCSCode_For_RM(string ID_Name_Flag, long I_RM_ID, string I_RM_Name, long I_Entity_ID)
        {
            try
            {
                return ODB.Get_SCSCode_For_RM(ID_Name_Flag, I_RM_ID, I_RM_Name, I_Entity_ID).ToList<DCI_GetAll_Dealer_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion "Customer Data"

        /// <summary>
        /// Although the parameter name includes "str", its type is long, and it is passed straight
        /// to the provider as a book id.
        /// </summary>
        public DCI_GetAll_Entity_Data[] DB_GetEntityName_FromBookName(long I_strBookID)
        {
            try
            {
                return ODB.DB_GetEntityName_FromBookName(I_strBookID).ToList<DCI_GetAll_Entity_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes no arguments, so every call runs the same provider query. The rows map into
        /// KYC_Alert_Details.
        /// </summary>
        public KYC_Alert_Details[] DB_Read_PelroRio_Alert_Messages()
        {
            try
            {
                return ODB.DB_Read_PelroRio_Alert_Messages().ToList<KYC_Alert_Details>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes both the setting name and the entity id as strings. The returned rows reuse the
        /// DCI_GetAll_Entity_Data contract.
        /// </summary>
        public DCI_GetAll_Entity_Data[] Get_Config_Setting_By_Entity(string I_SettingName, string I_EntityID)
        {
            try
            {
                return ODB.Get_Config_Setting_By_Entity(I_SettingName, I_EntityID).ToList<DCI_GetAll_Entity_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DCI_GetAll_Entity_Data[] DB_GetRateSetName_FromBook(long I_strBookID)
        {
            try
            {
                return ODB.DB_GetRateSetName_FromBook(I_strBookID).ToList<DCI_GetAll_Entity_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DCI_GetAll_Book_Counterparty_Data[] DB_GetOptionCutMappedToBook(long I_BookID)
        {
            try
            {
                return ODB.DB_GetOptionCutMappedToBook(I_BookID).ToList<DCI_GetAll_Book_Counterparty_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool DB_IsPersonalSettingsDefined(string I_ObjectName, string I_LoginName)
        {
            try
            {
                return ODB.DB_IsPersonalSettingsDefined(I_ObjectName, I_LoginName);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The optional I_blnIsPorxy_Dealing defaults to false for in-process callers that omit it.
        /// All five values are forwarded to the provider in the same order.
        /// </summary>
        public DCI_GetAll_Dealer_Data[] getRMfromLogin(long I_EntityID, long I_HomeEntityID, string I_LoginID, string I_Mode, bool I_blnIsPorxy_Dealing = false)
        {
            try
            {
                return ODB.getRMfromLogin(I_EntityID, I_HomeEntityID, I_LoginID, I_Mode, I_blnIsPorxy_Dealing).ToList<DCI_GetAll_Dealer_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public DCI_GetAll_Book_Counterparty_Data[] DB_GetCounterparties()
        {
            try
            {
                return ODB.DB_GetCounterparties().ToList<DCI_GetAll_Book_Counterparty_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The optional product code and mode default to empty strings. A caller that omits them
        /// therefore sends "" to the provider rather than null.
        /// </summary>
        public string IS_DCDMasterAgreementTobeSignedWithIssuer(long I_CustomerID, long I_EntityID, string I_ProductCode = "", string I_Mode = "")
        {
            try
            {
                return ODB.IS_DCDMasterAgreementTobeSignedWithIssuer(I_CustomerID, I_EntityID, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Uses the same empty-string defaults as the method above. The bool result comes straight
        /// from the provider.
        /// </summary>
        public bool ValidateAccreditedInvestorStatusDuringDealBooking(long I_CustomerID, string I_ProductCode = "", string I_Mode = "")
        {
            try
            {
                return ODB.ValidateAccreditedInvestorStatusDuringDealBooking(I_CustomerID, I_ProductCode, I_Mode);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public string DB_Get_CustomerType(string I_CustomerName)
        {
            try
            {
                return ODB.DB_Get_CustomerType(I_CustomerName);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public string DB_Get_CustomerGroup(string I_CustomerCode)
        {
            try
            {
                return ODB.DB_Get_CustomerGroup(I_CustomerCode);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public string DB_Get_DealerGroup(string I_DealerName, long I_EntityID)
        {
            try
            {
                return ODB.DB_Get_DealerGroup(I_DealerName, I_EntityID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public string DB_Get_Dealer_BookName(string I_DealerName, string EntityId)
        {
            try
            {
                return ODB.DB_Get_Dealer_BookName(I_DealerName, EntityId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public string DB_Get_BookId(string I_BookName, string EntityId)
        {
            try
            {
                return ODB.DB_Get_BookId(I_BookName, EntityId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public string DB_Get_DealerId(string I_DealerName, string EntityId)
        {
            try
            {
                return ODB.DB_Get_DealerId(I_DealerName, EntityId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes the customer id as a string here, while GetCustomer_Info takes a long. The rows
        /// map into CustomerStatus.
        /// </summary>
        public CustomerStatus[] DB_ValidateCustomerStatus(string CustomerId)
        {
            try
            {
                return ODB.DB_ValidateCustomerStatus(CustomerId).ToList<CustomerStatus>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public string DB_Get_CustomerTaxStatus(string I_CustomerId)
        {
            try
            {
                return ODB.DB_Get_CustomerTaxStatus(I_CustomerId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public PersonalSettings[] DB_Get_DefaultPersonalSettingsInfo(string sObjectName, string I_UserID, string I_EntityID)
        {
            try
            {
                return ODB.DB_Get_DefaultPersonalSettingsInfo(sObjectName, I_UserID, I_EntityID).ToList<PersonalSettings>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes sMaturityDate as a string without parsing or checking it, so its format must
        /// match what the provider's query expects.
        /// </summary>
        public CustomerTaxRates[] DB_Get_CustomerTaxRates(string CustomerId, string sMaturityDate, string I_EntityID)
        {
            try
            {
                return ODB.DB_Get_CustomerTaxRates(CustomerId, sMaturityDate, I_EntityID).ToList<CustomerTaxRates>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public string DB_Get_Multileg_Total_Tax_Rate(string TaxType, string sMaturityDate, string I_EntityID)
        {
            try
            {
                return ODB.DB_Get_Multileg_Total_Tax_Rate(TaxType, sMaturityDate, I_EntityID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public string DB_Get_CustomerResidentStatus(string I_CustomerId)
        {
            try
            {
                return ODB.DB_Get_CustomerResidentStatus(I_CustomerId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public string DB_Get_RateSetName(string EntityId)
        {
            try
            {
                return ODB.DB_Get_RateSetName(EntityId);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Forwards the login, customer id, customer name and entity id, all as strings. The rows
        /// map into MainRMFromCustomer.
        /// </summary>
        public MainRMFromCustomer[] DB_Get_CustomerMainRM(string LoginId, string CustomerId, string CustomerName, string I_EntityID)
        {
            try
            {
                return ODB.DB_Get_CustomerMainRM(LoginId, CustomerId, CustomerName, I_EntityID).ToList<MainRMFromCustomer>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public LanguageDetails[] DB_Get_Language()
        {
            try
            {
                // Unlike the other operations, this one keeps the provider's raw DataTable so it
                // can rename columns before mapping. Columns[name] returns null for a column that
                // does not exist, so if the query stops returning either column, the rename throws
                // NullReferenceException and the catch turns it into a fault.
                System.Data.DataTable dt = ODB.DB_Get_Language();
                dt.Columns["Language_Name"].ColumnName = "LanguageName"; // the query names the columns so, the contract LanguageName and LanguageId
                dt.Columns["Language_Id"].ColumnName = "LanguageId";
                // The renames must happen before this call, because ToList<LanguageDetails> reads
                // the renamed columns.
                return dt.ToList<LanguageDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Hands the whole SSI_Request object to the provider, so which of its members filter the
        /// result is decided there. The rows map into SSIDetails.
        /// </summary>
        public SSIDetails[] DB_Get_SettlementInstructions(SSI_Request oReq)
        {
            try
            {
                return ODB.DB_Get_SettlementInstructions(oReq).ToList<SSIDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public bool Is_Active_Customer(string CustomerID)
        {
            try
            {
                return ODB.Is_Active_Customer(CustomerID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The public name IS_Dealer_Active differs from the provider method it calls,
        /// DB_IS_Dealer_Active. Only the dealer name is passed.
        /// </summary>
        public bool IS_Dealer_Active(string I_DealerName)
        {
            try
            {
                return ODB.DB_IS_Dealer_Active(I_DealerName);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Wraps the provider's CIF string in a response object. A non-empty string sets
        /// CustomerCIFNo to that value and ResponseStatus to true. For example, if the provider
        /// returns "", the response is CustomerCIFNo "" with ResponseStatus false.
        /// </summary>
        public CustomerCIFNo_Response GetCustomerCIFnoByCustID(CustomerCIFNo_Request Req)
        {
            try
            {
                string sCif = "";
                CustomerCIFNo_Response oResp = new CustomerCIFNo_Response();
                oResp.ResponseStatus = false;
                // Reads Req.CustomerID before any check is made. A null Req therefore throws
                // NullReferenceException, which the catch returns as a fault.
                sCif = ODB.GetCustomerCIFbyCustID(Req.CustomerID);
                if (sCif != "")
                {
                    oResp.CustomerCIFNo = sCif;
                    oResp.ResponseStatus = true;
                }
                else
                {
                    oResp.CustomerCIFNo = "";
                    oResp.ResponseStatus = false;
                }

                return oResp;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Option cuts for the request. Any failure surfaces as PelroRioServiceException.
        /// </summary>
        public DC_OptionCut_Response[] Get_OptionCut(DC_OptionCut_Request oReq)
        {
            try
            {
                // Passes the whole DC_OptionCut_Request to the provider and maps the rows into
                // DC_OptionCut_Response.
                return ODB.DB_Get_OptionCut(oReq).ToList<DC_OptionCut_Response>().ToArray();
            }
            catch (Exception ex)
            {
                // Unlike most operations here, this one wraps the whole exception in
                // PelroRioServiceException rather than a FaultException carrying only the base
                // message.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        public PCI_Customer_Omni_Bus_Acc_Response Get_PCI_Customer_Omni_Bus_Acc(PCI_Customer_Omni_Bus_Acc_Request oReq)
        {
            try
            {
                // Returns the provider's response object directly, with no list or array
                // conversion, because this contract is a single response and not an array.
                return ODB.DB_Get_PCI_Customer_Omni_Bus_Acc(oReq);
            }
            catch (Exception ex)
            {
                // The whole exception goes to PelroRioServiceException, the same as in
                // Get_OptionCut.
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        public bool Check_RelManager_Mapped_To_Login(string I_UserID, string RelManager)
        {
            try
            {
                // Returns the provider's bool unchanged, based on the login and
                // relationship-manager strings it receives.
                return ODB.DB_Check_RelManager_Mapped_To_Login(I_UserID, RelManager);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        public SegmentCodes_Response[] GetSegmentCodesList(SegmentCodes_Request Req)
        {
            try
            {
                // Passes the request object to the provider whole and maps the rows into
                // SegmentCodes_Response.
                return ODB.DB_GetSegmentCodesList(Req).ToList<SegmentCodes_Response>().ToArray();
                
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        
        public CIFForCustomer_Response[] GetCIFForCustomer(CIFForCustomer_Request oReq)
        {
            try
            {
                // Returns an array of CIF rows for the request. GetCustomerCIFnoByCustID, by
                // contrast, returns one CIF string inside a response wrapper.
                return ODB.DB_GetCIFForCustomer(oReq).ToList<CIFForCustomer_Response>().ToArray();

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        
        public GetDocumentTypes_Response[] GetDocumentTypes(GetDocumentTypes_Request oReq)
        {
            try
            {
                // Passes the request object to the provider whole and maps the rows into
                // GetDocumentTypes_Response.
                return ODB.DB_GetDocumentTypes(oReq).ToList<GetDocumentTypes_Response>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        
        public bool isFirstDeal_ForCustomer(string CustomerID)
        {
            // Has no try/catch, unlike every other operation here. Any provider exception
            // therefore propagates as thrown instead of being turned into a FaultException with
            // its base message.
            return ODB.DB_isFirstDeal_ForCustomer(CustomerID);
        }
    }
}
