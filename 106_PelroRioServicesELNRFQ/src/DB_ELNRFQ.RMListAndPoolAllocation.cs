/*
 * Runs SQL text and stored procedures for relationship-manager lists, entity books, dealer email
 * ids, template and RFQ details, share rates, asset lookups, accrual day counts and RFQ and order
 * grids. Each method takes an accessor from the factory, builds a query with a StringBuilder or
 * names a stored procedure, binds named string parameters, and returns a DataTable or a scalar.
 * Table names are built by prefixing a database name from the name singleton and "..", so each
 * query depends on those configured names. A post-order allocation insert runs in a transaction
 * and then, for a pool id, looks up the pool's email body and recipients and sends a notification.
 */
using System;
using System.Text;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Collections.Generic;
using PelroRio.Services.ELNRFQ.DB_Provider;

namespace PelroRio.Services.ELNRFQ
{
    partial class DB_ELNRFQ
    {
        //Get User Relationship Manager List

        public DataTable DB_Get_RMList(string strEntityId, string strLoginName, string FollowLRC_YN, string strDeptNameYN, string CB_EntityID)
        {
            // Builds one of two query shapes from FollowLRC_YN. With Y or YES, it joins the
            // relationship-manager rows to the Login table for the given login only, then narrows
            // by entity, either through customer rows or through the login's own entity. Any other
            // value lists every relationship manager linked through customer rows to the entity,
            // whatever the login. The Host column is the manager's host name when one exists and
            // otherwise Rel_Manager_Name, with the department optionally added in parentheses.
            DataTable dBDataTable = null;
            IDbDataParameter[] objParameter = null;
            IFINIQDBAccess objFINIQDBAccess = null;
            StringBuilder objSB_Query = null;

            try
            {
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                objSB_Query = new StringBuilder();
                // A null or empty department flag becomes "NO", so the inner switches pick the
                // select list without the department. Only Y, YES, N or NO (in any case) choose a
                // select list.
                if (string.IsNullOrEmpty(strDeptNameYN))
                {
                    strDeptNameYN = "NO";
                }

                // The value is trimmed and upper-cased, so " yes " takes the login-filtered
                // branch. It must not be null, because Trim is called on it directly.
                switch (FollowLRC_YN.Trim().ToUpper())
                {
                    case "Y":
                    case "YES":
                        switch (strDeptNameYN.ToUpper())
                        {
                            case "Y":
                            case "YES":
                                // Worked example: when L2.Host is "HostA" and L2.DeptName is
                                // "Sales", Host is "HostA (Sales)". When the left join finds no L2
                                // row, both COALESCEs give '', so Host falls back to
                                // Rel_Manager_Name with no suffix.
                                objSB_Query.AppendLine(" Select distinct  LRM.LoginID , LRM.Rel_Manager_Name, CASE  COALESCE(L2.Host,'') WHEN '' THEN LRM.Rel_Manager_Name ELSE L2.Host END +  CASE  COALESCE(L2.DeptName,'') WHEN '' THEN '' ELSE ' (' + L2.DeptName + ')' END AS Host   ");
                                break;
                            case "N":
                            case "NO":
                                objSB_Query.AppendLine(" Select  distinct LRM.LoginID , LRM.Rel_Manager_Name, CASE  COALESCE(L2.Host,'') WHEN '' THEN LRM.Rel_Manager_Name ELSE L2.Host END AS Host   ");
                                break;
                        }
                        objSB_Query.Append(" from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..LRC_List_RM_From_Login LRM WITH(NOLOCK)    ");
                        objSB_Query.Append(" INNER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Login L WITH(NOLOCK) ");
                        // Tying LoginID to @strLoginName inside the join condition limits every
                        // row in this branch to the caller's own login.
                        objSB_Query.Append(" ON LRM.LoginID = L.L_Id  AND LRM.LoginID =@strLoginName ");
                        // CB_EntityID is compared exactly, with no trim or case change. "" and
                        // "YES" restrict through customer rows, and "N" and "NO" restrict through
                        // the login's entity. Any other value, such as "Y" or "yes", adds neither
                        // the entity filter nor the DealerActivationFlag condition.
                        switch (CB_EntityID)
                        {
                            case "":
                            case "YES":
                                // The subquery keeps only the RM_Ids that appear in customer rows
                                // for this entity. This ties the listed managers to customers of
                                // the entity rather than to the login's entity.
                                objSB_Query.Append(" AND LRM.RM_Id in (Select RM_ID from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..LRC_List_Customer_From_Login LRC where LRC.Customer_Entity_ID = @strEntityId AND LRM.LoginID=@strLoginName) and LRM.DealerActivationFlag = 0      ");
                                break;
                            case "N":
                            case "NO":
                                objSB_Query.AppendLine(" AND L.Login_Entity_Id =  @strEntityId       and LRM.DealerActivationFlag = 0      ");
                                break;
                        }
                        // A LEFT JOIN keeps managers that have no matching Login row. For those
                        // rows Host takes the fallback to Rel_Manager_Name built in the select
                        // list.
                        objSB_Query.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Login L2 WITH(NOLOCK) ");
                        objSB_Query.AppendLine(" ON LRM.Rel_Manager_Name = L2.L_Id ");
                        // Sorting uses the computed Host alias, so the list is ordered by the
                        // displayed name, not by the raw manager id.
                        objSB_Query.AppendLine(" order by Host ");
                        break;

                    // This branch is reached for N, NO and any other FollowLRC_YN value. It has no
                    // login filter, and its select list omits LoginID.
                    default:

                        switch (strDeptNameYN.ToUpper())
                        {
                            case "Y":
                            case "YES":
                                objSB_Query.AppendLine(" Select DISTINCT LRM.Rel_Manager_Name, CASE  COALESCE(L2.Host,'') WHEN '' THEN LRM.Rel_Manager_Name ELSE L2.Host END +  CASE  COALESCE(L2.DeptName,'') WHEN '' THEN '' ELSE ' (' + L2.DeptName + ')' END AS Host   ");
                                break;
                            case "N":
                            case "NO":
                                objSB_Query.AppendLine(" Select DISTINCT LRM.Rel_Manager_Name, CASE  COALESCE(L2.Host,'') WHEN '' THEN LRM.Rel_Manager_Name ELSE L2.Host END AS Host   ");
                                break;
                        }

                        objSB_Query.Append(" from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..LRC_List_RM_From_Login LRM WITH(NOLOCK)    ");
                        // The inner join with customer rows means a manager appears only if it has
                        // at least one customer row. DISTINCT collapses the duplicates that come
                        // from several customers sharing one manager.
                        objSB_Query.Append(" join ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..LRC_List_Customer_From_Login LRC WITH (NOLOCK) on LRM.RM_ID = LRC.RM_ID ");                        
                        objSB_Query.Append(" LEFT JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..LOGIN L2 ");
                        objSB_Query.AppendLine(" WITH (NOLOCK) ON LRM.Rel_Manager_Name = L2.L_Id ");
                        objSB_Query.AppendLine(" WHERE LRC.Customer_Entity_Id = @strEntityId and LRM.DealerActivationFlag = 0 ");                        
                        objSB_Query.AppendLine(" order by Host ");
                        break;
                }

                // Both parameters are bound whichever branch ran, even though the default branch's
                // SQL refers only to @strEntityId.
                objParameter = new IDbDataParameter[2];
                objParameter[0] = objFINIQDBAccess.GetINParameter("@strLoginName", strLoginName, DbType.String);
                objParameter[1] = objFINIQDBAccess.GetINParameter("@strEntityId", strEntityId, DbType.String);

                dBDataTable = objFINIQDBAccess.GetDataTable(objSB_Query.ToString(), objParameter);

                return dBDataTable;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objFINIQDBAccess = null;
                objParameter = null;
                objSB_Query = null;
                if (dBDataTable != null)
                    dBDataTable.Dispose();
            }
        }


