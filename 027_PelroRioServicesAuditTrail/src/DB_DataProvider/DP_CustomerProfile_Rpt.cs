/*
 * Runs USP_AUDTRL_CustomerProfile for the customer profile audit report, passing nine string
 * parameters. Several of them are SQL fragments built here: a join keyword, an ON prefix, a clause
 * for new-side rows and a clause for old-side rows. When Actiontype is true, the insert,
 * update-old, update-new and I_blnUpdate flags choose the join direction and the IUDType and
 * Old_New_Flag conditions. When it is false, only the join and the ON prefix are set, and both
 * action clauses go out as empty strings. Any exception is swallowed and null is returned instead.
 * The accessor field is cleared afterwards.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;

namespace PelroRio.Services.AuditTrail.DB_DataProvider
{

    /// <summary>
    /// TRIDS File Name : DP_CustomerProfile_Rpt
    /// TRIDS END
    /// </summary>
    public class DP_CustomerProfile_Rpt
    {
        /// <summary>
        /// Set from the factory on each call and set back to null in the finally block.
        /// </summary>
        private IFINIQDBAccess Con;
        /// <summary>
        /// this function returns customer profile with consolidated report
        /// </summary>
        public DataTable DB_CustomerProfile_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool Actiontype, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag, bool I_blnUpdate)
        {
            DataTable dtCustProfile = new DataTable();
            IDbDataParameter[] arrParam = new IDbDataParameter[9];

            // Every fragment starts as null and is built with +=. C# treats a null string as empty
            // when concatenating, so the first += simply assigns.
            string strFilterClause = null;
            string strActionNewClause = null;
            string strActionOldClause = null;
            string strOldNewClause = null;
            string strIUDTypeClause = null;
            string strActionNewOldClause = null;
            string join = null;


            try
            {

                this.Con = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // Only the update-old-only case picks a right outer join. Every other combination,
                // including Actiontype false, uses a left outer join. Every branch sets
                // strFilterClause to ON followed by spaces.
                if (Actiontype == true)
                {
                    if (I_blnInsertFlag == true)
                    {
                        join = " left outer join ";
                        strFilterClause += " ON  ";
                    }
                    else if (I_blnUpdateOldFlag == true & I_blnUpdateNewFlag == true)
                    {
                        join = " left outer join ";
                        strFilterClause += " ON  ";
                    }
                    else if (I_blnUpdateOldFlag == true)
                    {
                        join = " right outer join ";
                        strFilterClause += " ON   ";
                    }
                    else if (I_blnUpdateNewFlag == true)
                    {
                        join = " left outer join ";
                        strFilterClause += " ON   ";
                    }
                    else
                    {
                        join = " left outer join ";
                        strFilterClause += " ON   ";
                    }
                }
                else
                {
                    join = " left outer join ";
                    strFilterClause += " ON   ";
                }

                if (Actiontype == true)
                {
                    // The new-side clause is a bracketed OR of IUDType tests: insert adds I,
                    // I_blnUpdate adds U, and D is used when neither is set. Example: insert plus
                    // update gives   ( IUDType ='I' or IUDType ='U' ).
                    strActionNewClause += "  ( ";
                    if (I_blnInsertFlag == true)
                    {

                        strIUDTypeClause += "IUDType ='I'";

                    }
                    if (I_blnUpdate == true)
                    {
                        // The or separator is added only when an insert test is already present.
                        if (!(strIUDTypeClause == null))
                        {
                            strIUDTypeClause += " or ";
                        }
                        strIUDTypeClause += "IUDType ='U' ";
                    }
                    if (I_blnInsertFlag == false && I_blnUpdate == false)
                    {
                        strIUDTypeClause += "IUDType ='D'";
                    }
                    strActionNewClause = strActionNewClause + strIUDTypeClause + ")";

                    if (Actiontype == true)
                    {
                        // The new side normally tests 'N' and the old side 'O'. With update-new
                        // alone, the old side tests ''. With update-old alone, the new side tests
                        // ''. A side that tests '' matches only rows whose flag equals the empty
                        // string.
                        if (I_blnInsertFlag == true)
                        {
                            strOldNewClause += " AND Old_New_Flag = 'N'  ";
                            strActionOldClause += " AND Old_New_Flag = 'O'  ";
                        }
                        else if (I_blnUpdateNewFlag == true && I_blnUpdateOldFlag == true)
                        {
                            strOldNewClause += " AND Old_New_Flag = 'N'  ";
                            strActionOldClause += " AND Old_New_Flag = 'O'  ";
                        }
                        else if (I_blnUpdateNewFlag == true)
                        {
                            strOldNewClause += " AND Old_New_Flag = 'N'  ";
                            strActionOldClause += " AND Old_New_Flag = ''  ";
                        }
                        else if (I_blnUpdateOldFlag == true)
                        {
                            strOldNewClause += " AND Old_New_Flag = ''  ";
                            strActionOldClause += " AND Old_New_Flag = 'O'  ";
                        }
                        else
                        {
                            strOldNewClause += " AND Old_New_Flag = 'N'  ";
                            strActionOldClause += " AND Old_New_Flag = 'O'  ";
                        }
                    }
                    else
                    {
                        strOldNewClause += " AND Old_New_Flag = 'N'  ";
                        strActionOldClause += " AND Old_New_Flag = 'O'  ";
                    }
                    // The flag test is appended after the closing bracket. Example with insert
                    // only:   ( IUDType ='I') AND Old_New_Flag = 'N'.
                    strActionNewClause += strOldNewClause;
                    // The variable is reset so that it can be reused to build the old-side clause.
                    strIUDTypeClause = "";
                    // The old-side clause starts with ( IUDType ='U') when I_blnUpdate is set.
                    // Otherwise it starts with ( 1=1), which matches every row. The old-side flag
                    // test is appended to it below.
                    if (I_blnUpdate == true)
                    {
                        strActionNewOldClause += " ( ";
                        strIUDTypeClause += "IUDType ='U'";
                        strActionNewOldClause = strActionNewOldClause + strIUDTypeClause + ")";
                    }
                    else
                    {
                        strActionNewOldClause += " ( 1=1)";
                    }
                }
                // When Actiontype is false, both operands are null and the result is an empty
                // string.
                strActionNewOldClause += strActionOldClause;
                arrParam[0] = this.Con.GetINParameter("@strCommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                // Each fragment that may be null is sent as an empty string instead.
                if (strFilterClause == null)
                {
                    arrParam[1] = this.Con.GetINParameter("@str_filter", "", DbType.String);
                }
                else
                {
                    arrParam[1] = this.Con.GetINParameter("@str_filter", strFilterClause, DbType.String);
                }


                // Entity and login are passed as plain parameter values here, not embedded in SQL
                // text.
                arrParam[2] = this.Con.GetINParameter("@EntityId", I_lngEntity, DbType.String);
                arrParam[3] = this.Con.GetINParameter("@LoginId", I_strLogin, DbType.String);
                if (I_blnDateFlag == true)
                {
                    // Unlike some sibling reports, the dates are first converted by
                    // Core_Date.PelroRioDate before they are sent.
                    arrParam[4] = this.Con.GetINParameter("@from", Core_Date.PelroRioDate((I_From_Date.ToString())), DbType.String);
                    arrParam[5] = this.Con.GetINParameter("@to", Core_Date.PelroRioDate((I_To_Date.ToString())), DbType.String);
                }
                else
                {
                    arrParam[4] = this.Con.GetINParameter("@from", "", DbType.String);
                    arrParam[5] = this.Con.GetINParameter("@to", "", DbType.String);
                }
                if (strActionNewClause == null)
                {
                    arrParam[6] = this.Con.GetINParameter("@str_action_new", "", DbType.String);
                }
                else
                {
                    arrParam[6] = this.Con.GetINParameter("@str_action_new", strActionNewClause, DbType.String);
                }
                if (strActionNewOldClause == null)
                {
                    arrParam[7] = this.Con.GetINParameter("@str_action_Old", "", DbType.String);
                }
                else
                {
                    arrParam[7] = this.Con.GetINParameter("@str_action_Old", strActionNewOldClause, DbType.String);
                }
                if (join == null)
                {
                    arrParam[8] = this.Con.GetINParameter("@join", "", DbType.String);
                }
                else
                {
                    arrParam[8] = this.Con.GetINParameter("@join", join, DbType.String);
                }

                dtCustProfile = this.Con.GetDataTableFromStProc("USP_AUDTRL_CustomerProfile", arrParam);

                return dtCustProfile;
            }
            catch (Exception)
            {
                // Any failure, including a null date while the date flag is set, gives null rather
                // than an exception, so callers must test the result for null.
                return (null);
            }
            finally
            {
                // Runs on both success and failure, so the field never keeps an accessor between
                // calls.
                this.Con = null;
            }
        }
    }
}
