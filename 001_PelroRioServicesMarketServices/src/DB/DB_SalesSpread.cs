

/*
 * Reads and writes sales-spread data for FX currency pairs across the Common, Definition and Rates
 * databases through an IFINIQDBAccess accessor. Every public method creates an accessor when the
 * shared oDBAccess field is null and builds its SQL in the shared strSQL builder. Each method
 * clears both fields in its finally block, so every call starts with a fresh accessor. The read
 * methods return DataTables and wrap any failure in a new Exception that carries the base error's
 * message. The two batch methods turn a DTO array into a DataTable and update or insert one spread
 * row per input row inside a single transaction, committing only when every statement succeeds.
 * The two single-row insert methods check for an existing pair, entity and maturity combination,
 * and build an INSERT with an empty spread only when none is found.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core;
using PelroRio.Services.MarketServices;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.MarketServices.DB
{
    /// <summary>
    /// Marked Serializable, yet its fields hold per-call working state: a parameter list, a SQL
    /// builder and the accessor. The methods that use these fields reassign them at the start and
    /// null the builder and accessor again when they finish.
    /// </summary>
    [Serializable]
   internal class DB_SalesSpread
   {
        /// <summary>
        /// Parameter list used by the methods that build their bindings incrementally.
        /// DB_Update_RatesSet_SalesSpread_Details replaces it before each statement, so bindings
        /// from one query do not carry into that method's next statement.
        /// </summary>
        List<IDbDataParameter> parameters;
        /// <summary>
        /// SQL text buffer. Each query is assembled with AppendLine, so every fragment ends in a
        /// newline, and clauses stay separated even where a fragment has no leading space.
        /// </summary>
        StringBuilder strSQL;

        /// <summary>
        /// Database accessor. It is null at the start and after every call, so the null check at
        /// the top of each method creates a new one from the factory on each call. The DBN name
        /// passed picks the connection, while tables in the other databases are addressed with
        /// PELRORIO_DBN prefixes inside the SQL text.
        /// </summary>
        private IFINIQDBAccess oDBAccess;

        /// <summary>
        /// Db_GetQuotedDays_SalesSpread
        /// Db_GetQuotedDays_SalesSpread
        /// Db_GetQuotedDays_SalesSpread
        /// </summary>
        /// <returns></returns>
        public DataTable DB_GetQuotedDays_SalesSpread()
        {
            DataTable objDT_Results = new DataTable("Dummy");
            try
            {

                if (oDBAccess == null)
                {
                    // Creates the accessor for the Rates database. Tables in other databases are
                    // reached through the "DBName..Table" prefixes built from PELRORIO_DBN.
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data  " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Days'");
                // Data_Value is stored as text, so convert(integer, ...) makes the sort numeric:
                // values 1, 7 and 30 come back in that order instead of the text order 1, 30, 7. A
                // non-numeric Data_Value under the Quoted_Days type makes the conversion fail in
                // SQL, and that failure reaches the catch below.
                strSQL.AppendLine(" ORDER BY convert(integer,Data_Value)");

                return oDBAccess.GetDataTable(strSQL.ToString());

            }
            catch (Exception ex)
            {
                // GetBaseException supplies the innermost error's message for the text, while the
                // caught exception is kept as InnerException so the full chain is still available.
                throw new Exception("Error while DB_GetQuotedDays_SalesSpread : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                // Clearing the accessor here means the next call on this instance builds a new
                // one, whether this call returned or threw.
                oDBAccess = null;
                strSQL = null;

            }

        }//Db_GetQuotedDays_SalesSpread

        /// <summary>
        /// Db_InsertMissingCcyPair_In_Rateset_Salespread
        /// Db_InsertMissingCcyPair_In_Rateset_Salespread
        /// Db_InsertMissingCcyPair_In_Rateset_Salespread
        /// </summary>
        /// <param name="I_intCcyPairID"></param>
        /// <param name="I_strCcyPair"></param>
        /// <param name="I_strEntityName"></param>
        /// <param name="I_intROS_Entity_ID"></param>
        /// <param name="I_Data_Value"></param>
        /// <param name="currentDateTime"></param>
        /// <returns></returns>
        public bool DB_InsertMissingCcyPair_In_Rateset_Salesspread(string I_intCcyPairID, string I_strCcyPair, string I_strEntityName
                                                  , string I_intROS_Entity_ID, string I_Data_Value, DateTime currentDateTime)
        {
            DataTable objDT_Results = new DataTable("Dummy");
            try
            {
                // Both strings hold the full date and time in the same dd-MMM-yyyy HH:mm:ss
                // pattern. MMM is the current culture's abbreviated month name, so the text bound
                // for SalesDate and SalesTime depends on the thread culture.
                String strOptionDate = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                String strOptionTime = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                int intIndex = I_strCcyPair.IndexOf("-");
                // The pair must be two codes joined by a hyphen: an input of EUR-USD gives deposit
                // currency EUR and alternate currency USD. Without a hyphen the split yields one
                // element, so arrCurrency[1] throws IndexOutOfRangeException, which the catch
                // rethrows wrapped.
                string[] arrCurrency = I_strCcyPair.Split(char.Parse("-"));
                String strDepositCurrency = arrCurrency[0].ToString().Trim();
                String strAlternateCurrency = arrCurrency[1].ToString().Trim();

                strSQL = new StringBuilder();

                // The next SalesId is computed in SQL as one above the current maximum over the
                // whole table, not per entity or per pair.
                strSQL.AppendLine("select max(SalesId)+1 as SalesId from " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread");

                // The scalar comes back as text and stays a string until it is converted to a
                // number for binding.
                String optionId = oDBAccess.ExecuteStringScalar(strSQL.ToString(), "0");

                strSQL = new StringBuilder();

                IDbDataParameter[] prms = new IDbDataParameter[3];
                IDbDataParameter[] prms1 = new IDbDataParameter[10];
                strSQL.AppendLine(" SELECT * From ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread");
                strSQL.AppendLine(" WHERE");
                // The stored mnemonic is upper-cased before the comparison, but the parameter is
                // bound exactly as passed. A lower-case input such as eur-usd therefore matches
                // only if the database collation ignores case.
                strSQL.AppendLine(" upper(CurrencyPairMnemonic) = @I_strCcyPair ");
                strSQL.AppendLine(" AND");
                strSQL.AppendLine(" RSS_Entity_ID = @I_intROS_Entity_ID ");
                strSQL.AppendLine(" AND SalesMaturity = @I_Data_Value ");
                // Every parameter in this class is bound as DbType.String, even entity IDs, ids
                // and spreads. Comparing or storing them against the column types is left to the
                // database.
                prms[0] = oDBAccess.GetINParameter("@I_strCcyPair", I_strCcyPair, DbType.String);
                prms[1] = oDBAccess.GetINParameter("@I_intROS_Entity_ID", I_intROS_Entity_ID, DbType.String);
                prms[2] = oDBAccess.GetINParameter("@I_Data_Value", I_Data_Value, DbType.String);

                // Any returned row counts as an existing entry; only the row count is inspected.
                objDT_Results = oDBAccess.GetDataTable(strSQL.ToString(), prms);

                // The INSERT text is built only when no row has this pair, entity and maturity.
                if (objDT_Results.Rows.Count <= 0)
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread (");
                    strSQL.AppendLine(" RSS_Entity_ID");
                    strSQL.AppendLine(", SalesId");
                    strSQL.AppendLine(", Entity_Name");
                    strSQL.AppendLine(", CurrencyPairId");
                    strSQL.AppendLine(", SalesMaturity");
                    strSQL.AppendLine(", SalesSpread");
                    strSQL.AppendLine(", SalesDate");
                    strSQL.AppendLine(", SalesTime");
                    strSQL.AppendLine(", DepositCurrency");
                    strSQL.AppendLine(", AlternateCurrency");
                    strSQL.AppendLine(", CurrencyPairMnemonic)");
                    strSQL.AppendLine(" Values (");
                    strSQL.AppendLine(" @I_intROS_Entity_ID ");
                    strSQL.AppendLine(", @msOptionId ");
                    strSQL.AppendLine(", @I_strEntityName ");
                    strSQL.AppendLine(", @I_intCcyPairID ");
                    strSQL.AppendLine(", @I_Data_Value ");
                    strSQL.AppendLine(", ''");
                    strSQL.AppendLine(", @OptionDate ");
                    strSQL.AppendLine(", @OptionTime ");
                    strSQL.AppendLine(", @DepositCurrency ");
                    strSQL.AppendLine(", @AlternateCurrency ");
                    strSQL.AppendLine(", @I_strCcyPair )");
                    // optionId already holds the maximum plus one from the scalar query, and this
                    // adds one more. With a current maximum SalesId of 41, the scalar gives 42 and
                    // the value bound for the new row is 43.
                    optionId = (Convert.ToDouble(optionId) + 1).ToString();
                }
                prms1[0] = oDBAccess.GetINParameter("@I_intROS_Entity_ID", I_intROS_Entity_ID, DbType.String);
                prms1[1] = oDBAccess.GetINParameter("@msOptionId", Convert.ToDouble(optionId).ToString(), DbType.String);
                prms1[2] = oDBAccess.GetINParameter("@I_strEntityName", I_strEntityName, DbType.String);
                prms1[3] = oDBAccess.GetINParameter("@I_intCcyPairID", I_intCcyPairID, DbType.String);
                prms1[4] = oDBAccess.GetINParameter("@I_Data_Value", I_Data_Value, DbType.String);
                prms1[5] = oDBAccess.GetINParameter("@OptionDate", strOptionDate, DbType.String);
                prms1[6] = oDBAccess.GetINParameter("@OptionTime", strOptionTime, DbType.String);
                prms1[7] = oDBAccess.GetINParameter("@DepositCurrency", strDepositCurrency, DbType.String);
                prms1[8] = oDBAccess.GetINParameter("@AlternateCurrency", strAlternateCurrency, DbType.String);
                prms1[9] = oDBAccess.GetINParameter("@I_strCcyPair", I_strCcyPair, DbType.String);

                // The accessor's bool result is returned as is. Exceptions thrown by the call are
                // wrapped by the catch instead of becoming false.
                if (oDBAccess.ExecuteSQL(strSQL.ToString(), prms1))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while Db_GetEntity : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;

            }

        }

        /// <summary>
        /// Db_GetCcyPair_Spreads_SalesSpread
        /// Db_GetCcyPair_Spreads_SalesSpread
        /// Db_GetCcyPair_Spreads_SalesSpread
        /// </summary>
        /// <param name="I_vntROS_Entity_ID"></param>
        /// <param name="strEnableMultiEntity"></param>
        /// <returns></returns>
        public DataTable DB_GetCcyPair_Spreads_SalesSpread(int I_vntROS_Entity_ID,string strEnableMultiEntity)
        {
            DataTable objDT_Results = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                strSQL = new StringBuilder();
                strSQL.AppendLine(" SELECT CD.Code, ");
                strSQL.AppendLine(" CD.AssetOrder , ");
                strSQL.AppendLine(" CD.TypeAsset , ");
                strSQL.AppendLine(" CS.CurrencyPairMnemonic, ");
                strSQL.AppendLine(" CS.SalesMaturity, ");
                strSQL.AppendLine(" CS.SalesSpread");
                // The flag is trimmed and upper-cased, so yes, " Y " and YES all switch on
                // multi-entity mode. Any other value, including an empty string, uses the
                // single-entity table. A null flag throws NullReferenceException here, and the
                // catch wraps it.
                if (strEnableMultiEntity.Trim().ToUpper() == "YES" || strEnableMultiEntity.Trim().ToUpper() == "Y")
                {
                    // Entity columns are added only in multi-entity mode, so callers get six
                    // columns without the flag and eight with it.
                    strSQL.AppendLine(" ,CS.Entity_Name ,CS.RSS_Entity_ID");
                }
                strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD with(nolock) ");                
                strSQL.AppendLine("LEFT OUTER JOIN ");

                if (strEnableMultiEntity.Trim().ToUpper() == "YES" || strEnableMultiEntity.Trim().ToUpper() == "Y")
                {
                    // Multi-entity mode reads Rateset_Salesspread, which carries RSS_Entity_ID.
                    // Otherwise the query reads RatesSalesspread, which
                    // DB_Update_SalesSpread_Details writes without any entity column.
                    strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread CS with(nolock)");
                }
                else
                {
                    strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..RatesSalesspread CS with(nolock) ");
                }
                // The outer join keeps active FX pairs that have no spread rows, with their spread
                // columns null, as long as no WHERE clause tests a CS column.
                strSQL.AppendLine(" ON CD.Code = CS.CurrencyPairMnemonic");
                strSQL.AppendLine(" Where CD.ActivationFlag = 1");
                strSQL.AppendLine(" AND CD.TypeAsset = 'FX'");
                if (strEnableMultiEntity.Trim().ToUpper() == "YES" || strEnableMultiEntity.Trim().ToUpper() == "Y")
                {
                    // The entity ID is an int, so its inlined text can hold only digits and a
                    // sign. Because this filter tests a joined column in WHERE, a pair with no
                    // matching spread row has a null RSS_Entity_ID and is dropped. In multi-entity
                    // mode, therefore, only pairs that have rows for this entity appear.
                    strSQL.AppendLine(" AND CS.RSS_Entity_ID =" + I_vntROS_Entity_ID.ToString());
                }
                // Maturities are ordered numerically within each code. Null maturities from
                // unmatched joins sort first within their code under SQL Server's ascending order.
                strSQL.AppendLine(" ORDER BY CD.Code,convert(int,CS.SalesMaturity)");
               
                return oDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                throw new Exception("Error while DB_GetCcyPair_Spreads_SalesSpread : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Db_SalesSpreadCrossDefCcy
        /// Db_SalesSpreadCrossDefCcy
        /// Db_SalesSpreadCrossDefCcy
        /// </summary>
        /// <param name="I_ROS_Entity_ID"></param>
        /// <returns></returns>
        public DataTable DB_SalesSpreadCrossDefCcy(int I_ROS_Entity_ID)
        {
            DataTable objDT_Results = new DataTable("Dummy");
            parameters = new List<IDbDataParameter>();

            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                strSQL = new StringBuilder();
                // Selects every active FX pair in CrossDef whose code has no Rateset_Salesspread
                // row at all for the given entity, sorted by code.
                strSQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef  " + DB_Com_Methods.WNLC() + " WHERE code not in (");
                strSQL.AppendLine(" SELECT CurrencyPairMnemonic FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread " + DB_Com_Methods.WNLC());
                strSQL.AppendLine(" WHERE RSS_Entity_ID=@I_ROS_Entity_ID ) AND activationflag=1 AND typeasset='FX'");
                strSQL.AppendLine(" ORDER BY code");
                // The int entity ID is bound as a string parameter here rather than inlined as in
                // DB_GetCcyPair_Spreads_SalesSpread.
                parameters.Add(oDBAccess.GetINParameter("@I_ROS_Entity_ID", I_ROS_Entity_ID.ToString(), DbType.String));


                return oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw new Exception("Error while DB_SalesSpreadCrossDefCcy : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }

        }

        /// <summary>
        /// Db_InsertMissingCcyPair_In_Rateset_Salesspread
        /// Db_InsertMissingCcyPair_In_Rateset_Salesspread
        /// Db_InsertMissingCcyPair_In_Rateset_Salesspread
        /// </summary>
        /// <param name="I_intCcyPairID"></param>
        /// <param name="I_strCcyPair"></param>
        /// <param name="I_strEntityName"></param>
        /// <param name="I_intROS_Entity_ID"></param>
        /// <param name="I_Data_Value"></param>
        /// <param name="currentDateTime"></param>
        /// <returns></returns>
        public bool DB_InsertMissingCcyPair_In_Rateset_Salespread(string I_intCcyPairID, string I_strCcyPair, string I_strEntityName
                                                  , string I_intROS_Entity_ID, string I_Data_Value, DateTime currentDateTime)
        {
            DataTable objDT_Results = new DataTable("Dummy");
            try
            {
                String strOptionDate = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                String strOptionTime = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                int intIndex = I_strCcyPair.IndexOf("-");
                string[] arrCurrency = I_strCcyPair.Split(char.Parse("-"));
                String strDepositCurrency = arrCurrency[0].ToString().Trim();
                String strAlternateCurrency = arrCurrency[1].ToString().Trim();

                strSQL = new StringBuilder();

                // Same flow as DB_InsertMissingCcyPair_In_Rateset_Salesspread, except that both
                // reads use with(nolock) hints. These reads don't wait for locks and can see
                // uncommitted rows, including a SalesId maximum from another transaction still in
                // progress.
                strSQL.AppendLine("select max(SalesId)+1 as SalesId from " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread  with(nolock)");

                String optionId = oDBAccess.ExecuteStringScalar(strSQL.ToString(), "0");

                strSQL = new StringBuilder();

                IDbDataParameter[] prms = new IDbDataParameter[3];
                IDbDataParameter[] prms1 = new IDbDataParameter[10];
                strSQL.AppendLine(" SELECT * From ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread  with(nolock)");
                strSQL.AppendLine(" WHERE");
                strSQL.AppendLine(" upper(CurrencyPairMnemonic) = @I_strCcyPair");
                strSQL.AppendLine(" AND");
                strSQL.AppendLine(" RSS_Entity_ID =  @I_intROS_Entity_ID ");
                strSQL.AppendLine(" AND SalesMaturity = @I_Data_Value ");
                prms[0] = oDBAccess.GetINParameter("@I_strCcyPair", I_strCcyPair, DbType.String);
                prms[1] = oDBAccess.GetINParameter("@I_intROS_Entity_ID", I_intROS_Entity_ID, DbType.String);
                prms[2] = oDBAccess.GetINParameter("@I_Data_Value", I_Data_Value, DbType.String);

                objDT_Results = oDBAccess.GetDataTable(strSQL.ToString(), prms);

                // The INSERT text is built only when no row has this pair, entity and maturity.
                if (objDT_Results.Rows.Count <= 0)
                {
                    strSQL = new StringBuilder();
                    strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread (");
                    strSQL.AppendLine(" RSS_Entity_ID");
                    strSQL.AppendLine(", SalesId");
                    strSQL.AppendLine(", Entity_Name");
                    strSQL.AppendLine(", CurrencyPairId");
                    strSQL.AppendLine(", SalesMaturity");
                    strSQL.AppendLine(", SalesSpread");
                    strSQL.AppendLine(", SalesDate");
                    strSQL.AppendLine(", SalesTime");
                    strSQL.AppendLine(", DepositCurrency");
                    strSQL.AppendLine(", AlternateCurrency");
                    strSQL.AppendLine(", CurrencyPairMnemonic)");
                    strSQL.AppendLine(" Values (");
                    strSQL.AppendLine(" @I_intROS_Entity_ID ");
                    strSQL.AppendLine(", @msOptionId ");
                    strSQL.AppendLine(", @I_strEntityName ");
                    strSQL.AppendLine(", @I_intCcyPairID ");
                    strSQL.AppendLine(", @I_Data_Value ");
                    strSQL.AppendLine(", ''");
                    strSQL.AppendLine(", @OptionDate ");
                    strSQL.AppendLine(", @OptionTime ");
                    strSQL.AppendLine(", @DepositCurrency ");
                    strSQL.AppendLine(", @AlternateCurrency ");
                    strSQL.AppendLine(", @I_strCcyPair )");
                    // As in the other insert method, the bound id ends up two above the maximum
                    // read with nolock: a maximum of 41 gives 43.
                    optionId = (Convert.ToDouble(optionId) + 1).ToString();
                }
                prms1[0] = oDBAccess.GetINParameter("@I_intROS_Entity_ID", I_intROS_Entity_ID, DbType.String);
                prms1[1] = oDBAccess.GetINParameter("@msOptionId", Convert.ToDouble(optionId).ToString(), DbType.String);
                prms1[2] = oDBAccess.GetINParameter("@I_strEntityName", I_strEntityName, DbType.String);
                prms1[3] = oDBAccess.GetINParameter("@I_intCcyPairID", I_intCcyPairID, DbType.String);
                prms1[4] = oDBAccess.GetINParameter("@I_Data_Value", I_Data_Value, DbType.String);
                prms1[5] = oDBAccess.GetINParameter("@OptionDate", strOptionDate, DbType.String);
                prms1[6] = oDBAccess.GetINParameter("@OptionTime", strOptionTime, DbType.String);
                prms1[7] = oDBAccess.GetINParameter("@DepositCurrency", strDepositCurrency, DbType.String);
                prms1[8] = oDBAccess.GetINParameter("@AlternateCurrency", strAlternateCurrency, DbType.String);
                prms1[9] = oDBAccess.GetINParameter("@I_strCcyPair", I_strCcyPair, DbType.String);

                if (oDBAccess.ExecuteSQL(strSQL.ToString(), prms1))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception("Error while DB_InsertMissingCcyPair_In_Rateset_Salespread : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }

        }
        /// <summary>
        /// DB_Update_RatesSet_SalesSpread_Details
        /// DB_Update_RatesSet_SalesSpread_Details
        /// DB_Update_RatesSet_SalesSpread_Details
        /// </summary>
        /// <param name="arrayobj"></param>
        /// <param name="currentDateTime"></param>
        /// <returns></returns>
        public bool DB_Update_RatesSet_SalesSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime)
        {
            // IsSuccess starts false. An empty DTO array never enters the loop and ends in a
            // rollback with a false result.
            bool IsSuccess = false;
            int intSalesId;
            string strCcyPair, prdDepositCurrency, prdAlternateCurrency, strOptionDate, strOptionTime, strCrossDefId, strEntityName, strEntityID;
            DataTable dtInsert1 = new DataTable("dtInsert");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }

                // The loop reads the CurrencyPairMnemonic, EntityName, OptionMaturity and
                // OptionSpread columns by name from this table.
                dtInsert1 = arrayobj.ToDataTable<Update_RatesSet_OptionSpread_DetailsDTO>();
                strSQL = new StringBuilder();

                strSQL.AppendLine("select max(SalesId)+1 as SalesId from " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread with(nolock)");
                // Read once before the transaction begins. Each insert uses the current value and
                // then increments it, so three inserted rows over a table whose largest SalesId is
                // 41 get 42, 43 and 44. int.Parse throws on a non-integer result, which ends in
                // the catch and a false return.
                intSalesId = int.Parse(oDBAccess.ExecuteStringScalar(strSQL.ToString(), "0"));

                strOptionDate = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                strOptionTime = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");

                // All later statements in the loop, the lookups and existence checks included, run
                // on this accessor after the transaction begins, so the commit or rollback below
                // covers every write in the batch.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                for (int intCount = 0; intCount < dtInsert1.Rows.Count; intCount++)
                {
                    strCcyPair = dtInsert1.Rows[intCount]["CurrencyPairMnemonic"].ToString();
                    strEntityName = dtInsert1.Rows[intCount]["EntityName"].ToString();
                    // The pair is split before the emptiness check below. A value without a hyphen
                    // throws here, and the catch rolls back the whole batch.
                    string[] arrCurrency = strCcyPair.Split(char.Parse("-"));
                    prdDepositCurrency = arrCurrency[0].ToString().Trim();
                    prdAlternateCurrency = arrCurrency[1].ToString().Trim();
                    strCrossDefId = "";
                    strEntityID = "";

                    // The CrossDef ID and entity ID are looked up only when both pair and entity
                    // name are non-empty. Otherwise both stay empty strings and are bound that way
                    // in the check and the write.
                    if (strCcyPair != "" && strEntityName != "")
                    {
                        strSQL = new StringBuilder();
                        parameters = new List<IDbDataParameter>();
                        strSQL.AppendLine("SELECT ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE code =@CurrencyPairMnemonic");
                        parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", strCcyPair, DbType.String));
                        DataTable dtdefID = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
                        // Only the first matching CrossDef row is used. When none matches,
                        // CurrencyPairId is bound as an empty string.
                        if (dtdefID.Rows.Count > 0)
                        {
                            strCrossDefId = dtdefID.Rows[0]["ID"].ToString();
                        }
                        else
                        {
                            strCrossDefId = "";
                        }
                        strSQL = new StringBuilder();
                        parameters = new List<IDbDataParameter>();
                        // Entity_Id is resolved from the name in the Common database's
                        // entity_master. That resolved ID, not a value from the DTO, is what the
                        // existence check and the write both use.
                        strSQL.AppendLine("SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master with(nolock) WHERE Entity_Name =@Entity");
                        parameters.Add(oDBAccess.GetINParameter("@Entity", strEntityName, DbType.String));
                        DataTable dtEntityID = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
                        if (dtEntityID.Rows.Count > 0)
                        {
                            strEntityID = dtEntityID.Rows[0]["Entity_Id"].ToString();
                        }
                        else
                        {
                            strEntityID = "";
                        }
                    }
                    else
                    {
                        strCrossDefId = "";
                    }
                    strSQL = new StringBuilder();
                    parameters = new List<IDbDataParameter>();
                    strSQL.AppendLine(" SELECT ");
                    strSQL.AppendLine(" CurrencyPairMnemonic,SalesMaturity");
                    strSQL.AppendLine(" FROM ");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread  with(nolock)");
                    strSQL.AppendLine(" WHERE");
                    // The existence check uses pair, maturity and RSS_Entity_ID. The
                    // UPDATE also filters on CurrencyPairId and RSS_Entity_ID, so it changes only
                    // rows that match all four values.
                    strSQL.AppendLine(" upper(CurrencyPairMnemonic) =@CurrencyPairMnemonic");
                    strSQL.AppendLine(" AND");
                    strSQL.AppendLine(" SalesMaturity =@OptionMaturity");
                    strSQL.AppendLine(" AND RSS_Entity_ID =@strEntityID");
                    parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", dtInsert1.Rows[intCount]["CurrencyPairMnemonic"].ToString(), DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert1.Rows[intCount]["OptionMaturity"].ToString(), DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@strEntityID", strEntityID, DbType.String));
                    DataTable dtCount = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
                    parameters = new List<IDbDataParameter>();
                    // A matching row turns this DTO row into an UPDATE. No match turns it into an
                    // INSERT that takes the next SalesId from the running counter.
                    if (dtCount.Rows.Count > 0)
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread ");
                        strSQL.AppendLine(" Set SalesSpread = @OptionSpread");
                        strSQL.AppendLine(", SalesDate = @SalesDate");
                        strSQL.AppendLine(", SalesTime = @SalesTime");
                        strSQL.AppendLine(" WHERE CurrencyPairMnemonic =@CurrencyPairMnemonic");
                        strSQL.AppendLine(" AND SalesMaturity =@OptionMaturity");
                        strSQL.AppendLine(" AND CurrencyPairId =@strCcyID");
                        strSQL.AppendLine(" AND RSS_Entity_ID =@strEntityID");
                        // Missing values in a DataRow are DBNull, whose ToString gives an empty
                        // string, so a DTO with no spread binds an empty string here.
                        parameters.Add(oDBAccess.GetINParameter("@OptionSpread", dtInsert1.Rows[intCount]["OptionSpread"]?.ToString(), DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesDate", strOptionDate, DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesTime", strOptionTime, DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", dtInsert1.Rows[intCount]["CurrencyPairMnemonic"].ToString(), DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert1.Rows[intCount]["OptionMaturity"].ToString(), DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@strCcyID", strCrossDefId, DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@strEntityID", strEntityID, DbType.String));
                    }
                    else
                    {
                        strSQL = new StringBuilder();
                        strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread (");
                        strSQL.AppendLine(" RSS_Entity_ID");
                        strSQL.AppendLine(", SalesId");
                        strSQL.AppendLine(", Entity_Name");
                        strSQL.AppendLine(", CurrencyPairId");
                        strSQL.AppendLine(", SalesMaturity");
                        strSQL.AppendLine(", SalesSpread");
                        strSQL.AppendLine(", SalesDate");
                        strSQL.AppendLine(", SalesTime");
                        strSQL.AppendLine(", DepositCurrency");
                        strSQL.AppendLine(", AlternateCurrency");
                        strSQL.AppendLine(", CurrencyPairMnemonic)");
                        strSQL.AppendLine(" Values (");
                        strSQL.AppendLine(" @strEntityID");
                        strSQL.AppendLine(", @SalesId");
                        strSQL.AppendLine(", @EntityName");
                        strSQL.AppendLine(", @strCcyID");
                        strSQL.AppendLine(", @OptionMaturity");
                        strSQL.AppendLine(", @OptionSpread");
                        strSQL.AppendLine(", @SalesDate");
                        strSQL.AppendLine(", @SalesTime");
                        strSQL.AppendLine(", @DepositCurrency");
                        strSQL.AppendLine(", @AlternateCurrency");
                        strSQL.AppendLine(", @CurrencyPairMnemonic)");
                        parameters.Add(oDBAccess.GetINParameter("@strEntityID", strEntityID, DbType.String));
                        // The running counter is bound as text. Every inserted row in this batch
                        // gets a distinct value because the counter only moves forward.
                        parameters.Add(oDBAccess.GetINParameter("@SalesId", intSalesId.ToString(), DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@EntityName", dtInsert1.Rows[intCount]["EntityName"]?.ToString(), DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@strCcyID", strCrossDefId, DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert1.Rows[intCount]["OptionMaturity"]?.ToString(), DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@OptionSpread", dtInsert1.Rows[intCount]["OptionSpread"]?.ToString(), DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesDate", strOptionDate, DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesTime", strOptionTime, DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@DepositCurrency", prdDepositCurrency, DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@AlternateCurrency", prdAlternateCurrency, DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", strCcyPair, DbType.String));
                        // Only inserts move the counter, so updated rows consume no ids.
                        intSalesId = intSalesId + 1;
                    }

                    // IsSuccess is set for each row, and the first failing row ends the loop.
                    if (oDBAccess.ExecuteSQL(strSQL.ToString(), parameters.ToArray()))
                        IsSuccess = true;
                    else
                    {
                        IsSuccess = false;
                        break;
                    }
                }
                intSalesId = intSalesId - 1;

                if (IsSuccess)
                {
                    // The commit happens only when the last statement succeeded. Because any
                    // failure breaks out of the loop at once, this means every statement in the
                    // batch succeeded.
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception)
            {
                // Unlike the read methods, this catch swallows the exception after the rollback
                // and reports only false, so callers get no error message.
                oDBAccess.RollBackTransaction(true);
                return false;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }
        }

        /// <summary>
        /// DB_Update_SalesSpread_Details
        /// DB_Update_SalesSpread_Details
        /// DB_Update_SalesSpread_Details
        /// </summary>
        /// <param name="arrayobj"></param>
        /// <param name="currentDateTime"></param>
        /// <returns></returns>
        public bool DB_Update_SalesSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime)
        {
            bool IsSuccess = false;
            int intSalesId = 0;
            string strCcyPair, prdDepositCurrency, prdAlternateCurrency, strOptionDate, strOptionTime, strCrossDefId;
            DataTable dtInsert1 = new DataTable("dtInsert");
            try
            {
                if (oDBAccess == null)
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }

                // Batch save to the single-entity RatesSalesSpread table. Rows are matched by
                // mnemonic and maturity only, and no entity is looked up or written.
                dtInsert1 = arrayobj.ToDataTable<Update_RatesSet_OptionSpread_DetailsDTO>();
                strSQL = new StringBuilder();

                strSQL.AppendLine("select max(SalesId)+1 as SalesId from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSalesspread  with(nolock)");
                intSalesId = int.Parse(oDBAccess.ExecuteStringScalar(strSQL.ToString(), "0"));

                strOptionDate = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                strOptionTime = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");

                oDBAccess.BeginTransaction(OnErrorAction.RollBack);

                for (int intCount = 0; intCount < dtInsert1.Rows.Count; intCount++)
                {
                    strCcyPair = dtInsert1.Rows[intCount]["CurrencyPairMnemonic"].ToString();
                    // The same hyphen rule applies: a pair such as EUR-USD splits into EUR and
                    // USD, and a pair without a hyphen throws here and ends in a rollback.
                    string[] arrCurrency = strCcyPair.Split(char.Parse("-"));
                    prdDepositCurrency = arrCurrency[0].ToString().Trim();
                    prdAlternateCurrency = arrCurrency[1].ToString().Trim();

                    // The trimmed check lets a blank pair skip the CrossDef query and leave
                    // CurrencyPairID empty.
                    if (strCcyPair.ToString().Trim() != "")
                    {
                        strSQL = new StringBuilder();
                        parameters = new List<IDbDataParameter>();
                        strSQL.AppendLine("SELECT ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE code =@CurrencyPairMnemonic");
                        parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", strCcyPair, DbType.String));
                        DataTable dtdefID = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
                        if (dtdefID.Rows.Count > 0)
                        {
                            strCrossDefId = dtdefID.Rows[0]["ID"].ToString();
                        }
                        else
                        {
                            strCrossDefId = "";
                        }

                    }
                    else
                    {
                        strCrossDefId = "";
                    }

                    strSQL = new StringBuilder();
                    parameters = new List<IDbDataParameter>();
                    strSQL.AppendLine(" SELECT ");
                    strSQL.AppendLine(" CurrencyPairMnemonic,SalesMaturity");
                    strSQL.AppendLine(" FROM ");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..RatesSalesSpread  with(nolock)");
                    strSQL.AppendLine(" WHERE");
                    // No entity value takes part in this match. A given pair and maturity always
                    // resolve to the same rows.
                    strSQL.AppendLine(" upper(CurrencyPairMnemonic) =@CurrencyPairMnemonic");
                    strSQL.AppendLine(" AND");
                    strSQL.AppendLine(" SalesMaturity =@OptionMaturity");
                    parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", dtInsert1.Rows[intCount]["CurrencyPairMnemonic"].ToString(), DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert1.Rows[intCount]["OptionMaturity"].ToString(), DbType.String));

                    DataTable dtCount = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());

                    if (dtCount.Rows.Count > 0)
                    {
                        parameters = new List<IDbDataParameter>();
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSalesSpread ");
                        strSQL.AppendLine(" Set SalesSpread = @OptionSpread");
                        strSQL.AppendLine(", SalesDate = @SalesDate");
                        strSQL.AppendLine(", SalesTime = @SalesTime");
                        strSQL.AppendLine(" WHERE CurrencyPairMnemonic =@CurrencyPairMnemonic");
                        strSQL.AppendLine(" AND SalesMaturity =@OptionMaturity");
                        // The UPDATE also filters on CurrencyPairID. A row whose stored ID differs
                        // from the CrossDef lookup is found by the check above but is not changed.
                        strSQL.AppendLine(" AND CurrencyPairID =@strCcyID");
                        parameters.Add(oDBAccess.GetINParameter("@OptionSpread", dtInsert1.Rows[intCount]["OptionSpread"]?.ToString(), DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesDate", strOptionDate, DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesTime", strOptionTime, DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", dtInsert1.Rows[intCount]["CurrencyPairMnemonic"].ToString(), DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert1.Rows[intCount]["OptionMaturity"].ToString(), DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@strCcyID", strCrossDefId, DbType.String));
                    }
                    else
                    {
                        // This INSERT names neither SalesId nor any entity column, unlike the
                        // Rateset_Salesspread inserts.
                        strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSalesSpread (");
                        strSQL.AppendLine(" CurrencyPairID");
                        strSQL.AppendLine(", SalesMaturity");
                        strSQL.AppendLine(", SalesSpread");
                        strSQL.AppendLine(", SalesDate");
                        strSQL.AppendLine(", SalesTime");
                        strSQL.AppendLine(", DepositCurrency");
                        strSQL.AppendLine(", AlternateCurrency");
                        strSQL.AppendLine(", CurrencyPairMnemonic)");
                        strSQL.AppendLine(" Values (");
                        strSQL.AppendLine(" @strCcyID");
                        strSQL.AppendLine(", @OptionMaturity");
                        strSQL.AppendLine(", @OptionSpread");
                        strSQL.AppendLine(", @SalesDate");
                        strSQL.AppendLine(", @SalesTime");
                        strSQL.AppendLine(", @DepositCurrency");
                        strSQL.AppendLine(", @AlternateCurrency");
                        strSQL.AppendLine(", @CurrencyPairMnemonic)");
                        parameters.Add(oDBAccess.GetINParameter("@strCcyID", strCrossDefId, DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@OptionSpread", dtInsert1.Rows[intCount]["OptionSpread"]?.ToString(), DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesDate", strOptionDate, DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesTime", strOptionTime, DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@DepositCurrency", prdDepositCurrency, DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@AlternateCurrency", prdAlternateCurrency, DbType.String));
                    }

                    // IsSuccess is set for each row, and the first failing row ends the loop.
                    if (oDBAccess.ExecuteSQL(strSQL.ToString(), parameters.ToArray()))
                        IsSuccess = true;
                    else
                    {
                        IsSuccess = false;
                        break;
                    }
                }

                if (IsSuccess)
                {
                    // Reached only when the loop ran at least once and no statement failed. An
                    // empty input array falls through to the rollback and returns false.
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true);
                    return false;
                }

            }
            catch (Exception)
            {
                // As in the entity-aware batch, any exception ends in a rollback and a plain
                // false, with the error itself discarded.
                oDBAccess.RollBackTransaction(true);
                return false;
            }
            finally
            {
                oDBAccess = null;
                strSQL = null;
            }

        }
   }
}
