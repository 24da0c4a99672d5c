/*
 * Exposes a service contract whose operations pass their arguments straight to one
 * database-provider object and return its result. Apart from error translation, the class adds
 * logic in only one place, a table-or-null result. The provider is created once in the constructor
 * and held in a field that every operation on the same service instance shares. Each operation
 * wraps its single call in the same try/catch, which turns any exception into a FaultException
 * carrying only the innermost exception's message. Results come back either as the return value or
 * through ref parameters, which the caller should read only after a normal return.
 */
using System;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Data;
using PelroRio.Services.UCPQEN.DB_Provider;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel.Description;
using System.ServiceModel.Configuration;

namespace PelroRio.Services.UCPQEN
{
    /// <summary>
    /// Every member is an explicit interface implementation, so it can be called only through an
    /// ISrvUCPQEN reference, not through a SrvUCPQEN variable. No service-behavior attribute is set
    /// here, so how many instances exist, and whether calls share one, comes from the host
    /// configuration.
    /// </summary>
    public class SrvUCPQEN : ISrvUCPQEN
    {
        /// <summary>
        /// This is the class's only state: one provider per service instance, assigned in the
        /// constructor and reused unchanged by every operation below.
        /// </summary>
        DB_Provider.UCPQEN oDBUCP;
        /// <summary>
        /// The constructor does nothing but build the provider. Any exception thrown while building
        /// it happens outside the try blocks, so it is not converted into a FaultException the way
        /// operation errors are.
        /// </summary>
        public SrvUCPQEN()
        {
            oDBUCP = new DB_Provider.UCPQEN();
        }

