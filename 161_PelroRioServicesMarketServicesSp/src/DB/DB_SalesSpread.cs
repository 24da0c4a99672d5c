/*
 * Reads and writes FX sales-spread data. It lists quoted maturity days and active FX currency
 * pairs with their spreads, and finds pairs that have no spread row for an entity. It also adds
 * placeholder spread rows and saves edited spreads inside a transaction. Each method gets a
 * database accessor from the factory when the shared field is null, builds SQL in the shared
 * StringBuilder, and clears both fields in finally, so every call starts with a fresh accessor.
 * Read and insert methods wrap failures in a new Exception and rethrow, while the two batch save
 * methods catch everything, roll back and return false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    /// <summary>
    /// Data-access helper whose three fields hold working state for one call only. Each method
    /// replaces the fields it uses before reading them, so no method depends on a value left by an
    /// earlier call.
    /// </summary>
    [Serializable]
    class DB_SalesSpread
    {
        private List<IDbDataParameter> parameters;
        /// <summary>
        /// SQL text under construction. Each statement starts from a new StringBuilder, and
        /// whatever it holds at the execute call is what runs.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Created lazily from the factory and set back to null in every finally block. The
        /// database it is opened for differs by method, but every query also names its database
        /// explicitly with the DB..Table prefix.
        /// </summary>
        private IFINIQDBAccess oDBAccess; 
        /// <summary>
        /// Returns the Quoted_Days values from Common_Data as a one-column table. Any failure is
        /// rethrown wrapped with this method's name.
        /// </summary>
        public DataTable DB_GetQuotedDays_SalesSpread()
        {
            DataTable dt_QuotedDaysList;
            DataTable dt_Dummy = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)// Create DBAccess object
                {
                    // Opened for the common database, which is where Common_Data is read from.
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data  " + DB_Com_Methods.WNLC()); // WITH (NOLOCK)
                strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Days'");
                // The convert makes the sort numeric: values 1, 7 and 30 come out in that order,
                // not in the text order 1, 30, 7. A value that cannot convert to an integer makes
                // the query fail, and the failure reaches the catch below.
                strSQL.AppendLine(" ORDER BY convert(integer,Data_Value)");
                dt_QuotedDaysList = oDBAccess.GetDataTable(strSQL.ToString());
                return dt_QuotedDaysList;
            }
            catch (Exception ex)
            {
                // GetBaseException supplies the innermost message for the text, while the caught
                // exception is kept as InnerException.
                throw new Exception("Error while DB_GetQuotedDays_SalesSpread : " + ex.GetBaseException().Message, ex);
            }
            finally
            {
                // Clearing here, on success or failure, makes the next call create a new accessor.
                oDBAccess = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Lists active FX pairs from CrossDef left-joined to their spread rows, giving one row per
        /// pair and maturity. strEnableMultiEntity chooses the source. "YES" or "Y", in any case
        /// and with surrounding spaces, reads Rateset_Salesspread filtered to I_vntROS_Entity_ID
        /// and adds the entity columns. Any other value reads RatesSalesspread with no entity
        /// filter. A null strEnableMultiEntity throws on Trim, and the catch rethrows it wrapped.
        /// </summary>
        public DataTable DB_GetCcyPair_Spreads_SalesSpread(int I_vntROS_Entity_ID, string strEnableMultiEntity)
        {
            DataTable dt_CcyPair_Hedge_List;
            DataTable dt_Dummy = new DataTable("Dummy");
            try
            {
                if (oDBAccess == null)// Create DBAccess object
                {
                    // Opened for the definition database; the rates table is still reached through
                    // its explicit database prefix.
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                strSQL = new StringBuilder();


                strSQL.AppendLine(" SELECT CD.Code, ");
                strSQL.AppendLine(" CD.AssetOrder , ");
                strSQL.AppendLine(" CD.TypeAsset , ");
                strSQL.AppendLine(" CS.CurrencyPairMnemonic, ");
                strSQL.AppendLine(" CS.SalesMaturity, ");
                strSQL.AppendLine(" CS.SalesSpread");
                // The same YES/Y test appears three times. All three must agree, because the
                // entity columns selected here come from the Rateset_Salesspread join chosen below
                // and are filtered further down.
                if (strEnableMultiEntity.Trim().ToUpper() == "YES" || strEnableMultiEntity.Trim().ToUpper() == "Y")
                {
                    strSQL.AppendLine(" ,CS.Entity_Name ,CS.RSS_Entity_ID");
                }
                strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD with(nolock) ");
                // The outer join keeps pairs with no spread rows, giving them null spread columns.
                // In multi-entity mode, however, the entity condition sits in WHERE, so those
                // unmatched pairs drop out and only pairs with a row for that entity remain.
                strSQL.AppendLine("LEFT OUTER JOIN ");
                if (strEnableMultiEntity.Trim().ToUpper() == "YES" || strEnableMultiEntity.Trim().ToUpper() == "Y")
                {
                    strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread CS with(nolock)");
                }
                else
                {
                    strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..RatesSalesspread CS with(nolock) ");
                }
                strSQL.AppendLine(" ON CD.Code = CS.CurrencyPairMnemonic");
                strSQL.AppendLine(" Where CD.ActivationFlag = 1");
                strSQL.AppendLine(" AND CD.TypeAsset = 'FX'");
                if (strEnableMultiEntity.Trim().ToUpper() == "YES" || strEnableMultiEntity.Trim().ToUpper() == "Y")
                {
                    // The entity id is an int, so the appended text holds only digits and a
                    // possible minus sign. For example, 3 produces " AND CS.RSS_Entity_ID =3".
                    strSQL.AppendLine(" AND CS.RSS_Entity_ID =" + I_vntROS_Entity_ID.ToString());
                }
                // Rows are ordered by pair code, then numerically by maturity, so maturities 7 and
                // 30 for one pair come out in that order.
                strSQL.AppendLine(" ORDER BY CD.Code,convert(int,CS.SalesMaturity)");
                dt_CcyPair_Hedge_List = oDBAccess.GetDataTable(strSQL.ToString());
                return dt_CcyPair_Hedge_List;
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
        /// Returns the full CrossDef rows for active FX pairs that have no row in
        /// Rateset_Salesspread for the given entity, ordered by code. Failures are rethrown wrapped
        /// with this method's name.
        /// </summary>
        public DataTable DB_SalesSpreadCrossDefCcy(int I_ROS_Entity_ID)
        {
            DataTable dt_Common_Data;
            DataTable dt_Dummy = new DataTable("Dummy");
            parameters = new List<IDbDataParameter>();
            try
            {
                if (oDBAccess == null) // Create DBAccess object
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef  " + DB_Com_Methods.WNLC() + " WHERE code not in ("); // WITH (NOLOCK)
                strSQL.AppendLine(" SELECT CurrencyPairMnemonic FROM " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread " + DB_Com_Methods.WNLC());
                // A pair counts as present if it has a row under this entity for any maturity. One
                // such row is enough to leave the pair out of the result.
                strSQL.AppendLine(" WHERE RSS_Entity_ID=@I_ROS_Entity_ID) AND activationflag=1 AND typeasset='FX'");
                strSQL.AppendLine(" ORDER BY code");
                // The entity id is bound as a string parameter here, not concatenated into the
                // text as in the method above.
                parameters.Add(oDBAccess.GetINParameter("@I_ROS_Entity_ID", I_ROS_Entity_ID.ToString(), System.Data.DbType.String));
                dt_Common_Data = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
                return dt_Common_Data;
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
        /// Adds one placeholder row to Rateset_Salesspread for a pair, entity and maturity when
        /// none exists yet. The row gets an empty SalesSpread and the current time in SalesDate and
        /// SalesTime. Returns what ExecuteSQL reports, and any exception is rethrown wrapped.
        /// </summary>
        public bool DB_InsertMissingCcyPair_In_Rateset_Salesspread(string I_intCcyPairID, string I_strCcyPair, string I_strEntityName, string I_intROS_Entity_ID, string I_Data_Value, System.DateTime currentDateTime)
        {
            string currentDateTimeString;
            string tmpWrkCurrentDateTimeString;
            DataTable dt_Dummy = new DataTable("Dummy");
            try
            {
                // Both strings use the same format, so SalesDate and SalesTime receive identical
                // date-and-time text. MMM writes the month's abbreviated name in the current
                // culture.
                currentDateTimeString = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                tmpWrkCurrentDateTimeString = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                if (oDBAccess == null) // Create DBAccess object
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                string[] arrStr;
                // I_strCcyPair must contain "-": "EUR-USD" gives Deposit "EUR" and Alternate
                // "USD". A pair with no "-" yields a single element, so arrStr[1] throws and the
                // catch rethrows it. Text after a second "-" is ignored.
                arrStr = I_strCcyPair.Split(char.Parse("-"));
                string Deposit = arrStr[0].ToString().Trim();
                string Alternate = arrStr[1].ToString().Trim();
                strSQL = new StringBuilder();
                // The new SalesId is the table's current maximum plus one, read before the
                // existence check. With a maximum of 41, the inserted row gets 42.
                strSQL.AppendLine("select max(SalesId)+1 as SalesId from " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread");
                string SalesID = oDBAccess.ExecuteStringScalar(strSQL.ToString(), "0");
                strSQL = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                strSQL.AppendLine(" SELECT * From ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread");
                strSQL.AppendLine(" WHERE");
                strSQL.AppendLine(" upper(CurrencyPairMnemonic) =@I_strCcyPair");
                strSQL.AppendLine(" AND");
                strSQL.AppendLine(" RSS_Entity_ID =  @I_intROS_Entity_ID");
                strSQL.AppendLine(" AND SalesMaturity = @I_Data_Value");
                // The three values that identify an existing row are all bound as strings,
                // including the entity id and the maturity.
                parameters.Add(oDBAccess.GetINParameter("@I_strCcyPair", I_strCcyPair, System.Data.DbType.String));
                parameters.Add(oDBAccess.GetINParameter("@I_intROS_Entity_ID", I_intROS_Entity_ID, System.Data.DbType.String));
                parameters.Add(oDBAccess.GetINParameter("@I_Data_Value", I_Data_Value, System.Data.DbType.String));
                // The INSERT is built only when no row already holds this pair, entity and
                // maturity. Otherwise strSQL still holds the SELECT, and that SELECT is what
                // ExecuteSQL runs below.
                if (oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray()).Rows.Count <= 0)
                {
                    strSQL = new StringBuilder();
                    parameters = new List<IDbDataParameter>();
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
                    strSQL.AppendLine("@I_intROS_Entity_ID");
                    strSQL.AppendLine(", @SalesID");
                    strSQL.AppendLine(", @I_strEntityName");
                    strSQL.AppendLine(", @I_intCcyPairID");
                    strSQL.AppendLine(", @I_Data_Value");
                    // SalesSpread is written as an empty string literal, so the new row has its
                    // keys, dates and currencies but no spread value yet.
                    strSQL.AppendLine(", " + "''");
                    strSQL.AppendLine(", @SalesDate");
                    strSQL.AppendLine(", @SalesTime");
                    strSQL.AppendLine(", @Deposit");
                    strSQL.AppendLine(", @Alternate");
                    strSQL.AppendLine(", @I_strCcyPair)");
                    // The ?? binds an empty string when the entity id is null, whereas the
                    // existence check above binds it as given.
                    parameters.Add(oDBAccess.GetINParameter("@I_intROS_Entity_ID", I_intROS_Entity_ID ?? "", System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@SalesID", SalesID, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@I_strEntityName", I_strEntityName, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@I_intCcyPairID", I_intCcyPairID, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@I_Data_Value", I_Data_Value, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@SalesDate", currentDateTimeString, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@SalesTime", tmpWrkCurrentDateTimeString, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@Deposit", Deposit, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@Alternate", Alternate, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@I_strCcyPair", I_strCcyPair, System.Data.DbType.String));
                    SalesID += 1;
                }
                if (oDBAccess.ExecuteSQL(strSQL.ToString(), parameters.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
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
        /// Follows the same steps and gives the same result as
        /// DB_InsertMissingCcyPair_In_Rateset_Salesspread above, including the split on "-", the
        /// max-plus-one SalesId, the empty SalesSpread and the existence-dependent statement. The
        /// differences are that both reads here use with(nolock) and failures are wrapped with this
        /// method's own name.
        /// </summary>
        public bool DB_InsertMissingCcyPair_In_Rateset_Salespread(string I_intCcyPairID, string I_strCcyPair, string I_strEntityName, string I_intROS_Entity_ID, string I_Data_Value, System.DateTime currentDateTime)
        {
            string currentDateTimeString;
            string tmpWrkCurrentDateTimeString;
            DataTable dt_Dummy = new DataTable("Dummy");
            try
            {
                currentDateTimeString = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                tmpWrkCurrentDateTimeString = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                if (oDBAccess == null) // Create DBAccess object
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                string[] arrStr;
                // The same "-" rule applies: a pair without it throws at arrStr[1] and is rethrown
                // wrapped.
                arrStr = I_strCcyPair.Split(char.Parse("-"));
                string Deposit = arrStr[0].ToString().Trim();
                string Alternate = arrStr[1].ToString().Trim();
                strSQL = new StringBuilder();
                strSQL.AppendLine("select max(SalesId)+1 as SalesId from " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread  with(nolock)");
                string SalesID = oDBAccess.ExecuteStringScalar(strSQL.ToString(), "0");
                strSQL = new StringBuilder();
                parameters = new List<IDbDataParameter>();
                strSQL.AppendLine(" SELECT * From ");
                strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread  with(nolock)");
                strSQL.AppendLine(" WHERE");
                strSQL.AppendLine(" upper(CurrencyPairMnemonic) =@I_strCcyPair");
                strSQL.AppendLine(" AND");
                strSQL.AppendLine(" RSS_Entity_ID =  @I_intROS_Entity_ID");
                strSQL.AppendLine(" AND SalesMaturity = @I_Data_Value");
                parameters.Add(oDBAccess.GetINParameter("@I_strCcyPair", I_strCcyPair, System.Data.DbType.String));
                parameters.Add(oDBAccess.GetINParameter("@I_intROS_Entity_ID", I_intROS_Entity_ID, System.Data.DbType.String));
                parameters.Add(oDBAccess.GetINParameter("@I_Data_Value", I_Data_Value, System.Data.DbType.String));
                if (oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray()).Rows.Count <= 0)
                {
                    strSQL = new StringBuilder();
                    parameters = new List<IDbDataParameter>();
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
                    strSQL.AppendLine("@I_intROS_Entity_ID");
                    strSQL.AppendLine(", @SalesID");
                    strSQL.AppendLine(", @I_strEntityName");
                    strSQL.AppendLine(", @I_intCcyPairID");
                    strSQL.AppendLine(", @I_Data_Value");
                    strSQL.AppendLine(", " + "''");
                    strSQL.AppendLine(", @SalesDate");
                    strSQL.AppendLine(", @SalesTime");
                    strSQL.AppendLine(", @Deposit");
                    strSQL.AppendLine(", @Alternate");
                    strSQL.AppendLine(", @I_strCcyPair)");
                    parameters.Add(oDBAccess.GetINParameter("@I_intROS_Entity_ID", I_intROS_Entity_ID ?? "", System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@SalesID", SalesID, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@I_strEntityName", I_strEntityName, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@I_intCcyPairID", I_intCcyPairID, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@I_Data_Value", I_Data_Value, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@SalesDate", currentDateTimeString, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@SalesTime", tmpWrkCurrentDateTimeString, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@Deposit", Deposit, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@Alternate", Alternate, System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@I_strCcyPair", I_strCcyPair, System.Data.DbType.String));
                    SalesID += 1;
                }
                if (oDBAccess.ExecuteSQL(strSQL.ToString(), parameters.ToArray()))
                {
                    return true;
                }
                else
                {
                    return false;
                }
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
        /// Saves a batch of edited spreads into Rateset_Salesspread in one transaction. Each DTO
        /// row either updates the matching pair, maturity and entity row or inserts a new one.
        /// Returns true only when at least one row was processed and every statement succeeded. An
        /// empty array leaves status false, so it is rolled back and returns false, and any
        /// exception also rolls back and returns false instead of rethrowing.
        /// </summary>
        public bool DB_Update_RatesSet_SalesSpread_Details(PelroRio.Services.MarketServices.DataContract.Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, System.DateTime currentDateTime)
        {
            bool status = false;
            int msOptionId;
            string Deposit;
            string CurrencyPairMnemonic;
            string Alternate;
            string strCcyID;
            string strEntityName;
            string strEntityId;
            DataTable dtInsert = new DataTable("dtInsert");
            try
            {
                if (oDBAccess == null) // Create DBAccess object
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                // Copies the DTOs into a DataTable. The loop reads the CurrencyPairMnemonic,
                // EntityName, OptionMaturity and OptionSpread columns from it.
                dtInsert = arrayobj.ToDataTable<PelroRio.Services.MarketServices.DataContract.Update_RatesSet_OptionSpread_DetailsDTO>();
                strSQL = new StringBuilder();
                strSQL.AppendLine("select max(SalesId)+1 as SalesId from " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread with(nolock)");
                // The next SalesId is read once, before the loop, and is advanced in memory for
                // each insert. A result that is not an integer makes int.Parse throw, which goes
                // to the catch and returns false.
                msOptionId = int.Parse(oDBAccess.ExecuteStringScalar(strSQL.ToString(), "0"));
                string currentDateTimeString = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                string tmpWrkCurrentDateTimeString = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                // Every lookup and write in the loop uses this accessor after BeginTransaction.
                // The writes of earlier rows are therefore part of the one transaction that is
                // committed or rolled back at the end.
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                for (int i = 0; i < dtInsert.Rows.Count; i++)
                {
                    CurrencyPairMnemonic = dtInsert.Rows[i]["CurrencyPairMnemonic"]?.ToString();
                    strEntityName = dtInsert.Rows[i]["EntityName"].ToString();
                    // The pair needs a "-", as in the insert methods. A pair without one throws
                    // here and ends the whole batch through the catch.
                    string[] arrStr = CurrencyPairMnemonic.Split(char.Parse("-"));
                    Deposit = arrStr[0].ToString().Trim();
                    Alternate = arrStr[1].ToString().Trim();
                    strCcyID = "";
                    strEntityId = "";
                    // The CrossDef ID and the entity id are looked up only when both the pair and
                    // the entity name are non-empty; otherwise both stay empty strings.
                    if (CurrencyPairMnemonic != "" && strEntityName != "")
                    {
                        strSQL = new StringBuilder();
                        parameters = new List<IDbDataParameter>();
                        // Maps the pair code to its CrossDef ID, taking the first matching row.
                        // When nothing matches, an empty string is bound in its place below.
                        strSQL.AppendLine("SELECT ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE code =@CurrencyPairMnemonic");
                        parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", (string)CurrencyPairMnemonic, System.Data.DbType.String));
                        DataTable dtCcy = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
                        if (dtCcy.Rows.Count > 0)
                        {
                            strCcyID = dtCcy.Rows[0]["ID"].ToString();
                        }
                        else
                        {
                            strCcyID = "";
                        }
                        strSQL = new StringBuilder();
                        parameters = new List<IDbDataParameter>();
                        // Maps the entity name to Entity_Id from the common database's
                        // entity_master, taking the first matching row. The resulting id narrows
                        // the existence check, the UPDATE and the INSERT.
                        strSQL.AppendLine("SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master with(nolock) WHERE Entity_Name =@Entity");
                        parameters.Add(oDBAccess.GetINParameter("@Entity", strEntityName, System.Data.DbType.String));
                        DataTable dtEntity = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
                        if (dtEntity.Rows.Count > 0)
                        {
                            strEntityId = dtEntity.Rows[0]["Entity_Id"].ToString();
                        }
                        else
                        {
                            strEntityId = "";
                        }
                    }
                    else
                    {
                        strCcyID = "";
                    }

                    // This existence check matches pair, maturity and entity, as the UPDATE is
                    // narrowed by entity.
                    strSQL = new StringBuilder();
                    parameters = new List<IDbDataParameter>();
                    strSQL.AppendLine(" SELECT ");
                    strSQL.AppendLine(" CurrencyPairMnemonic,SalesMaturity");
                    strSQL.AppendLine(" FROM ");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread  with(nolock)");
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine(" upper(CurrencyPairMnemonic) =@CurrencyPairMnemonic");
                    strSQL.AppendLine(" AND");
                    strSQL.AppendLine(" SalesMaturity =@OptionMaturity");
                    strSQL.AppendLine(" AND RSS_Entity_ID =@strEntityID");
                    // The raw cell text is bound here, not the trimmed Deposit and Alternate
                    // parts, so the comparison uses the mnemonic exactly as the caller sent it.
                    parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", dtInsert.Rows[i]["CurrencyPairMnemonic"].ToString(), System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert.Rows[i]["OptionMaturity"].ToString(), System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@strEntityID", strEntityId, System.Data.DbType.String));
                    DataTable dt_RatesSet_Options;
                    dt_RatesSet_Options = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
                    // A fresh list is created here so the UPDATE or INSERT does not inherit the
                    // three bind values of the existence check.
                    parameters = new List<IDbDataParameter>();
                    if (dt_RatesSet_Options.Rows.Count > 0)
                    {
                        // The UPDATE also requires CurrencyPairId to equal the looked-up id. The
                        // existence check does not apply that condition, so a row found there but
                        // stored under another id is left unchanged.
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..Rateset_Salesspread ");
                        strSQL.AppendLine(" Set SalesSpread =@OptionSpread");
                        strSQL.AppendLine(", SalesDate =@SalesDate");
                        strSQL.AppendLine(", SalesTime =@SalesTime");
                        strSQL.AppendLine(" WHERE CurrencyPairMnemonic =@CurrencyPairMnemonic");
                        strSQL.AppendLine(" AND SalesMaturity =@OptionMaturity");
                        strSQL.AppendLine(" AND CurrencyPairId =@strCcyID");
                        strSQL.AppendLine(" AND RSS_Entity_ID =@strEntityID");
                        // The spread, maturity and pair are all bound as strings, with the same
                        // timestamp text used for every row in the batch.
                        parameters.Add(oDBAccess.GetINParameter("@OptionSpread", dtInsert.Rows[i]["OptionSpread"]?.ToString(), System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesDate", currentDateTimeString, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesTime", tmpWrkCurrentDateTimeString, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", dtInsert.Rows[i]["CurrencyPairMnemonic"].ToString(), System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert.Rows[i]["OptionMaturity"].ToString(), System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@strCcyID", strCcyID, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@strEntityID", strEntityId, System.Data.DbType.String));
                    }
                    else
                    {
                        // The new row takes the current msOptionId as SalesId, the looked-up
                        // entity and CrossDef ids, and the row's own spread and maturity. Deposit
                        // and Alternate come from the split pair.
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
                        strSQL.AppendLine("@strEntityID");
                        strSQL.AppendLine(", @SalesId");
                        strSQL.AppendLine(", @EntityName");
                        strSQL.AppendLine(", @strCcyID");
                        strSQL.AppendLine(", @OptionMaturity");
                        strSQL.AppendLine(", @OptionSpread");
                        strSQL.AppendLine(", @SalesDate");
                        strSQL.AppendLine(", @SalesTime");
                        strSQL.AppendLine(", @Deposit");
                        strSQL.AppendLine(", @Alternate");
                        strSQL.AppendLine(", @CurrencyPairMnemonic)");
                        parameters.Add(oDBAccess.GetINParameter("@strEntityID", strEntityId, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesId", msOptionId.ToString(), System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@EntityName", dtInsert.Rows[i]["EntityName"]?.ToString(), System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@strCcyID", strCcyID, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert.Rows[i]["OptionMaturity"]?.ToString(), System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@OptionSpread", dtInsert.Rows[i]["OptionSpread"]?.ToString(), System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesDate", currentDateTimeString, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesTime", tmpWrkCurrentDateTimeString, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@Deposit", Deposit, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@Alternate", Alternate, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", CurrencyPairMnemonic, System.Data.DbType.String));
                        // Advanced only after an insert, so rows inserted in the same batch get
                        // consecutive ids. For example, with a start of 42, two inserts use 42 and
                        // 43, while updates in between consume none.
                        msOptionId += 1;
                    }
                    // Returns false rather than throwing on a failed statement, and the first
                    // failing row ends the loop.
                    if (oDBAccess.ExecuteSQL(strSQL.ToString(), parameters.ToArray()))
                    {
                        status = true;
                    }
                    else
                    {
                        status = false;
                        break;
                    }
                }
                msOptionId -= 1;
                // status reflects the last statement run. Because a failure breaks the loop, true
                // here means every row succeeded.
                if (status)
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true); // Commit transaction & clear DBaccess object
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true); // RollBack transaction & clear DBaccess object
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so the caller sees only false and no message.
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
        /// Single-entity variant of the save, against RatesSalesspread. There is no entity lookup
        /// or filter, and inserts do not write SalesId. The empty-input, first-failure and rollback
        /// rules match the method above.
        /// </summary>
        public bool DB_Update_SalesSpread_Details(PelroRio.Services.MarketServices.DataContract.Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, System.DateTime currentDateTime)
        {
            bool status = false;
            int msOptionId;
            string Deposit;
            string CurrencyPairMnemonic;
            string Alternate;
            string strCcyID;
            DataTable dtInsert = new DataTable("dtInsert");
            try
            {
                if (oDBAccess == null) // Create DBAccess object
                {
                    oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }
                dtInsert = arrayobj.ToDataTable<PelroRio.Services.MarketServices.DataContract.Update_RatesSet_OptionSpread_DetailsDTO>();
                strSQL = new StringBuilder();
                // The maximum is read from RatesSalesspread and parsed as in the method above, so
                // a non-integer result goes to the catch and returns false.
                strSQL.AppendLine("select max(SalesId)+1 as SalesId from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSalesspread  with(nolock)");
                msOptionId = int.Parse(oDBAccess.ExecuteStringScalar(strSQL.ToString(), "0"));
                string currentDateTimeString = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                string tmpWrkCurrentDateTimeString = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                oDBAccess.BeginTransaction(OnErrorAction.RollBack);
                for (int i = 0; i < dtInsert.Rows.Count; i++)
                {
                    CurrencyPairMnemonic = dtInsert.Rows[i]["CurrencyPairMnemonic"]?.ToString();
                    string[] arrStr = CurrencyPairMnemonic.Split(char.Parse("-"));
                    Deposit = arrStr[0].ToString().Trim();
                    Alternate = arrStr[1].ToString().Trim();
                    // Here only the pair is required for the CrossDef ID lookup, and an empty pair
                    // leaves strCcyID empty.
                    if (CurrencyPairMnemonic.ToString().Trim() != "")
                    {
                        strSQL = new StringBuilder();
                        parameters = new List<IDbDataParameter>();
                        strSQL.AppendLine("SELECT ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE code =@CurrencyPairMnemonic");
                        parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", CurrencyPairMnemonic, System.Data.DbType.String));
                        DataTable dtCcy = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
                        if (dtCcy.Rows.Count > 0)
                        {
                            strCcyID = dtCcy.Rows[0]["ID"].ToString();
                        }
                        else
                        {
                            strCcyID = "";
                        }
                    }
                    else
                    {
                        strCcyID = "";
                    }

                    // Existence is decided by pair and maturity alone, since this table is read
                    // without any entity condition.
                    strSQL = new StringBuilder();
                    parameters = new List<IDbDataParameter>();
                    strSQL.AppendLine(" SELECT ");
                    strSQL.AppendLine(" CurrencyPairMnemonic,SalesMaturity");
                    strSQL.AppendLine(" FROM ");
                    strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..RatesSalesSpread  with(nolock)");
                    strSQL.AppendLine(" WHERE");
                    strSQL.AppendLine(" upper(CurrencyPairMnemonic) =@CurrencyPairMnemonic");
                    strSQL.AppendLine(" AND");
                    strSQL.AppendLine(" SalesMaturity =@OptionMaturity");
                    parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", dtInsert.Rows[i]["CurrencyPairMnemonic"].ToString(), System.Data.DbType.String));
                    parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert.Rows[i]["OptionMaturity"].ToString(), System.Data.DbType.String));
                    DataTable dt_RatesSet_Options;
                    dt_RatesSet_Options = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
                    if (dt_RatesSet_Options.Rows.Count > 0)
                    {
                        // The UPDATE adds CurrencyPairID to the match, so a row found by the check
                        // but stored under a different id is not changed.
                        parameters = new List<IDbDataParameter>();
                        strSQL = new StringBuilder();
                        strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSalesSpread ");
                        strSQL.AppendLine(" Set SalesSpread =@OptionSpread");
                        strSQL.AppendLine(", SalesDate =@SalesDate");
                        strSQL.AppendLine(", SalesTime =@SalesTime");
                        strSQL.AppendLine(" WHERE CurrencyPairMnemonic =@CurrencyPairMnemonic");
                        strSQL.AppendLine(" AND SalesMaturity =@OptionMaturity");
                        strSQL.AppendLine(" AND CurrencyPairID =@strCcyID");
                        parameters.Add(oDBAccess.GetINParameter("@OptionSpread", dtInsert.Rows[i]["OptionSpread"]?.ToString(), System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesDate", currentDateTimeString, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesTime", tmpWrkCurrentDateTimeString, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", dtInsert.Rows[i]["CurrencyPairMnemonic"].ToString(), System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert.Rows[i]["OptionMaturity"].ToString(), System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@strCcyID", strCcyID, System.Data.DbType.String));
                    }
                    else
                    {
                        // The INSERT writes no SalesId and puts the CrossDef ID into
                        // CurrencyPairID, with Deposit and Alternate taken from the split pair.
                        parameters = new List<IDbDataParameter>();
                        strSQL = new StringBuilder();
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
                        strSQL.AppendLine("@strCcyID");
                        strSQL.AppendLine(", @OptionMaturity");
                        strSQL.AppendLine(", @OptionSpread");
                        strSQL.AppendLine(", @SalesDate");
                        strSQL.AppendLine(", @SalesTime");
                        strSQL.AppendLine(", @Deposit");
                        strSQL.AppendLine(", @Alternate");
                        strSQL.AppendLine(", @CurrencyPairMnemonic)");
                        parameters.Add(oDBAccess.GetINParameter("@strCcyID", strCcyID, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert.Rows[i]["OptionMaturity"]?.ToString(), System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@OptionSpread", dtInsert.Rows[i]["OptionSpread"]?.ToString(), System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesDate", currentDateTimeString, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@SalesTime", tmpWrkCurrentDateTimeString, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@Deposit", Deposit, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@Alternate", Alternate, System.Data.DbType.String));
                        parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", CurrencyPairMnemonic, System.Data.DbType.String));
                    }
                    // status is set for each row, and the first failing row ends the loop.
                    if (oDBAccess.ExecuteSQL(strSQL.ToString(), parameters.ToArray()))
                    {
                        status = true;
                    }
                    else
                    {
                        status = false;
                        break;
                    }
                }
                // The batch commits only when the last statement run succeeded, which, given the
                // break above, means every row did.
                if (status)
                {
                    oDBAccess.CommitTransaction(OnErrorAction.RollBack, true); // Commit transaction & clear DBaccess object
                    return true;
                }
                else
                {
                    oDBAccess.RollBackTransaction(true); // RollBack transaction & clear DBaccess object
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a pair without "-", rolls back the batch and
                // returns false instead of rethrowing.
                oDBAccess.RollBackTransaction(true);
                return false;
            }
            finally
            {
                // Cleared on every exit path, so the next call opens a new accessor instead of
                // reusing one whose transaction has ended.
                oDBAccess = null;
                strSQL = null;
            }
        }
    }
}
