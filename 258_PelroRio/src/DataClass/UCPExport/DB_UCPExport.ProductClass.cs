/*
 * Builds T-SQL that inserts or updates a product class, its scheme, its template and the
 * scheme–template mapping in the common database. For the product class in IMPORT mode, the SQL is
 * run at once instead of being added to a script. GetDataScript1 loads the scheme, template and
 * mapping rows and throws if any of them is missing. GenerateScript1 then wraps the four insert
 * steps in a T-SQL TRY/TRANSACTION block and hands the finished text back through a ref argument.
 * The methods share class fields: strSQL is rebuilt for each statement, oConn holds the database
 * accessor, and sUCPSetupScripts collects the script, so GenerateScript1 must create that builder
 * before the insert helpers append to it.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core;
using PelroRio.NDLib.Core;
using System.Text;
using System.Data.SqlClient;
using PelroRio.Services.UCPExport.Common;

namespace PelroRio.DataClass.UCPExport
{
    internal partial class DB_UCPExport
    {
        #region GetDataScript1
        /// <summary>
        /// Fills the three ref tables by alias and code, then checks them in a fixed order: scheme,
        /// template, mapping. It queries through the oConn field as it already stands, because this
        /// method never assigns oConn. The caller receives the tables only if all three have rows;
        /// otherwise an exception is raised after the tables have been replaced.
        /// </summary>
        internal void GetDataScript1(ref DataTable _dtScheme, ref DataTable _dtTemplate, ref DataTable _dtSchemeTemplateMap, string _sSchemeCode, string _sTemplateCode)
        {
            try
            {
                // strSQL is a shared field, so each query starts from a fresh builder and never
                // inherits text from an earlier statement or method.
                strSQL = new StringBuilder();
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes WITH(NOLOCK) ");
                // The alias is escaped by doubling quotes before it goes into the literal, so a
                // value such as AB'C is sent as AB''C.
                strSQL.Append("Where Scheme_Alias = '" + EscapeSqlLiteral(_sSchemeCode) + "'  ");                
                _dtScheme = oConn.GetDataTable(strSQL.ToString());

                strSQL = new StringBuilder();
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH(NOLOCK) ");
                // AppendLine ends the statement with a newline. Either way, the exact text sent to
                // GetDataTable is the builder's content.
                strSQL.Append("Where Template_Code = '").Append(EscapeSqlLiteral(_sTemplateCode)).AppendLine("'");                
                _dtTemplate = oConn.GetDataTable(strSQL.ToString());

                strSQL = new StringBuilder();
                strSQL.Append("Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Template WITH(NOLOCK) ");
                // The scheme and template keys are resolved by scalar subqueries on alias and
                // code. In SQL Server, the query errors if an alias or code matches more than one
                // row, and it returns no rows if either subquery finds nothing.
                strSQL.AppendLine("Where ST_Scheme_Code = (");                
                strSQL.Append("Select Scheme_Code from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes WITH(NOLOCK) ");
                strSQL.Append("Where Scheme_Alias = '").Append(EscapeSqlLiteral(_sSchemeCode)).AppendLine("')");
                strSQL.Append("AND ST_Template_ID = ( ");
                strSQL.Append("Select Template_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Template_Master WITH(NOLOCK) ");
                strSQL.Append("Where Template_Code = '").Append(EscapeSqlLiteral(_sTemplateCode)).AppendLine("')");                
                _dtSchemeTemplateMap = oConn.GetDataTable(strSQL.ToString());

                // All three queries have already run at this point. If both the scheme and the
                // template are missing, only the scheme failure is reported, because it is checked
                // first.
                if (_dtScheme.Rows.Count <= 0)
                {
                    // The message is written to the log here and again by the catch below, since
                    // the thrown exception passes through it.
                    logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Scheme code passed is missing on database:" + _sSchemeCode);
                    throw new Exception("Scheme code passed is missing on database: " + _sSchemeCode); 
                }
                if (_dtTemplate.Rows.Count <= 0)
                {
                    logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Template code passed is missing on database:" + _sTemplateCode);
                    throw new Exception("Template code passed is missing on database: " + _sTemplateCode);
                }
                // An empty mapping with a scheme and template that both exist means the pair has
                // no row in Scheme_Template.
                if (_dtSchemeTemplateMap.Rows.Count <= 0)
                {
                    logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Scheme Template mapping is missing on database:" + _sSchemeCode + "/" + _sTemplateCode);
                    throw new Exception("Scheme Template mapping is missing on database: " + _sSchemeCode + "/" + _sTemplateCode);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the three checks above and any query error, is logged
                // with its full text and then thrown again to the caller.
                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in GetDataScript1: " + ex.ToString());
                throw ex;
            }
        }
        #endregion

        #region GenerateScript1
        /// <summary>
        /// Runs the insert steps in a fixed order: product class, scheme, template, mapping. A step
        /// that reports Db_Error or DB_Unsuccessful ends the method with DB_Unsuccessful; in that
        /// case _strSQLScript1 is left unassigned and the script is never closed. Only when every
        /// step passes are the COMMIT and CATCH blocks added and the text returned with Success.
        /// </summary>
        internal Database_Transaction_Response GenerateScript1(DataTable _dtProductClass, DataTable _dtScheme,
            DataTable _dtTemplate, DataTable _dtSchemeTemplateMap, string _mode, string _strNewProductClass, string UserID, 
            string _sSchemeCode, string _strNewSchemeAlias, string _strNewSchemeName, string _sOriginalTemplateCode,
            string _strNewTempName, ref string _strSQLScript1)
        {
            try
            {
                // Each call starts a new script. The insert helpers append to this same field, so
                // it must be created before any of them runs.
                sUCPSetupScripts = new StringBuilder();

                // The accessor is stored in oConn, so later helpers and the catch below all work
                // on this one connection object.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The script switches to the common database first. This is why the helpers can
                // name tables such as [dbo].[Product_Class] without a database prefix.
                sUCPSetupScripts.Append("Use ").AppendLine(PELRORIO_DBN.Instance().CommonDBName);
                sUCPSetupScripts.AppendLine("BEGIN TRY ");
                sUCPSetupScripts.AppendLine("BEGIN TRANSACTION ");

                //---------------------------------------------
                //Product Class Insert
                //---------------------------------------------
                Database_Transaction_Response blnresult;
                // In IMPORT mode this step writes to the database immediately. In any other mode
                // it only appends its SQL to sUCPSetupScripts.
                blnresult = DB_InsertProductClass(_dtProductClass, oConn, _mode, _strNewProductClass, UserID);

                // Only the two failure values stop the sequence; any other value lets execution
                // fall through to the next step.
                switch (blnresult)
                {
                    case Database_Transaction_Response.Db_Error:
                    // Db_Error from the step is folded into DB_Unsuccessful, so a caller cannot
                    // tell a database error from a refusal.
                    case Database_Transaction_Response.DB_Unsuccessful: return Database_Transaction_Response.DB_Unsuccessful;
                } 

                //---------------------------------------------
                //Scheme Insert
                //---------------------------------------------
                blnresult = DB_InsertScheme(_dtScheme, _sSchemeCode, oConn, _mode, _strNewProductClass, _strNewSchemeAlias, _strNewSchemeName, UserID);

                switch (blnresult)
                {
                    case Database_Transaction_Response.Db_Error:
                    case Database_Transaction_Response.DB_Unsuccessful: return Database_Transaction_Response.DB_Unsuccessful;
                }

                //---------------------------------------------
                //Template Insert
                //---------------------------------------------
                blnresult = DB_InsertTemplate(_dtTemplate, _sOriginalTemplateCode, oConn, _strNewTempName, _mode, UserID, _sSchemeCode, _strNewSchemeAlias);

                switch (blnresult)
                {
                    case Database_Transaction_Response.Db_Error:
                    case Database_Transaction_Response.DB_Unsuccessful: return Database_Transaction_Response.DB_Unsuccessful;
                }

                //---------------------------------------------
                //Scheme Template Mapping Insert
                //---------------------------------------------
                blnresult = DB_InsertSchemeTemplateMapping(_dtSchemeTemplateMap, _sSchemeCode, _strTemplateCode, oConn, _mode, _strNewSchemeAlias, UserID);

                switch (blnresult)
                {
                    case Database_Transaction_Response.Db_Error:
                    case Database_Transaction_Response.DB_Unsuccessful: return Database_Transaction_Response.DB_Unsuccessful;
                }


                //---------------------------------------------
                //End
                //---------------------------------------------



                //Set Import Script -------------------------------------
                sUCPSetupScripts.AppendLine("COMMIT TRANSACTION");
                // END TRY must come before BEGIN CATCH. This is the closing half of the block
                // opened at the top of the script, so every statement appended between the two
                // runs inside one transaction.
                sUCPSetupScripts.AppendLine("END TRY");
                sUCPSetupScripts.AppendLine("BEGIN CATCH");
                // If any statement in the script fails when it is executed, everything it did is
                // undone, and the error text is returned as a result set named ErrorMessage.
                sUCPSetupScripts.AppendLine("ROLLBACK TRANSACTION");
                sUCPSetupScripts.AppendLine("SELECT ERROR_MESSAGE() AS ErrorMessage");
                sUCPSetupScripts.AppendLine("END CATCH");

                

                // The ref argument is set only on this success path.
                _strSQLScript1 = sUCPSetupScripts.ToString();
                return Database_Transaction_Response.Success;
            }
            catch (Exception ex)
            {
                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in GenerateScript1: " + ex.ToString());
                // This rolls back whatever transaction is open on the shared accessor, which
                // matters when an IMPORT-mode helper has begun one and then thrown.
                oConn.RollBackTransaction(true);
                throw ex; 
                
            }
        }
        #endregion

        #region DB_InsertProductClass
        /// <summary>
        /// Writes one IF NOT EXISTS insert-or-update block for each row of _dtProductClass. In
        /// IMPORT mode it runs those blocks in its own transaction and returns Success or Db_Error.
        /// In any other mode it appends them to sUCPSetupScripts and returns Success. Created_By is
        /// always written as the literal 'SYSTEM'.
        /// </summary>
        internal Database_Transaction_Response DB_InsertProductClass(DataTable _dtProductClass, IFINIQDBAccess _oDBTrans, string _mode, string newProductCode, string UserID)
        {
            try
            {
                strSQL = new StringBuilder();

                // A null accessor is replaced by a new one for the common database, so the method
                // can also be called on its own.
                if(_oDBTrans == null)
                {
                    _oDBTrans = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                // The replacement code is escaped once here, because it is spliced into several
                // literals below.
                newProductCode = EscapeSqlLiteral(newProductCode);
                // Escaping works on a copy, so the caller's table keeps its original, unescaped
                // values.
                DataTable _dtEscaped = _dtProductClass.Copy();
                foreach (DataColumn _col in _dtEscaped.Columns)
                {
                    // Only plain string columns are escaped. Computed columns (those with an
                    // Expression) cannot be assigned, and columns of other types are written later
                    // through ToString() without escaping.
                    if (_col.DataType != typeof(string) || !string.IsNullOrEmpty(_col.Expression)) continue;
                    _col.ReadOnly = false;
                    // Doubling quotes makes a value longer. Removing the length limit and the
                    // read-only flag lets the escaped text be stored back into the column.
                    _col.MaxLength = -1;
                    foreach (DataRow _row in _dtEscaped.Rows)
                    {
                        // DBNull cells are left as they are, so the null checks below still see
                        // them and write an empty literal.
                        if (!Convert.IsDBNull(_row[_col])) _row[_col] = EscapeSqlLiteral(_row[_col].ToString());
                    }
                }

                foreach (DataRow _dr in _dtEscaped.Rows)
                {
                    // Only the first row uses the passed code; the reset at the end of the loop
                    // makes later rows fall back to their own Product_Code. For example, with new
                    // code PC2 and rows coded A and B, the rows are keyed PC2 and B.
                    if (newProductCode == "")
                    {
                        newProductCode = _dr["Product_Code"].ToString();
                    }                    
                    // The existence test on Product_Code decides between the INSERT branch and the
                    // UPDATE branch when the script runs.
                    strSQL.AppendLine("  IF NOT EXISTS (SELECT Product_Code FROM Product_Class WITH(NOLOCK) WHERE  Product_Code = '" + newProductCode + "')  ");
                    strSQL.AppendLine("   BEGIN  ");
                    strSQL.AppendLine("   INSERT INTO [dbo].[Product_Class] ");
                    strSQL.AppendLine("   (  ");
                    strSQL.AppendLine("    [Product_Id] ");
                    strSQL.AppendLine("    ,[Product_Code] ");
                    strSQL.AppendLine("    ,[Product_Name] ");
                    strSQL.AppendLine("    ,[Internal_Product_Class] ");
                    strSQL.AppendLine("    ,[Customer_Include_Exclude] ");
                    strSQL.AppendLine("    ,[Created_By] ");
                    strSQL.AppendLine("    ,[Created_At] ");
                    strSQL.AppendLine("    ,[PC_Misc1] ");
                    strSQL.AppendLine("    ,[PC_Misc2] ");
                    strSQL.AppendLine("    ,[PC_Misc3] ");
                    strSQL.AppendLine("    ,[PC_Misc4] ");
                    strSQL.AppendLine("    ,[PC_Misc5] ");
                    strSQL.AppendLine("    ,[Product_Document_Type] ");
                    strSQL.AppendLine("    ,[PC_GL_Applicable_YN] ");
                    strSQL.AppendLine("    ,[DOCUMENT_STP_YN] ");
                    strSQL.AppendLine("    ,[STP_YN] ");
                    strSQL.AppendLine("    ,[Trade_verification_deadline] ");
                    strSQL.AppendLine("    ,[Investment_Objective] ");
                    strSQL.AppendLine("    ,[Document_confirmation_deadline] ");                 
                    strSQL.AppendLine("    ,[External_Product_Class] ");
                    strSQL.AppendLine("    ,[Tradable_Product] ");
                    strSQL.AppendLine("    ,[MappedUserGroups] ");
                    strSQL.AppendLine("    ,[VisibilityBitMap] ");
                    strSQL.AppendLine("    ,[Market] ");
                    strSQL.AppendLine("    ,[Product_Mapping] ");
                    strSQL.AppendLine("    ,[Product_Info_Message_Flag] ");
                    strSQL.AppendLine("    ,[Product_Rating] ");
                    strSQL.AppendLine("    ,[Sell_Product_Rating] ");
                    strSQL.AppendLine("    ,[Product_group] ");
                    strSQL.AppendLine("     ) ");
                    strSQL.AppendLine("       VALUES( ");
                    // The new Product_Id is one above the current maximum. If the maximum is 41
                    // the new id is 42; on an empty table ISNULL turns the missing maximum into 0,
                    // giving 1.
                    strSQL.AppendLine("          (SELECT ISNULL(MAX(Product_Id),0) FROM Product_Class WITH(NOLOCK)) + 1 ");
                    strSQL.AppendLine("       ,  '" + newProductCode + "'");
                    strSQL.AppendLine("       ,  '" + _dr["Product_Name"].ToString() + "'");
                    // A DBNull value is stored as an empty string '' rather than as SQL NULL. The
                    // same rule applies to every optional column below.
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["Internal_Product_Class"])) ? "" : _dr["Internal_Product_Class"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["Customer_Include_Exclude"])) ? "" : _dr["Customer_Include_Exclude"].ToString()) + "'");
                    strSQL.AppendLine("       ,  'SYSTEM'");
                    strSQL.AppendLine("       ,  getdate()");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["PC_Misc1"])) ? "" : _dr["PC_Misc1"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["PC_Misc2"])) ? "" : _dr["PC_Misc2"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["PC_Misc3"])) ? "" : _dr["PC_Misc3"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["PC_Misc4"])) ? "" : _dr["PC_Misc4"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["PC_Misc5"])) ? "" : _dr["PC_Misc5"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["Product_Document_Type"])) ? "" : _dr["Product_Document_Type"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["PC_GL_Applicable_YN"])) ? "" : _dr["PC_GL_Applicable_YN"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["DOCUMENT_STP_YN"])) ? "" : _dr["DOCUMENT_STP_YN"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["STP_YN"])) ? "" : _dr["STP_YN"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["Trade_verification_deadline"])) ? "" : _dr["Trade_verification_deadline"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["Investment_Objective"])) ? "" : _dr["Investment_Objective"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["Document_confirmation_deadline"])) ? "" : _dr["Document_confirmation_deadline"].ToString()) + "'");                    
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["External_Product_Class"])) ? "" : _dr["External_Product_Class"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["Tradable_Product"])) ? "" : _dr["Tradable_Product"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["MappedUserGroups"])) ? "" : _dr["MappedUserGroups"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["VisibilityBitMap"])) ? "" : _dr["VisibilityBitMap"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["Market"])) ? "" : _dr["Market"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["Product_Mapping"])) ? "" : _dr["Product_Mapping"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["Product_Info_Message_Flag"])) ? "" : _dr["Product_Info_Message_Flag"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["Product_Rating"])) ? "" : _dr["Product_Rating"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["Sell_Product_Rating"])) ? "" : _dr["Sell_Product_Rating"].ToString()) + "'");
                    strSQL.AppendLine("       ,  '" + ((Convert.IsDBNull(_dr["Product_group"])) ? "" : _dr["Product_group"].ToString()) + "'");
                    strSQL.AppendLine("   )  ");
                    // Product_Name was escaped with the rest of the string columns, so it can be
                    // embedded in the PRINT message literal.
                    strSQL.AppendLine("      Print 'Product_Class " + _dr["Product_Name"].ToString() + " inserted successfully'  ");
                    strSQL.AppendLine("      End  ");
                    strSQL.AppendLine("      Else  ");
                    strSQL.AppendLine("      BEGIN  ");
                    strSQL.AppendLine("      Print 'Product_Class " + _dr["Product_Name"].ToString() + " already exist'  ");
                    // The update changes every listed column except Product_Code, Product_Name,
                    // External_Product_Class and Tradable_Product, so an existing row keeps its
                    // current values for those.
                    strSQL.AppendLine("Update [dbo].[Product_Class]  ");
                    strSQL.AppendLine("Set");
                    strSQL.AppendLine("    [Internal_Product_Class] ='" + ((Convert.IsDBNull(_dr["Internal_Product_Class"])) ? "" : _dr["Internal_Product_Class"].ToString()) + "'");
                    strSQL.AppendLine("    ,[Customer_Include_Exclude]='" + ((Convert.IsDBNull(_dr["Customer_Include_Exclude"])) ? "" : _dr["Customer_Include_Exclude"].ToString()) + "'");                                                           
                    strSQL.AppendLine("    ,[PC_Misc1]= '" + ((Convert.IsDBNull(_dr["PC_Misc1"])) ? "" : _dr["PC_Misc1"].ToString()) + "'");
                    strSQL.AppendLine("    ,[PC_Misc2]= '" + ((Convert.IsDBNull(_dr["PC_Misc2"])) ? "" : _dr["PC_Misc2"].ToString()) + "'");
                    strSQL.AppendLine("    ,[PC_Misc3]= '" + ((Convert.IsDBNull(_dr["PC_Misc3"])) ? "" : _dr["PC_Misc3"].ToString()) + "'");
                    strSQL.AppendLine("    ,[PC_Misc4]= '" + ((Convert.IsDBNull(_dr["PC_Misc4"])) ? "" : _dr["PC_Misc4"].ToString()) + "'");
                    strSQL.AppendLine("    ,[PC_Misc5]= '" + ((Convert.IsDBNull(_dr["PC_Misc5"])) ? "" : _dr["PC_Misc5"].ToString()) + "'");
                    strSQL.AppendLine("    ,[Product_Document_Type]= '" + ((Convert.IsDBNull(_dr["Product_Document_Type"])) ? "" : _dr["Product_Document_Type"].ToString()) + "'");
                    strSQL.AppendLine("    ,[PC_GL_Applicable_YN]= '" + ((Convert.IsDBNull(_dr["PC_GL_Applicable_YN"])) ? "" : _dr["PC_GL_Applicable_YN"].ToString()) + "'");
                    strSQL.AppendLine("    ,[DOCUMENT_STP_YN]= '" + ((Convert.IsDBNull(_dr["DOCUMENT_STP_YN"])) ? "" : _dr["DOCUMENT_STP_YN"].ToString()) + "'");
                    strSQL.AppendLine("    ,[STP_YN]= '" + ((Convert.IsDBNull(_dr["STP_YN"])) ? "" : _dr["STP_YN"].ToString()) + "'");
                    strSQL.AppendLine("    ,[Trade_verification_deadline]=  '" + ((Convert.IsDBNull(_dr["Trade_verification_deadline"])) ? "" : _dr["Trade_verification_deadline"].ToString()) + "'");
                    strSQL.AppendLine("    ,[Investment_Objective]= '" + ((Convert.IsDBNull(_dr["Investment_Objective"])) ? "" : _dr["Investment_Objective"].ToString()) + "'");
                    strSQL.AppendLine("    ,[Document_confirmation_deadline]= '" + ((Convert.IsDBNull(_dr["Document_confirmation_deadline"])) ? "" : _dr["Document_confirmation_deadline"].ToString()) + "'");                   
                    strSQL.AppendLine("    ,[MappedUserGroups]= '" + ((Convert.IsDBNull(_dr["MappedUserGroups"])) ? "" : _dr["MappedUserGroups"].ToString()) + "'");
                    strSQL.AppendLine("    ,[VisibilityBitMap]= '" + ((Convert.IsDBNull(_dr["VisibilityBitMap"])) ? "" : _dr["VisibilityBitMap"].ToString()) + "'");
                    strSQL.AppendLine("    ,[Market]= '" + ((Convert.IsDBNull(_dr["Market"])) ? "" : _dr["Market"].ToString()) + "'");
                    strSQL.AppendLine("    ,[Product_Mapping]= '" + ((Convert.IsDBNull(_dr["Product_Mapping"])) ? "" : _dr["Product_Mapping"].ToString()) + "'");
                    strSQL.AppendLine("    ,[Product_Info_Message_Flag]= '" + ((Convert.IsDBNull(_dr["Product_Info_Message_Flag"])) ? "" : _dr["Product_Info_Message_Flag"].ToString()) + "'");
                    strSQL.AppendLine("    ,[Product_Rating]= '" + ((Convert.IsDBNull(_dr["Product_Rating"])) ? "" : _dr["Product_Rating"].ToString()) + "'");
                    strSQL.AppendLine("    ,[Sell_Product_Rating]= '" + ((Convert.IsDBNull(_dr["Sell_Product_Rating"])) ? "" : _dr["Sell_Product_Rating"].ToString()) + "'");
                    strSQL.AppendLine("    ,[Product_group]= '" + ((Convert.IsDBNull(_dr["Product_group"])) ? "" : _dr["Product_group"].ToString()) + "'");
                    strSQL.AppendLine("     Where [Product_Code]='"+ newProductCode + "'");
                    strSQL.AppendLine("     End  ");
                    // Clearing the code here is what makes the next row use its own Product_Code.
                    newProductCode = "";
                }
                

                // The mode is compared case-insensitively, so "import" and "Import" match too. A
                // null mode throws here and is logged by the catch.
                if (_mode.ToUpper() == "IMPORT")
                {

                    // In this branch the product class is committed at once, independently of the
                    // script transaction that GenerateScript1 wraps around the later steps.
                    _oDBTrans.BeginTransaction(OnErrorAction.RollBack);

                    if (_oDBTrans.ExecuteSQL(strSQL.ToString()))
                    {
                        _oDBTrans.CommitTransaction(OnErrorAction.RollBack, true);
                        return Database_Transaction_Response.Success;
                    }
                    else
                    {
                        // A false result from ExecuteSQL rolls back and is reported as Db_Error,
                        // which GenerateScript1 turns into DB_Unsuccessful.
                        _oDBTrans.RollBackTransaction(true);
                        return Database_Transaction_Response.Db_Error;
                    }

                }
                else
                {
                    // In script mode the blocks are appended after the BEGIN TRANSACTION that
                    // GenerateScript1 wrote, so they take part in its commit or rollback.
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("print 'Product Class Insert Begin: '");
                    // The header stamps local time using a month abbreviation, a 12-hour clock and
                    // an AM/PM designator.
                    sUCPSetupScripts.AppendLine("/****** Product Class Insert Script Date: " + System.DateTime.Now.ToString("yyyy-MMM-dd hh:mm:ss tt") + " ******/");
                    sUCPSetupScripts.AppendLine(strSQL.ToString());
                    sUCPSetupScripts.AppendLine("");
                    sUCPSetupScripts.AppendLine("");
                    return Database_Transaction_Response.Success;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with their full text and passed on, so GenerateScript1's
                // catch also logs them and then rolls back.
                logobj.writelog(NDLib.Core.Com.Core_Log.LogType.Error_log, "Error occured in Insert Product Class: " + ex.ToString());
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Doubles each single quote so the value can sit inside a T-SQL '...' literal, for example
        /// O'Neil becomes O''Neil. A null input is returned as null rather than as an empty string.
        /// </summary>
        // EscapeSqlLiteral(string): one copy for the class stands in DB_UCPExport.EmailConfig.cs
    }
}
