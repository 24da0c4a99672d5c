/*
 * Reads access and catalogue data for deal-entry screens from the common database: a user's
 * entities and login U_Id, then the products, schemes and templates they may see, then the tabs
 * mapped to a template. The product, scheme and template lookups share one pattern. All active
 * rows of UCP_Static_Access_Matrix are loaded, and a rule for the login wins over one for the user
 * group, which wins over one for the entity. In "UCPQEN" mode the chosen row's mapped list narrows
 * the catalogue query. The tab lookup runs a stored procedure and may replace the "MPG Master" tab
 * with one tab per blotter code the user holds, fetched through DB_get_blottercode. Every method
 * builds SQL in the shared SQLData field and queries through the shared oConn field, replacing
 * both on entry and nulling them in finally, so calls on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Microsoft.SqlServer.Server;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.UCPCTL.Common;
using System.Xml.XPath;

namespace PelroRio.Services.UCPCTL.DB_Provider
{
    internal partial class DB_UCPCTL
    {
        #region "Variables"
        /// <summary>
        /// Query text under construction; each method starts it afresh and sets it to null when
        /// done, so its contents never outlive a call.
        /// </summary>
        private StringBuilder SQLData;
        /// <summary>
        /// Accessor for the common database, fetched from the factory inside each method and
        /// dropped in finally; a nested call such as DB_get_blottercode clears it for the caller as
        /// well.
        /// </summary>
        private IFINIQDBAccess oConn;
        private String Username;
        New_Log LogExecution;
        #endregion
        #region "Methods"

        /// <summary>
        /// Returns Entity_ID, Entity_Name and Entity_code for each active entity where the user is
        /// mapped as member type 'L', sorted by entity name. DISTINCT collapses repeated mappings
        /// of the same entity. A null user ID is bound as an empty string instead of failing.
        /// </summary>
        internal DataTable DB_GetEntity(string StrUserID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // The database name is prefixed to each table with "..", so the query resolves in
                // the common database under the default schema.
                SQLData.AppendLine("SELECT DISTINCT EMM.Entity_ID,EM.Entity_Name,EM.Entity_code  FROM").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map EMM ");
                SQLData.AppendLine(DB_Com_Methods.WNLC()).Append(", ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM  ").Append(DB_Com_Methods.WNLC());
                // Entity_Master and Entity_Member_Map are joined by comma syntax, with the
                // Entity_Id match kept in the WHERE clause. Only the member ID is a parameter; the
                // other conditions are literals.
                SQLData.Append(" WHERE EMM.Member_Type = 'L' AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y' AND Member_ID=@Member_ID ORDER BY EM.Entity_Name");
                IDbDataParameter[] pmsParams = new IDbDataParameter[1];
                pmsParams[0] = oConn.GetINParameter("@Member_ID", StrUserID ?? "", DbType.String);
                return oConn.GetDataTable(SQLData.ToString(), pmsParams);

            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Looks up the U_Id of a login, matching L_ID case-insensitively by upper-casing both
        /// sides. Returns the first matching U_Id as text, or null when no login matches.
        /// </summary>
        internal string DB_GetUserGroup(string sLogin)
        {
            DataTable dtGetUserGroup = new DataTable();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQLData.AppendLine("SELECT U_Id FROM");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK)");
                SQLData.Append("Where UPPER(L_ID)=@L_ID");
                IDbDataParameter[] pmsParams = new IDbDataParameter[1];
                // The login is trimmed and upper-cased before binding so that it compares against
                // UPPER(L_ID). A null login throws here because Trim is called on it directly, and
                // that exception is rethrown.
                pmsParams[0] = oConn.GetINParameter("@L_ID", sLogin.Trim().ToUpper(), DbType.String);
                dtGetUserGroup = oConn.GetDataTable(SQLData.ToString(), pmsParams);
                // Only the first row is read; if several logins match after upper-casing, the
                // database's row order decides which one is returned.
                if (dtGetUserGroup.Rows.Count > 0)
                {
                    return dtGetUserGroup.Rows[0]["U_Id"].ToString();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns Product_Id and Product_Name from Product_Class for document types 'UCPQEN' and
        /// 'OPSTRP', ordered by name. In "UCPQEN" mode the result is narrowed by the
        /// usam_MappedModules value of the winning access-matrix rule. In any other mode, or when
        /// no rule matches or its list is empty, every product of those two types is returned.
        /// LoginID, sUserGroup and iEntityId are compared with USAM_Target_Value as text.
        /// </summary>
        internal DataTable DB_GetProductClass(String sUserGroup, string StrMode, string LoginID, string iEntityId)
        {
            DataTable dt = null;
            DataTable dtTempUserGroup = null;
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData = new StringBuilder();
                string strAssetClass = "";
                // All active access-matrix rows are read once into memory. The Login, User Group
                // and Entity matches below are then filtered with DataTable.Select instead of
                // further queries.
                SQLData.Append("SELECT usam_MappedModules, USAM_Type, USAM_Target_Value FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Static_Access_Matrix  ").Append(DB_Com_Methods.WNLC() + " where USAM_ActiveYN='Y'");
                dt = oConn.GetDataTable(SQLData.ToString());


                // Precedence is fixed by the else-if order: a rule for the login wins, then one
                // for the user group, then one for the entity, and only the first tier with any
                // match is copied. Each ID goes through EscapeFilterValue so that a quote inside
                // it can't end the filter literal. For example, when rules exist for login "U1"
                // and for its group, only the "U1" rows are copied.
                if (dt.Select("USAM_Type='Login' AND USAM_Target_Value ='" + EscapeFilterValue(LoginID) + "'").Length > 0)
                {
                    // Clone copies the columns without the rows, so ImportRow can add the matched
                    // rows to an empty table of the same shape.
                    dtTempUserGroup = dt.Clone();
                    foreach (DataRow drLogin in dt.Select("USAM_Type='Login' AND USAM_Target_Value ='" + EscapeFilterValue(LoginID) + "'"))
                    {
                        dtTempUserGroup.ImportRow(drLogin);
                    }
                }
                else if (dt.Select("USAM_Type='User Group' AND USAM_Target_Value ='" + EscapeFilterValue(sUserGroup) + "'").Length > 0)
                {
                    dtTempUserGroup = dt.Clone();
                    foreach (DataRow drGroup in dt.Select("USAM_Type='User Group' AND USAM_Target_Value ='" + EscapeFilterValue(sUserGroup) + "'"))
                    {
                        dtTempUserGroup.ImportRow(drGroup);
                    }
                }
                else if (dt.Select("USAM_Type='Entity' AND USAM_Target_Value='" + EscapeFilterValue(iEntityId) + "'").Length > 0)
                {
                    dtTempUserGroup = dt.Clone();
                    foreach (DataRow drEntity in dt.Select("USAM_Type='Entity' AND USAM_Target_Value='" + EscapeFilterValue(iEntityId) + "'"))
                    {
                        dtTempUserGroup.ImportRow(drEntity);
                    }
                }

                // dtTempUserGroup stays null when no tier matched. A non-null table always holds
                // at least one row here, because it is built only after Select found matches.
                if (dtTempUserGroup == null)
                {
                    strAssetClass = "";
                }
                else if (dtTempUserGroup.Rows.Count > 0)
                {
                    // Only the first matched row counts; further rules in the same tier are copied
                    // but ignored.
                    strAssetClass = dtTempUserGroup.Rows[0]["usam_MappedModules"].ToString();
                }
                SQLData = new StringBuilder();
                SQLData.Append(" Select Product_Id,Product_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class ").Append(DB_Com_Methods.WNLC());
                SQLData.AppendLine(" Where Product_Document_Type in ('UCPQEN','OPSTRP')");
                // The mapped module list is pasted into the IN clause as raw SQL text, so it must
                // already be a comma-separated list of product IDs. For example, "3,7" gives "AND
                // Product_Id in ( 3,7)". The single & evaluates both tests, which changes nothing
                // here because neither has side effects.
                if (strAssetClass != "" & StrMode == "UCPQEN")
                {
                    SQLData.AppendLine("AND Product_Id in ( " + strAssetClass + ")");
                }
                SQLData.AppendLine("order by Product_Name");
                // A fresh accessor is fetched for the catalogue query, and an empty parameter
                // array is passed because this query binds no parameters.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                List<IDbDataParameter> vTmpPList = new List<IDbDataParameter>();
                return oConn.GetDataTable(SQLData.ToString(), vTmpPList.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;

            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the active schemes of one module, with their product columns, ordered by scheme
        /// name; the module is matched on SC.Misc2, which is the column the join ties to
        /// Product_Id. The rule is chosen with the same login, user-group, entity precedence as
        /// DB_GetProductClass, but USAM_MappedSchemes is read. In "UCPQEN" mode the result is
        /// narrowed to that list. When SLoginFvtsTemplates is also "Y", only schemes that have a
        /// template among the login's favourites are kept.
        /// </summary>
        internal DataTable DB_GetScheme(string SLoginFvtsTemplates, string StrMode, string StrUserID, string ModuleId, string sUserGroup, string iEntityId)
        {
            DataTable dt = null;
            SQLData = new StringBuilder();
            DataTable dtTempUserGroup = null;
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor((DBN.CommonDBName));
            try
            {
                SQLData.Append("SELECT USAM_MappedSchemes, USAM_Type, USAM_Target_Value FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Static_Access_Matrix ").Append(DB_Com_Methods.WNLC() + " where ");
                SQLData.AppendLine(" USAM_ActiveYN='Y'");
                dt = oConn.GetDataTable(SQLData.ToString());

                string strScheme;
                // StrUserID is matched against Login rules here, and in favourites mode it is
                // later bound as the favourites login as well.
                if (dt.Select("USAM_Type='Login' AND USAM_Target_Value='" + EscapeFilterValue(StrUserID) + "'").Length > 0)
                {
                    dtTempUserGroup = dt.Clone();
                    foreach (DataRow drLogin in dt.Select("USAM_Type='Login' AND USAM_Target_Value='" + EscapeFilterValue(StrUserID) + "'"))
                    {
                        dtTempUserGroup.ImportRow(drLogin);
                    }
                }
                else if (dt.Select("USAM_Type='User Group' AND USAM_Target_Value ='" + EscapeFilterValue(sUserGroup) + "'").Length > 0)
                {
                    dtTempUserGroup = dt.Clone();
                    foreach (DataRow drGroup in dt.Select("USAM_Type='User Group' AND USAM_Target_Value='" + EscapeFilterValue(sUserGroup) + "'"))
                    {
                        dtTempUserGroup.ImportRow(drGroup);
                    }
                }
                else if (dt.Select("USAM_Type='Entity' AND USAM_Target_Value='" + EscapeFilterValue(iEntityId) + "'").Length > 0)
                {
                    dtTempUserGroup = dt.Clone();
                    foreach (DataRow drEntity in dt.Select("USAM_Type='Entity' AND USAM_Target_Value='" + EscapeFilterValue(iEntityId) + "'"))
                    {
                        dtTempUserGroup.ImportRow(drEntity);
                    }
                }

                if (dtTempUserGroup == null)
                {
                    strScheme = "";
                }
                else
                {
                    // Rows[0] is present whenever dtTempUserGroup is set, since that table is
                    // built only after a non-empty Select.
                    strScheme = dtTempUserGroup.Rows[0]["USAM_MappedSchemes"].ToString();
                }
                SQLData = new StringBuilder();
                List<IDbDataParameter> vTmpPList = new List<IDbDataParameter>();
                SQLData.AppendLine("SELECT DISTINCT Scheme_Alias,Scheme_Code,Scheme_Name ,Product_Name,Product_Id,Product_Code,PC_Misc1,Strategy_Prefix,SC.Misc5");
                // DISTINCT removes the duplicate scheme rows that the favourites joins below
                // produce when a scheme has several favourite templates.
                SQLData.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC WITH(NOLOCK) inner join ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC  WITH(NOLOCK) on SC.Misc2=PC.Product_Id ");
                // The three joins go from scheme to template to favourite: Scheme_Template links
                // the scheme code, template_master links the template, and Login_Favourites
                // supplies the rows whose filter value is that template ID. The joins must come
                // before the WHERE clause, and their filters are added after it.
                if (SLoginFvtsTemplates == "Y" & StrMode == "UCPQEN")
                {
                    SQLData.AppendLine("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template ST ").Append(DB_Com_Methods.WNLC()).Append(" ON ST.ST_Scheme_Code = SC.Scheme_Code ");
                    SQLData.AppendLine("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..template_master TM ").Append(DB_Com_Methods.WNLC()).Append(" on TM.Template_id=ST.ST_Template_ID ");
                    SQLData.AppendLine("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Favourites LF ").Append(DB_Com_Methods.WNLC()).Append(" on LF.LF_Filter_Value=TM.template_id ");

                }
                SQLData.AppendLine("where  Active_YN='Y' ");
                if (SLoginFvtsTemplates == "Y" & StrMode == "UCPQEN")
                {
                    SQLData.Append("and LF_Filter_Type='Template'");
                    SQLData.Append("and lf_loginID=@LoginID ");
                    vTmpPList.Add(oConn.GetINParameter("@LoginID", StrUserID ?? "", DbType.String));
                }
                // The module filter applies in every mode and is always bound as a parameter; a
                // null ModuleId is sent as an empty string.
                SQLData.Append("and SC.Misc2=@ModuleId ");
                vTmpPList.Add(oConn.GetINParameter("@ModuleId", ModuleId ?? "", DbType.String));
                // As with products, the scheme list is inserted unquoted, so it must already be a
                // valid SQL list of scheme codes.
                if (strScheme != "" & StrMode == "UCPQEN")
                {
                    SQLData.AppendLine("AND Scheme_Code in (" + strScheme + ")");
                }
                SQLData.AppendLine("order by Scheme_Name");
                return oConn.GetDataTable(SQLData.ToString(), vTmpPList.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the active templates mapped to one scheme, with their layout, leg and schedule
        /// settings, ordered by template name. sControlType picks which mapped-template column of
        /// the access matrix is read, and the rule is chosen by the same login, user-group, entity
        /// precedence. "UCPQEN" mode adds a beneficiary filter and the mapped-template list. In
        /// that mode, sGetLogInFvtsTemplate "Y" keeps only the login's favourite templates.
        /// </summary>
        internal DataTable DB_GetTemplate(long sSchemeId, string StrUserID, string StrMode, string sGetLogInFvtsTemplate, string sUserGroup, string sControlType, string iEntityId)
        {
            DataTable dt = null;
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            DataTable dtTempUserGroup = null;
            try
            {
                string StrTemplate = "";
                // The match ignores case because the control type is upper-cased, so a null
                // sControlType throws here. Whichever column is chosen is aliased MappedTemplates,
                // so the code below reads one name. For example, "postcard" reads
                // USAM_MappedPostcardTemplates.
                switch (sControlType.ToUpper())
                {
                    case ("DEAL ENTRY"):
                        SQLData.Append("SELECT USAM_MappedTemplates AS MappedTemplates, USAM_Type, USAM_Target_Value FROM ");
                        break;
                    case ("MULTIUCP"):
                        SQLData.Append("SELECT USAM_MappedMultiUCPTemplates AS MappedTemplates, USAM_Type, USAM_Target_Value FROM ");
                        break;
                    case ("POSTCARD"):
                        SQLData.Append("SELECT USAM_MappedPostcardTemplates AS MappedTemplates, USAM_Type, USAM_Target_Value FROM ");
                        break;
                    // Any other control type, including an empty one, falls back to
                    // USAM_MappedUserControl.
                    default:
                        SQLData.Append("SELECT USAM_MappedUserControl AS MappedTemplates, USAM_Type, USAM_Target_Value FROM ");
                        break;
                }
                SQLData.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Static_Access_Matrix ").Append(DB_Com_Methods.WNLC() + " where ");
                SQLData.AppendLine("USAM_ActiveYN='Y'");
                dt = oConn.GetDataTable(SQLData.ToString());
                if (dt.Select("USAM_Type='Login' AND USAM_Target_Value='" + EscapeFilterValue(StrUserID) + "'").Length > 0)
                {
                    dtTempUserGroup = dt.Clone();
                    foreach (DataRow drLogin in dt.Select("USAM_Type='Login' AND USAM_Target_Value='" + EscapeFilterValue(StrUserID) + "'"))
                    {
                        dtTempUserGroup.ImportRow(drLogin);
                    }
                }
                else if (dt.Select("USAM_Type='User Group' AND USAM_Target_Value ='" + EscapeFilterValue(sUserGroup) + "'").Length > 0)
                {
                    dtTempUserGroup = dt.Clone();
                    foreach (DataRow drGroup in dt.Select("USAM_Type='User Group' AND USAM_Target_Value='" + EscapeFilterValue(sUserGroup) + "'"))
                    {
                        dtTempUserGroup.ImportRow(drGroup);
                    }
                }
                else if (dt.Select("USAM_Type='Entity' AND USAM_Target_Value ='" + EscapeFilterValue(iEntityId) + "'").Length > 0)
                {
                    dtTempUserGroup = dt.Clone();
                    foreach (DataRow drEntity in dt.Select("USAM_Type='Entity' AND USAM_Target_Value='" + EscapeFilterValue(iEntityId) + "'"))
                    {
                        dtTempUserGroup.ImportRow(drEntity);
                    }
                }

                if (dtTempUserGroup == null)
                {
                    StrTemplate = "";
                }
                else
                {
                    // Only the first row of the winning tier supplies the template list.
                    StrTemplate = dtTempUserGroup.Rows[0]["MappedTemplates"].ToString();
                }
                SQLData = new StringBuilder();
                List<IDbDataParameter> vTmpPList = new List<IDbDataParameter>();
                SQLData.AppendLine("SELECT TM.Template_Id, TM.Template_Code, TM.Template_Name, TM.Misc1,TM.Template_Asset_Class,TM.Price_Yield_Calc_YN,Pricelist_YN ,TM.Beneficiary,TM.DealEntryControlSequence ,TM.UCP_CollaterExposure");
                // Blank or null settings get defaults in SQL. An empty HedgingType becomes 'YYY',
                // and empty market and client buy/sell labels become 'Buy' and 'Sell'. An empty
                // DealEntryControlsVisibility becomes a tilde-delimited list of sections. Callers
                // can therefore rely on these columns being filled.
                SQLData.AppendLine(",TM.Layout_Style,TM.Layout_Size,CASE ISNULL(HedgingType,'') WHEN '' THEN 'YYY' ELSE  HedgingType END AS 'Hedging_Type' ");
                SQLData.AppendLine(",case ISNULL(TM.MarketBuy,'') when '' then 'Buy' else TM.MarketBuy end MarketBuy");
                SQLData.AppendLine(",case ISNULL(TM.MarketSell,'') when '' then 'Sell' else TM.MarketSell end [MarketSell]");
                SQLData.AppendLine(",case ISNULL(TM.ClientBuy,'') when '' then 'Buy' else TM.ClientBuy end ClientBuy");
                SQLData.AppendLine(",case ISNULL(DealEntryControlsVisibility,'') WHEN '' THEN '~Custom~UDF~CustomerGrid~StaticField~WorkflowGraph~' ELSE DealEntryControlsVisibility END [DealEntryControlsVisibility]");
                SQLData.AppendLine(",case ISNULL(TM.ClientSell,'') when '' then 'Sell' else TM.ClientSell end [ClientSell],Product_FinderYN ,MarketLeg ,ClientLeg,ISNULL(Client_Only,'') as Client_Only");
                SQLData.AppendLine(",UCP_Schema,UCP_TableName,UCP_DbName");
                // AllowScheduleFireAndForget turns both '' and NULL into 'Y', BlankNotionalYN
                // defaults to 'N', and Max_Client_Legs and Client_Only default to ''. A null
                // ScheduleLogic is reported as 'Old'.
                SQLData.AppendLine(",Control_type,TM.LayoutSequence,ISNULL(Max_Client_Legs,'') as Max_Client_Legs, ShowClientGrid ,TM_HideMarketLeg,  TM.Basket_Size ,Isnull(BlankNotionalYN,'N') as BlankNotionalYN, SaveChild_YN, case TM.AllowScheduleFireAndForget when '' then 'Y' else ISNULL(TM.AllowScheduleFireAndForget,'Y') end AllowScheduleFireAndForget,TM.FollowUserFacingSeqinSchedule,TM.UCPOpenWFLAfterDealSave ");
                SQLData.AppendLine(",TM_AppUserName,ISNULL(ScheduleLogic,'Old')");
                SQLData.AppendLine(" FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM With(NOLOCK)");
                // The favourites join is written before the comma-joined Scheme_Template, so its
                // ON clause refers only to Template_Master.
                if (sGetLogInFvtsTemplate == "Y" & StrMode == "UCPQEN")
                {
                    SQLData.AppendLine("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Favourites LF ").Append(DB_Com_Methods.WNLC()).Append(" on LF.LF_Filter_Value=TM.template_Id");
                }
                SQLData.AppendLine(",").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template ST ").Append(DB_Com_Methods.WNLC()).Append("");
                // sSchemeId is a long, so appending it inside quotes always yields a digits-only
                // literal such as '1042'. ST.ActiveYN_Flag must be 'Y', while a NULL
                // TM.ActiveYN_Flag counts as active.
                SQLData.Append(" Where TM.Template_ID = ST.ST_Template_ID And ST_Scheme_Code = '").Append(sSchemeId).Append("' And ST.ActiveYN_Flag = 'Y' ");
                SQLData.Append(" AND ISNULL(TM.ActiveYN_Flag, 'Y')='Y' ");
                // In "UCPQEN" mode only templates with beneficiary 'SNDOCG' or 'PPDOCG' are
                // listed, whether or not favourites are used.
                if (StrMode == "UCPQEN")
                {
                    SQLData.AppendLine("and TM.Beneficiary IN ('SNDOCG','PPDOCG')");
                }
                if (sGetLogInFvtsTemplate == "Y" & StrMode == "UCPQEN")
                {
                    
                    SQLData.AppendLine("and LF_Filter_Type='Template'");
                    SQLData.Append("and lf_loginID=@LoginID ");
                    vTmpPList.Add(oConn.GetINParameter("@LoginID", StrUserID ?? "", DbType.String));
                }

                // The mapped template list is inserted as raw SQL, so it must already be a
                // comma-separated list of template IDs.
                if (StrTemplate != "" & StrMode == "UCPQEN")
                {
                    SQLData.AppendLine("AND TM.Template_ID in (" + StrTemplate + ")");
                }
                SQLData.AppendLine(" Order by Template_Name ");
                return oConn.GetDataTable(SQLData.ToString(), vTmpPList.ToArray());

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns the tabs mapped to a template for a user group and queue, using the stored
        /// procedure UCP_Get_Tab_Details_with_Queue_Mapping. Sometimes a 'tpMPGMaster' tab is
        /// present and tab control lists workflow group codes for this template, group and mode.
        /// Then the "MPG Master" row is replaced by one tab for each listed code found among the
        /// user's primary blotter codes, which may be none. Otherwise the procedure's table is
        /// returned unchanged.
        /// </summary>
        internal DataTable DB_GetMappedTabsDetails(string sTemplateId, string sMode, string sQueueId, string sUserGroup,string User_ID)
        {

            //This AZ#1412 to get Only Mapped tabs to Template
            IDbDataParameter[] pmsParams = new IDbDataParameter[4];
            try
            {
                DataTable dtGetMappedTabsDetails = null;
                DataTable dtbCode = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                pmsParams[0] = oConn.GetINParameter("@GroupName", sUserGroup, DbType.String);
                pmsParams[1] = oConn.GetINParameter("@TemplateId", sTemplateId, DbType.String);
                // Mode "UCPQEN" maps to "Deal Entry" and every other value maps to "Deal Details".
                // sMode is overwritten so that the tab-control query below filters on the same
                // label.
                if (sMode == "UCPQEN")
                {
                    pmsParams[2] = oConn.GetINParameter("@Mode", "Deal Entry", DbType.String);
                    sMode = "Deal Entry";
                }
                else
                {
                    pmsParams[2] = oConn.GetINParameter("@Mode", "Deal Details", DbType.String);
                    sMode = "Deal Details";
                }

                pmsParams[3] = oConn.GetINParameter("@QueueId", sQueueId, DbType.String);

                // The parameter array is filled in the order @GroupName, @TemplateId, @Mode,
                // @QueueId before this call.
                dtGetMappedTabsDetails = oConn.GetDataTableFromStProc("UCP_Get_Tab_Details_with_Queue_Mapping", pmsParams);
                DataRow[] drWorkflowGrpCol = null;
                //Add WorkflowGroupCodes to MPG Master 
                drWorkflowGrpCol = dtGetMappedTabsDetails.Select("UCIF_Field_Name = 'tpMPGMaster'");
                // The rest runs only when the procedure returned a 'tpMPGMaster' field. The third
                // column, by position, of the first such row is later copied into UCIF_Misc3 of
                // each generated tab.
                if (drWorkflowGrpCol.Length > 0)
                {
                    string[] AwfGroupCodes;
                    DataRow[] wfGPVisableColumn;
                    string sBlotterName = "";
                    DataTable dtGroupCode = new DataTable();
                    dtGroupCode.Columns.Add("UCIF_Field_Name", typeof(string));
                    dtGroupCode.Columns.Add("UCIF_Display_Name", typeof(string));
                    dtGroupCode.Columns.Add("UCIF_Misc3", typeof(long));
                    string sGetGroupCodesFlag = "";
                    SQLData = new StringBuilder();
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                    // The template ID and user group are embedded as literals with single quotes
                    // doubled. sMode needs no escaping because it can only be one of the two fixed
                    // labels set above.
                    SQLData.AppendLine("Select UTC_Mics4 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ucp_tabcontrol  WITH (NOLOCK) ");
                    SQLData.AppendLine("Where UTC_Template_Id = '" + (sTemplateId ?? "").Replace("'", "''") + "' And ");
                    SQLData.AppendLine("UTC_Group_Name = '" + (sUserGroup ?? "").Replace("'", "''") + "' And");
                    SQLData.AppendLine("UTC_Mode = '" + sMode + "'");
                    sGetGroupCodesFlag = oConn.ExecuteStringScalar(SQLData.ToString(), "");
                    if (sGetGroupCodesFlag != "")
                    {
                        // UTC_Mics4 holds workflow group codes separated by '~', so "A~B" gives
                        // two codes. Split on a non-empty string always yields at least one
                        // element, so the Length check below always passes.
                        AwfGroupCodes = sGetGroupCodesFlag.Split('~');

                        // This call replaces and then nulls the shared oConn and SQLData, so
                        // nothing after it may use them.
                        dtbCode = DB_get_blottercode("Primary", User_ID);
                        if (AwfGroupCodes.Length > 0)
                        {
                            // If the user holds no primary blotter codes, the table is returned
                            // with its MPG Master row intact.
                            if (dtbCode.Rows.Count > 0)
                            {
                                foreach (string wfGroupCode in AwfGroupCodes)
                                {
                                    DataRow dr = dtGroupCode.NewRow();
                                    // The code is escaped before it goes into the DataTable
                                    // filter, and codes the user does not hold are skipped.
                                    wfGPVisableColumn = dtbCode.Select("BCM_Code = '" + EscapeFilterValue(wfGroupCode) + "'");
                                    if (wfGPVisableColumn.Length > 0)
                                    {
                                        // Index 2 of DB_get_blottercode's result is BCM_LONG_NAME,
                                        // which becomes the tab's display name.
                                        sBlotterName = wfGPVisableColumn[0].ItemArray[2].ToString();
                                        // Each generated field name is "tpMPGMaster_" followed by
                                        // its code, for example "tpMPGMaster_A".
                                        dr["UCIF_Field_Name"] = "tpMPGMaster_" + wfGroupCode;
                                        dr["UCIF_Display_Name"] = sBlotterName;
                                        dr["UCIF_Misc3"] = drWorkflowGrpCol[0].ItemArray[2];
                                        dtGroupCode.Rows.Add(dr);
                                    }
                                }

                                // Rows are walked from the end so that deleting one can't shift
                                // the index of rows still to be checked. The match is on the
                                // display name "MPG Master", not on the field name.
                                for (int i = dtGetMappedTabsDetails.Rows.Count - 1; i >= 0; i--)
                                {
                                    DataRow row = dtGetMappedTabsDetails.Rows[i];
                                    if (row["UCIF_Display_Name"].ToString() == "MPG Master")
                                        row.Delete();
                                }
                                // This AcceptChanges removes the rows marked deleted before the
                                // merge. The one after the merge marks the added rows unchanged,
                                // so the caller receives a table with no pending changes.
                                dtGetMappedTabsDetails.AcceptChanges();
                                // Merge appends the generated rows, matching columns by name; any
                                // column a generated row lacks is left null.
                                dtGetMappedTabsDetails.Merge(dtGroupCode);
                                dtGetMappedTabsDetails.AcceptChanges();
                                return dtGetMappedTabsDetails;
                            }
                            return dtGetMappedTabsDetails;
                        }
                    }

                }

                return dtGetMappedTabsDetails;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }
        /// <summary>
        /// Returns BCM_ID, BCM_Code and BCM_LONG_NAME of the active blotter workflow codes mapped
        /// to a login through MPG_Code_User_Group_Mapping, ordered by long name. "Primary"
        /// restricts the result to primary-level codes, and any other value returns codes of every
        /// level. The column order matters, because DB_GetMappedTabsDetails reads the long name by
        /// index 2.
        /// </summary>
        public DataTable DB_get_blottercode(string BCMLevelSpec, string User_ID)
        {
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            SQLData = new StringBuilder();
            DataTable dtGrpCodes = new DataTable();
            try
            {
                IDbDataParameter[] pmsParam = new IDbDataParameter[1];
                // The login is bound as a parameter and compared to L.L_Id exactly, with no
                // trimming or upper-casing.
                pmsParam[0] = new SqlParameter("@User_Id", User_ID);
                SQLData.AppendLine("SELECT BWCM.BCM_ID");
                SQLData.AppendLine("    , BCM_Code");
                SQLData.AppendLine(" , BWCM.BCM_LONG_NAME");
                SQLData.AppendLine("FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..workflow_type_master WTM WITH (NOLOCK)");
                SQLData.AppendLine("    ,  " + PELRORIO_DBN.Instance().CommonDBName + "..blotter_workflow_Code_Master BWCM WITH (NOLOCK)");
                SQLData.AppendLine("  ,  " + PELRORIO_DBN.Instance().CommonDBName + "..MPG_Code_User_Group_Mapping CUGM WITH (NOLOCK),  " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WITH (NOLOCK)");
                SQLData.AppendLine("    ,  " + PELRORIO_DBN.Instance().CommonDBName + "..Blotter_Parent_Level_Master BPLM WITH (NOLOCK)");
                // The join to sys.objects keeps only parent levels whose BPLM_Primary_Exec_Code
                // names an existing stored procedure (type 'P') or CLR procedure (type 'PC') in
                // the current database.
                SQLData.AppendLine("JOIN sys.objects ON object_id = OBJECT_ID(BPLM_Primary_Exec_Code)");
                SQLData.AppendLine("    AND type IN (");
                SQLData.AppendLine("        N'P'");
                SQLData.AppendLine("        ,N'PC'");
                SQLData.AppendLine("        )");
                SQLData.AppendLine("WHERE BWCM.BCM_WTM_id = WTM.WTM_ID");
                SQLData.AppendLine("    AND BWCM.BCM_Parent_level_id = BPLM.BPLM_Id ");
                SQLData.AppendLine("    AND CUGM.Blotter_code_id = BWCM.BCM_ID ");
                SQLData.AppendLine("    AND L.U_Id = CUGM.U_ID ");
                if (BCMLevelSpec == "Primary")
                {
                    SQLData.AppendLine(" AND BWCM.BCM_Level_Specifier = 'Primary'");
                }
                SQLData.AppendLine(" AND BPLM.BPLM_Active_YN = 'Y' AND BWCM.BCM_ActiveYN = 'Y' AND L.L_Id = @User_Id Order By BWCM.BCM_LONG_NAME ");

                dtGrpCodes = oConn.GetDataTable(SQLData.ToString(), pmsParam);

                return dtGrpCodes;
            }
            catch (Exception ex)
            {
                // The original exception is replaced by a new one that carries only its message,
                // so its type and inner details do not reach the caller.
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQLData = null;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted DataTable.Select filter
        /// literal, for example turning a'b into a''b. Null becomes an empty string, so callers
        /// never pass null into a filter.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
        #endregion
    }
}