        //Get entity Books
        public DataTable DB_Get_All_Entity_Books(string strEntityId)
        {
            // Returns BookName and BookId for one entity's books whose BookActivationFlag equals
            // the string '0'. An entity with no such books gives an empty table.
            IFINIQDBAccess accessor = null;
            IDbDataParameter[] paramArray = null;
            DataTable dataTable = null;
            StringBuilder stringBuilder = null;
            try
            {
                // Uses the DCD accessor, and the table name below is prefixed with the DCD
                // database name to match.
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(" Select BookName, BookId");
                stringBuilder.Append(" from ").Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine("..BookDetails   WITH(NOLOCK)");
                stringBuilder.Append(" WHERE BookActivationFlag='0'  ");
                stringBuilder.Append(" AND Book_Entity_Id = @strEntityId ");

                paramArray = new IDbDataParameter[1];
                paramArray[0] = accessor.GetINParameter("@strEntityId", strEntityId, DbType.String);

                dataTable = accessor.GetDataTable(stringBuilder.ToString(), paramArray);
                return dataTable;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                accessor = null;
                stringBuilder = null;
                paramArray = null;
                if (dataTable != null)
                    dataTable.Dispose();
            }
        }

        /// <summary>
        /// Looks up a dealer by name and returns its BookName with Misc4 exposed as EmailId from
        /// the linked misc row. No match gives an empty table, and a dealer with several misc rows
        /// gives several rows.
        /// </summary>
        public DataTable DB_Get_EmailId_Branch(string strRMName)
        {
            DataTable dbDataTable = null;
            IFINIQDBAccess dbAccessor = null;
            IDbDataParameter[] dbParameters = null;
            StringBuilder strQuery = null;
            try
            {
                dbAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                strQuery = new StringBuilder();
                strQuery.Append(" Select BookName");
                strQuery.Append(" ,Misc4 [EmailId]");
                // DealerDetails and DealerMisc are listed with comma syntax. The DealerId equality
                // in the WHERE clause below is what turns this into an inner join, and without it
                // every dealer row would pair with every misc row.
                strQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine("..DealerDetails DD with(NOLOCK)");
                strQuery.Append(" ,").Append(PELRORIO_DBN.Instance().DCDDBName).AppendLine("..DealerMisc DM with(NOLOCK)");
                strQuery.Append(" WHERE DD.DealerName = @strRMName ");
                strQuery.Append(" AND DD.DealerId = DM.DealerId ");

                dbParameters = new IDbDataParameter[1];
                dbParameters[0] = dbAccessor.GetINParameter("@strRMName", strRMName, DbType.String);

                dbDataTable = dbAccessor.GetDataTable(strQuery.ToString(), dbParameters);
                return dbDataTable;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                dbAccessor = null;
                dbParameters = null;
                strQuery = null;
                if (dbDataTable != null)
                    dbDataTable.Dispose();
            }
        }

