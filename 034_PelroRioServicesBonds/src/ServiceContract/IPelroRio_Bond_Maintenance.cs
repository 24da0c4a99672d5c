/*
 * Defines the WCF operations for searching, loading, saving and scheduling bond records, taking
 * them offline, and the lookups they rely on. Each method is an [OperationContract], so its name
 * and parameter names shape the messages that existing clients send, and renaming or reordering
 * them can break those clients. Search runs as a paged Get_Bond_Browser_Data call paired with an
 * unpaged total-count call over the same filters. Get_Rule_Master results feed
 * Get_Schedule_Details.
 */
using System.ServiceModel;

using PelroRio.Services.Bonds.DataContract;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;


namespace PelroRio.Services.Bonds.ServiceContract
{
    [ServiceContract]
    public interface IPelroRio_Bond_Maintenance
    {
        /// <summary>
        /// Filter bounds are strings, so the contract checks no ranges. Coupon and date pairs come
        /// to-then-From, while the price, yield, tenor, LTV1 and Ytm pairs come From-then-to, so
        /// positional callers must keep that order.
        /// </summary>
        [OperationContract]
        Pelrorio_Bonds_Browser_Data_DataContract[] Get_Bond_Browser_Data(string Searchby, string I_Coupon_to, string I_Coupon_From, string I_Date_From, string I_Date_to, string I_Ccy, string I_other, string I_ISIN_Name, string I_Product_Name, string product_type, string strCommandId, int strEntityID, int PageNo, int RowsPerPage, string sortingStr, string I_BidPrice_From, string I_BidPrice_to, string I_AskPrice_From, string I_AskPrice_to, string I_BidYield_From, string I_BidYield_to, string I_AskYield_From, string I_AskYield_to, string I_Tenor_From, string I_Tenor_to, string I_LTV1_From, string I_LTV1_to, string I_PublishtoSales, string I_prrfilter, string I_Coupontype, string I_CouponFrequency, string I_Ytmfrom, string I_Ytmto);

        /// <summary>
        /// Same filters in the same order as Get_Bond_Browser_Data minus PageNo, RowsPerPage and
        /// sortingStr, so a pager can pair the two calls; add any new filter to both.
        /// </summary>
        [OperationContract]
        Pelrorio_Bonds_Browser_Data_DataContract[] Get_Bond_Browser_Data_Filter_Total_Count(string Searchby, string I_Coupon_to, string I_Coupon_From, string I_Date_From, string I_Date_to, string I_Ccy, string I_other, string I_ISIN_Name, string I_Product_Name, string product_type, string strCommandId, int strEntityID,   string I_BidPrice_From, string I_BidPrice_to, string I_AskPrice_From, string I_AskPrice_to, string I_BidYield_From, string I_BidYield_to, string I_AskYield_From, string I_AskYield_to, string I_Tenor_From, string I_Tenor_to, string I_LTV1_From, string I_LTV1_to, string I_PublishtoSales, string I_prrfilter, string I_Coupontype, string I_CouponFrequency, string I_Ytmfrom, string I_Ytmto);

        /// <summary>
        /// Takes no parameters, so its count cannot depend on caller filters.
        /// </summary>
        [OperationContract]
        Pelrorio_Bonds_Browser_Data_DataContract_Count[] Get_Bond_Browser_Data_Count();

        /// <summary>
        /// Takes only a note master ID but returns the browser row array.
        /// </summary>
        [OperationContract]
        Pelrorio_Bonds_Browser_Data_DataContract[] Get_VW_Bond_Browser_Data_Details(string Note_Master_Id);

        /// <summary>
        /// The only WebInvoke operation: on a webHttp endpoint it answers HTTP GET with JSON, and
        /// by default its parameters are read from same-named query-string values. It takes just
        /// the first eleven parameters of Get_Bond_Browser_Data, with no entity, paging or sorting.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "GET", ResponseFormat = WebMessageFormat.Json)]
        Pelrorio_Bonds_Browser_Data_DataContract[] Get_Bond_Browser_Data_JSON(string Searchby, string I_Coupon_to, string I_Coupon_From, string I_Date_From, string I_Date_to, string I_Ccy, string I_other, string I_ISIN_Name, string I_Product_Name, string product_type, string strCommandId);

        [OperationContract]
        PelroRio_Bonds_Get_ISIN_Validation[] Get_ISIN_Validation(string Isin);

