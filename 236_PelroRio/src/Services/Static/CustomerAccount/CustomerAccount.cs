/*
 * Serves customer, account, tax, instruction and lookup operations to service clients by handing
 * each call to a data provider object. Each method creates a new CustomerEligibility,
 * CustomerManager, AttachAccount, TaxRateToCustomer or Instructions object and passes its
 * arguments on unchanged. Read methods turn the returned DataTable into a typed array with the
 * ToList extension. Most of them return null both when no table comes back and when the table has
 * no rows, but a few test only for null and can return an empty array. Any exception thrown inside
 * a try block is thrown again as a FaultException that carries only the innermost exception's
 * message. The class has no fields, so calls share no state and can come in any order.
 */
using System;
using System.Data;
using System.ServiceModel;
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.Static.CustomerAccount.DB_Provider;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.Static.CustomerAccount
{
    /// <summary>
    /// No state survives between calls on an instance, because each operation builds its own
    /// provider inside the method. Members written as ICustomerAccount.Name are explicit interface
    /// implementations and can be reached only through an ICustomerAccount reference. The public
    /// members can also be called on the class directly.
    /// </summary>
    public class CustomerAccount : ICustomerAccount  
    {
        /// <summary>
        /// Does nothing, because providers are created inside each method rather than here.
        /// </summary>
        public CustomerAccount()
        {
        }

        #region "------------ CustomerEligibility -------"

        /// <summary>
        /// Passes the KYCLinkRuleInput object unchanged to CustomerEligibility.DB_Get_KYC_LinkRule
        /// and maps any rows it returns to KYCLinkRuleResponse. This layer does not read or check
        /// any field of the input.
        /// </summary>
        KYCLinkRuleResponse[] ICustomerAccount.Get_KYC_LinkRule(KYCLinkRuleInput KYCInput)
        {
            DataTable objDataTable = null;
            // Built before the try block. An exception thrown by this constructor therefore
            // reaches the caller unchanged, not as a FaultException; only the provider call and
            // the mapping are wrapped.
            CustomerEligibility objCustomerEligibility = new CustomerEligibility();
            try
            {
                objDataTable = objCustomerEligibility.DB_Get_KYC_LinkRule(KYCInput);
                // Two separate paths end in null: a null table and a table with zero rows. A
                // caller never gets an empty array from this method and must test for null before
                // reading the result.
                if (!(objDataTable == null))
                {
                    if ((objDataTable.Rows.Count > 0))
                    {
                        // ToList comes from the NDLib ExtendedMethods import and turns the table
                        // into KYCLinkRuleResponse items. ToArray then produces the array type
                        // that the interface method declares.
                        return objDataTable.ToList<KYCLinkRuleResponse>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // GetBaseException follows the InnerException chain to its end. If the provider
                // throws a wrapper around a database exception, for example, the fault sent back
                // holds only the database exception's message. The original exception type, its
                // stack trace and the wrapper's text are all dropped.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes its three arguments unchanged and in the same order to
        /// CustomerManager.DB_Read_Customer_Types, then maps the rows to CustomerTypes. The
        /// interface member and the provider method share a name, which helps when tracing a call
        /// into the data layer.
        /// </summary>
        CustomerTypes[] ICustomerAccount.DB_Read_Customer_Types(string I_intEntityId, bool I_blnCloseConn, string i_strACType)
        {
            DataTable dtCusType = null;
            CustomerManager objCM = new CustomerManager();
            try
            {
                dtCusType = objCM.DB_Read_Customer_Types(I_intEntityId, I_blnCloseConn, i_strACType);
                if (!(dtCusType == null))
                {
                    if ((dtCusType.Rows.Count > 0))
                    {
                        return dtCusType.ToList<CustomerTypes>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // This is a fault with no detail type, so clients catch it as the base
                // FaultException and only see the message text. The provider's exception class
                // does not reach them.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Looks up book names for one entity id through CustomerManager.ReadBookName. The id is
        /// passed on as the raw string the caller sent and is not parsed here, so any format rules
        /// belong to the provider.
        /// </summary>
        ReadBookName[] ICustomerAccount.ReadBookName(string I_intEntityId)
        {
            DataTable dtReadBook = null;
            CustomerManager objCM = new CustomerManager();
            try
            {
                dtReadBook = objCM.ReadBookName(I_intEntityId);
                if (!(dtReadBook == null))
                {
                    if ((dtReadBook.Rows.Count > 0))
                    {
                        // Rows become ReadBookName items, the same element type that
                        // Read_RM_Mapped_BookName returns, so client code can handle both results
                        // the same way.
                        return dtReadBook.ToList<ReadBookName>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes DealerName first and EntityID second to CustomerManager.Read_RM_Mapped_BookName.
        /// The order matters: both are strings, so swapping them would still compile.
        /// </summary>
        ReadBookName[] ICustomerAccount.Read_RM_Mapped_BookName(string DealerName, string EntityID)
        {
            DataTable dtBook = null;
            CustomerManager objCM = new CustomerManager();
            try
            {
                dtBook = objCM.Read_RM_Mapped_BookName(DealerName, EntityID);
                if (!(dtBook == null))
                {
                    if ((dtBook.Rows.Count > 0))
                    {
                        return dtBook.ToList<ReadBookName>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes no arguments. Returns the table from CustomerEligibility.DB_Get_ProductCode mapped
        /// to ProductClassDetails, or null when no table or no rows come back.
        /// </summary>
        ProductClassDetails[] ICustomerAccount.Get_ProductCode()
        {
            DataTable objDataTable = null;
            CustomerEligibility objCustomerEligibility = new CustomerEligibility();
            try
            {
                objDataTable = objCustomerEligibility.DB_Get_ProductCode();
                if (!(objDataTable == null))
                {
                    if ((objDataTable.Rows.Count > 0))
                    {
                        return objDataTable.ToList<ProductClassDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The interface name is Get_SchemeCode_Mapped, but the provider method is
        /// CustomerEligibility.DB_Fill_SchemeCode_Mapped; search for that name when following this
        /// call into the provider.
        /// </summary>
        SchemeCodesDetails[] ICustomerAccount.Get_SchemeCode_Mapped(string CustomerId)
        {
            DataTable objDataTable = null;
            CustomerEligibility objCustomerEligibility = new CustomerEligibility();
            try
            {
                objDataTable = objCustomerEligibility.DB_Fill_SchemeCode_Mapped(CustomerId);
                if (!(objDataTable == null))
                {
                    if ((objDataTable.Rows.Count > 0))
                    {
                        return objDataTable.ToList<SchemeCodesDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion

        #region "--------- Filling -------"

        /// <summary>
        /// Passes the VisibilityPattern string, EntityID as a long, RestrictionCode and the
        /// IsMultiEntityEnabled flag unchanged to AttachAccount.DB_Get_ACType_By_Visibility_Bitmap.
        /// This is the only operation in the class that uses AttachAccount.
        /// </summary>
        AttachAccountDetails[] ICustomerAccount.Get_ACType_By_Visibility_Bitmap(string VisibilityPattern, long EntityID, string RestrictionCode, bool IsMultiEntityEnabled)
        {
            DataTable objDataTable = null;
            AttachAccount objAttachAccount = new AttachAccount();
            try
            {
                objDataTable = objAttachAccount.DB_Get_ACType_By_Visibility_Bitmap(VisibilityPattern, EntityID, RestrictionCode, IsMultiEntityEnabled);
                if (!(objDataTable == null))
                {
                    if ((objDataTable.Rows.Count > 0))
                    {
                        // Rows map to AttachAccountDetails. A null table and a table without rows
                        // both give null.
                        return objDataTable.ToList<AttachAccountDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        //' Tax_Enhanc

        EntityTaxMasterDetails[] ICustomerAccount.Get_EntityTaxMapping_Data(string EntityID, string TaxType)
        {
            // Reads rows for an EntityID and TaxType through a TaxRateToCustomer object created
            // for this call only. Results use EntityTaxMasterDetails, the same element type that
            // Get_TaxTypeData returns.
            DataTable objDataTable = null;
            TaxRateToCustomer objTaxRateToCustomer = new TaxRateToCustomer();
            try
            {
                objDataTable = objTaxRateToCustomer.DB_Get_EntityTaxMapping_Data(EntityID, TaxType);
                if (!(objDataTable == null))
                {
                    if ((objDataTable.Rows.Count > 0))
                    {
                        return objDataTable.ToList<EntityTaxMasterDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes no arguments and reads through TaxRateToCustomer.DB_Get_Tax_Underlinded_Type_Data.
        /// The interface member and the provider method have the same name, so a search on that
        /// exact name finds both.
        /// </summary>
        TaxUnderlyingTypeDetails[] ICustomerAccount.Get_Tax_Underlinded_Type_Data()
        {
            DataTable objDataTable = null;
            TaxRateToCustomer objTaxRateToCustomer = new TaxRateToCustomer();
            try
            {
                objDataTable = objTaxRateToCustomer.DB_Get_Tax_Underlinded_Type_Data();
                if (!(objDataTable == null))
                {
                    if ((objDataTable.Rows.Count > 0))
                    {
                        return objDataTable.ToList<TaxUnderlyingTypeDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// All four arguments are strings, including CustomerCreationDate, and they are passed on
        /// without parsing. Any checks on the date format or on the other values belong to
        /// TaxRateToCustomer.DB_GetTaxTypeData.
        /// </summary>
        EntityTaxMasterDetails[] ICustomerAccount.Get_TaxTypeData(string EntityID, string CustomerCreationDate, string EnableMultiPeriodTaxSetupAtAccountLevel, string DCDMOD_EnableMultiPeriodTaxSetup)
        {
            DataTable objDataTable = null;
            TaxRateToCustomer objTaxRateToCustomer = new TaxRateToCustomer();
            try
            {
                objDataTable = objTaxRateToCustomer.DB_GetTaxTypeData(EntityID, CustomerCreationDate, EnableMultiPeriodTaxSetupAtAccountLevel, DCDMOD_EnableMultiPeriodTaxSetup);
                if (!(objDataTable == null))
                {
                    if ((objDataTable.Rows.Count > 0))
                    {
                        return objDataTable.ToList<EntityTaxMasterDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion

      

        #region "-------------- Instructions With Eligibility ---------"

        /// <summary>
        /// Reads rows for one CustomerID through Instructions.DB_Read_SI_Details_ELI and maps them
        /// to SSIDefinitionDetails. Read_SI_Details below returns the same element type from a
        /// different provider method.
        /// </summary>
        SSIDefinitionDetails[] ICustomerAccount.DB_Read_SI_Details_ELI(string CustomerID)
        {
            DataTable objDataTable = null;
            Instructions objInstructions = new Instructions();
            try
            {
                objDataTable = objInstructions.DB_Read_SI_Details_ELI(CustomerID);
                if (!(objDataTable == null))
                {
                    if ((objDataTable.Rows.Count > 0))
                    {
                        return objDataTable.ToList<SSIDefinitionDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes seven arguments straight to Instructions.DB_Read_SI_Details, including a whole
        /// CustomerDetails object and an int EntityID. The string filters are not trimmed or
        /// checked in this layer.
        /// </summary>
        SSIDefinitionDetails[] ICustomerAccount.Read_SI_Details(string CustomerID, string VerifiedYN, string Currency, string Product, string Direction, CustomerDetails CustomerDetails, int EntityID)
        {
            DataTable objDataTable = null;
            Instructions objInstructions = new Instructions();
            try
            {
                objDataTable = objInstructions.DB_Read_SI_Details(CustomerID, VerifiedYN, Currency, Product, Direction, CustomerDetails, EntityID);
                if (!(objDataTable == null))
                {
                    if ((objDataTable.Rows.Count > 0))
                    {
                        return objDataTable.ToList<SSIDefinitionDetails>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The interface member and its element type are both named Check_Customer_Activation. The
        /// data comes from Instructions.DB_Check_Customer_Activation, and null covers both the
        /// no-table and the no-rows case.
        /// </summary>
        Check_Customer_Activation[] ICustomerAccount.Check_Customer_Activation(string CustomerID)
        {
            DataTable objDataTable = null;
            Instructions objInstructions = new Instructions();
            try
            {
                objDataTable = objInstructions.DB_Check_Customer_Activation(CustomerID);
                if (!(objDataTable == null))
                {
                    if ((objDataTable.Rows.Count > 0))
                    {
                        return objDataTable.ToList<Check_Customer_Activation>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// A write: the provider's bool is returned unchanged, so
        /// Instructions.DB_Delete_CustomerSSI decides what false means. The SSI array and
        /// CustomerDetails are handed over with no null checks.
        /// </summary>
        bool ICustomerAccount.Delete_CustomerSSI(SSIDefinitionDetails[] SSIDefn, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails)
        {
            Instructions ObjInstructions = new Instructions();
            try
            {
                return ObjInstructions.DB_Delete_CustomerSSI(SSIDefn, UserID, GlobalServerDate, IPAddress, CustomerDetails);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Has the same parameter list as the public Insert_Update_CustomerSSI further down, but
        /// calls Instructions.DB_Insert_Update_CustomerSSI_ELI. Choosing the wrong one sends the
        /// write to a different provider method.
        /// </summary>
        bool ICustomerAccount.Insert_Update_CustomerSSI_ELI(InsertUpdateOptions IUOption, SSIDefinitionDetails[] SSIDefn, long ParentSSId, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails, int EntityID)
        {
            Instructions ObjInstructions = new Instructions();
            try
            {
                return ObjInstructions.DB_Insert_Update_CustomerSSI_ELI(IUOption, SSIDefn, ParentSSId, UserID, GlobalServerDate, IPAddress, CustomerDetails, EntityID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Passes the bool, the SSI array, UserID, GlobalServerDate, IPAddress and CustomerDetails
        /// to Instructions.DB_Activate_SSI and returns its bool. This layer writes nothing itself.
        /// </summary>
        bool ICustomerAccount.Activate_SSI(bool BlnActivate, SSIDefinitionDetails[] SSIIDefn, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails)
        {
            Instructions ObjInstructions = new Instructions();
            try
            {
                return ObjInstructions.DB_Activate_SSI(BlnActivate, SSIIDefn, UserID, GlobalServerDate, IPAddress, CustomerDetails);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #endregion

        /// <summary>
        /// Public, so it can also be called directly on the class. It calls
        /// Instructions.DB_Insert_Update_CustomerSSI, the counterpart without _ELI of the explicit
        /// member above, with the same eight arguments in the same order.
        /// </summary>
        public bool Insert_Update_CustomerSSI(InsertUpdateOptions IUOption, SSIDefinitionDetails[] SSIDefn, long ParentSSId, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails, int EntityID)
        {
            Instructions ObjInstructions = new Instructions();
            try
            {
                return ObjInstructions.DB_Insert_Update_CustomerSSI(IUOption, SSIDefn, ParentSSId, UserID, GlobalServerDate, IPAddress, CustomerDetails, EntityID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Has the same parameters as Activate_SSI, including a first bool named BlnActivate, but
        /// calls Instructions.DB_Verify_SSI. Because the signatures match, a mix-up between the two
        /// would not be caught when compiling.
        /// </summary>
        bool ICustomerAccount.Verify_SSI(bool BlnActivate, SSIDefinitionDetails[] SSIInput, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails)
        {
            Instructions ObjInstructions = new Instructions();
            try
            {
                return ObjInstructions.DB_Verify_SSI(BlnActivate, SSIInput, UserID, GlobalServerDate, IPAddress, CustomerDetails);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        //--------------------------Instructions Validation------------------
        FetchFacility[] ICustomerAccount.FetchFacility(string Cust_ID)
        {
            // Unlike most readers here, this one declares its table inside the try block, though
            // the Instructions object is still built outside it. Maps the rows found for Cust_ID
            // to FetchFacility items, or returns null.
            Instructions objInstructions = new Instructions();
            try
            {
                DataTable objDataTable = null;
                objDataTable = objInstructions.FetchFacility(Cust_ID);
                if (!(objDataTable == null))
                {
                    if ((objDataTable.Rows.Count > 0))
                    {
                        return objDataTable.ToList<FetchFacility>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Narrows the lookup with a second string, FacDesc, which goes unchanged to
        /// Instructions.FetchFacilityDetails. The result uses the same FetchFacility element type
        /// as the method above.
        /// </summary>
        FetchFacility[] ICustomerAccount.FetchFacilityDetails(string Cust_ID, string FacDesc)
        {
            Instructions objInstructions = new Instructions();
            try
            {
                DataTable objDataTable = null;
                objDataTable = objInstructions.FetchFacilityDetails(Cust_ID, FacDesc);
                if (!(objDataTable == null))
                {
                    if ((objDataTable.Rows.Count > 0))
                    {
                        return objDataTable.ToList<FetchFacility>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        #region "--------- Customer Manager -------"
        /// <summary>
        /// Saves a CustomerManagerData through CustomerManager.DB_updatecustinfo and returns its
        /// bool. The whole data object is passed across with no field checks here.
        /// </summary>
        bool ICustomerAccount.Update_CustomerInfo(CustomerManagerData custmanagerdata)
        {
            CustomerManager objMgr = new CustomerManager();

            try
            {
                return objMgr.DB_updatecustinfo(custmanagerdata);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The local variable named objDataTable is a CustomerManager, not a DataTable; the table
        /// itself is dt. Returns CustomerManagerData rows for the eliaccno value, or null when
        /// there are none.
        /// </summary>
        CustomerManagerData[] ICustomerAccount.fillelicustomeraccount(string eliaccno)
        {
            DataTable dt = null;
            CustomerManager objDataTable = new CustomerManager();

            try
            {
                dt = objDataTable.fillelicustomeraccount(eliaccno);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<CustomerManagerData>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// A public search that passes all seven arguments to CustomerManager.LoadCustomer, whose
        /// name differs from this method's. The long CustomePAN and the bool EditedCols go through
        /// unchanged, with no default applied here.
        /// </summary>
        public CustomerManagerData[] GetCustomer(string EntityID, string CustomerName, long CustomePAN, string NotesACNo, string AccountNo, bool EditedCols, string CustomerLRCCheck)
        {
            DataTable dt = null;
            CustomerManager objDataTable = new CustomerManager();

            try
            {
                dt = objDataTable.LoadCustomer(EntityID, CustomerName, CustomePAN, NotesACNo, AccountNo, EditedCols, CustomerLRCCheck);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<CustomerManagerData>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes WhereCondition and ConsolCondition as strings straight to
        /// CustomerManager.DB_Read_CustomerID_Name. This layer neither inspects nor builds them, so
        /// their content is set entirely by the caller.
        /// </summary>
        CustomerLRCData[] ICustomerAccount.Read_CustomerID_Name(string LoginID, string EntityID, string WhereCondition, string ConsolCondition, string LoadAllCustomers, string CustomerLRCCheck)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;

            try
            {
                dt = objCustomerManger.DB_Read_CustomerID_Name(LoginID, EntityID, WhereCondition, ConsolCondition, LoadAllCustomers, CustomerLRCCheck);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<CustomerLRCData>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes an int EntityID and maps the rows from
        /// CustomerManager.Get_Customer_Definition_Locale to CustomerDefinitionMaster_Local.
        /// </summary>
        CustomerDefinitionMaster_Local[] ICustomerAccount.Get_Customer_Definition_Locale(int EntityID)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;

            try
            {
                dt = objCustomerManger.Get_Customer_Definition_Locale(EntityID);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<CustomerDefinitionMaster_Local>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the provider's InsertUpdateResponseOfCustomer object as it is, not a bool, so
        /// callers read the outcome from that object. Ten arguments, including the account holder
        /// array, go in order to CustomerManager.DB_InsertCustomer.
        /// </summary>
        public InsertUpdateResponseOfCustomer InsertCustomer(CustomerManagerData CustManager, bool BlnAllowNotesACNo, bool AllowCCYAcNo, bool EditedFields, bool BlnAutoRCMapping, bool blnVerifiedDeactivatedFields, string GlobalServerDate, CustomerAccountHolderData[] AccountHolderData, string LoginID, string IPAddress)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DB_InsertCustomer(CustManager, BlnAllowNotesACNo, AllowCCYAcNo, EditedFields, BlnAutoRCMapping, blnVerifiedDeactivatedFields, GlobalServerDate, AccountHolderData, LoginID, IPAddress);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes thirteen arguments in declared order to CustomerManager.DB_UpdateCustomer and
        /// returns its bool directly. Several of them are adjacent bools, so reordering them on
        /// either side would still compile but would change what each flag controls.
        /// </summary>
        public bool UpdateCustomer(CustomerManagerData CustomManager, bool BlnAllowNotesACNo, bool AllowCCYAcNo, bool EditedFields, bool BlnReMapRM, bool BlnARMChanged, bool blnVerifiedDeactivatedFields, bool I_blnUpdateDealsOnCustomerNameChange, string GlobalServerDate, CustomerAccountHolderData[] AccountHolderData, string LoginID, bool blnCustomerNameChanged, string IPAddress)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DB_UpdateCustomer(CustomManager, BlnAllowNotesACNo, AllowCCYAcNo, EditedFields, BlnReMapRM, BlnARMChanged, blnVerifiedDeactivatedFields, I_blnUpdateDealsOnCustomerNameChange, GlobalServerDate, AccountHolderData, LoginID, blnCustomerNameChanged, IPAddress);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Deletion is left entirely to CustomerManager.DB_DeleteCustomer. The data object and the
        /// two bools come before the LoginID, GlobalServerDate and IPAddress strings, matching the
        /// provider's parameter order.
        /// </summary>
        bool ICustomerAccount.DeleteCustomer(CustomerManagerData customManager, bool EditedFields, bool blnVerifiedDeactivatedFields, string LoginID, string GlobalServerDate, string IPAddress)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DB_DeleteCustomer(customManager, EditedFields, blnVerifiedDeactivatedFields, LoginID, GlobalServerDate, IPAddress);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns a single RelationShipExistsDetails from CustomerManager.IsRelationShipExist, not
        /// an array, so there is no null-or-empty step. Whatever the provider returns, including
        /// null, reaches the caller.
        /// </summary>
        RelationShipExistsDetails ICustomerAccount.IsRelationShipExist(bool BlnNewAC, CustomerManagerData CustManager)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.IsRelationShipExist(BlnNewAC, CustManager);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// One of three relationship checks that share the RelationShipExistsDetails result. This
        /// one takes only the customer data and calls
        /// CustomerManager.IC_Based_Account_RelationShip_Exist.
        /// </summary>
        RelationShipExistsDetails ICustomerAccount.IC_Based_Account_RelationShip_Exist(CustomerManagerData CustManager)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.IC_Based_Account_RelationShip_Exist(CustManager);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same shape as the IC-based check above, but it calls
        /// CustomerManager.OCIS_Based_Account_Relationship_Exist.
        /// </summary>
        RelationShipExistsDetails ICustomerAccount.OCIS_Based_Account_Relationship_Exist(CustomerManagerData CustManager)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.OCIS_Based_Account_Relationship_Exist(CustManager);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes Flag, CustomerID and EntityId, all strings, to
        /// CustomerManager.DB_CheckSSIAndKYCForAccountVerification. Any rows map to
        /// SSIAndKYCForAccountVerification; zero rows gives null.
        /// </summary>
        SSIAndKYCForAccountVerification[] ICustomerAccount.CheckSSIAndKYCForAccountVerification(string Flag, string CustomerID, string EntityId)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_CheckSSIAndKYCForAccountVerification(Flag, CustomerID, EntityId);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<SSIAndKYCForAccountVerification>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The third argument is a DBN value, the only parameter of that type in the class. It goes
        /// unchanged to CustomerManager.DB_GetFieldLength along with the table and column names.
        /// </summary>
        FieldLength[] ICustomerAccount.GetFieldLength(string TableName, string ColumnName, DBN DBName)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_GetFieldLength(TableName, ColumnName, DBName);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<FieldLength>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Maps the rows from CustomerManager.Get_AhClassificationFields for I_CustomerID to
        /// AhClassificationFields. Returns null when no table or no rows come back.
        /// </summary>
        AhClassificationFields[] ICustomerAccount.Get_AhClassificationFields(string I_CustomerID)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.Get_AhClassificationFields(I_CustomerID);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<AhClassificationFields>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the bool from CustomerManager.Verify_Customer unchanged. The two bools come
        /// before LoginID, GlobalServerDate and IPAddress, the same order DeleteCustomer uses.
        /// </summary>
        bool ICustomerAccount.Verify_Customer(CustomerManagerData CustManager, bool EditedFields, bool VerifiedDeactivatedFields, string LoginID, string GlobalServerDate, string IPAddress)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.Verify_Customer(CustManager, EditedFields, VerifiedDeactivatedFields, LoginID, GlobalServerDate, IPAddress);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes CustomerID as an int, while most customer-id parameters in this class are strings.
        /// Callers holding a string id must convert it before calling.
        /// </summary>
        CustomerLimit[] ICustomerAccount.DB_Get_Limit_Details(int CustomerID)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_Get_Limit_Details(CustomerID);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<CustomerLimit>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Also keyed by an int CustomerID. Rows from CustomerManager.DB_Get_ContactDetails become
        /// Profile_Contact_Fields, the same type InsertContactPersonInfo accepts, so results can be
        /// sent back through that write.
        /// </summary>
        Profile_Contact_Fields[] ICustomerAccount.DB_Get_ContactDetails(int CustomerID)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_Get_ContactDetails(CustomerID);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<Profile_Contact_Fields>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Looks up I_strUserID through CustomerManager.DB_Read_User_Name and returns GetUserName
        /// items. Returns null when there is no table or no rows.
        /// </summary>
        GetUserName[] ICustomerAccount.Read_User_Name(string I_strUserID)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_Read_User_Name(I_strUserID);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<GetUserName>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Needs both I_CustomerID and AH_ID. AhAdditionalFields is also the input type of
        /// InsertUpdate_Customer_Optional_Fields, so rows read here have the shape that write
        /// expects.
        /// </summary>
        AhAdditionalFields[] ICustomerAccount.Get_AhAdditionalFields(string I_CustomerID, string AH_ID)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_Get_AhAdditionalFields(I_CustomerID, AH_ID);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<AhAdditionalFields>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }


        }

        //Customer GroupDetails

        CustomerGroupDetails[] ICustomerAccount.DB_Get_Customer_Group_Details(int CustomerID)
        {
            // Keyed by an int CustomerID, like the limit and contact readers. Rows map to
            // CustomerGroupDetails.
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_Get_Customer_Group_Details(CustomerID);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<CustomerGroupDetails>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes AllocCode and EntityID, both strings, to CustomerManager.DB_Get_Industry_Code and
        /// maps the rows to Industry_description.
        /// </summary>
        Industry_description[] ICustomerAccount.DB_Get_Industry_Code(string AllocCode, string EntityID)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_Get_Industry_Code(AllocCode, EntityID);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<Industry_description>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }


        }

        /// <summary>
        /// Takes AllocCode alone, without the EntityID that the industry lookup above also takes.
        /// Rows map to credit_officer.
        /// </summary>
        credit_officer[] ICustomerAccount.DB_Get_Credit_Officer(string AllocCode)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_Get_Credit_Officer(AllocCode);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<credit_officer>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes no arguments and reads a list. Rows map to DC_Issuer_Name, the same element type
        /// returned by the two customer-specific issuer reads below.
        /// </summary>
        DC_Issuer_Name[] ICustomerAccount.Get_Issuer_Names()
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_Get_Issuer_Names();
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<DC_Issuer_Name>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Tests only for a null table, not for rows. A table with zero rows becomes an empty
        /// DC_Issuer_Name array here, whereas Get_Issuer_Names would return null for the same
        /// table. Callers must handle both null and an empty array.
        /// </summary>
        DC_Issuer_Name[] ICustomerAccount.Read_Customer_Issuer_Data(string I_strCustomerID)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_Read_Customer_Issuer_Data(I_strCustomerID);
                if (!(dt == null))
                {



                    return dt.ToList<DC_Issuer_Name>().ToArray();

                }
                else
                {

                    return null;

                }



            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Uses the same null-only test as Read_Customer_Issuer_Data, so an empty table from
        /// CustomerManager.DB_Get_Issuer_Details gives an empty array rather than null.
        /// </summary>
        DC_Issuer_Name[] ICustomerAccount.Get_Issuer_Details(string I_strCustomerID)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_Get_Issuer_Details(I_strCustomerID);
                if (!(dt == null))
                {



                    return dt.ToList<DC_Issuer_Name>().ToArray();

                }
                else
                {

                    return null;

                }



            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the CustomerDetails object produced by CustomerManager.GetColumns. The result
        /// comes entirely from that provider call.
        /// </summary>
        public CustomerDetails GetColumns()
        {
            CustomerDetails objCustomerDetails = new CustomerDetails();
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.GetColumns();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Sends CustomerID and the Profile_Contact_Fields array to
        /// CustomerManager.InsertContactPersonInfo and returns its bool. The array is not checked
        /// for null or length here.
        /// </summary>
        bool ICustomerAccount.InsertContactPersonInfo(string CustomerID, Profile_Contact_Fields[] ProfileContactFields)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.InsertContactPersonInfo(CustomerID, ProfileContactFields);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes GlobalServerDate as a DateTime, while most other writes in this class take it as a
        /// string, so callers must supply a parsed date for this call.
        /// </summary>
        bool ICustomerAccount.CustomerGroupMappingBasedOnAllocationCode(string CustomerID, string CustName, string AlocCode, DateTime GlobalServerDate, string Created_By)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DB_CustomerGroupMappingBasedOnAllocationCode(CustomerID, CustName, AlocCode, GlobalServerDate, Created_By);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Like the AlocCode mapping above but without AlocCode. It also takes a DateTime and
        /// returns the bool from CustomerManager.DB_CustomerMapToMassMarketCustomerGroup.
        /// </summary>
        bool ICustomerAccount.CustomerMapToMassMarketCustomerGroup(string CustomerID, string CustName, DateTime GlobalServerDate, string Created_By)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DB_CustomerMapToMassMarketCustomerGroup(CustomerID, CustName, GlobalServerDate, Created_By);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes only CustomerID and returns the bool from CustomerManager.DeleteContactPersonInfo.
        /// This class enforces no order between this call and InsertContactPersonInfo.
        /// </summary>
        bool ICustomerAccount.DeleteContactPersonInfo(string CustomerID)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DeleteContactPersonInfo(CustomerID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// IUType is a plain string passed to
        /// CustomerManager.DB_InsertUpdate_Customer_Optional_Fields. This layer does not restrict
        /// its values; the provider decides how each value is handled.
        /// </summary>
        bool ICustomerAccount.InsertUpdate_Customer_Optional_Fields(AhAdditionalFields[] AdditionalFields, string IUType)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DB_InsertUpdate_Customer_Optional_Fields(AdditionalFields, IUType);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes Entity_Id as a long and maps the rows from
        /// CustomerManager.DB_Read_Language_For_Entity to DC_Read_Language_For_Entity. Returns null
        /// when there are none.
        /// </summary>
        DC_Read_Language_For_Entity[] ICustomerAccount.Read_Language_For_Entity(long Entity_Id)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_Read_Language_For_Entity(Entity_Id);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<DC_Read_Language_For_Entity>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }



            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Reads by a long Entity_Id with no login argument. Get_RM_Group_RMNames_LRC further down
        /// adds a login id and returns the same element type.
        /// </summary>
        DC_Get_RM_Group_RMNames[] ICustomerAccount.Get_RM_Group_RMNames(long Entity_Id)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_Get_RM_Group_RMNames(Entity_Id);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<DC_Get_RM_Group_RMNames>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }



            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes no arguments and reads through CustomerManager.DB_Read_Product_Name. Rows map to
        /// ProductName.
        /// </summary>
        ProductName[] ICustomerAccount.Read_Product_Name()
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_Read_Product_Name();
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<ProductName>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Differs from its neighbours only in local variable names (CustomerManagerMethods,
        /// DataTableResult). The flow is the same: rows from DB_GetProductDetails map to
        /// ProductDetails, and null is returned for no table or no rows.
        /// </summary>
        ProductDetails[] ICustomerAccount.GetProductDetails()
        {
            CustomerManager CustomerManagerMethods = new CustomerManager();
            DataTable DataTableResult = null;

            try
            {
                DataTableResult = CustomerManagerMethods.DB_GetProductDetails();
                if (!(DataTableResult == null))
                {
                    if ((DataTableResult.Rows.Count > 0))
                    {

                        return DataTableResult.ToList<ProductDetails>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// One of two near-identical writes. This one calls
        /// CustomerManager.DB_Insert_Update_Issuer_Details_SCA_Aggrement; the next calls
        /// DB_Insert_Update_Issuer_Details_SCAAgg with the same arguments. The signatures match, so
        /// callers can only tell them apart by name.
        /// </summary>
        public bool DB_Insert_Update_Issuer_Details_SCA_Aggrement(CustomerManagerData I_oCustomer, Customer_Issuer_Map[] oCIssuer)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DB_Insert_Update_Issuer_Details_SCA_Aggrement(I_oCustomer, oCIssuer);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same parameters as the method above, but it calls DB_Insert_Update_Issuer_Details_SCAAgg
        /// and returns that method's bool.
        /// </summary>
        public bool DB_Insert_Update_Issuer_Details_SCAAgg(CustomerManagerData I_oCustomer, Customer_Issuer_Map[] oCIssuer)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DB_Insert_Update_Issuer_Details_SCAAgg(I_oCustomer, oCIssuer);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Tests only for null, so a table with no rows becomes an empty DC_Get_Cust_Type array,
        /// not null. I_DocType and strEntityId go to the provider unchanged.
        /// </summary>
        public DC_Get_Cust_Type[] DB_Get_Cust_Type(string I_DocType, string strEntityId)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = new DataTable("");
            try
            {

                dt = objCustomerManger.DB_Get_Cust_Type(I_DocType, strEntityId);
                if (dt != null)
                {
                    return dt.ToList<DC_Get_Cust_Type>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Same null-only test: strDataType and strMisc1 go to CustomerManager.DB_Get_LOV_Mapping,
        /// and an empty table gives an empty array.
        /// </summary>
        public DC_Get_LOV_Mapping[] DB_Get_LOV_Mapping(string strDataType, string strMisc1)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = new DataTable("");
            try
            {

                dt = objCustomerManger.DB_Get_LOV_Mapping(strDataType, strMisc1);
                if (dt != null)
                {
                    return dt.ToList<DC_Get_LOV_Mapping>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Takes the same two strings as DB_Get_LOV_Mapping, but calls DB_Get_PelroRio_Mapping and
        /// maps the rows to DC_Get_PelroRio_Mapping.
        /// </summary>
        public DC_Get_PelroRio_Mapping[] DB_Get_PelroRio_Mapping(string strDataType, string strMisc1)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = new DataTable("");
            try
            {

                dt = objCustomerManger.DB_Get_PelroRio_Mapping(strDataType, strMisc1);
                if (dt != null)
                {
                    return dt.ToList<DC_Get_PelroRio_Mapping>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Passes four strings to CustomerManager.DB_Insert_SIBS_Online_CIF_Tracking_Response and
        /// returns its bool unchanged. The next method has the same parameters but calls
        /// DB_Insert_Online_CIF_Tracking_Response instead.
        /// </summary>
        public bool DB_Insert_SIBS_Online_CIF_Tracking_Response(string strValuesString, string I_strResponse_String, string I_strSysTrcAudNo, string I_strRetrivalRefNo)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DB_Insert_SIBS_Online_CIF_Tracking_Response(strValuesString, I_strResponse_String, I_strSysTrcAudNo, I_strRetrivalRefNo);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Same four-string parameters as the SIBS method above; only the provider method differs.
        /// </summary>
        public bool DB_Insert_Online_CIF_Tracking_Response(string strValuesString, string I_strResponse_String, string I_strSysTrcAudNo, string I_strRetrivalRefNo)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DB_Insert_Online_CIF_Tracking_Response(strValuesString, I_strResponse_String, I_strSysTrcAudNo, I_strRetrivalRefNo);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Passes six strings, including g_EntityId and UserName, to
        /// CustomerManager.DB_Insert_Online_CIF_Tracking and returns its bool.
        /// </summary>
        public bool DB_Insert_Online_CIF_Tracking(string strValuesString, string I_strCIF_Req_Response, string I_strID_Type, string I_strID_No, string g_EntityId, string UserName)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DB_Insert_Online_CIF_Tracking(strValuesString, I_strCIF_Req_Response, I_strID_Type, I_strID_No, g_EntityId, UserName);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the int that CustomerManager.getNextvalue gives for the table and column names.
        /// Nothing is cached here, so each call asks the provider again.
        /// </summary>
        public int getNextvalue(string tableName, string ColumnName)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.getNextvalue(tableName, ColumnName);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Null-only test again: rows from DB_Get_PelroRio_AH_NameDetails map to
        /// DC_Get_PelroRio_AH_NameDetails, and zero rows give an empty array.
        /// </summary>
        public DC_Get_PelroRio_AH_NameDetails[] DB_Get_PelroRio_AH_NameDetails(string strUseUniqueCINAcrossEntities, string I_docType, string I_docId, string Entity_Id)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = new DataTable("");
            try
            {
                dt = objCustomerManger.DB_Get_PelroRio_AH_NameDetails(strUseUniqueCINAcrossEntities, I_docType, I_docId, Entity_Id);
                if (dt != null)
                {
                    return dt.ToList<DC_Get_PelroRio_AH_NameDetails>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Passes the request array to CustomerManager.sendReceiveRequestString and returns its
        /// DC_sendReceiveRequestStringOutput object as it is. No table conversion happens on this
        /// path.
        /// </summary>
        DC_sendReceiveRequestStringOutput ICustomerAccount.sendReceiveRequestString(DC_sendReceiveRequestStringInput[] objDC_sendReceiveRequestStringInput)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = new DataTable("");
            try
            {
                return objCustomerManger.sendReceiveRequestString(objDC_sendReceiveRequestStringInput);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Looks up by CIFNo, CustName and Entity_Id through DB_Get_AH_ID_Details. Only null is
        /// tested, so an empty table gives an empty array.
        /// </summary>
        public DC_DB_Get_AH_ID_Details[] DB_Get_AH_ID_Details(string CIFNo, string CustName, string Entity_Id)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = new DataTable("");
            try
            {
                dt = objCustomerManger.DB_Get_AH_ID_Details(CIFNo, CustName, Entity_Id);
                if (dt != null)
                {
                    return dt.ToList<DC_DB_Get_AH_ID_Details>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the string from Instructions.FetchCIF exactly as given, with no trimming and no
        /// replacement of null. A provider failure becomes a FaultException, as in the other
        /// methods.
        /// </summary>
        public string FetchCIF(string Cust_ID)
        {
            Instructions objInstructions = new Instructions();
            try
            {
                return objInstructions.FetchCIF(Cust_ID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The element type, DC_DB_Get_PANBY_Externalid, differs from the method name. Rows come
        /// from CustomerManager.DB_Get_AH_ID_BY_AH_Doc_ID for strDocID, and zero rows give an empty
        /// array.
        /// </summary>
        public DC_DB_Get_PANBY_Externalid[] DB_Get_AH_ID_BY_AH_Doc_ID(string strDocID)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = new DataTable("");
            try
            {
                dt = objCustomerManger.DB_Get_AH_ID_BY_AH_Doc_ID(strDocID);
                if (dt != null)
                {
                    return dt.ToList<DC_DB_Get_PANBY_Externalid>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Takes a long EntityID and calls DB_Get_Mapped_BookGroup_AND_BookNames. Only null is
        /// tested, so no rows gives an empty array.
        /// </summary>
        public DC_DB_Get_Mapped_Books_BookGroup[] Get_Mapped_BookGroup_AND_BookNames(long EntityID)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = new DataTable("");
            try
            {
                dt = objCustomerManger.DB_Get_Mapped_BookGroup_AND_BookNames(EntityID);
                if (dt != null)
                {
                    return dt.ToList<DC_DB_Get_Mapped_Books_BookGroup>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        //Component Security Start

        DC_Get_RM_Group_RMNames[] ICustomerAccount.Get_RM_Group_RMNames_LRC(long Entity_Id, string strLoginID)
        {
            // Adds strLoginID to the RM group read and calls DB_Get_RM_Group_RMNames_LRC. Unlike
            // the null-only readers nearby, this one also returns null when there are zero rows.
            CustomerManager objCustomerManger = new CustomerManager();
            DataTable dt = null;
            try
            {
                dt = objCustomerManger.DB_Get_RM_Group_RMNames_LRC(Entity_Id, strLoginID);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<DC_Get_RM_Group_RMNames>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        //Component Security End
        DCGetAssetDeatils[] ICustomerAccount.GetAssetDeatils()
        {
            // Takes no arguments and reads from Instructions.DB_GetAssetDeatils into
            // DCGetAssetDeatils items. GetAssetDetails_ELI below returns the same element type
            // from a different provider method.
            DataTable dt = null;
            Instructions objInstructions = new Instructions();
            try
            {
                dt = objInstructions.DB_GetAssetDeatils();
                if (!(dt == null))
                {
                    if ((dt.Rows.Count > 0))
                    {
                        return dt.ToList<DCGetAssetDeatils>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Reads by CustId through Instructions.DB_GetPortfolioDeatils and returns
        /// DCGetPortfolioDeatils items, or null.
        /// </summary>
        DCGetPortfolioDeatils[] ICustomerAccount.GetPortfolioDeatils(string CustId)
        {
            DataTable dt = null;
            Instructions objInstructions = new Instructions();
            try
            {
                dt = objInstructions.DB_GetPortfolioDeatils(CustId);
                if (!(dt == null))
                {
                    if ((dt.Rows.Count > 0))
                    {
                        return dt.ToList<DCGetPortfolioDeatils>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same element type as GetAssetDeatils, but the data comes from
        /// Instructions.DB_GetAssetDetails_ELI. Both methods return null when the table is missing
        /// or empty.
        /// </summary>
        DCGetAssetDeatils[] ICustomerAccount.GetAssetDetails_ELI()
        {
            DataTable dt = null;
            Instructions objInstructions = new Instructions();
            try
            {
                dt = objInstructions.DB_GetAssetDetails_ELI();
                if (!(dt == null))
                {
                    if ((dt.Rows.Count > 0))
                    {
                        return dt.ToList<DCGetAssetDeatils>().ToArray();
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the provider's string unchanged. Instructions.DB_Read_ALL_Acc_Nos decides how
        /// its content is laid out for I_CustomerID, I_strCcy and I_strAccType.
        /// </summary>
        public string DB_Read_ALL_Acc_Nos(string I_CustomerID, string I_strCcy, string I_strAccType)
        {
            Instructions objInstructions = new Instructions();
            try
            {
                return objInstructions.DB_Read_ALL_Acc_Nos(I_CustomerID, I_strCcy, I_strAccType);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes the DC_ReadALLAssetNamesAndExchangeNameIn array to
        /// Instructions.DB_UpdateFacilityTypeAndFacilityLinkNo and returns its bool. The array is
        /// not inspected here.
        /// </summary>
        public bool DB_UpdateFacilityTypeAndFacilityLinkNo(DC_ReadALLAssetNamesAndExchangeNameIn[] I_DC_ReadALLAssetNamesAndExchangeNameIn)
        {
            Instructions objInstructions = new Instructions();
            try
            {
                return objInstructions.DB_UpdateFacilityTypeAndFacilityLinkNo(I_DC_ReadALLAssetNamesAndExchangeNameIn);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns rows: CustomerManager.InsertCustomers gives a DataTable that is mapped to
        /// CustomerManagerData. Null comes back when that table is missing or empty.
        /// </summary>
        CustomerManagerData[] ICustomerAccount.InsertCustomers(CustomerManagerData CustManager)
        {
            DataTable dt = null;
            CustomerManager objCustomerManger = new CustomerManager();

            try
            {
                dt = objCustomerManger.InsertCustomers(CustManager);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<CustomerManagerData>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the bool from Instructions.DB_GetPortfolioBalance for strInstructionId. This
        /// layer does not turn it into an amount.
        /// </summary>
        public bool DB_GetPortfolioBalance(string strInstructionId)
        {

            Instructions objInstructions = new Instructions();
            try
            {
                return objInstructions.DB_GetPortfolioBalance(strInstructionId);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
        /// <summary>
        /// Passes the whole SSIDetailsResponse array to Instructions.DB_Bulk_Insert_CustomerSSI in
        /// a single call. Unlike Insert_Update_CustomerSSI, it takes no parent SSI id and no entity
        /// id.
        /// </summary>
        public bool DB_Bulk_Insert_CustomerSSI(InsertUpdateOptions IUOption, SSIDefinitionDetails[] SSIDetailsResponse, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails)
        {
            Instructions ObjInstructions = new Instructions();
            try
            {
                return ObjInstructions.DB_Bulk_Insert_CustomerSSI(IUOption, SSIDetailsResponse, UserID, GlobalServerDate, IPAddress, CustomerDetails);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Does no null or row check: the provider's table goes straight to ToList. An empty table
        /// gives an empty array, and the ToList extension decides what happens with a null table.
        /// Any exception there still becomes a FaultException.
        /// </summary>
        public DC_GetExchangeName[] GetExchangeName()
        {
            DataTable dt = new DataTable();
            Instructions ObjInstructions = new Instructions();
            try
            {
                dt = ObjInstructions.DB_GetExchangeName();
                return dt.ToList<DC_GetExchangeName>().ToArray();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Filters by CustomerID and Indicator_Type through DB_Get_Diff_Address. Rows map to
        /// Customer_Different_Address, with null for no table or no rows.
        /// </summary>
        public Customer_Different_Address[] DB_Get_Diff_Address(string CustomerID, string Indicator_Type)
        {
            DataTable dt = null;
            CustomerManager objDataTable = new CustomerManager();

            try
            {
                dt = objDataTable.DB_Get_Diff_Address(CustomerID, Indicator_Type);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<Customer_Different_Address>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the Boolean (the System alias of bool) from DB_CHECK_DUPLICATE_ELIACCNO
        /// unchanged. That provider method decides what true means.
        /// </summary>
        public Boolean CHECK_DUPLICATE_ELIACCNO(string eliaccno)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DB_CHECK_DUPLICATE_ELIACCNO(eliaccno);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Looks up a single string by Misc1 through DB_Get_CommonDataMiscValue and returns it
        /// unchanged.
        /// </summary>
        public string Get_CommonDataMiscValue(string Misc1)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DB_Get_CommonDataMiscValue(Misc1);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the string that CustomerManager.DB_Get_FacilityLinkNo gives for Product and
        /// FacDesc. FetchFacilityDetails also takes a FacDesc, but it reads through Instructions
        /// instead.
        /// </summary>
        public string Get_FacilityLinkNo(string Product, string FacDesc)
        {
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.DB_Get_FacilityLinkNo(Product, FacDesc);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes no arguments. Maps the rows from DB_Get_CommonDatacollateralValue to
        /// CollateralType and returns null for no table or no rows.
        /// </summary>
        public CollateralType[] Get_CommonDatacollateralValue()
        {
            DataTable dt = null;
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                dt = objCustomerManger.DB_Get_CommonDatacollateralValue();
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<CollateralType>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }


        // Validation individual Customer
        public Boolean CheckSingleCustomerByCIFNo(string CIFNo)
        {

            // Returns the Boolean from CustomerManager.CheckSingleCustomerByCIFNo for the CIFNo
            // string without changing it.
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.CheckSingleCustomerByCIFNo(CIFNo);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        // Validation Individual Account
        public Boolean CheckDuplicateAccountNumberForCustomer(string AccountNo, string EntityID)
        {

            // Takes AccountNo before EntityID, both strings, and returns the Boolean from
            // CustomerManager.CheckDuplicateAccountNumberForCustomer as it is. Swapping the two
            // arguments would still compile.
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                return objCustomerManger.CheckDuplicateAccountNumberForCustomer(AccountNo, EntityID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Sits among the CustomerManager calls but reads through Instructions.DB_CustomerBookName,
        /// and returns that string unchanged.
        /// </summary>
        public string GetCustomerBookName(string CustomerID)
        {

            Instructions objInstructions = new Instructions();
            try
            {
                return objInstructions.DB_CustomerBookName(CustomerID);

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
        /// <summary>
        /// Filters by DealerType through DB_Get_DealerName. Rows map to DC_DealerName, or null is
        /// returned when there are none.
        /// </summary>
        public DC_DealerName[] Get_DealerName(String DealerType)
        {
            DataTable dt = null;
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                dt = objCustomerManger.DB_Get_DealerName(DealerType);
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<DC_DealerName>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Takes no arguments. Rows from DB_Get_RiskProfile map to DC_RiskProfile, and both a
        /// missing table and an empty table come back as null.
        /// </summary>
        public DC_RiskProfile[] Get_RiskProfile()
        {
            DataTable dt = null;
            CustomerManager objCustomerManger = new CustomerManager();
            try
            {
                dt = objCustomerManger.DB_Get_RiskProfile();
                if (!(dt == null))
                {

                    if ((dt.Rows.Count > 0))
                    {

                        return dt.ToList<DC_RiskProfile>().ToArray();

                    }
                    else
                    {

                        return null;

                    }

                }
                else
                {

                    return null;

                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
    }
}
