/*
 * Reads and maintains off-market exception rules in a SQL Server table, keeps an audit log table
 * beside it, and supplies two lookup lists: FX currency codes and pricing components. Each method
 * builds its SQL text in a StringBuilder, binds values through the shared oConn accessor, and runs
 * the statement with GetDataTable or ExecuteSQL. At the start of a call oConn is created if it is
 * null, and every finally block clears it and SQL, so each call gets its own accessor and no
 * statement text carries over. Write methods pair each change to Off_market_exception_rule with a
 * log row tagged 'I', 'U' or 'D'. Read methods return null, not an empty table, when the query
 * finds no rows.
 */
using System;
using System.Text;
using System.Data;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.MarketServices.DataContract;



namespace PelroRio.Services.MarketServices.DB
{
    /// <summary>
    /// Internal data-access class for the rule table, its log table and two lookup queries. Its
    /// instance fields hold per-call working state, so one instance should not serve overlapping
    /// calls.
    /// </summary>
    internal class ExpRuleForOffMktContl
    {
        /// <summary>
        /// Working buffer for the statement being built. It is replaced at the start of each
        /// statement and set to null in finally.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Second buffer, used only by the delete method to hold the log insert while SQL holds the
        /// delete.
        /// </summary>
        StringBuilder SQL1;
        /// <summary>
        /// Database accessor, created on demand inside each method and cleared in finally.
        /// Parameter objects come from it, so it must exist before any GetINParameter call.
        /// </summary>
        IFINIQDBAccess oConn;

        static ExpRuleForOffMktContl _Instance;
        internal static ExpRuleForOffMktContl GetInstance()
        {
            try
            { 
                _Instance = new ExpRuleForOffMktContl(); 
            }
            catch (Exception ex) 
            { 
                throw ex; 
            }            
            return _Instance;
        }