        [OperationContract]
        PelroRio_Bonds_Get_SchemeCode[] Get_SchemeCode();

        [OperationContract]
        PelroRio_Bonds_Get_Selected_TemplateName[] Get_Selected_TemplateName(string Template_id);

        [OperationContract]
        PelroRio_Bonds_Get_TemplateNames[] Get_TemplateNames(string Template_id);


        [OperationContract]
        PelroRio_Bonds_Get_Guarantor_Rating[] Get_Guarantor_Rating(string guarantor_Name);

        [OperationContract]
        PelroRio_Bonds_Get_Issuer[] Get_Issuer();

        [OperationContract]
        PelroRio_Bonds_Get_IssuerCountry[] Get_IssuerCountry();

        [OperationContract]
        PelroRio_Bonds_Get_CountryCode[] Get_CountryCode(string Country_Name);

        [OperationContract]
        PelroRio_Bonds_Get_CountryMaster[] Get_CountryMaster(string Country_Code);

        [OperationContract]
        PelroRio_Bonds_Get_Guarantor[] Get_Guarantor();

        /// <summary>
        /// This and the two numbered variants below share a return type and take no input; only
        /// their names differ.
        /// </summary>
        [OperationContract]
        PelroRio_Bonds_Get_GuarantorRating[] Get_GuarantorRating();

        [OperationContract]
        PelroRio_Bonds_Get_GuarantorRating[] Get_GuarantorRating1();

        [OperationContract]
        PelroRio_Bonds_Get_GuarantorRating[] Get_GuarantorRating2();

        /// <summary>
        /// All three rating strings travel in one call with the guarantor name.
        /// </summary>
        [OperationContract]
        bool Update_GuarantorRating(string guarantor_Name, string credit_Rating, string credit_Rating1, string credit_Rating2);


        [OperationContract]
        PelroRio_Bonds_CreditRating_Addon[] Get_CreditRating_Addon(string strissuer);

        [OperationContract]
        PelroRio_Bonds_Get_Rule_Schedule[] Get_Rule_Schedule(string i_strRuleID);

        [OperationContract]
        PelroRio_Bonds_Get_CCY_Data[] Get_CCY_Data();

        [OperationContract]
        PelroRio_Bonds_Get_Curve_Code[] Get_Curve_Code();

        [OperationContract]
        PelroRio_Bonds_Get_Custodian[] Get_Custodian();

        [OperationContract]
        PelroRio_Bonds_Get_Country[] Get_Country();

        [OperationContract]
        PelroRio_Bonds_Get_ProductGroup_Name[] Get_ProductGroup_Name(string product_Rating);


        [OperationContract]
        PelroRio_Bonds_Get_ProductGroup[] Get_ProductGroup();

        [OperationContract]
        PelroRio_Bonds_Get_Product_Rating[] Get_Product_Rating(string GroupName);

        [OperationContract]
        PelroRio_Bonds_Get_TraderPortfolio[] Get_TraderPortfolio();

        [OperationContract]
        PelroRio_Bonds_Get_SalesPortfolio[] Get_SalesPortfolio();

        /// <summary>
        /// The whole schedule array travels in one message with the rule master ID and its active
        /// flag.
        /// </summary>
        [OperationContract]
        bool Insert_Rule_Schedule_Data(string RM_ID, string RM_Active_YN, PelroRio_Bonds_Rule_Scheudule_Data[] objRule_Schedule_Data);

        [OperationContract]
        PelroRio_Bonds_Get_Rule_Scheudule_Data[] Get_Rule_Master_Details(string note_master_id);

        /// <summary>
        /// Schedule rows go in the same array type as Insert_Rule_Schedule_Data, so master and
        /// schedule can be sent together; dates and off days are strings.
        /// </summary>
        [OperationContract]
        bool Insert_Rule_Master_Data(string I_strTemplate_ID, string I_strDescription, string I_strRuleLevel, string I_strUser, string I_strNote_Master_ID, string I_strEvent, string I_strFrequency, string I_startDate, string I_EndDate, string I_OffDays, PelroRio_Bonds_Rule_Scheudule_Data[] objRule_Schedule_Data);
         
        [OperationContract]
        PelroRio_Bonds_Get_IPO_Order_Of_Note_ID[] DB_Get_IPO_Order_Of_Note_ID(string note_master_id);

