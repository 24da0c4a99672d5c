/*
 * Builds the column list for a product-count query, runs that query, and maintains the user-group
 * and queue settings of action links. The count method reads the template's field metadata and
 * action-link metadata, merges their target fields into one comma-separated list without
 * duplicates, and passes it with fixed filter defaults to a stored procedure. The other methods
 * each open their own accessor on the common database. They read the user or queue access stored
 * for an action link, replace its group mappings by deleting and then optionally re-inserting
 * rows, and list the queue names a group can see in one workflow. Unlike the others, the count
 * method uses the class-level strSQL and I_dbConn fields, which its finally block clears. Plain
 * data contracts follow at the end.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.RMW.DataContract;


namespace PelroRio.Services.RMW.DB_Provider
{
    internal partial class DB_RMW
    {
        /// <summary>
        /// To get the product details count for the logged in customer
        /// </summary>
        /// <param name="strEntityID"></param>
        /// <param name="strLogin"></param>
        /// <param name="strShowMyLikes"></param>
        /// <param name="strCustomerID"></param>
        /// <param name="strProductFolder"></param>
        /// <param name="strFilterCriteria"></param>
        /// <param name="strPagingValue"></param>
        /// <param name="strCurrentPage"></param>
        /// <param name="str_ShowMaturedProducts_YN"></param>
        /// <param name="I_strWorkflowType"></param>
        /// <returns></returns>
        internal DataTable DB_Get_Product_Details_Generic_Count_v2(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID, string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage,
            string str_ShowMaturedProducts_YN, string I_strWorkflowType, string strView, string TemplateID, string WhereClause, string strrollover = "", string strDealNo = "", string ShowTopThreeProducts="")
        {
            // Metadata rows of the template; the finally block disposes this table on every exit
            // path.
            DataTable ProductDetails = null;            

            // The merged column list, sent to the procedure as @TargetColumns.
            string strMisc10 = "";
            // Comma-separated target fields of DATA and SPEEDOMETER rows, in metadata order and
            // without repeats.
            string colCriteria = "";
            // Comma-separated image fields that are not already among the data columns.
            string imgCriteria = "";
            // Comma-separated target fields of the INFO action links.
            string actionCriteria = "";
            DataTable dtActionMetadata = null;
            // Holds colCriteria as split at the most recent duplicate check, and stays null if no
            // such check ran; the later image and action loops also test against it.
            string[] checkFields = null;
            // Holds imgCriteria as split at its most recent duplicate check; the action loop tests
            // against it as well.
            string[] checkFields1 = null;
            string[] products = null;

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Calling function DB_Get_Product_Details_Generic_Count Start");
                DataSet ProductDetailtsDetails = new DataSet("ProductDetails");
                // Field metadata drives the column list; each row supplies FieldType, TargetField
                // and ImageDataField.
                ProductDetails = DB_GetRMWMetadataFields(TemplateID);
                // Action-link metadata for the same template; only its RAM_TargetField and
                // RAM_FieldName columns are read below.
                dtActionMetadata = DB_GetRMWActionLinksMetadataFields(TemplateID, "N", "","All","RM");
                oLogger.LogDebugMessage("RMW Metadata Fields Count: " + ProductDetails.Rows.Count.ToString());
                oLogger.LogDebugMessage("RMW Action Links Metadata Fields Count: " + dtActionMetadata.Rows.Count.ToString());

                // One pass over the field rows fills colCriteria and imgCriteria. For example,
                // rows DATA "Price", SPEEDOMETER "Price" and DATA "Coupon" with image field
                // "Status" give colCriteria "Price,Coupon" and imgCriteria "Status".
                for (int i = 0; i < ProductDetails.Rows.Count; i++)
                {
                    // The type is trimmed and upper-cased, so "data" or " Speedometer " also
                    // match.
                    if (ProductDetails.Rows[i]["FieldType"].ToString().Trim().ToUpper() == "DATA" || ProductDetails.Rows[i]["FieldType"].ToString().Trim().ToUpper() == "SPEEDOMETER")
                    {                        
                        if (colCriteria.Trim() == "")
                        {
                            colCriteria = ProductDetails.Rows[i]["TargetField"].ToString();
                        }
                        else
                        {
                            // A trimmed, exact-name comparison against every field already
                            // collected keeps each column name in the list once.
                            Boolean ColCriteria = false;
                            checkFields = colCriteria.Split(',');
                            for (int a = 0; a < checkFields.Length; a++)
                            {
                                if (checkFields[a].ToString().Trim() == ProductDetails.Rows[i]["TargetField"].ToString().Trim())
                                {
                                    ColCriteria = true;
                                }
                            }
                            if (!ColCriteria)
                            {
                                colCriteria = colCriteria + "," + ProductDetails.Rows[i]["TargetField"].ToString();
                            }
                        }
                        //Incorporating the image data field needed for close and status action buttons               
                        if (ProductDetails.Rows[i]["ImageDataField"].ToString().Trim() != "" && !colCriteria.Contains(ProductDetails.Rows[i]["ImageDataField"].ToString()))
                        {
                            if (imgCriteria.Trim() == "")
                            {
                                imgCriteria = ProductDetails.Rows[i]["ImageDataField"].ToString();
                            }
                            else
                            {
                                Boolean ImgCriteria = false;
                                checkFields1 = imgCriteria.Split(',');
                                for (int a = 0; a < checkFields1.Length; a++)
                                {
                                    if (checkFields1[a].ToString().Trim() == ProductDetails.Rows[i]["ImageDataField"].ToString().Trim())
                                    {
                                        ImgCriteria = true;
                                    }
                                }
                                if (!ImgCriteria)
                                {
                                    imgCriteria = imgCriteria + "," + ProductDetails.Rows[i]["ImageDataField"].ToString();
                                }
                            }
                        }
                    }
                    else if (ProductDetails.Rows[i]["ImageDataField"].ToString().Trim() != "" && ProductDetails.Rows[i]["FieldType"].ToString().Trim().ToUpper() == "IMAGELABEL")
                    {
                        ProductDetails.Rows[i]["ImageFieldValue"] = ProductDetails.Rows[i]["ImageDataField"].ToString();
                    }
                    else if (ProductDetails.Rows[i]["ImageDataField"].ToString().Trim() != "" && ProductDetails.Rows[i]["FieldType"].ToString().Trim().ToUpper() == "IMAGEDATA")
                    {
                        if (imgCriteria.Trim() == "")
                        {
                            imgCriteria = ProductDetails.Rows[i]["ImageDataField"].ToString();
                        }
                        else
                        {
                            Boolean ImgCriteria = false;
                            checkFields1 = imgCriteria.Split(',');
                            for (int a = 0; a < checkFields1.Length; a++)
                            {
                                if (checkFields1[a].ToString().Trim() == ProductDetails.Rows[i]["ImageDataField"].ToString().Trim())
                                {
                                    ImgCriteria = true;
                                }
                            }
                            // An IMAGEDATA field is also skipped when it matches one of the column
                            // names in the checkFields snapshot.
                            for (int a = 0; checkFields != null && a < checkFields.Length; a++)
                            {
                                if (checkFields[a].ToString().Trim() == ProductDetails.Rows[i]["ImageDataField"].ToString().Trim())
                                {
                                    ImgCriteria = true;
                                }
                            }
                            if (!ImgCriteria)
                            {
                                imgCriteria = imgCriteria + "," + ProductDetails.Rows[i]["ImageDataField"].ToString();
                            }
                        }
                    }
                }
                // This is a first result that leaves out the action fields. It is replaced below
                // whenever colCriteria is non-empty.
                if (imgCriteria.Trim() == "")
                {
                    strMisc10 = colCriteria;
                }
                else
                {
                    strMisc10 = colCriteria + "," + imgCriteria;
                }

                oLogger.LogDebugMessage("For loop execution of RMW Metadata Fields is completed.");
                for (int i = 0; i < dtActionMetadata.Rows.Count; i++)
                {
                    // Only action rows with a non-blank target field whose name contains "INFO" in
                    // any letter case contribute columns.
                    if (dtActionMetadata.Rows[i]["RAM_TargetField"].ToString().Trim() != "" && dtActionMetadata.Rows[i]["RAM_FieldName"].ToString().Trim().ToUpper().Contains("INFO"))
                    {
                        if (actionCriteria.Trim() == "")
                        {
                            actionCriteria = dtActionMetadata.Rows[i]["RAM_TargetField"].ToString();
                        }
                        else
                        {
                            Boolean ActionCriteria = false;
                            // A field already in the action list, or present in either snapshot of
                            // the data and image lists, is not added again.
                            foreach (String colActions in actionCriteria.Split(','))
                            {
                                if (colActions.ToString().Trim() == dtActionMetadata.Rows[i]["RAM_TargetField"].ToString().Trim())
                                {
                                    ActionCriteria = true;
                                }
                            }
                            for (int a = 0; checkFields != null && a < checkFields.Length; a++)
                            {
                                if (checkFields[a].ToString().Trim() == dtActionMetadata.Rows[i]["RAM_TargetField"].ToString().Trim())
                                {
                                    ActionCriteria = true;
                                }
                            }
                            for (int a = 0; checkFields1 != null && a < checkFields1.Length; a++)
                            {
                                if (checkFields1[a].ToString().Trim() == dtActionMetadata.Rows[i]["RAM_TargetField"].ToString().Trim())
                                {
                                    ActionCriteria = true;
                                }
                            }
                            if (!ActionCriteria)
                            {
                                actionCriteria = actionCriteria + "," + dtActionMetadata.Rows[i]["RAM_TargetField"].ToString();
                            }
                        }
                    }
                }

                // This combines the three lists and never leaves an empty item between commas.
                // With "Price,Coupon", "Status" and an empty action list, the result is
                // "Price,Coupon,Status". When colCriteria is empty, no branch applies and
                // strMisc10 keeps the value set above.
                if (colCriteria.Trim() != "" && imgCriteria.Trim() != "" && actionCriteria.Trim() != "")
                {
                    strMisc10 = colCriteria + "," + imgCriteria + "," + actionCriteria;
                }
                else if (colCriteria.Trim() != "")
                {
                    if (imgCriteria.Trim() == "" && actionCriteria.Trim() != "")
                    {
                        strMisc10 = colCriteria + "," + actionCriteria;
                    }
                    else if (imgCriteria.Trim() != "" && actionCriteria.Trim() == "")
                    {
                        strMisc10 = colCriteria + "," + imgCriteria;
                    }
                    else
                    {
                        strMisc10 = colCriteria;
                    }
                }

                oLogger.LogDebugMessage("For loop execution of RMW Action Links Metadata Fields is completed.");

                // Resets the class-level builder; the procedure call below does not use it.
                strSQL = new StringBuilder();
                // Assigns the class-level accessor on the definition database, which the finally
                // block sets back to null.
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                {
                    List<IDbDataParameter> para = new List<IDbDataParameter>();
                    para.Add(I_dbConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String));
                    para.Add(I_dbConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String));
                    //Filters
                    para.Add(I_dbConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String));

                    para.Add(I_dbConn.GetINParameter("@DateToFilter", "NA", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@Filter_FromDate", "ALL", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@Filter_ToDate", "ALL", DbType.String));

                    para.Add(I_dbConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@Entity_ID", strEntityID, DbType.String));
                    // The template ID is passed as @Misc1.
                    para.Add(I_dbConn.GetINParameter("@Misc1", TemplateID, DbType.String));
                    para.Add(I_dbConn.GetINParameter("@Misc2", "ALL", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@Misc3", "", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@Misc4", strLogin, DbType.String));
                    // Only an exact "Y" turns on the likes filter; any other value, including null
                    // or "y", sends "N".
                    if (strShowMyLikes == "Y")
                    {
                        para.Add(I_dbConn.GetINParameter("@Misc5", "Y", DbType.String));
                    }
                    else
                    {
                        para.Add(I_dbConn.GetINParameter("@Misc5", "N", DbType.String));
                    }
                    para.Add(I_dbConn.GetINParameter("@Misc6", strrollover, DbType.String));//To check Is_Rollover_Product YN
                    para.Add(I_dbConn.GetINParameter("@Misc7", strDealNo, DbType.String));//To check Pricing Deal number is Orderable or Not
                    para.Add(I_dbConn.GetINParameter("@Misc8", "", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@Misc9", "", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@Misc10", "", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@CustomerID", strCustomerID, DbType.String));
                    para.Add(I_dbConn.GetINParameter("@Tenor", "", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@ProductFolder", strProductFolder, DbType.String));
                    para.Add(I_dbConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));

                    // The paging inputs arrive as strings but are sent typed as Int32.
                    para.Add(I_dbConn.GetINParameter("@PagingValue", strPagingValue, DbType.Int32));
                    para.Add(I_dbConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
                    // The top-products mode is fixed to "R"; the ShowTopThreeProducts argument is
                    // not read in this method.
                    para.Add(I_dbConn.GetINParameter("@ShowTop10Products", "R", DbType.String));
                    para.Add(I_dbConn.GetINParameter("@I_WhereClause", WhereClause, DbType.String));
                    // This passes the merged column list built from both metadata tables.
                    para.Add(I_dbConn.GetINParameter("@TargetColumns", strMisc10, DbType.String));
                    
                    para.Add(I_dbConn.GetINParameter("@PortfolioViewYN", strView, DbType.String));

                    para.Add(I_dbConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));
                    oLogger.LogDebugMessage("Before calling SP usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Generic_Count_v2.");
                    // Returns the table produced by the stored procedure unchanged; the finally
                    // block still runs after this return.
                    DataTable ProductDetailsReturned = I_dbConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Generic_Count_v2", para.ToArray());

                    return ProductDetailsReturned;
                    
                }

                
            }
            catch (Exception Ex)
            {
                oLogger.LogErrorMessage("Error " + Ex.GetBaseException().Message + " Occured in DB_Get_Product_Details_Generic_v2 Function.");
                // Rethrows the inner exception when there is one, otherwise the caught exception,
                // after logging the innermost message.
                throw Ex.InnerException ?? Ex;
            }
            finally
            {
                // Clears the shared class-level fields so that a later call starts without this
                // call's accessor.
                strSQL = null;
                I_dbConn = null;
                ProductDetails.Dispose();                
                checkFields = null;
                checkFields1 = null;
                products = null;
            }
        }

        /// <summary>
        /// To get Template ID based on Template Code
        /// </summary>
        /// <param name="template_name"></param>
        /// <returns></returns>       
        public string DB_Get_Template_ID_v2(string template_name)
        {
            // Returns the IDs of a fixed set of template codes as one comma-separated string.
            StringBuilder strSQL = new StringBuilder();
            try
            {
                IFINIQDBAccess DBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // FOR XML PATH('') joins ", " plus each ID into one string, and STUFF removes its
                // first two characters. For IDs 3 and 7 the text ", 3, 7" becomes "3, 7".
                strSQL.AppendLine(" select distinct  STUFF((SELECT ', ' + convert(varchar(50), t2.Template_id) FROM  ");
                string tempDB = " " + PELRORIO_DBN.Instance().CommonDBName + "..Template_master t2 " + DB_Com_Methods.WNLC();
                strSQL.AppendLine(tempDB);
                // The template codes are fixed in the SQL text, so changing the set means editing
                // this line.
                strSQL.AppendLine("  where Template_Code in ('AutoCallablePhoenix','ReverseConvertible','CreditTranche','Participation','Acc','Dac','EQC_Europe','YieldEnhancement','DiscountCertificates') FOR XML PATH ('')), 1, 2, '')  AS TemplateID; ");
                return DBAccess.ExecuteStringScalar(strSQL.ToString(), "");
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_Template_ID_v2' " + ex.Message);
                // Callers receive a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
            finally
            {
                strSQL = null;
            }
        }

        /// <summary>
        /// To Get User Groups of buttons
        /// </summary>
        /// <param name="LinkId"></param>
        /// <returns></returns>
        internal string DB_Get_ActionLink_MappedUserGroups(string LinkId)
        {
            // Reads the RAM_UserAccess value of one action link. It returns "" when no metadata
            // row has that RAM_Id, and the first row's value when there are several.
            DataTable UserGroups = null;
            StringBuilder strSQL = null;
            IFINIQDBAccess I_dbConn = null;
            IDbDataParameter[] para = null;
            String UserGroup = "";
            try
            {
                strSQL = new StringBuilder();
                para = new IDbDataParameter[1];
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The database name is concatenated into the SQL, and the link ID is bound as a
                // parameter.
                strSQL.Append(" Select RAM_UserAccess AS UserGroup From " + PELRORIO_DBN.Instance().CommonDBName);
                strSQL.AppendLine(" ..RMW_Actions_Metadata ").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" Where RAM_Id=@LinkID ");

                para[0] = I_dbConn.GetINParameter("@LinkID", LinkId, DbType.String);


                UserGroups = I_dbConn.GetDataTable(strSQL.ToString(), para);

                // An empty result leaves UserGroup as "" rather than null.
                if (UserGroups.Rows.Count > 0)
                {
                    UserGroup = UserGroups.Rows[0]["UserGroup"].ToString();
                }
                return UserGroup;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_ActionLink_MappedUserGroups' " + ex.Message);
                throw new Exception(ex.Message);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
                UserGroups.Dispose();
            }
        }

        /// <summary>
        /// To Map User Groups of buttons
        /// </summary>
        /// <param name="CreatedBy"></param>
        /// <param name="UserGrpId"></param>
        /// <param name="LinkId"></param>
        /// <param name="MappingFlag"></param>
        /// <returns></returns>
        internal bool DB_Insert_ActionLink_UsersMap(string CreatedBy, UserGrpID[] UserGrpId, String LinkId, bool MappingFlag)
        {
            // Replaces the group mappings of one action link. An empty group array returns false
            // before anything is changed.
            DataTable UserGroup = null;
            IDbDataParameter[] para = null;
            StringBuilder strSQL = null;
            IFINIQDBAccess I_dbConn = null;

            try
            {
                strSQL = new StringBuilder();
                para = new IDbDataParameter[3];
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Converts the contract array to a table; the loops below read its Group_ID column
                // by name.
                UserGroup = UserGrpId.ToDataTable<UserGrpID>();


                if (UserGroup.Rows.Count > 0)
                {
                    // First deletes any existing row for each link and group pair, so the inserts
                    // that follow never duplicate a mapping. The delete's result is not checked.
                    for (int i = 0; i <= UserGroup.Rows.Count - 1; i++)
                    {
                        DB_Check_ActionLink_Grp_Mapping(LinkId, UserGroup.Rows[i]["Group_ID"].ToString());
                    }
                }
                else
                {
                    return false;
                }


                if (UserGroup.Rows.Count > 0)
                {
                    // When MappingFlag is false, only the deletes run and the method returns true,
                    // which removes the listed groups from the link.
                    if (MappingFlag)
                    {
                        for (int i = 0; i <= UserGroup.Rows.Count - 1; i++)
                        {
                            // The builder and the three-slot parameter array are reused for each
                            // group, so both are rebuilt on every iteration.
                            strSQL.Clear();
                            strSQL.Append(" Insert into " + PELRORIO_DBN.Instance().CommonDBName);
                            strSQL.AppendLine("..Workbench_ActionLinks_UserGroup_Map").Append(DB_Com_Methods.WRLC());
                            strSQL.AppendLine("(AUG_ActionLink_ID, AUG_Group_ID, AUG_Created_By, AUG_Created_At)");
                            strSQL.AppendLine(" Values(@LinkId,@GroupId,@CreatedBy,");
                            // The creation time comes from the database server's GETDATE(), not
                            // from the application clock.
                            strSQL.Append("GETDATE()" + ")");



                            para[0] = I_dbConn.GetINParameter("@LinkId", LinkId, DbType.String);
                            para[1] = I_dbConn.GetINParameter("@GroupId", UserGroup.Rows[i]["Group_ID"].ToString(), DbType.String);
                            para[2] = I_dbConn.GetINParameter("@CreatedBy", CreatedBy, DbType.String);
                            // Stops at the first insert that reports failure and returns false.
                            // Rows inserted for earlier groups are not removed here.
                            if (!(I_dbConn.ExecuteSQL(strSQL.ToString(), para)))
                            {
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The logged name differs from the method name, which matters when searching logs.
                oLogger.LogErrorMessage("Error in function 'DB_InsertButtonUsersMap' " + ex.Message);
                throw new Exception(ex.Message);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
                UserGroup.Dispose();
                para = null;
            }
        }

        /// <summary>
        /// To remove the Mapping of User Group & action link
        /// </summary>
        /// <param name="LinkId"></param>
        /// <param name="GroupId"></param>
        /// <returns></returns>
        internal bool DB_Check_ActionLink_Grp_Mapping(string LinkId, string GroupId)
        {
            // Deletes the mapping row for one link and group, and returns the accessor's success
            // flag. Insert_ActionLink_UsersMap calls it before each insert.
            IDbDataParameter[] para = null;
            StringBuilder strSQL = null;
            IFINIQDBAccess I_dbConn = null;
            try
            {
                strSQL = new StringBuilder();
                para = new IDbDataParameter[2];
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Both keys restrict the delete, so mappings of other groups on the same link stay
                // in place.
                strSQL.Append(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Workbench_ActionLinks_UserGroup_Map ").Append(DB_Com_Methods.WRLC());

                strSQL.AppendLine(" Where AUG_ActionLink_ID=@LinkId ");
                strSQL.AppendLine(" And AUG_Group_ID=@GroupID ");

                para[0] = I_dbConn.GetINParameter("@LinkID", LinkId, DbType.String);
                para[1] = I_dbConn.GetINParameter("@GroupID", GroupId, DbType.String);

                if (I_dbConn.ExecuteSQL(strSQL.ToString(), para))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Check_ActionLink_Grp_Mapping' " + ex.Message);
                throw new Exception(ex.Message);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
                para = null;
            }
        }

        /// <summary>
        /// To Get Queue name of buttons
        /// </summary>
        /// <param name="LinkId"></param>
        /// <returns></returns>
        internal String DB_Get_ActionLink_MappedQueueStatus(string LinkId)
        {
            // Reads the RAM_QueueAccess value of one action link by RAM_Id. It returns "" when no
            // row matches, and the first row's value otherwise.
            DataTable UserGroups = null;
            StringBuilder strSQL = null;
            IFINIQDBAccess I_dbConn = null;
            IDbDataParameter[] para = null;
            String Queues = "";
            try
            {
                strSQL = new StringBuilder();
                para = new IDbDataParameter[1];
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // This has the same shape as the user-access query, but it selects the
                // queue-access column.
                strSQL.Append(" Select RAM_QueueAccess AS QueueStatus From " + PELRORIO_DBN.Instance().CommonDBName);
                strSQL.AppendLine(" ..RMW_Actions_Metadata ").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" Where RAM_Id=@LinkID ");

                para[0] = I_dbConn.GetINParameter("@LinkID", LinkId, DbType.String);


                UserGroups = I_dbConn.GetDataTable(strSQL.ToString(), para);

                if (UserGroups.Rows.Count > 0)
                {
                    Queues = UserGroups.Rows[0]["QueueStatus"].ToString();
                }
                return Queues;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_ActionLink_MappedQueueStatus' " + ex.Message);
                throw new Exception(ex.Message);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
                UserGroups.Dispose();
            }
        }

        /// <summary>
        /// To Get Queue Status
        /// </summary>
        /// <param name="UserGroup"></param>
        /// <returns></returns>
        internal DataTable DB_Get_QueueStatus(string UserGroup, string QueueName)
        {
            // Lists the queue names visible to one user group in the workflow whose code is fixed
            // in the WHERE clause. The list can be narrowed by part of a queue name.
            StringBuilder strSQL = null;
            IFINIQDBAccess I_dbConn = null;
            IDbDataParameter[] para = null;
            try
            {
                strSQL = new StringBuilder();
                DataTable QueueStatus = new DataTable("QueueStatus");
                // The parameter array has two slots only when a queue-name filter is given, so the
                // bound parameters always match the placeholders in the SQL. A null QueueName
                // throws here and is rethrown as a plain Exception.
                para = new IDbDataParameter[QueueName.Trim() != "" ? 2 : 1];
                if (I_dbConn == null)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // The joins go from workflow type to its queues to the groups allowed on each
                // queue, so a queue appears once for each matching group row.
                strSQL.Append(" Select QM.QM_Name AS QueueName From " + PELRORIO_DBN.Instance().CommonDBName);
                strSQL.AppendLine(" ..Workflow_Type_Master WTM ").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..QueueMaster QM ").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" ON WTM.WTM_ID=QM.QM_Workflow_Type_ID ");
                strSQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Queue_User_Group QUG ").Append(DB_Com_Methods.WNLC());
                strSQL.AppendLine(" ON QM.QM_ID=QUG.QUG_Queue_ID ");
                strSQL.AppendLine(" WHERE WTM.WTM_Code='Retail ELI Tranche Workflow' ");
                strSQL.AppendLine(" AND QUG.QUG_Group_ID=@UserGroup ");
                if (QueueName.Trim() != "")
                {
                    // The wildcards are added in SQL around the bound value, so "Pend" matches any
                    // queue name that contains it.
                    strSQL.AppendLine(" AND QM.QM_Name LIKE '%' + @QueueName + '%' ");
                }
                
                para[0] = I_dbConn.GetINParameter("@UserGroup", UserGroup, DbType.String);
                if (para.Length > 1)
                {
                    para[1] = I_dbConn.GetINParameter("@QueueName", QueueName, DbType.String);
                }


                // Returns the table from the accessor directly, and it keeps the QueueName column
                // alias.
                return I_dbConn.GetDataTable(strSQL.ToString(), para.ToArray());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Get_QueueStatus' " + ex.Message);
                throw new Exception(ex.Message);
            }
            finally
            {
                I_dbConn = null;
                strSQL = null;
                para = null;
            }
        }

    }
}

namespace PelroRio.Services.RMW.DataContract
{
    /// <summary>
    /// Serialisable data contracts for the service. Every property carries DataMember, so each one
    /// is part of the serialised form.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Currency
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string YearBasisShortTerm { get; set; }
        
    }

    /// <summary>
    /// Wraps a single remarks string for a product.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class GetProductRemark
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Remarks { get; set; }

    }
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Issuers
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Issuer_ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Issuer_Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Issuer_Code { get; set; }
    }
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CustomerTiers
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Data_Value { get; set; }

    }    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Exchange
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Exchange_Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Long_Name { get; set; }
    }  
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Scheme
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Scheme_Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Scheme_Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Scheme_Alias { get; set; }
    }  
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Product
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Product_Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_Code { get; set; }
    }  
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Templates
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Template_ID { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Template_Code { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Template_Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Template_Asset_Class { get; set; }
    }    
    
 }
