/*
 * Reads and deletes promotion codes in the Promotion_Code table of the common database.
 * DisplayPromoCode returns every row, and DeletePromoCode removes one row inside a transaction.
 * Both methods create a new accessor per call and clear it, along with the SQL builder, in
 * finally, so nothing carries over between calls.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;

using System.Text;
namespace PelroRio.Service.RateSetCustSegment.DB_Provider
{
    internal class DB_RateSetCustSegmentMap
    {
        /// <summary>
        /// Both fields last only for one call: each method sets them up at the start and sets them
        /// to null in finally.
        /// </summary>
        private StringBuilder SQL;
        private IFINIQDBAccess oConn;
        #region "PromoCode"
        /// <summary>
        /// This method is to retrive Promo Code Detail.
        /// </summary>
        internal DataTable DisplayPromoCode()
        {
            DataTable oDTRes = null;
            try
            {
                SQL = new StringBuilder();
                //STEP 1 : Create the DB Accessor
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                //STEP 2 : Get the Promotion Code data
                SQL.AppendLine(" SELECT  row_number() over(order by [End_Date]) as [ROWNUMBER], [ID], [Code], [Desc] as [Description], [Start_Date], [End_Date], [Amt_Ccy], convert(nvarchar,Min_Amt) [Min_Amt], convert(nvarchar,Max_Amt) [Max_Amt], [Customer_Id]");
                SQL.AppendLine(" , [Cust_Type], [Cust_Name], [Product], [Spread], [Basis], [Applicable_For], [Spread_ccy], [Rule_Priority], [Active_YN], [Deal_Direction], [Verify_YN], [Verified_By], [Verified_At]");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Promotion_Code ").Append(DB_Com_Methods.WNLC()).Append(" order by ID asc");
                oDTRes = oConn.GetDataTable(SQL.ToString());

                // An empty result is returned as null, not as an empty table.
                if (oDTRes != null && oDTRes.Rows.Count > 0)
                {
                    return oDTRes;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
                // throw; rethrows the exception with its original stack trace intact.
                throw;
            }

            finally
            {
                oConn = null;
                SQL = null;

            }
        }
        /// <summary>
        /// This Method is to Delete Promo Code
        /// </summary>
        internal bool DeletePromoCode(string Promo_ID)
        {
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                oConn.BeginTransaction(OnErrorAction.RollBack);
                SQL = new StringBuilder();
                SQL.AppendLine(" Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..Promotion_Code  ").Append(DB_Com_Methods.WRLC());
                // Quotes in Promo_ID are doubled, and a null id becomes '', which matches only
                // rows whose ID is empty text.
                SQL.AppendLine(" where ID='" + (Promo_ID == null ? "" : Promo_ID.Replace("'", "''")) + "'");
                // A false result rolls the transaction back and returns false. An exception rolls
                // back in the catch and is rethrown. Either way the caller sees a committed delete
                // or no change.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false; ;
                }
            }
            catch (Exception)
            {
                oConn.RollBackTransaction(true);
                throw;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        #endregion "PromoCode"
    }
}