        //Get Template Details based on the TemplateCode
        public DataTable DB_Get_TemplateDetails(string I_Template_Code)
        {
            // Returns the exchange, scheme and template attributes for one template code, with
            // Misc2 exposed as QuantoFlag. There is one row for each scheme linked to the template
            // through Scheme_Template, and a template with no scheme links returns no rows.
            IFINIQDBAccess accessor = null;
            DataTable dataTable = null;
            IDbDataParameter[] paramArray = null;
            StringBuilder stringBuilder = null;
            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                stringBuilder = new StringBuilder();
                stringBuilder.AppendLine("Select  ST_Exchange_Name,ST_Template_ID,Scheme_Name,Scheme_Alias,SC.Scheme_Code, Template_Code");
                stringBuilder.AppendLine(",TM.Misc2 as QuantoFlag,tm.Pricelist_YN,tm.Template_Asset_Class,tm.Template_Name,tm.Price_Yield_Calc_YN");
                // Several fragments here have no leading space, such as "from" and "AND ST.". They
                // rely on the newline written by the previous AppendLine to keep tokens apart, so
                // switching these calls to Append would join words together.
                stringBuilder.Append("from ").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Template_Master tm With(NOLOCK) ,");
                stringBuilder.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template st With(NOLOCK),").Append(PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Scheme_Codes SC With(NOLOCK)");
                stringBuilder.AppendLine(" WHERE TM.Template_Code = @I_Template_Code ");
                // These two conditions join the three comma-listed tables. Template_Master links
                // to Scheme_Template by template id, and Scheme_Template links to Scheme_Codes by
                // scheme code.
                stringBuilder.AppendLine("AND ST.ST_Template_ID = tm.Template_id");
                stringBuilder.AppendLine("AND SC.Scheme_Code = ST.ST_Scheme_Code");

                paramArray = new IDbDataParameter[1];
                paramArray[0] = accessor.GetINParameter("@I_Template_Code", I_Template_Code, DbType.String);

