/*
 * Looks up definition-database data through the lazily created shared field objDBAcc. One method
 * maps a currency pair code to its CrossDef Id rows and returns null on no match or any error. The
 * other reads active AssetDef CategoryRisk values for either of two asset codes and wraps failures
 * in a new exception. The second method clears objDBAcc afterwards, so the next call to either
 * method builds a new accessor from the factory.
 */
#region " NameSpaces "

using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;

#endregion

namespace PelroRio.Services.UnderlyingSetup
{
    public partial class ImportDB
    {
        #region Technet DB Calls

        internal DataTable DB_Get_CrossDef_CcyPair_Id(string I_strCcyPair)
        {
            DataTable dtbMain = null;
            string strSql = "";
            // The accessor is created only when the field is null, so an accessor already set
            // elsewhere in the class is reused.
            if (objDBAcc == null) objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            IDbDataParameter[] dbParams = new IDbDataParameter[1];

            try
            {
                strSql = "";
                strSql = " SELECT Id as Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WNLC() + " WHERE Code = @I_strCcyPair ";
                dbParams[0] = objDBAcc.GetINParameter("@I_strCcyPair", I_strCcyPair, DbType.String);
                dtbMain = objDBAcc.GetDataTable(strSql, dbParams);
                // An empty result gives null rather than an empty table, so callers must check for
                // null.
                if (dtbMain.Rows.Count > 0)
                {
                    return dtbMain;
                }
                else
                    return null;
            }
            catch (Exception)
            {
                // Any exception gives the same null as no match.
                return null;
            }
            finally
            {
                if (dtbMain != null)
                    dtbMain.Dispose();
            }
        }

        internal DataTable DB_GetVolThemeCodeForCrossdef(string strAsset1, string StrAsset2)
        {
            DataTable objDT = new DataTable("Code");
            string strSQL = "";


            if (objDBAcc == null) objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

            IDbDataParameter[] dbParams = new IDbDataParameter[2];
            try
            {
                // When AssetDef is absent, the empty table named "Code" from the start of the
                // method is returned instead of null.
                if (objDBAcc.IsTableExists("AssetDef") == true)
                {
                    strSQL = "";
                    strSQL = "select CategoryRisk as Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with (nolock)\r\n";
                    // Each active asset matching either code yields a row, so the same code passed
                    // twice matches one asset once.
                    strSQL += " where (Code= @strAsset1  or  Code= @StrAsset2) ";
                    strSQL += " and ActivationFlag=1";

                    dbParams[0] = objDBAcc.GetINParameter("@strAsset1", strAsset1, DbType.String);
                    dbParams[1] = objDBAcc.GetINParameter("@strAsset2", StrAsset2, DbType.String);

                    objDT = objDBAcc.GetDataTable(strSQL, dbParams);

                    return objDT;
                }
                else
                    return objDT;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetVolTheme :" + ex.Message, ex);
            }
            finally
            {
                if (objDT != null)
                    objDT.Dispose();

                // Runs after success and failure alike, forcing the next call to recreate the
                // accessor.
                objDBAcc = null;
            }
        }
        #endregion
    }
}