        /// <summary>
        /// Keyed by the same Note_Ref_id and Dgt_id pair that Get_File reads.
        /// </summary>
        [OperationContract]
        bool Delete_Uploaded_PDS_Info(string Note_Ref_id, string Dgt_id);

        [OperationContract]
        bool Verify_Prod(string Note_Master_id, string Uname, string LaunchDate, string launchby, string Verified_At);

        [OperationContract]
        PelroRio_Bonds_Uploaded_Bond_Data[] Get_Uploaded_Bond_Data(string strBondId);

        /// <summary>
        /// The whole file travels as one byte array in a single message, so the binding's message
        /// size and array length quotas cap the upload size.
        /// </summary>
        [OperationContract]
        bool Bond_Upload_PDS(string FileName, string Note_Master_Id, string TemplateCode, string type, string ext, byte[] file , string chk_flag );



        //==============================//
        //  BOND PROPDUCT TYPE DETAILS     //
        //=============================//

        [OperationContract]
        PelroRio_Bonds_Get_Field_Visibility[] Get_Field_Visibility(string template_ID);


        //==============================//
        //  GET DEFAULT BOND INFORMATION     //
        //=============================//

        [OperationContract]
        PelroRio_Bonds_Get_Note_Template_Default_Data[] Get_Note_Template_Default_Data();


        //==============================//
        //BOND PROPDUCT TYPE DETAILS     //
        //=============================//

        [OperationContract]
        PelroRio_Bonds_Get_Template_Data[] Get_Template_Data(string template_Id, string TemplateName, string Note_master_ID);

        /// <summary>
        /// Returns one string, not an array, for an instrument type.
        /// </summary>
        [OperationContract]
        string Get_Template_ID(string Instrutype);


        //==============================================//
        //Update user and update to bond yield message
        //=============================================//

        [OperationContract]
        bool Update_Yield_Status(string I_strNoteMasterID, string I_strUpdateFlag);

        [OperationContract]
        string DB_Get_Issuer_ID(string IssuerName);

        /// <summary>
        /// Takes both an XML string and a template data object, and returns a string rather than a
        /// success flag.
        /// </summary>
        [OperationContract]
        string Insert_Bond_Data_Use_StorPrc(string ProductSaveMode, string Note_master_Id, string StrXML, PelroRio_Bonds_Insert_Update_Template_Data objTemplateData, string LoginID);

        [OperationContract]
        PelroRio_Bonds_Get_Underlying_Asset[] Get_Underlying_Asset();

        [OperationContract]
        PelroRio_Bonds_fillFloatingRateIndex[] fillFloatingRateIndex(string strYieldCurve);

        [OperationContract]
        PelroRio_Bonds_Get_Frequency[] DB_Get_Frequency();


        [OperationContract]
        string Get_Template_Sr_No(string TemplateName);

        [OperationContract]
        PelroRio_Bonds_Get_Note_Master_Data[] Get_Note_Master_Data(string I_strNoteMasterID);

        /// <summary>
        /// Returns a single object, not an array; the settlement date is a string.
        /// </summary>
        [OperationContract]
        PelroRio_Get_Coupon_dates Bonds_Get_Next_Last_CouponDate(string settlmentDate, string Note_master_Id);

        /// <summary>
        /// Needs template name, template serial number and note master ID together;
        /// Get_Template_Sr_No gives the serial number for a template name.
        /// </summary>
        [OperationContract]
        bool DB_Delete_bonds(string Template_Name, string Template_Sr_No, string Note_master_id);

        [OperationContract]
        PelroRio_Get_Rule_Master[] Get_Rule_Master(string Note_Master_Id);

        /// <summary>
        /// Takes one PelroRio_Get_Rule_Master item as Get_Rule_Master returns it, so call that
        /// first for the same note master.
        /// </summary>
        [OperationContract]
        PelroRio_Get_Schedule_Details[] Get_Schedule_Details(string Note_Master_Id, PelroRio_Get_Rule_Master objRuleMaster);

        [OperationContract]
        PelroRio_Bonds_Get_Curve_Name[] fill_YieldCurve();

        [OperationContract]
        PelroRio_Get_File[] Get_File(string Note_Ref_Id, string Dgt_id);

        [OperationContract]
        PelroRio_Bonds_Rule_Scheudule_Data_details[] DB_Get_Rule_Schedule_Details(string Note_Master_Id);

