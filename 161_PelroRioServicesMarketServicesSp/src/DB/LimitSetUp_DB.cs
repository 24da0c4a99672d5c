/*
 * Reads and writes rate-board rows, the decimal places for a cross code, regulatory limit
 * definitions, their history and log tables, and lookup lists. Each method builds one SQL text and
 * runs it through an IFINIQDBAccess accessor from PELRORIO_DB_FACTORY for the rates, definition or
 * common database. Calls keep their query text, accessor and parameters in the instance fields
 * SQL, oConn and oParams rather than in locals, so one instance should not run two calls at once.
 * Most methods fetch a fresh accessor on entry, and several clear it in finally. The methods that
 * test oConn for null reuse whatever accessor an earlier call left behind. Several readers return
 * null instead of an empty table when nothing matches, and errors are rethrown, except in the
 * delete, which rolls back and returns false.
 */
using PelroRio.NDLib.Core.Com;

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    /// <summary>
    /// Instances come from GetInstance; the only state is the fields below, which each call
    /// overwrites.
    /// </summary>
    internal class LimitSetUp_DB
	{
        /// <summary>
        /// Query text of the current call; replaced at the start of each method that uses it and
        /// set to null in several finally blocks, so no text carries over between calls.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Accessor for the database of the current call; DB_GetDacimalRatePlacesSwap and both
        /// history readers create one only when this is null.
        /// </summary>
        IFINIQDBAccess oConn;
        /// <summary>
        /// Set by GetInstance to the instance it last built; nothing in this class reads it back.
        /// </summary>
        static LimitSetUp_DB _Instance;

        /// <summary>
        /// Parameter list used only by DB_VerifySpecialRates, rebuilt on each call.
        /// </summary>
        List<IDbDataParameter> oParams;

        #region DB_GetSpecialRates
        /// <summary>
        /// Returns every RatesBoardRates row with two columns summed in SQL: RBR_Bid_Spread is
        /// RBR_Bid + RBR_Bid_2 and RBR_Offer_Spread is RBR_Ask + RBR_Ask_2, so a bid of 0.0010 with
        /// a second bid of 0.0005 gives 0.0015. An empty table is returned as is, not as null.
        /// </summary>
        internal DataTable DB_GetSpecialRates()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                SQL = new StringBuilder();
                // The table is named as database plus '..', which resolves to that database's
                // default schema; the clause from DB_Com_Methods.WNLC() is appended after it.
                SQL.Append("SELECT CurrencyPairMnemonic,RBR_Bid,RBR_Ask,RBR_Bid_2,RBR_Ask_2,(RBR_Bid + RBR_Bid_2) as RBR_Bid_Spread,RBR_Id,(RBR_Ask + RBR_Ask_2 ) as RBR_Offer_Spread,RBR_Updated_At,RBR_Updated_By FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesBoardRates ").AppendLine(DB_Com_Methods.WNLC());
                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                // Keeps the base exception's message in the new text and the caught exception as
                // the inner exception.
                throw new Exception("Error while DB_GetRateSetID : " + ex.GetBaseException().Message, ex);
            };
        }

        #endregion DB_GetSpecialRates

        #region  DB_GetDecimalPlaces
        /// <summary>
        /// Looks up Code and DecimalRate in CrossDef for one code; the code is bound as a parameter
        /// and compared by equality, so it is never spliced into the SQL text.
        /// </summary>
        public DataTable DB_GetDacimalRatePlacesSwap(string StrCurrency)
        {
            IDbDataParameter[] arrParams=new IDbDataParameter[1];
            string Sql = "";
            // An accessor for the definition database is created only when none is held; otherwise
            // the accessor left by an earlier call is used as is.
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            
            try
            {
                DataTable dt = new DataTable("ds");
                Sql = "";
                // WITH(NOLOCK) reads without taking shared locks, so rows from uncommitted changes
                // can be returned.
                Sql = Sql + " SELECT Code, DecimalRate  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef with(NOLOCK)";
                Sql += " where Code=@StrCurrency ";
                arrParams[0] = oConn.GetINParameter("@StrCurrency", StrCurrency, DbType.String);
                return oConn.GetDataTable(Sql,arrParams);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_GetDacimalRatePlaces :" + ex.Message, ex);

            }
        }
        #endregion 

        #region Verify Special Rates
        /// <summary>
        /// Writes the four rate values and the update stamp onto the RatesBoardRates row of the
        /// given pair and returns what ExecuteSQL reports; no row is read or compared first.
        /// </summary>
        internal bool DB_VerifySpecialRates(string CurrencyPairMnemonic, double RBR_Ask, double RBR_Ask_2, double RBR_Bid, double RBR_Bid_2, DateTime RBR_Updated_At, string RBR_Updated_By)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                oParams = new List<IDbDataParameter>();
                oParams.Add(oConn.GetINParameter("@CurrencyPairMnemonic", Convert.ToString(CurrencyPairMnemonic), DbType.String));
                // Every value goes in as a string, so doubles take the invariant-culture text form
                // and the timestamp the ISO 8601 form before the database converts them.
                oParams.Add(oConn.GetINParameter("@RBR_Bid", Convert.ToString(RBR_Bid, CultureInfo.InvariantCulture), DbType.String));
                oParams.Add(oConn.GetINParameter("@RBR_Ask", Convert.ToString(RBR_Ask, CultureInfo.InvariantCulture), DbType.String));
                oParams.Add(oConn.GetINParameter("@RBR_Bid_2", Convert.ToString(RBR_Bid_2, CultureInfo.InvariantCulture), DbType.String));
                oParams.Add(oConn.GetINParameter("@RBR_Ask_2", Convert.ToString(RBR_Ask_2, CultureInfo.InvariantCulture), DbType.String));
                oParams.Add(oConn.GetINParameter("@RBR_Updated_At", RBR_Updated_At.ToString("s", CultureInfo.InvariantCulture), DbType.String));
                oParams.Add(oConn.GetINParameter("@RBR_Updated_By", Convert.ToString(RBR_Updated_By), DbType.String));
                SQL.AppendLine("update " + PELRORIO_DBN.Instance().RatesDBName + "..RatesBoardRates ");
                SQL.AppendLine("set RBR_Bid = @RBR_Bid,RBR_Ask = @RBR_Ask,RBR_Bid_2 =@RBR_Bid_2 ,RBR_Ask_2=@RBR_Ask_2, RBR_Updated_At = @RBR_Updated_At, RBR_Updated_By = @RBR_Updated_By ");
                SQL.AppendLine(" where CurrencyPairMnemonic = @CurrencyPairMnemonic ");
                if (oConn.ExecuteSQL(SQL.ToString(), oParams.ToArray()))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Get Instance
        /// <summary>
        /// Builds a new instance on every call and stores it in _Instance, so each caller gets its
        /// own field state and no instance is shared through this method.
        /// </summary>
        internal static LimitSetUp_DB GetInstance()
        {
            try
            {
                _Instance = new LimitSetUp_DB();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _Instance;
        }
        #endregion

        

        #region DB_Get_RegulatoryLimit
        /// <summary>
        /// Finds Regulatory_Limits rows matching the non-empty filters: I_str1 to I_str6 map to
        /// Purpose_Code, Customer_Type, CCY_Pair, Direction, Value_Date_Check and
        /// Value_Date_Convention, and a non-empty RSID leaves out the row with that Limit_ID. All
        /// nine values are trimmed while binding, so a null argument fails at Trim and is rethrown.
        /// Returns null when nothing matches.
        /// </summary>
        public DataTable DB_Get_RegulatoryLimit(string I_str1 = "", string I_str2 = "", string I_str3 = "", string I_str4 = "", string I_str5 = "", string I_str6 = "", string I_str7 = "", string I_str8 = "", string RSID = "")
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dt;
                IDbDataParameter[] arrParams = {
                                                   oConn.GetINParameter("@I_str1",I_str1.Trim(), DbType.String),
                                                   oConn.GetINParameter("@I_str2", I_str2.Trim(), DbType.String),
                                               oConn.GetINParameter("@I_str3", I_str3.Trim(), DbType.String),
                                               oConn.GetINParameter("@I_str4", I_str4.Trim(), DbType.String),
                                               oConn.GetINParameter("@I_str5", I_str5.Trim(), DbType.String),
                                               oConn.GetINParameter("@I_str6", I_str6.Trim(), DbType.String),
                                               oConn.GetINParameter("@I_str7", I_str7.Trim(), DbType.String),
                                               oConn.GetINParameter("@I_str8", I_str8.Trim(), DbType.String),
                                               oConn.GetINParameter("@RSID", RSID.Trim(), DbType.String)

                };
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT *");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Regulatory_Limits WITH (NOLOCK)");
                // I_str1 adds the WHERE keyword with its filter, or an always-true WHERE when it is
                // empty, so the later filters, which all begin with AND, always form valid SQL.
                if (!String.IsNullOrEmpty(I_str1))
                {
                    SQL.AppendLine(" Where Purpose_Code = @I_str1");

                }
                else
                {
                    SQL.AppendLine(" Where 1 = 1");
                }
                // The emptiness tests use the untrimmed arguments while the bound values are
                // trimmed, so a blank argument such as " " still adds its filter and then compares
                // against an empty string.
                if (!String.IsNullOrEmpty(I_str2))
                {
                    SQL.AppendLine("And Customer_Type = @I_str2");

                }
                if (!String.IsNullOrEmpty(I_str3))
                {
                    SQL.AppendLine("And CCY_Pair = @I_str3");

                }
                if (!String.IsNullOrEmpty(I_str4))
                {
                    SQL.AppendLine("And Direction = @I_str4");

                }
                if (!String.IsNullOrEmpty(I_str5))
                {
                    SQL.AppendLine("And Value_Date_Check = @I_str5");

                }
                if (!String.IsNullOrEmpty(I_str6))
                {
                    SQL.AppendLine("And Value_Date_Convention = @I_str6");

                }
                if (!String.IsNullOrEmpty(RSID))
                {
                    SQL.AppendLine("And Limit_ID <> @RSID");

                }

                dt = oConn.GetDataTable(SQL.ToString(), arrParams);
                // An empty result becomes null, so callers must test for null rather than for zero
                // rows.
                if (dt.Rows.Count != 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }

            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the accessor makes the next method that checks oConn for null build a
                // new one.
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region DB_Get_CCY_Common_Data
        /// <summary>
        /// Lists AssetDef rows as Value (the ID column) and Code; returns null when the table is
        /// empty.
        /// </summary>
        public DataTable DB_Get_CCY_Common_Data()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT ID as Value ,Code as Code");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef WITH (NOLOCK)");

                DataTable dt = oConn.GetDataTable(SQL.ToString());
                if (dt.Rows.Count != 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }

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
        #endregion

        #region DB_Get_Purpose_Code_Data
        /// <summary>
        /// Lists template codes from template_master under the column name Code; returns null when
        /// there are none.
        /// </summary>
        public DataTable DB_Get_Purpose_Code_Data()
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                SQL.AppendLine("SELECT TM.Template_Code as Code ");
                SQL.AppendLine(" FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..template_master TM WITH (NOLOCK)");

                DataTable dt = oConn.GetDataTable(SQL.ToString());
                if (dt.Rows.Count != 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }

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
        #endregion

        #region DB_Delete_RegulatoryData
        /// <summary>
        /// Deletes, inside a transaction, the Regulatory_Limits rows whose Limit_ID appears in the
        /// Value column that dbo.ParmsToList returns for the parameter and a comma. Failures are
        /// not thrown: the transaction is rolled back and false is returned.
        /// </summary>
        public bool DB_Delete_RegulatoryData(string I_Limit_Id)
        {

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] arrParams ={  oConn.GetINParameter("@I_Limit_Id", I_Limit_Id, DbType.String)
                };
                SQL = new StringBuilder();
                // The transaction opens before the statement so the delete and the commit form one
                // unit, with rollback as the action asked for on error.
                oConn.BeginTransaction(OnErrorAction.RollBack);

                SQL = new StringBuilder();
                SQL.Append("DELETE ");
                // The function is named with only a schema, so SQL Server resolves ParmsToList in
                // the connection's current database, while the table carries an explicit database
                // name.
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName +".dbo.Regulatory_Limits ");
                SQL.Append("Where Limit_ID IN (").Append("SELECT Value FROM [dbo].[ParmsToList] (").Append("@I_Limit_Id").Append(",',')").AppendLine(")");
                oConn.ExecuteSQL(SQL.ToString(), arrParams);
                // The result of ExecuteSQL is not checked; true follows any commit that does not
                // throw.
                oConn.CommitTransaction(OnErrorAction.RollBack, true);
                return true;
            }
            catch (Exception)
            {
                oConn.RollBackTransaction(true);
                return false;
            }
            finally
            {
                oConn = null;
                SQL = null;
            };
        }
        #endregion

        #region DB_Save_Regulatory_Limit
        /// <summary>
        /// Saves regulatory limits, inserting rows that have no Limit_ID and updating the others.
        /// Each element is saved in turn and false is returned as soon as one save fails. An empty
        /// array returns false.
        /// </summary>
        public bool DB_Save_Regulatory_Limit(DC_SaveRegulatoryLimit[] I_UdtFX_RegulatoryData)
        {
            // I_N2 walks the input array; I_N1 receives the next Limit_ID from GetNextValue for
            // each insert.
            int I_N1,I_N2;
            try {
                // One accessor serves the whole loop and no transaction is opened, so elements
                // saved before a failing one stay saved.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new StringBuilder();
                int Data_Count;
                DataTable dt = new DataTable();
                Data_Count = I_UdtFX_RegulatoryData.Length;
                for (I_N2 = 0; I_N2 < I_UdtFX_RegulatoryData.Length; I_N2++) {
                    SQL = new StringBuilder();
                    // Every field is bound as a string parameter, and only Purpose_Code passes
                    // through Core_String.gFixSQLString first. Limit_ID is bound in both branches,
                    // but only the UPDATE refers to it.
                    IDbDataParameter[] arrParams = {
                                                   oConn.GetINParameter("@Purpose_Code", Core_String.gFixSQLString(I_UdtFX_RegulatoryData[I_N2].Str_Purpose_Code), DbType.String),
                                                   oConn.GetINParameter("@Customer_Type", I_UdtFX_RegulatoryData[I_N2].Str_Customer_Type, DbType.String),
                                               oConn.GetINParameter("@CCY_Pair", I_UdtFX_RegulatoryData[I_N2].Str_Ccy_Pair, DbType.String),
                                               oConn.GetINParameter("@Underlying_YN", I_UdtFX_RegulatoryData[I_N2].Str_Underlying, DbType.String),
                                               oConn.GetINParameter("@Direction", I_UdtFX_RegulatoryData[I_N2].Str_Bank_Direction_FCY,  DbType.String),
                                               oConn.GetINParameter("@Value_Date_Check", I_UdtFX_RegulatoryData[I_N2].Str_Value_Date_Chk, DbType.String),
                                               oConn.GetINParameter("@Value_Date_Convention", I_UdtFX_RegulatoryData[I_N2].Str_Value_Date, DbType.String),
                                               oConn.GetINParameter("@Limit_Applicable_YN", I_UdtFX_RegulatoryData[I_N2].Str_Limit_Applicable,  DbType.String),
                                               oConn.GetINParameter("@Limit_CCY", I_UdtFX_RegulatoryData[I_N2].Str_Limit_CCY, DbType.String),
                                               oConn.GetINParameter("@Limit_Amount", I_UdtFX_RegulatoryData[I_N2].Str_Limit_Amount, DbType.String),
                                               oConn.GetINParameter("@Frequency", I_UdtFX_RegulatoryData[I_N2].Str_Frequency, DbType.String),
                                               oConn.GetINParameter("@ActiveYN", I_UdtFX_RegulatoryData[I_N2].Str_ActiveYN, DbType.String),                                        
                                               oConn.GetINParameter("@Limit_ID", I_UdtFX_RegulatoryData[I_N2].Str_Limit_ID, DbType.String)
                        };
                    //If the Limit_ID is nothing insert else update


                    if (I_UdtFX_RegulatoryData[I_N2].Str_Limit_ID == null | string.IsNullOrEmpty(I_UdtFX_RegulatoryData[I_N2].Str_Limit_ID))
                    {
                        // Computed for every insert but used only when Limit_ID is not an identity
                        // column; the value is then written as a quoted literal, so 15 becomes
                        // '15'.
                        I_N1 = DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().CommonDBName + "..Regulatory_Limits", "Limit_ID");
                        SQL.AppendLine("INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..Regulatory_Limits(");
                        // The same IsIdentitySet test guards this column name and its value below,
                        // so the column list and the VALUES list keep the same length. With an
                        // identity column, both are left out and the database assigns the id.
                        if (!(oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Regulatory_Limits", "Limit_ID"))) {
                            SQL.AppendLine("Limit_ID,");
                        }
                        SQL.AppendLine("  Purpose_Code,");
                        SQL.AppendLine(" Customer_Type,");
                        SQL.AppendLine(" CCY_Pair,");
                        SQL.AppendLine(" Underlying_YN,");
                        SQL.AppendLine(" Direction,");
                        SQL.AppendLine(" Value_Date_Check,");
                        SQL.AppendLine(" Value_Date_Convention,");
                        SQL.AppendLine(" Limit_Applicable_YN,");
                        SQL.AppendLine(" Limit_CCY,");
                        SQL.AppendLine("Limit_Amount,");
                        SQL.AppendLine("Frequency,");
                        SQL.AppendLine("ActiveYN");
                        SQL.AppendLine(" )");
                        SQL.AppendLine(" Values");
                        SQL.AppendLine(" (");
                        if (!(oConn.IsIdentitySet(PELRORIO_DBN.Instance().CommonDBName + "..Regulatory_Limits", "Limit_ID")))
                        {
                            SQL.AppendLine(" '" + I_N1.ToString() + "',");
                        }
                        SQL.AppendLine(" @Purpose_Code,");
                        SQL.AppendLine(" @Customer_Type,");
                        SQL.AppendLine(" @CCY_Pair,");
                        SQL.AppendLine(" @Underlying_YN,");
                        SQL.AppendLine(" @Direction,");
                        SQL.AppendLine(" @Value_Date_Check,");
                        SQL.AppendLine(" @Value_Date_Convention,");
                        SQL.AppendLine(" @Limit_Applicable_YN,");
                        SQL.AppendLine(" @Limit_CCY,");
                        SQL.AppendLine(" @Limit_Amount,");
                        SQL.AppendLine(" @Frequency,");
                        SQL.AppendLine(" @ActiveYN");
                        SQL.AppendLine(")");
                        // A false result stops the loop and returns false at once; a true one
                        // moves on to the next element.
                        if (oConn.ExecuteSQL(SQL.ToString(), arrParams))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }

                    }
                    else
                    {
                        // Rewrites every editable column of the row whose Limit_ID equals the
                        // element's id.
                        SQL.AppendLine("UPDATE");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Regulatory_Limits");
                        SQL.AppendLine(" SET");
                        SQL.AppendLine(" Purpose_Code = @Purpose_Code");
                        SQL.AppendLine(" ,Customer_Type = @Customer_Type");
                        SQL.AppendLine(" ,CCY_Pair = @CCY_Pair");
                        SQL.AppendLine(" ,Underlying_YN = @Underlying_YN");
                        SQL.AppendLine(" ,Direction = @Direction");
                        SQL.AppendLine(" ,Value_Date_Check = @Value_Date_Check");
                        SQL.AppendLine(" ,Value_Date_Convention = @Value_Date_Convention");
                        SQL.AppendLine(" ,Limit_Applicable_YN = @Limit_Applicable_YN");
                        SQL.AppendLine(" ,Limit_CCY = @Limit_CCY");
                        SQL.AppendLine(" ,Limit_Amount = @Limit_Amount");
                        SQL.AppendLine(" ,Frequency = @Frequency");
                        SQL.AppendLine(" ,ActiveYN = @ActiveYN");
                        SQL.AppendLine(" WHERE");
                        SQL.AppendLine(" Limit_ID = @Limit_ID");

                        if (oConn.ExecuteSQL(SQL.ToString(), arrParams))
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    
                }
                // An empty input array returns false.
                return I_UdtFX_RegulatoryData.Length > 0;
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                SQL = null;
                oConn = null;

            }
        }
        #endregion

        #region DB_Get_RegulatoryLimit_Log
        /// <summary>
        /// Reads FX_Regulatory_Limit_History_Log and converts each amount to decimal(23,5), which
        /// rounds to five places, e.g. 1234.567891 becomes 1234.56789. In normal mode every row is
        /// returned; otherwise rows are filtered by Agg_ID unless it is an empty string.
        /// </summary>
        public DataTable DB_Get_RegulatoryLimit_Log(string Agg_ID, bool isREG_Normal_Mode)
        {

            IDbDataParameter[] arrParams = new IDbDataParameter[1];
            // This local StringBuilder hides the SQL field, so the field keeps its value through
            // this method, finally block included.
            StringBuilder SQL = new StringBuilder();
            try
            {
                // Reuses a held accessor and creates a common-database one only when oConn is
                // null.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                arrParams[0] = oConn.GetINParameter("@Agg_ID", Agg_ID, DbType.String);
                SQL.AppendLine("SELECT  Deal_Id,Customer_Id,Transaction_Date,Limit_Id,Limit_CCY,Convert(decimal(23,5),Limit_Amount) As Limit_Amount,Convert(decimal(23,5),Pre_Deal_Limit_Usage) As Pre_Deal_Limit_Usage,Convert(decimal(23,5),Pre_Deal_Limit_Available) As Pre_Deal_Limit_Available,Convert(decimal(23,5),Current_Deal_Limit_Usge) As Current_Deal_Limit_Usge, Convert(decimal(23,5),Post_Deal_Limit_Usge) AS Post_Deal_Limit_Usge,Convert(decimal(23,5),Post_Deal_Limit_Available) As Post_Deal_Limit_Available,Product,Bank_Direction,Limit_Type,UserId,Misc1,Misc2,Misc3,Misc4,Agg_Id,Trade_Type,Limit_Released,Limit_Released_By,Limit_Released_At,Orig_Deal_Limit_Usage,Initial_Notional_CCY1,Initial_Notional_CCY2,Deal_Event,Limit_Event");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Regulatory_Limit_History_Log WITH (NOLOCK)  ");
                if (!isREG_Normal_Mode)
                {

                    // A null Agg_ID is not equal to "", so it still adds the filter.
                    if (Agg_ID != "")
                    {
                        SQL.AppendLine(" WHERE  Agg_ID =@Agg_ID ");
                    }
                    // The parameter array is passed even when no WHERE clause refers to @Agg_ID.
                    return oConn.GetDataTable(SQL.ToString(), arrParams);
                }

                else
                {
                    return oConn.GetDataTable(SQL.ToString());
                }
            }
            catch (Exception ex)
            {
                // Only the caught exception's message is kept; it is not attached as the inner
                // exception.
                throw new Exception("Error while : DB_Get_RegulatoryLimit_Log : " + ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                arrParams = null;
            }

        }
        #endregion

        #region DB_IXVITO_Regulatory_Customer_Limit_Get_Limit_Details
        /// <summary>
        /// Returns every row of Regulatory_Customer_Limit, or of Regulatory_Customer_Limit_log when
        /// blnIsLog is true, in ascending Limit_ID order.
        /// </summary>
        internal DataTable DB_IXVITO_Regulatory_Customer_Limit_Get_Limit_Details(bool blnIsLog)
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select * ");
                if (blnIsLog)
                {
                    SQL.Append(" from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Regulatory_Customer_Limit_log ").AppendLine(DB_Com_Methods.WNLC());
                }
                else
                {
                    SQL.Append(" from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Regulatory_Customer_Limit ").AppendLine(DB_Com_Methods.WNLC());
                }
                SQL.AppendLine(" ORDER BY Limit_ID ASC ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception Ex)
            {
                // Rethrows with the full ToString text, message and stack, of the inner exception
                // when there is one, otherwise of the caught exception.
                throw new Exception((Ex.InnerException ?? Ex).ToString());
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        #endregion

        #region DB_Get_RegulatoryLimit
        /// <summary>
        /// Same columns, rounding and mode rules as DB_Get_RegulatoryLimit_Log, but over
        /// FX_Regulatory_Limit_History. Its (string, bool) signature sets it apart from the
        /// filter-based DB_Get_RegulatoryLimit overload.
        /// </summary>
        internal DataTable DB_Get_RegulatoryLimit(string Agg_ID, bool isREG_Normal_Mode)
        {
            IDbDataParameter[] arrParams = new IDbDataParameter[2];
            StringBuilder SQL = new StringBuilder();
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                arrParams[0] = oConn.GetINParameter("@Agg_ID", Agg_ID, DbType.String);
                SQL.AppendLine("SELECT  Deal_Id,Customer_Id,Transaction_Date,Limit_Id,Limit_CCY,Convert(decimal(23,5),Limit_Amount) As Limit_Amount,Convert(decimal(23,5),Pre_Deal_Limit_Usage) As Pre_Deal_Limit_Usage,Convert(decimal(23,5),Pre_Deal_Limit_Available) As Pre_Deal_Limit_Available,Convert(decimal(23,5),Current_Deal_Limit_Usge) As Current_Deal_Limit_Usge, Convert(decimal(23,5),Post_Deal_Limit_Usge) AS Post_Deal_Limit_Usge,Convert(decimal(23,5),Post_Deal_Limit_Available) As Post_Deal_Limit_Available,Product,Bank_Direction,Limit_Type,UserId,Misc1,Misc2,Misc3,Misc4,Agg_Id,Trade_Type,Limit_Released,Limit_Released_By,Limit_Released_At,Orig_Deal_Limit_Usage,Initial_Notional_CCY1,Initial_Notional_CCY2,Deal_Event,Limit_Event");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_Regulatory_Limit_History WITH (NOLOCK)  ");
                if (!isREG_Normal_Mode)
                {

                    if (Agg_ID != "")
                    {
                        SQL.AppendLine(" where  Agg_ID =@Agg_ID ");
                    }
                    return oConn.GetDataTable(SQL.ToString(), arrParams);
                }

                else
                {
                    return oConn.GetDataTable(SQL.ToString());
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error while : DB_Get_RegulatoryLimit : " + ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                arrParams = null;
            }

        }
        #endregion

        #region DB_IXVITO_Regulatory_Consol_Type_Get_Type_Details
        /// <summary>
        /// Returns every Regulatory_Consol_Type row, unfiltered and unsorted, with the clause from
        /// DB_Com_Methods.WNLC() appended.
        /// </summary>
        internal DataTable DB_IXVITO_Regulatory_Consol_Type_Get_Type_Details()
        {
            StringBuilder SQL = new StringBuilder();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select * ");
                SQL.Append(" from  ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Regulatory_Consol_Type ").AppendLine(DB_Com_Methods.WNLC());


                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception Ex)
            {
                throw new Exception((Ex.InnerException ?? Ex).ToString());
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        #endregion
    }

}
