/*
 * Declares the WCF contract for product notes and templates built around DataTables. It covers
 * visit and like counts; scheme, template, ISIN and rating lookups; metadata-driven reads and
 * inserts of template data; rule master and schedule data; function execution; and orders, deals,
 * customers, tokens and product plans. Most operations return a Database_Transaction_Response and
 * hand their data back through a ref DataTable. Across a WCF call that table is serialized into
 * the request and again into the reply, so the caller's variable ends up holding the table the
 * service filled. A few operations return a DataTable, bool, int or string directly instead.
 */
using System;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Data;

using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UCPQEN
{
    /// <summary>
    /// Every DataTable crossing this contract, whether returned or passed by ref, must have a
    /// TableName set, or WCF serialization fails.
    /// </summary>
    [ServiceContract()]
    interface ISrvUCPQEN
    {
        [OperationContract()]
        Database_Transaction_Response DB_Update_Visit_Count(string Note_Master_Id, string I_Login_Id);

        /// <summary>
        /// dtLikes travels to the service as well as back, so a large table passed in adds to the
        /// request size even though the reply replaces it.
        /// </summary>
        [OperationContract()]
        Database_Transaction_Response DB_ChkLike_Dislike_Products(string Note_Master_Id, string I_Login_Id, ref DataTable dtLikes);

        [OperationContract()]
        Database_Transaction_Response DB_Get_Visit_Likes_Count(string Note_Master_Id, ref DataTable dtGetVistorsCount);

        [OperationContract()]
        Database_Transaction_Response Get_Note_ID(long noteid, ref DataTable dt_Note_ID);

        [OperationContract()]
        Database_Transaction_Response GetChildProducts(string isin_no, ref DataTable dtUDF);

        /// <summary>
        /// Unlike its neighbours, this returns the DataTable directly rather than filling a ref
        /// table, so there is no Database_Transaction_Response for the caller to inspect.
        /// </summary>
        [OperationContract()]
        DataTable Get_Scheme_Code_From_Template_ID(string Template_ID);

        [OperationContract()]
        Database_Transaction_Response Get_Scheme_Code(ref DataTable dtScheme);

        [OperationContract()]
        Database_Transaction_Response Get_Scheme_Code_View(long tempalte_id_View, ref DataTable dtScheme_View);

        [OperationContract()]
        Database_Transaction_Response Get_ProductGroup(ref DataTable dt_Productgrp);

        [OperationContract()]
        Database_Transaction_Response Get_ISIN(string investment_code, ref DataTable dt_ISIN);

        [OperationContract()]
        Database_Transaction_Response Update_Remark(long Note_Id, string Remark, ref DataTable dtRemark);


        [OperationContract()]
        Database_Transaction_Response Update_TempalteName(string TemplateName, long notemasteriad, ref DataTable dt_TemplateName);

        [OperationContract()]
        Database_Transaction_Response Get_Product_Rating(string GroupName, ref DataTable dt_Rating);



        [OperationContract()]
        Database_Transaction_Response Update_PRDCPY_Remark(long Note_Id, string Remark, string username, string modify_time, ref DataTable dtRemark);



        [OperationContract()]
        Database_Transaction_Response Insert_SeriesNo(long Note_Id, string series_no, ref DataTable dtUDF);

        /// <summary>
        /// The product definition goes in as an XML string. Two ref outputs come back alongside the
        /// transaction response: the note master id as an int and an error text.
        /// </summary>
        [OperationContract()]
        Database_Transaction_Response Insert_ProductDetails_StoreProc(string I_strXML, string mode, ref int I_strNoteMasterID, ref string O_strError);

        //For Intersection deal entry and subtemplate insertion
        [OperationContract()]
        Database_Transaction_Response Get_SubTemplate(string strTemplateId, ref DataTable dtSubTemplate);
        //Intersection deal entry
        [OperationContract()]
        Database_Transaction_Response Get_Template_Code(long tempalte_id_View, ref DataTable dtTemplate);

        //To get denomination currency
        [OperationContract()]
        Database_Transaction_Response Get_Denomination_Currency(ref DataTable dtTemplate);

        [OperationContract()]
        Database_Transaction_Response Fill_Control_Parameters(long TemplateID, ref DataTable dt);

        /// <summary>
        /// Two ref tables, metadata and function definitions, are both filled in the reply. Serial
        /// number, underlying count, edit mode and sub-template name go in as plain inputs.
        /// </summary>
        [OperationContract()]
        Database_Transaction_Response Read_Data(string strTableName, int intTemplateID, ref DataTable dtMetaData, int intSerialNo, int intUndrLyingCnt, bool blnCNREditMode, ref DataTable dtFunctionDefinition, string strSubTemplateName);

        [OperationContract()]
        Database_Transaction_Response Get_Price_Provider(long template_id_PP, ref DataTable dt_Price_Provider);

        [OperationContract()]
        Database_Transaction_Response DB_Get_Image(long template_id_image, ref DataTable dt_image);

        /// <summary>
        /// These two return plain values rather than a transaction response: a bool for the
        /// identity check and an int for the next value of a table field.
        /// </summary>
        [OperationContract()]
        bool DB_IsIdentitySet(string tablename, string fieldname);

        [OperationContract()]
        int GetNextValue(string I_strTable, string I_strField);

        /// <summary>
        /// Table name, field names and values all arrive as strings. sr_no is the only ref output
        /// and returns to the caller after the insert.
        /// </summary>
        [OperationContract()]
        Database_Transaction_Response DB_Insert_Data(string strTableName, int intTemplateID, string P_strUseMetaDataFieldsInExcel,
    string strFieldsName, string strValues, bool btnUpdate, ref int sr_no);

        /// <summary>
        /// Takes the same inputs as DB_Insert_Data but has no ref sr_no, so the caller receives no
        /// serial number back.
        /// </summary>
        [OperationContract()]
        Database_Transaction_Response Insert_Intersection_Data(string strTableName, int intTemplateID, string P_strUseMetaDataFieldsInExcel,
string strFieldsName, string strValues, bool btnUpdate);

        [OperationContract()]
        Database_Transaction_Response Get_Data_FromUDF(string strTableName, int intTemplateID, int Sr_No, ref DataTable dt_Get_UDF_Values);

        [OperationContract()]
        DataTable DB_GetUDF_Values(string I_strType, string I_strSubType, int entity_id);

        /// <summary>
        /// The rate is returned through a ref Double rather than through a table.
        /// </summary>
        [OperationContract()]
        Database_Transaction_Response db_GetRate(string strAsset1, ref Double dblRate);

        [OperationContract()]
        Database_Transaction_Response ChkIntersction(int TemplateID, ref DataTable dt);

        [OperationContract()]
        Database_Transaction_Response Insert_FX_XML(int Note_ID, ref string XML_String);

        [OperationContract()]
        Database_Transaction_Response DB_Update_UpdateDealsFXUDFS_StoreProc(int intTemplate_id, int intSrNo, string strUdfType, string intDeal_no, string strLoginId);

        [OperationContract()]
        Database_Transaction_Response Update_Template_Name_StoreProc(int I_strNoteMasterID, string deal_input, ref string O_StrTemplate_Name);

        [OperationContract()]
        Database_Transaction_Response DB_Verify_Prod(string Note_Master_id, string Uname, string launchby, string Verified_At);

        /// <summary>
        /// Rule settings, dates included, arrive as strings. The detail rows come in a DataTable
        /// passed one way only, since it is not ref.
        /// </summary>
        [OperationContract()]
        Database_Transaction_Response DB_Insert_Rule_Master_Data(string I_strTemplate_ID, string I_strDescription, string I_strRuleLevel,
    string I_strUser, string I_strNote_Master_ID, string I_strEvent, string I_strFrequency, string I_startDate, string I_EndDate, string I_OffDays, DataTable dtrsdetails);

        [OperationContract()]
        Database_Transaction_Response DB_Insert_Rule_Schedule_Data(DataTable dtInsertData);

        /// <summary>
        /// Fills two tables in one reply: the rule master rows and their schedule rows.
        /// </summary>
        [OperationContract]
        Database_Transaction_Response Get_Rule_Master_And_Schedule_Details(string note_master_id, ref DataTable dtRuleMaster, ref DataTable dtSchedule);

        /// <summary>
        /// The strSchemeAlias default applies only to direct C# callers; WCF metadata does not
        /// carry it.
        /// </summary>
        [OperationContract()]
        Database_Transaction_Response DB_GetFunctionDescription(string strTemplateId, ref DataTable dtFunDesc, string strSchemeAlias = "");

        /// <summary>
        /// Function name, database name, output form and parameters are all passed as strings, and
        /// the result rows come back in dtData.
        /// </summary>
        [OperationContract()]
        Database_Transaction_Response ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam, ref DataTable dtData);

        [OperationContract()]
        Database_Transaction_Response DB_CheckForAllPrice(string strQuote_ID, ref DataTable dtcheckprice);

        [OperationContract()]
        Database_Transaction_Response DB_Get_All_Of_PriceProvider(ref DataTable o_dtPairCode);

        [OperationContract()]
        Database_Transaction_Response ChkFieldVisibleYN(int TemplateID, ref DataTable dt);

        [OperationContract()]
        Database_Transaction_Response Show_FX_XML(int Note_ID, ref DataTable dtShow_XML);

        [OperationContract()]
        Database_Transaction_Response DB_Like_Product(string Note_Master_Id, string I_Login_Id);

        [OperationContract()]
        Database_Transaction_Response DB_Dis_Like_Product(string Note_Master_Id, string I_Login_Id);

        [OperationContract()]
        Database_Transaction_Response DB_Update_Recommend(int Note_Id, string recommend);

        [OperationContract()]
        Database_Transaction_Response Check_Recommend(string notemasteriad, ref DataTable dt_ChkRecommend);

        /// <summary>
        /// The order number is returned through the ref string. Notional is a double, and the
        /// caller supplies the server date.
        /// </summary>
        [OperationContract()]
        Database_Transaction_Response DB_InsertOrder(string sCustId, string sCustName, string sNoteMasterId, double dblNotional, string sLogin, DateTime sServerDate, ref string sOrderNo);

        /// <summary>
        /// The new deal id comes back through the ref strDealId.
        /// </summary>
        [OperationContract]
        Database_Transaction_Response InsertDeal(string sBankBaseCcy, string strNoteMasterID, string strAssetClass, string strLoginId, string strEntityID, string strProductName, ref string strDealId);

        [OperationContract]
        Database_Transaction_Response Get_Entity(ref DataTable dtEntity);

        [OperationContract]
        Database_Transaction_Response Get_Product_Name(string note_master_code, ref DataTable dt_ProductName);

        [OperationContract]
        Database_Transaction_Response Get_PM_ID(string Plan_Name, ref DataTable dt_Plan_PM_Id);

        [OperationContract]
        Database_Transaction_Response DB_Get_RefNO(string investment_code, int note_id, ref DataTable dt_ISIN);

        [OperationContract]
        Database_Transaction_Response Get_series_no(ref DataTable dt_series_no);

        [OperationContract]
        Database_Transaction_Response Get_Sr_No(string strTableName, ref DataTable dt_sr_no);

        [OperationContract]
        Database_Transaction_Response Insert_Product_Plan(int Note_Id, string plan_name, int Parent_PM_Id, ref DataTable dt_Insert_Plan);

        [OperationContract]
        Database_Transaction_Response Get_RM_List_From_Login(ref DataTable dtRM);

        /// <summary>
        /// Returns a string and fills dtUDF by ref, instead of returning a transaction response.
        /// </summary>
        [OperationContract()]
        string DB_Get_UDFDATA(string templateID, ref DataTable dtUDF, string UDFsearch);

        [OperationContract]
        Database_Transaction_Response Get_CustomerDetails_StoreProc(int I_strNoteMasterID, int entityid, ref DataTable dtCust_Details);

        /// <summary>
        /// Customer, plan, login, entity and executable name go in, and the token data comes back
        /// in dt_Token.
        /// </summary>
        [OperationContract]
        Database_Transaction_Response Generate_Token_StoreProc(string Customer_Id, int planid, string loginid, int entityid, string Exe_Name, ref DataTable dt_Token);

        [OperationContract]
        Database_Transaction_Response Get_Product_Plan(ref DataTable dtProductPlan);

        [OperationContract()]
        Database_Transaction_Response Get_TabDetails(int intTemplateId, ref DataTable dtTabDetails);

        /// <summary>
        /// Takes the note master id as a string and returns the resulting rows in dtRec.
        /// </summary>
        [OperationContract()]
        Database_Transaction_Response DB_Insert_UCPStartToEnd(string sNMID, ref DataTable dtRec);
    }
}
