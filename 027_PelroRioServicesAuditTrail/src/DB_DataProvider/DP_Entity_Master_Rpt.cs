using System;
using System.Data;
using System.Linq;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{
    /// <summary>
    /// TRIDS File Name : DP_Entity_Master_Rpt
    /// TRIDS END
    /// </summary>
    public class DP_Entity_Master_Rpt
    {
        /// <summary>
        /// This function is used to retrieved the recards from database
        /// using this function..
        /// it has all the parameters to get the data from the Database
        /// any error will return the Exception to the Service Layer
        /// if no data available in database this function returns a empty dataset back
        /// the scope off this function is SELECT only
        /// this function will return both New and Old value into the dataset
        /// </summary>
        /// <returns>Empty or DataTable</returns>
        internal DataTable DB_Entity_Master_Rpt(string filter, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            string strActionClause = null;
            string strLoginFilterClause = null;
            // The five slots match the parameters passed to USP_AUDTRL_EntityMasterSetup.
            IDbDataParameter[] arrParam = new IDbDataParameter[5];
            DataTable dtEntityMaste = new DataTable();

            try
            {
                //Standard Initialization
                IFINIQDBAccess Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                //Set the Action clause
                strActionClause = " AND REPLACE(Main.IUDType,' ','') + REPLACE(Main.Old_New_Flag,' ','') in  (' ' ";
                if (I_blnInsertFlag)
                {
                    strActionClause = strActionClause + ",'IN'";
                }
                if (I_blnDeleteFlag)
                {
                    strActionClause = strActionClause + ",'DO'";
                }
                if (I_blnUpdateOldFlag)
                {
                    strActionClause = strActionClause + ",'UO'";
                }
                if (I_blnUpdateNewFlag)
                {
                    strActionClause = strActionClause + ",'UN'";
                }
                // The leading ' ' keeps the list valid when every action flag is false. In that
                // case only rows whose stripped codes equal ' ' would match.
                strActionClause = strActionClause + ") ";

                //Set the Login name
                if (I_strLogin.ToUpper() == "ALL" || I_strLogin.Trim() == "")
                {
                    strLoginFilterClause = "";
                }
                else if (filter == "1")
                {
                    strLoginFilterClause = " AND Main.AuditActionBy = '" + I_strLogin.Replace("'", "''") + "'";
                }
                else
                {
                    // The login is quoted with doubled apostrophes, because this text runs as SQL
                    // inside the procedure.
                    strLoginFilterClause = " AND Main.AuditActionBy in(select l_id from " + PELRORIO_DBN.Instance().CommonDBName + "..login where U_id= '" + I_strLogin.Replace("'", "''") + "' )";
                }

                if (I_blnDateFlag == true)
                {
                    // The dates are normalised with Core_Date.PelroRioDate when the date flag is
                    // set. When the flag is off, empty strings mean no range.
                    arrParam[0] = Con.GetINParameter("@from", Core_Date.PelroRioDate((I_From_Date.ToString())), DbType.String);
                    arrParam[1] = Con.GetINParameter("@to", Core_Date.PelroRioDate((I_To_Date.ToString())), DbType.String);
                }
                else
                {
                    arrParam[0] = Con.GetINParameter("@from", "", DbType.String);
                    arrParam[1] = Con.GetINParameter("@to", "", DbType.String);
                }
                arrParam[2] = Con.GetINParameter("@strFilterClause", strActionClause, DbType.String);
                arrParam[3] = Con.GetINParameter("@strLoginFilterClause", strLoginFilterClause, DbType.String);
                arrParam[4] = Con.GetINParameter("@strCommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);

                dtEntityMaste = Con.GetDataTableFromStProc("USP_AUDTRL_EntityMasterSetup", arrParam);

                return dtEntityMaste;
            }
            catch (Exception exp)
            {
                throw (new Exception("Exception During DB_Entity_Master_Rpt " + (exp.InnerException != null ? exp.InnerException.ToString() : exp.Message)));
            }
            finally
            {
                strActionClause = null;
                strLoginFilterClause = null;
            }
        }
    }
}
