/*
 * Reads and writes template master rows in the common database through one IFINIQDBAccess accessor
 * kept in a field. The query methods build SQL text with StringBuilder, bind values as string
 * parameters, and return a DataTable, a string, or null on failure. The insert and update path
 * runs each change in a transaction and calls Get_Audit_Trail_Template_Master to copy the affected
 * row into Template_Master_Log. It commits only when both the change and its audit insert succeed.
 * Delete takes a comma-separated list of ids and, under one setting, also drops the template's own
 * table and removes its udf_meta_data rows before deleting the master row.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.DataContracts.EntityMaster;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.TemplateMasterNew.DB_Provider
{
    /// <summary>
    /// Each instance holds one accessor in a field. Most methods create it only when the field is
    /// null. Get_Audit_Trail_Template_Master and Is_Duplicate always replace it. The delete and
    /// duplicate checks set it back to null in finally, so the next call on the instance builds a
    /// new one.
    /// </summary>
    class PelroRio_DB_Template_Master_New
    {
        /// <summary>
        /// Every begin, execute, commit and rollback in this class goes through this field, so
        /// whichever accessor the field holds at that moment receives the call. A method that
        /// replaces the field in the middle of another method's work changes where the later calls
        /// go.
        /// </summary>
        private IFINIQDBAccess DBAccessor;
        #region DB_Get_Common_Data***********************************************
        /// <summary>
        /// Returns the Market_Type rows of Common_Data, with Data_Value exposed under the alias
        /// Template_Asset_Class. Any exception returns null rather than an empty table, so callers
        /// must check for null before reading Rows.
        /// </summary>
        internal DataTable DB_Get_Common_Data()
        {
            StringBuilder strBld = new StringBuilder();
            DataTable dtbl = new DataTable();

            try
            {
                // Get the Factory instance
                if (DBAccessor == null)
                {
                    // The accessor is created only when the field is empty. It is chosen by
                    // DBN.CommonDBName, while the table names in the SQL below are prefixed with
                    // PELRORIO_DBN.Instance().CommonDBName.
                    DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                /* PBLY1010085|Query Modified to fetch both Common_Data only */
                strBld = new StringBuilder();

                // The database name and the ".." on the next line form a database..table name. The
                // table is therefore read from the common database under its default schema,
                // whatever database the connection starts in.
                strBld.AppendLine("SELECT Data_Type,Data_Value As 'Template_Asset_Class' From " + PELRORIO_DBN.Instance().CommonDBName);

                /* Added lock hints for performance */
                strBld.AppendLine("..Common_Data " + DB_Com_Methods.WNLC());
                // The pattern has no wildcard characters, so LIKE acts here as a whole-value match
                // against the upper-cased Data_Type.
                strBld.AppendLine("WHERE Upper(Data_Type) like 'Market_Type'");
                // Sorts by position on the second selected column, the Template_Asset_Class alias.
                // Reordering the select list changes the sort key without any error.
                strBld.AppendLine("ORDER By 2 ");

                // No parameters are passed because the text holds no caller input, only the
                // configured database name and the lock hint.
                dtbl = DBAccessor.GetDataTable(strBld.ToString());

                return dtbl;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        #region GetTemplateMasterData***********************************************
        /// <summary>
        /// Searches TEMPLATE_MASTER for codes that contain I_strSearch. When both I_strCode and
        /// I_strName are non-empty, it narrows the search to one exact code and name pair. The
        /// returned column set grows when ShowAssetClassInTemplateMaster is "YES". Returns null on
        /// any exception.
        /// </summary>
        internal DataTable GetTemplateMasterData(string I_strSearch, TemplateStrings TempString, string I_strCode = "", string I_strName = "")
        {
            StringBuilder strBld = new StringBuilder();
            DataTable dtbl = new DataTable();
            // Three slots are filled for all three names, whether or not the exact-match clause
            // below refers to @I_strCode and @I_strName.
            IDbDataParameter[] parameter = new IDbDataParameter[3];

            try
            {
                // Get the Factory instance
                if (DBAccessor == null)
                {
                    DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                /* PBK4009 | Changes based on Config Value TempString.ShowAssetClassInTemplateMaster */

                strBld = new StringBuilder();
                strBld.AppendLine("SELECT Template_Code as Code,Template_Name as Name,Template_Id ");

                // This is an exact, case-sensitive comparison, so "Yes" or "yes" leaves out the
                // extra columns. Callers then get only Code, Name and Template_Id.
                if (TempString.ShowAssetClassInTemplateMaster == "YES")
                {
                    strBld.AppendLine(",Template_Asset_Class As 'Asset_Class',Template_Prefix,Pricelist_YN,Price_Yield_Calc_YN,RELN_YN ");
                    strBld.AppendLine(", Misc1 ");
                    strBld.AppendLine(", Misc2 ");
                    /* PBLY1009013| Additional Parameter Lot Size Display String Feild */
                    strBld.AppendLine(",Series_No_Prefix, Alternate_Remark,Alternate_Remark1 ,Alternate_Remark2,Alternate_Remark3,Alternate_Remark4,Alternate_Remark5,Alternate_Remark6, Lot_Size_Display_String ");
                    /* PBLY1804004 - Issue fix - Added New column Product_Display_Name */
                    strBld.AppendLine(",Product_Display_Name ");
                    strBld.AppendLine(",Settlement_Bank, Account_No, Beneficiary ");
                }

                strBld.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..TEMPLATE_MASTER " + DB_Com_Methods.WNLC());
                // The search value is bound as a parameter and joined to the % wildcards inside
                // SQL, so "AB" matches a code such as "XABY". An empty search gives '%%', which
                // matches every non-null Template_Code.
                strBld.AppendLine(" WHERE Template_Code Like '%' + @I_strSearch + '%' ");
                // The exact filter applies only when both values are non-empty. If only one is
                // supplied, it is ignored and the search text alone decides. For example, code
                // "T1" with an empty name returns every code that contains the search text.
                if (I_strCode != "" && I_strName != "")
                {
                    strBld.AppendLine(" And Template_Code = @I_strCode And Template_Name = @I_strName");
                }
                strBld.AppendLine(" ORDER BY Template_Name ");

                parameter[0] = DBAccessor.GetINParameter("@I_strCode", I_strCode, DbType.String);
                parameter[1] = DBAccessor.GetINParameter("@I_strName", I_strName, DbType.String);
                // A null search becomes an empty string so the pattern stays '%%'. Under default
                // T-SQL concatenation, '%' plus NULL yields NULL, and LIKE NULL matches no rows.
                parameter[2] = DBAccessor.GetINParameter("@I_strSearch", I_strSearch ?? string.Empty, DbType.String);

                dtbl = DBAccessor.GetDataTable(strBld.ToString(), parameter);

                return dtbl;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        #region DB_Get_Template_Code***********************************************
        /// <summary>
        /// Looks up the Template_Code of one id. When no row matches, Rows[0] throws and the catch
        /// returns null, the same result as a database error. When several rows match, only the
        /// first is used.
        /// </summary>
        internal string DB_Get_Template_Code(string I_Template_Id)
        {
            /* PBK4009 | Function to fetch Template_Code from Template_Master Table */
            StringBuilder strBld = new StringBuilder();
            DataTable dtbl = new DataTable();
            IDbDataParameter[] parameter = new IDbDataParameter[1];

            try
            {
                // Get the Factory instance
                if (DBAccessor == null)
                {
                    DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strBld = new StringBuilder();

                strBld.AppendLine("Select Template_Code From " + PELRORIO_DBN.Instance().CommonDBName);
                strBld.AppendLine("..Template_Master " + DB_Com_Methods.WNLC());
                strBld.AppendLine("WHERE Template_Id=@I_Template_Id");

                // The id is bound as a string even though the audit code elsewhere treats
                // Template_Id as a number.
                parameter[0] = DBAccessor.GetINParameter("@I_Template_Id", I_Template_Id, DbType.String);

                dtbl = DBAccessor.GetDataTable(strBld.ToString(), parameter);
                return dtbl.Rows[0]["Template_Code"].ToString(); ;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        #region DB_Check_Note_Master_Data***********************************************
        /// <summary>
        /// Returns the Note_Master rows that reference the template. DB_Delete_Template_Master_Data
        /// treats a non-empty result as the condition for deleting anything in its metadata mode.
        /// On error this returns null, and reading Rows on that null throws inside the delete
        /// method, whose catch turns it into false.
        /// </summary>
        internal DataTable DB_Check_Note_Master_Data(string I_Template_Id)
        {
            /* PBK4009 | Function to fetch Template_Id from Note_Master Table */
            StringBuilder strBld = new StringBuilder();
            DataTable dtbl = new DataTable();
            IDbDataParameter[] parameter = new IDbDataParameter[1];

            try
            {
                if (DBAccessor == null)
                {
                    DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strBld = new StringBuilder();

                strBld.AppendLine(" Select Template_Id From " + PELRORIO_DBN.Instance().CommonDBName);
                strBld.AppendLine("..Note_Master " + DB_Com_Methods.WNLC());
                strBld.AppendLine("WHERE Template_Id=@I_Template_Id");

                parameter[0] = DBAccessor.GetINParameter("@I_Template_Id", I_Template_Id, DbType.String);

                dtbl = DBAccessor.GetDataTable(strBld.ToString(), parameter);
                return dtbl;
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        #region DB_InsertUpdate_Template_Master***********************************************
        /// <summary>
        /// Inserts or updates templates depending on I_AppMode. Insert uses only element [0] of the
        /// array, while update processes every element, each in its own transaction. The return
        /// value reflects only the last element processed. AppMode values other than Insert and
        /// Update leave it false. Unlike the other methods, exceptions are rethrown to the caller.
        /// </summary>
        internal bool DB_InsertUpdate_Template_Master(AppMode I_AppMode, Template_Master_New[] I_udtTemplate_Master, string ip_address, string UserID, TemplateStrings TempStrings)
        {

            StringBuilder strBld = new StringBuilder();
            int intTempID = 0;
            int i = 0;
            StringBuilder SQL = new StringBuilder();
            // For insert, slots 0 to 3 hold the base values and slots 4 to 23 hold the optional
            // columns. Slots 4 to 23 stay null when ShowAssetClassInTemplateMaster is not "YES".
            IDbDataParameter[] parameter = new IDbDataParameter[24];
            bool booRetVal = false;

            try
            {
                if (DBAccessor == null)
                {
                    DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                switch (I_AppMode)
                {
                    case AppMode.Insert:

                        // The transaction starts before the next id is read, so the id lookup, the
                        // audit insert and the template insert are issued on this accessor after
                        // the BeginTransaction call.
                        DBAccessor.BeginTransaction(OnErrorAction.RollBack);

                        // DB_Com_Methods.GetNextValue supplies the next Template_Id. It becomes
                        // the explicit key when the column is not an identity, and it is passed to
                        // the audit call in either case.
                        intTempID = DB_Com_Methods.GetNextValue(DBAccessor, PELRORIO_DBN.Instance().CommonDBName + "..Template_Master", "Template_Id");

                        SQL = new StringBuilder();
                        SQL.AppendLine("Insert InTo " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master with (rowlock) (");

                        // When Template_Id is an identity column, the database assigns the key and
                        // @intTemplate_Id is bound but never referenced. The same check is
                        // repeated before the VALUES list so that columns and values stay aligned.
                        if (!DBAccessor.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Template_Master", "Template_Id"))
                        {
                            SQL.AppendLine(" Template_id, ");
                        }

                        SQL.AppendLine("Template_Code,Template_Name,Created_By,Created_At ");

                        /* PBK4009 | Changes based on Config Value TempStrings.ShowAssetClassInTemplateMaster */
                        if (TempStrings.ShowAssetClassInTemplateMaster == "YES")
                        {
                            // In the VALUES list below, Misc1 and Misc2 are fed by @UDF_Insert_YN
                            // and @Quanto_YN. The column list and the value list match only by
                            // position, so an edit to one must be mirrored in the other.
                            SQL.AppendLine(",Template_Asset_Class,Template_Prefix,Pricelist_YN,Price_Yield_Calc_YN,RELN_YN ");
                            SQL.AppendLine(",Misc1");
                            SQL.AppendLine(",Misc2");
                            /* PBLY1009013| Additional Parameter Lot Size Display String Feild */
                            SQL.AppendLine(" , Series_No_Prefix,Alternate_Remark,Alternate_Remark1,Alternate_Remark2,Alternate_Remark3,Alternate_Remark4,Alternate_Remark5,Alternate_Remark6,  Lot_Size_Display_String ");
                            /* PBLY1804004 - Issue fix - Added New column Product_Display_Name */
                            SQL.AppendLine(",Product_Display_Name ");
                            SQL.AppendLine(",Settlement_Bank, Account_No, Beneficiary ");
                        }

                        SQL.AppendLine(" ) Values ( ");

                        if (!DBAccessor.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Template_Master", "Template_Id"))
                        {
                            SQL.AppendLine(" @intTemplate_Id , ");
                        }

                        SQL.AppendLine("@Code , ");
                        SQL.AppendLine("@Name , ");
                        SQL.AppendLine("@Created_By , ");
                        // Created_At comes from the server clock, not from the input record.
                        SQL.AppendLine("getdate() ");

                        /* PBK4009 | Changes based on Config Value TempStrings.ShowAssetClassInTemplateMaster */
                        if (TempStrings.ShowAssetClassInTemplateMaster == "YES")
                        {
                            SQL.AppendLine(", @Asset_Class ");
                            SQL.AppendLine(", @Template_Prefix");
                            SQL.AppendLine(", @Pricelist_YN");
                            SQL.AppendLine(", @Price_Yield_Calc_YN");
                            SQL.AppendLine(", @RELN_YN");
                            SQL.AppendLine(", @UDF_Insert_YN");
                            SQL.AppendLine(", @Quanto_YN ");
                            /* PBLY1009013| Additional Parameter Lot Size Display String Feild */
                            SQL.AppendLine(", @Series_No_Prefix ");
                            SQL.AppendLine(", @Alternate_Remark");
                            SQL.AppendLine(", @Alternate_Remark1");
                            SQL.AppendLine(", @Alternate_Remark2");
                            SQL.AppendLine(", @Alternate_Remark3");
                            SQL.AppendLine(", @Alternate_Remark4");
                            SQL.AppendLine(", @Alternate_Remark5");
                            SQL.AppendLine(", @Alternate_Remark6");
                            SQL.AppendLine(", @Lot_Size_Display_String");
                            SQL.AppendLine(", @Product_Display_Name");
                            SQL.AppendLine(", @Settlement_Bank");
                            SQL.AppendLine(", @Account_No");
                            SQL.AppendLine(", @Beneficiary");


                            // Each field is trimmed before binding. A null property makes Trim()
                            // throw NullReferenceException, which reaches the caller through the
                            // rethrowing catch.
                            parameter[4] = DBAccessor.GetINParameter("@Asset_Class", I_udtTemplate_Master[0].Asset_Class.Trim(), DbType.String);
                            parameter[5] = DBAccessor.GetINParameter("@Template_Prefix", I_udtTemplate_Master[0].Template_Prefix.Trim(), DbType.String);
                            parameter[6] = DBAccessor.GetINParameter("@Pricelist_YN", I_udtTemplate_Master[0].Pricelist_YN.Trim(), DbType.String);
                            parameter[7] = DBAccessor.GetINParameter("@Price_Yield_Calc_YN", I_udtTemplate_Master[0].Price_Yield_Calc_YN.Trim(), DbType.String);
                            parameter[8] = DBAccessor.GetINParameter("@RELN_YN", I_udtTemplate_Master[0].RELN_YN.Trim(), DbType.String);
                            parameter[9] = DBAccessor.GetINParameter("@UDF_Insert_YN", I_udtTemplate_Master[0].UDF_Insert_YN.Trim(), DbType.String);
                            parameter[10] = DBAccessor.GetINParameter("@Quanto_YN", I_udtTemplate_Master[0].Quanto_YN.Trim(), DbType.String);
                            parameter[11] = DBAccessor.GetINParameter("@Series_No_Prefix", I_udtTemplate_Master[0].Series_No_Prefix.Trim(), DbType.String);
                            parameter[12] = DBAccessor.GetINParameter("@Alternate_Remark", I_udtTemplate_Master[0].Alternate_Remark.Trim(), DbType.String);
                            parameter[13] = DBAccessor.GetINParameter("@Alternate_Remark1", I_udtTemplate_Master[0].Alternate_Remark1.Trim(), DbType.String);
                            parameter[14] = DBAccessor.GetINParameter("@Alternate_Remark2", I_udtTemplate_Master[0].Alternate_Remark2.Trim(), DbType.String);
                            parameter[15] = DBAccessor.GetINParameter("@Alternate_Remark3", I_udtTemplate_Master[0].Alternate_Remark3.Trim(), DbType.String);
                            parameter[16] = DBAccessor.GetINParameter("@Alternate_Remark4", I_udtTemplate_Master[0].Alternate_Remark4.Trim(), DbType.String);
                            parameter[17] = DBAccessor.GetINParameter("@Alternate_Remark5", I_udtTemplate_Master[0].Alternate_Remark5.Trim(), DbType.String);
                            parameter[18] = DBAccessor.GetINParameter("@Alternate_Remark6", I_udtTemplate_Master[0].Alternate_Remark6.Trim(), DbType.String);
                            parameter[19] = DBAccessor.GetINParameter("@Lot_Size_Display_String", I_udtTemplate_Master[0].Lot_Size_Display_String.Trim(), DbType.String);
                            parameter[20] = DBAccessor.GetINParameter("@Product_Display_Name", I_udtTemplate_Master[0].Product_Display_Name.Trim(), DbType.String);
                            parameter[21] = DBAccessor.GetINParameter("@Settlement_Bank", I_udtTemplate_Master[0].Settlement_Bank.Trim(), DbType.String);
                            parameter[22] = DBAccessor.GetINParameter("@Account_No", I_udtTemplate_Master[0].Account_No.Trim(), DbType.String);
                            parameter[23] = DBAccessor.GetINParameter("@Beneficiary", I_udtTemplate_Master[0].Beneficiary.Trim(), DbType.String);
                        }

                        SQL.AppendLine(" ) ");

                        // The numeric id is sent as a string parameter. Code, name and creator
                        // come from element [0] and are trimmed.
                        parameter[0] = DBAccessor.GetINParameter("@intTemplate_Id", intTempID.ToString(), DbType.String);
                        parameter[1] = DBAccessor.GetINParameter("@Code", I_udtTemplate_Master[0].Code.Trim(), DbType.String);
                        parameter[2] = DBAccessor.GetINParameter("@Name", I_udtTemplate_Master[0].Name.Trim(), DbType.String);
                        parameter[3] = DBAccessor.GetINParameter("@Created_By", I_udtTemplate_Master[0].Created_By.Trim(), DbType.String);

                        // The audit row is written before the insert runs. In "I" mode
                        // Get_Audit_Trail_Template_Master copies the Template_Master row with the
                        // highest Template_Id at that moment. That call also assigns a new
                        // accessor to DBAccessor, and the ExecuteSQL and commit below use whatever
                        // accessor the field then holds.
                        booRetVal = Get_Audit_Trail_Template_Master("I", intTempID, ip_address, UserID);

                        // Commits only when both the insert and the earlier audit insert report
                        // success. If either fails, the transaction is rolled back and the method
                        // returns false.
                        if (DBAccessor.ExecuteSQL(SQL.ToString(), parameter))
                        {
                            if (booRetVal == true)
                            {
                                DBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                            }
                            else
                            {
                                DBAccessor.RollBackTransaction(true);
                                booRetVal = false;
                            }
                        }
                        else
                        {
                            DBAccessor.RollBackTransaction(true);
                            booRetVal = false;
                        }
                        break;

                    case AppMode.Update:

                        // Each element gets its own begin and commit or rollback, so elements that
                        // succeed stay saved even if a later element fails.
                        for (i = 0; i <= I_udtTemplate_Master.Length - 1; i++)
                        {
                            DBAccessor.BeginTransaction(OnErrorAction.RollBack);

                            // There are 25 slots, laid out as for insert plus slot 24 for the
                            // @Template_Id in the WHERE clause. A new array is made for each
                            // element, so no value from the previous element is carried over.
                            parameter = new IDbDataParameter[25];

                            SQL = new StringBuilder();
                            SQL.AppendLine("Update " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master with (rowlock) Set ");
                            // Template_Name is always rewritten, even when the optional columns
                            // are off.
                            SQL.AppendLine("Template_Name=@Name");
                            /* PBK4009 | Changes based on Config Value TempStrings.ShowAssetClassInTemplateMaster */
                            if (TempStrings.ShowAssetClassInTemplateMaster == "YES")
                            {
                                // Template_Code is rewritten only when both settings are on.
                                // Otherwise the input code is bound as @Code but not used, and the
                                // stored code stays as it was.
                                if (TempStrings.DOCTPLenablebackwardcompatibility == "Y")
                                {
                                    SQL.AppendLine(",Template_Code= @Code");
                                }
                                SQL.AppendLine(",Template_Asset_Class= @Asset_Class");
                                SQL.AppendLine(",Template_Prefix= @Template_Prefix");
                                SQL.AppendLine(",Pricelist_YN= @Pricelist_YN");
                                SQL.AppendLine(",Price_Yield_Calc_YN= @Price_Yield_Calc_YN");
                                SQL.AppendLine(",RELN_YN= @RELN_YN");
                                // Here too Misc1 takes UDF_Insert_YN and Misc2 takes Quanto_YN,
                                // matching the insert mapping.
                                SQL.AppendLine(",Misc1= @UDF_Insert_YN");
                                SQL.AppendLine(",Misc2= @Quanto_YN");
                                /* PBLY1009013| Additional Parameter Lot Size Display String Feild */
                                SQL.AppendLine(",Series_No_Prefix= @Series_No_Prefix ");
                                SQL.AppendLine(",Alternate_Remark= @Alternate_Remark ");
                                SQL.AppendLine(",Alternate_Remark1= @Alternate_Remark1");
                                SQL.AppendLine(",Alternate_Remark2= @Alternate_Remark2");
                                SQL.AppendLine(",Alternate_Remark3= @Alternate_Remark3");
                                SQL.AppendLine(",Alternate_Remark4= @Alternate_Remark4");
                                SQL.AppendLine(",Alternate_Remark5= @Alternate_Remark5");
                                SQL.AppendLine(",Alternate_Remark6= @Alternate_Remark6");
                                SQL.AppendLine(",Lot_Size_Display_String= @Lot_Size_Display_String ");
                                /* PBLY1804004 - Issue fix - Added New column Product_Display_Name */
                                SQL.AppendLine(",Product_Display_Name= @Product_Display_Name ");
                                SQL.AppendLine(",Settlement_Bank= @Settlement_Bank ");
                                SQL.AppendLine(",Account_No= @Account_No");
                                SQL.AppendLine(",Beneficiary= @Beneficiary ");

                                parameter[4] = DBAccessor.GetINParameter("@Asset_Class", I_udtTemplate_Master[i].Asset_Class.Trim(), DbType.String);
                                parameter[5] = DBAccessor.GetINParameter("@Template_Prefix", I_udtTemplate_Master[i].Template_Prefix.Trim(), DbType.String);
                                parameter[6] = DBAccessor.GetINParameter("@Pricelist_YN", I_udtTemplate_Master[i].Pricelist_YN.Trim(), DbType.String);
                                parameter[7] = DBAccessor.GetINParameter("@Price_Yield_Calc_YN", I_udtTemplate_Master[i].Price_Yield_Calc_YN.Trim(), DbType.String);
                                parameter[8] = DBAccessor.GetINParameter("@RELN_YN", I_udtTemplate_Master[i].RELN_YN.Trim(), DbType.String);
                                parameter[9] = DBAccessor.GetINParameter("@UDF_Insert_YN", I_udtTemplate_Master[i].UDF_Insert_YN.Trim(), DbType.String);
                                parameter[10] = DBAccessor.GetINParameter("@Quanto_YN", I_udtTemplate_Master[i].Quanto_YN.Trim(), DbType.String);
                                parameter[11] = DBAccessor.GetINParameter("@Series_No_Prefix", I_udtTemplate_Master[i].Series_No_Prefix.Trim(), DbType.String);
                                parameter[12] = DBAccessor.GetINParameter("@Alternate_Remark", I_udtTemplate_Master[i].Alternate_Remark.Trim(), DbType.String);
                                parameter[13] = DBAccessor.GetINParameter("@Alternate_Remark1", I_udtTemplate_Master[i].Alternate_Remark1.Trim(), DbType.String);
                                parameter[14] = DBAccessor.GetINParameter("@Alternate_Remark2", I_udtTemplate_Master[i].Alternate_Remark2.Trim(), DbType.String);
                                parameter[15] = DBAccessor.GetINParameter("@Alternate_Remark3", I_udtTemplate_Master[i].Alternate_Remark3.Trim(), DbType.String);
                                parameter[16] = DBAccessor.GetINParameter("@Alternate_Remark4", I_udtTemplate_Master[i].Alternate_Remark4.Trim(), DbType.String);
                                parameter[17] = DBAccessor.GetINParameter("@Alternate_Remark5", I_udtTemplate_Master[i].Alternate_Remark5.Trim(), DbType.String);
                                parameter[18] = DBAccessor.GetINParameter("@Alternate_Remark6", I_udtTemplate_Master[i].Alternate_Remark6.Trim(), DbType.String);
                                parameter[19] = DBAccessor.GetINParameter("@Lot_Size_Display_String", I_udtTemplate_Master[i].Lot_Size_Display_String.Trim(), DbType.String);
                                parameter[20] = DBAccessor.GetINParameter("@Product_Display_Name", I_udtTemplate_Master[i].Product_Display_Name.Trim(), DbType.String);
                                parameter[21] = DBAccessor.GetINParameter("@Settlement_Bank", I_udtTemplate_Master[i].Settlement_Bank.Trim(), DbType.String);
                                parameter[22] = DBAccessor.GetINParameter("@Account_No", I_udtTemplate_Master[i].Account_No.Trim(), DbType.String);
                                parameter[23] = DBAccessor.GetINParameter("@Beneficiary", I_udtTemplate_Master[i].Beneficiary.Trim(), DbType.String);

                            }

                            // Rows are matched by the trimmed Template_Id of the input element. If
                            // nothing matches, the UPDATE changes no rows.
                            SQL.AppendLine("where Template_Id=@Template_Id");

                            parameter[0] = DBAccessor.GetINParameter("@intTemplate_Id", intTempID.ToString(), DbType.String);
                            parameter[1] = DBAccessor.GetINParameter("@Code", I_udtTemplate_Master[i].Code.Trim(), DbType.String);
                            parameter[2] = DBAccessor.GetINParameter("@Name", I_udtTemplate_Master[i].Name.Trim(), DbType.String);
                            // For updates the creator slot is filled from UserID rather than from
                            // the record's Created_By.
                            parameter[3] = DBAccessor.GetINParameter("@Created_By", UserID, DbType.String);
                            parameter[24] = DBAccessor.GetINParameter("@Template_Id", I_udtTemplate_Master[i].Template_Id.Trim(), DbType.String);

                            strBld = new StringBuilder();
                            // The old image is logged first ("UO"), then the update runs, then the
                            // new image is logged ("UN"). All three calls fall between this
                            // element's begin and its commit. A non-numeric Template_Id makes
                            // Convert.ToInt64 throw, and that exception is rethrown.
                            booRetVal = Get_Audit_Trail_Template_Master("UO", Convert.ToInt64(I_udtTemplate_Master[i].Template_Id), ip_address, UserID);

                            if (booRetVal == true)
                            {
                                // The update runs only after the old-image audit succeeds. Any
                                // failure in this chain rolls back and sets false for this
                                // element.
                                if (DBAccessor.ExecuteSQL(SQL.ToString(), parameter))
                                {
                                    strBld = new StringBuilder();
                                    booRetVal = Get_Audit_Trail_Template_Master("UN", Convert.ToInt64(I_udtTemplate_Master[i].Template_Id), ip_address, UserID);

                                    if (booRetVal == true)
                                    {
                                        DBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                                    }
                                    else
                                    {
                                        DBAccessor.RollBackTransaction(true);
                                        booRetVal = false;
                                    }
                                }
                                else
                                {
                                    DBAccessor.RollBackTransaction(true);
                                    booRetVal = false;
                                }
                            }
                            else
                            {
                                DBAccessor.RollBackTransaction(true);
                                booRetVal = false;
                            }
                        }
                        // Each element overwrites booRetVal. For example, a failed first element
                        // followed by a successful second one returns true.
                        break;
                }
                return booRetVal;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        #region Get_Audit_Trail_Template_Master***********************************************
        /// <summary>
        /// Copies the current Template_Master row of one template into Template_Master_Log. The log
        /// row also carries the operation flags, the acting user, the server time, a sequence
        /// number and the IP address. Returns ExecuteSQL's result, or false on any exception.
        /// </summary>
        internal bool Get_Audit_Trail_Template_Master(string I_strOperation, long I_Template_Id, string ip_address, string UserID)
        {
            string strIUDFlag = null;
            string strOldNewFlag = null;
            IDbDataParameter[] parameter = new IDbDataParameter[5];
            StringBuilder SQL = new StringBuilder();

            strOldNewFlag = string.Empty;
            strIUDFlag = string.Empty;

            string chkconfig = "";

            // The shared field is always replaced with a new accessor here, not only when it is
            // null. Callers that keep using DBAccessor after this method returns therefore use
            // that new instance.
            try
            {
                // Get the Factory instance
                DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                strOldNewFlag = string.Empty;
                strIUDFlag = string.Empty;

                switch (I_strOperation.ToUpper().Trim())
                {
                    case "I":
                        strIUDFlag = "I";
                        strOldNewFlag = "N";
                        break;
                    case "UO":
                        strIUDFlag = "U";
                        strOldNewFlag = "O";
                        break;
                    case "D":
                        strIUDFlag = "D";
                        strOldNewFlag = "O";
                        break;
                    case "UN":
                        strIUDFlag = "U";
                        strOldNewFlag = "N";
                        break;
                }

                // The "UN" branch differs from the other branch only in how Sequence_Id is chosen,
                // so an update's old and new images can share one number.
                if (I_strOperation.ToUpper().Trim() == "UN")
                {
                    SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master_Log" + DB_Com_Methods.WRLC());
                    SQL.AppendLine(" (Audit_ID,");
                    SQL.AppendLine(" Template_Id,Template_Code,Template_Name,Created_By,Created_At,");

                    if (chkconfig == "YES")
                    {
                        SQL.AppendLine("Template_Asset_Class, Template_Prefix,Pricelist_YN,Price_Yield_Calc_YN,RELN_YN,");
                        SQL.AppendLine("Misc1,");
                        SQL.AppendLine("Misc2,");
                        SQL.AppendLine("Alternate_Remark,Alternate_Remark1,Alternate_Remark2,Alternate_Remark3,Alternate_Remark4,Alternate_Remark5,Alternate_Remark6, Series_No_Prefix, Lot_Size_Display_String, ");
                        /* PBLY1804004 - Issue fix - Added New column Product_Display_Name */
                        SQL.AppendLine("Product_Display_Name, ");
                    }

                    SQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                    SQL.AppendLine(" SELECT");
                    // Audit_ID is one more than the current maximum over the whole log, or 1 for
                    // an empty log. For example, if the maximum is 41, the new row gets 42. The
                    // log is read with nolock.
                    SQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master_Log with (nolock) ) Audit_ID,");
                    SQL.AppendLine("Template_Id,Template_Code,Template_Name,Created_By,Created_At, ");
                    if (chkconfig == "YES")
                    {
                        SQL.AppendLine("Template_Asset_Class, Template_Prefix,Pricelist_YN,Price_Yield_Calc_YN,RELN_YN,");
                        SQL.AppendLine("Misc1,");
                        SQL.AppendLine("Misc2,");
                        SQL.AppendLine("Alternate_Remark,Alternate_Remark1,Alternate_Remark2,Alternate_Remark3,Alternate_Remark4,Alternate_Remark5,Alternate_Remark6, Series_No_Prefix, Lot_Size_Display_String, ");
                        /* PBLY1804004 - Issue fix - Added New column Product_Display_Name */
                        SQL.AppendLine("Product_Display_Name, ");
                    }

                    SQL.AppendLine(" @strIUDFlag ,@strOldNewFlag, @UserID, getDate() ,");
                    // For the new image, Sequence_Id is the template's largest existing
                    // Sequence_ID, which reuses the number just given to its "UO" row. For
                    // example, if UO wrote 4, then UN also writes 4. A template with no log rows
                    // gets '1'.
                    SQL.AppendLine(" (SELECT SEQ_ID = CASE WHEN MAX(Sequence_ID) IS NULL THEN '1' ELSE MAX(Sequence_ID) END");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master_Log  with (nolock) Where Template_Id In (@I_Template_Id) )  , ");
                    SQL.AppendLine(" @ip_address ");
                    // Rows are selected from Template_Master by id. If the id has no row, the
                    // SELECT returns nothing and no log row is written.
                    SQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master  with (nolock) Where Template_Id In (@I_Template_Id)  ");

                }
                else
                {
                    SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master_Log " + DB_Com_Methods.WRLC());
                    SQL.AppendLine(" (Audit_ID,");
                    SQL.AppendLine("Template_Id,Template_Code,Template_Name,Created_By,Created_At, ");
                    if (chkconfig == "YES")
                    {
                        SQL.AppendLine("Template_Asset_Class, Template_Prefix,Pricelist_YN,Price_Yield_Calc_YN,RELN_YN,");
                        SQL.AppendLine("Misc1,");
                        SQL.AppendLine("Misc2,");
                        SQL.AppendLine("Alternate_Remark,Alternate_Remark1,Alternate_Remark2,Alternate_Remark3,Alternate_Remark4,Alternate_Remark5,Alternate_Remark6, Series_No_Prefix, Lot_Size_Display_String, ");
                        /* PBLY1804004 - Issue fix - Added New column Product_Display_Name */
                        SQL.AppendLine("Product_Display_Name, ");
                    }
                    SQL.AppendLine(" IUDType, Old_New_Flag, Audit_Action_By, Audit_Action_At, Sequence_Id, Audit_Ip) ");
                    SQL.AppendLine(" SELECT");
                    SQL.AppendLine(" (SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master_Log with (nolock) ) Audit_ID,");
                    SQL.AppendLine("Template_Id,Template_Code,Template_Name,Created_By,Created_At, ");
                    if (chkconfig == "YES")
                    {
                        SQL.AppendLine("Template_Asset_Class, Template_Prefix,Pricelist_YN,Price_Yield_Calc_YN,RELN_YN,");
                        SQL.AppendLine("Misc1,");
                        SQL.AppendLine("Misc2,");
                        SQL.AppendLine("Alternate_Remark,Alternate_Remark1,Alternate_Remark2,Alternate_Remark3,Alternate_Remark4,Alternate_Remark5,Alternate_Remark6, Series_No_Prefix, Lot_Size_Display_String, ");
                        /* PBLY1804004 - Issue fix - Added New column Product_Display_Name */
                        SQL.AppendLine("Product_Display_Name, ");
                    }
                    SQL.AppendLine("@strIUDFlag,@strOldNewFlag, @UserID, getDate(),");

                    // An insert always starts the template's sequence at 1.
                    if (strIUDFlag == "I" & strOldNewFlag == "N")
                    {
                        SQL.AppendLine("1,");
                    }
                    else
                    {
                        // The other operations take the Sequence_ID of the template's most recent
                        // log row by Audit_Action_At and add one. For example, if the latest row
                        // has 3, UO writes 4. With no earlier rows the subquery returns NULL.
                        SQL.AppendLine(" (SELECT Top 1 SEQ_ID = Sequence_ID + 1 ");
                        SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master_Log  with (nolock) Where Template_Id  In (@I_Template_Id) Order By Audit_Action_At Desc )  , ");
                    }

                    SQL.AppendLine(" @ip_address ");

                    if (strIUDFlag == "I" & strOldNewFlag == "N")
                    {
                        // For "I", the source row is the one with the highest Template_Id in
                        // Template_Master at that moment. The @I_Template_Id argument is bound but
                        // not used in this text.
                        SQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master  with (nolock) Where Template_Id In ( Select Top 1 Template_Id From " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master  with (nolock) Order By Template_Id Desc )  ");
                    }
                    else
                    {
                        SQL.AppendLine(" From " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master  with (nolock) Where Template_Id In (@I_Template_Id)  ");
                    }
                }

                parameter[0] = DBAccessor.GetINParameter("@strIUDFlag", strIUDFlag, DbType.String);
                parameter[1] = DBAccessor.GetINParameter("@strOldNewFlag", strOldNewFlag, DbType.String);
                // The numeric id is sent as a string to match the string binding used everywhere
                // else in this class.
                parameter[2] = DBAccessor.GetINParameter("@I_Template_Id", I_Template_Id.ToString(), DbType.String);
                parameter[3] = DBAccessor.GetINParameter("@ip_address", ip_address, DbType.String);
                parameter[4] = DBAccessor.GetINParameter("@UserID", UserID, DbType.String);

                return DBAccessor.ExecuteSQL(SQL.ToString(), parameter);
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion
        #region DB_Delete_Template_Master_Data***********************************************
        /// <summary>
        /// Deletes templates given as comma-separated ids. With EnableDeleteTemplateMetadata "NO",
        /// each id is deleted in its own committed transaction and the result of the last id is
        /// returned. With "YES", only templates referenced in Note_Master are handled, and their
        /// table and udf_meta_data rows are removed too. Any other setting value skips both
        /// branches, reaches the commit after them and returns true unless that commit throws.
        /// </summary>
        internal bool DB_Delete_Template_Master_Data(string I_Template_Id, TemplateStrings TempString)
        {
            StringBuilder strBld = new StringBuilder();
            /* PBK4009 | Changes for  Config Value TempString.EnableDeleteTemplateMetadata */
            string[] Template_Id = new string[I_Template_Id.ToString().Split(Convert.ToChar(",")).Length];
            int i = 0;
            string TempCode = "";
            bool booRetVal = false;
            IDbDataParameter[] parameter = new IDbDataParameter[1];

            try
            {
                if (DBAccessor == null)
                {
                    DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // Splits on commas without trimming. "12,15,18" gives three ids, but "12, 15"
                // gives "12" and " 15", and the second is bound with its leading space.
                Template_Id = I_Template_Id.ToString().Split(Convert.ToChar(","));

                // This is a case-sensitive comparison, as is the "YES" test below.
                if (TempString.EnableDeleteTemplateMetadata == "NO")
                {
                    for (i = 0; i <= Template_Id.Length - 1; i++)
                    {
                        DBAccessor.BeginTransaction(OnErrorAction.RollBack);

                        strBld = new StringBuilder();
                        strBld.AppendLine("Delete From " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master");
                        strBld.AppendLine(" Where Template_Id = @Template_Id");

                        parameter[0] = DBAccessor.GetINParameter("@Template_Id", Template_Id[i], DbType.String);

                        // Each id commits or rolls back on its own, so earlier deletions stay in
                        // place when a later id fails.
                        if (DBAccessor.ExecuteSQL(strBld.ToString(), parameter))
                        {
                            DBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                            booRetVal = true;
                        }
                        else
                        {
                            DBAccessor.RollBackTransaction(true);
                            booRetVal = false;
                        }
                    }
                    // Only the last id's result is returned. For example, failing on "12" and
                    // succeeding on "15" returns true.
                    return booRetVal;
                }
                else if (TempString.EnableDeleteTemplateMetadata == "YES")
                {
                    for (i = 0; i <= Template_Id.Length - 1; i++)
                    {
                        DBAccessor.BeginTransaction(OnErrorAction.RollBack);

                        // For an id with no Note_Master row, the transaction is rolled back and
                        // the method returns false at once, leaving the later ids unprocessed.
                        if (DB_Check_Note_Master_Data(Template_Id[i]).Rows.Count > 0)
                        {
                            TempCode = "";

                            // The template code is used as the name of a table in the common
                            // database. A failed lookup returns null, and that null is passed on
                            // as it is.
                            TempCode = DB_Get_Template_Code(Template_Id[i]);

                            if (DBAccessor.IsTableExists(PELRORIO_DBN.Instance().CommonDBName, TempCode))
                            {
                                strBld = new StringBuilder();
                                // The name is bracket-quoted so that characters in the code cannot
                                // end the identifier or add SQL. The table is dropped without a
                                // database prefix.
                                strBld.AppendLine("Drop Table " + QuoteIdentifier(TempCode));
                                if (DBAccessor.ExecuteSQL(strBld.ToString()))
                                {
                                    strBld = new StringBuilder();
                                    strBld.AppendLine("Delete From " + PELRORIO_DBN.Instance().CommonDBName + "..udf_meta_data Where Template_Id = @Template_Id");

                                    parameter[0] = DBAccessor.GetINParameter("@Template_Id", Template_Id[i], DbType.String);

                                    if (DBAccessor.ExecuteSQL(strBld.ToString(), parameter))
                                    {
                                        strBld = new StringBuilder();
                                        strBld.AppendLine("Delete From " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ");
                                        strBld.AppendLine(" Where Template_Id = @Template_Id");

                                        parameter[0] = DBAccessor.GetINParameter("@Template_Id", Template_Id[i], DbType.String);

                                        // There is no commit on this path. The loop moves to the
                                        // next id, and the commit after the loop completes the
                                        // work of every id handled this way.
                                        if (DBAccessor.ExecuteSQL(strBld.ToString(), parameter))
                                        {

                                        }
                                        else
                                        {
                                            DBAccessor.RollBackTransaction(true);
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        DBAccessor.RollBackTransaction(true);
                                        return false;
                                    }
                                }
                                else
                                {
                                    DBAccessor.RollBackTransaction(true);
                                    return false;
                                }

                            }
                            else
                            {
                                // When the code names no existing table, only the master row is
                                // deleted and committed, and the method returns true at once. Any
                                // ids after this one in the list are not processed.
                                strBld = new StringBuilder();
                                strBld.AppendLine("Delete From " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master ");
                                strBld.AppendLine(" Where Template_Id = @Template_Id");

                                parameter[0] = DBAccessor.GetINParameter("@Template_Id", Template_Id[i], DbType.String);

                                if (DBAccessor.ExecuteSQL(strBld.ToString(), parameter))
                                {
                                    DBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                                    return true;
                                }
                                else
                                {
                                    DBAccessor.RollBackTransaction(true);
                                    return false;
                                }

                            }
                        }
                        else
                        {
                            DBAccessor.RollBackTransaction(true);
                            return false;
                        }
                    }
                }
                // Reached when the "YES" loop went through the table-drop path for every id, or
                // when the setting was neither "NO" nor "YES".
                DBAccessor.CommitTransaction(OnErrorAction.RollBack, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // The field is cleared on every exit, including the returns inside the loops, so
                // the next call on this instance creates a new accessor.
                DBAccessor = null;
            }
        }

        /// <summary>
        /// Wraps a name in square brackets for T-SQL and doubles any closing bracket inside it. For
        /// example, "a]b" becomes "[a]]b]", so the name cannot close the quoted identifier early. A
        /// null name becomes an empty pair of brackets.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }
        #endregion
        #region Is_Duplicate***********************************************
        /// <summary>
        /// Reports whether another template already uses the first element's name or code. A row
        /// with the same Template_Id is excluded, so re-saving an unchanged record does not count
        /// as its own duplicate. Any exception returns true, so a failed check is reported as a
        /// duplicate.
        /// </summary>
        internal bool Is_Duplicate(Template_Master_New[] I_Template_Master)
        {
            DataTable dt = null;
            StringBuilder sbuSelQuery = new StringBuilder();
            IDbDataParameter[] parameter = new IDbDataParameter[3];
            try
            {
                DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbuSelQuery.AppendLine("SELECT Template_Id,Template_Code,Template_Name ");
                // This table name has no database prefix, so it resolves against the current
                // database of the accessor's connection, unlike the other queries in this class.
                sbuSelQuery.AppendLine(" FROM Template_Master");
                // With a single parameter, NOT IN works as an inequality; the id is one string
                // value, not a list. If the bound id is null, NOT IN (NULL) is never true, so no
                // row matches and the method returns false.
                sbuSelQuery.AppendLine(" where (Template_Name=@I_Template_Name or Template_Code=@I_Template_Code) and Template_Id not in (@I_Template_ID)");

                parameter[0] = DBAccessor.GetINParameter("@I_Template_Name", I_Template_Master[0].Name, DbType.String);
                parameter[1] = DBAccessor.GetINParameter("@I_Template_Code", I_Template_Master[0].Code, DbType.String);
                parameter[2] = DBAccessor.GetINParameter("@I_Template_ID", I_Template_Master[0].Template_Id, DbType.String);

                dt = DBAccessor.GetDataTable(sbuSelQuery.ToString(), parameter);

                // For example, if name "Bond" is used by id 7, checking id 9 finds that row and
                // returns true, while checking id 7 excludes it and returns false.
                if ((dt != null && dt.Rows.Count > 0))
                {
                    return true;

                }

                else
                {
                    return false;
                }


            }
            catch (Exception)
            {
                return true;
            }
            finally
            {
                sbuSelQuery = null;
                DBAccessor = null;
            }
        }
        #endregion

    }
}
