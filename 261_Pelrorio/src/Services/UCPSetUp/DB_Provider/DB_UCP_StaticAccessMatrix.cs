/*
 * Reads and writes the UCP static access matrix and its lookup lists (user groups, products,
 * schemes, templates and their counts) in the common database, returning DataTables, a bool or a
 * count as text. Every method builds its SQL in a StringBuilder, and all but GetProductClass keep
 * the builder and the accessor in the shared SQL and oConn fields. Some methods clear oConn in
 * finally, while the template and count methods reuse it when it is set and leave it in place.
 * BuildInParameters reads oConn, so each caller assigns oConn before calling it. Module and scheme
 * filters take a comma-separated list, or "ALL" to skip the filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.UCPSetUp.DB_Provider
{
    internal class DB_UCP_StaticAccessMatrix
    {
        /// <summary>
        /// Query text for the current call; every method except GetProductClass replaces it on
        /// entry, and some set it to null on exit.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Database accessor for the current call. BuildInParameters creates its parameters through
        /// this field, so it must be set first. DB_Get_Template and the two count methods only
        /// fetch a new accessor when this is null.
        /// </summary>
        private IFINIQDBAccess oConn;

        internal DataTable DB_GetUserGroup()
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Lists each distinct user id with a display label and its application group; for
                // Name "Ops" and U_Id "U7" the label is "Ops - U7". Rows with a NULL Group are
                // dropped, and the list is sorted by the label.
                SQL.AppendLine(" SELECT distinct [U_Id],[Name] + ' - ' + [U_Id] as User_group, [Group] as Application_group FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Users WITH (NOLOCK) ");
                SQL.AppendLine("where [Group] is not null  order by User_group asc");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Both fields are cleared whether the query returned or threw, so a later
                // DB_Get_Template or count call on this instance fetches a fresh accessor.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns the access-matrix rows whose USAM_Target_Value equals UserGroup and whose
        /// USAM_Type equals sType.
        /// </summary>
        internal DataTable DB_GetStaticData(string UserGroup, string sType)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            // Filled in step with the @UserGroup and @sType placeholders added below.
            List<IDbDataParameter> para_List = new List<IDbDataParameter>();
            try
            {
                SQL.AppendLine("SELECT USAM_Type, USAM_Id	,User_Group	,USAM_ButtonVisiblity	,USAM_HedgingTypeVisiblity	,USAM_DefaultHedgingType,USAM_DraftButtonColor	,USAM_SaveButtonColor	,USAM_RepriceButtonColor	,USAM_SimulationButtonColor	,application_group	,USAM_ButtonReadOnly	,USAM_MappedModules	,USAM_MappedSchemes	,USAM_MappedTemplates	,USAM_ButtonDraftCaption	,USAM_ButtonSaveCaption	,USAM_ButtonRepriceCaption	,USAM_ButtonSimulationCaption	,USAM_LabelModuleText	,USAM_LabelAssetText	,USAM_LabelProductText	,USAM_CreatedAt	,USAM_CreatedBy	,USAM_ActiveYN	,USAM_ModifiedBy	,USAM_ModifiedAt	,USAM_EntityLabelName	,USAM_ModuleLabelName	,USAM_SchemeLabelName	,USAM_TemplateLabelName	,USAM_HedgingTypeLabelName	,USAM_DefaultModule	,USAM_DefaultScheme	,USAM_DefaultTemplate	,USAM_LabelEntityText	,USAM_LabelHedgingTypeText	,USAM_LabelSubTemplateText	,USAM_ShowRemark	,USAM_ButtonSequence	,USAM_LabelReadOnly	,USAM_LabelVisibility	,USAM_ShowPayoffGraph	,USAM_ShowTabsVisibility, USAM_ButtonClearCaption, USAM_DefaultMultiUCPTemplate,USAM_MappedMultiUCPTemplates  , USAM_DefaultUserControl, USAM_MappedUserControl, USAM_MappedPostcardTemplates, USAM_DefaultPostcardTemplate, USAM_ShowPelroRioLogo FROM").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Static_Access_Matrix ");
                SQL.AppendLine("WHERE USAM_Target_Value=@UserGroup");
                SQL.AppendLine(" and USAM_Type = @sType");
                // Both filter values are bound as string parameters, so neither is spliced into
                // the SQL text.
                para_List.Add(oConn.GetINParameter("@UserGroup", UserGroup, DbType.String));
                para_List.Add(oConn.GetINParameter("@sType", sType, DbType.String));
                return oConn.GetDataTable(SQL.ToString(), para_List.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Saves one access-matrix entry through the UCP_InsertUpdateStaticAccessMatrix stored
        /// procedure and returns the accessor's bool result. Every argument is passed on as a
        /// string parameter; none is checked or converted here.
        /// </summary>
        internal bool DB_UpdateStaticData(string UserGroup, string ApplicationGroup, string ButtonVisiblity, string HedgingTypeVisiblity, string DefaultHedgingType, string DraftButtonColor, string SaveButtonColor, string RepriceButtonColor, string SimulationButtonColor, string ModuleID, string SchemeCode, string TemplateID, string sButtonReadOnly, string sButtonDraftCation, string sButtonSaveCaption, string sButtonRepriceCaption, string sButtonSimulationCaption, string sLabelModuleText, string sLabelAssetClassText, string sLabelProductText, string sLabelSubTemplateText, string sLabelHedgingTypeText, string sShowRemark, string sDefaultModule, string sDefaultScheme, string sDefaultTemplate, string sLabelEntity, string sButtonSequence, string sLabelVisibility, string sLabelReadOnly, string sShowPayoffGraph, string sShowTabsVisiblity, string sButtonClearCaption, string sMultiUCP_TemplateID, string sDefaultMultiUCPTemplate, string sUserControlID, string sDefaultUserControl, string sPostcardID, string sDefaultPostcard, string sType, string sTarget_Value, string sShowPelroRioLogo)
        {
            SQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            List<IDbDataParameter> lstParam_Ucp = new List<IDbDataParameter>();
            try
            {
                // Fixed array of 42 slots filled by index 0 through 41; a new parameter needs a
                // larger array and the next index, otherwise the assignment throws
                // IndexOutOfRangeException.
                IDbDataParameter[] paraAllLookUpDetails = new IDbDataParameter[42];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                paraAllLookUpDetails[0] = oConn.GetINParameter("@UserGroup", UserGroup, DbType.String);
                paraAllLookUpDetails[1] = oConn.GetINParameter("@ApplicationGroup", ApplicationGroup, DbType.String);
                paraAllLookUpDetails[2] = oConn.GetINParameter("@ButtonVisiblity", ButtonVisiblity, DbType.String);
                paraAllLookUpDetails[3] = oConn.GetINParameter("@HedgingTypeVisiblity", HedgingTypeVisiblity, DbType.String);
                paraAllLookUpDetails[4] = oConn.GetINParameter("@DefaultHedgingType", DefaultHedgingType, DbType.String);
                paraAllLookUpDetails[5] = oConn.GetINParameter("@DraftButtonColor", DraftButtonColor, DbType.String);
                paraAllLookUpDetails[6] = oConn.GetINParameter("@SaveButtonColor", SaveButtonColor, DbType.String);
                paraAllLookUpDetails[7] = oConn.GetINParameter("@RepriceButtonColor", RepriceButtonColor, DbType.String);
                paraAllLookUpDetails[8] = oConn.GetINParameter("@SimulationButtonColor", SimulationButtonColor, DbType.String);
                paraAllLookUpDetails[9] = oConn.GetINParameter("@ModuleID", ModuleID, DbType.String);
                // The SchemeCode argument is bound under the name @SchemeID.
                paraAllLookUpDetails[10] = oConn.GetINParameter("@SchemeID", SchemeCode, DbType.String);
                paraAllLookUpDetails[11] = oConn.GetINParameter("@TemplateID", TemplateID, DbType.String);
                paraAllLookUpDetails[12] = oConn.GetINParameter("@ButtonReadOnly", sButtonReadOnly, DbType.String);
                paraAllLookUpDetails[13] = oConn.GetINParameter("@ButtonDraftCaption", sButtonDraftCation, DbType.String);
                paraAllLookUpDetails[14] = oConn.GetINParameter("@ButtonSaveCaption", sButtonSaveCaption, DbType.String);
                paraAllLookUpDetails[15] = oConn.GetINParameter("@ButtonRepriceCaption", sButtonRepriceCaption, DbType.String);
                paraAllLookUpDetails[16] = oConn.GetINParameter("@ButtonSimulationCaption", sButtonSimulationCaption, DbType.String);
                paraAllLookUpDetails[17] = oConn.GetINParameter("@labelModuleText    ", sLabelModuleText, DbType.String);
                paraAllLookUpDetails[18] = oConn.GetINParameter("@labelAssetText", sLabelAssetClassText, DbType.String);
                paraAllLookUpDetails[19] = oConn.GetINParameter("@labelProductText", sLabelProductText, DbType.String);
                paraAllLookUpDetails[20] = oConn.GetINParameter("@DefaultModule", sDefaultModule, DbType.String);
                paraAllLookUpDetails[21] = oConn.GetINParameter("@DefaultScheme", sDefaultScheme, DbType.String);
                paraAllLookUpDetails[22] = oConn.GetINParameter("@DefaultTemplate", sDefaultTemplate, DbType.String);
                paraAllLookUpDetails[23] = oConn.GetINParameter("@labelSubTemplateText", sLabelSubTemplateText, DbType.String);
                paraAllLookUpDetails[24] = oConn.GetINParameter("@labelHedgingTypeText", sLabelHedgingTypeText, DbType.String);
                paraAllLookUpDetails[25] = oConn.GetINParameter("@ShowRemark", sShowRemark, DbType.String);
                paraAllLookUpDetails[26] = oConn.GetINParameter("@USAM_LabelEntityText", sLabelEntity, DbType.String);
                paraAllLookUpDetails[27] = oConn.GetINParameter("@USAM_ButtonSequence", sButtonSequence, DbType.String);
                paraAllLookUpDetails[28] = oConn.GetINParameter("@USAM_LabelVisibility", sLabelVisibility, DbType.String);
                paraAllLookUpDetails[29] = oConn.GetINParameter("@USAM_LabelReadOnly", sLabelReadOnly, DbType.String);
                paraAllLookUpDetails[30] = oConn.GetINParameter("@USAM_ShowPayoffGraph", sShowPayoffGraph, DbType.String);
                paraAllLookUpDetails[31] = oConn.GetINParameter("@USAM_ShowTabsVisibility", sShowTabsVisiblity, DbType.String);
                paraAllLookUpDetails[32] = oConn.GetINParameter("@ButtonClearCaption", sButtonClearCaption, DbType.String);
                paraAllLookUpDetails[33] = oConn.GetINParameter("@MultiUCP_TemplateID", sMultiUCP_TemplateID, DbType.String);
                paraAllLookUpDetails[34] = oConn.GetINParameter("@DefaultMultiUCPTemplate", sDefaultMultiUCPTemplate, DbType.String);
                paraAllLookUpDetails[35] = oConn.GetINParameter("@UserControlID", sUserControlID, DbType.String);
                paraAllLookUpDetails[36] = oConn.GetINParameter("@DefaultUserControl", sDefaultUserControl, DbType.String);
                paraAllLookUpDetails[37] = oConn.GetINParameter("@Postcard_TemplateID", sPostcardID, DbType.String);
                paraAllLookUpDetails[38] = oConn.GetINParameter("@DefaultPostcardTemplate", sDefaultPostcard, DbType.String);
                paraAllLookUpDetails[39] = oConn.GetINParameter("@sType", sType, DbType.String);
                paraAllLookUpDetails[40] = oConn.GetINParameter("@sTarget_Value", sTarget_Value, DbType.String);
                paraAllLookUpDetails[41] = oConn.GetINParameter("@USAM_ShowPelroRioLogo", sShowPelroRioLogo, DbType.String);

                // Runs the procedure by name with all 42 parameters; the bool comes straight from
                // ExecuteStoredProc.
                return oConn.ExecuteStoredProc("[UCP_InsertUpdateStaticAccessMatrix]", paraAllLookUpDetails);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists products whose Product_Document_Type is UCPQEN or OPSTRP, sorted by name. It uses
        /// a local builder and a local accessor, so it neither reads nor clears the shared SQL and
        /// oConn fields.
        /// </summary>
        internal DataTable GetProductClass()
        {
            StringBuilder SQL;
            try
            {

                SQL = new StringBuilder();
                SQL.Append(" Select Product_Id,Product_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where Product_Document_Type in ('UCPQEN','OPSTRP') order by Product_Name ");

                IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> lstParam_Ucp = new List<IDbDataParameter>();
                // The query has no placeholders, so an empty parameter array is passed.
                return oConn.GetDataTable(SQL.ToString(), lstParam_Ucp.ToArray());

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                SQL = null;
            }
        }

        /// <summary>
        /// Lists active schemes joined to their product class through SC.Misc2 = Product_Id,
        /// optionally limited to the given modules, sorted by Scheme_Name.
        /// </summary>
        public System.Data.DataTable DB_Get_Scheme_Codes(string ModuleID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
               
                List<IDbDataParameter> paraAllLookUpDetails = new List<IDbDataParameter>();

                
                SQL.AppendLine(" Select Product_Id,Scheme_Code, Scheme_Name, Scheme_Alias from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH(NOLOCK)");
                SQL.AppendLine(" inner join " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) on SC.Misc2=PC.Product_Id where Active_YN='Y' ");

                // Only the exact string "ALL" skips the filter; the check is case-sensitive, so
                // "all" is treated as a module id. A null ModuleID passes this check and then
                // throws when BuildInParameters splits it.
                if (ModuleID != "ALL")
                {
                    // For ModuleID "3, 7" this appends "and SC.Misc2 in (@ModuleID0,@ModuleID1)"
                    // and adds parameters with values "3" and "7".
                    SQL.AppendLine("and SC.Misc2 in (" + BuildInParameters(ModuleID, "@ModuleID", paraAllLookUpDetails) + ")"); 
                }   
                SQL.AppendLine(" Order By Scheme_Name Asc");
                return oConn.GetDataTable(SQL.ToString(),paraAllLookUpDetails.ToArray());
            }

            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Lists active templates linked through active scheme-template rows to the given scheme
        /// codes, with layout and control columns, limited to beneficiaries SNDOCG and PPDOCG and
        /// sorted by template name.
        /// </summary>
        internal System.Data.DataTable DB_Get_Template(string I_lngScheme_ID)
        {

            try
            {
                SQL = new StringBuilder();
                // Reuses an accessor left by an earlier call on this instance, and unlike the
                // methods above never clears it afterwards.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }
                List<IDbDataParameter> paraGetRecords = new List<IDbDataParameter>();

                SQL.AppendLine("SELECT ST_Scheme_Code,TM.Template_Id, TM.Template_Code, TM.Template_Name, TM.Misc1,TM.Template_Asset_Class,TM.Price_Yield_Calc_YN,Pricelist_YN,TM.layoutSequence as layout_sequence,TM.Layout_Size as Layout_Size,TM.Layout_Style as Layout_Style");
                SQL.AppendLine(",TM.Control_type as Control_type");
                
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM With(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST With(NOLOCK)");
                SQL.AppendLine(" Where TM.Template_ID = ST.ST_Template_ID And ST.ActiveYN_Flag = 'Y' ");
                // A template whose own ActiveYN_Flag is NULL counts as active; only an explicit
                // value other than 'Y' excludes it. Append without a line break still works
                // because the next fragment begins with a space.
                SQL.Append(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                // As with modules, exactly "ALL" returns templates for every scheme; otherwise
                // "101,102" becomes "ST_Scheme_Code in (@SchemeID0,@SchemeID1)".
                if (I_lngScheme_ID != "ALL")
                {
                    SQL.AppendLine(" And ST_Scheme_Code in (" + BuildInParameters(I_lngScheme_ID, "@SchemeID", paraGetRecords) + ")"); 
                }   
                SQL.AppendLine(" and TM.Beneficiary IN ('SNDOCG','PPDOCG')");
                SQL.AppendLine("Order by template_name ");
                return oConn.GetDataTable(SQL.ToString(), paraGetRecords.ToArray());
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Counts the rows DB_Get_Scheme_Codes returns for the same ModuleID, using the same join,
        /// active filter and module filter, without ordering.
        /// </summary>
        internal string DB_Get_SchemeCount(string ModuleID)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }
                List<IDbDataParameter> paraGetRecords = new List<IDbDataParameter>();

                SQL.AppendLine(" Select count(*) from " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC WITH(NOLOCK)");
                SQL.AppendLine(" inner join " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) on SC.Misc2=PC.Product_Id where Active_YN='Y' ");

                if (ModuleID != "ALL")
                {
                    SQL.AppendLine("and SC.Misc2 in (" + BuildInParameters(ModuleID, "@ModuleID", paraGetRecords) + ")");
                }
              
                // COUNT(*) without GROUP BY yields exactly one row, so Rows[0][0] exists; the
                // number comes back as text, for example "0" when nothing matches.
                return oConn.GetDataTable(SQL.ToString(), paraGetRecords.ToArray()).Rows[0][0].ToString();
            }

            catch (Exception ex)
            {

                throw ex;
            }
        }

        /// <summary>
        /// Counts the rows DB_Get_Template returns for the same scheme list: same tables, active
        /// flags and beneficiary filter, no ordering.
        /// </summary>
        internal string DB_Get_TemplateCount(string SchemeID)
        {

            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }
                List<IDbDataParameter> paraGetRecords = new List<IDbDataParameter>();

                SQL.AppendLine("SELECT count(*)");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM With(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Template ST With(NOLOCK)");
                SQL.AppendLine(" Where TM.Template_ID = ST.ST_Template_ID And ST.ActiveYN_Flag = 'Y' ");
                SQL.Append(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                if (SchemeID != "ALL")
                {
                    SQL.AppendLine(" And ST_Scheme_Code in (" + BuildInParameters(SchemeID, "@SchemeID", paraGetRecords) + ")"); 
                }   
                SQL.AppendLine(" and TM.Beneficiary IN ('SNDOCG','PPDOCG')");
              
                // The single COUNT(*) cell is returned as a string.
                return oConn.GetDataTable(SQL.ToString(), paraGetRecords.ToArray()).Rows[0][0].ToString();
            }

            catch (Exception e)
            {
                throw e;
            }
        }

        private string BuildInParameters(string sValues, string sPrefix, List<IDbDataParameter> paraList)
        {
            List<string> names = new List<string>();
            foreach (string sValue in sValues.Split(','))
            {
                // The suffix is the number of names made so far, so placeholders count from 0 and
                // are unique within one call.
                string sName = sPrefix + names.Count;
                // Spaces are trimmed before quotes, so " 'A1' " binds as A1, while spaces inside
                // the quotes, as in "' A1'", stay in the value.
                paraList.Add(oConn.GetINParameter(sName, sValue.Trim().Trim('\''), DbType.String));
                names.Add(sName);
            }
            return string.Join(",", names);
        }


    }
}
