/*
 * Reads and writes note subscription data in SQL Server databases whose names come from
 * PELRORIO_DBN. Each method builds a T-SQL batch in a StringBuilder, gets an accessor for the
 * matching database from PELRORIO_DB_FACTORY, and runs the batch through GetDataTable, ExecuteSQL
 * or ExecuteStoredProc. Lookups return the DataTable as the accessor produced it. The two mapping
 * updates send one transactional batch that switches off a note's current mapping rows and inserts
 * a fresh active row for each '~'-separated name. The builder, parameter list and accessor live in
 * instance fields that each method assigns on entry and clears in its finally block, so nothing
 * carries over from one call to the next.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using PelroRio.SVCLib.Core.DB;
using Pelrorio.DB_Provider.UCP_Subscription;
using Pelrorio.DataContract.UCP_Subscription;

namespace Pelrorio.DB_Provider.UCP_Subscription
{
    /// <summary>
    /// The fields below are per-call scratch space: a method fills them at entry and sets them back
    /// to null before it returns or rethrows.
    /// </summary>
    public class DB_UCP_Subscription
    {
        /// <summary>
        /// SQLData collects the batch text, ParamList the named input parameters, and oConn the
        /// accessor that runs them; a method that assigns any of them nulls it in finally, whether
        /// the query succeeded or threw.
        /// </summary>
        private StringBuilder SQLData;
        private List<IDbDataParameter> ParamList;
        private IFINIQDBAccess oConn;

        /// <summary>
        /// Turns a value into a T-SQL string literal by wrapping it in single quotes and doubling
        /// each embedded quote, so a'b becomes 'a''b'; null becomes the empty literal ''. It is
        /// used where names and ids are written into the batch text instead of being bound as
        /// parameters.
        /// </summary>
        private static string SqlStringLiteral(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Returns the distinct RM groups (key and name) for a login. Login_RM_Map ties the login
        /// to relationship-manager names, RM_Group_Details ties those names to group keys, and
        /// RM_Group_Master supplies the group name and applies the entity filter. GROUP BY
        /// collapses repeats when several mapped managers fall in the same group, and the rows are
        /// sorted by key; no match gives an empty table.
        /// </summary>
        public DataTable DB_Get_RM_Group_From_Login(string strEntityID, string UserID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                // WITH(NOLOCK) reads without taking shared locks, so rows written by uncommitted
                // transactions can show up in the result.
                SQLData.AppendLine("SELECT RGM.RM_Group_Key,RGM.RM_Group_Name FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM WITH(NOLOCK)");
                SQLData.AppendLine("," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Details RGD WITH(NOLOCK)," + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master RGM WITH(NOLOCK)");
                SQLData.AppendLine("WHERE LoginID = @UserID ");
                SQLData.AppendLine("	AND RGD.RM_Group_Key = LRM.RM_Group_Key");
                SQLData.AppendLine("AND RGM.RM_Group_Key = RGD.RM_Group_Key");
                SQLData.AppendLine("AND LRM.Rel_Manager_Name = RGD.Rel_Manager_Name");
                SQLData.AppendLine("AND RGM.RM_Entity_Id = @strEntityID");
                SQLData.AppendLine("GROUP BY RGM.RM_Group_Key, RGM.RM_Group_Name ");
                SQLData.AppendLine("ORDER BY RGM.RM_Group_Key");

                // Both inputs are bound as string parameters, so the caller's values never become
                // part of the SQL text.
                ParamList.Add(oConn.GetINParameter("@UserID", UserID, System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@strEntityID", strEntityID, System.Data.DbType.String));

                return oConn.GetDataTable(SQLData.ToString(), ParamList.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Finds the distinct books behind one or more dealers given as a comma-separated list and
        /// returns BookName and BookId sorted by name. It returns null, not an empty table, when
        /// nothing matches. Only dealers whose DealerActivationFlag is 0 count. The entity clause
        /// is added only when strAllowCrossEntityLRMapping is exactly "N" (case-sensitive); any
        /// other value, null included, lets dealers of every entity through.
        /// </summary>
        public DataTable DB_GET_Dealers_Book_Name(string DealerID, string EntityId, string strAllowCrossEntityLRMapping)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                var dtBookDetails = new DataTable("DUMMY");

                // Each list item gets its own numbered parameter: "D1,D2" yields @DealerID0 and
                // @DealerID1 and the clause DealerName in( @DealerID0,@DealerID1). Items are not
                // trimmed, so "D1, D2" looks up " D2". An empty string yields one empty-valued
                // parameter, and a null DealerID throws here, before any SQL is built.
                string[] dealerIds = DealerID.Split(',');
                var dealerParamNames = new List<string>();
                for (int i = 0; i < dealerIds.Length; i++)
                    dealerParamNames.Add("@DealerID" + i);

                SQLData.AppendLine("select distinct DD.BookName,BD.BookId  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails  DD " + DB_Com_Methods.WNLC() + " , "
                + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD " + DB_Com_Methods.WNLC());
                SQLData.AppendLine("  WHERE  DD.BookName = BD.BookName ");
                SQLData.AppendLine(" AND  DealerName in( " + string.Join(",", dealerParamNames) + ")");

                if (strAllowCrossEntityLRMapping == "N")
                {
                    SQLData.AppendLine(" AND  Dealer_Entity_Id= @EntityId");
                    // @EntityId is bound only when its clause is written, so the parameter list
                    // always matches the placeholders in the text.
                    ParamList.Add(oConn.GetINParameter("@EntityId", EntityId, System.Data.DbType.String));
                }

                // The ORDER BY is appended after every condition, so any new filter has to be
                // inserted before this line.
                SQLData.AppendLine("AND  DealerActivationFlag = 0 order by DD.BookName ");
                
                for (int i = 0; i < dealerIds.Length; i++)
                    ParamList.Add(oConn.GetINParameter(dealerParamNames[i], dealerIds[i], System.Data.DbType.String));
                
                dtBookDetails = oConn.GetDataTable(SQLData.ToString(), ParamList.ToArray());
                if (dtBookDetails.Rows.Count > 0)
                    return dtBookDetails;
                else
                    return null;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        public bool DB_Update_Subscription(DataTable oUcpSub,string Note_Master_Id)
        {
            PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            
            SQLData = new StringBuilder();
            try
            {
                IDbDataParameter[] paramList = new IDbDataParameter[2];
                // This method uses a local accessor and a local parameter array, so SQLData is the
                // only shared field it touches.
                var oConString1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                paramList[0] = new SqlParameter("@NoteMasterId", Note_Master_Id);
                paramList[1] = new SqlParameter("@Subscription", oUcpSub);

                
                if (oConString1.ExecuteStoredProc("UCP_UpdateSubscription", paramList))
                    return true;
                else
                    return false;

            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                SQLData = null;
            }
        }

        /// <summary>
        /// Returns one row of subscription limits. For the modes UCPQEN, UCPMGR and UCPPRC it reads
        /// template defaults by TemplateId and ignores Note_Master_Id. For any other Mode, null
        /// included, it reads the note itself by Note_Master_Id and ignores TemplateId. Mode is
        /// compared case-sensitively.
        /// </summary>
        public DataTable DB_Get_Subscription_Parameter_Details(string Note_Master_Id, string Mode,string TemplateId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                if (Mode == "UCPQEN" || Mode == "UCPMGR" || Mode == "UCPPRC")
                {
                    // The NTD_ columns are aliased to the Note_Master column names, so both
                    // branches expose the limit fields under the same names; the template branch
                    // returns only this subset plus the redemption columns.
                    SQLData.AppendLine(" SELECT NTD_Minimum_Investment_Amount as Minimum_Investment_Amount,NTD_PerUnit_Equivalent_Amount as PerUnit_Equivalent_Amount,NTD_Trigger_Amount_Warning as Trigger_Amount_Warning");
                    SQLData.AppendLine(" ,NTD_Maximum_Issue_Size as Maximum_Issue_Size ,NTD_Minimum_Issue_Size as Minimum_Issue_Size ,NTD_Maximum_Tolerence_Amount as Maximum_Tolerence_Amount,NTD_Minimum_Tolerence_Amount as Minimum_Tolerence_Amount");
                    SQLData.AppendLine("   ,NTD_Max_Orders_Per_Product as Max_Orders_Per_Product ,NTD_Minimum_Issue_Size as Minimum_Issue_Size");
                    SQLData.AppendLine(",Redemption_CutoffTime ,CustomTypeTradability ,Minimum_Redemption ,Redemption_Settlement ");
                    SQLData.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Template_Default WITH(NOLOCK) ");
                    SQLData.AppendLine(" WHERE NTD_Template_ID = @TemplateId");
                    ParamList.Add(oConn.GetINParameter("@TemplateId", TemplateId, System.Data.DbType.String));
                }
                else
                {
                    SQLData.AppendLine("SELECT upfront, Minimum_Investment_Amount,PerUnit_Equivalent_Amount,Trigger_Amount_Warning,Maximum_Issue_Size");
                    SQLData.AppendLine(",Minimum_Issue_Size, Maximum_Tolerence_Amount ,Minimum_Tolerence_Amount");
                    SQLData.AppendLine(",Max_Orders_Per_Product, NM_Watch_Level_Target, NM_Watch_Level_Market, Note_Product_Rating ,");
                    // Each date is cast to DATE and formatted with style 106 as dd mon yyyy. That
                    // format is exactly 11 characters, hence VARCHAR(11). Its spaces are then
                    // replaced with hyphens to give dd-mon-yyyy. A null date is replaced by the
                    // server's current date, so callers cannot tell an unset date from today's.
                    SQLData.AppendLine("Replace(Convert(VARCHAR(11), CONVERT(DATE, ISNULL(Open_Date,GETDATE()), 106), 106), ' ', '-') Open_Date,");
                    SQLData.AppendLine("Replace(Convert(VARCHAR(11), CONVERT(DATE,ISNULL( Close_Date,GETDATE()), 106), 106), ' ', '-') Close_Date,");
                    SQLData.AppendLine("Replace(Convert(VARCHAR(11), CONVERT(DATE,ISNULL( Date_Of_SC_Approval,GETDATE()), 106), 106), ' ', '-') Date_Of_SC_Approval,");
                    SQLData.AppendLine("Replace(Convert(VARCHAR(11), CONVERT(DATE,ISNULL( Debit_CutOff_Date,GETDATE()), 106), 106), ' ', '-') Debit_CutOff_Date,");
                    SQLData.AppendLine("Replace(Convert(VARCHAR(11), CONVERT(DATE,ISNULL( holding_date,GETDATE()), 106), 106), ' ', '-') holding_date,");
                    SQLData.AppendLine(" Participation_Rate ,ISIN,CutOff_Time, Restructured_YN,Transferable_YN_Flag");
                    SQLData.AppendLine(",Issuer,Note_Asset_Class as AssetClass,Guarantor,Minimum_Subsequent_Amount,Capital_Guaranteed_Amount,Capital_Protected_PC,Indicative_Participation_Rate");
                    SQLData.AppendLine(",Actual_Participation_Rate,AllowExtensionOfOffer_YN,Customer_Yield,Strategy_Code,AllowOfferExtension,Redemption_Formula,Internal_Cost,Certificate_YN, PreHedged_YN,");
                    SQLData.AppendLine("Discounted_YN,Coupon_Payment_YN,Coupon_PaymentType,Product_risk_profile,Note_Issuer_Date_Offset,Dealing_Online_From ");
                    SQLData.AppendLine(",Redemption_CutoffTime  ,CustomTypeTradability  ,Minimum_Redemption  ,Redemption_Settlement,SoftLimit,Secret_key1,Product_type ,product_catagory ");
                    SQLData.AppendLine(",Flow_YN");
                    SQLData.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master WITH(NOLOCK)");
                    SQLData.AppendLine("WHERE Note_Master_Id = @Note_Master_Id ");
                    ParamList.Add(oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, System.Data.DbType.String));
                }
                return oConn.GetDataTable(SQLData.ToString(), ParamList.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Lists active product groups together with one row of two empty strings. UNION drops
        /// duplicate rows, and because the query has no ORDER BY, it does not fix where the empty
        /// row appears.
        /// </summary>
        public DataTable DB_Get_Product_Group()
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("SELECT '' as PGM_Product_Group_Name, '' as PGM_Product_Group_Rating");
                SQLData.AppendLine("Union");
                SQLData.AppendLine(" SELECT PGM_Product_Group_Name,PGM_Product_Group_Rating");
                SQLData.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Group_Master WITH(NOLOCK) ");
                SQLData.AppendLine("   WHERE PGM_Product_Group_ActiveYN_Flag = 'Y' ");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        public DataTable DB_GetNoteTemplateDefaultValues(string TemplateId)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                SQLData.AppendLine(" SELECT NTD_Minimum_Investment_Amount,NTD_PerUnit_Equivalent_Amount,NTD_Trigger_Amount_Warning,NTD_Maximum_Issue_Size,NTD_Minimum_Issue_Size,NTD_Maximum_Tolerence_Amount,NTD_Minimum_Tolerence_Amount,NTD_Max_Orders_Per_Product ,NTD_Minimum_Issue_Size");
                SQLData.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Template_Default WITH(NOLOCK) ");
                SQLData.AppendLine(" WHERE NTD_Template_ID = @TemplateId");
                ParamList.Add(oConn.GetINParameter("@TemplateId", TemplateId, System.Data.DbType.String));

                return oConn.GetDataTable(SQLData.ToString(), ParamList.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Lists active issuers as text id and name, headed by an empty row. Both columns are
        /// converted to nvarchar(100) to match the empty-string row in the UNION. As a result, the
        /// final ORDER BY sorts ids as text: '' comes first, and "10" comes before "9".
        /// </summary>
        public DataTable Db_Get_Issuer_Master_Details()
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("select '' as Issuer_ID ,'' as Issuer_Name");
                SQLData.AppendLine("Union");
                SQLData.AppendLine(" select convert(nvarchar(100), Issuer_ID) as Issuer_ID, convert(nvarchar(100),Issuer_Name) as Issuer_Name");
                SQLData.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master WITH(NOLOCK) ");
                SQLData.AppendLine(" WHERE  Active_YN = 'Y'");
                SQLData.Append("Order by Issuer_ID");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns the Asset_Class entries from Common_Data plus a row whose Data_Type and
        /// Data_Value are both empty. The ORDER BY applies to the whole union, so the empty row
        /// sorts first.
        /// </summary>
        public DataTable DB_GetAssetClass_Details()
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("select '' as  Data_Type, '' as Data_Value");
                SQLData.AppendLine("Union");
                SQLData.AppendLine("select Data_Type, Data_Value");
                SQLData.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) ");
                SQLData.AppendLine(" WHERE Data_Type = 'Asset_Class' ORDER BY Data_Value");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        public DataTable DB_GetRiskProfile_Details()
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns active counterparties. When g_strLRCMode, upper-cased and trimmed, equals "R"
        /// (so " r" also matches), the list is limited to counterparties mapped to oReq.appUser in
        /// Login_Counterparty_Map. Otherwise every active counterparty is returned and ParamList
        /// stays empty. A null mode throws, and so does a null appUser in the R branch.
        /// </summary>
        public DataTable DB_GetCustomerSegment(ReqCustomerSegment oReq)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                if (oReq.g_strLRCMode.ToUpper().Trim().ToString() == "R")
                {
                    SQLData.AppendLine(" select CM_ID, CM_Code,CM_Name,CM_Behaviour,CM_Active_YN ");
                    // AppendLine puts the line break after " FROM ", and the database name follows
                    // on the next line; SQL treats that break as ordinary whitespace.
                    SQLData.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Counterparty_Master CM  WITH(NOLOCK)  ");
                    SQLData.AppendLine(" where Cm.CM_ID IN");
                    SQLData.AppendLine(" (select LCM_Counterparty_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Login_Counterparty_Map WITH(NOLOCK) ");
                    SQLData.AppendLine(" Where LCM_Login_ID = @appUser ) ");
                    SQLData.AppendLine(" AND CM.CM_Active_YN = 'Y' ");
                    // appUser is trimmed before binding, so surrounding spaces in the request do
                    // not stop a match.
                    ParamList.Add(oConn.GetINParameter("@appUser", oReq.appUser.Trim(), System.Data.DbType.String));
                }
                else
                {
                    SQLData.AppendLine(" select CM_ID,CM_Code,CM_Name,CM_Behaviour,CM_Active_YN FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Counterparty_Master WITH(NOLOCK) ");
                    SQLData.AppendLine(" where CM_Active_YN = 'Y' ");
                }
                return oConn.GetDataTable(SQLData.ToString(), ParamList.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Lists active RM classes, name and id, sorted by name.
        /// </summary>
        public DataTable DB_GetRMClass()
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine(" Select RCM_Name, RCM_ID  FROM  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..RM_Class_Master WITH(NOLOCK) ");
                SQLData.AppendLine("  where RCM_Active_YN = 'Y'");
                SQLData.AppendLine("order by RCM_Name");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns the active RM classes that have an active Product_RMClass_Mapping row for the
        /// note, sorted by id. These are the rows that DB_UpdateRMMapping writes.
        /// </summary>
        public DataTable DB_GetRMClassByNoteMasterID(string NoteMasterID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                SQLData.AppendLine("SELECT RC.RCM_Name,RCM_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..RM_Class_Master RC WITH(NOLOCK) ");
                SQLData.AppendLine("WHERE rcm_id in (");
                SQLData.AppendLine("SELECT PRM_RMClass_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_RMClass_Mapping WITH(NOLOCK) ");
                SQLData.AppendLine("where PRM_Note_Master_ID=@NoteMasterID and PRM_Active_YN='Y')");
                SQLData.AppendLine("and RCM_Active_YN = 'Y'");
                SQLData.AppendLine("order by rcm_id ");
                ParamList.Add(oConn.GetINParameter("@NoteMasterID", NoteMasterID, System.Data.DbType.String));

                return oConn.GetDataTable(SQLData.ToString(), ParamList.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns the counterparties that have an active Product_Counterparty_Mapping row for the
        /// note, as written by DB_UpdateCustomerSegment. Unlike the RM class query, it does not
        /// check CM_Active_YN.
        /// </summary>
        public DataTable DB_GetCustomerSegmentByNoteMasterID(string NoteMasterID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                SQLData.AppendLine("select CM_Name,CM_id from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Counterparty_Master WITH (NOLOCK)");
                SQLData.AppendLine(" where cm_id in (Select PTM_Counterparty_ID from  ")
                .Append(PELRORIO_DBN.Instance().CommonDBName ).Append("..Product_Counterparty_Mapping WITH(NOLOCK) where  PTM_Note_Master_ID=@NoteMasterID and PTM_Active_YN='Y') ");
                ParamList.Add(oConn.GetINParameter("@NoteMasterID", NoteMasterID, System.Data.DbType.String));

                return oConn.GetDataTable(SQLData.ToString(), ParamList.ToArray());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Replaces a note's customer-segment mapping from a '~'-separated list of counterparty
        /// names. For "A~B" the batch marks every existing row for the note inactive, then inserts
        /// two active rows whose counterparty ids are looked up by name. Old rows are kept with
        /// PTM_Active_YN='N' rather than deleted, so repeated saves add rows. The method returns
        /// the flag from ExecuteSQL.
        /// </summary>
        public bool DB_UpdateCustomerSegment(string NoteMasterID, String customerSegment)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                String[] CSArray = new string[20];
                // Split always returns at least one element: an empty string yields one empty
                // name, and a repeated name yields one insert per occurrence. A null
                // customerSegment throws before any SQL is sent.
                CSArray = customerSegment.Split('~');
                
                // With XACT_ABORT ON, a runtime error in any statement aborts the batch and rolls
                // back the open transaction, rather than ending only the failing statement.
                SQLData.AppendLine("SET XACT_ABORT ON");
                SQLData.AppendLine("BEGIN TRAN");
                SQLData.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Counterparty_Mapping With(ROWLOCK)");
                SQLData.AppendLine("Set PTM_Active_YN='N'  where PTM_Note_Master_ID=" + SqlStringLiteral(NoteMasterID));
                // The deactivate and the inserts run as one batch in a single transaction, so if
                // an insert fails the existing mappings stay active.
                for (int i = 0; i < CSArray.Length; i++)
                {
                    
                    SQLData.AppendLine("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Counterparty_Mapping With(ROWLOCK)");
                    SQLData.AppendLine("(PTM_Note_Master_ID,PTM_Counterparty_ID,PTM_Active_YN) values(");
                    // The id comes from a scalar subquery. A name with no Counterparty_Master row
                    // yields NULL for PTM_Counterparty_ID. A name that matches more than one row
                    // raises an error, which rolls back the whole batch.
                    SQLData.AppendLine(SqlStringLiteral(NoteMasterID) + ",(Select CM_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master WITH(NOLOCK) where CM_Name=" + SqlStringLiteral(CSArray[i]) + "),'Y')");
                    SQLData.AppendLine("");
                }
                // The whole batch, from SET XACT_ABORT through COMMIT TRAN, goes to the server in
                // one ExecuteSQL call, so the transaction is opened and closed inside that single
                // call.
                SQLData.AppendLine("COMMIT TRAN");
                if (oConn.ExecuteSQL(SQLData.ToString()))
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Follows the same deactivate-then-insert batch as DB_UpdateCustomerSegment, but on
        /// Product_RMClass_Mapping, with RM class ids looked up by RCM_Name from the '~'-separated
        /// RMName. The same empty, repeated and unmatched-name cases apply, including a NULL id for
        /// an unknown name and a rollback when a name matches several classes.
        /// </summary>
        public bool DB_UpdateRMMapping(string NoteMasterID, String RMName)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                string[] ArrRMName = new string[20];
                ArrRMName = RMName.Split('~');
                SQLData.AppendLine("SET XACT_ABORT ON");
                SQLData.AppendLine("BEGIN TRAN");
                SQLData.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Product_RMClass_Mapping With(ROWLOCK)");
                SQLData.AppendLine("Set PRM_Active_YN='N'  where PRM_Note_Master_ID=" + SqlStringLiteral(NoteMasterID));
                for (int i = 0; i < ArrRMName.Length; i++)
                {
                    
                    SQLData.AppendLine("Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Product_RMClass_Mapping With(ROWLOCK)");
                    SQLData.AppendLine("(PRM_Note_Master_ID,PRM_RMClass_ID,PRM_Active_YN) values(");
                    SQLData.AppendLine(SqlStringLiteral(NoteMasterID) + ",(Select RCM_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..RM_Class_Master WITH(NOLOCK) where RCM_Name=" + SqlStringLiteral(ArrRMName[i]) + "),'Y')");
                    SQLData.AppendLine("");
                }
                SQLData.AppendLine("COMMIT TRAN");
                if (oConn.ExecuteSQL(SQLData.ToString()))
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns the full default row of a note template. ISNULL(..., getdate()) fills missing
        /// dates and times with the server's current date and time. The trailing empty-string
        /// columns give the result CustomerSegment, RMMapping, SoftLimit and Secret_key1 fields
        /// even though none of them is read from the template table.
        /// </summary>
        public DataTable DB_GetDefaultSubscriptionParam(long TemplateID)
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine(" select NTD_Product_Name,NTD_Strategy_Code,NTD_Issuer,NTD_Asset_Class,NTD_Currency,NTD_Guarantor,NTD_PerUnit_Equivalent_Amount,NTD_Open_Date,NTD_Close_Date,");
                SQLData.AppendLine(" NTD_Value_Date,NTD_Maturity_Date ,NTD_Tenor,NTD_Minimum_Issue_Size,NTD_Maximum_Issue_Size,NTD_Minimum_Investment_Amount,");
                SQLData.AppendLine("NTD_Minimum_Tolerence_Amount,NTD_Maximum_Tolerence_Amount,NTD_ThresholdAmountForNonAICustomer,NTD_Trigger_Amount_Warning,");
                SQLData.AppendLine("NTD_Withholding_Tax_Applicable_YN,NTD_Organization_Code1,NTD_Organization_Code2,ISNULL(NTD_Date_Of_SC_Approval, getdate()) as 'NTD_Date_Of_SC_Approval',NTD_Secret_Key2,");
                SQLData.AppendLine("NTD_Secret_Key1,NTD_Product_Type,ISNULL(NTD_Debit_CutOff_Date, getdate()) as 'NTD_Debit_CutOff_Date',NTD_Capital_Guaranteed_Amount,NTD_Principal_Protected_Amount,NTD_Capital_Protected_PC,");
                SQLData.AppendLine("NTD_Indicative_Participation_Rate,NTD_Minimum_Subsequent_Amount,NTD_Actual_Participation_Rate,NTD_AllowExtensionOfOffer_YN,");
                SQLData.AppendLine("NTD_Redemption_Formula,NTD_Transferable_YN_Flag,NTD_Callable_YN,NTD_Customer_Yield,NTD_Internal_Cost,NTD_Remarks,NTD_Denomination,");
                SQLData.AppendLine("NTD_Maximum_Certificate_Amount,NTD_Created_At,NTD_Created_By");
                SQLData.AppendLine(",NTD_Updated_At,NTD_Updated_By,NTD_Misc1,NTD_Misc2,NTD_Misc3,NTD_Misc4,NTD_Misc5,NTD_Max_Orders_Per_Product,NTD_Minimum_Redemption_Amount,NTD_Watch_Level_Target,Coupon_Payment_YN,Certificate_YN,Special_Payment_YN,ISNULL(Open_Date, getdate()) as 'Open_Date',ISNULL(Close_Date, getdate()) as 'Close_Date',ISNULL(NTD_Holding_date, getdate()) as 'NTD_Holding_date',NTD_Payment_TAT,ISNULL(NTD_Order_Start_Time, getdate()) as 'NTD_Order_Start_Time',ISNULL(NTD_Offer_CutOff_Time, getdate()) as 'NTD_Offer_CutOff_Time',ISNULL(NTD_Offer_Close_CutOff_Time, getdate()) as 'NTD_Offer_Close_CutOff_Time',ISNULL(NTD_Redemption_CutOff_Time, getdate()) as 'NTD_Redemption_CutOff_Time',NTD_Product_risk_profile");
                SQLData.AppendLine(",NTD_Callable_YN");
                SQLData.AppendLine(",'' as CustomerSegment,''as RMMapping,'' as SoftLimit,'' AS Secret_key1");
                SQLData.AppendLine(" from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Template_Default WITH(NOLOCK)");
                // TemplateID is a long, so the quoted value holds only digits and possibly a minus
                // sign; for example, 42 produces NTD_Template_ID='42'.
                SQLData.AppendLine(" Where NTD_Template_ID='" + TemplateID + "'");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns the risk_profile values from Common_Data in the order given by Misc2, not
        /// alphabetically.
        /// </summary>
        public DataTable DB_GetProductRisk()
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("select data_value from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data WITH(NOLOCK)");
                SQLData.AppendLine(" where Data_Type='risk_profile'");
                SQLData.AppendLine("order by Misc2");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Returns the Customer Type Tradability values from Common_Data, sorted alphabetically.
        /// </summary>
        public DataTable DB_GetCustomerTradability()
        {
            SQLData = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                SQLData.AppendLine("select data_value from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Common_Data WITH(NOLOCK)");
                SQLData.AppendLine(" where Data_Type='Customer Type Tradability'");
                SQLData.AppendLine("order by data_value");

                return oConn.GetDataTable(SQLData.ToString());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                oConn = null;
                SQLData = null;
                ParamList = null;
            }
        }
    }
}
