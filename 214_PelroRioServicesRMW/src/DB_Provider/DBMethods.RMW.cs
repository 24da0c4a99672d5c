/*
 * Data-access methods for products, folders, saved filters, documents, rates and customer
 * facilities, each of which builds a parameterized SQL statement, runs it and returns a DataTable,
 * a bool or a string. Every method except DB_GetCurrentServerDate follows the same lifecycle on
 * two shared instance fields: it assigns a new builder to strSQL and a factory accessor to
 * I_dbConn at the start, and nulls both in its finally block. Table names are prefixed with the
 * database name from PELRORIO_DBN, so the accessor and the prefix must point at the same store.
 * DB_DisLike_Product is the only multi-step flow: it may resolve the note from an ISIN, zeroes the
 * like count, then marks or inserts the user's detail row as 'DL', committing each write on its
 * own. Any exception is caught and thrown again, so callers see database failures as exceptions
 * and see false only for the cases the code checks.
 */
namespace PelroRio.Services.RMW.DB_Provider
{
    #region Using
    using System;
    using System.Text;
    using System.Linq;
    using System.Security;
    using System.Data;
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using PelroRio.NDLib.Core.Com;

    #endregion Using

    internal partial class DB_RMW
    {
        #region DB_DisLike_Product
        /// <summary>
        /// Records a dislike by one login for one note and returns true only when both the header
        /// update and the detail write succeed. When the bond-maintenance flag is on, the isin
        /// argument decides the note and the note master id passed in is replaced. Without a
        /// matching like record, a missing ISIN or a failed write, it returns false.
        /// </summary>
        internal bool DB_DisLike_Product(string I_strNoteMasterId, string I_strLoginId, string isin)
        {
            try
            {
                // A fresh builder and a fresh accessor are taken on every call, because the
                // finally block of each method nulls these shared fields.
                strSQL = new StringBuilder();
                // All statements in this method go through the common database accessor, including
                // the transactions opened below.
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> oDBParams = new List<IDbDataParameter>();
                DataTable dt_Details = new DataTable("DUMMY");
                DataTable dt_Details1 = new DataTable("Dummy");
                DataTable dt_Details2 = new DataTable("Dummy");

                DB_RMW Obj = new DB_RMW(oLogger);

                // The flag test is a case-sensitive substring match, so a value of "Y" or "YES"
                // enables the ISIN lookup, while "y" does not.
                if (SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableBondMaintenance_IND_BONDS", 0, "").Contains("Y"))
                {
                    // With the flag on, an ISIN that is null, empty or made only of spaces ends
                    // the call with false before any query runs.
                    if (isin == null || string.IsNullOrEmpty(isin.Trim()) || isin == " ") 
                    {
                        return false;
                    }
                    else
                    {
                        // Looks up the note by ISIN. If several notes share the ISIN, only the
                        // first returned row is used, below.
                        strSQL.AppendLine(" Select note_master_ID from  " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..note_master  " + SVCLib.Core.DB.DB_Com_Methods.WNLC() + " ");
                        strSQL.AppendLine(" where isin = @isin ");

                        oDBParams.Add(I_dbConn.GetINParameter("@isin", isin, DbType.String));
                        dt_Details = I_dbConn.GetDataTable(strSQL.ToString(), oDBParams.ToArray());
                        if (dt_Details != null && dt_Details.Rows.Count > 0)
                        {
                            // The looked-up id overwrites the parameter, so every later query in
                            // this method uses the note found by ISIN instead of the caller's id.
                            I_strNoteMasterId = dt_Details.Rows[0]["note_master_ID"].ToString();
                        }
                        else
                        {
                            // An ISIN with no note_master row gives false, and nothing is written.
                            return false;
                        }
                    }
                }
                // Resets the parameter list, table and builder, so that the @isin parameter and
                // the lookup SQL are not sent with the next query.
                oDBParams = new List<IDbDataParameter>();
                dt_Details = new DataTable();
                strSQL = new StringBuilder();

                //Check whether the product is valid or not
                strSQL.AppendLine(" Select PL.PL_Id from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Likes PL " + SVCLib.Core.DB.DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" ," + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Like_Details PLD " + SVCLib.Core.DB.DB_Com_Methods.WNLC() + " ");
                // Joins the like header to this login's detail row for the note. An empty result
                // means the login has no like record here, and the method returns false without
                // writing anything.
                strSQL.AppendLine(" where PL.PL_Id=PLD.PL_Id  AND Note_Master_ID=@I_strNoteMasterId AND Login_Id=@I_strLoginId ");
                oDBParams.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                dt_Details = I_dbConn.GetDataTable(strSQL.ToString(), oDBParams.ToArray());
                // Only the first matching PL_Id is acted on, even if the join returns more rows.
                if (dt_Details.Rows.Count > 0)
                {
                    strSQL.Remove(0, strSQL.Length);
                    oDBParams.Clear();
                    //Update Product_Likes
                    strSQL.AppendLine(" Update " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Likes " + SVCLib.Core.DB.DB_Com_Methods.WRLC() + " set Number_Of_Likes='0' ");
                    strSQL.AppendLine(" where Note_Master_Id=@I_strNoteMasterId AND PL_Id=@PL_Id ");
                    oDBParams.Add(I_dbConn.GetINParameter("@I_strNoteMasterId", I_strNoteMasterId, DbType.String));
                    // The header row is targeted by both the note id and the PL_Id found above, so
                    // only that like header is changed.
                    oDBParams.Add(I_dbConn.GetINParameter("@PL_Id", dt_Details.Rows[0]["PL_Id"].ToString(), DbType.String));
                    // This transaction wraps only the header update. It is committed before the
                    // detail row is touched, so a later failed detail write leaves the count
                    // already set to '0'.
                    I_dbConn.BeginTransaction(SVCLib.Core.DB.OnErrorAction.RollBack);
                    if (I_dbConn.ExecuteSQL(strSQL.ToString(), oDBParams.ToArray()))
                    {
                        // From here on, the header change is committed. What follows decides
                        // between updating and inserting the login's detail row.
                        I_dbConn.CommitTransaction(SVCLib.Core.DB.OnErrorAction.RollBack, true);

                        strSQL.Remove(0, strSQL.Length);
                        oDBParams.Clear();
                        
                        //Check whether the product has enlisted as Like in Product_Like_Details table or not
                        strSQL.AppendLine(" Select PLD.PL_Id from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Like_Details PLD " + SVCLib.Core.DB.DB_Com_Methods.WNLC() + " ");
                        strSQL.AppendLine(" where Login_ID=@I_strLoginId AND PL_Id=@PL_Id ");
                        oDBParams.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                        oDBParams.Add(I_dbConn.GetINParameter("@PL_Id", dt_Details.Rows[0]["PL_Id"].ToString(), DbType.String));
                        // Looks up this login's detail row under the same PL_Id. Rows present lead
                        // to an update of Type_VL, and none lead to an insert.
                        dt_Details1 = I_dbConn.GetDataTable(strSQL.ToString(), oDBParams.ToArray());

                        //If Not In Product_Like_Details Then Insert
                        if (dt_Details1.Rows.Count > 0)
                        {
                            //Update Product_Like_Details
                            strSQL.Remove(0, strSQL.Length);
                            oDBParams.Clear();
                            // Turns the existing detail row into a dislike by setting Type_VL to
                            // 'DL'. Last_Visit is left unchanged on this path.
                            strSQL.AppendLine(" Update " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Like_Details " + SVCLib.Core.DB.DB_Com_Methods.WRLC() + " set Type_VL='DL' ");
                            strSQL.AppendLine(" where PL_Id=@PL_Id AND Login_ID=@I_strLoginId");
                            oDBParams.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                            // The PL_Id here comes from dt_Details1, the detail lookup. On the
                            // insert path below it comes from dt_Details, because dt_Details1 is
                            // empty there.
                            oDBParams.Add(I_dbConn.GetINParameter("@PL_Id", dt_Details1.Rows[0]["PL_Id"].ToString(), DbType.String));
                            // A second, separate transaction covers just the detail update. Its
                            // commit or rollback does not undo the header change committed
                            // earlier.
                            I_dbConn.BeginTransaction(SVCLib.Core.DB.OnErrorAction.RollBack);
                            if (I_dbConn.ExecuteSQL(strSQL.ToString(), oDBParams.ToArray()))
                            {
                                I_dbConn.CommitTransaction(SVCLib.Core.DB.OnErrorAction.RollBack, true);
                                return true;
                            }
                            else
                            {
                                //Else roll back the transaction
                                I_dbConn.RollBackTransaction(true);
                                return false;
                            }
                        }
                        else
                        {
                            //Else insert into Product_Like_Details
                            strSQL.Remove(0, strSQL.Length);
                            oDBParams.Clear();
                            // The new detail row gets Type_VL 'DL' and a Last_Visit stamped with
                            // the database server's clock through getdate().
                            strSQL.AppendLine(" Insert into " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Like_Details " + SVCLib.Core.DB.DB_Com_Methods.WRLC() + " (PL_ID,Login_Id,Type_VL,Last_Visit) ");
                            strSQL.AppendLine(" values(@PL_Id,@I_strLoginId,'DL',getdate()) ");
                            oDBParams.Add(I_dbConn.GetINParameter("@I_strLoginId", I_strLoginId, DbType.String));
                            // dt_Details1 has no rows on this path, so the PL_Id is taken from the
                            // first query's result.
                            oDBParams.Add(I_dbConn.GetINParameter("@PL_Id", dt_Details.Rows[0]["PL_Id"].ToString(), DbType.String));

                            I_dbConn.BeginTransaction(SVCLib.Core.DB.OnErrorAction.RollBack);
                            if (I_dbConn.ExecuteSQL(strSQL.ToString(), oDBParams.ToArray()))
                            {
                                I_dbConn.CommitTransaction(SVCLib.Core.DB.OnErrorAction.RollBack, true);
                                return true;
                            }
                            else
                            {
                                //Else roll back the transaction
                                I_dbConn.RollBackTransaction(true);
                                return false;
                            }
                        }
                    }
                    else
                    {
                        //Else roll back the transaction
                        I_dbConn.RollBackTransaction(true);
                        return false;
                    }                    
                }
                else
                {
                    //Else return invalid as response
                    return false;
                }               
            }
            catch (Exception error)
            {
                // Exceptions from config, queries or transactions leave the method here rather
                // than turning into false.
                throw error;
            }
            finally
            {
                // Clears the shared fields on every exit, including the early returns and thrown
                // errors, so the next method call starts by creating its own.
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion

        #region DB_Get_Saved_Filters
        /// <summary>
        /// Returns a login's saved filters as name and content columns, newest GF_ID first. A
        /// non-blank file name narrows the result to that one filter name.
        /// </summary>
        internal DataTable DB_Get_Saved_Filters(string I_strLoginID, string I_strFileName)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> oDBParams = new List<IDbDataParameter>();
                DataTable dt_Details = new DataTable();

                // Only the name and content columns are returned. The login parameter is always
                // bound, and the name parameter only when the name test below passes.
                strSQL.AppendLine(" Select GF_Filter_Name,GF_Filter_Cotent from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Get_Filters " + SVCLib.Core.DB.DB_Com_Methods.WNLC() + " where GF_Login_ID=@LoginID ");
                // Whitespace-only names count as blank, so "  " returns every filter for the
                // login. A null file name or login throws on Trim.
                if (I_strFileName.Trim() != "")
                {
                    strSQL.AppendLine(" And GF_Filter_Name=@FileName ");
                    oDBParams.Add(I_dbConn.GetINParameter("@FileName", I_strFileName.Trim(), DbType.String));
                }
                // Descending GF_ID puts the most recently inserted row first when
                // DB_Fill_Filters_XML has saved the same name more than once.
                strSQL.AppendLine(" order by GF_ID desc ");
                oDBParams.Add(I_dbConn.GetINParameter("@LoginId", I_strLoginID.Trim(), DbType.String));

                // The table is handed straight to the caller. No rows means the login has no saved
                // filters, or none under that name.
                return I_dbConn.GetDataTable(strSQL.ToString(), oDBParams.ToArray());
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                // Clears the shared fields, as every method here does, whether the query returned
                // or threw.
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion

        #region DB_Fill_Filters_XML
        /// <summary>
        /// Saves one filter set as a new Get_Filters row and returns whether the insert ran.
        /// Nothing is checked or replaced first, so saving an existing name again adds another row.
        /// </summary>
        internal bool DB_Fill_Filters_XML(string I_strLoginID, string I_strXMLFilters, string I_strFilterName)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> oDBParams = new List<IDbDataParameter>();

                //Insert block of Code
                strSQL.AppendLine(" Insert into " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Get_Filters " + SVCLib.Core.DB.DB_Com_Methods.WRLC() + "(GF_Login_ID,GF_Filter_Cotent,GF_Filter_Name) ");
                // Login, XML content and name are passed as parameters. Values are stored as
                // given, without the trimming the read method applies to its inputs.
                strSQL.AppendLine(" values( ");
                strSQL.AppendLine(" @LoginID ");
                strSQL.AppendLine(" ,@XMLFilters ");
                strSQL.AppendLine(" ,@FileName) ");

                // The login is bound under @LoginId, while the statement text spells it @LoginID.
                oDBParams.Add(I_dbConn.GetINParameter("@LoginId", I_strLoginID, DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@XMLFilters", I_strXMLFilters, DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@FileName", I_strFilterName, DbType.String));
                // No transaction is opened here; the insert stands on its own.
                if (I_dbConn.ExecuteSQL(strSQL.ToString(), oDBParams.ToArray()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion

        #region DB_Get_Folders
        /// <summary>
        /// Lists distinct folder names for an entity, sorted by name, where the login argument
        /// selects which list types are visible.
        /// </summary>
        internal DataTable DB_Get_Folders(string I_strEntityID, string I_strLoginId)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> oDBParams = new List<IDbDataParameter>();
                DataTable dt_Details = new DataTable();

                // DISTINCT collapses the one-row-per-product layout of Product_Folders into one
                // row per folder name.
                strSQL.AppendLine(" Select DISTINCT PF_Folder_Name from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Folders " + SVCLib.Core.DB.DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" Where PF_Entity_ID=@EntityID ");
                // Example: a login of "u1" returns only PRIVATE folders created by u1, a login of
                // " all " (trimmed and uppercased to ALL) returns PUBLIC and PRIVATE folders of
                // every creator, and a blank login returns PUBLIC only. A null login throws on
                // Trim.
                if (I_strLoginId.Trim() != "" && I_strLoginId.Trim().ToUpper() != "ALL")
                {
                    strSQL.AppendLine(" And PFD_Created_By=@LoginId And UPPER(PFD_List_Type)='PRIVATE' ");
                    oDBParams.Add(I_dbConn.GetINParameter("@LoginId", I_strLoginId.Trim(), DbType.String));
                }
                else if (I_strLoginId.Trim().ToUpper() == "ALL")
                {
                    // With ALL, there is no creator filter, so private folders of every user in
                    // the entity are included.
                    strSQL.AppendLine(" And UPPER(PFD_List_Type) IN ('PUBLIC','PRIVATE') ");
                }
                else
                {
                    // Only whitespace or empty logins reach this branch, since ALL and non-blank
                    // logins are handled above.
                    strSQL.AppendLine(" And UPPER(PFD_List_Type) = 'PUBLIC' ");
                }
                strSQL.AppendLine(" ORDER BY PF_Folder_Name ");               
                // The entity parameter is bound on every branch. The login parameter is bound only
                // in the private branch, where it is referenced.
                oDBParams.Add(I_dbConn.GetINParameter("@EntityID", I_strEntityID.Trim(), DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), oDBParams.ToArray());
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion

        #region DB_Check_Duplicate_Product_Folders
        /// <summary>
        /// Returns true when Product_Folders already holds a row for this note under this folder
        /// name, in any entity and whatever its PFD_Active_YN value.
        /// </summary>
        internal bool DB_Check_Duplicate_Product_Folders(string I_strNoteMasterID, string I_strFolderName)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> oDBParams = new List<IDbDataParameter>();
                DataTable dt_Details = new DataTable();

                // Only existence matters: any returned row means the note/folder pair is already
                // present.
                strSQL.AppendLine(" Select PFD_Note_Master_ID from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Folders " + SVCLib.Core.DB.DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" Where PFD_Note_Master_ID=@NoteMasterID and PF_Folder_Name=@I_strFolderName ");
                oDBParams.Add(I_dbConn.GetINParameter("@NoteMasterID", I_strNoteMasterID.Trim(), DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@I_strFolderName", I_strFolderName.Trim(), DbType.String));

                // The two trimmed inputs must match exactly, so the folder-name comparison follows
                // the database collation.
                if (I_dbConn.GetDataTable(strSQL.ToString(), oDBParams.ToArray()).Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion

        #region DB_Save_ProductToFolders
        /// <summary>
        /// Adds a note to a named folder as an active row stamped with server time, and returns
        /// whether the insert ran. It does not look for an existing pair;
        /// DB_Check_Duplicate_Product_Folders tests the same note and folder name.
        /// </summary>
        internal bool DB_Save_ProductToFolders(string I_strFolderName, string I_strNoteMasterID, string I_strCustomerID,string I_strEntityID,string I_strUser)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> oDBParams = new List<IDbDataParameter>();

                // This insert sets no PFD_List_Type, while every branch of DB_Get_Folders filters
                // on that column.
                strSQL.AppendLine(" Insert into " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Folders " + SVCLib.Core.DB.DB_Com_Methods.WRLC() + " (PF_Folder_Name,PFD_Note_Master_ID,PFD_Customer_ID,PFD_Active_YN,PFD_Created_At,PFD_Created_By,PF_Entity_ID) ");
                strSQL.AppendLine(" values( ");
                strSQL.AppendLine(" @FolderName ");
                strSQL.AppendLine(" ,@NoteMasterID ");
                strSQL.AppendLine(" ,@CustomerID ");
                // New rows are always stored as active ('Y'), and the creation time comes from
                // getdate() on the database server.
                strSQL.AppendLine(" ,'Y' ");
                strSQL.AppendLine(" ,getdate() ");
                strSQL.AppendLine(" ,@User ");
                strSQL.AppendLine(" ,@EntityID) ");
                oDBParams.Add(I_dbConn.GetINParameter("@FolderName", I_strFolderName.Trim(), DbType.String));                
                oDBParams.Add(I_dbConn.GetINParameter("@NoteMasterID", I_strNoteMasterID.Trim(), DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@CustomerID", I_strCustomerID.Trim(), DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@User", I_strUser.Trim(), DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@EntityID", I_strEntityID.Trim(), DbType.String));
                // All five inputs are trimmed, so any null argument throws before the insert is
                // attempted.
                if (I_dbConn.ExecuteSQL(strSQL.ToString(), oDBParams.ToArray()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Same insert as DB_Save_ProductToFolders, plus a caller-supplied list type. This type
        /// decides whether DB_Get_Folders later shows the folder as public or private.
        /// </summary>
        internal bool DB_Save_ProductToFoldersAPI(string I_strFolderName, string I_strNoteMasterID, string I_strCustomerID, string I_strEntityID, string I_strUser, string I_strListType)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> oDBParams = new List<IDbDataParameter>();

                // PFD_List_Type is stored as passed, after trimming. DB_Get_Folders compares UPPER
                // of this column, so 'public' and 'PUBLIC' are treated alike when reading.
                strSQL.AppendLine(" Insert into " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Folders " + SVCLib.Core.DB.DB_Com_Methods.WRLC() + " (PF_Folder_Name,PFD_Note_Master_ID,PFD_Customer_ID,PFD_Active_YN,PFD_Created_At,PFD_Created_By,PF_Entity_ID,PFD_List_Type) ");
                strSQL.AppendLine(" values( ");
                strSQL.AppendLine(" @FolderName ");
                strSQL.AppendLine(" ,@NoteMasterID ");
                strSQL.AppendLine(" ,@CustomerID ");
                strSQL.AppendLine(" ,'Y' ");
                strSQL.AppendLine(" ,getdate() ");
                strSQL.AppendLine(" ,@User ");
                strSQL.AppendLine(" ,@EntityID ");
                strSQL.AppendLine(" ,@ListType) ");
                oDBParams.Add(I_dbConn.GetINParameter("@FolderName", I_strFolderName.Trim(), DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@NoteMasterID", I_strNoteMasterID.Trim(), DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@CustomerID", I_strCustomerID.Trim(), DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@User", I_strUser.Trim(), DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@EntityID", I_strEntityID.Trim(), DbType.String));
                // A null list type throws on Trim, so callers must always pass a value.
                oDBParams.Add(I_dbConn.GetINParameter("@ListType", I_strListType.Trim(), DbType.String));
                if (I_dbConn.ExecuteSQL(strSQL.ToString(), oDBParams.ToArray()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion

        #region DB_Get_DocGen_PDFFiles
        /// <summary>
        /// Returns generated document images for fact sheets and product term sheets, either for
        /// every note or for one note, reading from the DocGen database.
        /// </summary>
        internal DataTable DB_Get_DocGen_PDFFiles(string I_strNoteMasterID)
        {
            try
            {
                strSQL = new StringBuilder();
                // This method uses the DocGen accessor, yet it joins note_master from the common
                // database through the name prefix.
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DOCGenDBName);
                List<IDbDataParameter> oDBParams = new List<IDbDataParameter>();
                DataTable dt_Details = new DataTable();

                // Each row carries the stored image, its type, the tracking id, and the file name
                // extracted by fnGetFileName from Document_Output_Path.
                strSQL.AppendLine(" Select DGI_Image,DOC_TYPE,DI.DGT_ID,[dbo].[fnGetFileName](Document_Output_Path) As Document_Output_Path, T.Event_Code ");
                strSQL.AppendLine(" FROM ( ");
                strSQL.AppendLine(" Select Nm.Note_Master_Id ");
                strSQL.AppendLine(" ,DT.DGT_ID AS LatestDocId,Document_Output_Path,DT.Misc5, DT.Event_Code ");
                strSQL.AppendLine(" FROM " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking DT with(nolock) ");
                // Note_Ref_ID is text, so the numeric note id is converted to NVARCHAR for the
                // join. CONVERT without a length uses the SQL Server default of 30 characters.
                strSQL.AppendLine(" JOIN " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..note_master NM with(nolock) ON DT.Note_Ref_ID = CONVERT(NVARCHAR, NM.Note_Master_Id) ");
                // UPPER makes the event-code test case-insensitive, and it accepts both the
                // FACT_SHEET and FACTSHEET spellings.
                strSQL.AppendLine(" AND UPPER(DT.Event_Code) IN ('FACT_SHEET','FACTSHEET') ");
                strSQL.AppendLine(" ) AS T ");
                // Every tracking row that matches joins its images. The LatestDocId alias is only
                // the row's DGT_ID, and this query adds no filter to a latest version.
                strSQL.AppendLine(" JOIN " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking_Image DI with(nolock) ON T.LatestDocId = DI.DGT_ID ");
                strSQL.AppendLine(" AND DI.DOC_TYPE IN ('DOCX','PDF','XLS') ");
                // The note filter is added to each half of the UNION separately, so the fact-sheet
                // and term-sheet halves are both narrowed to the same note.
                if (I_strNoteMasterID.Trim() != "")
                {
                    strSQL.AppendLine(" AND Note_Master_ID=@NoteMasterID ");
                }
                // UNION drops rows that are identical across both halves. The second half repeats
                // the first with only the event code changed to PRODUCT_TERMSHEET.
                strSQL.AppendLine(" UNION ");
                strSQL.AppendLine(" Select DGI_Image,DOC_TYPE,DI.DGT_ID,[dbo].[fnGetFileName](Document_Output_Path) As Document_Output_Path, T.Event_Code ");
                strSQL.AppendLine(" FROM ( ");
                strSQL.AppendLine(" Select Nm.Note_Master_Id ");
                strSQL.AppendLine(" ,DT.DGT_ID AS LatestDocId,Document_Output_Path,DT.Misc5, DT.Event_Code ");
                strSQL.AppendLine(" FROM " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking DT with(nolock) ");
                strSQL.AppendLine(" JOIN " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..note_master NM with(nolock) ON DT.Note_Ref_ID = CONVERT(NVARCHAR, NM.Note_Master_Id) ");
                strSQL.AppendLine(" AND UPPER(DT.Event_Code) = 'PRODUCT_TERMSHEET' ");
                strSQL.AppendLine(" ) AS T ");
                strSQL.AppendLine(" JOIN " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DOCGENDBName + "..DocGen_Tracking_Image DI with(nolock) ON T.LatestDocId = DI.DGT_ID ");
                strSQL.AppendLine(" AND DI.DOC_TYPE IN ('DOCX','PDF','XLS') ");
                if (I_strNoteMasterID.Trim() != "")
                {
                    strSQL.AppendLine(" AND Note_Master_ID=@NoteMasterID ");
                }
                // ORDER BY 1 sorts the combined result by its first column, DGI_Image, and it
                // applies to the whole UNION.
                strSQL.AppendLine(" ORDER BY 1 ASC ");

                // The parameter is bound even when the note id is blank and the statement does not
                // reference it.
                oDBParams.Add(I_dbConn.GetINParameter("@NoteMasterID", I_strNoteMasterID.Trim(), DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), oDBParams.ToArray());
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion

        #region DB_Get_NAV
        /// <summary>
        /// Returns the PreviousClose value for a currency pair code as text, or an empty string
        /// when the rates table has no row for the pair.
        /// </summary>
        internal string DB_Get_NAV(string I_strFundCurrencyPair)
        {
            try
            {
                strSQL = new StringBuilder();
                // This method uses the rates database accessor, and its table prefix also comes
                // from RatesDBName.
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.RatesDBName);
                List<IDbDataParameter> oDBParams = new List<IDbDataParameter>();
                DataTable dt_Details = new DataTable();

                strSQL.AppendLine(" Select PreviousClose from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().RatesDBName + "..ratesspotbidask   " + SVCLib.Core.DB.DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" Where PairCode=@I_strFundCurrencyPair ");
                oDBParams.Add(I_dbConn.GetINParameter("@I_strFundCurrencyPair", I_strFundCurrencyPair.Trim(), DbType.String));
                dt_Details = I_dbConn.GetDataTable(strSQL.ToString(), oDBParams.ToArray());
                // Only the first matching row is read, so duplicate pair codes yield whichever row
                // the database returns first.
                if (dt_Details.Rows.Count > 0)
                {
                    return dt_Details.Rows[0]["PreviousClose"].ToString();
                }
                // An empty string, rather than null or an exception, signals that no rate was
                // found.
                return "";
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }

        #endregion

        #region DB_GetCustomerDetails
        /// <summary>
        /// Returns account number, the external id as CIFNumber, and customer name for one
        /// customer, joining CustomerDetails with CustomerDetails_Misc in the customer database.
        /// </summary>
        internal DataTable DB_GetCustomerDetails(string I_strCustomerId)
        {
            try
            {
                strSQL = new StringBuilder();
                // The accessor and the table prefix both come from the customer database name.
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CustomerDbName);
                List<IDbDataParameter> oDBParams = new List<IDbDataParameter>();
                DataTable dt_Details = new DataTable();
                // CDM_External_Id_1 is exposed under the column name CIFNumber, and callers read
                // it by that name.
                strSQL.AppendLine(" Select CD.AccountNo, CDM.CDM_External_Id_1 as CIFNumber,CD.CustomerName from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD" + SVCLib.Core.DB.DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" ," + SVCLib.Core.DB.PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM" + SVCLib.Core.DB.DB_Com_Methods.WNLC() + " ");
                // This is an inner join written with a comma and WHERE, so a customer without a
                // CustomerDetails_Misc row returns no rows at all.
                strSQL.AppendLine(" Where CD.CustomerId=CDM.CDM_Customer_Id ");
                strSQL.AppendLine(" And CD.CustomerId=@I_strCustomerId ");
                oDBParams.Add(I_dbConn.GetINParameter("@I_strCustomerId", I_strCustomerId.Trim(), DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), oDBParams.ToArray());
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion

        #region DB_GetCustomerFacilityDesc
        /// <summary>
        /// Returns whatever columns the Get_CustomerPortfolio table-valued function yields for a
        /// customer and currency, from the common database.
        /// </summary>
        internal DataTable DB_GetCustomerFacilityDesc(string I_strCustomerId,string I_strCcy)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                List<IDbDataParameter> oDBParams = new List<IDbDataParameter>();
                DataTable dt_Details = new DataTable();
                // The function is called through the dbo schema with both values passed as
                // parameters. SELECT * means the result's columns follow the function's
                // definition.
                strSQL.AppendLine(" Select * from " + SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + ".dbo.Get_CustomerPortfolio(@I_strCustomerId,@I_strCcy) ");
                // The customer id arrives as a string but is bound as DbType.Int64, so the value
                // must be numeric text after trimming.
                oDBParams.Add(I_dbConn.GetINParameter("@I_strCustomerId", I_strCustomerId.Trim(), DbType.Int64));
                oDBParams.Add(I_dbConn.GetINParameter("@I_strCcy", I_strCcy.Trim(), DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), oDBParams.ToArray());
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion DB_GetCustomerFacilityDesc

        #region DB_GetCustomerFacilityType
        /// <summary>
        /// Returns up to 100 distinct SIRule values for a customer's facility description and
        /// currency, drawn from active ssidefinition rows in the DCD database.
        /// </summary>
        internal DataTable DB_GetCustomerFacilityType(string I_strCustomerId, string I_FacilityDesc, string I_Currency)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName);
                List<IDbDataParameter> oDBParams = new List<IDbDataParameter>();
                DataTable dt_Details = new DataTable();
                // DISTINCT is applied before TOP 100, so the cap counts different rules rather
                // than raw rows.
                strSQL.AppendLine(" Select distinct top 100 SIRule  FROM " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..ssidefinition " + SVCLib.Core.DB.DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" Where CustomerId = @I_strCustomerId   ");
                strSQL.AppendLine(" And Facility_Description =@I_FacilityDesc and SICurrency =@I_Currency and Direction <> 'Securities' ");
                // Only active rows (ActivationFlag = 1) count, rule LN is excluded, and the
                // earlier line also drops the Securities direction. Results are sorted by rule.
                strSQL.AppendLine(" and ActivationFlag = 1 and SIRule<>'LN' ORDER BY SIrule    ");
                oDBParams.Add(I_dbConn.GetINParameter("@I_strCustomerId", I_strCustomerId.Trim(), DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@I_FacilityDesc", I_FacilityDesc.Trim(), DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@I_Currency", I_Currency.Trim(), DbType.String));

                return I_dbConn.GetDataTable(strSQL.ToString(), oDBParams.ToArray());
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion DB_GetCustomerFacilityType

        #region DB_CustomerAccountNumber
        /// <summary>
        /// Returns up to 250 account numbers for one customer, facility description, currency and
        /// rule. Caller code can take the rule from DB_GetCustomerFacilityType.
        /// </summary>
        internal DataTable DB_CustomerAccountNumber(string I_strCustomerId, string I_FacilityDesc, string I_Currency, string I_Rule)
        {
            try
            {
                strSQL = new StringBuilder();
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DCDDBName);
                List<IDbDataParameter> oDBParams = new List<IDbDataParameter>();
                DataTable dt_Details = new DataTable();
                // TOP 250 without DISTINCT can return the same account number more than once if
                // several definitions share it.
                strSQL.AppendLine(" Select TOP 250 AccountNo  FROM " + SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..ssidefinition " + SVCLib.Core.DB.DB_Com_Methods.WNLC() + " ");
                strSQL.AppendLine(" Where CustomerId = @I_strCustomerId   ");
                strSQL.AppendLine(" And Facility_Description =@I_FacilityDesc and SICurrency =@I_Currency and sirule = @I_Rule ");
                // Sorting by SIDefault descending puts rows with the highest SIDefault first.
                // Unlike the rule query, this one does not exclude the Securities direction.
                strSQL.AppendLine(" and ActivationFlag = 1 and SIRule<>'LN' ORDER BY SIDefault DESC ");
                oDBParams.Add(I_dbConn.GetINParameter("@I_strCustomerId", I_strCustomerId.Trim(), DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@I_FacilityDesc", I_FacilityDesc.Trim(), DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@I_Currency", I_Currency.Trim(), DbType.String));
                oDBParams.Add(I_dbConn.GetINParameter("@I_Rule", I_Rule.Trim(), DbType.String));
                return I_dbConn.GetDataTable(strSQL.ToString(), oDBParams.ToArray());
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                strSQL = null;
                I_dbConn = null;
            }
        }
        #endregion DB_CustomerAccountNumber

        /// <summary>
        /// Returns the database server's current date and time as text formatted MM/dd/yyyy
        /// hh:mm:ss, where hh is the hour on a 12-hour clock.
        /// </summary>
        internal string DB_GetCurrentServerDate()
        {
            // This local builder hides the strSQL field, so this method leaves the shared builder
            // untouched. The finally block below clears only this local.
            StringBuilder strSQL;
            try
            {
                // I_dbConn is set here but not cleared in finally, unlike the other methods.
                I_dbConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                strSQL = new StringBuilder();
                // to get the current Date of the Server
                strSQL.AppendLine(" SELECT FORMAT(getdate(),'MM/dd/yyyy hh:mm:ss') ");
                // A bare SELECT of FORMAT returns exactly one row and column, so the value is read
                // directly from the first cell.
                return I_dbConn.GetDataTable(strSQL.ToString()).Rows[0][0].ToString();
            }
            catch (Exception error)
            {
                throw error;
            }
            finally
            {
                // Only the local builder is released. The shared accessor field keeps its value
                // after the call.
                strSQL = null;
            }
        }
    }
}