                dataTable = accessor.GetDataTable(stringBuilder.ToString(), paramArray);
                return dataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                accessor = null;
                paramArray = null;
                stringBuilder = null;
                if (dataTable != null)
                    dataTable.Dispose();
            }
        }

        //Get RFQ Details based on RFQIDs
        public DataTable DB_Get_RFQDetails(string strProd, string strRFQ)
        {
            // The accessor is created at declaration, outside the try block, so a failure in the
            // factory reaches the caller directly rather than through the catch.
            IFINIQDBAccess accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dataTable = null;
            IDbDataParameter[] paramArray = null;

            try
            {

                // This empty table is replaced by the procedure's result two lines below.
                dataTable = new DataTable();

                paramArray = new IDbDataParameter[3];

                paramArray[0] = accessor.GetINParameter("@sProd", strProd, DbType.String);
                paramArray[1] = accessor.GetINParameter("@strRFQID", strRFQ, DbType.String);

                // The procedure receives the product code and RFQ id as strings. The shape of the
                // rows returned is set by usp_Get_RFQ_Details.
                dataTable = accessor.GetDataTableFromStProc("usp_Get_RFQ_Details", paramArray);
                return dataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                accessor = null;
                paramArray = null;
                if (dataTable != null)
                    dataTable.Dispose();
            }

        }

        public double DB_GetShareRate(string strPair)
        {
            IFINIQDBAccess accessor = null;
            IDbDataParameter[] parameterValues = null;
            double numSE = 0.0;
            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                parameterValues = new IDbDataParameter[3];
                parameterValues[0] = accessor.GetINParameter("@EQ_Pair", strPair, DbType.String);
                parameterValues[1] = accessor.GetOUTParameter("@Bid_Rate", 0, DbType.Double);


                if (accessor.ExecuteStoredProc("Get_EQ_Rate", parameterValues))
                {
                    if (parameterValues[1].Value.ToString() != "")
                    {
                        numSE = Convert.ToDouble(parameterValues[1].Value);
                        return numSE;
                    }
                }
                return numSE;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                accessor = null;
                parameterValues = null;
            }
        }

        /// <summary>
        /// Returns the QuotedAgainst currency of an active AssetDef row with the given code. It
        /// returns "" when the table is null or has no rows.
        /// </summary>
        public string DB_GetShareQuoteCcy(string strShare)
        {
            IFINIQDBAccess accessor = null;
            StringBuilder stringBuilder = null;
            string str1 = string.Empty;
            IDbDataParameter[] paramArray = null;
            DataTable dataTable = null;
            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                stringBuilder = new StringBuilder();
                paramArray = new IDbDataParameter[2];
                stringBuilder.Append("SELECT QuotedAgainst FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef WITH(NOLOCK)");
                stringBuilder.AppendLine("WHERE Code = @ShareCode AND ActivationFlag=1");
                paramArray[0] = accessor.GetINParameter("@ShareCode", strShare, DbType.String);
                dataTable = accessor.GetDataTable(stringBuilder.ToString(), paramArray);

                if (dataTable != null)
                {
                    if (dataTable.Rows.Count > 0)
                    {
                        // Only the first row is read if several rows share the code. A NULL column
                        // value becomes "" through ToString.
                        str1 = dataTable.Rows[0][0].ToString();
                    }
                    else
                    {
                        str1 = "";
                    }
                }
                else
                {
                    str1 = "";
                }
                return str1;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                accessor = null;
                stringBuilder = null;
                paramArray = null;
                if (dataTable != null)
                    dataTable.Dispose();
            }
        }

        /// <summary>
        /// Sends the two XML payloads, the allocation-or-pool flag and the fill source to the
        /// insert procedure inside a transaction. It commits and returns true on success, and rolls
        /// back and returns false on failure. strPoolID and strRMName are not passed to the
        /// procedure; they only drive the pool email step after the commit.
        /// </summary>
        internal bool DB_Insert_PostOrderAllocation(string strXMLPostOrderAllocation, string strXMLPostOrderAllocationUpdate, string strFill_Source, string strAlloOrPool, string strPoolID, string strRMName)
        {
            bool isSuccess;
            IDataParameter[] paramArray = null;
            IFINIQDBAccess accessor = null;

            try
            {
                isSuccess = false;
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                paramArray = new IDataParameter[4];
                // Calling ToString on the XML arguments throws NullReferenceException when either
                // one is null. The catch block then rolls back and rethrows.
                paramArray[0] = accessor.GetINParameter("@xmlData", strXMLPostOrderAllocation.ToString(), DbType.String);
                paramArray[1] = accessor.GetINParameter("@xmlUpdateData", strXMLPostOrderAllocationUpdate.ToString(), DbType.String);
                paramArray[2] = accessor.GetINParameter("@alloOrPool", strAlloOrPool, DbType.String);
                paramArray[3] = accessor.GetINParameter("@fill_Source", strFill_Source, DbType.String);


                if (accessor.ExecuteStoredProc("usp_Insert_PostOrderAllocation_Filling_MultiRows", paramArray))
                {
                    isSuccess = true;
                    // The commit happens before the email lookup. An exception from the lookup
                    // therefore arrives after the commit, passes through the catch below and is
                    // rethrown to the caller.
                    accessor.CommitTransaction(OnErrorAction.RollBack, true);
                    // The check is only against "", so a null pool id also passes and triggers the
                    // email lookup. The Database_Transaction_Response returned by the lookup is
                    // ignored, so Db_No_Data still leaves isSuccess true.
                    if (strPoolID != "")
                    {
                        DB_Get_PoolDetailsForEmail(strPoolID, strRMName);
                    }
                }
                else
                {
                    isSuccess = false;
                    accessor.RollBackTransaction(true);
                }
            }
            catch (Exception exp)
            {
                // The rollback runs before rethrowing so that a failed insert leaves no open
                // transaction. The accessor is always set here, because the factory call is the
                // first step that can throw.
                accessor.RollBackTransaction(true);
                throw exp;
            }
            finally
            {
                accessor = null;
                paramArray = null;
            }
            return isSuccess;
        }


        /// <summary>
        /// Runs two procedures in order. The first gives the email body, pool name and entity for
        /// the pool. Only if it returns a row does the second give the to/cc recipients, and the
        /// email is sent only when that list has a row. The method returns Db_Successful whenever a
        /// body row exists, even with no recipients or a failed send, and Db_No_Data when there is
        /// none. The starting Db_Error value is always overwritten before return, and exceptions
        /// are rethrown.
        /// </summary>
        public Database_Transaction_Response DB_Get_PoolDetailsForEmail(string strPoolID, string strRMName)
        {
            Database_Transaction_Response enmDBResponse;
            IFINIQDBAccess accessor = null;
            DataTable dtEmailBody = null;
            DataTable dt_To_CC_List = null;
            IDbDataParameter[] paramArray = null;
            IDbDataParameter[] paramOther = null;
            string strBody = string.Empty;
            string strPlanName = string.Empty;
            string strEntity_ID = string.Empty;

            try
            {
                enmDBResponse = Database_Transaction_Response.Db_Error;
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // These named tables are placeholders; both are replaced by the procedure results
                // below.
                dtEmailBody = new DataTable("dtEmailBody");
                dt_To_CC_List = new DataTable("dtToCCMail");
                dt_To_CC_List = new DataTable("dtToCCMail");

                // Two separate arrays carry the same single @OrderPoolId value, one for each
                // procedure call.
                paramOther = new IDbDataParameter[3];
                paramArray = new IDbDataParameter[3];
                paramOther[0] = accessor.GetINParameter("@OrderPoolId", strPoolID, DbType.String);
                dtEmailBody = accessor.GetDataTableFromStProc("usp_Send_Email_On_AvailablePool", paramOther);

                if (dtEmailBody.Rows.Count > 0)
                {
                    // Only the first row's Body, EOP_OrderPoolName and EOP_Entity_ID are used. Any
                    // further rows are ignored.
                    strBody = dtEmailBody.Rows[0]["Body"].ToString();
                    strPlanName = dtEmailBody.Rows[0]["EOP_OrderPoolName"].ToString();
                    strEntity_ID = dtEmailBody.Rows[0]["EOP_Entity_ID"].ToString();
                    paramArray[0] = accessor.GetINParameter("@OrderPoolId", strPoolID, DbType.String);
                    dt_To_CC_List = accessor.GetDataTableFromStProc("usp_Send_Email_On_AvailablePool_TO_CC_List", paramArray);
                    if (dt_To_CC_List.Rows.Count > 0)
                    {
                        EmailForAvailablePool(strBody, strPlanName, strRMName, strEntity_ID, dt_To_CC_List);
                    }
                 
                    enmDBResponse = Database_Transaction_Response.Db_Successful;

                }
                else
                {
                    enmDBResponse = Database_Transaction_Response.Db_No_Data;
                }
                return enmDBResponse;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                accessor = null;
                if (dtEmailBody != null)
                    dtEmailBody.Dispose();
                if (dt_To_CC_List != null)
                    dt_To_CC_List.Dispose();
                paramArray = null;
                paramOther = null;
            }
        }

        /// <summary>
        /// Builds the subject from the manager and pool names and sends the body to the first row's
        /// to_mail and cc_mail addresses. It returns whatever SendeMail returns. dtToCCMail must
        /// contain at least one row, which the caller checks before calling. Worked example:
        /// manager "rm01" and pool "PoolA" give the subject "rm01 subscribed to Pool -  PoolA",
        /// with two spaces after the dash.
        /// </summary>
        public bool EmailForAvailablePool(string strEmailBody, string strPoolName, string strPoolSubRmName, string strEntityID, DataTable dtToCCMail)
        {
            PelroRio_eMail_Service eMailService;
            try
            {
                string strMailSubject = strPoolSubRmName + " subscribed to Pool -  " + strPoolName;
                string strBodyPreview = strEmailBody.ToString();
                // A new ErrorDetailsDC is passed as the first argument to SendeMail on each call.
                ErrorDetailsDC message = new ErrorDetailsDC();
                string tomail = "";
                // Only row 0 is read. Any recipients in later rows of the table receive nothing.
                tomail = dtToCCMail.Rows[0]["to_mail"].ToString();
                string ccmail = "";
                ccmail = dtToCCMail.Rows[0]["cc_mail"].ToString();
                eMailService = new PelroRio_eMail_Service();
                // The entity id is passed through, and ccmail fills the cc position. The other
                // positional literals are passed exactly as written.
                return eMailService.SendeMail(message, strEntityID, tomail, strMailSubject, strBodyPreview, true, "", ccmail, "", false, "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                strEmailBody = null;
                eMailService = null;
            }
        }

       
        /// <summary>
        /// Passes all ten arguments as strings to usp_Get_DRAFCN_RFQGrid_Details, including the
        /// trade date, row count and expand-all flag. No value is parsed or checked here.
        /// </summary>
        public DataTable DB_Get_ProductBased_DRA_FCN_RFQ(string branch_entity, string strTemplateName, string strUserName, string strTradeDate, string strRowCount, string strMode, string strPrdCode, string strLoginHostName, string strRFQID, string strExpandAll)
        {
            DataTable dataTable = null;
            IFINIQDBAccess accessor = null;
            IDbDataParameter[] paramArray = null;

            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                paramArray = new IDbDataParameter[10];
                // Parameters are named, and their array order does not follow the method's
                // argument order. For example, branch_entity is the first argument but sits at
                // index 8.
                paramArray[0] = accessor.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                paramArray[1] = accessor.GetINParameter("@CreatedBy", strUserName, DbType.String);
                paramArray[2] = accessor.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                paramArray[3] = accessor.GetINParameter("@FilterMode", strMode, DbType.String);
                paramArray[4] = accessor.GetINParameter("@Count", strRowCount, DbType.String);
                paramArray[5] = accessor.GetINParameter("@LoadAllRFQS", strExpandAll, DbType.String);
                paramArray[6] = accessor.GetINParameter("@LoginHostName", strLoginHostName, DbType.String);
                paramArray[7] = accessor.GetINParameter("@RFQID", strRFQID, DbType.String);
                paramArray[8] = accessor.GetINParameter("@branch_entity", branch_entity, DbType.String);
                paramArray[9] = accessor.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                dataTable = accessor.GetDataTableFromStProc("usp_Get_DRAFCN_RFQGrid_Details", paramArray);
                return dataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                accessor = null;
                paramArray = null;
                if (dataTable != null)
                    dataTable.Dispose();
            }
        }


        /// <summary>
        /// Returns the distinct codes of active AssetDef rows for one market type and one
        /// settlement mode.
        /// </summary>
        public DataTable Db_Get_Accum_Share_Details(string I_MarketType, string I_exchange)
        {
            IFINIQDBAccess accessor = null;
            DataTable dataTable = null;
            IDbDataParameter[] paramArray = null;
            StringBuilder stringBuilder = null;
            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                stringBuilder = new StringBuilder();
                stringBuilder.Append(" select distinct(Code) from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef with(NOLOCK)  ");
                // The same @I_MarketType value filters both TypeAsset and TypeMarket, so only rows
                // where those two columns hold the same value can match.
                stringBuilder.Append(" Where TypeAsset=@I_MarketType AND TypeMarket=@I_MarketType ");
                stringBuilder.AppendLine(" AND ActivationFlag=1");
                // Each fragment begins with a space, so joining Append and AppendLine calls still
                // keeps the SQL tokens apart.
                stringBuilder.Append(" AND SettlemeNtMode=@I_exchange");
                paramArray = new IDbDataParameter[2];
                paramArray[0] = accessor.GetINParameter("@I_MarketType", I_MarketType, DbType.String);
                paramArray[1] = accessor.GetINParameter("@I_exchange", I_exchange, DbType.String);
                dataTable = accessor.GetDataTable(stringBuilder.ToString(), paramArray);
                return dataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                accessor = null;
                stringBuilder = null;
                paramArray = null;
                if (dataTable != null)
                    dataTable.Dispose();
            }
        }

        /// <summary>
        /// Uses the same filter as the share-code query above but returns the distinct
        /// QuotedAgainst currencies, one row for each currency found among matching assets.
        /// </summary>
        public DataTable Db_Get_All_QuantoCcy_Details(string I_MarketType, string I_exchange)
        {
            DataTable dataTable = null;
            IFINIQDBAccess accessor = null;
            IDbDataParameter[] paramArray = null;
            StringBuilder stringBuilder = null;
            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                stringBuilder = new StringBuilder();
                stringBuilder.Append(" select distinct QuotedAgainst from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef with(NOLOCK)  ");
                // TypeAsset and TypeMarket must both equal the single market-type argument, and
                // ActivationFlag must be 1.
                stringBuilder.AppendLine(" Where TypeAsset=@I_MarketType AND TypeMarket=@I_MarketType ");
                stringBuilder.AppendLine(" AND ActivationFlag=1");
                stringBuilder.AppendLine(" AND SettlemeNtMode=@I_exchange");
                paramArray = new IDbDataParameter[2];
                paramArray[0] = accessor.GetINParameter("@I_MarketType", I_MarketType, DbType.String);
                paramArray[1] = accessor.GetINParameter("@I_exchange", I_exchange, DbType.String);
                dataTable = accessor.GetDataTable(stringBuilder.ToString(), paramArray);
                return dataTable;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                accessor = null;
                stringBuilder = null;
                if (dataTable != null)
                    dataTable.Dispose();
                paramArray = null;
            }
        }

        /// <summary>
        /// The SQL differs from Db_Get_Accum_Share_Details only in line breaks, so for the same
        /// arguments both methods return the same set of codes.
        /// </summary>
        public DataTable Db_Get_DRAShare_Details(string I_MarketType, string I_exchange)
        {
            DataTable dataTable1 = null;
            IFINIQDBAccess accessor = null;
            IDbDataParameter[] paramArray = null;
            StringBuilder stringBuilder = null;
            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                stringBuilder = new StringBuilder();
                stringBuilder.Append(" select distinct(Code) from ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef with(NOLOCK)  ");
                stringBuilder.AppendLine(" Where TypeAsset=@I_MarketType AND TypeMarket=@I_MarketType ");
                stringBuilder.AppendLine(" AND ActivationFlag=1");
                stringBuilder.AppendLine(" AND SettlemeNtMode=@I_exchange");
                paramArray = new IDbDataParameter[2];
                paramArray[0] = accessor.GetINParameter("@I_MarketType", I_MarketType, DbType.String);
                paramArray[1] = accessor.GetINParameter("@I_exchange", I_exchange, DbType.String);
                dataTable1 = accessor.GetDataTable(stringBuilder.ToString(), paramArray);
                return dataTable1;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                accessor = null;
                stringBuilder = null;
                paramArray = null;
                if (dataTable1 != null)
                    dataTable1.Dispose();
            }
        }

        /// <summary>
        /// Joins AssetAttributes to AssetDef where RIC equals Code, for one share and entity. The
        /// rating is 'NA' when it is NULL. Adv_Flag is returned twice, under its own name and as
        /// AdvisoryFlag_YN. AssetType is 'Stock' for EQ or ETF, 'Index' for IDX, and NULL for any
        /// other type.
        /// </summary>
        public DataTable DB_GetUnderlyingRiskRatingShare(string Share, string EntityID)
        {
            DataTable dataTable = null;
            IFINIQDBAccess accessor = null;
            IDbDataParameter[] paramArray = null;
            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(" SELECT COALESCE(AA.Underlying_Risk_Rating, 'NA') As UnderlyingRiskRating, AA.Adv_Flag , AA.Adv_Flag As AdvisoryFlag_YN, CASE WHEN AD.TypeAsset IN ('EQ','ETF') THEN 'Stock' WHEN AD.TypeAsset = 'IDX' THEN 'Index' END AS AssetType FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetAttributes AA WITH(NOLOCK) join ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef AD  WITH(NOLOCK) on AD.Code=AA.RIC ");
                stringBuilder.AppendLine(" WHERE AD.Code = @Share ");
                // The entity filter applies to the attributes table, so a share with no attribute
                // row for this entity returns no rows at all, not a row with 'NA'.
                stringBuilder.AppendLine(" AND AA.Entity = @EntityID ");
                paramArray = new IDbDataParameter[2];
                paramArray[0] = accessor.GetINParameter("@Share", Share, DbType.String);
                paramArray[1] = accessor.GetINParameter("@EntityID", EntityID, DbType.String);
                dataTable = accessor.GetDataTable(stringBuilder.ToString(), paramArray);
                return dataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                accessor = null;
                paramArray = null;
                if (dataTable != null)
                    dataTable.Dispose();
            }
        }


        public Int64 DB_Get_CS_NoOfDaysAccrual(string strExchange, int Tenor, char strTenorType, string strFrequency, float Offset)
        {
            Int64 iNoOfdays = 0;
            IFINIQDBAccess accessor = null;
            IDbDataParameter[] paramArray = null;
            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                paramArray = new IDbDataParameter[7];
                paramArray[0] = accessor.GetINParameter("@Exchange", strExchange, DbType.String);
                // Convert.ToString uses the current culture. For example, Tenor 6, TenorType 'M'
                // and Offset 0.5f become "6", "M" and "0.5", but the offset becomes "0,5" in a
                // culture that uses a comma as the decimal separator.
                paramArray[1] = accessor.GetINParameter("@Tenor", Convert.ToString(Tenor), DbType.String);
                paramArray[2] = accessor.GetINParameter("@TenorType", Convert.ToString(strTenorType), DbType.String);
                paramArray[3] = accessor.GetINParameter("@Frequency", strFrequency, DbType.String);
                paramArray[4] = accessor.GetINParameter("@Offset", Convert.ToString(Offset), DbType.String);
                paramArray[5] = accessor.GetOUTParameter("@NoOfDays", 500, DbType.String);


                if (accessor.ExecuteStoredProc("Usp_get_CS_AccDecNoOfDaysAccrual", paramArray))
                {
                    // The string output must hold an integer literal; "12.5" makes Convert.ToInt64
                    // throw FormatException, and the exception is rethrown to the caller.
                    iNoOfdays = Convert.ToInt64(paramArray[5].Value);
                    return iNoOfdays;
                }
                return iNoOfdays;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                accessor = null;
                paramArray = null;
            }
        }



        /// <summary>
        /// Passes all eleven arguments as strings to usp_Get_ELN_Grid_Order_History and returns the
        /// resulting grid table. The scheme name, order mode and user role are sent as received,
        /// with no filtering done here.
        /// </summary>
        public DataTable DB_Get_ProductBased_Order_History(string strPrdCode, string strSchemeName, string strUserName, string strTradeDate, string strRowCount, string strMode, string branch_entity, string strOrderMode, string UserRole, string LoginHostName, string RFQID)
        {
            IFINIQDBAccess accessor = null;
            DataTable dataTable = null;
            IDbDataParameter[] paramArray = null;
            try
            {
                accessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                paramArray = new IDbDataParameter[11];
                // Parameters are bound by name. As in the RFQ grid call above, their order in the
                // array differs from the method's argument order.
                paramArray[0] = accessor.GetINParameter("@UserName", strUserName, DbType.String);
                paramArray[1] = accessor.GetINParameter("@TradeDate", strTradeDate, DbType.String);
                paramArray[2] = accessor.GetINParameter("@SchemeName", strSchemeName, DbType.String);
                paramArray[3] = accessor.GetINParameter("@FilterMode", strMode, DbType.String);
                paramArray[4] = accessor.GetINParameter("@Count", strRowCount, DbType.String);
                paramArray[5] = accessor.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                paramArray[6] = accessor.GetINParameter("@LoginHostName", LoginHostName, DbType.String);
                paramArray[7] = accessor.GetINParameter("@RFQID", RFQID, DbType.String);
                paramArray[8] = accessor.GetINParameter("@branch_entity", branch_entity, DbType.String);
                paramArray[9] = accessor.GetINParameter("@sOrderMode", strOrderMode, DbType.String);
                paramArray[10] = accessor.GetINParameter("@UserRole", UserRole, DbType.String);
                dataTable = accessor.GetDataTableFromStProc("usp_Get_ELN_Grid_Order_History", paramArray);
                return dataTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                accessor = null;
                paramArray = null;
                if (dataTable != null)
                    dataTable.Dispose();
            }
        }
    }
}
