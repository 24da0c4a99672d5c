/*
 * Runs lookup and existence-check queries for the partial ImportDB class against the common and
 * definition databases, returning DataTables or booleans. Each method lazily creates the shared
 * objDBAcc accessor when it is null, choosing the common or definition database by the method.
 * Most methods set objDBAcc back to null in finally, so the next call builds a fresh accessor.
 * Values are passed as named IN parameters from GetINParameter, while table and field names are
 * bracket-quoted through QuoteSqlIdentifier.
 */
#region

using System;
using System.Data;
using System.Text;
using Microsoft.VisualBasic;


#endregion

namespace PelroRio.Services.UnderlyingSetup
{
    public partial class ImportDB
    {
        /// <summary>
        /// Reads the distinct Share_Type rows from Common_Data, with Misc1 as Code and sorted by
        /// it, and returns an empty table when Common_Data does not exist.
        /// </summary>
        internal DataTable DB_GetStockTypeFieldData()
        {
           
            DataTable dtbl = new DataTable();

            try
            {
                // strSQL is a class-level builder, not a local, so it is replaced here on each
                // call.
                strSQL = new StringBuilder();
               
                if (objDBAcc == null)
                {
                    objDBAcc = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                   
                }

                // The existence check lets a database without Common_Data yield an empty table
                // instead of a query error.
                if (objDBAcc.IsTableExists("Common_Data") == true)
                {
                    strSQL.Append("SELECT DISTINCT Data_Value as Value ,Misc1 as Code, Misc3 FROM ").Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName).AppendLine("..Common_Data with(nolock) ");
                    strSQL.Append(" where data_Type='Share_Type' ORDER BY Misc1");
                    dtbl = (DataTable)objDBAcc.GetDataTable(strSQL.ToString());

                    return dtbl;
                }
                else
                {
                    return dtbl;
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the method name in front of the message, keeping
                // the original as the inner exception.
                throw new Exception("Error occurred at DB_GetStockTypeFieldData :" + ex.Message, ex);
            }
            finally
            {
                if (dtbl != null)
                {
                    dtbl.Dispose();
                }
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Returns one row per distinct active class name and risk score pair, or null when no
        /// active rows exist.
        /// </summary>
        internal DataTable DB_EquityClassMaster()
        {
            DataTable dtbl = new DataTable("Dt");
          
            // The accessor is created before the try block, so a failure here escapes without the
            // method-named wrapper.
            if (objDBAcc == null)
            {
                objDBAcc = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                
            }

            String StrSql = "";
            
            try
            {
                StrSql = "";
                StrSql = StrSql + " SELECT ECM_Class_Name,ECM_Risk_Score FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..[Equity_Class_Master] WITH (NOLOCK)";
                StrSql += " WHERE ECM_Active_YN ='Y'";
                // Grouping on both selected columns removes duplicate pairs in the same way
                // DISTINCT would.
                StrSql += " GROUP BY ECM_Class_Name, ECM_Risk_Score";
                dtbl = (DataTable)objDBAcc.GetDataTable(StrSql);
            
                if (dtbl.Rows.Count > 0)
                {
                   return dtbl;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_EquityClassMaster :" + ex.Message, ex);
            }
            finally
            {
                if (dtbl != null)
                {
                    dtbl.Dispose();
                }
                objDBAcc = null;
                StrSql = null;
            }
        }

        /// <summary>
        /// Loads the active vol themes for one entity from the common database and adds a blank
        /// value/code row.
        /// </summary>
        internal DataTable DB_GetVolTheme(string StrEntityID)
        {
            DataTable dtbl = new DataTable("Code");
            String StrSql = "";

            if (objDBAcc == null)
            {
                objDBAcc = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

            }
            // A single slot is enough because only @StrEntityID appears in the query.
            IDbDataParameter[] parameter = new IDbDataParameter[1];
            try
            {

                if (objDBAcc.IsTableExists("VolTheme_Master") == true)
                {

                    StrSql = "";
                    // The union adds an empty value/code row. UNION also drops duplicate rows from
                    // the combined result.
                    StrSql = " select  '' as value ,'' as Code union";
                    StrSql = StrSql + " select VolTheme_ID as value,InvTheme_Name as code  FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..VolTheme_Master with(nolock)";
                    StrSql += " where ActiveYN='Y'  and VTM_Entity_Id= @StrEntityID";
                    parameter[0] = objDBAcc.GetINParameter("@StrEntityID", StrEntityID, DbType.String);
                    dtbl = (DataTable)objDBAcc.GetDataTable(StrSql, parameter);
                }


                // When VolTheme_Master is missing, dtbl is still the empty table created above, so
                // this branch returns null.
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception)
            {
                // Errors are swallowed here, so callers cannot tell a failure from an empty
                // result.
                return null;
            }
            finally
            {
                if (dtbl != null)
                {
                    dtbl.Dispose();
                }
                objDBAcc = null;
            }
        }

        

        /// <summary>
        /// Returns true when the definition-database query finds at least one row, and false on no
        /// rows or any exception.
        /// </summary>
        internal bool IsValueExistDefinitionDBName(String I_strDBName, String I_strTableName, String I_strFieldName, String I_strFieldValue = "", String I_strWhereCond = "")
        {
            
            String StrSql = "";
           
            

            // This method uses the definition database. Unlike most methods here, it does not
            // clear objDBAcc in finally, so the accessor stays assigned for the next call on this
            // instance.
            if (objDBAcc == null)
            {
               
                objDBAcc = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
            }

            IDbDataParameter[] parameter = new IDbDataParameter[4];


            DataTable dtbl = null;

            try
            {

                
                StrSql = "";

                // Strings.Trim and Strings.Len treat a blank or whitespace-only condition as
                // length 0, which selects the equality branch below.
                if (Strings.Len(Strings.Trim(I_strWhereCond)) > 0)
                {
                    // The caller's condition text is appended as written after WHERE, and the
                    // NOLOCK hint comes from WNLC().
                    StrSql = @"SELECT " + QuoteSqlIdentifier(I_strFieldName) + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + ".." + QuoteSqlIdentifier(I_strTableName) +" " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + " WHERE " + I_strWhereCond;
                  
                }

                else if (Strings.Len(Strings.Trim(I_strWhereCond)) < 1)
                {
                    // For example, field "Code" and table "AssetDef" give SELECT [Code] FROM
                    // <DefinitionDB>..[AssetDef] WITH (NOLOCK) WHERE [Code] = @I_strFieldValue.
                    StrSql = @"SELECT " + QuoteSqlIdentifier(I_strFieldName) + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + ".." + QuoteSqlIdentifier(I_strTableName) + " WITH (NOLOCK) WHERE " + QuoteSqlIdentifier(I_strFieldName) + " = @I_strFieldValue ";
                   
                }


                parameter[0] = objDBAcc.GetINParameter("@I_strFieldName", I_strFieldName, DbType.String);
                parameter[1] = objDBAcc.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                parameter[2] = objDBAcc.GetINParameter("@I_strWhereCond", I_strWhereCond, DbType.String);
                // The value is trimmed before binding, so " ABC " is compared as "ABC".
                parameter[3] = objDBAcc.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);

                dtbl = (DataTable)objDBAcc.GetDataTable(StrSql, parameter);
                if (dtbl.Rows.Count > 0)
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
                return false;
            }
            finally
            {
                if (dtbl != null)
                {
                    dtbl.Dispose();
                }
            }
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles any closing bracket, so "a]b" becomes
        /// "[a]]b]". A null name throws, and the callers' catch blocks then return false.
        /// </summary>
        private static string QuoteSqlIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Checks whether a value already exists in a definition-database field, optionally
        /// ignoring the row whose ID is given.
        /// </summary>
        internal bool IsValueExistForAliasDefinitionDBName(String I_strDBName, String I_strTableName, String I_strFieldName, String I_strFieldValue = "", String I_strFieldIdValue = "")
        {

            String StrSql = "";
           
           
           
            if (objDBAcc == null)
            {
              
               objDBAcc = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
               
            }

            IDbDataParameter[] parameter = new IDbDataParameter[4];


            DataTable dtbl = null;

            try
            {
                
                StrSql = "";

                StrSql = @"SELECT " + QuoteSqlIdentifier(I_strFieldName) + " FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + ".." + QuoteSqlIdentifier(I_strTableName) + " " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + " WHERE " + QuoteSqlIdentifier(I_strFieldName) + " = @I_strFieldValue ";
                
                // A non-blank ID adds an exclusion, so a row's own value is not reported as an
                // existing match for that same row.
                if (Strings.Len(Strings.Trim(I_strFieldIdValue)) > 0)
                {
                    StrSql += @" AND ID <>  " + " @I_strFieldIdValue";
                }

                parameter[0] = objDBAcc.GetINParameter("@I_strFieldName", I_strFieldName, DbType.String);
                parameter[1] = objDBAcc.GetINParameter("@I_strTableName", I_strTableName, DbType.String);
                parameter[2] = objDBAcc.GetINParameter("@I_strFieldValue", Strings.Trim(I_strFieldValue), DbType.String);
                // A null ID is bound as an empty string.
                parameter[3] = objDBAcc.GetINParameter("@I_strFieldIdValue", I_strFieldIdValue ?? "", DbType.String);

                dtbl = (DataTable)objDBAcc.GetDataTable(StrSql, parameter);
                if (dtbl.Rows.Count > 0)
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
                return false;
            }
            finally
            {
                if (dtbl != null)
                {
                    dtbl.Dispose();
                }
                // The accessor and SQL text are cleared even when the method returns early from
                // try.
                objDBAcc = null;
                StrSql = null;
            }
        }

        /// <summary>
        /// Looks up the AssetDef Id whose Code equals the given string. It returns null when there
        /// is no match or when any error occurs.
        /// </summary>
        internal DataTable DB_Get_AssetDef_CcyPair_Id(String strAssetDef)
        {

            DataTable dtbl = null;
            String StrSql = "";
            if (objDBAcc == null)
            {
                objDBAcc = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
            }
            IDbDataParameter[] parameter = new IDbDataParameter[1];
            try
            {
                StrSql = "";
                // WNLC() supplies the table hint text that other methods here write as WITH
                // (NOLOCK).
                StrSql = " SELECT Id as value FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + @"..AssetDef " + PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC() + " WHERE Code = @strAssetDef  ";
                parameter[0] = objDBAcc.GetINParameter("@strAssetDef", strAssetDef, DbType.String);
                dtbl = (DataTable)objDBAcc.GetDataTable(StrSql, parameter);

                // More than one row is returned if several AssetDef rows share the same Code.
                if (dtbl.Rows.Count > 0)
                {
                    return dtbl;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (dtbl != null)
                {
                    dtbl.Dispose();
                }
            }
        }
    }
}