        /// <summary>
        /// All arguments are strings except PrincipleRepay and CouponRepay, which are doubles, so
        /// no date format is checked here.
        /// </summary>
        [OperationContract]
        bool DB_Update_Schedule_Details(string strRS_ID, string strscheduledate, string I_strUser, string strdependentdate, string RS_ActiveYN, string strRemarks, string strPeriodStartdate, string strPeriodEnddate, string frequency, string couponrate, string callPrice,double PrincipleRepay,double CouponRepay);

        [OperationContract]
        bool DB_Delete_Data(string RM_id);

        [OperationContract]
        PelroRio_Get_Rating[] Get_Rating(string Rating); 


        /// <summary>
        /// Needs a rating code and an agency code, as Get_Rating and Get_AgencyCode return them,
        /// and yields only the rank.
        /// </summary>
        [OperationContract]
        PelroRio_Get_Rating_Rank[] Get_Rating_Rank(string Rating_Code, string Agency_Code); 

        [OperationContract]
        PelroRio_Get_CommonData_Type[] Get_CommonData_Type(string data_type);

        /// <summary>
        /// Array form of an issuer lookup by name; DB_Get_Issuer_ID returns a bare string instead.
        /// </summary>
        [OperationContract]
        PelroRio_Get_Issuer_Id[] Get_Issuer_Id(string Issuer_Name);

        [OperationContract]
        PelroRio_News_Publish[] DB_GET_News_Details(string I_Note_Master_id, string entity_id);

        /// <summary>
        /// The whole news record goes in one input object and only a bool comes back, so no new ID
        /// is returned.
        /// </summary>
        [OperationContract]
        bool DB_Insert_News_Details(PelroRio_News_Publish_Input objinput);

        [OperationContract]
        string Get_TemplateCode(string strTemplateID);

        /// <summary>
        /// Takes a template code, such as Get_TemplateCode gives for a template ID, not the ID
        /// itself; the activate operation below takes the same.
        /// </summary>
        [OperationContract]
        bool DeactivateAllActiveInactiveBonds(string templateCode);

        [OperationContract]
        bool ActivateAllActiveInactiveBonds(string templateCode);

        /// <summary>
        /// Paging values are strings and come rowsperpage first, the reverse of the PageNo,
        /// RowsPerPage order in Get_Bond_Browser_Data.
        /// </summary>
        [OperationContract]
        PelroRio_Bonds_Online_Offline[] GetBondOfflineDetails(string rowsperpage, string pageno);

        [OperationContract]
        long GetBondMapDetail_Count();

        [OperationContract]
        bool MakeOffline(PelroRio_Bonds_Online_Offline objOnlineOffline,string Template);

        /// <summary>
        /// Keyed by a string ID, while the online/offline record's ID is an int.
        /// </summary>
        [OperationContract]
        bool Delete_Bond_OnOff_Activate(string OffID);

        [OperationContract]
        bool PelroRio_Criteria_Online_Offline_Data(PelroRio_Bonds_Online_Offline objBondsOnlineOffline);

        [OperationContract]
        bool Delete_FCO();


        /// <summary>
        /// Same input and result type as Get_CommonData_Type; only the name tells them apart in
        /// this contract.
        /// </summary>
        [OperationContract]
        PelroRio_Get_CommonData_Type[] Get_CommonData_TypeActiveYN(string data_type);

        [OperationContract]
        PelroRio_Event_Master[] Get_Event();


        [OperationContract]
        PelroRio_Get_AgencyCode[] Get_AgencyCode();
        
        /// <summary>
        /// Same parameters and return type as Insert_Bond_Data_Use_StorPrc; keep both signatures in
        /// step.
        /// </summary>
        [OperationContract]
        string Insert_dataforMakerChecker(string ProductSaveMode, string Note_master_Id, string StrXML, PelroRio_Bonds_Insert_Update_Template_Data objTemplateData, string LoginID);

        [OperationContract]
        Pelrorio_Bonds_Checker_Data_DataContract[] Get_Bonds_Checkerdata(string strCommandId, int EntityID,string login);

        [OperationContract]
        Pelrorio_Bonds_Browser_Data_DataContract_Count[] Get_Bonds_Checkerdata_Count();

        [OperationContract]
        bool CheckMakerChecker(string LoginID,string NoteMasterID);

        [OperationContract]
        Pelrorio_Bonds_Browser_CheckerData_Mapping[] GetCheckerdataMapping(string NoteMasterID);

        [OperationContract]
        bool Reject_dataformakerchecker(string NoteMasterID);

    }

}
