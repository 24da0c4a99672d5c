/*
 * Declares the WCF service contract for attaching accounts to deals. It covers reading deal
 * details and product types, saving account numbers, looking up settlement instructions, account
 * types and account numbers, and fetching settlement data by currency. The four Get_CcyCr*
 * operations share one parameter list, and together with get_CcyDr_Data they return the same
 * flag-carrying wrapper.
 */
using System.ServiceModel;
using PelroRio.Services.AttachAccount.Class.DataContract;
using System.ServiceModel.Web;

namespace PelroRio.Services.AttachAccount
{
    [ServiceContract]
    public interface IAttachAccount
    {

        [OperationContract]
        DC_Get_Deal_Details[] Get_Deal_Details(long lngDealNo, string g_EntityIdListCSVString);

        [OperationContract]
        DC_Get_DealsProdType[] Get_DealsProdType(string I_strDealNo);

        /// <summary>
        /// Takes six new type/number pairs, then the same six old pairs, then the login ID; every
        /// argument is positional, so the order must match exactly.
        /// </summary>
        [OperationContract]
        bool Save_AttAcc_Details(long lngDealNo, string strACCType1, string strACCNo1, string strACCType2, string strACCNo2, string strACCType3, string strACCNo3, string strACCType4, string strACCNo4,
        string strACCType5, string strACCNo5, string strACCType6, string strACCNo6, string old_strACCType1, string old_strACCNo1, string old_strACCType2, string old_strACCNo2, string old_strACCType3, string old_strACCNo3,
        string old_strACCType4, string old_strACCNo4, string old_strACCType5, string old_strACCNo5, string old_strACCType6, string old_strACCNo6, string strLoginID);

       
        /// <summary>
        /// Product, direction and currency default to the text DEFAULT, while the default flag and
        /// the account type default to empty strings.
        /// </summary>
        [OperationContract]
        DC_Get_SI_Details[] Get_SI_Details(long I_lngCustomerID, string I_strProduct = "DEFAULT", string I_strDirection = "DEFAULT", string I_strCurrency = "DEFAULT", string I_strDefault = "", string I_strAcType = "");
       
        [OperationContract]
        DC_Get_ACType_By_Visibility_Bitmap[] Get_ACType_By_Visibility_Bitmap(string strVisibilityPattern,long lngEntityID, string ACCodeSource);
       
        [OperationContract]
        DC_getAccountNos[] Fill_AC_No_DropDown(string mCustomer, string strAcNo, string SIRule);

       

        /// <summary>
        /// The whole save request, including its settings, arrives as one DC_Save_DealsAccounts
        /// object, and only a bool comes back.
        /// </summary>
        [OperationContract]
        bool DB_Save_DealsAccounts(DC_Save_DealsAccounts objDC);

        /// <summary>
        /// The boolean order here differs from the Get_CcyCr* operations: DefFound comes before the
        /// editable setting and CCYFound comes last, so positional calls must not be copied across
        /// from those operations.
        /// </summary>
        [OperationContract]
        DC_SSI_Data_With_Flags get_CcyDr_Data(string strCustomerID, string ccyPair, string strAllowIndividualSettlementInfoVerification, bool AllowPopup, bool DefFound, string strAllowDefaultSSIEditable, bool CCYFound);
       

        /// <summary>
        /// Same parameter list as the next three operations, with AllowPopup, CCYFound and DefFound
        /// last in that order.
        /// </summary>
        [OperationContract]
        DC_SSI_Data_With_Flags Get_CcyCrOr_Data(string strCustomerID, string mProductType, string SettlementType, string OptinType, string Ccypair, string strAllowIndividualSettlementInfoVerification,
                                                string strAllowDefaultSSIEditable, bool AllowPopup, bool CCYFound, bool DefFound);


        [OperationContract]
        DC_SSI_Data_With_Flags Get_CcyCrAlt_Data(string strCustomerID, string mProductType, string SettlementType, string OptinType, string Ccypair, string strAllowIndividualSettlementInfoVerification,
                                               string strAllowDefaultSSIEditable, bool AllowPopup, bool CCYFound, bool DefFound);



        [OperationContract]
        DC_SSI_Data_With_Flags Get_CcyCrAltInt_Data(string strCustomerID, string mProductType, string SettlementType, string OptinType, string Ccypair, string strAllowIndividualSettlementInfoVerification,
                                                       string strAllowDefaultSSIEditable, bool AllowPopup, bool CCYFound, bool DefFound);


        [OperationContract]
        DC_SSI_Data_With_Flags Get_CcyCrAltOddInt_Data(string strCustomerID, string mProductType, string SettlementType, string OptinType, string Ccypair, string strAllowIndividualSettlementInfoVerification,
                                                      string strAllowDefaultSSIEditable, bool AllowPopup, bool CCYFound, bool DefFound);

       
        /// <summary>
        /// Takes the account numbers as one string and returns the currencies as one string, not as
        /// arrays.
        /// </summary>
        [OperationContract]
        string GetCurrencies(string strCustomerID, string strACNos);


    }
}