        /// <summary>
        /// The caller's table goes in by ref so the provider can fill it or swap in a new one.
        /// Because the catch rethrows instead of returning, a caller only gets a usable table and
        /// status when the provider call finishes without throwing.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_ChkLike_Dislike_Products(string Note_Master_Id, string I_Login_Id, ref DataTable dtLikes)
        {
            try
            {
                return oDBUCP.DB_ChkLike_Dislike_Products(Note_Master_Id, I_Login_Id, ref dtLikes);
            }
            catch (Exception sex)
            {
                // GetBaseException follows InnerException down to the innermost exception. If the
                // provider throws a wrapper around a SqlException, the fault reason is the
                // SqlException's text alone. Outer messages, exception types and stack traces are
                // dropped, and the client receives an untyped fault holding just that string.
                // Every catch in this class uses the same pattern.
                throw new FaultException(sex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// Only the note master id is sent. The counts come back in the ref table rather than as
        /// scalar values, so the caller has to read them from its rows and columns.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_Get_Visit_Likes_Count(string Note_Master_Id,ref DataTable dtGetVistorsCount)
        {
            try
            {
                return oDBUCP.DB_Get_Visit_Likes_Count(Note_Master_Id, ref dtGetVistorsCount);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Only a status comes back. The caller learns whether the visit was recorded from the
        /// Database_Transaction_Response value alone, with no rows to inspect.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_Update_Visit_Count(string Note_Master_Id, string I_Login_Id)
        {
            try
            {
                return oDBUCP.DB_Update_Visit_Count(Note_Master_Id, I_Login_Id);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// The contract name drops the DB_ prefix that the provider method carries. The long note
        /// id is forwarded unchanged, and the matching rows return in dt_Note_ID.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_Note_ID(long noteid, ref DataTable dt_Note_ID)
        {
            try
            {
                return oDBUCP.DB_Get_Note_ID(noteid, ref dt_Note_ID);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The isin_no string is forwarded as given, with no trimming or validation here. Child
        /// products come back in the ref table.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.GetChildProducts(string isin_no, ref DataTable dtUDF)
        {
            try
            {
                return oDBUCP.DB_GetChildProducts(isin_no, ref dtUDF);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Unlike the other operations, this one turns the provider's status into a table-or-null
        /// result. The table is returned only when the status equals Success, and every other
        /// status collapses to null, so callers cannot tell which non-success value occurred.
        /// </summary>
        DataTable ISrvUCPQEN.Get_Scheme_Code_From_Template_ID(string Template_ID)
        {
            // The table is created here instead of by the caller, and it is given a name. A
            // DataTable without a TableName cannot be serialized, so the name matters once the
            // table is returned across the service boundary.
            DataTable dt1 = new DataTable("SCHEMEnTEMPLATE");
            try
            {
               // The provider fills dt1 through the ref argument. If it assigns a different table,
               // the object returned is that new one, and it may not carry the name set above.
               if (this.oDBUCP.DB_Get_Scheme_Code_From_Template_ID (Template_ID, ref dt1) == Database_Transaction_Response.Success)
                {
                   return dt1;
                }
                else
                    return null;
            }
            catch (Exception sex)
            {
                // Exceptions from the provider become faults rather than a null return, so a null
                // result always means the provider returned a status other than Success.
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// No filter is passed: the provider decides what the full scheme list is, and the whole
        /// result comes back through the ref table.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_Scheme_Code(ref DataTable dtScheme)
        {
            try
            {
                return oDBUCP.DB_Get_Scheme_Code(ref dtScheme);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The long id is forwarded unchanged, and the view rows return through dtScheme_View.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_Scheme_Code_View(long tempalte_id_View, ref DataTable dtScheme_View)
        {
            try
            {
                return oDBUCP.DB_Get_Scheme_Code_View(tempalte_id_View, ref dtScheme_View);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// There are no inputs besides the ref table, which the provider fills with the product
        /// groups.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_ProductGroup(ref DataTable dt_Productgrp)
        {
            try
            {
                return oDBUCP.DB_Get_ProductGroup(ref dt_Productgrp);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The investment code string is passed as is, and the ISIN rows come back in dt_ISIN.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_ISIN(string investment_code, ref DataTable dt_ISIN)
        {
            try
            {
                return oDBUCP.DB_Get_ISIN(investment_code, ref dt_ISIN);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The update returns both a status and a ref table, so the caller can read whatever rows
        /// the provider puts in dtRemark after the remark is written.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Update_Remark(long Note_Id,string Remark, ref DataTable dtRemark)
        {
            try
            {
                return oDBUCP.DB_Update_Remark(Note_Id,Remark, ref dtRemark);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The argument order is kept exactly as the provider expects it: the template name first,
        /// then the note master id, then the result table.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Update_TempalteName(string TemplateName, long notemasteriad, ref DataTable dt_TemplateName)
        {
            try
            {
                return oDBUCP.DB_Update_TemplateName(TemplateName, notemasteriad, ref dt_TemplateName);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// The group name selects the rating rows, which come back through dt_Rating.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_Product_Rating(string GroupName, ref DataTable dt_Rating)
        {
            try
            {
                return oDBUCP.DB_Get_Product_Rating(GroupName, ref dt_Rating);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// This forwards to DB_Update_Remark_PRDCPY, whose name orders its words differently from
        /// the contract's. The user name and modify_time are passed as strings, so any parsing or
        /// formatting of the time is left to the provider.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Update_PRDCPY_Remark(long Note_Id,string Remark, string username, string modify_time, ref DataTable dtRemark)
        {
            try
            {
                return oDBUCP.DB_Update_Remark_PRDCPY(Note_Id,Remark,username,modify_time, ref dtRemark);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The note id and series number go in unchanged. Any rows the provider returns arrive in
        /// dtUDF.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Insert_SeriesNo(long Note_Id, string series_no, ref DataTable dtUDF)
        {
            try
            {
                return oDBUCP.DB_Insert_SeriesNo(Note_Id,series_no, ref dtUDF);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Besides the status, the note master id and the error text come back through ref
        /// parameters. Their values after the call are whatever the provider left in them, so the
        /// caller should check both the status and O_strError before using the id.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Insert_ProductDetails_StoreProc(string I_strXML, string mode, ref int I_strNoteMasterID, ref string O_strError)
        {
            try
            {
                return oDBUCP.DB_Insert_ProductDetails_StoreProc(I_strXML,mode, ref I_strNoteMasterID, ref O_strError);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <param name="strTemplateId"></param>
        /// <param name="dtSubTemplate"></param>
        Database_Transaction_Response ISrvUCPQEN.Get_SubTemplate(string strTemplateId, ref DataTable dtSubTemplate)
        {
            try
            {
                return oDBUCP.DB_Get_SubTemplate(strTemplateId, ref dtSubTemplate);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The template is looked up by its long id, and the result is returned in dtTemplate.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_Template_Code(long tempalte_id_View, ref DataTable dtTemplate)
        {
            try
            {
                return oDBUCP.DB_Get_Template_Code(tempalte_id_View, ref dtTemplate);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// No filter is passed. The currency rows arrive in the table the caller names dtTemplate.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_Denomination_Currency(ref DataTable dtTemplate)
        {
            try
            {
                return oDBUCP.DB_Get_Denomination_Currency(ref dtTemplate);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The long template id selects the control parameters, which the provider places in dt.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Fill_Control_Parameters(long TemplateID, ref DataTable dt)
        {
            try
            {
                return oDBUCP.DB_Fill_Control_Parameters(TemplateID, ref dt);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }



        /// <summary>
        /// This is the longest pass-through. Two ref tables, the metadata and the function
        /// definitions, come back from one provider call. The serial number, underlying count,
        /// edit-mode flag and sub-template name go in unchanged, in the order the provider expects.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Read_Data(string strTableName, int intTemplateID, ref System.Data.DataTable dtMetaData, int intSerialNo, int intUndrLyingCnt, bool blnCNREditMode, ref System.Data.DataTable dtFunctionDefinition, string strSubTemplateName)
        {
            try
            {
                return oDBUCP.DB_Read_Data(strTableName, intTemplateID, ref dtMetaData, intSerialNo, intUndrLyingCnt, blnCNREditMode, ref dtFunctionDefinition, strSubTemplateName);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This maps to the provider's DB_Get_PricePriveder, so when tracing the call, search for
        /// that name rather than the contract name.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_Price_Provider(long template_id_PP, ref DataTable dt_Price_Provider)
        {
            try
            {
                return oDBUCP.DB_Get_PricePriveder(template_id_PP, ref dt_Price_Provider);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The long template id selects the image rows, which come back in dt_image.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_Get_Image(long template_id_image, ref DataTable dt_image)
        {
            try
            {
                return oDBUCP.DB_Get_Image(template_id_image, ref dt_image);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }
        #region ADODAO Methods

        /// <summary>
        /// The provider's bool is returned directly. A false result and a failure are distinct
        /// outcomes, because failures arrive as faults, never as false.
        /// </summary>
        bool ISrvUCPQEN.DB_IsIdentitySet(string tablename, string fieldname)
        {
            try
            {
                return oDBUCP.DB_IsIdentitySet(tablename, fieldname);

            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The provider's int is returned as is. The table and field names are not checked here, so
        /// an empty or unknown name is handled, or rejected, by the provider.
        /// </summary>
        int ISrvUCPQEN.GetNextValue(string I_strTable, string I_strField)
        {
            try
            {
                return oDBUCP.DB_GetNextValue(I_strTable, I_strField);

            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// sr_no is both an input and an output: the value the caller passes may be replaced by the
        /// provider, so callers should read it again after the call. btnUpdate is forwarded as
        /// given, and its effect is decided by the provider.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_Insert_Data(string strTableName, int intTemplateID, string P_strUseMetaDataFieldsInExcel, string strFieldsName, string strValues, bool btnUpdate, ref int sr_no)
        {
            try
            {
                return oDBUCP.DB_Insert_Data(strTableName, intTemplateID, P_strUseMetaDataFieldsInExcel, strFieldsName, strValues, btnUpdate, ref sr_no);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This takes the same arguments as DB_Insert_Data except the ref serial number, so nothing
        /// but the status comes back.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Insert_Intersection_Data(string strTableName, int intTemplateID, string P_strUseMetaDataFieldsInExcel, string strFieldsName, string strValues, bool btnUpdate)
        {
            try
            {
                return oDBUCP.DB_Insert_Intersection_Data(strTableName, intTemplateID, P_strUseMetaDataFieldsInExcel, strFieldsName, strValues, btnUpdate);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The table name, template id and serial number together select the UDF values, which are
        /// returned in dt_Get_UDF_Values.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_Data_FromUDF(string strTableName, int intTemplateID, int Sr_No, ref DataTable dt_Get_UDF_Values)
        {
            try
            {
                return oDBUCP.DB_Get_Data_FromUDF(strTableName, intTemplateID, Sr_No, ref dt_Get_UDF_Values);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }
        #endregion

        /// <summary>
        /// The provider's table is returned directly instead of a status. A caller can only detect
        /// failure as a fault or from whatever table value the provider returns.
        /// </summary>
        DataTable ISrvUCPQEN.DB_GetUDF_Values(string I_strType, string I_strSubType, int entity_id)
        {
            try
            {
                return oDBUCP.DB_GetUDF_Values(I_strType, I_strSubType, entity_id);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The rate comes back through the ref double, so the caller should read dblRate only after
        /// a normal return and a successful status.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.db_GetRate(string strAsset1, ref double dblRate)
        {
            try
            {
                return oDBUCP.db_GetRate(strAsset1, ref dblRate);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// The int template id is forwarded, and the intersection rows come back through dt.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.ChkIntersction(int TemplateID, ref DataTable dt)
        {
            try
            {
                return oDBUCP.DB_ChkIntersction(TemplateID, ref dt);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// XML_String goes in and comes back by ref, so the provider may replace the text the
        /// caller sent with different content.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Insert_FX_XML(int Note_ID, ref string XML_String)
        {
            try
            {
                return oDBUCP.DB_Insert_FX_XML(Note_ID, ref XML_String);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// All five values go in as given and only a status comes out. The deal number is forwarded
        /// as a string.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_Update_UpdateDealsFXUDFS_StoreProc(int intTemplate_id, int intSrNo, string strUdfType, string intDeal_no, string strLoginId)
        {
            try
            {
                return oDBUCP.DB_Update_UpdateDealsFXUDFS_StoreProc(intTemplate_id, intSrNo, strUdfType, intDeal_no, strLoginId);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// This forwards to the provider's DB_Update_ProductDetails_StoreProc, not to a method
        /// named after template names. The resulting template name comes back through
        /// O_StrTemplate_Name.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Update_Template_Name_StoreProc(int I_strNoteMasterID, string deal_input, ref string O_StrTemplate_Name)
        {
            try
            {
                return oDBUCP.DB_Update_ProductDetails_StoreProc(I_strNoteMasterID, deal_input, ref O_StrTemplate_Name);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// All four values are strings, including the verification time, so its format is whatever
        /// the caller sends and the provider accepts.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_Verify_Prod(string Note_Master_id, string Uname, string launchby, string Verified_At)
        {
            try
            {
                return oDBUCP.DB_Verify_Prod(Note_Master_id, Uname, launchby, Verified_At);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// dtrsdetails is passed by value, not by ref, so rows the provider adds or changes are not
        /// sent back to a remote caller. The eleven arguments are forwarded in contract order.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_Insert_Rule_Master_Data(string I_strTemplate_ID, string I_strDescription, string I_strRuleLevel, string I_strUser, string I_strNote_Master_ID, string I_strEvent, string I_strFrequency, string I_startDate, string I_EndDate, string I_OffDays, DataTable dtrsdetails)
        {
            try
            {
                return oDBUCP.DB_Insert_Rule_Master_Data(I_strTemplate_ID, I_strDescription, I_strRuleLevel, I_strUser, I_strNote_Master_ID, I_strEvent, I_strFrequency, I_startDate, I_EndDate, I_OffDays, dtrsdetails);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }



        /// <summary>
        /// The whole schedule arrives as one table, and only the status is returned.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_Insert_Rule_Schedule_Data(DataTable dtInsertData)
        {
            try
            {
                return oDBUCP.DB_Insert_Rule_Schedule_Data(dtInsertData);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Both tables are filled from a single note master id in one provider call, so they are
        /// returned together or not at all.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_Rule_Master_And_Schedule_Details(string note_master_id, ref DataTable dtRuleMaster, ref DataTable dtSchedule)
        {
            try
            {
                return oDBUCP.DB_Get_Rule_Master_And_Schedule_Details(note_master_id, ref dtRuleMaster, ref dtSchedule);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The scheme alias comes last in the parameter list, after the ref table, and it is
        /// forwarded in that same position.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_GetFunctionDescription(string strTemplateId, ref DataTable dtFunDesc, string strSchemeAlias)
        {
            try
            {
                return oDBUCP.DB_GetFunctionDescription(strTemplateId, ref dtFunDesc, strSchemeAlias);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The provider method has no DB_ prefix. The function name, database name, output form and
        /// parameter string are all forwarded as plain text, and the result table comes back by
        /// ref.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.ExecuteFunction(string strFunctionName, string strDBName, string strFunctionOutputForm, string strParam, ref DataTable dtData)
        {
            try
            {
                return oDBUCP.ExecuteFunction(strFunctionName, strDBName, strFunctionOutputForm, strParam, ref dtData);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }


        /// <summary>
        /// The quote id selects the price check rows, which return in dtcheckprice.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_CheckForAllPrice(string strQuote_ID, ref DataTable dtcheckprice)
        {
            try
            {
                return oDBUCP.DB_CheckForAllPrice(strQuote_ID, ref dtcheckprice);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// No filter is passed. Every price provider row comes back in o_dtPairCode.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_Get_All_Of_PriceProvider(ref DataTable o_dtPairCode)
        {
            try
            {
                return oDBUCP.DB_Get_All_Of_PriceProvider(ref o_dtPairCode);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The int template id is forwarded, and the field visibility rows are returned in dt.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.ChkFieldVisibleYN(int TemplateID, ref DataTable dt)
        {
             
             try
            {
                return oDBUCP.DB_ChkFieldVisibleYN(TemplateID, ref dt);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

       /// <summary>
       /// This reads back what Insert_FX_XML stores for a note, returning the rows in dtShow_XML
       /// instead of a string.
       /// </summary>
       Database_Transaction_Response ISrvUCPQEN.Show_FX_XML(int Note_ID, ref DataTable dtShow_XML)
       {
            try
            {
                return oDBUCP.DB_Show_FX_XML(Note_ID, ref dtShow_XML);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Liking and disliking are separate operations. Each takes the note master id and login id
        /// and returns only a status.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_Like_Product(string Note_Master_Id, string I_Login_Id)
        {
            try
            {
                return oDBUCP.DB_Like_Product(Note_Master_Id, I_Login_Id);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The arguments mirror DB_Like_Product exactly, so the two operations differ only in which
        /// provider method they reach.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_Dis_Like_Product(string Note_Master_Id, string I_Login_Id)
        {
            try
            {
                return oDBUCP.DB_Dis_Like_Product(Note_Master_Id, I_Login_Id);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The recommend value is a string forwarded unchanged, and only the status comes back.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_Update_Recommend(int Note_Id, string recommend)
        {
            try
            {
                return oDBUCP.DB_Update_Recommend(Note_Id, recommend);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The note master id is passed as a string here, while DB_Update_Recommend takes an int
        /// note id.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Check_Recommend(string notemasteriad, ref DataTable dt_ChkRecommend)
        {
            try
            {
                return oDBUCP.DB_Check_Recommend(notemasteriad, ref dt_ChkRecommend);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The server date is supplied by the caller, not taken from the service clock. The
        /// generated order number returns through sOrderNo.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_InsertOrder(string sCustId, string sCustName, string sNoteMasterId, double dblNotional, string sLogin, DateTime sServerDate, ref string sOrderNo)
        {
            try
            {
                return oDBUCP.DB_InsertOrder(sCustId, sCustName, sNoteMasterId, dblNotional, sLogin, sServerDate, ref sOrderNo);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Six strings go in, and the new deal id comes back through the ref strDealId.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.InsertDeal(string sBankBaseCcy, string strNoteMasterID, string strAssetClass, string strLoginId, string strEntityID, string strProductName, ref string strDealId)
        {
            try
            {
                return oDBUCP.InsertDeal(sBankBaseCcy, strNoteMasterID, strAssetClass, strLoginId, strEntityID, strProductName, ref strDealId);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// No inputs are needed besides the ref table, which the provider fills with the entities.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_Entity(ref DataTable dtEntity)
        {
            try
            {
                return oDBUCP.DB_Get_Entity(ref dtEntity);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The note master code selects the product name rows, which are returned in
        /// dt_ProductName.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_Product_Name(string note_master_code, ref DataTable dt_ProductName)
        {
            try
            {
                return oDBUCP.DB_Get_Product_Name(note_master_code, ref dt_ProductName);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The contract name Get_PM_ID maps to the provider's DB_Get_Plan_PM_ID.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_PM_ID(string Plan_Name, ref DataTable dt_Plan_PM_Id)
        {
            try
            {
                return oDBUCP.DB_Get_Plan_PM_ID(Plan_Name, ref dt_Plan_PM_Id);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Both the investment code and the note id are forwarded, and the rows come back in the
        /// table named dt_ISIN.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_Get_RefNO(string investment_code, int note_id, ref DataTable dt_ISIN)
        {
            try
            {
                return oDBUCP.DB_Get_RefNO(investment_code, note_id, ref dt_ISIN);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The contract uses Get_series_no while the provider uses DB_Get_Series_No; only the ref
        /// table is passed.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_series_no(ref DataTable dt_series_no)
        {
            try
            {
                return oDBUCP.DB_Get_Series_No(ref dt_series_no);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The table name is forwarded as is. The serial number rows come back in dt_sr_no.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_Sr_No(string strTableName, ref DataTable dt_sr_no)
        {
            try
            {
                return oDBUCP.DB_Get_Sr_No(strTableName, ref dt_sr_no);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// The note id, plan name and parent id go in, and the provider's resulting rows come back
        /// in dt_Insert_Plan.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Insert_Product_Plan(int Note_Id, string plan_name, int Parent_PM_Id,ref DataTable dt_Insert_Plan)
        {
            try
            {
                return oDBUCP.DB_Insert_ProductPlan(Note_Id, plan_name, Parent_PM_Id,ref dt_Insert_Plan);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// There are no inputs besides the ref table for the RM list.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_RM_List_From_Login(ref DataTable dtRM)
        {
            try
            {
                return oDBUCP.DB_Get_RM_List_From_Login(ref dtRM);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }
        
        /// <summary>
        /// This returns a string rather than a status, alongside the ref table. The string is the
        /// provider's return value, unchanged.
        /// </summary>
        string ISrvUCPQEN.DB_Get_UDFDATA(string templateID,ref DataTable dtUDF,string UDFsearch)
        {
            try
            {
                return oDBUCP.DB_Get_UDFDATA(templateID,ref dtUDF,UDFsearch);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Both ids are ints, and the customer rows arrive in dtCust_Details.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_CustomerDetails_StoreProc(int I_strNoteMasterID, int entityid, ref DataTable dtCust_Details)
        {
            try
            {
                return oDBUCP.DB_Get_CustomerDetails_StoreProc(I_strNoteMasterID, entityid, ref dtCust_Details);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Five values go in, and the token rows come back through dt_Token.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Generate_Token_StoreProc(string Customer_Id, int planid, string loginid, int entityid,string Exe_Name, ref DataTable dt_Token)
        {
            try
            {
                return oDBUCP.DB_Generate_Token_StoreProc(Customer_Id,planid, loginid, entityid, Exe_Name, ref dt_Token);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// No filter is passed. All product plan rows come back in dtProductPlan.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_Product_Plan(ref DataTable dtProductPlan)
        {
            try
            {
                return oDBUCP.DB_Get_Product_Plan(ref dtProductPlan);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }

        #region Get Tab Details
        /// <summary>
        /// The provider method is Get_TabDetails, with no DB_ prefix, and the tab rows come back
        /// through dtTabDetails.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.Get_TabDetails(int intTemplateId,ref DataTable dtTabDetails)
        {
            try
            {
                return  oDBUCP.Get_TabDetails(intTemplateId,ref dtTabDetails);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }
        #endregion

        #region Insert UCP_START_TO_END

        /// <summary>
        /// The note master id goes in as a string, and whatever rows the provider returns come back
        /// in dtRec.
        /// </summary>
        Database_Transaction_Response ISrvUCPQEN.DB_Insert_UCPStartToEnd(string sNMID, ref DataTable dtRec)
        {
            try
            {
                return oDBUCP.DB_Insert_UCPStartToEnd(sNMID, ref dtRec);
            }
            catch (Exception sex)
            {
                throw new FaultException(sex.GetBaseException().Message);
            }
        }
        #endregion

    }
}
