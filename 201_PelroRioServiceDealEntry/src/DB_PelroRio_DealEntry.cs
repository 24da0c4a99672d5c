/*
 * Runs read-only SQL lookups for the deal-entry service: product descriptions, codes and
 * currencies, FC codes, customer account-holder documents, portfolios, the latest deal number and
 * scheme/product ids. Each method puts its SQL in the strSQL field, gets an accessor from the
 * factory into oConn, and binds caller values as parameters. It then returns either the raw
 * DataTable or the first cell as a string. The fields are instance state set at the start of each
 * call and reset in finally, so calls on one instance must not overlap. The service layer creates
 * a new instance for every operation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Service.DealEntry
{
    public class DB_PelroRio_DealEntry
    {
        /// <summary>
        /// Query text for the current call; every method builds a new one, most set it to null
        /// afterwards, and the two LIKE lookups only empty it.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Accessor obtained for DBN.CommonDBName at the start of each call; table names inside the
        /// SQL are qualified separately through PELRORIO_DBN.Instance().
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Parameters for the two methods that build a list rather than a fixed-size array.
        /// </summary>
        private List<IDbDataParameter> ParamList;

        /// <summary>
        /// Returns every product description from Product_Maintenance. A null, empty or filled
        /// table is returned the same way, and the service layer turns an empty table into null.
        /// </summary>
        internal DataTable DB_GetProductName()
        {
            DataTable dt = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("SELECT ");
                // Trimming both sides means a stored '  Note A ' comes back as 'Note A'.
                strSQL.AppendLine(" LTRIM(RTRIM(Product_Description)) Product_Description ");
                strSQL.AppendLine("FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp.Product_Maintenance WITH (NOLOCK)");
                dt = oConn.GetDataTable(strSQL.ToString());
                if (dt != null)
                {
                    if (dt.Rows.Count > 0) return dt;
                    else return dt;
                }
                else return dt;
            }
            catch (Exception ex)
            {
                // Rethrows to the service layer, which wraps it for the client.
                throw ex;
            }
            finally
            {
                // Leaves the instance holding no accessor or query between calls.
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Finds the Product_Code of a row whose description contains the given text. For example,
        /// "Note" matches "Capital Note A", and with no ORDER BY, the first row returned is used.
        /// Returns "" when nothing matches or the value is NULL.
        /// </summary>
        internal string DB_GetProductCode(string Product_Description)
        {
            string result = string.Empty;
            try
            {
                IDbDataParameter[] oPrm = new IDbDataParameter[1];
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The pattern is assembled in SQL as '%' + @Product_Description + '%', so the
                // input stays a parameter but still matches anywhere in the description.
                strSQL.AppendLine("Select" + "\t" + "Product_Code" + "  From " + PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp.Product_Maintenance WHERE Product_Description like" + " '%' + @Product_Description + '%'");
                // Escaping makes wildcards in the input literal: "10%_A" is sent as "10[%][_]A". A
                // null description throws here and ends up in the FaultException below.
                oPrm[0] = oConn.GetINParameter("@Product_Description", EscapeLikeValue(Product_Description.ToString()), System.Data.DbType.String);
                result = FirstValueOrDefault(oConn.GetDataTable(strSQL.ToString(), oPrm), "");
                return result;
            }
            catch (Exception e)
            {
                // GetBaseException gives the innermost exception, so the client sees the root
                // cause's message.
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                // Empties the builder but keeps it allocated, unlike the other methods, which set
                // it to null.
                strSQL.Clear();
            }
        }

        /// <summary>
        /// Same contained-text lookup as DB_GetProductCode but returns Currency_Code, with the same
        /// escaping, first-row and empty-string rules.
        /// </summary>
        internal string DB_GetCurrency(string Product_Description)
        {
            string result = string.Empty;
            try
            {
                IDbDataParameter[] oPrm = new IDbDataParameter[1];
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("Select" + "\t" + "Currency_Code" + "  From " + PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp.Product_Maintenance WHERE Product_Description like" + " '%' + @Product_Description + '%'");
                oPrm[0] = oConn.GetINParameter("@Product_Description", EscapeLikeValue(Product_Description.ToString()), System.Data.DbType.String);
                result = FirstValueOrDefault(oConn.GetDataTable(strSQL.ToString(), oPrm), "");
                return result;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                strSQL.Clear();
            }
        }
        /// <summary>
        /// Returns data_value for every common_data row whose data_type is 'FC_Code'; the schema
        /// part of the two-dot name is left for SQL Server to resolve.
        /// </summary>
        internal DataTable DB_GetFCCode()
        {
            DataTable dt = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("SELECT ");
                strSQL.AppendLine("  data_value ");
                strSQL.AppendLine("FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..common_data WITH (NOLOCK) where data_type = 'FC_Code' ");
                dt = oConn.GetDataTable(strSQL.ToString());
                if (dt != null)
                {
                    if (dt.Rows.Count > 0) return dt;
                    else return dt;
                }
                else return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Returns AH_Doc_ID, AH_Doc_Type and AH_Country for each account holder linked to the
        /// customer. It joins CustomerDetails in the customer database to Customer_Account_Holder
        /// and Account_Holder in the common database. Two linked holders give two rows, and none
        /// gives an empty table.
        /// </summary>
        internal DataTable DB_Getcustdata(string Customer_ID)
        {
            DataTable dt = new DataTable();
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				strSQL.AppendLine("SELECT ");
                strSQL.AppendLine("  AH.AH_Doc_ID, ");
                strSQL.AppendLine("  AH.AH_Doc_Type, ");
                strSQL.AppendLine("  AH.AH_Country");
                strSQL.AppendLine("FROM ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD ");
                strSQL.AppendLine("inner join " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder CAH  ");
                strSQL.AppendLine("on CD.CustomerID = CAH.CAH_Customer_Id ");
                strSQL.AppendLine("inner join " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH  ");
                strSQL.AppendLine(" on CAH.CAH_Account_Holder_Id = AH.AH_ID where CustomerID = @Customer_ID ");
                IDbDataParameter[] oPrm = new IDbDataParameter[1];
                // A null id is sent as an empty string rather than as a null parameter.
                oPrm[0] = oConn.GetINParameter("@Customer_ID", Customer_ID ?? string.Empty, System.Data.DbType.String);
                dt = oConn.GetDataTable(strSQL.ToString(), oPrm);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0) return dt;
                    else return dt;
                }
                else return dt;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Selects all columns of the table-valued function Get_CustomerPortfolioDesc for a
        /// customer id and currency, passed as parameters unchanged, nulls included.
        /// </summary>
        internal DataTable DB_GetPortfolios(string CustId, string Ccy)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                ParamList.Add(oConn.GetINParameter("@CustId", CustId, DbType.String));
                ParamList.Add(oConn.GetINParameter("@Ccy", Ccy, DbType.String));

                strSQL.AppendLine("SELECT * FROM [dbo].[Get_CustomerPortfolioDesc] (@CustId, @Ccy) ");
                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Calls the scalar function GetLatestNoteDealNumber and returns its value through
        /// ExecuteStringScalar.
        /// </summary>
        internal string DB_GetLatestDealNumber()
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                strSQL.AppendLine("SELECT [dbo].[GetLatestNoteDealNumber] ()");
                return oConn.ExecuteStringScalar(strSQL.ToString(), string.Empty);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Maps an exact product description to scheme alias, product id and note master id. The
        /// join chain is Product_Maintenance to Note_Master on template serial and id, then
        /// scheme_template, scheme_codes, and Product_Class where Misc2 equals Product_Id. Unlike
        /// the LIKE lookups, the description must match exactly. One product can yield several
        /// rows, one per matching scheme.
        /// </summary>
        internal DataTable DB_GetSchemeProductId(string sProductDescription)
        {
            string result = string.Empty;
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();
                ParamList.Add(oConn.GetINParameter("@sProductDescription", sProductDescription, System.Data.DbType.String));
                strSQL.AppendLine("select sc.scheme_alias, pc.product_id, nm.note_master_id ");
                // No database prefix here, so the tables resolve in the database the accessor was
                // opened for.
                strSQL.AppendLine("FROM PelroRioApp.product_maintenance PM with(nolock) ");
                strSQL.AppendLine("inner join Note_Master NM with(nolock) on PM.sr_no=NM.template_sr_no and PM.template_id = NM.template_id and PM.product_description = @sProductDescription ");
                strSQL.AppendLine("inner join scheme_template STM with(nolock) on NM.template_id=STM.st_template_id ");
                strSQL.AppendLine("inner join scheme_codes SC with(nolock) on STM.st_scheme_code=sc.scheme_code ");
                strSQL.AppendLine("inner join Product_Class PC with(nolock) on SC.Misc2 = PC.Product_Id");

                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// Brackets LIKE wildcards so they match literally. '[' is replaced first; otherwise the
        /// brackets added for '%' would be escaped again, turning "%" into "[[]%]" instead of
        /// "[%]".
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            return value.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
        }

        /// <summary>
        /// Returns the first row's first cell as text, or defaultValue when the table is null, has
        /// no rows or columns, or the cell is NULL; later rows are ignored.
        /// </summary>
        private static string FirstValueOrDefault(DataTable dt, string defaultValue)
        {
            if (dt == null || dt.Rows.Count == 0 || dt.Columns.Count == 0 || dt.Rows[0][0] == null || dt.Rows[0][0] == DBNull.Value)
                return defaultValue;
            return dt.Rows[0][0].ToString();
        }


	}
}
