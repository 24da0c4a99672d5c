/*
 * Reads customer eligibility data: KYC link identifiers, the product list and the scheme codes
 * mapped to one customer. Each method fetches a Common database accessor when the field is null,
 * builds its SQL text, runs it, and then clears the accessor and SQL in its finally block. As a
 * result, no connection state carries from one call to the next.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using System.Data.SqlClient;
using System.Text;
using PelroRio.DataContracts.Static.CustomerAccount;

namespace PelroRio.Services.Static.CustomerAccount.DB_Provider
{
    internal class CustomerEligibility
    {
        /// <summary>
        /// Query text for the methods that don't declare their own, rebuilt on each call and nulled
        /// afterwards.
        /// </summary>
        private StringBuilder SQL;
        private IFINIQDBAccess oConn;

        internal DataTable DB_Get_KYC_LinkRule(KYCLinkRuleInput KYCInput)
        {
            DataTable oDT = null;
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new StringBuilder();
                // The query has no WHERE clause, so PKL_Link_Ids comes back for every row of the
                // table.
                SQL.AppendLine("SELECT PKL_Link_Ids FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_KYC_Link_Details").Append(DB_Com_Methods.WNLC());
                oDT = oConn.GetDataTable(SQL.ToString());
                return oDT;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        internal DataTable DB_Get_ProductCode()
        {
            // This local hides the SQL field, so the finally block below nulls only the local.
            StringBuilder SQL = new StringBuilder();
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL = new StringBuilder();
                // DISTINCT collapses repeated code, name and ID combinations into one row each.
                SQL.AppendLine(" SELECT DISTINCT Product_Code,Product_Name, Product_ID");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" ORDER BY Product_Code ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        internal DataTable DB_Fill_SchemeCode_Mapped(string CustomerId)
        {
            try
            {
                if (oConn == null)
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParamArr = new IDbDataParameter[1];
                SQL = new StringBuilder();
                // EligibleYN is returned as an empty string on every row.
                SQL.AppendLine(" SELECT SC.Scheme_Code [SchemeCode], SC.Scheme_Alias [Scheme], SC.Offering [OfferingType], '' AS [EligibleYN] ");
                SQL.AppendLine(" ,CSM.Created_At [Mapping_Date], CSM.EitherToSign ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Scheme_Codes SC ").Append(DB_Com_Methods.WNLC());
                SQL.AppendLine(" , ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Customer_Scheme_Map CSM ").Append(DB_Com_Methods.WNLC());
                // Schemes are joined by matching the scheme alias to the map's Scheme_Code column,
                // so a customer with no mappings gives an empty table.
                SQL.AppendLine(" WHERE SC.Scheme_Alias = CSM.Scheme_Code  ");
                SQL.AppendLine(" AND CSM.Customer_Id = @CustomerId ");
                SQL.AppendLine(" ORDER BY Scheme_Alias");

                oParamArr[0] = oConn.GetINParameter("@CustomerId", CustomerId, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oParamArr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}
