/*
 * Stores and reads per-user product data for the RM workspace: a P&L alert record per note and
 * customer, product folders, and a product list whose column set comes from template metadata.
 * DB_Insert_Update_Product_Watch_Record looks up an Alert_Pnl row for the note and customer pair,
 * then runs either an update or an insert. The folder methods check product_folders for a
 * duplicate before calling usp_insert_folder_data, and read folders back through
 * usp_fetch_folder_data. DB_Get_Product_Details_Generic_v2 turns two metadata tables into a
 * comma-separated column list, then calls a product details procedure. That last method and
 * DB_Create_Folder write the class fields strSQL and I_dbConn, which the other partial-class
 * methods also replace and null, so one instance must not run these calls concurrently.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.RMW.DB_Provider
{
    internal partial class DB_RMW
    {
        /// <summary>
        /// Returns the accessor's ExecuteSQL result for the single update or insert. Every string
        /// argument is trimmed, so a null argument throws; that exception and any other are
        /// rethrown as a plain Exception carrying only the message.
        /// </summary>
        public bool DB_Insert_Update_Product_Watch_Record(string I_strNoteMasterID, string I_strCustomerID, string I_AlertDirection,
           string I_AlertPC, string I_strPNL_Current_PC, string I_strUser, string I_strMktPrice, string I_strAvgPrice,
           string I_strRemark, string I_strAlertMessage, string I_strActiveYN, string I_strProduct, string I_strCustomer)
        {

            // This local strSQL hides the class field of the same name, so the method neither uses
            // nor clears the shared builder that the other methods null in their finally blocks.
            StringBuilder strSQL = null;
            IFINIQDBAccess dbConn = null;
            IDbDataParameter[] arrParams = null;
            DataTable dt = new DataTable("DUMMY"); ;

            try
            {
                dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL = new StringBuilder();

                arrParams = new IDbDataParameter[2];

                //Check whether the combination of Note ID and Customer Id already exists. If it exists then update the record otherwise insert it
                strSQL.AppendLine(" Select AP_Note_Master_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..Alert_Pnl " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" where AP_Note_Master_ID=@I_strNoteMasterID and AP_Customer_ID=@I_strCustomerID ");

                arrParams[0] = dbConn.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID.Trim(), DbType.String);
                arrParams[1] = dbConn.GetINParameter("@I_strCustomerID", I_strCustomerID.Trim(), DbType.String);


                dt = dbConn.GetDataTable(strSQL.ToString(), arrParams);

                arrParams = null;
                // The lookup array is replaced by a 14-slot array for the write. The update branch
                // fills slots 0 to 10, and the insert branch fills all 14 because it also binds
                // the product name, the customer name and @Ap_Misc1.
                arrParams = new IDbDataParameter[14];

                if (I_AlertPC.Trim() == "")
                {
                    I_AlertPC = "0";
                }

                if (I_AlertDirection.Trim().ToUpper() == "LOSS")
                {
                    I_AlertPC = (Convert.ToDouble(I_AlertPC) * -1).ToString();
                }

                // The builder still holds the lookup text, so it is emptied before the write
                // statement is appended.
                strSQL.Remove(0, strSQL.Length);

                // Any matching row selects the update, and the update's WHERE clause changes every
                // row with this note and customer pair.
                if (dt.Rows.Count > 0)
                {
                    //Update Old record
                    strSQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + "..Alert_Pnl " + DB_Com_Methods.WRLC());
                    // The update stamps AP_PnL_Current_Updated_At from the database clock and
                    // leaves the created-at and created-by columns and the product and customer
                    // names as they were.
                    strSQL.AppendLine(" set AP_Alert_Direction=@I_strAlertDirection,AP_Alert_PC=@I_strAlertPC,AP_PnL_Current_PC=@I_strPNL_Current_PC ");
                    strSQL.AppendLine(" ,AP_PnL_Current_Updated_At=getdate(),AP_PnL_Current_Updated_By=@I_strUser,AP_Mkt_Price=@I_strMktPrice ");
                    strSQL.AppendLine(" ,AP_Avg_Price=@I_strAvgPrice,AP_Remark=@I_strRemark,AP_Alert_Message=@I_strAlertMessage,AP_Active_YN=@I_strActiveYN ");
                    strSQL.AppendLine(" Where AP_Note_Master_ID=@I_strNoteMasterID and AP_Customer_ID=@I_strCustomerID ");


                    arrParams[0] = dbConn.GetINParameter("@I_strAlertDirection", I_AlertDirection.Trim(), DbType.String);
                    arrParams[1] = dbConn.GetINParameter("@I_strAlertPC", I_AlertPC.Trim(), DbType.String);
                    // Replace strips comma separators so that "1,234.50" is sent as "1234.50".
                    // Only the P&L percent, the market price and the average price are cleaned
                    // this way.
                    arrParams[2] = dbConn.GetINParameter("@I_strPNL_Current_PC", I_strPNL_Current_PC.Trim().Replace(",", ""), DbType.String);
                    arrParams[3] = dbConn.GetINParameter("@I_strUser", I_strUser.Trim(), DbType.String);
                    arrParams[4] = dbConn.GetINParameter("@I_strMktPrice", I_strMktPrice.Trim().Replace(",", ""), DbType.String);
                    arrParams[5] = dbConn.GetINParameter("@I_strAvgPrice", I_strAvgPrice.Trim().Replace(",", ""), DbType.String);
                    arrParams[6] = dbConn.GetINParameter("@I_strRemark", I_strRemark.Trim(), DbType.String);
                    arrParams[7] = dbConn.GetINParameter("@I_strAlertMessage", I_strAlertMessage.Trim(), DbType.String);
                    arrParams[8] = dbConn.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID.Trim(), DbType.String);
                    arrParams[9] = dbConn.GetINParameter("@I_strCustomerID", I_strCustomerID.Trim(), DbType.String);
                    arrParams[10] = dbConn.GetINParameter("@I_strActiveYN", I_strActiveYN.Trim(), DbType.String);
                }
                else
                {
                    //Insert New Record
                    strSQL.AppendLine(" Insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Alert_PnL " + DB_Com_Methods.WRLC() + "(AP_Note_Master_ID,AP_Customer_ID ");
                    strSQL.AppendLine(",AP_Alert_Direction,AP_Alert_PC,AP_PnL_Current_PC,AP_PnL_Current_Updated_At,AP_PnL_Current_Updated_By ");
                    strSQL.AppendLine(" ,AP_Mkt_Price,AP_Avg_Price,AP_Remark,AP_Alert_Message,Ap_Created_At,Ap_Created_By,Ap_Active_YN,AP_Misc1 ");
                    strSQL.AppendLine(" ,AP_Misc2,AP_Misc3,Ap_Misc4,Ap_Misc5,AP_Product_Name,Ap_Customer_Name) values( ");
                    // On insert, the P&L updated-at and updated-by columns stay NULL. The user is
                    // recorded in Ap_Created_By with a getdate() creation time, and AP_Misc2 to
                    // Ap_Misc5 are NULL.
                    strSQL.AppendLine(" @I_strNoteMasterID,@I_strCustomerID,@I_strAlertDirection,@I_strAlertPC,@I_strPNL_Current_PC,NULL,NULL,@I_strMktPrice,@I_strAvgPrice ");
                    strSQL.AppendLine(" ,@I_strRemark,@I_strAlertMessage,getdate(),@I_strUser,@I_strActiveYN,@Ap_Misc1,NULL,NULL,NULL,NULL,@I_strProduct,@I_strCustomer) ");

                    arrParams[0] = dbConn.GetINParameter("@I_strAlertDirection", I_AlertDirection.Trim(), DbType.String);
                    arrParams[1] = dbConn.GetINParameter("@I_strAlertPC", I_AlertPC.Trim(), DbType.String);
                    arrParams[2] = dbConn.GetINParameter("@I_strPNL_Current_PC", I_strPNL_Current_PC.Trim().Replace(",", ""), DbType.String);
                    arrParams[3] = dbConn.GetINParameter("@I_strUser", I_strUser.Trim(), DbType.String);
                    arrParams[4] = dbConn.GetINParameter("@I_strMktPrice", I_strMktPrice.Trim().Replace(",", ""), DbType.String);
                    arrParams[5] = dbConn.GetINParameter("@I_strAvgPrice", I_strAvgPrice.Trim().Replace(",", ""), DbType.String);
                    arrParams[6] = dbConn.GetINParameter("@I_strRemark", I_strRemark.Trim(), DbType.String);
                    arrParams[7] = dbConn.GetINParameter("@I_strAlertMessage", I_strAlertMessage.Trim(), DbType.String);
                    arrParams[8] = dbConn.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID.Trim(), DbType.String);
                    arrParams[9] = dbConn.GetINParameter("@I_strCustomerID", I_strCustomerID.Trim(), DbType.String);
                    arrParams[10] = dbConn.GetINParameter("@I_strActiveYN", I_strActiveYN.Trim(), DbType.String);
                    arrParams[11] = dbConn.GetINParameter("@I_strProduct", I_strProduct.Trim(), DbType.String);
                    arrParams[12] = dbConn.GetINParameter("@I_strCustomer", I_strCustomer.Trim(), DbType.String);
                    // AP_Misc1 receives an empty string, not NULL, unlike the other misc columns.
                    arrParams[13] = dbConn.GetINParameter("@Ap_Misc1", "", DbType.String);
                }

                // No transaction is opened here, so the existence check and the write run as
                // separate statements.
                if (dbConn.ExecuteSQL(strSQL.ToString(), arrParams))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and then wrapped in a new Exception built only from the
                // message, so callers lose the original exception type and stack trace.
                oLogger.LogErrorMessage("Error in function 'DB_Insert_Update_Product_Watch_Record' " + ex.Message);
                throw new Exception(ex.Message);
            }
            finally
            {
                dbConn = null;
                strSQL = null;
                arrParams = null;
                // dt starts as a non-null table and is disposed on every exit path, including
                // after the early returns.
                dt.Dispose();
            }
        }
        #region Activity_BOM_Enhancements

        /// <summary>
        /// Returns a status message, not a flag. The mode is matched in any case against "CREATE"
        /// and "INSERT". Any other mode returns an empty string without running a query, and a null
        /// mode throws, which the catch wraps.
        /// </summary>
        public string DB_Create_Folder(String user_id, String folder_name, String nm_id, String mode)
        {

            IFINIQDBAccess dbaccess = null;
            try
            {
                DataTable dt = new DataTable("DUMMY");
                IDataParameter[] createfolder_params = null;
                IDbDataParameter[] select_createfolder_params = null;
                IDbDataParameter[] select_InsertLikes_params = null;
                // This writes the class field strSQL, not a local, and the finally block does not
                // clear it.
                strSQL = new StringBuilder();
                string msg = "";
                dbaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //Build create folder Parms
                createfolder_params = new IDataParameter[3];
                // The write parameters are used in both modes. Each select gets its own array
                // because the CREATE check binds two values and the INSERT check binds three.
                createfolder_params[0] = dbaccess.GetINParameter("@User_Id", user_id, DbType.String);
                createfolder_params[1] = dbaccess.GetINParameter("@Folder_name", folder_name, DbType.String);
                createfolder_params[2] = dbaccess.GetINParameter("@NM_ID", nm_id, DbType.String);

                // Build Select parms for Create
                select_createfolder_params = new IDbDataParameter[2];
                select_createfolder_params[0] = dbaccess.GetINParameter("@User_Id", user_id, DbType.String);
                select_createfolder_params[1] = dbaccess.GetINParameter("@Folder_name", folder_name, DbType.String);

                // Build Select parms for Insert
                select_InsertLikes_params = new IDbDataParameter[3];
                select_InsertLikes_params[0] = dbaccess.GetINParameter("@User_Id", user_id, DbType.String);
                select_InsertLikes_params[1] = dbaccess.GetINParameter("@Folder_name", folder_name, DbType.String);
                select_InsertLikes_params[2] = dbaccess.GetINParameter("@NM_ID", nm_id, DbType.String);

                if (mode.ToUpper().Equals("CREATE"))
                {

                    // Select From Product Folders
                    strSQL.AppendLine(" Select * From ");
                    // In CREATE mode any row by this user with this folder name counts as
                    // existing, whatever its note. In that case the message returned is the same
                    // "Product already added" text used in INSERT mode.
                    strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..product_folders " + DB_Com_Methods.WNLC() + " where PFD_Created_By = @User_Id and PF_Folder_Name = @Folder_name ");


                    dt = dbaccess.GetDataTable(strSQL.ToString(), select_createfolder_params.ToArray());

                    if (dt.Rows.Count <= 0)
                    {
                        // Both modes call the same procedure with the same three parameters, nm_id
                        // included, so the modes differ only in their duplicate check and their
                        // message.
                        if (dbaccess.ExecuteStoredProc("usp_insert_folder_data", createfolder_params))
                        {
                            msg = "Folder created successfully";
                        }
                        else
                        {
                            msg = "Error while creating new folder";
                        }
                    }
                    else
                    {
                        msg = "Product already added to the selected folder";
                    }
                }
                else if (mode.ToUpper().Equals("INSERT"))
                {

                    // Select From Product Folders
                    strSQL.AppendLine(" Select * From ");
                    // The INSERT check adds the note ID, so the same note cannot be put in the
                    // same folder twice, while a different note in that folder passes the check.
                    strSQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..product_folders " + DB_Com_Methods.WNLC() + " where PFD_Created_By = @User_Id and PF_Folder_Name = @Folder_name and PFD_Note_Master_ID = @NM_ID");

                    dt = dbaccess.GetDataTable(strSQL.ToString(), select_InsertLikes_params.ToArray());

                    if (dt.Rows.Count <= 0)
                    {
                        if (dbaccess.ExecuteStoredProc("usp_insert_folder_data", createfolder_params))
                        {
                            msg = "Record inserted successfully";
                        }
                        else
                        {
                            msg = "Error while inserting record";
                        }
                    }
                    else
                    {
                        msg = "Product already added to the selected folder";
                    }
                }

                return msg;
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_Create_Folder' " + ex.Message);
                // The error is logged and wrapped in PelroRioServiceException, which keeps the
                // original exception passed in.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbaccess = null;
            }
        }

        /// <summary>
        /// Returns the folder rows exactly as usp_fetch_folder_data produces them, filtered only by
        /// the user ID.
        /// </summary>
        public DataTable DB_FetchFolderList(String user_id)
        {

            IDbDataParameter[] createfolder_params;
            IFINIQDBAccess dbaccess;
            try
            {
                dbaccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //Build Parms
                createfolder_params = new IDbDataParameter[1];
                createfolder_params[0] = dbaccess.GetINParameter("@User_Id", user_id, DbType.String);


                return dbaccess.GetDataTableFromStProc("usp_fetch_folder_data", createfolder_params);

            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_FetchFolderList' " + ex.Message);
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                dbaccess = null;
            }
        }

        #endregion Activity_BOM_Enhancements

	//Activity_User_Set_up
	internal DataSet DB_Get_Product_Details_Generic_v2(string strEntityID, string strLogin, string strShowMyLikes, string strCustomerID,
                                           string strProductFolder, string strFilterCriteria, string strPagingValue, string strCurrentPage,
                                           string str_ShowMaturedProducts_YN, string I_strWorkflowType,string strView,string TemplateID, string WhereClause,
                                           string strrollover ="",string strDealNo ="", string ShowTopThreeProducts =""  )
        {
            // Works in two phases. First it collects three comma-separated field lists from the
            // template's metadata, then it sends their concatenation as @TargetColumns to the
            // product details procedure and returns the rows inside a DataSet.
            DataTable dtMetadataFields = null;
            string strTargetFields = "";
            string strImageDataFields = "";
            string strFieldInfoLinkFields = "";
            // These arrays hold the most recent Split of each list and are used only for duplicate
            // checks while the lists grow.
            string[] strArrTargetField = null;
            string[] strArrImageDataFields = null;
            string[] strArrFieldInfoLinkFields = null;

            DataSet dsProductDetails = null;
            DataTable dtProductDetailsData = null;

            DataTable dtMetaDataRAMFields = null;
            string targetfields = "";

            try
            {
                oLogger.WriteMethodBeginDebugSymbol();
                oLogger.LogDebugMessage("Calling function DB_Get_Product_Details_Generic Start");
                dsProductDetails = new DataSet("ProductDetails");


                // Both metadata tables are read for the template before any product query. The
                // extra arguments to the action-links read are passed as fixed literals.
                dtMetadataFields = DB_GetRMWMetadataFields( TemplateID);
                dtMetaDataRAMFields = DB_GetRMWActionLinksMetadataFields(TemplateID, "N", "", "All", "RM");

                oLogger.LogDebugMessage("RMW Metadata Fields Count: " + dtMetadataFields.Rows.Count.ToString());
                oLogger.LogDebugMessage("RMW Action Links Metadata Fields Count: " + dtMetaDataRAMFields.Rows.Count.ToString());

                // DATA and SPEEDOMETER rows add their TargetField to strTargetFields. Their
                // ImageDataField and the ImageDataField of IMAGEDATA rows go to
                // strImageDataFields. IMAGELABEL rows add nothing to either list.
                for (int intCount = 0; intCount < dtMetadataFields.Rows.Count; intCount++)
                {
                    if ((dtMetadataFields.Rows[intCount]["FieldType"].ToString().Trim().ToUpper() == "DATA") ||
                        (dtMetadataFields.Rows[intCount]["FieldType"].ToString().Trim().ToUpper() == "SPEEDOMETER"))
                    {
                        // A blank ImageDataField is compared as "false", so it never matches an
                        // image list entry. A row whose image field is already in
                        // strImageDataFields, for example one added by an earlier IMAGEDATA row,
                        // is skipped whole, and its TargetField is not added. Row order therefore
                        // affects the result.
                        if (!Array.Exists(strImageDataFields.Split(','), f => f.Trim() == (dtMetadataFields.Rows[intCount]["ImageDataField"].ToString().Trim() == "" ? "false" : dtMetadataFields.Rows[intCount]["ImageDataField"].ToString().Trim())))
                        {

                            // The first field starts the list. Later fields are appended only if
                            // no trimmed entry equals them exactly, so "A" followed by "A" and
                            // then "B" gives "A,B".
                            if (strTargetFields.Trim() == "")
                            {
                                strTargetFields = dtMetadataFields.Rows[intCount]["TargetField"].ToString();
                            }
                            else
                            {
                                //this If code segment is added to handle PowerPoint Template.
                                //BUG - In the PowerPoint the single Metadata field defined at the FieldType "SPEEDOMETER" or "DATA" is added to the left and right field at the same time.
                                //Example - CPNLAvgPrice field added to the left and right both.  
                               
                                bool IsFieldAvailable = false;
                                strArrTargetField = strTargetFields.Split(',');
                                for (int j = 0; j < strArrTargetField.Length; j++)
                                {
                                    if (strArrTargetField[j].ToString().Trim() == dtMetadataFields.Rows[intCount]["TargetField"].ToString().Trim())
                                    {
                                        IsFieldAvailable = true;
                                    }
                                }
                                if (!IsFieldAvailable)
                                {
                                    strTargetFields = strTargetFields + "," + dtMetadataFields.Rows[intCount]["TargetField"].ToString();
                                }
                            }

                            if (dtMetadataFields.Rows[intCount]["ImageDataField"].ToString().Trim() != "")
                            {
                                // strTargetFields.Contains is a substring test on the joined text,
                                // so an image field whose name appears inside any target field
                                // name, such as AvgPrice inside CPNLAvgPrice, is treated as
                                // present and not added.
                                if ((!strTargetFields.Contains(dtMetadataFields.Rows[intCount]["ImageDataField"].ToString().Trim())) && (!Array.Exists(strImageDataFields.Split(','), f => f.Trim() == dtMetadataFields.Rows[intCount]["ImageDataField"].ToString().Trim())))
                                {
                                    if (strImageDataFields.Trim() == "")
                                    {
                                        strImageDataFields = dtMetadataFields.Rows[intCount]["ImageDataField"].ToString();
                                    }
                                    else
                                    {

                                        bool IsFieldAvailable = false;
                                        strArrImageDataFields = strImageDataFields.Split(',');
                                        for (int j = 0; j < strArrImageDataFields.Length; j++)
                                        {
                                            if (strArrImageDataFields[j].ToString().Trim() == dtMetadataFields.Rows[intCount]["ImageDataField"].ToString().Trim())
                                            {
                                                IsFieldAvailable = true;
                                            }
                                        }
                                        if (!IsFieldAvailable)
                                        {
                                            strImageDataFields = strImageDataFields + "," + dtMetadataFields.Rows[intCount]["ImageDataField"].ToString();
                                        }
                                    }

                                }
                            }
                        }

                        continue;
                    }
                    else
                    {
                          // For IMAGELABEL rows the image field name is copied into the row's
                          // ImageFieldValue column. This changes only the in-memory metadata table
                          // and adds nothing to the column list.
                          if (dtMetadataFields.Rows[intCount]["ImageDataField"].ToString().Trim() != "" && dtMetadataFields.Rows[intCount]["FieldType"].ToString().Trim().ToUpper() == "IMAGELABEL")
                            {
                                dtMetadataFields.Rows[intCount]["ImageFieldValue"] = dtMetadataFields.Rows[intCount]["ImageDataField"].ToString();
                            }
                            else
                            if (dtMetadataFields.Rows[intCount]["ImageDataField"].ToString().Trim() != "" && dtMetadataFields.Rows[intCount]["FieldType"].ToString().Trim().ToUpper() == "IMAGEDATA" && !(strTargetFields.Contains(dtMetadataFields.Rows[intCount]["ImageDataField"].ToString().Trim()) || strImageDataFields.Contains(dtMetadataFields.Rows[intCount]["ImageDataField"].ToString().Trim())))
                            {
                                // IMAGEDATA rows get here only when their image field is not a
                                // substring of either list. They are then checked again by exact
                                // match against the image list and against strArrTargetField.
                                if (strImageDataFields.Trim() == "")
                                {
                                    strImageDataFields = dtMetadataFields.Rows[intCount]["ImageDataField"].ToString();
                                }
                                else
                                {
                                    bool dataFound = false;
                                    strArrImageDataFields = strImageDataFields.Split(',');
                                    foreach(string val in strArrImageDataFields){
                                        if ( val.ToString().Trim() == dtMetadataFields.Rows[intCount]["ImageDataField"].ToString().Trim())
                                        {
                                            dataFound = true;
                                        }
                                    }

                                    // strArrTargetField is set only when a second or later target
                                    // field is considered, so it is still null when fewer than two
                                    // were seen, and the null test skips the loop in that case.
                                    for (int intCounter = 0; strArrTargetField != null && intCounter < strArrTargetField.Length; intCounter++)
                                    {
                                        if (strArrTargetField[intCounter].ToString().Trim() == dtMetadataFields.Rows[intCount]["ImageDataField"].ToString().Trim())
                                        {
                                            dataFound = true;
                                        }
                                    }
                                    if (!dataFound){
                                    strImageDataFields = strImageDataFields + "," + dtMetadataFields.Rows[intCount]["ImageDataField"].ToString();
                                    }
                                }
                            }
                        

                    }
                }

                // Gives the target fields, followed by the image fields when there are any. The
                // combination below replaces this whenever target fields exist.
                if (strImageDataFields.Trim() == "")
                {
                    targetfields = strTargetFields;
                }
                else
                {
                    targetfields = strTargetFields + "," + strImageDataFields;
                }

                oLogger.LogDebugMessage("For loop execution of RMW Metadata Fields is completed.");
                // Only action-link rows with a non-blank RAM_TargetField and a RAM_FieldName
                // containing "INFO" in any case are collected, with the same exact-match check
                // against duplicates.
                for (int intCount = 0; intCount < dtMetaDataRAMFields.Rows.Count; intCount++)
                {
                    if ((dtMetaDataRAMFields.Rows[intCount]["RAM_TargetField"].ToString().Trim() != "") && (dtMetaDataRAMFields.Rows[intCount]["RAM_FieldName"].ToString().Trim().ToUpper().Contains("INFO")))
                    {
                        if (strFieldInfoLinkFields.Trim() == "")
                        {
                            strFieldInfoLinkFields = dtMetaDataRAMFields.Rows[intCount]["RAM_TargetField"].ToString();
                        }
                        else
                        {

                            bool dataFound = false;
                            strArrFieldInfoLinkFields = strFieldInfoLinkFields.Split(',');
                            foreach(string val in strArrFieldInfoLinkFields){
                                if ( val.ToString().Trim() == dtMetaDataRAMFields.Rows[intCount]["RAM_TargetField"].ToString().Trim())
                                {
                                    dataFound = true;
                                }
                            }

                            if (!dataFound)
                            {
                                strFieldInfoLinkFields = strFieldInfoLinkFields + "," + dtMetaDataRAMFields.Rows[intCount]["RAM_TargetField"].ToString();
                            }
                        }

                    }

                }

                // The lists are joined in a fixed order, so target "A,B", image "C" and info "D"
                // give "A,B,C,D". When no target field was collected, none of these branches runs,
                // the value from the first loop is kept, and the info link fields are left out.
                if (strTargetFields.Trim() != "" && strImageDataFields.Trim() != "" && strFieldInfoLinkFields.Trim() != "")
                {
                    targetfields = strTargetFields + "," + strImageDataFields + "," + strFieldInfoLinkFields;
                }
                else if (strTargetFields.Trim() != "")
                {
                    if (strImageDataFields.Trim() == "" && strFieldInfoLinkFields.Trim() != "")
                    {
                        targetfields = strTargetFields + "," + strFieldInfoLinkFields;
                    }
                    else if (strImageDataFields.Trim() != "" && strFieldInfoLinkFields.Trim() == "")
                    {
                        targetfields = strTargetFields + "," + strImageDataFields; 
                    }
                    else
                    {
                        targetfields = strTargetFields;
                    }
                }

                oLogger.LogDebugMessage("For loop execution of RMW Action Links Metadata Fields is completed.");

                #region DB CALL
                // The shared class fields are assigned here and nulled in finally, which also
                // clears them for any other method on this instance.
                strSQL = new StringBuilder();
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                // The procedure receives the filters by these names. The date filters are "ALL"
                // here, while the older listing method passes its from and to values. @Misc1 gets
                // TemplateID exactly as given, with none of the "0" to "ALL" mapping the other
                // methods apply.
                List<IDbDataParameter> paraminfo = new List<IDbDataParameter>
                {
                    I_dbConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String),
                    I_dbConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String),
                    I_dbConn.GetINParameter("@Filter_FilledStatus", "ALL", DbType.String),
                    I_dbConn.GetINParameter("@Filter_Internal_Counterparty", "ALL", DbType.String),
                    I_dbConn.GetINParameter("@Filter_NoteType", "ALL", DbType.String),
                    I_dbConn.GetINParameter("@Filter_Exchange", "ALL", DbType.String),
                    I_dbConn.GetINParameter("@Filter_Issuer", "ALL", DbType.String),
                    I_dbConn.GetINParameter("@Filter_Product_Category", "ALL", DbType.String),
                    I_dbConn.GetINParameter("@DateToFilter", "NA", DbType.String),
                    I_dbConn.GetINParameter("@Filter_FromDate", "ALL", DbType.String),
                    I_dbConn.GetINParameter("@Filter_ToDate", "ALL", DbType.String),
                    I_dbConn.GetINParameter("@Active_YN_Flag", "Y", DbType.String),
                    I_dbConn.GetINParameter("@Entity_ID", strEntityID, DbType.String),
                    I_dbConn.GetINParameter("@Misc1", TemplateID, DbType.String),
                    I_dbConn.GetINParameter("@Misc2", "ALL", DbType.String),
                    I_dbConn.GetINParameter("@Misc3", "", DbType.String),
                    I_dbConn.GetINParameter("@Misc4", strLogin, DbType.String)
                };
                // Only an exact uppercase "Y" sends "Y". "y" and every other value, null included,
                // send "N".
                if (strShowMyLikes == "Y")
                {
                    paraminfo.Add(I_dbConn.GetINParameter("@Misc5", "Y", DbType.String));
                }
                else
                {
                    paraminfo.Add(I_dbConn.GetINParameter("@Misc5", "N", DbType.String));
                }
                // The rollover value and the deal number default to empty strings when the caller
                // omits them.
                paraminfo.Add(I_dbConn.GetINParameter("@Misc6", strrollover, DbType.String));
                paraminfo.Add(I_dbConn.GetINParameter("@Misc7", strDealNo, DbType.String));
                paraminfo.Add(I_dbConn.GetINParameter("@Misc8", "", DbType.String));
                paraminfo.Add(I_dbConn.GetINParameter("@Misc9", "", DbType.String));
                paraminfo.Add(I_dbConn.GetINParameter("@Misc10", "", DbType.String));
                paraminfo.Add(I_dbConn.GetINParameter("@CustomerID", strCustomerID, DbType.String));
                paraminfo.Add(I_dbConn.GetINParameter("@Tenor", "", DbType.String));
                paraminfo.Add(I_dbConn.GetINParameter("@ProductFolder", strProductFolder, DbType.String));
                paraminfo.Add(I_dbConn.GetINParameter("@FilterCriteria", strFilterCriteria, DbType.String));
                paraminfo.Add(I_dbConn.GetINParameter("@PagingValue", strPagingValue, DbType.Int32));
                paraminfo.Add(I_dbConn.GetINParameter("@CurrentPage", strCurrentPage, DbType.Int32));
                // @ShowTop10Products is always sent as the fixed value "R".
                paraminfo.Add(I_dbConn.GetINParameter("@ShowTop10Products", "R", DbType.String));
                paraminfo.Add(I_dbConn.GetINParameter("@I_WhereClause", WhereClause, DbType.String));
                paraminfo.Add(I_dbConn.GetINParameter("@TargetColumns", targetfields, DbType.String));
                paraminfo.Add(I_dbConn.GetINParameter("@PortfolioViewYN", strView, DbType.String));
                paraminfo.Add(I_dbConn.GetOUTParameter("@ErrorNumber", 0, DbType.Int32));

                oLogger.LogDebugMessage("Before calling SP usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Generic_v2.");
                dtProductDetailsData = I_dbConn.GetDataTableFromStProc("usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Generic_v2", paraminfo.ToArray());
                oLogger.LogDebugMessage("After calling SP usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Generic_v2.");
                oLogger.LogDebugMessage("Total records count from SP usp_Get_Product_Details_MultiOrderEntry_NEW_V45_Tranche_Generic_v2: " + dtProductDetailsData.Rows.Count.ToString());

                // The table is added only when it has rows, so an empty result gives a DataSet
                // with zero tables, and callers must check Tables.Count before reading Tables[0].
                if (dtProductDetailsData != null && dtProductDetailsData.Rows.Count > 0)
                {
                    dsProductDetails.Tables.Add(dtProductDetailsData);
                }

                #endregion DB CALL
                return dsProductDetails;
            }
            catch (Exception e)
            {
                oLogger.LogErrorMessage("Error " + e.GetBaseException().Message + " Occured in DB_Get_Product_Details_Generic Function.");
                // The base message is logged, then the inner exception is thrown if there is one,
                // otherwise the caught one. Because an existing exception object is thrown, its
                // stack trace restarts here.
                throw e.InnerException ?? e;
            }
            finally
            {
                // Clearing the shared fields ends this call's use of the builder and the accessor.
                // The local arrays are nulled along with them.
                strSQL = null;
                I_dbConn = null;
                dtMetadataFields.Dispose();
                strArrTargetField = null;
                strArrImageDataFields = null;
                strArrFieldInfoLinkFields = null;
            }
        }
    }
}
