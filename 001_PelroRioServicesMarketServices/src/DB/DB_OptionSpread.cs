/*
 * Reads and writes FX option spread data across the definition, common and rates databases, using
 * accessors from PELRORIO_DB_FACTORY. Read methods build a SQL string, bind any caller values as
 * string parameters and return a DataTable or an integer. Write methods turn DTO arrays into a
 * DataTable and handle it row by row inside one transaction: they look up related IDs, check for
 * an existing row, then issue an UPDATE or an INSERT. All methods share the three instance fields.
 * Each method creates the accessor when it is null and clears the accessor and SQL builder in
 * finally, so every call starts with a new accessor and calls on one instance must not overlap.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.MarketServices.DataContract;

namespace PelroRio.Services.MarketServices.DB
{
	[Serializable]
	internal class DB_OptionSpread
	{
		/// <summary>
		/// Holds the SQL text of the statement being built. Methods replace it with a new builder
		/// before a statement and set it to null when they exit.
		/// </summary>
		private StringBuilder strSQL;
		/// <summary>
		/// Created on demand at the start of each method from the database that method names. It is
		/// set to null in finally, so no accessor outlives a call.
		/// </summary>
		private IFINIQDBAccess oDBAccess;
		/// <summary>
		/// Parameter list for the current statement. It is rebuilt before each statement so that
		/// names bound for an earlier statement are not sent again.
		/// </summary>
		private List<IDbDataParameter> parameters;


		/// <summary>
		/// Returns active FX crossdef rows whose code has no rateset_optionspread row yet for the
		/// given entity, ordered by code, which gives the pairs still lacking spreads for that
		/// entity. Any failure is rethrown with the method name and the innermost message, and the
		/// original exception is kept as the inner exception.
		/// </summary>
		public DataTable DB_CrossDefCcy(int I_ROS_Entity_ID)
		{
			new System.Data.DataTable("Dummy");
			try
			{

				if (oDBAccess == null)
					oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				strSQL = new StringBuilder();
				parameters = new List<System.Data.IDbDataParameter>();

				// Database names are concatenated into the text from PELRORIO_DBN, while the
				// entity ID goes in as a bound parameter converted to string.
				strSQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef  " + DB_Com_Methods.WNLC() + " WHERE code not in (");
				strSQL.AppendLine(" SELECT CurrencyPairMnemonic FROM " + PELRORIO_DBN.Instance().RatesDBName + "..rateset_optionspread " + DB_Com_Methods.WNLC());
				strSQL.AppendLine(" WHERE ROS_Entity_ID= @I_ROS_Entity_ID) AND activationflag=1 AND typeasset='FX'");
				strSQL.AppendLine(" ORDER BY code");
				parameters.Add(oDBAccess.GetINParameter("@I_ROS_Entity_ID", (I_ROS_Entity_ID).ToString(), DbType.String));
				return oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
			}
			catch (Exception ex)
			{
				throw new Exception("Error while DB_CrossDefCcy : " + ex.GetBaseException().Message.ToString(), ex);
			}
			finally
			{
				// Clearing the accessor here makes the next call on this instance fetch a new one
				// from the factory.
				oDBAccess = null;
				strSQL = null;
			}
		}
		/// <summary>
		/// Returns the Data_Value column of Common_Data rows of type Quoted_Days. The values are
		/// stored as text, and the ORDER BY converts them to integers so they sort by value, e.g.
		/// 7, 30, 365 instead of the text order 30, 365, 7. A value that is not an integer makes
		/// the query fail, which surfaces as the wrapped exception.
		/// </summary>
		public DataTable DB_GetQuotedDays_OptionSpread()
		{
			new System.Data.DataTable("Dummy");
			try
			{

				if (oDBAccess == null)
					oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

				strSQL = new System.Text.StringBuilder();

				strSQL.AppendLine("SELECT Data_Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data  " + DB_Com_Methods.WNLC());
				strSQL.AppendLine(" WHERE Data_Type = 'Quoted_Days'");
				strSQL.AppendLine(" ORDER BY convert(integer,Data_Value)");
				return oDBAccess.GetDataTable(strSQL.ToString());
			}
			catch (Exception ex)
			{
				throw new Exception("Error while DB_GetQuotedDays_OptionSpread : " + ex.GetBaseException().Message.ToString(), ex);
			}
			finally
			{
				oDBAccess = null;
				strSQL = null;
			}
		}
		/// <summary>
		/// Returns how many active FX assets AssetDef holds as a single integer. COUNT(Code) counts
		/// rows with a non-null Code and yields one row, so DISTINCT does not change the result.
		/// </summary>
		public int DB_GetCCyCount()
		{
			new System.Data.DataTable("Dummy");
			try
			{

				if (oDBAccess == null)
					oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				strSQL = new System.Text.StringBuilder();

				strSQL.AppendLine(" select distinct count(Code) as Code from " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef AD with(nolock)");
				strSQL.AppendLine(" WHERE AD.ActivationFlag = 1");
				strSQL.AppendLine(" AND AD.TypeMarket = 'FX' ");
				strSQL.AppendLine(" AND AD.TypeAsset = 'FX'");

				return oDBAccess.ExecuteIntegerScalar(strSQL.ToString());
			}
			catch (Exception ex)
			{
				throw new Exception("Error while DB_GetQuotedDays_OptionSpread : " + ex.GetBaseException().Message.ToString(), ex);
			}
			finally
			{
				oDBAccess = null;
				strSQL = null;
			}
		}

		/// <summary>
		/// Lists every active FX currency pair from CrossDef together with its option spreads per
		/// maturity, ordered by pair code and then numerically by maturity. The flag is trimmed and
		/// compared case-insensitively with YES or Y. When it matches, the query reads the
		/// per-entity table, adds entity columns and filters on the entity ID. A null flag throws
		/// on Trim and is reported through the wrapped exception.
		/// </summary>
		public DataTable DB_GetCcyPair_Spreads_optionSpread(int I_vntROS_Entity_ID, string strEnableMultiEntity)
		{
			new System.Data.DataTable("Dummy");
			// One slot is enough because the entity ID is the only parameter. It is bound even in
			// single-entity mode, where the SQL does not reference it.
			IDbDataParameter[] p = new IDbDataParameter[1];
			try
			{

				if (oDBAccess == null)
					oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

				strSQL = new System.Text.StringBuilder();

				//get Currency Pairs' option spreads per maturity
				strSQL.AppendLine(" SELECT CD.Code, ");
				strSQL.AppendLine(" CD.AssetOrder , ");
				strSQL.AppendLine(" CD.TypeAsset , ");
				strSQL.AppendLine(" CS.CurrencyPairMnemonic, ");
				strSQL.AppendLine(" CS.OptionMaturity, ");
				strSQL.AppendLine(" CS.OptionSpread");
				// The same flag test is repeated at each of the three points where the query text
				// differs between the two modes.
				if (strEnableMultiEntity.Trim().ToUpper() == "YES" || strEnableMultiEntity.Trim().ToUpper() == "Y")
				{
					strSQL.AppendLine(" ,CS.Entity_Name ,CS.ROS_Entity_ID");
				}
				strSQL.AppendLine(" from " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD with(nolock) ");
				strSQL.AppendLine("LEFT OUTER JOIN ");
				if (strEnableMultiEntity.Trim().ToUpper() == "YES" || strEnableMultiEntity.Trim().ToUpper() == "Y")
				{
					strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..rateset_optionspread CS with(nolock)");
				}
				else
				{
					strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..ratesoptionspread CS with(nolock) ");
				}
				strSQL.AppendLine(" ON CD.Code = CS.CurrencyPairMnemonic");
				strSQL.AppendLine(" Where CD.ActivationFlag = 1");
				strSQL.AppendLine(" AND CD.TypeAsset = 'FX'");
				if (strEnableMultiEntity.Trim().ToUpper() == "YES" || strEnableMultiEntity.Trim().ToUpper() == "Y")
				{
					// Because this filter is on a column of the outer-joined table, pairs with no
					// spread row for the entity have a null ROS_Entity_ID and drop out. In
					// single-entity mode such pairs stay, with null spread columns.
					strSQL.AppendLine(" AND CS.ROS_Entity_ID = @I_vntROS_Entity_ID ");
				}
				// OptionMaturity is converted to int so that maturities sort by number rather than
				// as text.
				strSQL.AppendLine(" ORDER BY CD.Code,convert(int,CS.OptionMaturity)");
				//parameters
				p[0] = oDBAccess.GetINParameter("@I_vntROS_Entity_ID", (I_vntROS_Entity_ID).ToString(), DbType.String);
				return oDBAccess.GetDataTable(strSQL.ToString(), p);
			}
			catch (Exception ex)
			{
				throw new Exception("Error while DB_GetQuotedDays_OptionSpread : " + ex.GetBaseException().Message.ToString(), ex);
			}
			finally
			{
				oDBAccess = null;
				strSQL = null;
			}
		}

		/// <summary>
		/// Returns name and ID of entities whose ActiveYN is 'y', sorted by name, leaving out those
		/// whose alias is Adm, Aut or Reg.
		/// </summary>
		public DataTable Db_GetEntity()
		{
			new System.Data.DataTable("Dummy");
			try
			{

				if (oDBAccess == null)
					oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

				strSQL = new System.Text.StringBuilder();

				strSQL.AppendLine(" select entity_name ,entity_id from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM with(NOLOCK)");
				strSQL.AppendLine(" WHERE ActiveYN='y'");
				strSQL.AppendLine(" and entity_alias not in ('Adm','Aut','Reg')");
				strSQL.AppendLine(" order by EM.entity_name ASC");

				return oDBAccess.GetDataTable(strSQL.ToString());
			}
			catch (Exception ex)
			{
				throw new Exception("Error while Db_GetEntity : " + ex.GetBaseException().Message.ToString(), ex);
			}
			finally
			{
				oDBAccess = null;
				strSQL = null;
			}
		}
		/// <summary>
		/// Saves a batch of option spreads into the per-entity RateSet_OptionSpread table in one
		/// transaction. For each DTO row it resolves the pair's CrossDef ID and the entity's ID,
		/// then updates the matching row or inserts a new one. Returns true only when the
		/// transaction is committed. Any exception rolls back and returns false instead of
		/// propagating.
		/// </summary>
		public bool DB_Update_RatesSet_OptionSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime)
		{
			bool ok = false;
			Int32 optionid; string strTodaysDate; string strTodaysTime; string strCurrencyPair; string strCcyID; string optional_code; string strEntityName;
			System.Data.DataTable dtInsert = new DataTable("dtInsert");
			try
			{
				if (oDBAccess == null)
					oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
				// The loop reads CurrencyPairMnemonic, EntityName, OptionMaturity and OptionSpread
				// from this table, so the conversion must yield columns with those names.
				dtInsert = arrayobj.ToDataTable<Update_RatesSet_OptionSpread_DetailsDTO>();
				strSQL = new System.Text.StringBuilder();
				strSQL.AppendLine("select max(OptionId)+1 as OptionId from " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_OptionSpread with(nolock)");
				// optionid starts at the current highest OptionId plus one and is raised before
				// each insert. With a highest OptionId of 40 the scalar gives 41, and the first
				// two inserts use 42 and 43. Updated rows take no number.
				optionid = int.Parse(oDBAccess.ExecuteStringScalar(strSQL.ToString(), "0"));
				// Date and time are both stored as the same full day-month-year hour:minute:second
				// text.
				strTodaysDate = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
				strTodaysTime = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
				// Every statement in the loop runs inside this transaction, and the commit or
				// rollback after the loop decides for all rows together.
				oDBAccess.BeginTransaction(OnErrorAction.RollBack);

				for (int cnt = 0; cnt < dtInsert.Rows.Count; cnt++)
				{
					strCurrencyPair = dtInsert.Rows[cnt]["CurrencyPairMnemonic"].ToString();
					strEntityName = dtInsert.Rows[cnt]["EntityName"].ToString();

					// The pair is expected as two codes joined by '-': "EUR-USD" gives deposit
					// currency EUR and alternate currency USD. A value without '-' throws at index
					// 1, which lands in the catch, rolls back and returns false.
					string[] strCurrencySplit = strCurrencyPair.Split(char.Parse("-"));
					string strDepositCurrency = strCurrencySplit[0].ToString().Trim();
					string strAlternateCurrency = strCurrencySplit[1].ToString().Trim();

					strCcyID = "";
					optional_code = "";
					// IDs are looked up only when both the pair and the entity name are non-empty;
					// otherwise both stay empty strings and are bound that way below. A lookup
					// that finds no row also leaves its ID empty.
					if (strCurrencyPair != "" && strEntityName != "")
					{
						strSQL = new System.Text.StringBuilder();
						parameters = new List<IDbDataParameter>();
						// Takes the ID of the first CrossDef row whose code equals the pair; the
						// same pair ID is used for every maturity of that pair.
						strSQL.AppendLine("SELECT ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE code =@CurrencyPairMnemonic");
						parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", strCurrencyPair, DbType.String));
						DataTable dtCrossDef = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
						if (dtCrossDef.Rows.Count > 0)
						{
							strCcyID = dtCrossDef.Rows[0]["ID"].ToString();
						}
						else
						{
							strCcyID = "";
						}
						strSQL = new System.Text.StringBuilder();
						parameters = new List<IDbDataParameter>();
						// The entity is resolved by exact name to its Entity_Id, which is stored
						// as ROS_Entity_ID in the statements below.
						strSQL.AppendLine("SELECT Entity_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..entity_master with(nolock) WHERE Entity_Name =@Entity");
						parameters.Add(oDBAccess.GetINParameter("@Entity", strEntityName, DbType.String));
						DataTable dtEnity = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
						if (dtEnity.Rows.Count > 0)
						{
							optional_code = dtEnity.Rows[0]["Entity_Id"].ToString();
						}
						else
						{
							optional_code = "";
						}
					}
					else
					{
						strCcyID = "";
					}
					strSQL = new System.Text.StringBuilder();
					parameters = new List<IDbDataParameter>();

					strSQL.AppendLine(" SELECT ");
					strSQL.AppendLine(" CurrencyPairMnemonic,OptionMaturity");
					strSQL.AppendLine(" FROM ");
					strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..RateSet_OptionSpread  with(nolock)");
					strSQL.AppendLine(" WHERE");
					// The existence check matches on pair and maturity only, so a row for that
					// pair and maturity under any entity counts as existing. The stored mnemonic
					// is upper-cased but the parameter is not, so the match depends on the
					// caller's casing.
					strSQL.AppendLine(" upper(CurrencyPairMnemonic) =@CurrencyPairMnemonic");
					strSQL.AppendLine(" AND");
					strSQL.AppendLine(" OptionMaturity =@OptionMaturity");

					parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", dtInsert.Rows[cnt]["CurrencyPairMnemonic"].ToString(), DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert.Rows[cnt]["OptionMaturity"].ToString(), DbType.String));
					DataTable dtOptionSpread = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
					// A fresh list here keeps the SELECT's parameters apart from those of the
					// UPDATE or INSERT.
					parameters = new List<IDbDataParameter>();
					// The UPDATE also requires the looked-up pair ID and entity ID to match, so
					// when the existing row belongs to another entity, no row changes.
					if (dtOptionSpread.Rows.Count > 0)
					{
						strSQL = new System.Text.StringBuilder();
						strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_OptionSpread ");
						strSQL.AppendLine(" Set OptionSpread = @OptionSpread");
						strSQL.AppendLine(", OptionDate = @OptionDate");
						strSQL.AppendLine(", OptionTime = @OptionTime");
						strSQL.AppendLine(" WHERE CurrencyPairMnemonic =@CurrencyPairMnemonic");
						strSQL.AppendLine(" AND OptionMaturity =@OptionMaturity");
						strSQL.AppendLine(" AND CurrencyPairId =@strCcyID");
						strSQL.AppendLine(" AND ROS_Entity_ID =@strEntityID");
						parameters.Add(oDBAccess.GetINParameter("@OptionSpread", dtInsert.Rows[cnt]["OptionSpread"]?.ToString(), DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@OptionDate", strTodaysDate, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@OptionTime", strTodaysTime, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", dtInsert.Rows[cnt]["CurrencyPairMnemonic"].ToString(), DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert.Rows[cnt]["OptionMaturity"].ToString(), DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@strCcyID", strCcyID, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@strEntityID", optional_code, DbType.String));
					}
					else
					{
						// strSQL is not replaced here, so the text sent is the existence SELECT
						// followed by the INSERT. The SELECT's @CurrencyPairMnemonic and
						// @OptionMaturity both appear in the list built below, so the whole batch
						// binds.
						strSQL.AppendLine(" INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_OptionSpread (");
						strSQL.AppendLine(" ROS_Entity_ID");
						strSQL.AppendLine(", OptionId");
						strSQL.AppendLine(", Entity_Name");
						strSQL.AppendLine(", CurrencyPairId");
						strSQL.AppendLine(", OptionMaturity");
						strSQL.AppendLine(", OptionSpread");
						strSQL.AppendLine(", OptionDate");
						strSQL.AppendLine(", OptionTime");
						strSQL.AppendLine(", DepositCurrency");
						strSQL.AppendLine(", AlternateCurrency");
						strSQL.AppendLine(", CurrencyPairMnemonic)");
						strSQL.AppendLine(" Values (");
						strSQL.AppendLine("@strEntityID");//ROS_Entity_ID
						strSQL.AppendLine(", @msOptionId");//optionid
						strSQL.AppendLine(", @EntityName");//Entity_Name
						strSQL.AppendLine(", @strCcyID");//CurrencyPairId
						strSQL.AppendLine(", @OptionMaturity");//OptionMaturity
						strSQL.AppendLine(", @OptionSpread");//OptionSpread
						strSQL.AppendLine(", @OptionDate");//OptionDate
						strSQL.AppendLine(", @OptionTime");//OptionTime
						strSQL.AppendLine(", @DepositCurrency");
						strSQL.AppendLine(", @AlternateCurrency");
						strSQL.AppendLine(", @CurrencyPairMnemonic)");
						// Raised before binding, so each inserted row gets the number after the
						// previous insert's.
						optionid++;

						parameters.Add(oDBAccess.GetINParameter("@strEntityID", optional_code, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@msOptionId", optionid.ToString(), DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@EntityName", dtInsert.Rows[cnt]["EntityName"].ToString(), DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@strCcyID", strCcyID, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert.Rows[cnt]["OptionMaturity"].ToString(), DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@OptionSpread", dtInsert.Rows[cnt]["OptionSpread"].ToString(), DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@OptionDate", strTodaysDate, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@OptionTime", strTodaysTime, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@DepositCurrency", strDepositCurrency, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@AlternateCurrency", strAlternateCurrency, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", strCurrencyPair, DbType.String));
					}

					// ok is overwritten by each row's result, so after the loop it reflects only
					// the last row. An empty input never enters the loop, leaves ok false and ends
					// in a rollback.
					if (oDBAccess.ExecuteSQL(strSQL.ToString(), parameters.ToArray()))
					{
						ok = true;
					}
					else
					{
						ok = false;
					}
				}
				//End For
				if (ok)
				{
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
				// The exception is not rethrown, so a caller sees only false, the same as when the
				// last statement fails.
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
		/// Follows the same flow as DB_Update_RatesSet_OptionSpread_Details, but against
		/// RatesOptionSpread, which has no entity or OptionId columns. Each DTO row updates the
		/// spread for its pair, maturity and CrossDef ID, or inserts a new row. Returns true only
		/// on commit; exceptions roll back and return false.
		/// </summary>
		public bool DB_Update_OptionSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime)
		{
			bool ok = false; int cnt = 0;
			string strTodaysDate; string strTodaysTime; string strCurrencyPair; string strCcyID;
			System.Data.DataTable dtInsert = new DataTable("dtInsert");
			try
			{
				if (oDBAccess == null)
					oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
				dtInsert = arrayobj.ToDataTable<Update_RatesSet_OptionSpread_DetailsDTO>();
				strSQL = new System.Text.StringBuilder();
				parameters = new List<IDbDataParameter>();
				strSQL.AppendLine("select max(OptionId)+1 as OptionId from " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_OptionSpread  with(nolock)");
				int.Parse(oDBAccess.ExecuteStringScalar(strSQL.ToString(), "0"));
				strTodaysDate = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
				strTodaysTime = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
				oDBAccess.BeginTransaction(OnErrorAction.RollBack);

				for (cnt = 0; cnt < dtInsert.Rows.Count; cnt++)
				{
					strCurrencyPair = dtInsert.Rows[cnt]["CurrencyPairMnemonic"].ToString();
					// As in the per-entity variant, "EUR-USD" yields EUR and USD, and a pair
					// without '-' throws, rolls back and returns false.
					string[] strCurrencySplit = strCurrencyPair.Split(char.Parse("-"));
					string strDepositCurrency = strCurrencySplit[0].ToString().Trim();
					string strAlternateCurrency = strCurrencySplit[1].ToString().Trim();
					strCcyID = "";
					// Only the CrossDef ID is looked up here, and only for a pair that is not
					// blank after trimming. The DTO's entity name is not read.
					if (strCurrencyPair.ToString().Trim() != "")
					{
						strSQL = new System.Text.StringBuilder();
						parameters = new List<IDbDataParameter>();
						strSQL.AppendLine("SELECT ID FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(nolock) WHERE code =@CurrencyPairMnemonic");
						parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", strCurrencyPair, DbType.String));
						DataTable dtCrossDef = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
						if (dtCrossDef.Rows.Count > 0)
						{
							strCcyID = dtCrossDef.Rows[0]["ID"].ToString();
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
					strSQL = new System.Text.StringBuilder();
					parameters = new List<IDbDataParameter>();

					strSQL.AppendLine(" SELECT ");
					strSQL.AppendLine(" CurrencyPairMnemonic,OptionMaturity");
					strSQL.AppendLine(" FROM ");
					strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..RatesOptionSpread  with(nolock)");
					strSQL.AppendLine(" WHERE");
					// The match uses the upper-cased stored mnemonic against the parameter as
					// passed, together with the maturity. No entity is involved.
					strSQL.AppendLine(" upper(CurrencyPairMnemonic) =@CurrencyPairMnemonic");

					strSQL.AppendLine(" AND");
					strSQL.AppendLine(" OptionMaturity =@OptionMaturity");

					parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", dtInsert.Rows[cnt]["CurrencyPairMnemonic"].ToString(), DbType.String));

					parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert.Rows[cnt]["OptionMaturity"].ToString(), DbType.String));
					DataTable dtOptionSpread = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
					parameters = new List<IDbDataParameter>();
					if (dtOptionSpread.Rows.Count > 0)
					{
						// Both branches start a new builder, so the UPDATE or INSERT is sent on
						// its own without the existence SELECT in front.
						strSQL = new System.Text.StringBuilder();
						strSQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesOptionSpread ");
						strSQL.AppendLine(" Set OptionSpread = @OptionSpread");
						strSQL.AppendLine(", OptionSpreadDate = @OptionDate");
						strSQL.AppendLine(", OptionSpreadTime = @OptionTime");
						strSQL.AppendLine(" WHERE CurrencyPairMnemonic =@CurrencyPairMnemonic");
						strSQL.AppendLine(" AND OptionMaturity =@OptionMaturity");
						strSQL.AppendLine(" AND CurrencyPairID =@strCcyID");
						parameters.Add(oDBAccess.GetINParameter("@OptionSpread", dtInsert.Rows[cnt]["OptionSpread"]?.ToString(), DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@OptionDate", strTodaysDate, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@OptionTime", strTodaysTime, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", dtInsert.Rows[cnt]["CurrencyPairMnemonic"].ToString(), DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert.Rows[cnt]["OptionMaturity"].ToString(), DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@strCcyID", strCcyID, DbType.String));
					}
					else
					{
						strSQL = new System.Text.StringBuilder();
						strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesOptionSpread (");
						strSQL.AppendLine(" CurrencyPairID");
						strSQL.AppendLine(", OptionMaturity");
						strSQL.AppendLine(", OptionSpread");
						strSQL.AppendLine(", OptionSpreadDate");
						strSQL.AppendLine(", OptionSpreadTime");
						strSQL.AppendLine(", DepositCurrency");
						strSQL.AppendLine(", AlternateCurrency");
						strSQL.AppendLine(", CurrencyPairMnemonic)");
						strSQL.AppendLine(" Values (");

						strSQL.AppendLine("@strCcyID");//CurrencyPairId
						strSQL.AppendLine(", @OptionMaturity");//OptionMaturity
						strSQL.AppendLine(", @OptionSpread");//OptionSpread
						strSQL.AppendLine(", @OptionDate");//OptionDate
						strSQL.AppendLine(", @OptionTime");//OptionTime
						strSQL.AppendLine(", @DepositCurrency");
						strSQL.AppendLine(", @AlternateCurrency");
						strSQL.AppendLine(", @CurrencyPairMnemonic)");

						parameters.Add(oDBAccess.GetINParameter("@strCcyID", strCcyID, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@OptionMaturity", dtInsert.Rows[cnt]["OptionMaturity"].ToString(), DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@OptionSpread", dtInsert.Rows[cnt]["OptionSpread"].ToString(), DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@OptionDate", strTodaysDate, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@OptionTime", strTodaysTime, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@DepositCurrency", strDepositCurrency, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@AlternateCurrency", strAlternateCurrency, DbType.String));
						parameters.Add(oDBAccess.GetINParameter("@CurrencyPairMnemonic", strCurrencyPair, DbType.String));
					}
					// As in the per-entity variant, only the last row's result decides between
					// commit and rollback.
					if (oDBAccess.ExecuteSQL(strSQL.ToString(), parameters.ToArray()))
					{
						ok = true;
					}
					else
					{
						ok = false;
					}
				}
				//End For
				if (ok)
				{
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
		/// Adds a placeholder row to RateSet_OptionSpread for one pair, entity and maturity, with
		/// an empty OptionSpread, when no row exists for that combination. It runs without a
		/// transaction and rethrows failures wrapped with the innermost message. Returns whatever
		/// ExecuteSQL reports.
		/// </summary>
		public bool DB_InsertMissingCcyPair_In_Rateset_Optionspread(string I_intCcyPairID, string I_strCcyPair, string I_strEntityName, string I_intROS_Entity_ID, string I_Data_Value, DateTime currentDateTime)
		{
			string doe;
			string time;
			string strDepositCurrency;
			string strAlternateCurrency;
			int iOptionID = 0;

			new System.Data.DataTable("Dummy");
			try
			{
				doe = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");
				time = currentDateTime.ToString("dd-MMM-yyyy HH:mm:ss");

				if (oDBAccess == null)
					oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

				// "EUR-USD" splits into EUR and USD. A pair without '-' throws here and is
				// rethrown wrapped.
				string[] strSplittedVal = I_strCcyPair.Split(char.Parse("-"));
				strDepositCurrency = strSplittedVal[0].ToString().Trim();
				strAlternateCurrency = strSplittedVal[1].ToString().Trim();

				strSQL = new System.Text.StringBuilder();
				strSQL.AppendLine("select max(OptionId)+1 as OptionId from " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_OptionSpread  with(nolock)");
				// Keeps the text of max(OptionId)+1, and the insert adds one more. With a highest
				// OptionId of 40, this is "41" and the new row gets 42.
				string strOptionid = oDBAccess.ExecuteStringScalar(strSQL.ToString(), "0");

				strSQL = new System.Text.StringBuilder();
				parameters = new List<IDbDataParameter>();

				strSQL.AppendLine(" SELECT * From ");
				strSQL.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..RateSet_OptionSpread  with(nolock)");
				strSQL.AppendLine(" WHERE");
				// Compares the upper-cased stored mnemonic with the pair exactly as passed,
				// together with the entity ID and the maturity.
				strSQL.AppendLine(" upper(CurrencyPairMnemonic) =@I_strCcyPair");
				strSQL.AppendLine(" AND");
				strSQL.AppendLine(" ROS_Entity_ID =@I_intROS_Entity_ID");
				strSQL.AppendLine(" AND OptionMaturity =@I_Data_Value");
				parameters.Add(oDBAccess.GetINParameter("@I_strCcyPair", I_strCcyPair, DbType.String));
				parameters.Add(oDBAccess.GetINParameter("@I_intROS_Entity_ID", I_intROS_Entity_ID, DbType.String));
				parameters.Add(oDBAccess.GetINParameter("@I_Data_Value", I_Data_Value, DbType.String));
				DataTable dtOptionSpread = oDBAccess.GetDataTable(strSQL.ToString(), parameters.ToArray());
				// When a matching row exists, strSQL still holds the SELECT and parameters its
				// parameters, so the ExecuteSQL call below runs that SELECT again and inserts nothing.
				if (dtOptionSpread.Rows.Count <= 0)
				{
					parameters = new List<IDbDataParameter>();
					strSQL = new System.Text.StringBuilder();
					strSQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RateSet_OptionSpread (");
					strSQL.AppendLine(" ROS_Entity_ID");
					strSQL.AppendLine(", OptionId");
					strSQL.AppendLine(", Entity_Name");
					strSQL.AppendLine(", CurrencyPairId");
					strSQL.AppendLine(", OptionMaturity");
					strSQL.AppendLine(", OptionSpread");
					strSQL.AppendLine(", DepositCurrency");
					strSQL.AppendLine(", AlternateCurrency");
					strSQL.AppendLine(", CurrencyPairMnemonic)");
					strSQL.AppendLine(" Values (");
					strSQL.AppendLine(" @I_intROS_Entity_ID ");//ROS_Entity_ID
					strSQL.AppendLine(", @msOptionId");//optionid
					strSQL.AppendLine(", @I_strEntityName");//Entity_Name
					strSQL.AppendLine(", @I_intCcyPairID");//CurrencyPairId
					strSQL.AppendLine(", @I_Data_Value");//OptionMaturity
					// OptionSpread is written as an empty string literal rather than a parameter.
					strSQL.AppendLine(", ''");//OptionSpread
					strSQL.AppendLine(", @DepositCurrency");
					strSQL.AppendLine(", @AlternateCurrency");
					strSQL.AppendLine(", @I_strCcyPair)");
					iOptionID = System.Convert.ToInt32(strOptionid) + 1;

					parameters.Add(oDBAccess.GetINParameter("@I_intROS_Entity_ID", I_intROS_Entity_ID, DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@msOptionId", iOptionID.ToString(), DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@I_strEntityName", I_strEntityName, DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@I_intCcyPairID", I_intCcyPairID, DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@I_Data_Value", I_Data_Value, DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@OptionDate", doe, DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@OptionTime", time, DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@DepositCurrency", strDepositCurrency, DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@AlternateCurrency", strAlternateCurrency, DbType.String));
					parameters.Add(oDBAccess.GetINParameter("@I_strCcyPair", I_strCcyPair, DbType.String));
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
				throw new Exception("Error while Db_GetEntity : " + ex.GetBaseException().Message.ToString(), ex);
			}
			finally
			{
				oDBAccess = null;
				strSQL = null;
			}
		}

	}
}
