/*
 * Reads, inserts and deletes rows of the three-point equity volatility table in the common
 * database, and looks up the distinct asset symbols in it and a note's NM_Sn_Code_All value. Each
 * method gets a fresh accessor from the factory and builds its SQL text as a string. The methods
 * that use the StrSql and objDBAccessor fields assign them on entry and set them to null in
 * finally, so those fields carry state only for the length of one call. Text values are placed
 * inside single-quoted literals after SqlText doubles their quotes.
 */
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Globalization;
using System.Text;

namespace PelroRio.DB_Provider.Equity_Volatility_ThreePoint
{
    class DB_UCP_Equity_Volatility_ThreePoint
    {
        /// <summary>
        /// Builder for the current statement; null between calls because each method that uses it
        /// resets it in finally.
        /// </summary>
        private StringBuilder StrSql;
        private IFINIQDBAccess objDBAccessor;

        /// <summary>
        /// Doubles every single quote so the text stays inside one SQL literal; for example O'Neil
        /// becomes O''Neil. A null value becomes an empty string through Convert.ToString.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        public DataTable DB_GetEquityVolData()
        {
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // The database name prefix comes from PELRORIO_DBN, while the accessor is chosen
                // by DBN.CommonDBName.
                StrSql.AppendLine(" select ID, AssetSymbol,MaturityDays,SoftMaturity,Strike90pc,StrikeATM,Strike110pc from " + PELRORIO_DBN.Instance().CommonDBName + "..EquityVolatility_ThreePoint ");

                return objDBAccessor.GetDataTable(StrSql.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }
        }

        /// <summary>
        /// Uses local variables rather than the fields, so it leaves StrSql and objDBAccessor
        /// untouched; any failure is wrapped in PelroRioServiceException.
        /// </summary>
        internal DataTable DB_ShareData()
        {
            IFINIQDBAccess objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StringBuilder SQLData = new StringBuilder();
                // Returns one row for each distinct asset symbol, with no ordering.
                SQLData.AppendLine("select distinct (assetsymbol) from " + PELRORIO_DBN.Instance().CommonDBName + "..EquityVolatility_ThreePoint");
               return objDBAccessor.GetDataTable(SQLData.ToString());
            }
            catch (Exception Ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(Ex);
            }
        }


        /// <summary>
        /// Returns whatever ExecuteSQL reports for the single INSERT; ID is left for the database
        /// to supply.
        /// </summary>
        public bool DB_InsertEquityVol(DataContract.Equity_Volatility_ThreePoint.EquityVolData EquityVolData)
        {
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StrSql.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..EquityVolatility_ThreePoint ");
                StrSql.AppendLine(" (AssetSymbol,MaturityDays,SoftMaturity,Strike90pc,StrikeATM,Strike110pc) VALUES(");
                // Numeric fields go in unquoted, formatted with the invariant culture's number
                // format; only the symbol and soft maturity are quoted.
                StrSql.AppendLine("'" + SqlText(EquityVolData.AssetSymbol.ToString()) + "'," + Convert.ToString(EquityVolData.MaturityDays, CultureInfo.InvariantCulture) + ",'" + SqlText(EquityVolData.SoftMaturity.ToString()) + "'," + Convert.ToString(EquityVolData.Strike90pc, CultureInfo.InvariantCulture) + "," + Convert.ToString(EquityVolData.StrikeATM, CultureInfo.InvariantCulture) + "," + Convert.ToString(EquityVolData.Strike110pc, CultureInfo.InvariantCulture) + ")");

                return objDBAccessor.ExecuteSQL(StrSql.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }


        }


        /// <summary>
        /// Only the ID column of each row is read. Each row gets its own DELETE, which runs before
        /// the next one is built. Any exception returns false, but rows deleted before the failure
        /// stay deleted. An empty table runs nothing and returns true. The result of each
        /// ExecuteSQL is not checked.
        /// </summary>
        public bool DB_DeleteEquityVol(DataTable CheckedData)
        {
            StrSql = new StringBuilder();
            objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {

                for (int j = 0; j < CheckedData.Rows.Count; j++)
                {
                    DataRow dr = CheckedData.Rows[j];
                    StrSql.AppendLine("DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EquityVolatility_ThreePoint ");
                    StrSql.AppendLine("where ID='" + SqlText(dr["ID"].ToString()) + "'");


                    objDBAccessor.ExecuteSQL(StrSql.ToString());

                    // Empties the builder so the next row's statement does not carry the previous
                    // DELETE with it.
                    StrSql.Clear();
                }


                return true;
            }
            catch (Exception Ex)
            {
                return false;
            }
            finally
            {
                StrSql = null;
                objDBAccessor = null;
            }


        }

        internal string DB_GetDealShare(int NoteMasterId)
        {
            IFINIQDBAccess objDBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                StringBuilder SQLData = new StringBuilder();
                // NoteMasterId is an int, so its text holds only digits and an optional minus
                // sign.
                SQLData.AppendLine("select NM_Sn_Code_All from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master where Note_Master_Id = '"+ NoteMasterId.ToString() + "'");
                return objDBAccessor.ExecuteStringScalar(SQLData.ToString(), "");
            }
            catch (Exception Ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(Ex);
            }
        }




    }
}