        /// <summary>
        /// Returns the rows of Off_market_exception_rule that match the non-empty filters: I_str1
        /// pricing component, I_str2 customer cover, I_str3 currency pair, I_str7 off-market basis.
        /// A non-empty RSID excludes the row with that ID. Returns null when nothing matches. The
        /// other string parameters are accepted but do not affect the query.
        /// </summary>
        public DataTable ExceptionRuleForOffMarketControl(
            string I_str1 = "", string I_str2 = "", string I_str3 = "", string I_str4 = "", string I_str5 = ""
            , string I_str6 = "", string I_str7 = "", string I_str8 = "", string I_str9 = "", string RSID = "")
        {
            // Always five entries, one for each possible placeholder, bound whether or not the
            // matching filter text is appended.
            IDbDataParameter[] arrParam = new IDbDataParameter[5];
            try
            {
                DataTable tempDataSet = new DataTable("EROMKT");

                if (oConn == null)
                {
                    // The accessor is opened on the DCDDBName database, the same database the
                    // table prefix below names.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                SQL = new StringBuilder();
                SQL.Append("SELECT *");
                // The two-dot form database..table resolves the table in that database's default
                // schema. NOLOCK reads without taking shared locks, so uncommitted rows can appear
                // in the result.
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Off_market_exception_rule  WITH (NOLOCK) ");
                SQL.Append(" Where 1=1 ");
                // The WHERE clause is always opened above. Every filter that follows begins with AND
                // and relies on it already being present.
                if (!string.IsNullOrEmpty(I_str1))
                {
                    // Only this first filter begins with a space. The later ones rely on the
                    // trailing space left by whichever clause was appended before them, including
                    // the one after "1=1".
                    SQL.Append(" And Pricing_component = @I_str1 ");
                }
                if (!string.IsNullOrEmpty(I_str2))
                {
                    SQL.Append("And Customer_Cover = @I_str2 ");
                }
                if (!string.IsNullOrEmpty(I_str3))
                {
                    SQL.Append("And Currency_Pair = @I_str3 ");
                }
                // Filters are appended in a fixed order. Example: I_str1 "A" and I_str3 "B" give
                // WHERE 1=1 And Pricing_component = @I_str1 And Currency_Pair = @I_str3, with
                // Customer_Cover left out.
                if (!string.IsNullOrEmpty(I_str7))
                {
                    SQL.Append("And Off_Market_basis = @I_str7 ");
                }
                // Excluding the row's own ID lets a caller that is editing an existing rule search
                // for other rules with the same key values.
                if (!string.IsNullOrEmpty(RSID))
                {
                    // This clause has no trailing space, so it must stay the last one appended.
                    SQL.Append("And ID <> @RSID");
                }
                // Values are trimmed when bound, but emptiness is tested on the untrimmed
                // argument. A value of "  " therefore adds its filter and binds an empty string.
                arrParam[0] = oConn.GetINParameter("@I_str1", Strings.Trim(I_str1), DbType.String);
                arrParam[1] = oConn.GetINParameter("@I_str2", Strings.Trim(I_str2), DbType.String);
                arrParam[2] = oConn.GetINParameter("@I_str3", Strings.Trim(I_str3), DbType.String);
                arrParam[3] = oConn.GetINParameter("@I_str7", Strings.Trim(I_str7), DbType.String);
                arrParam[4] = oConn.GetINParameter("@RSID", Strings.Trim(RSID), DbType.String);

                // GetDataTable returns a new table, which replaces the empty "EROMKT" table
                // created above.
                tempDataSet = oConn.GetDataTable(SQL.ToString(), arrParam);
                // A query with no rows is reported as null, so callers must test for null rather
                // than for Rows.Count.
                if (tempDataSet.Rows.Count != 0)
                {
                    return tempDataSet;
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
                // Clearing oConn makes the next call on this instance create a fresh accessor
                // through the null check.
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Same filters and the same null-on-empty rule as ExceptionRuleForOffMarketControl. It
        /// reads the history rows from Off_market_exception_rule_Log instead.
        /// </summary>
        public DataTable ExceptionRuleForOffMarketControl_Audit_Trail(
            string I_str1 = "", string I_str2 = "", string I_str3 = "", string I_str4 = "", string I_str5 = ""
            , string I_str6 = "", string I_str7 = "", string I_str8 = "", string I_str9 = "", string RSID = "")
        {
            IDbDataParameter[] arrParam = new IDbDataParameter[5];
            try
            {
                DataTable tempDataSet = new DataTable("EROMKT");

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                SQL = new StringBuilder();
                // An explicit column list fixes the order of the returned columns. It includes the
                // audit columns Audit_id, Audit_Action_By, Audit_Action_At, Audit_IP and IUD_Type.
                SQL.Append("SELECT Audit_id ,ID,Pricing_component,Currency_Pair,Off_Market_basis,Off_Market_Boundary,Unit,Control_Level,Remarks,Created_By,Created_At,Active,Audit_Action_By,Audit_Action_At,Audit_IP,IUD_Type,Customer_Cover,Priority,Warning_Message");
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Off_market_exception_rule_Log  WITH (NOLOCK) ");
                SQL.Append(" Where 1=1 ");
                if (!string.IsNullOrEmpty(I_str1))
                {
                    SQL.Append(" And Pricing_component = @I_str1 ");
                }
                if (!string.IsNullOrEmpty(I_str2))
                {
                    SQL.Append("And Customer_Cover = @I_str2 ");
                }
                if (!string.IsNullOrEmpty(I_str3))
                {
                    SQL.Append("And Currency_Pair = @I_str3 ");
                }
                if (!string.IsNullOrEmpty(I_str7))
                {
                    SQL.Append("And Off_Market_basis = @I_str7 ");
                }
                if (!string.IsNullOrEmpty(RSID))
                {
                    // Unlike the live-table query, this clause ends with a space. In the log, ID
                    // repeats across the rows for one rule, so excluding an ID removes that rule's
                    // whole history.
                    SQL.Append("And ID <> @RSID ");
                }

                arrParam[0] = oConn.GetINParameter("@I_str1", Strings.Trim(I_str1), DbType.String);
                arrParam[1] = oConn.GetINParameter("@I_str2", Strings.Trim(I_str2), DbType.String);
                arrParam[2] = oConn.GetINParameter("@I_str3", Strings.Trim(I_str3), DbType.String);
                arrParam[3] = oConn.GetINParameter("@I_str7", Strings.Trim(I_str7), DbType.String);
                arrParam[4] = oConn.GetINParameter("@RSID", Strings.Trim(RSID), DbType.String);

                tempDataSet = oConn.GetDataTable(SQL.ToString(), arrParam);
                if (tempDataSet.Rows.Count != 0)
                {
                    return tempDataSet;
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

        /// <summary>
        /// Returns FX currency codes in one column named Code, followed by two fixed group entries.
        /// The accessor here comes from DefinitionDBName, not DCDDBName.
        /// </summary>
        public DataTable DB_Get_CCY_Common_Data()
        {
            try
            {
                DataTable tempDataSet = new DataTable("EROMKT");

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                SQL = new StringBuilder();
                SQL.Append("SELECT Code as Code");
                // Only active FX crosses are returned: TypeAsset and TypeMarket must both be 'FX',
                // ActivationFlag must be '1', and AssetOrder must equal STANDARD ignoring case
                // (UPPER).
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH (NOLOCK) where TypeAsset='FX' AND TypeMarket='FX' AND ActivationFlag='1' AND UPPER(AssetOrder)='STANDARD' ");

                tempDataSet = oConn.GetDataTable(SQL.ToString());
                // Rows.Add with one value fills the first column, Code. These two entries always
                // come after the database rows, and the null return below applies only if no rows
                // are present.
                tempDataSet.Rows.Add("FCY - FCY");
                tempDataSet.Rows.Add("FCY - THB");

                if (tempDataSet.Rows.Count != 0)
                {
                    return tempDataSet;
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

        /// <summary>
        /// Returns the Data_Value entries of type 'Pricing Component' from the common data table,
        /// in a column named Value, or null when there are none. The accessor comes from
        /// CommonDBName.
        /// </summary>
        public DataTable DB_Get_PricingComponent_Code_Data()
        {
            try
            {
                DataTable tempDataSet = new DataTable("GetPricingComponent");

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                SQL = new StringBuilder();
                SQL.Append("SELECT Data_Value as Value");
                SQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_data  WITH (NOLOCK) where Data_Type='Pricing Component' ");

                tempDataSet = oConn.GetDataTable(SQL.ToString());
                if (tempDataSet.Rows.Count != 0)
                {
                    return tempDataSet;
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

        /// <summary>
        /// Deletes one or more rules named in a comma-separated I_Id string, writing a 'D' log row
        /// for each before removing it. UserID and CurrentHostIPAddress go into the log's audit
        /// columns. The method returns false as soon as a delete reports failure, and true once
        /// every ID has been processed.
        /// </summary>
        public bool DB_Delete_ExceptionRuleForOffMarketControlData(string I_Id, string UserID
            , string CurrentHostIPAddress)
        {
            string[] Id_Collcection = null;
            int intCnt = 0;
            string strintCnt = "";
            IDbDataParameter[] arrParamList1 = new IDbDataParameter[3];
            IDbDataParameter[] arrParamList = new IDbDataParameter[1];
            try
            {
                if (oConn == null)
                {
                    // Unlike the other methods, this one takes its accessor from the
                    // PELRORIO_SYSTEM database entry. The tables are still addressed through the
                    // DCDDBName prefix.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                // Example: "12, 15" splits into "12" and " 15". The trim below turns these into
                // IDs "12" and "15".
                Id_Collcection = Strings.Split(I_Id, ",");
                for (intCnt = 0; intCnt <= Information.UBound(Id_Collcection, 1); intCnt++)
                {
                    SQL1 = new StringBuilder();
                    SQL = new StringBuilder();
                    // Each ID gets fresh builders and a fresh parameter value, so nothing from the
                    // previous ID's statements is reused.
                    strintCnt = Id_Collcection[intCnt].ToString().Trim();
                    SQL.Append("Delete ");
                    SQL.Append(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Off_market_exception_rule  ");
                    SQL.Append("Where ID=@strIntCnt ");

                    // The log row copies the current rule row through INSERT ... SELECT. It must
                    // run before the delete, because once the row is gone the SELECT finds nothing
                    // and no log row is written.
                    SQL1.Append("  INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..Off_market_exception_rule_Log \r\n");
                    SQL1.Append(" (ID,\r\n");
                    SQL1.Append("  Pricing_component,Customer_Cover, Currency_pair , Off_market_basis , Off_market_boundary , Unit , Control_level,");
                    SQL1.Append(" Remarks ,Warning_Message, Created_by , Created_at , Active ,");
                    SQL1.Append("  Audit_Id , Audit_Action_By  , Audit_Action_At  ,Audit_IP ,IUD_Type  ) \r\n");

                    SQL1.Append("Select ID,Pricing_component,Customer_Cover,  ");
                    SQL1.Append("Currency_pair, ");
                    SQL1.Append("Off_market_basis, ");
                    SQL1.Append("Off_market_boundary ,  ");
                    SQL1.Append("Unit, ");
                    SQL1.Append("Control_level,  ");
                    SQL1.Append("Remarks,  ");
                    SQL1.Append("Warning_Message,  ");
                    SQL1.Append("Created_by ,");
                    SQL1.Append("Created_at ,");
                    SQL1.Append("Active ");
                    // Next audit number: the log's highest Audit_ID plus one, or 1 when the log is
                    // empty. Example: with 41 as the maximum, this row gets 42.
                    SQL1.Append(",(SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Off_market_exception_rule_Log),");
                    SQL1.Append("@UserID,  getDate(),");
                    SQL1.Append("@CurrentHostIPAddress,");

                    // 'D' marks a delete in IUD_Type. Audit_Action_At is set to the server time
                    // through getDate().
                    SQL1.Append(" 'D' ");
                    SQL1.Append("from " + PELRORIO_DBN.Instance().DCDDBName + "..Off_market_exception_rule where ID=@strIntCnt ");

                    arrParamList1[0] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                    arrParamList1[1] = oConn.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String);
                    arrParamList1[2] = oConn.GetINParameter("@strIntCnt", strintCnt, DbType.String);

                    // The return value of the log insert is not checked. Only the delete below
                    // decides whether the method returns false.
                    oConn.ExecuteSQL(SQL1.ToString(), arrParamList1);
                    // The delete gets its own parameter array, holding a new @strIntCnt parameter
                    // built from the same trimmed ID.
                    arrParamList[0] = oConn.GetINParameter("@strIntCnt", strintCnt, DbType.String);

                    // A failure returns at once. IDs processed earlier in the list stay deleted
                    // and logged.
                    if (!oConn.ExecuteSQL(SQL.ToString(), arrParamList))
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
                SQL1 = null;
            }
        }

        /// <summary>
        /// Writes rules from the array. An element with an empty Str_ID is inserted as a new rule
        /// with an 'I' log row; otherwise the rule with that ID is updated and given a 'U' log row.
        /// UserID and CurrentHostIPAddress fill the log's audit columns.
        /// </summary>
        public bool DB_Save_ExceptionRuleOffMktControl(DCExceptionRuleOffMktControl[] I_UdtFX_ExceptionruleOffMarketCont
            , string UserID, string CurrentHostIPAddress)
        {
            int intID = 0;
            Int32 intCnt = 0;

            IDbDataParameter[] arrParamList = new IDbDataParameter[13];
            try
            {
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                SQL = new StringBuilder();

                for (intCnt = 0; intCnt <= Information.UBound(I_UdtFX_ExceptionruleOffMarketCont, 1); intCnt++)
                {
                    // The bitwise | evaluates both sides. IsNullOrEmpty already covers null, so an
                    // element with a null or "" Str_ID takes the insert path.
                    if (I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_ID == null | string.IsNullOrEmpty(I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_ID))
                    {
                        // The next ID is read from the rule table before the insert. The INSERT
                        // itself lists no ID column, and this value is used only as the ID of the
                        // log row.
                        intID = DB_Com_Methods.GetNextValue(oConn, PELRORIO_DBN.Instance().DCDDBName + "..Off_market_exception_rule", "ID");
                        // The statement text is appended to the SQL builder created before the
                        // loop. The audit branch below replaces the builder with a new one.
                        SQL.Append("INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..Off_market_exception_rule WITH(ROWLOCK)(");
                        SQL.Append(" Pricing_component,Customer_Cover,");
                        SQL.Append(" Currency_Pair,");
                        SQL.Append(" Off_Market_basis,");
                        SQL.Append(" Priority,");
                        SQL.Append(" Off_Market_Boundary,");
                        SQL.Append(" Unit,");
                        SQL.Append(" Control_Level,");
                        SQL.Append(" Active,");
                        SQL.Append(" Remarks,");
						SQL.Append(" Warning_Message,");
                        SQL.Append(" Created_By,");
                        SQL.Append(" Created_At");
                        SQL.Append(" )");
                        SQL.Append(" Values");
                        SQL.Append(" (");
                        SQL.Append(" @Str_Pricing_component,");
                        SQL.Append(" @Str_Customer_Cover,");
                        SQL.Append(" @Str_Currency_Pair,");
                        SQL.Append(" @Str_Off_Market_basis,");
                        SQL.Append(" @Str_Priority,");
                        SQL.Append(" @Str_Off_Market_Boundary,");
                        SQL.Append(" @Str_Unit,");
                        SQL.Append(" @Str_Control_Level,");
                        SQL.Append(" @Str_Active,");
                        SQL.Append(" @Str_Remarks,");
                        SQL.Append(" @Str_Warning_Message,");
                        SQL.Append(" @Str_Created_By,");
                        // Created_At is set to the server time, not to a value supplied by the
                        // caller.
                        SQL.Append("  getDate()");
                        SQL.Append(")");

                        // Twelve parameters, matching the twelve placeholders in the insert. The
                        // thirteen-entry array created at the top is replaced.
                        arrParamList = new IDbDataParameter[12];
                        // Only the pricing component passes through Core_String.gFixSQLString
                        // before binding. The other fields are bound as received.
                        arrParamList[0] = oConn.GetINParameter("@Str_Pricing_component", Core_String.gFixSQLString(I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Pricing_component), DbType.String);
                        arrParamList[1] = oConn.GetINParameter("@Str_Customer_Cover", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Customer_Cover, DbType.String);
                        arrParamList[2] = oConn.GetINParameter("@Str_Currency_Pair", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Currency_Pair, DbType.String);
                        arrParamList[3] = oConn.GetINParameter("@Str_Off_Market_basis", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Off_Market_basis, DbType.String);
                        arrParamList[4] = oConn.GetINParameter("@Str_Priority", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Priority, DbType.String);
                        arrParamList[5] = oConn.GetINParameter("@Str_Off_Market_Boundary", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Off_Market_Boundary, DbType.String);
                        arrParamList[6] = oConn.GetINParameter("@Str_Unit", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Unit, DbType.String);
                        arrParamList[7] = oConn.GetINParameter("@Str_Control_Level", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Control_Level, DbType.String);
                        arrParamList[8] = oConn.GetINParameter("@Str_Active", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Active, DbType.String);
                        arrParamList[9] = oConn.GetINParameter("@Str_Remarks", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Remarks, DbType.String);
                        arrParamList[10] = oConn.GetINParameter("@Str_Warning_Message", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Warning_Message, DbType.String);
                        arrParamList[11] = oConn.GetINParameter("@Str_Created_By", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Created_By, DbType.String);

                        // The 'I' log row is written only when ExecuteSQL reports success for the
                        // rule insert.
                        if (oConn.ExecuteSQL(SQL.ToString(), arrParamList))
                        {
                            // The log row takes fifteen parameters: the twelve rule values plus
                            // the ID, user and host values.
                            IDbDataParameter[] arrParamList2 = new IDbDataParameter[15];
                            SQL = new StringBuilder();
                            SQL.Append("  INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..Off_market_exception_rule_Log WITH(ROWLOCK) \r\n");
                            SQL.Append(" (ID,\r\n");
                            SQL.Append("  Pricing_component,Customer_Cover, Currency_pair , Off_market_basis ,Priority, Off_market_boundary , Unit , Control_level,");
                            SQL.Append(" Remarks,Warning_Message , Created_by , created_at , Active ,");
                            SQL.Append("  Audit_Id , Audit_Action_By  , Audit_Action_At  ,Audit_IP ,IUD_Type  ) \r\n");
                            SQL.Append(" Values");
                            SQL.Append("(@intID,@Str_Pricing_component,  ");
                            SQL.Append("@Str_Customer_Cover,  ");
                            SQL.Append("@Str_Currency_Pair,  ");
                            SQL.Append("@Str_Off_Market_basis, ");
                            SQL.Append("@Str_Priority, ");
                            SQL.Append("@Str_Off_Market_Boundary, ");
                            SQL.Append("@Str_Unit,  ");
                            SQL.Append("@Str_Control_Level, ");
                            SQL.Append("@Str_Remarks,  ");
                            SQL.Append("@Str_Warning_Message,  ");
                            SQL.Append("@Str_Created_By,  ");
                            SQL.Append("getDate() ,");
                            SQL.Append("@Str_Active , ");
                            // Audit_ID is computed inside the insert as the log's maximum plus
                            // one, or 1 when the log is empty.
                            SQL.Append("(SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Off_market_exception_rule_Log WITH(NOLOCK)),");
                            SQL.Append("@UserID,  getDate(),");
                            SQL.Append("@CurrentHostIPAddress,");

                            SQL.Append(" 'I' )");
                            // intID is an int and is converted to a string here, because every
                            // parameter is bound as DbType.String.
                            arrParamList2[0] = oConn.GetINParameter("@intID", intID.ToString(), DbType.String);
                            arrParamList2[1] = oConn.GetINParameter("@Str_Pricing_component", Core_String.gFixSQLString(I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Pricing_component), DbType.String);
                            arrParamList2[2] = oConn.GetINParameter("@Str_Customer_Cover", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Customer_Cover, DbType.String);
                            arrParamList2[3] = oConn.GetINParameter("@Str_Currency_Pair", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Currency_Pair, DbType.String);
                            arrParamList2[4] = oConn.GetINParameter("@Str_Off_Market_basis", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Off_Market_basis, DbType.String);
                            arrParamList2[5] = oConn.GetINParameter("@Str_Priority", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Priority, DbType.String);
                            arrParamList2[6] = oConn.GetINParameter("@Str_Off_Market_Boundary", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Off_Market_Boundary, DbType.String);
                            arrParamList2[7] = oConn.GetINParameter("@Str_Unit", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Unit, DbType.String);
                            arrParamList2[8] = oConn.GetINParameter("@Str_Control_Level", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Control_Level, DbType.String);
                            arrParamList2[9] = oConn.GetINParameter("@Str_Remarks", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Remarks, DbType.String);
                            arrParamList2[10] = oConn.GetINParameter("@Str_Warning_Message", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Warning_Message, DbType.String);
                            arrParamList2[11] = oConn.GetINParameter("@Str_Created_By", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Created_By, DbType.String);
                            arrParamList2[12] = oConn.GetINParameter("@Str_Active", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Active, DbType.String);
                            arrParamList2[13] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                            arrParamList2[14] = oConn.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String);

                            oConn.ExecuteSQL(SQL.ToString(), arrParamList2);
                            // true here reports the rule insert. The log insert's return value is
                            // not consulted.
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Update path: the element has a Str_ID. The statement is built in a new
                        // builder.
                        SQL = new StringBuilder();

                        arrParamList = new IDbDataParameter[13];
                        SQL.Append("UPDATE");
                        SQL.Append(" " + PELRORIO_DBN.Instance().DCDDBName + "..Off_market_exception_rule WITH(ROWLOCK)");
                        SQL.Append(" SET");
                        SQL.Append(" Pricing_component = @Str_Pricing_component");
                        SQL.Append(" ,Customer_Cover = @Str_Customer_Cover");
                        SQL.Append(" ,Currency_Pair = @Str_Currency_Pair");
                        SQL.Append(" ,Off_Market_basis = @Str_Off_Market_basis");
                        SQL.Append(" ,Priority = @Str_Priority");
                        SQL.Append(" ,Off_Market_Boundary = @Str_Off_Market_Boundary");
                        SQL.Append(" ,Unit = @Str_Unit");
                        SQL.Append(" ,Control_Level = @Str_Control_Level");
                        SQL.Append(" ,Active = @Str_Active");
                        SQL.Append(" ,Remarks = @Str_Remarks ");
						SQL.Append(" ,Warning_Message = @Str_Warning_Message");
                        // Updated_by comes from the element's Str_Updated_by, and Updated_At is
                        // set to the server time. Created_By and Created_At are left unchanged.
                        SQL.Append(" ,Updated_by = @Str_Updated_by");
                        SQL.Append(" ,Updated_At =  getDate()");
                        SQL.Append(" WHERE");
                        // The rule is matched by Str_ID as a string parameter. If no row has that
                        // ID, the outcome depends on what ExecuteSQL reports for zero affected
                        // rows.
                        SQL.Append(" ID = @Str_ID");

                        arrParamList[0] = oConn.GetINParameter("@Str_Pricing_component", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Pricing_component, DbType.String);
                        arrParamList[1] = oConn.GetINParameter("@Str_Customer_Cover", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Customer_Cover, DbType.String);
                        arrParamList[2] = oConn.GetINParameter("@Str_Currency_Pair", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Currency_Pair, DbType.String);
                        arrParamList[3] = oConn.GetINParameter("@Str_Off_Market_basis", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Off_Market_basis, DbType.String);
                        arrParamList[4] = oConn.GetINParameter("@Str_Priority", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Priority, DbType.String);
                        arrParamList[5] = oConn.GetINParameter("@Str_Off_Market_Boundary", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Off_Market_Boundary, DbType.String);
                        arrParamList[6] = oConn.GetINParameter("@Str_Unit", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Unit, DbType.String);
                        arrParamList[7] = oConn.GetINParameter("@Str_Control_Level", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Control_Level, DbType.String);
                        arrParamList[8] = oConn.GetINParameter("@Str_Active", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Active, DbType.String);
                        arrParamList[9] = oConn.GetINParameter("@Str_Remarks", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Remarks, DbType.String);
                        arrParamList[10] = oConn.GetINParameter("@Str_Warning_Message", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Warning_Message, DbType.String);
                        arrParamList[11] = oConn.GetINParameter("@Str_Updated_by", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Updated_by, DbType.String);
                        arrParamList[12] = oConn.GetINParameter("@Str_ID", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_ID, DbType.String);

                        // The 'U' log row is written only when the update reports success.
                        if (oConn.ExecuteSQL(SQL.ToString(), arrParamList))
                        {
                            IDbDataParameter[] arrParamList2 = new IDbDataParameter[15];
                            SQL = new StringBuilder();
                            SQL.Append("  INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + "..Off_market_exception_rule_Log WITH(ROWLOCK) \r\n");
                            SQL.Append(" (ID,\r\n");
                            SQL.Append("  Pricing_component,Customer_Cover, Currency_pair , Off_market_basis , Priority, Off_market_boundary , Unit , Control_level,");
                            SQL.Append(" Remarks,Warning_Message , Created_by , created_at , Active ,");
                            SQL.Append("  Audit_Id , Audit_Action_By  , Audit_Action_At  ,Audit_IP ,IUD_Type  ) \r\n");

                            SQL.Append(" Values");
                            // The log's ID is the element's Str_ID. Its Created_By is the
                            // element's Str_Created_By, and its created_at is the server time at
                            // logging, not the rule's original creation time.
                            SQL.Append("(@Str_ID,@Str_Pricing_component,  ");
                            SQL.Append("@Str_Customer_Cover,  ");
                            SQL.Append("@Str_Currency_Pair,  ");
                            SQL.Append("@Str_Off_Market_basis, ");
                            SQL.Append("@Str_Priority, ");
                            SQL.Append("@Str_Off_Market_Boundary, ");
                            SQL.Append("@Str_Unit,  ");
                            SQL.Append("@Str_Control_Level, ");
                            SQL.Append("@Str_Remarks,  ");
                            SQL.Append("@Str_Warning_Message,  ");
                            SQL.Append("@Str_Created_By,  ");
                            SQL.Append(" GetDate() ,");
                            SQL.Append("@Str_Active , ");
                            SQL.Append("(SELECT CASE WHEN MAX(Audit_ID) IS NULL THEN 1 ELSE MAX(Audit_ID) + 1 END FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Off_market_exception_rule_Log),");
                            SQL.Append("@UserID,  getDate(),");
                            SQL.Append("@CurrentHostIPAddress,");
                            // 'U' marks an update in IUD_Type, alongside 'I' for inserts and 'D'
                            // for deletes.
                            SQL.Append(" 'U' )");
                            arrParamList2[0] = oConn.GetINParameter("@Str_ID", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_ID, DbType.String);
                            arrParamList2[1] = oConn.GetINParameter("@Str_Pricing_component", Core_String.gFixSQLString(I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Pricing_component), DbType.String);
                            arrParamList2[2] = oConn.GetINParameter("@Str_Customer_Cover", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Customer_Cover, DbType.String);
                            arrParamList2[3] = oConn.GetINParameter("@Str_Currency_Pair", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Currency_Pair, DbType.String);
                            arrParamList2[4] = oConn.GetINParameter("@Str_Off_Market_basis", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Off_Market_basis, DbType.String);
                            arrParamList2[5] = oConn.GetINParameter("@Str_Priority", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Priority, DbType.String);
                            arrParamList2[6] = oConn.GetINParameter("@Str_Off_Market_Boundary", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Off_Market_Boundary, DbType.String);
                            arrParamList2[7] = oConn.GetINParameter("@Str_Unit", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Unit, DbType.String);
                            arrParamList2[8] = oConn.GetINParameter("@Str_Control_Level", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Control_Level, DbType.String);
                            arrParamList2[9] = oConn.GetINParameter("@Str_Remarks", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Remarks, DbType.String);
                            arrParamList2[10] = oConn.GetINParameter("@Str_Warning_Message", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Warning_Message, DbType.String);
                            arrParamList2[11] = oConn.GetINParameter("@Str_Created_By", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Created_By, DbType.String);
                            arrParamList2[12] = oConn.GetINParameter("@Str_Active", I_UdtFX_ExceptionruleOffMarketCont[intCnt].Str_Active, DbType.String);
                            arrParamList2[13] = oConn.GetINParameter("@UserID", UserID, DbType.String);
                            arrParamList2[14] = oConn.GetINParameter("@CurrentHostIPAddress", CurrentHostIPAddress, DbType.String);

                            oConn.ExecuteSQL(SQL.ToString(), arrParamList2);
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // Every branch inside the loop returns, so execution reaches this line only when
                // the array has no elements (UBound is -1). An empty batch reports false.
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // SQL1 is not cleared here, because only the delete method uses it.
                oConn = null;
                SQL = null;
            }
        }

    }

}
