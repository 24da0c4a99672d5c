/*
 * Reads entity, product, scheme, template, tab and edit-right data from the common database and
 * returns it as DataTables, or as a single string for a login's U_Id. Each method builds its SQL
 * in the shared SQLData builder, gets an accessor for DBN.CommonDB from the factory into oConn,
 * runs the query, and sets both fields back to null in finally. The product, scheme and template
 * lookups run two queries. The first reads the user group's active row in
 * UCP_Static_Access_Matrix, and in UCPQEN mode the stored ID list then narrows the second query.
 * Exceptions are caught and thrown again to the caller.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.Log;
using System.Data.SqlTypes;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Config;

namespace PelroRio.Services.UCPCTLREST
{
    /// <summary>
    /// Holds no connection between calls: each method creates its own accessor and releases the
    /// reference when it ends.
    /// </summary>
    internal class DB_UCPCTL
    {
        /// <summary>
        /// Shared by every method and reset to null in each finally block, so calls on one instance
        /// must not overlap, or one method's SQL text or accessor could be replaced mid-build by
        /// another.
        /// </summary>
        StringBuilder SQLData;
        IFINIQDBAccess oConn;
        string Username;
        /// <summary>
        /// Returns the distinct active entities whose Entity_Member_Map rows link them to the given
        /// member, sorted by entity name.
        /// </summary>
        internal DataTable DB_GetEntity(string StrUserID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDB);
            try
            {
                SQLData.AppendLine("SELECT DISTINCT EMM.Entity_ID,EM.Entity_Name FROM").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Member_Map EMM ");
                SQLData.AppendLine(DB_Com_Methods.WNLC());
                SQLData.Append(", ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM ").Append(DB_Com_Methods.WNLC());
                // The Member_Type = 'L' filter limits matches to one kind of member mapping, and
                // the join condition on Entity_Id sits in this WHERE clause because the two tables
                // are listed with a comma.
                SQLData.Append(" WHERE EMM.Member_Type = 'L' AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y' AND Member_ID=@UserID ORDER BY EM.Entity_Name");
                IDbDataParameter[] prms = new IDbDataParameter[1];
                // A null user ID is sent as an empty string, so the query runs and simply matches
                // members whose ID is empty.
                prms[0] = oConn.GetINParameter("@UserID", StrUserID ?? "", DbType.String);
                return oConn.GetDataTable(SQLData.ToString(), prms);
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
        /// Looks up the U_Id stored for a login ID, comparing both sides in upper case so the match
        /// ignores case.
        /// </summary>
        internal string DB_GetUserGroup(string sLogin)
        {
            DataTable dTa = new DataTable();
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDB);
                SQLData.AppendLine("SELECT U_Id FROM");
                SQLData.AppendLine(PELRORIO_DBN.Instance().CommonDBName).Append("..Login WITH(NOLOCK)");
                SQLData.Append("Where UPPER(L_ID)=@Login");
                IDbDataParameter[] prms = new IDbDataParameter[1];
                // sLogin must not be null, since Trim is called on it directly; surrounding spaces
                // are removed before the upper-case comparison.
                prms[0] = oConn.GetINParameter("@Login", sLogin.Trim().ToUpper(), DbType.String);

                dTa = oConn.GetDataTable(SQLData.ToString(), prms);
                // When several Login rows match, only the first row's U_Id is returned; when none
                // match, the result is null rather than an empty string.
                if (dTa.Rows.Count > 0)
                {
                    return dTa.Rows[0]["U_Id"].ToString();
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
        /// Lists products whose document type is UCPQEN or OPSTRP. In UCPQEN mode it also limits
        /// them to the modules mapped to the user group.
        /// </summary>
        internal DataTable DB_GetProductClass(string sUserGroup, String StrMode)
        {

            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDB);
            try
            {
                SQLData = new StringBuilder();
                SQLData.Append("SELECT usam_MappedModules FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Static_Access_Matrix ")
                    .Append(DB_Com_Methods.WNLC() + " where user_group=@UserGroup ");
                SQLData.AppendLine("AND USAM_ActiveYN='Y'");
                IDbDataParameter[] groupPrms = new IDbDataParameter[1];
                groupPrms[0] = oConn.GetINParameter("@UserGroup", sUserGroup ?? "", DbType.String);
                // At most the first matching access-matrix row is used; a missing row or missing
                // group leaves strModule empty, which turns the module filter off.
                DataTable dtusergroup = oConn.GetDataTable(SQLData.ToString(), groupPrms);
                string strModule;
                if (dtusergroup.Rows.Count > 0)
                {
                    strModule = dtusergroup.Rows[0]["usam_MappedModules"].ToString();
                }
                else
                {
                    strModule = "";
                }
                SQLData = new StringBuilder();
                SQLData.Append(" Select Product_Id,Product_Name from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class")
                    .Append(DB_Com_Methods.WNLC());



                SQLData.AppendLine(" Where Product_Document_Type in ('UCPQEN','OPSTRP')");
                // The mapped-modules value is placed verbatim inside IN ( ), so it must already be
                // a comma-separated list of product IDs. For example, a stored "3,7" yields AND
                // Product_Id in ( 3,7). In any other mode, or with no mapping, every product of
                // both document types is returned.
                if (strModule != "" && StrMode == "UCPQEN")
                {
                    SQLData.AppendLine("AND Product_Id in ( " + strModule + ")");
                }
                SQLData.AppendLine("order by Product_Name");
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDB);
                
                // The product query has no parameters because the module list is written straight
                // into the SQL text, so an empty array is passed.
                List<IDbDataParameter> prms = new List<IDbDataParameter>();

                return oConn.GetDataTable(SQLData.ToString(), prms.ToArray());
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
        /// Returns the field names of a UDF template whose visibility flag has 'Y' as its second
        /// character.
        /// </summary>
        internal DataTable DB_GetMandatoryFields(string sTemplateID)
        {
            try
            {
                SQLData = new StringBuilder();
                DataTable dtMandFlds = new DataTable();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDB);

                // The table name has no database prefix, unlike the other queries here, so it
                // resolves against the accessor's default database.
                SQLData.Append("select Field_Name from UDF_META_DATA with(NOLOCK)");
                SQLData.Append("where Template_ID= @TemplateID");
                SQLData.Append(" and SUBSTRING(Field_Visible_YN,2,1)='Y'");
                IDbDataParameter[] prms = new IDbDataParameter[1];
                prms[0] = oConn.GetINParameter("@TemplateID", sTemplateID ?? "", DbType.String);
                return oConn.GetDataTable(SQLData.ToString(), prms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
            }
        }
        /// <summary>
        /// Returns active schemes for one product, joined to Product_Class through SC.Misc2. The
        /// list can be narrowed in two ways: to schemes that have a favourite template for the
        /// user, and to schemes mapped to the user group.
        /// </summary>
        internal DataTable DB_GetScheme(string SLoginFvtsTemplates, string StrMode, string StrUserID, string ModuleId, string sUserGroup)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDB);

            try
            {
                SQLData.Append("SELECT USAM_MappedSchemes FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Static_Access_Matrix ")
                    .Append(DB_Com_Methods.WNLC() + " where user_group=@UserGroup ");
                SQLData.AppendLine("AND USAM_ActiveYN='Y'");
                IDbDataParameter[] groupPrms = new IDbDataParameter[1];
                groupPrms[0] = oConn.GetINParameter("@UserGroup", sUserGroup ?? "", DbType.String);
                DataTable dtusergroup = oConn.GetDataTable(SQLData.ToString(), groupPrms);
                string strScheme;
                if (dtusergroup.Rows.Count > 0)
                {
                    // Same access-matrix lookup as the product query, but reading the mapped
                    // scheme codes; no row means no scheme filter.
                    strScheme = dtusergroup.Rows[0]["USAM_MappedSchemes"].ToString();
                }
                else
                {
                    strScheme = "";
                }
                SQLData = new StringBuilder();
                List<IDbDataParameter> prms = new List<IDbDataParameter>();
                SQLData.AppendLine("SELECT DISTINCT Scheme_Alias,Scheme_Code,Scheme_Name ,Product_Name,Product_Id,Product_Code,PC_Misc1,Strategy_Prefix,SC.Misc5");
                SQLData.AppendLine("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC WITH(NOLOCK) inner join ")
                    .Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC  WITH(NOLOCK) on SC.Misc2=PC.Product_Id ");
                // The favourite-template joins and the matching LF filters below use the same
                // condition. Both blocks must change together, because the WHERE clause refers to
                // LF columns that exist only when these joins are present.
                if ((SLoginFvtsTemplates == "Y") & (StrMode == "UCPQEN"))
                {
                    SQLData.AppendLine("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template ST ")
                        .Append(DB_Com_Methods.WNLC()).Append(" ON ST.ST_Scheme_Code = SC.Scheme_Code ");
                    SQLData.AppendLine("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..template_master TM ")
                        .Append(DB_Com_Methods.WNLC()).Append(" on TM.Template_id=ST.ST_Template_ID ");
                    SQLData.AppendLine("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Favourites LF ")
                        .Append(DB_Com_Methods.WNLC()).Append(" on LF.LF_Filter_Value=TM.template_id ");
                }
                SQLData.AppendLine("where  Active_YN='Y' ");
                if ((SLoginFvtsTemplates == "Y") & (StrMode == "UCPQEN"))
                {
                    SQLData.Append("and LF_Filter_Type='Template'");
                    SQLData.Append("and lf_loginID=@UserID ");
                    // @UserID is added to the parameter list only on this branch, so the list
                    // holds one or two entries depending on the mode and flag.
                    prms.Add(oConn.GetINParameter("@UserID", StrUserID ?? "", DbType.String));
                }
                // Always applied, so a null or empty ModuleId returns only schemes whose Misc2 is
                // empty.
                SQLData.Append("and SC.Misc2=@ModuleId ");
                prms.Add(oConn.GetINParameter("@ModuleId", ModuleId ?? "", DbType.String));
                if (strScheme != "" && StrMode == "UCPQEN")
                {
                    // Mapped scheme codes are inlined inside IN (...), so the stored value must be
                    // a list that SQL can read as-is, with quotes included if the codes are text.
                    SQLData.AppendLine("AND Scheme_Code in (" + strScheme + ")");
                }
                SQLData.AppendLine("order by Scheme_Name");


                return oConn.GetDataTable(SQLData.ToString(), prms.ToArray());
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
        /// Returns active templates linked to a scheme through Scheme_Template, with default values
        /// filled in for hedging and buy/sell labels. The results can also be narrowed to user
        /// favourites, to the UCPQEN beneficiary codes, and to templates mapped to the user group.
        /// </summary>
        internal DataTable DB_GetTemplate(long sSchemeId, string StrUserID, string StrMode, string sGetLogInFvtsTemplate, string sUserGroup)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDB);
            SQLData = new StringBuilder();
            try
            {
                SQLData.Append("SELECT USAM_MappedTemplates FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..UCP_Static_Access_Matrix ")
                    .Append(DB_Com_Methods.WNLC() + " where user_group=@UserGroup ");
                SQLData.AppendLine("AND USAM_ActiveYN='Y'");
                IDbDataParameter[] groupPrms = new IDbDataParameter[1];
                groupPrms[0] = oConn.GetINParameter("@UserGroup", sUserGroup ?? "", DbType.String);
                DataTable dtusergroup = oConn.GetDataTable(SQLData.ToString(), groupPrms);
                string strTemplate;
                if (dtusergroup.Rows.Count > 0)
                {
                    strTemplate = dtusergroup.Rows[0]["USAM_MappedTemplates"].ToString();
                }
                else
                {
                    strTemplate = "";
                }
                SQLData = new StringBuilder();
                List<IDbDataParameter> prms = new List<IDbDataParameter>();

                SQLData.AppendLine("SELECT TM.Template_Id, TM.Template_Code, TM.Template_Name, TM.Misc1,TM.Template_Asset_Class,TM.Price_Yield_Calc_YN,Pricelist_YN ,TM.Beneficiary,TM.UCP_CollaterExposure");
                // An empty or null HedgingType becomes 'YYY', and the four market and client
                // columns below fall back to 'Buy' or 'Sell' in the same way, so callers never see
                // empty values there.
                SQLData.AppendLine(",TM.Layout_Style,TM.Layout_Size,CASE ISNULL(HedgingType,'') WHEN '' THEN 'YYY' ELSE  HedgingType END AS 'Hedging_Type' ");
                SQLData.AppendLine(",case ISNULL(TM.MarketBuy,'') when '' then 'Buy' else TM.MarketBuy end MarketBuy");
                SQLData.AppendLine(",case ISNULL(TM.MarketSell,'') when '' then 'Sell' else TM.MarketSell end [MarketSell]");
                SQLData.AppendLine(",case ISNULL(TM.ClientBuy,'') when '' then 'Buy' else TM.ClientBuy end ClientBuy");
                SQLData.AppendLine(",case ISNULL(TM.ClientSell,'') when '' then 'Sell' else TM.ClientSell end [ClientSell],Product_FinderYN ,MarketLeg ,ClientLeg,ISNULL(Client_Only,'') as Client_Only");
                SQLData.AppendLine(",UCP_Schema,UCP_TableName,UCP_DbName");
                SQLData.AppendLine(",Control_type,TM.LayoutSequence,ISNULL(Max_Client_Legs,'') as Max_Client_Legs, ShowClientGrid ");
                SQLData.AppendLine(" FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master TM With(NOLOCK)");
                // When this optional JOIN is added it sits before the comma that lists
                // Scheme_Template, and the two tables are then linked by the WHERE clause that
                // follows.
                if ((sGetLogInFvtsTemplate == "Y") & (StrMode == "UCPQEN"))
                {
                    SQLData.AppendLine("JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Favourites LF ")
                        .Append(DB_Com_Methods.WNLC()).Append(" on LF.LF_Filter_Value=TM.template_Id");
                }
                // The scheme ID is a long written into the SQL text inside quotes. For example, 42
                // gives ST_Scheme_Code = '42'. Only active scheme-template links count.
                SQLData.AppendLine(",").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template ST ")
                    .Append(DB_Com_Methods.WNLC()).Append(""); SQLData.Append(" Where TM.Template_ID = ST.ST_Template_ID And ST_Scheme_Code = '").Append(sSchemeId)
                    .Append("' And ST.ActiveYN_Flag = 'Y' ");

                if (StrMode == "UCPQEN")
                {
                    // In UCPQEN mode only templates whose Beneficiary is one of these two codes
                    // are returned.
                    SQLData.AppendLine("and TM.Beneficiary IN ('SNDOCG','PPDOCG')");
                }
                if ((sGetLogInFvtsTemplate == "Y") & (StrMode == "UCPQEN"))
                {
                    SQLData.AppendLine("and LF_Filter_Type='Template'");
                    SQLData.Append("and lf_loginID=@UserID ");
                    prms.Add(oConn.GetINParameter("@UserID", StrUserID ?? "", DbType.String));
                }
                if (strTemplate != "" && StrMode == "UCPQEN")
                {
                    // The mapped-template list is inlined the same way as the scheme list, and it
                    // is used only in UCPQEN mode when the group's row has a value.
                    SQLData.AppendLine("AND TM.Template_ID in (" + strTemplate + ")");
                }
                SQLData.AppendLine(" Order by Template_Name "); ;

                return oConn.GetDataTable(SQLData.ToString(), prms.ToArray());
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
        /// Delegates to the UCP_Get_Tab_Details_with_Queue_Mapping stored procedure, passing the
        /// group, template, mode label and queue as its four parameters.
        /// </summary>
        internal DataTable DB_GetMappedTabsDetails(string sTemplateId, string sMode, string sQueueId, string sUserGroup)
        {
            IDbDataParameter[] prms = new IDbDataParameter[4];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDB);
                // Unlike the other methods, these inputs are not replaced with empty strings when
                // null.
                prms[0] = oConn.GetINParameter("@GroupName", sUserGroup, DbType.String);
                prms[1] = oConn.GetINParameter("@TemplateId", sTemplateId, DbType.String);

                // The mode is converted to the label the procedure expects: UCPQEN becomes "Deal
                // Entry", and any other value, including null, becomes "Deal Details".
                if (sMode == "UCPQEN")
                {
                    prms[2] = oConn.GetINParameter("@Mode", "Deal Entry", DbType.String);
                }
                else
                {
                    prms[2] = oConn.GetINParameter("@Mode", "Deal Details", DbType.String);
                }
                prms[3] = oConn.GetINParameter("@QueueId", sQueueId, DbType.String);

                return oConn.GetDataTableFromStProc("UCP_Get_Tab_Details_with_Queue_Mapping", prms);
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
        /// Collects the UDF edit rights that apply to a template. It uses three sources: rights
        /// under the named edit group, under the tab IDs configured for the queue, and under the
        /// tab IDs configured for the user group.
        /// </summary>
        internal DataTable DB_GetEditRightInfo(long TemplateId, long QueueId, string sEditGroups, string sUserGroupName, string strMode)
        {
            DataTable dtTabs;
            String sGroupTab = "";
            string sUserGrpTab = "";
            try
            {
                SQLData = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDB);
                SQLData = new StringBuilder();
                // Queue IDs are stored in UTC_Group_Name, so the numeric QueueId is compared as
                // quoted text.
                SQLData.AppendLine("select UTC_Tab_ID from UCP_TabControl WITH(NOLOCK) where UTC_Type='Queue'");
                SQLData.AppendLine("and UTC_Group_Name='" + QueueId.ToString() + "'");
                SQLData.AppendLine(" and UTC_Template_Id='" + TemplateId.ToString() + "'");
                dtTabs = oConn.GetDataTable(SQLData.ToString());

                if (dtTabs.Rows.Count > 0)
                {
                    sGroupTab = "";
                    // Joins the tab IDs into a comma list and removes the trailing comma. For
                    // example, rows 5 and 9 give "5,9," and then "5,9". The list stays empty when
                    // no rows are found.
                    for (int i = 0; i <= dtTabs.Rows.Count - 1; i++)
                    {
                        sGroupTab += dtTabs.Rows[i]["UTC_Tab_ID"] + ",";
                    }

                    if (!string.IsNullOrEmpty(sGroupTab))
                    {
                        sGroupTab = sGroupTab.Remove(sGroupTab.Length - 1, 1);
                    }
                }
                dtTabs = null;
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT  UTC_Tab_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_TabControl with(nolock)");
                // Same tab lookup for the user group, with the group name passed as a parameter
                // and the template ID written into the SQL text.
                SQLData.AppendLine("WHERE UTC_Type = 'UserGroup' AND UTC_Template_Id = " + TemplateId.ToString() + " AND UTC_Group_Name = @UserGroupName");
                IDbDataParameter[] groupPrms = new IDbDataParameter[1];
                groupPrms[0] = oConn.GetINParameter("@UserGroupName", sUserGroupName ?? "", DbType.String);
                dtTabs = oConn.GetDataTable(SQLData.ToString(), groupPrms);
                if (dtTabs.Rows.Count > 0)
                {
                    sUserGrpTab = "";
                    for (int i = 0; i <= dtTabs.Rows.Count - 1; i++)
                    {
                        sUserGrpTab += dtTabs.Rows[i]["UTC_Tab_ID"] + ",";
                    }
                    if (!string.IsNullOrEmpty(sUserGrpTab))
                    {
                        sUserGrpTab = sUserGrpTab.Remove(sUserGrpTab.Length - 1, 1);
                    }
                }


                // additional group edit rights added...
                SQLData = new StringBuilder();
                SQLData.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights with(nolock)");
                // The first branch keeps UDF rows whose ER_Group_ID points to a 'Group' row named
                // @EditGroups. That parameter is the only one this final query uses.
                SQLData.AppendLine("WHERE ER_Template_Id= " + TemplateId.ToString() + " and  ER_Group_ID IN (select ER_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights WITH(NOLOCK) where ER_GroupUDF='Group' and ER_Group_Name=@EditGroups) AND ER_Active_YN='Y'");
                SQLData.AppendLine(" and ER_GroupUDF='UDF'");

                // Each UNION branch is added only when its tab list is non-empty, because IN ()
                // with nothing inside would not parse. UNION also drops rows repeated across the
                // branches.
                if (!string.IsNullOrEmpty(sGroupTab))
                {
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights with(nolock) WHERE ER_Template_Id= " + TemplateId.ToString() + " and  ER_Group_ID IN (" + sGroupTab + ") AND ER_Active_YN='Y'");
                }
                // Appended whether or not the UNION above was added, so this condition attaches to
                // whichever SELECT comes just before it.
                SQLData.AppendLine(" and ER_GroupUDF='UDF'");

                if (!string.IsNullOrEmpty(sUserGrpTab))
                {
                    SQLData.AppendLine("UNION");
                    SQLData.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..UCP_Edit_Rights with(nolock) WHERE ER_Template_Id= " + TemplateId.ToString() + " and  ER_Group_ID IN (" + sUserGrpTab + ") AND ER_Active_YN='Y'");
                }
                // Likewise this condition attaches to the last SELECT in the text at this point,
                // which is the user-group branch when that branch exists.
                SQLData.AppendLine(" and ER_GroupUDF='UDF'");

                IDbDataParameter[] prms = new IDbDataParameter[1];
                prms[0] = oConn.GetINParameter("@EditGroups", sEditGroups ?? "", DbType.String);
                return oConn.GetDataTable(SQLData.ToString(), prms);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                SQLData = null;
                oConn = null;
                dtTabs = null;
                sUserGrpTab = null;
                sGroupTab = null;
            }
        }
    }
}
