/*
 * Serves the rule-spread screens: it reads rule rows, fills lookup lists, and inserts, updates or
 * deletes rule rows in one of three tables picked by a band-mode code (QVT, VSP or ERS). Each
 * method gets its own accessor from PELRORIO_DB_FACTORY, builds SQL text with database names from
 * PELRORIO_DBN, and returns a DataTable or a success flag, so no state is shared between calls.
 * Insert and update first call IsValue_Exist and stop with false on a match. They then write the
 * rule row, compute the next audit and sequence numbers from Exception_Rules_Log, write one log
 * row, and commit. Delete writes a log row only in ERS mode.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.RuleSpread.DataContract;

namespace PelroRio.Services.RuleSpread.DB_Provider.DB_Exception
{
    /// <summary>
    /// Has no fields: every method builds its own accessor and SQL, so instances are
    /// interchangeable and calls do not depend on each other's order.
    /// </summary>
    internal class DB_Exception
    {
        #region For Select

        /// <summary>
        /// Gets the rule rows of the given band mode
        /// </summary>
        public DataTable DB_Select_Exception(string strCustomerLoadForNonLRC, string Entity_ID, string I_ProductCode = "",
            string I_DealerCode = "", string I_DepCcy = "", string I_BkCode = "", string I_BandMode = "",
             string strEnableAdvancedSpreadRulesFeature = "",
            string strValidateAccreditedInvestorStatusDuringDealBooking = "", string strValidateCustomerDormancyPeriod = "",
            bool p_blnColExists = false)
        {
            // Builds one SELECT over the rule table for I_BandMode and returns its rows for the
            // entity, filtered by product and, when given, by dealer. The column list changes with
            // the mode, the advanced-spread flag, p_blnColExists and whether the dormancy column
            // exists. The query text grows in level step by step, so the order of the appends
            // below is the order of the result columns.
            string level = "";
            StringBuilder sbOrder;
            string Strtable = null;
            // Holds only the parameter for the product-name lookup; the main query binds its own
            // array later.
            IDbDataParameter[] p = new IDbDataParameter[1];
            IFINIQDBAccess MyDBAccess = null;
            MyDBAccess = null;

            try
            {
                sbOrder = new StringBuilder();
                if (MyDBAccess == null)
                {
                    // All queries in this method go through this accessor for the DCD database.
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }

                // Binds the caller's product text as given. The main query cannot reuse this
                // array, because I_ProductCode may be replaced by a code below.
                p[0] = MyDBAccess.GetINParameter("@I_ProductCode", I_ProductCode, DbType.String);

                // Any product text other than ALL (trimmed, any case) is treated as a product name
                // and looked up in Product_Class. For example, if a row's Product_Name equals the
                // given text, I_ProductCode takes that row's product_code, and the filters below
                // compare against the code.
                if (I_ProductCode.ToString().ToUpper().Trim() != "ALL")
                {
                    sbOrder.AppendLine("Select product_code from " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class with(Nolock)");
                    sbOrder.AppendLine("where Product_Name = @I_ProductCode ");
                    DataTable dt_Pro = MyDBAccess.GetDataTable(sbOrder.ToString(), p);

                    // When no Product_Class row matches, I_ProductCode keeps the caller's text,
                    // and the final filter compares the rule's Product column with that text
                    // directly.
                    if (dt_Pro.Rows.Count > 0)
                    {                        
                        I_ProductCode = dt_Pro.Rows[0]["product_code"].ToString();
                    }
                }

                // Maps the mode to its table; the comparison is exact, so only the uppercase codes
                // QVT, VSP and ERS select a table, and any other value leaves Strtable null.
                if (I_BandMode == "QVT") { Strtable = "Quote_Validity_Time"; }
                else if (I_BandMode == "VSP") { Strtable = "VolSpread"; }
                else if (I_BandMode == "ERS") { Strtable = "Exception_Rules"; }


                // QVT and VSP rows start with an empty unnamed column and the row ID; ERS rows
                // start with DISTINCT over the ID and RateSet. With any other mode level stays
                // empty, the statement has no SELECT head, and the database error is wrapped by
                // the catch.
                if (I_BandMode == "QVT") { level = "SELECT '' ,QuoteValidityID as VTId,"; }
                else if (I_BandMode == "VSP") { level = "SELECT '' ,VolSpreadID as VSId,"; }
                else if (I_BandMode == "ERS") { level = "SELECT distinct ExceptionRuleID as EXID,RateSet,"; }


                // Columns shared by all modes. ManualPriority is shown only when positive: a
                // stored 3 stays 3, while 0 or a negative value becomes NULL. Product shows
                // 'Default' when the stored code is DEFAULT in any case, and otherwise the joined
                // product name.
                level = level + "SystemPriority as [SysPrty],ManualPriority =CASE  WHEN ManualPriority >0 THEN ManualPriority ELSE NULL END,case when upper(EX.Product) ='DEFAULT' then 'Default' else  PC.Product_Name END as Product,CustomerKey as [CKey],CustomerCode as [CustomerCode],UserKey as [UKey],UserCode as [UserCode],DealerKey as [DKey],DealerCode as [DealerCode],BookKey as [BKey],BookCode as [BookCode],DepositCurrency as [Currency],CurrencyPair,MaturityBand as [MaturityBand],NotionalBand as [NotionalBand],DeltaBand as [DeltaBand],LocationName,";


                // The flag is trimmed and uppercased, so " y " also enables it. Both branches
                // output CurrencyKey and TimeBand, so callers see the same column names either way
                // and only the values differ.
                if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper() == "Y")
                {
                    level = level + " CurrencyKey as [CurrencyKey], ";
                    level = level + " TimeBand as [TimeBand],";
                }
                else
                {
                    level = level + " '' as [CurrencyKey], ";
                    level = level + " '' as [TimeBand],";
                }

                // Adds the value column of each mode: seconds for QVT, spreads for VSP, and the
                // exception type for ERS.
                if (I_BandMode == "QVT")
                    level = level + "ValidityTime as [ValiditySeconds],";
                else if (I_BandMode == "VSP")
                {
                    // The caller decides whether VolSpread has the ask and mid columns. When it
                    // does not, empty strings under the same aliases keep AskSpread and MidSpread
                    // in the result.
                    if (p_blnColExists)
                    {
                        level = level + "Ask_Spread as [AskSpread],";
                        level = level + "Mid_Spread as [MidSpread],";
                    }
                    else
                    {
                        level = level + "'' as [AskSpread],";
                        level = level + "'' as [MidSpread],";
                    }

                    // The VolSpread value itself is returned under the name BidSpread.
                    level = level + "VolSpread as [BidSpread],";
                }
                else if (I_BandMode == "ERS")
                    level = level + "ExceptionType As [ExceptionType],";
                // Remarks is appended without a trailing comma, so each column added after it must
                // begin with a comma.
                level = level + "Remarks as [Rule]";

                // Only ERS rows carry the permission mask, accredited-investor flag, dormancy and
                // customer type.
                if (I_BandMode == "ERS")
                {

                    level = level + ",PermissionMask as [Password]";
                    level = level + ",Accredited_Investor_YN as [AccreditedInvestorYN]";
                    // The dormancy column is probed first. If the probe finds it, the column
                    // appears as CustomerDormancyPeriod with real values only when the validation
                    // flag is Y and blanks otherwise. If the probe fails, CustomerDormancyPeriod
                    // is left out of the result entirely.
                    if (MyDBAccess.ColumnExists(DBN.DCDDBName + "Exception_Rules", "Cust_Dormancy_Period"))
                    {

                        if (strValidateCustomerDormancyPeriod.Trim().ToUpper() == "Y")
                        {
                            level = level + ",Cust_Dormancy_Period as [CustomerDormancyPeriod]";
                        }
                        else
                        {
                            level = level + ", ''  as [CustomerDormancyPeriod]";
                        }
                    }
                    level = level + ",Customer_Type as [CustomerType]";
                }

                // Login and route-to-dealer columns are read in every mode, so each of the three
                // tables must have them.
                level = level + ",LoginCode as [LoginCode],LoginKey as [LoginKey]";
                level = level + ",Root_to_Dealer as [RootToDealer]";

                // A counterparty ID of '0' is shown as 'Default'; otherwise the master name is
                // shown, which is NULL when the left join finds no master row.
                level = level + ",case when upper(EX.CounterParty_ID) ='0' then 'Default' else  CP.CM_Name END as [CounterParty]";

                // Style 113 cut to 11 characters gives the day, the abbreviated month and the
                // four-digit year separated by spaces, and replace turns those spaces into
                // hyphens. The rule table gets alias EX, which the Product and CounterParty
                // expressions above rely on.
                level = level + ",replace(convert(varchar(11), ValidFrom, 113),' ','-') as [StartDate]  ,replace(convert(varchar(11), ValidTo, 113),' ','-') as [EndDate] FROM " + PELRORIO_DBN.Instance().DCDDBName + ".. " + Strtable + " EX WITH(NOLOCK)  ";
                // The outer join keeps rules whose CounterParty_ID has no row in
                // CounterParty_Master.
                level = level + " LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master CP WITH(NOLOCK) ON EX.CounterParty_ID = CP.CM_ID ";

                // Product_Class is added with a comma, so its link to EX comes only from the WHERE
                // conditions below, which depend on the product case.
                level = level + "," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC WITH(NOLOCK) ";


                // 1 = 1 lets every later condition start with AND, whichever branches run.
                level += " WHERE 1 = 1 ";
                // Three product cases: ALL accepts rules matching any product code or stored as
                // 'Default'; DEFAULT keeps only 'Default' rules; any other value is treated as one
                // product code.
                if (I_ProductCode.Trim().ToUpper() == "ALL")
                {
                    level += "  AND  (EX.Product= PC.Product_Code OR EX.Product= 'Default' )";
                }
                if (I_ProductCode.Trim().ToUpper() == "DEFAULT")
                {
                    level += "  AND Product ='Default' ";
                }
                // For a single product, the rule is joined to its Product_Class row by code and
                // filtered with the value bound at the next step, which is the translated code
                // when the lookup succeeded.
                if (I_ProductCode.Trim().ToUpper() != "ALL" && I_ProductCode.Trim().ToUpper() != "DEFAULT")
                {
                    level += "  AND  EX.Product= PC.Product_Code ";
                    level = level + "  AND Product = @I_ProductCode ";
                }
                // A fresh array binds the current I_ProductCode, which may differ from the value
                // bound earlier. Entity and dealer are bound even when their conditions are not
                // used.
                IDbDataParameter[] pRule = new IDbDataParameter[3];
                pRule[0] = MyDBAccess.GetINParameter("@I_ProductCode", I_ProductCode, DbType.String);
                pRule[1] = MyDBAccess.GetINParameter("@Entity_ID", Entity_ID, DbType.String);
                pRule[2] = MyDBAccess.GetINParameter("@I_DealerCode", I_DealerCode, DbType.String);
                // Picks the entity and ordering columns of the mode's table; any mode other than
                // QVT or VSP falls through to the Exception_Rules columns.
                string strEntityCol = I_BandMode == "QVT" ? "QVT_Entity_Id" : (I_BandMode == "VSP" ? "VolSpread_Entity_Id" : "ER_Entity_Id");
                string strOrderCol = I_BandMode == "QVT" ? "QuoteValidityID" : (I_BandMode == "VSP" ? "VolSpreadID" : "ExceptionRuleID");
                level = level + " AND (" + strEntityCol + " = @Entity_ID) ";
                // The dealer filter applies only when the trimmed dealer code is longer than one
                // character: "D1" filters by dealer, while "" or "D" returns all dealers.
                if (I_DealerCode.Trim().Length > 1)
                {
                    level = level + " AND DealerCode = @I_DealerCode";
                    level += " ORDER By " + strOrderCol + " ";
                    // Both paths order by the table's ID column, so the dealer filter changes only
                    // which rows appear, not their order.
                    return MyDBAccess.GetDataTable(level.ToString(), pRule);
                }

                level += " ORDER By " + strOrderCol + " ";
                return MyDBAccess.GetDataTable(level.ToString(), pRule);
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_Select_Exception!.." + Ex.Message.ToString()); }
        }
        #endregion

        #region FillCustomer

        public DataTable DB_FillCustomerControl(long I_vntEntity_Id)
        {
            // Returns the customers of one entity with CustomerActivationFlag '0', names under the
            // alias CustomerCode plus their IDs. On failure it rethrows a plain Exception carrying
            // only the prefixed message text; most methods below follow this pattern.
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                MyDBAccess = null;
                if (MyDBAccess == null)
                {
                    // Uses the customer database accessor, unlike the rule methods, which use the
                    // DCD database.
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }

                string strSQL = "";
                // The customer name is returned under the CustomerCode alias, the same column name
                // DB_GetAll_CustomerGroup uses for group names.
                strSQL = "SELECT CustomerName AS [CustomerCode], CustomerID FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails With(NOLOCK) WHERE CustomerActivationFlag= '0'";
                // The entity ID is a long formatted into the text, so only its digits and any
                // minus sign reach the SQL.
                strSQL = strSQL + " AND Customer_Entity_Id = " + I_vntEntity_Id.ToString();
                // Sorting uses the alias, so rows come back by customer name.
                strSQL = strSQL + " order by [CustomerCode]";
                return MyDBAccess.GetDataTable(strSQL);
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_FillCustomerControl!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region FilAssetsPair

        /// <summary>
        /// Fills the asset pair control (combo box) in the page
        /// </summary>
        public DataTable DB_FillAssetsPairControl(string Code)
        {
            // Returns FX cross codes from CrossDef, optionally narrowed by a substring. The
            // accessor is fetched before the try, so a factory failure here surfaces unwrapped,
            // while query failures are wrapped.
            IFINIQDBAccess MyDBAccess = null;
            string strSQL = "";
            if (MyDBAccess == null)
            {
                MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            IDbDataParameter[] parameters = new IDbDataParameter[4];
            try
            {
                // Only crosses with TypeMarket 'FX' and ActivationFlag 1 are listed.
                strSQL = "SELECT Code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef With(NOLOCK) WHERE TypeMarket='FX' AND ActivationFlag=1 ";
                // DEFAULT in any case means no code filter. A null Code throws at ToUpper inside
                // the try and is reported through the wrapped message.
                if (Code.ToUpper() != "DEFAULT")
                { strSQL = strSQL + " AND Code like  @Code "; }
                // GROUP BY returns each code once, even when CrossDef holds several rows for it.
                strSQL = strSQL + "GROUP BY Code";
                // The value is wrapped in % wildcards, so "USD" matches any code containing USD.
                // It is bound even when the LIKE clause was skipped.
                parameters[0] = MyDBAccess.GetINParameter("@Code", "%" + Code + "%", DbType.String);



                return MyDBAccess.GetDataTable(strSQL, parameters);
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_FillAssetsPairControl!.." + Ex.Message.ToString()); }
        }



        #endregion

        #region "Get All Customer Group"

        public DataTable DB_GetAll_CustomerGroup(long I_vntEntity_Id)
        {
            // Returns the distinct customer-segment group names of one entity under the alias
            // CustomerCode, matching the column name of DB_FillCustomerControl.
            string strSQL = "";
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                }
                // DISTINCT collapses segment rows that share a group name; no ORDER BY is given,
                // so row order is up to the database.
                strSQL = "SELECT DISTINCT Group_Name as [CustomerCode]  FROM  " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment With(NOLOCK) ";
                strSQL = strSQL + " WHERE CS_Entity_Id = " + I_vntEntity_Id.ToString();

                return MyDBAccess.GetDataTable(strSQL);
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_GetAll_CustomerGroup!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region Notional band

        public DataTable DB_FillNotionalband(string I_vntEntity_Id, string strproduct, string strUseProductBasedNotionalTier)
        {
            // Returns the distinct notional band codes for one entity and product from
            // BandNotional, sorted by code.
            string strSQL = "";
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                IDbDataParameter[] p = new IDbDataParameter[2];
                // The entity ID arrives as a string and is bound as a string parameter, unlike the
                // long IDs concatenated in other methods.
                p[0] = MyDBAccess.GetINParameter("@EntityId", I_vntEntity_Id, DbType.String);
                p[1] = MyDBAccess.GetINParameter("@Product", strproduct, DbType.String);
                strSQL = "SELECT DISTINCT BandCode as [NotionalBand] FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..BandNotional With(NOLOCK)";
                // Both the entity and the product must match, so bands are listed per product.
                strSQL = strSQL + " WHERE BN_Entity_Id = @EntityId And  Product_Code  = @Product ";
                strSQL += " Order By BandCode";

                return MyDBAccess.GetDataTable(strSQL, p);

            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_FillNotionalband!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region Maturity band

        public DataTable DB_FillMaturityBand(string I_vntEntity_Id, string strProduct, string strUseProductBasedMaturityTier)
        {
            // Returns the distinct maturity band codes for one entity and product from
            // BandMaturity, sorted by code, in the same way as DB_FillNotionalband.
            IFINIQDBAccess MyDBAccess = null;
            string strSQL = "";
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                IDbDataParameter[] p = new IDbDataParameter[2];
                p[0] = MyDBAccess.GetINParameter("@EntityId", I_vntEntity_Id, DbType.String);
                p[1] = MyDBAccess.GetINParameter("@Product", strProduct, DbType.String);
                // DISTINCT keeps one row per band code.
                strSQL = "SELECT DISTINCT BandCode as [MaturityBand] FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..BandMaturity With(NOLOCK)";
                strSQL = strSQL + " WHERE BM_Entity_Id = @EntityId And Product_Code=@Product ";
                strSQL += " Order By BandCode";
                return MyDBAccess.GetDataTable(strSQL, p);
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_FillMaturityBand!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region User

        public DataTable DB_Fill_User_Combo(long l_EntityID)
        {
            // Lists enabled logins with their user IDs for one entity, joining the users table to
            // LOGIN on U_Id.
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StringBuilder strSQL = null;
                strSQL = new StringBuilder();
                // LOGIN.U_Id and users.U_Id are aliased apart because both tables have a U_Id
                // column.
                strSQL.AppendLine("SELECT L_Id as [LID] ,L_Status as [LStatus]");
                strSQL.AppendLine(",LOGIN.U_Id\t as [LoginUID],users.U_Id as [UID]");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..users");
                // LOGIN has no database prefix, so it resolves in the database the accessor is
                // connected to.
                strSQL.AppendLine("INNER JOIN LOGIN ON LOGIN.U_Id = Users.U_ID");
                strSQL.AppendLine("WHERE L_Status = 'E'");
                // The login row must belong to the same entity as its user; ordering uses the LId
                // alias.
                strSQL.AppendLine("AND Users_Entity_Id = " + l_EntityID + " AND LOGIN.Login_Entity_Id = Users_Entity_Id order by LId ");
                return MyDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Ex)
            { throw Ex.InnerException; }
        }
        #endregion

        #region CounterParty

        public DataTable DB_Fill_CounterParty_Combo(long l_EntityID)
        {
            // Lists active counterparties (CM_Active_YN 'Y') of one entity as CPID and CPName,
            // sorted by name.
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StringBuilder strSQL = null;
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT cm_ID as [CPID] ,cm_name as [CPName]");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..counterparty_master");
                // Only counterparties flagged 'Y' are listed; others are excluded even when rules
                // still refer to them.
                strSQL.AppendLine("WHERE CM_Active_YN = 'Y'");
                strSQL.AppendLine("AND CM_entity_ID =" + l_EntityID + "  order by cm_name ASC ");
                return MyDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Ex)
            { throw Ex.InnerException; }
        }
        #endregion

        #region UserGroup

        public DataTable DB_Fill_UserGroup_Combo(long l_EntityID)
        {
            // Lists enabled users (U_Status 'E') of one entity with ID and name, sorted by user
            // ID.
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StringBuilder strSQL = null;
                strSQL = new StringBuilder();
                strSQL.AppendLine("SELECT U_Id");
                strSQL.AppendLine(",NAME");
                strSQL.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + ".. Users");
                // 1 = 1 lets the entity and status conditions each begin with AND.
                strSQL.AppendLine("WHERE 1 = 1");
                strSQL.AppendLine("AND Users_Entity_Id = " + l_EntityID);
                strSQL.AppendLine("AND U_Status = 'E' order by U_Id");
                return MyDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_Fill_User!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region FillTrader

        public DataTable DB_FillTrader_Combo(long l_EntityID)
        {
            // Lists active dealers (DealerActivationFlag '0') of one entity by name and ID, sorted
            // by name.
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StringBuilder strSQL = null;
                strSQL = new StringBuilder();
                // The table is named with the DCD database prefix, so the query text points at
                // that database even though the accessor is opened for CommonDBName.
                strSQL.Append("SELECT DealerName, DealerID FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails With(NOLOCK) WHERE DealerActivationFlag= '0' ");
                strSQL.Append("AND Dealer_Entity_Id = " + l_EntityID + " order by DealerName");
                return MyDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_FillTrader_Combo!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region FillTraderGroup

        public DataTable DB_FillTraderGroup_Combo(long l_EntityID)
        {
            // Lists the RM groups of one entity by key and name, sorted by name.
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StringBuilder strSQL = null;
                strSQL = new StringBuilder();
                // Reads RM_Group_Master from the definition database through the common-database
                // accessor, relying on the database prefix in the table name.
                strSQL.Append("SELECT RM_Group_Key, RM_Group_Name  FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Group_Master With(NOLOCK) WHERE 1=1 ");
                strSQL.Append("AND RM_Entity_Id = " + l_EntityID + " order by RM_Group_Name");
                return MyDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_FillTraderGroup_Combo!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region FillLoginUser

        public DataTable DB_FillLoginUser(long l_EntityID)
        {
            // Lists enabled logins (L_Status 'E') of one entity as login and user IDs, sorted by
            // login ID.
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StringBuilder strSQL = null;
                strSQL = new StringBuilder();
                // Unlike DB_Fill_User_Combo, this reads Login alone, without joining users.
                strSQL.Append("SELECT L_Id,U_ID FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Login With(NOLOCK) WHERE L_Status= 'E' ");
                strSQL.Append("AND Login_Entity_Id = " + l_EntityID + " order by L_Id");
                return MyDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_FillLoginUser!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region FillLoginUserGroup

        public DataTable DB_FillLoginUserGroup(long l_EntityID)
        {
            // Lists enabled users of one entity with ID and name, sorted by ID; it returns the
            // same rows as DB_Fill_UserGroup_Combo but reads with NOLOCK.
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StringBuilder strSQL = null;
                strSQL = new StringBuilder();
                // U_Status 'E' selects the enabled users.
                strSQL.Append("SELECT U_Id,Name FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..users With(NOLOCK) WHERE U_Status= 'E' ");
                strSQL.Append("AND Users_Entity_Id = " + l_EntityID + " order by U_Id");
                return MyDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_FillLoginUserGroup!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region FillTradeBookCode

        public DataTable DB_FillTradeBookCode(string I_vntEntity_Id = "", string I_BookKey = "")
        {
            // Returns either book group names or active books for one entity, depending on
            // I_BookKey. Both results expose the name as BookCode.
            string strSQL = "";
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                IDbDataParameter[] p = new IDbDataParameter[1];
                // The entity filter is bound as a parameter. With the default empty entity, only
                // rows whose entity column compares equal to an empty string can match.
                p[0] = MyDBAccess.GetINParameter("@EntityId", I_vntEntity_Id, DbType.String);
                // GROUP (trimmed, any case) switches to distinct Book_Group_Master names; any
                // other value, including the default empty one, lists BookDetails rows.
                if (I_BookKey.Trim().ToUpper() == "GROUP")
                {
                    strSQL = "SELECT Distinct Book_Group_Name as [BookCode] FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Master With(NOLOCK) ";
                    strSQL = strSQL + " WHERE BG_Entity_Id = @EntityId";
                }
                else
                {
                    // Only books with BookActivationFlag '0' are returned, together with their
                    // BookId.
                    strSQL = "SELECT BookName as [BookCode], BookId  FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails With(NOLOCK) WHERE BookActivationFlag='0'";
                    strSQL = strSQL + " AND Book_Entity_Id = @EntityId";
                }

                return MyDBAccess.GetDataTable(strSQL, p);
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_FillTradeBookCode!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region Get_ProductCode

        public DataTable DB_Get_ProductCode(string strProduct = "")
        {
            // Returns the distinct tradable products with internal class, name and code, sorted by
            // product code; the strProduct argument does not affect the query.
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StringBuilder strSQL = null;
                DataTable dtValues = new DataTable();
                strSQL = new StringBuilder();

                // The text returned by DB_Com_Methods.WNLC is placed right after the table name,
                // the same way DB_Get_LocationName and DB_DealerType use it.
                strSQL.Append("SELECT Distinct Internal_Product_Class,Product_Name,Product_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class " + DB_Com_Methods.WNLC() + " ");
                // Only products with Tradable_Product 'Y' are listed.
                strSQL.Append(" WHERE Tradable_Product ='Y'");
                strSQL.Append("order by Product_Code ");


                return MyDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_Get_ProductCode!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region Get_LocationName

        public DataTable DB_Get_LocationName(string strLocationName = "")
        {
            // Returns the distinct active locations as LocationName and LocationID; the
            // strLocationName argument does not affect the query.
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                StringBuilder strSQL = null;
                DataTable dtValues = new DataTable();
                strSQL = new StringBuilder();

                // The city name column of Location_Master supplies LocationName, the name that
                // DB_Select_Exception also returns for rules.
                strSQL.Append("SELECT Distinct CM_City_Name as LocationName,CM_ID as LocationID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Location_Master " + DB_Com_Methods.WNLC() + " ");
                strSQL.Append(" WHERE CM_Active_YN='Y' ");

                return MyDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_Get_LocationName!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region Get_RateSetDetails

        public DataTable DB_Get_RateSet_Details()
        {
            // Returns the active FX rate sets (FXActiveYN 'Y') as ID and name, sorted by name.
            IFINIQDBAccess MyDBAccess = null;

            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }

                StringBuilder strSQL = null;
                strSQL = new StringBuilder();
                // Reads FX_RateSet_Master without shared locks.
                strSQL.AppendLine("select  FXRateSet_Id,FXRateSet_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..FX_RateSet_Master With(NOLOCK)  where FXActiveYN = 'Y' ");
                strSQL.AppendLine("order by FXRateSet_Name ");
                return MyDBAccess.GetDataTable(strSQL.ToString());
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_Get_RateSet_Details!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region DeltaBand

        public DataTable DB_FillDeltaBand(long I_vntEntity_Id, string strproduct)
        {
            // Returns the distinct delta band codes for one entity and product from BandDelta,
            // sorted by code.
            string strSQL = "";
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                IDbDataParameter[] p = new IDbDataParameter[1];
                p[0] = MyDBAccess.GetINParameter("@Product", strproduct, DbType.String);
                strSQL = "SELECT DISTINCT BandCode as [DeltaBand] FROM  " + PELRORIO_DBN.Instance().DCDDBName + "..BandDelta With(NOLOCK)";
                // The long entity ID is concatenated while the product is bound as a parameter, so
                // only digits and a minus sign reach the text from the entity.
                strSQL = strSQL + " WHERE BD_Entity_Id = " + I_vntEntity_Id + " And Product_Code = @Product ";
                strSQL += " Order By BandCode";

                return MyDBAccess.GetDataTable(strSQL, p);
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_FillDeltaBand!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region TimeBand

        public DataTable DB_FillTimeBand(long I_vntEntity_Id)
        {
            // Returns the rule time windows of one entity as Code and Name, in ascending id order.
            string strSQL = "";
            IFINIQDBAccess MyDBAccess = null;
            try
            {
                if (MyDBAccess == null)
                {
                    MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                }
                // The table is prefixed with the common database although the accessor is opened
                // for the DCD database.
                strSQL = "SELECT  Code , Name  FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Rules_Time_Window WITH(NOLOCK)";
                strSQL = strSQL + " WHERE Entity_Id = " + I_vntEntity_Id;
                strSQL += " Order By id";

                return MyDBAccess.GetDataTable(strSQL);
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_FillTimeBand!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region SaveMode

        /// <summary>
        /// Check whether the Input has any dulplicate data
        /// </summary>
        /// <param name="entityID">Dcd d/b entity id</param>
        /// <param name="Product">Product</param>
        /// <param name="CustomerKey">Customer key</param>
        /// <param name="CustomerCode">Customer code</param>
        /// <param name="DealerKey">Dealer key</param>
        /// <param name="DealerCode">Dealer code</param>
        /// <param name="BookKey">Book key</param>
        /// <param name="BookCode">Book code</param>
        /// <param name="DepositCurrency">Deposit currency</param>
        /// <param name="CurrencyPair">Currency Pair</param>
        /// <param name="MaturityBand">Maturity band</param>
        /// <param name="Notionalband">Notional Band</param>
        /// <param name="Deltaband">Delta band</param>
        /// <param name="Remarks">Remarks</param>
        /// <returns>Returns TRUE when the data is dulplicate else returns FALSE</returns>
        public bool IsValue_Exist(string entityID, string Product, string ExceptionType, string CustomerKey, string CustomerCode,
            string DealerKey, string DealerCode, string BookKey, string BookCode, string LoginKey, string LoginCode, string DepositCurrency,
            string CurrencyPair, string MaturityBand, string Notionalband, string Deltaband, string Remarks, string Accredited_Investor_YN, string ManualPriority,
            string RootToDealer, string ShowRootToDealercolm, string CounterParty, DateTime ValidFrom, DateTime ValidTo)
        {
            // Looks for an Exception_Rules row whose key fields all equal the given values and
            // returns true if at least one exists. The check reads Exception_Rules whatever band
            // mode the caller is saving, so insert and update use it as their duplicate guard.
            StringBuilder strSQL = new StringBuilder();

            IDbDataParameter[] p = new IDbDataParameter[22];
            IFINIQDBAccess MyDBAccess = null;

            try
            {
                MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                // Parameter names are given without @. The SQL names them with @, so matching the
                // two relies on how GetINParameter builds them.
                p[0] = MyDBAccess.GetINParameter("entityID", entityID, DbType.String);
                p[1] = MyDBAccess.GetINParameter("Product", Product, DbType.String);
                p[2] = MyDBAccess.GetINParameter("CustomerKey", CustomerKey, DbType.String);
                p[3] = MyDBAccess.GetINParameter("CustomerCode", CustomerCode, DbType.String);
                p[4] = MyDBAccess.GetINParameter("DealerKey", DealerKey, DbType.String);
                p[5] = MyDBAccess.GetINParameter("DealerCode", DealerCode, DbType.String);
                p[6] = MyDBAccess.GetINParameter("BookKey", BookKey, DbType.String);
                p[7] = MyDBAccess.GetINParameter("BookCode", BookCode, DbType.String);
                p[8] = MyDBAccess.GetINParameter("DepositCurrency", DepositCurrency, DbType.String);
                p[9] = MyDBAccess.GetINParameter("CurrencyPair", CurrencyPair, DbType.String);
                p[10] = MyDBAccess.GetINParameter("MaturityBand", MaturityBand, DbType.String);
                p[11] = MyDBAccess.GetINParameter("Notionalband", Notionalband, DbType.String);
                p[12] = MyDBAccess.GetINParameter("Deltaband", Deltaband, DbType.String);
                p[13] = MyDBAccess.GetINParameter("Remarks", Remarks, DbType.String);
                p[14] = MyDBAccess.GetINParameter("Accredited_Investor_YN", Accredited_Investor_YN, DbType.String);
                p[15] = MyDBAccess.GetINParameter("ExceptionType", ExceptionType, DbType.String);
                p[16] = MyDBAccess.GetINParameter("ManualPriority", ManualPriority, DbType.String);
                p[17] = MyDBAccess.GetINParameter("RootToDealer", RootToDealer, DbType.String);
                p[18] = MyDBAccess.GetINParameter("CounterParty ", CounterParty, DbType.String);
                p[19] = MyDBAccess.GetINParameter("LoginKey ", LoginKey, DbType.String);
                p[20] = MyDBAccess.GetINParameter("LoginCode ", LoginCode, DbType.String);

                // SELECT * is used only to count matching rows; no column value is read.
                strSQL.Append("Select * from  " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules ");

                strSQL.Append("where  ");
                // Every comparison uses =, so the stored and given values must match exactly under
                // the column's collation; SQL = never matches a NULL column.
                strSQL.Append("Product=@Product");
                strSQL.Append(" and ExceptionType =@ExceptionType");
                strSQL.Append(" and CustomerKey = @CustomerKey");
                strSQL.Append(" and CustomerCode = @CustomerCode");
                strSQL.Append(" and DealerKey = @DealerKey");
                strSQL.Append(" and DealerCode = @DealerCode");
                strSQL.Append(" and BookKey = @BookKey");
                strSQL.Append(" and BookCode = @BookCode");
                strSQL.Append(" and DepositCurrency = @DepositCurrency");
                strSQL.Append(" and CurrencyPair = @CurrencyPair");
                strSQL.Append(" and MaturityBand = @MaturityBand");
                strSQL.Append(" and Notionalband = @Notionalband");
                strSQL.Append(" and Deltaband= @Deltaband");
                strSQL.Append(" and Remarks = @Remarks");
                strSQL.Append(" and Accredited_Investor_YN = @Accredited_Investor_YN");
                strSQL.Append(" and ManualPriority= @ManualPriority");
                // The entity column of Exception_Rules is used, matching the ERS table.
                strSQL.Append(" and ER_Entity_ID= @entityID");
                strSQL.Append(" and LoginKey= @LoginKey");
                strSQL.Append(" and LoginCode= @LoginCode");
                // Both dates are formatted by Core_Date.PelroRioDateTime, passed through
                // gFixSQLString, placed in quotes and converted with style 106 (day, abbreviated
                // month, year) before comparison.
                strSQL.Append(" and ValidFrom= convert(datetime,convert(nvarchar(21),'" + Core_String.gFixSQLString(Core_Date.PelroRioDateTime(ValidFrom)) + "'),106)");
                strSQL.Append(" and ValidTo= convert(datetime,convert(nvarchar(21),'" + Core_String.gFixSQLString(Core_Date.PelroRioDateTime(ValidTo)) + "'),106)");
                // Route-to-dealer joins the match only when the flag is exactly "Y": no trim or
                // case folding here, unlike most flag checks in this file.
                if (ShowRootToDealercolm == "Y")
                {
                    strSQL.Append(" and Root_to_Dealer= @RootToDealer");
                }
                // An empty counterparty drops the counterparty condition, so a rule with any
                // counterparty then counts as a duplicate.
                if (CounterParty != "")
                {
                    strSQL.Append(" and CounterParty_ID=@CounterParty");
                }

                // One matching row is enough to report a duplicate.
                if (MyDBAccess.GetDataTable(strSQL.ToString(), p).Rows.Count > 0)
                { return true; }
                return false;
            }
            catch (Exception Ex)
            {
                // The base exception's message is rethrown as a WCF FaultException. When insert or
                // update calls this method, their own catch wraps it again as a plain Exception
                // with their prefix.
                throw new System.ServiceModel.FaultException(Ex.GetBaseException().Message);
            }
        }

        #endregion

        #region DB_Exception_Insert_QuoteValidityTime_Data

        /// <summary>
        /// Inserts a rule into the table of the given band mode
        /// </summary>
        /// <param name="drproduct">GrdExeptionInsertUpdateColumn</param>
        /// <param name="I_BandMode">string</param>
        /// <param name="l_EntityID">long</param>
        /// <param name="strProductCode">string</param>
        /// <param name="strEnableAdvancedSpreadRulesFeature">string</param>
        /// <param name="strValidateAccreditedInvestorStatusDuringDealBooking">string</param>
        /// <param name="strShowRoutetoDealerOnRuleException">string</param>
        /// <returns>Returns true if the method is successful else return false.</returns>
        public bool DB_Exception_Insert_QuoteValidityTime_Data(GrdExeptionInsertUpdateColumn drproduct, string I_BandMode, long l_EntityID, string strProductCode, string strEnableAdvancedSpreadRulesFeature,
            string strValidateAccreditedInvestorStatusDuringDealBooking, string strShowRoutetoDealerOnRuleException)
        {
            // Inserts one rule into the table chosen by I_BandMode and then appends an audit row
            // to Exception_Rules_Log. It returns true only when both statements succeed and the
            // commit call has run. It returns false on a duplicate or when either statement
            // reports failure.
            string strSQL = null;
            string strResult = string.Empty;
            string strorder = "";
            IFINIQDBAccess MyDBAccess = null;
            bool blnColAskSpreadExists = false;
            bool blnCounterpartyIdExists = false;
            DataTable DtArray = new DataTable();

            try
            {
                // Most fields are read with ToString, so a null in any of them throws before any
                // write and surfaces through the catch. Only ColRuleMsg and ColManPriority are
                // null-coalesced to empty strings for the check.
                if (IsValue_Exist(l_EntityID.ToString(), drproduct.ColProduct.ToString(), drproduct.ColExceptionType.ToString(), drproduct.ColCKey.ToString(), drproduct.ColCustomerCode.ToString(), drproduct.ColDKey.ToString(), drproduct.ColDealerCode.ToString(),
                     drproduct.ColBKey.ToString(), drproduct.ColBookCode.ToString(), drproduct.ColLoginKey.ToString(), drproduct.ColLoginCode.ToString(), drproduct.ColCurrency.ToString(), drproduct.ColCurrencyPair.ToString(),
                   drproduct.ColMaturityBand.ToString(), drproduct.ColNotionalBand.ToString(), drproduct.ColDeltaBand.ToString(), (drproduct.ColRuleMsg ?? ""), drproduct.ColAccInvestYN.ToString(), (drproduct.ColManPriority ?? ""),
                   drproduct.ColRootToDealer.ToString(), strShowRoutetoDealerOnRuleException, drproduct.colCounterparty_Id.ToString(), drproduct.ColStartDate, drproduct.ColEndDate))
                {
                    // A duplicate ends the method without writing anything.
                    return false;
                }
                else
                {
                    if (MyDBAccess == null)
                    { MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName); }

                    // The ask and mid columns are used only when VolSpread has both. If only one
                    // exists, neither is written.
                    if (MyDBAccess.ColumnExists("VolSpread", "Ask_Spread"))
                    {
                        if (MyDBAccess.ColumnExists("VolSpread", "Mid_Spread"))
                        {
                            blnColAskSpreadExists = true;
                        }
                        else
                        {
                            blnColAskSpreadExists = false;
                        }

                    }
                    else
                    {
                        blnColAskSpreadExists = false;
                    }
                    // VolSpread is probed for its counterparty column. The flag is used only in
                    // VSP mode, because the other modes always list Counterparty_Id.
                    if (MyDBAccess.ColumnExists("VolSpread", "Counterparty_ID"))
                    {
                        blnCounterpartyIdExists = true;
                    }
                    else
                    {
                        blnCounterpartyIdExists = false;
                    }

                    switch (I_BandMode.Trim().ToUpper())
                    {
                        case "QVT":
                            Convert.ToInt16(drproduct.ColFix);
                            strorder = "Quote_Validity_Time";
                            break;
                        case "VSP":
                            Convert.ToInt16(drproduct.ColFix);
                            strorder = "VolSpread";
                            break;
                        case "ERS":
                            Convert.ToInt16(drproduct.ColFix);
                            strorder = "Exception_Rules";
                            break;
                    }
                    strSQL = "";
                    // The column list and the VALUES list are built in two separate passes. Each
                    // optional column added here needs a matching value, in the same position and
                    // under the same condition, in the VALUES part below.
                    strSQL = "INSERT INTO " + PELRORIO_DBN.Instance().DCDDBName + ".." + strorder + "  (";


                    // The ID column is listed only when IsIdentitySet reports false; in that case
                    // the VALUES part supplies the next value from DB_Com_Methods.GetNextValue.
                    if (I_BandMode == "QVT")
                    {
                        if (!MyDBAccess.IsIdentitySet(strorder, "QuoteValidityID"))
                        {
                            strSQL += "QuoteValidityID,";
                        }
                    }

                    else if (I_BandMode == "VSP")
                    {
                        if (!MyDBAccess.IsIdentitySet(strorder, "VolSpreadID"))
                        {
                            strSQL += "VolSpreadID,";
                        }
                    }
                    else if (I_BandMode == "ERS")
                    {
                        if (!MyDBAccess.IsIdentitySet(strorder, "ExceptionRuleID"))
                        {
                            strSQL += "ExceptionRuleID,";
                        }
                        // RateSet is an ERS-only column and comes right after the optional ID.
                        strSQL += "RateSet,";
                    }

                    // Twenty-one fixed columns. Their values below follow the same order, and
                    // CustomerName, DealerName and BookName receive the customer, dealer and book
                    // codes.
                    strSQL += "SystemPriority,ManualPriority,Product,CustomerKey,CustomerCode,CustomerName,UserKey,UserCode,DealerKey,DealerCode,DealerName,BookKey,BookCode,BookName,LoginKey,LoginCode,MaturityBand,NotionalBand,DeltaBand,YieldBand,DepositCurrency,";

                    strSQL += "LocationName,";
                    // VSP is excluded here because its Counterparty_Id is added only after the
                    // column probe, which keeps the column from being listed twice.
                    if (I_BandMode != "VSP")
                    {
                        strSQL += "Counterparty_Id,";
                    }

                    // Time band and currency key are written only when the advanced-spread flag is
                    // Y (trimmed, any case).
                    if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper() == "Y")
                    {
                        strSQL = strSQL + "Timeband,";
                        strSQL = strSQL + "CurrencyKey,";

                    }

                    // Each mode has its own default column, followed by CurrencyPair.
                    if (I_BandMode == "QVT")
                    {
                        strSQL = strSQL + "TimeDefault,CurrencyPair,";
                    }
                    else if (I_BandMode == "VSP")
                    {
                        strSQL = strSQL + "SpreadDefault,CurrencyPair, ";

                    }
                    else if (I_BandMode == "ERS")
                    {
                        strSQL = strSQL + "ExceptionDefault,CurrencyPair, ";

                    }


                    // The mode's value column; VSP also takes the optional counterparty and spread
                    // columns, in the same order as their parameters in the VALUES part.
                    if (I_BandMode == "QVT")
                    {
                        strSQL += " ValidityTime, ";

                    }
                    else if (I_BandMode == "VSP")
                    {
                        strSQL += " VolSpread,";
                        if (blnCounterpartyIdExists)
                        {
                            strSQL += " Counterparty_Id, ";
                        }

                        if (blnColAskSpreadExists)
                        {
                            strSQL = strSQL + " Ask_Spread,Mid_Spread ,";

                        }

                    }
                    else if (I_BandMode == "ERS")
                    {
                        strSQL += " ExceptionType, ";
                    }


                    // The fixed audit and validity columns, ending with Remarks, which has no
                    // trailing comma.
                    strSQL += "Denomination,EnteredBy, EnteredAt,PermissionMask, DisabledEntry, ValidFrom,ValidTo,Remarks";




                    // The entity column closes the list for QVT and VSP; ERS adds three more
                    // columns before closing.
                    if (I_BandMode == "QVT")
                    {
                        strSQL += " ,QVT_Entity_Id)";
                    }
                    else if (I_BandMode == "VSP")
                    {
                        strSQL += " ,VolSpread_Entity_Id)";
                    }
                    else if (I_BandMode == "ERS")
                    {
                        strSQL += " ,ER_Entity_Id";
                        strSQL += ",Accredited_Investor_YN ";
                        strSQL += ",Root_to_Dealer ";
                        strSQL += ",Customer_Type";

                        strSQL += " )";
                    }


                    // From here each text value is appended after gFixSQLString. The closing quote
                    // of one value is written together with the opening quote of the next, so each
                    // append assumes a quote is already open.
                    strSQL += " VALUES(";


                    // The ID value comes from GetNextValue under the same identity condition used
                    // for the column list.
                    if (I_BandMode == "QVT")
                    {
                        if (!MyDBAccess.IsIdentitySet(strorder, "QuoteValidityId"))
                        {
                            strSQL = strSQL + DB_Com_Methods.GetNextValue(MyDBAccess, "Quote_Validity_Time", "QuoteValidityId") + ",";
                        }
                    }
                    else if (I_BandMode == "VSP")
                    {
                        if (!MyDBAccess.IsIdentitySet(strorder, "VolSpreadID"))
                        {
                            strSQL = strSQL + DB_Com_Methods.GetNextValue(MyDBAccess, "VolSpread", "VolSpreadID") + ",";
                        }
                    }
                    else if (I_BandMode == "ERS")
                    {
                        if (!MyDBAccess.IsIdentitySet(strorder, "ExceptionRuleID"))
                        {
                            strSQL = strSQL + DB_Com_Methods.GetNextValue(MyDBAccess, "Exception_Rules", "ExceptionRuleID") + ",";

                        }

                        // RateSet is written as a quoted string and closed with "',", so the next
                        // step opens its own quote.
                        strSQL = strSQL + "'" + Core_String.gFixSQLString(drproduct.ColRateSet) + "',";
                    }

                    // Opens the quote that the run of "','" suffixes keeps open. A null system
                    // priority, manual priority or product is written as an empty string.
                    strSQL = strSQL + "'" + Core_String.gFixSQLString(drproduct.ColSysPrty == null ? "" : drproduct.ColSysPrty) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColManPriority == null ? "" : drproduct.ColManPriority) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColProduct == null ? "" : drproduct.ColProduct) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColCKey) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColCustomerCode) + "','";
                    // The customer code is written twice, once for CustomerCode and once for
                    // CustomerName; the dealer and book codes are doubled the same way below.
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColCustomerCode) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColUKey) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColUserCode) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColDKey) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColDealerCode) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColDealerCode) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColBKey) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColBookCode) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColBookCode) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColLoginKey) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColLoginCode) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColMaturityBand) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColNotionalBand) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColDeltaBand) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.colYieldBand) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColCurrency) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColLocationName) + "','";
                    // Counterparty is written here except in VSP, matching the column list; VSP
                    // binds it as @CounterpartyId when its column exists.
                    if (I_BandMode != "VSP")
                    {
                        strSQL = strSQL + Core_String.gFixSQLString(drproduct.colCounterparty_Id) + "','";
                    }
                    if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper() == "Y")
                    {
                        strSQL = strSQL + Core_String.gFixSQLString(drproduct.colTimeband) + "','";
                        strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColCurrencykey) + "','";
                    }

                    if (I_BandMode == "QVT")
                    {
                        strSQL = strSQL + Core_String.gFixSQLString(drproduct.colTimeDefault) + "','";
                    }
                    else if (I_BandMode == "VSP")
                    {
                        strSQL = strSQL + Core_String.gFixSQLString(drproduct.colSpreadDefault) + "','";

                    }
                    else if (I_BandMode == "ERS")
                    {
                        strSQL = strSQL + Core_String.gFixSQLString(drproduct.colExceptionDefault) + "','";
                    }



                    // CurrencyPair closes its quote without opening a new one, because the mode's
                    // value follows as an unquoted parameter.
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColCurrencyPair) + "',";
                    if (I_BandMode == "QVT")
                    {
                        // QVT puts the parameter and then reopens a quote for Denomination.
                        strSQL = strSQL + "@ValidityTime,'";

                    }
                    else if (I_BandMode == "VSP")
                    {

                        // VSP parameters follow in column-list order: spread, optional
                        // counterparty, optional ask and mid. A quote is then reopened for
                        // Denomination.
                        strSQL = strSQL + "@VolSpread,";
                        if (blnCounterpartyIdExists)
                        {
                            strSQL += "@CounterpartyId,";
                        }

                        if (blnColAskSpreadExists)
                        {
                            strSQL = strSQL + "@AskSpread,@MidSpread,";
                        }
                        strSQL = strSQL + "'";

                    }
                    else if (I_BandMode == "ERS")
                    {
                        // ERS writes the exception type as a quoted value and leaves the next
                        // quote open.
                        strSQL = strSQL + " '" + Core_String.gFixSQLString(drproduct.ColExceptionType) + "','";

                    }
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.colDenomination) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.LoginID) + "','";
                    strSQL = strSQL + Core_Date.PelroRioCurrentDateTime() + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.colPermissionMask) + "','";
                    strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColDisableEntity) + "','";
                    strSQL = strSQL + Core_Date.PelroRioDateTime(drproduct.ColStartDate) + "','";
                    strSQL = strSQL + Core_Date.PelroRioDateTime(drproduct.ColEndDate) + "','";
                    // With a null ColRuleMsg, only the closing quote is added, so Remarks is
                    // stored as an empty string.
                    if (drproduct.ColRuleMsg == null)
                    {
                        strSQL += "'";
                    }
                    else
                    {
                        strSQL = strSQL + Core_String.gFixSQLString(drproduct.ColRuleMsg) + "'";
                    }
                    // The entity ID is appended unquoted, from the long argument rather than from
                    // drproduct.
                    if (I_BandMode == "QVT")
                    {
                        strSQL = strSQL + "," + l_EntityID + ")";
                    }
                    else if (I_BandMode == "VSP")
                    {
                        strSQL = strSQL + "," + l_EntityID + ")";
                    }
                    else if (I_BandMode == "ERS")
                    {
                        // ERS adds the accredited flag, route-to-dealer and customer type, each
                        // quoted, before closing.
                        strSQL = strSQL + "," + l_EntityID;
                        strSQL = strSQL + ",'" + Core_String.gFixSQLString(drproduct.ColAccInvestYN) + "'";
                        strSQL = strSQL + ",'" + Core_String.gFixSQLString(drproduct.ColRootToDealer) + "'";
                        strSQL = strSQL + ",'" + Core_String.gFixSQLString(drproduct.ColCustomerType) + "'";
                        strSQL += ")";
                    }
                    // Parameter slots are fixed per value: ValidityTime in 0, VolSpread in 1,
                    // counterparty in 2, ask and mid in 3 and 4. Slots a mode does not use stay
                    // null.
                    IDbDataParameter[] pRule = new IDbDataParameter[5];
                    if (I_BandMode == "QVT")
                    {
                        pRule[0] = MyDBAccess.GetINParameter("@ValidityTime", drproduct.colValidityTime, DbType.String);
                    }
                    else if (I_BandMode == "VSP")
                    {
                        pRule[1] = MyDBAccess.GetINParameter("@VolSpread", drproduct.colVolSpread, DbType.String);
                        if (blnCounterpartyIdExists)
                        {
                            pRule[2] = MyDBAccess.GetINParameter("@CounterpartyId", drproduct.colCounterparty_Id, DbType.String);
                        }
                        if (blnColAskSpreadExists)
                        {
                            pRule[3] = MyDBAccess.GetINParameter("@AskSpread", drproduct.ColAskSpread, DbType.String);
                            pRule[4] = MyDBAccess.GetINParameter("@MidSpread", drproduct.colMidSpread, DbType.String);
                        }
                    }

                    // A separate array binds the log insert's values: user, IP, entity, and both
                    // priorities with null turned into "".
                    IDbDataParameter[] p = new IDbDataParameter[5];

                    p[0] = MyDBAccess.GetINParameter("@UserID", drproduct.LoginID, DbType.String);
                    p[1] = MyDBAccess.GetINParameter("@IpAdress", drproduct.IpAdrees, DbType.String);
                    // The log's entity comes from drproduct.EntityID, while the rule row took
                    // l_EntityID.
                    p[2] = MyDBAccess.GetINParameter("@EntityID", drproduct.EntityID, DbType.String);
                    p[3] = MyDBAccess.GetINParameter("@ManualPriority", drproduct.ColManPriority == null ? "" : drproduct.ColManPriority, DbType.String);
                    p[4] = MyDBAccess.GetINParameter("@SystemPriority", drproduct.ColSysPrty == null ? "" : drproduct.ColSysPrty, DbType.String);
                    // The audit row is written after any successful rule insert, in QVT and VSP
                    // modes as well as ERS.
                    if (MyDBAccess.ExecuteSQL(strSQL.ToString(), pRule))
                    {
                        string strSQLCheck = "";
                        // Reads the log only to test whether it has rows; the row count chooses
                        // how AuditID and SequenceId are derived.
                        strSQLCheck = " SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log WITH (NOLOCK)";
                        DataTable dtCheck = MyDBAccess.GetDataTable(strSQLCheck);
                        long iNotionalAuditID = 0;
                        long iSequenceId = 0;
                        // With rows present, the highest AuditID is read, then the highest
                        // SequenceId under that AuditID.
                        if (dtCheck.Rows.Count > 0)
                        {
                            var sbOrder = new StringBuilder();
                            sbOrder.AppendLine("Select max(AuditID ) from " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log with(nolock)");
                            // This scalar runs only when the log has rows, so the MAX it reads is
                            // not NULL.
                            iNotionalAuditID = MyDBAccess.ExecuteIntegerScalar(sbOrder.ToString());
                            var sbOrder1 = new StringBuilder();
                            // The AuditID read just before is concatenated into the filter as a
                            // number.
                            sbOrder1.AppendLine("Select max(SequenceId ) from " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log  where AuditID=" + iNotionalAuditID);
                            iSequenceId = MyDBAccess.ExecuteIntegerScalar(sbOrder1.ToString());
                        }
                        else
                        {
                            // An empty log starts at AuditID 1 and sequence 0.
                            iNotionalAuditID = 1;
                            iSequenceId = 0;
                        }
                        // Both branches add one, so the new sequence number is always one more
                        // than the value found. For example, if the highest AuditID is 41 and its
                        // highest SequenceId is 2, SequenceId becomes 3 and the AuditID written
                        // below is evaluated in SQL as 42. With an empty log the row gets AuditID
                        // 1 and SequenceId 1.
                        if (iSequenceId == 0)
                        {
                            iSequenceId = iSequenceId + 1;
                        }
                        else
                        {
                            iSequenceId = iSequenceId + 1;
                        }
                        // The log's column list must match the VALUES order below, including the
                        // two conditional groups controlled by the advanced-spread and
                        // accredited-investor flags.
                        var sbOrderExec = new StringBuilder();
                        sbOrderExec.AppendLine("insert into " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log (AuditID,");
                        // ExceptionRuleID is listed only when the log table does not fill it by
                        // itself; its value is then read from Exception_Rules below.
                        if (!MyDBAccess.IsIdentitySet("Exception_Rules_Log", "ExceptionRuleID"))
                        {
                            sbOrderExec.AppendLine("ExceptionRuleID,");
                        }

                        // CustomerName, DealerName and BookName again receive the codes in the
                        // matching values.
                        sbOrderExec.AppendLine("ManualPriority,SystemPriority ,Product ,CustomerKey  ,CustomerCode,CustomerName ,DealerKey ,  DealerCode ,DealerName ,BookKey,BookCode ,BookName,LoginKey,LoginCode,MaturityBand, ");
                        sbOrderExec.AppendLine("NotionalBand ,DeltaBand ,YieldBand ,DepositCurrency,");
                        sbOrderExec.AppendLine("LocationName,");
                        sbOrderExec.AppendLine("CounterParty_ID,");

                        if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper() == "Y")
                        {
                            sbOrderExec.AppendLine("Timeband,");
                            sbOrderExec.AppendLine("CurrencyKey,");

                        }

                        sbOrderExec.AppendLine("ExceptionDefault ,CurrencyPair ,ExceptionType ,Denomination ,EnteredBy ,EnteredAt ,CheckedBy ,CheckedAt ,PermissionMask,");
                        sbOrderExec.AppendLine("DisabledEntry ,ValidFrom ,ValidTo ,Remarks ,ER_Entity_Id ,IUDType ,AuditActionBy ,AuditActionAt ,Old_New_Flag ,SequenceId ,AuditIp ");

                        // The accredited flag is logged only when its validation setting is Y,
                        // while Root_to_Dealer is logged in every case.
                        if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper() == "Y")
                        {
                            sbOrderExec.AppendLine(",Accredited_Investor_YN ");
                        }
                        sbOrderExec.AppendLine(",Root_to_Dealer ");
                        sbOrderExec.AppendLine(")");
                        // A non-empty log gets its AuditID from a subquery run at insert time as
                        // MAX+1, or 1 if no MAX is found. An empty log gets the literal 1 computed
                        // above.
                        if (dtCheck.Rows.Count > 0)
                        {
                            sbOrderExec.AppendLine("values((Select COALESCE(max(AuditID)+1,1) from   " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log),");
                        }
                        else
                        {
                            sbOrderExec.AppendLine("values('" + iNotionalAuditID + "',");
                        }

                        if (!MyDBAccess.IsIdentitySet("Exception_Rules_Log", "ExceptionRuleID"))
                        {
                            // The logged rule ID is the highest ExceptionRuleID in Exception_Rules
                            // when this statement runs.
                            sbOrderExec.AppendLine("(Select max(ExceptionRuleID)   from   " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules),");
                        }
                        // Priorities are bound as parameters here, while the other log values are
                        // concatenated.
                        sbOrderExec.AppendLine("@ManualPriority,");
                        sbOrderExec.AppendLine("@SystemPriority,");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColProduct == null ? "" : drproduct.ColProduct) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCKey) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCustomerCode) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCustomerCode) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDKey) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDealerCode) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDealerCode) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColBKey) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColBookCode) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColBookCode) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColLoginKey) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColLoginCode) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColMaturityBand) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColNotionalBand) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDeltaBand) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.colYieldBand) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCurrency) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColLocationName) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.colCounterparty_Id) + "',");

                        if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper() == "Y")
                        {
                            sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.colTimeband) + "',");
                            sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCurrencykey) + "',");

                        }

                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.colExceptionDefault) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCurrencyPair) + "',");
                        sbOrderExec.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColExceptionType) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.colDenomination) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.colEnteredBy) + "',");
                        sbOrderExec.AppendLine("'" + Core_Date.PelroRioDateTime(drproduct.ColStartDate) + "',");
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.colCheckedBy) + "',");
                        sbOrderExec.AppendLine("'" + Core_Date.PelroRioDate(drproduct.ColEndDate) + "',");
                        // The permission mask is logged when it is non-empty after gFixSQLString;
                        // otherwise colpassword is logged in its place.
                        if (Core_String.gFixSQLString(drproduct.colPermissionMask) == "")
                        {
                            sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.colpassword) + "',");
                        }
                        else
                        {
                            sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.colPermissionMask) + "',");
                        }
                        sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDisableEntity) + "',");
                        sbOrderExec.AppendLine("'" + Core_Date.PelroRioDateTime(drproduct.ColStartDate) + "',");
                        sbOrderExec.AppendLine("'" + Core_Date.PelroRioDateTime(drproduct.ColEndDate) + "',");
                        if (drproduct.ColRuleMsg == null)
                        {
                            sbOrderExec.AppendLine("'',");
                        }
                        else
                        {
                            sbOrderExec.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColRuleMsg) + "',");
                        }
                        // Closes the fixed part: entity parameter, IUD type 'U', acting user,
                        // server time, flag 'O', the derived sequence number and the IP address.
                        sbOrderExec.AppendLine("@EntityID,'U',@UserID,getdate(),'O', " + iSequenceId + " ,@IpAdress");

                        if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper() == "Y")
                        {
                            sbOrderExec.AppendLine(",'" + Core_String.gFixSQLString(drproduct.ColAccInvestYN) + "'");
                        }
                        sbOrderExec.AppendLine(",'" + Core_String.gFixSQLString(drproduct.ColRootToDealer) + "'");
                        sbOrderExec.AppendLine(")");

                        // The commit is requested only after both the rule insert and the log
                        // insert succeed.
                        if (MyDBAccess.ExecuteSQL(sbOrderExec.ToString(), p))
                        {
                            // The arguments passed are OnErrorAction.RollBack and true.
                            MyDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                    }
                    // Reached when either the rule insert or the log insert reports failure; no
                    // commit is requested on this path.
                    return false;
                }
            }

            catch (Exception Ex)
            { throw new Exception("Error in function DB_Exception_Insert_QuoteValidityTime_Data!.." + Ex.Message.ToString()); }
        }
        #endregion

        #region DB_Exception_Update_QuoteValidityTime_Data

        /// <summary>
        /// Updates a rule in the table of the given band mode
        /// </summary>
        /// <param name="drproduct">GrdExeptionInsertUpdateColumn</param>
        /// <param name="I_RuleId">int</param>
        /// <param name="I_BandMode">string</param>
        /// <param name="L_EntityId">long</param>
        /// <param name="strProduct">string</param>
        /// <param name="strEnableAdvancedSpreadRulesFeature">string</param>
        /// <param name="strValidateAccreditedInvestorStatusDuringDealBooking">string</param>
        /// <param name="p_blnCouterpartyIdExists">bool</param>
        /// <param name="p_blnColExists">bool</param>
        /// <param name="strShowRoutetoDealerOnRuleException">string</param>
        /// <returns>Returns true if the method is successful else return false.</returns>
        public bool DB_Exception_Update_QuoteValidityTime_Data(GrdExeptionInsertUpdateColumn drproduct, int I_RuleId, string I_BandMode, long L_EntityId,
            string strProduct, string strEnableAdvancedSpreadRulesFeature, string strValidateAccreditedInvestorStatusDuringDealBooking, bool p_blnCouterpartyIdExists, bool p_blnColExists, string strShowRoutetoDealerOnRuleException)
        {
            // Updates one rule, found by I_RuleId and entity, in the table of I_BandMode, then
            // appends an audit row in the same way as the insert method. It runs the same
            // duplicate check first, so an update that leaves all key fields unchanged matches the
            // row itself and returns false.
            string strSQL = "";
            IFINIQDBAccess MyDBAccess = null;
            long iSequenceId = 0;
            long iNotionalAuditID = 0;
            try
            {
                // The same ToString calls as in insert: null fields other than ColRuleMsg and
                // ColManPriority throw before any write.
                if (IsValue_Exist(L_EntityId.ToString(), drproduct.ColProduct.ToString(), drproduct.ColExceptionType.ToString(), drproduct.ColCKey.ToString(), drproduct.ColCustomerCode.ToString(), drproduct.ColDKey.ToString(), drproduct.ColDealerCode.ToString(),
                       drproduct.ColBKey.ToString(), drproduct.ColBookCode.ToString(), drproduct.ColLoginKey.ToString(), drproduct.ColLoginCode.ToString(), drproduct.ColCurrency.ToString(), drproduct.ColCurrencyPair.ToString(),
                 drproduct.ColMaturityBand.ToString(), drproduct.ColNotionalBand.ToString(), drproduct.ColDeltaBand.ToString(), (drproduct.ColRuleMsg ?? ""), drproduct.ColAccInvestYN.ToString(), (drproduct.ColManPriority ?? ""),
                drproduct.ColRootToDealer.ToString(), strShowRoutetoDealerOnRuleException, drproduct.colCounterparty_Id.ToString(), drproduct.ColStartDate, drproduct.ColEndDate))
                {
                    return false;
                }

                else
                {
                    if (MyDBAccess == null)
                    { MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName); }
                    strSQL = "";
                    strSQL = " SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules WITH (NOLOCK)";
                    strSQL = strSQL + " WHERE ExceptionRuleID = '" + Core_String.gFixSQLString(drproduct.ColFix) + "'";
                    strSQL = strSQL + " AND ER_Entity_Id ='" + L_EntityId.ToString() + "'";
                    int iResults = MyDBAccess.GetDataTable(strSQL).Rows.Count;


                    // The SET list starts here; only ERS updates Product and RateSet, so QVT and
                    // VSP rows keep their stored product.
                    strSQL = "";
                    if (I_BandMode == "QVT") { strSQL = "UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Quote_Validity_Time WITH(ROWLOCK) SET "; }
                    else if (I_BandMode == "VSP") { strSQL = "UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..VolSpread WITH(ROWLOCK) SET "; }
                    else if (I_BandMode == "ERS")
                    {
                        strSQL = "UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules WITH(ROWLOCK) SET ";
                        strSQL = strSQL + " Product='" + Core_String.gFixSQLString(drproduct.ColProduct == null ? "" : drproduct.ColProduct) + "',";
                        strSQL = strSQL + " RateSet='" + Core_String.gFixSQLString(drproduct.ColRateSet) + "',";
                    }


                    // The priorities are bound as parameters; a null in drproduct becomes "".
                    strSQL = strSQL + " ManualPriority=@ManualPriority,";
                    strSQL = strSQL + " SystemPriority=@SystemPriority,";
                    // As in insert, the name columns receive the customer, dealer and book codes.
                    strSQL = strSQL + " CustomerKey='" + Core_String.gFixSQLString(drproduct.ColCKey) + "',";
                    strSQL = strSQL + " CustomerCode='" + Core_String.gFixSQLString(drproduct.ColCustomerCode) + "',";
                    strSQL = strSQL + " CustomerName='" + Core_String.gFixSQLString(drproduct.ColCustomerCode) + "',";
                    strSQL = strSQL + " UserKey='" + Core_String.gFixSQLString(drproduct.ColUKey) + "',";
                    strSQL = strSQL + " UserCode='" + Core_String.gFixSQLString(drproduct.ColUserCode) + "',";
                    strSQL = strSQL + " DealerKey='" + Core_String.gFixSQLString(drproduct.ColDKey) + "',";
                    strSQL = strSQL + " DealerCode='" + Core_String.gFixSQLString(drproduct.ColDealerCode) + "',";
                    strSQL = strSQL + " DealerName='" + Core_String.gFixSQLString(drproduct.ColDealerCode) + "',";
                    strSQL = strSQL + " BookKey='" + Core_String.gFixSQLString(drproduct.ColBKey) + "',";
                    strSQL = strSQL + " BookCode='" + Core_String.gFixSQLString(drproduct.ColBookCode) + "',";
                    strSQL = strSQL + " BookName='" + Core_String.gFixSQLString(drproduct.ColBookCode) + "',";
                    strSQL = strSQL + " LoginKey='" + Core_String.gFixSQLString(drproduct.ColLoginKey) + "',";
                    strSQL = strSQL + " LoginCode='" + Core_String.gFixSQLString(drproduct.ColLoginCode) + "',";
                    strSQL = strSQL + " LocationName='" + Core_String.gFixSQLString(drproduct.ColLocationName) + "',";
                    strSQL = strSQL + " CounterParty_ID='" + Core_String.gFixSQLString(drproduct.colCounterparty_Id) + "',";
                    strSQL = strSQL + " NotionalBand='" + Core_String.gFixSQLString(drproduct.ColNotionalBand) + "',";
                    strSQL = strSQL + " MaturityBand='" + Core_String.gFixSQLString(drproduct.ColMaturityBand) + "',";
                    strSQL = strSQL + " DeltaBand='" + Core_String.gFixSQLString(drproduct.ColDeltaBand) + "',";
                    strSQL = strSQL + " YieldBand='" + Core_String.gFixSQLString(drproduct.colYieldBand) + "',";
                    strSQL = strSQL + " DepositCurrency='" + Core_String.gFixSQLString(drproduct.ColCurrency) + "',";

                    // Root to dealer
                    strSQL = strSQL + "  Root_to_Dealer = '" + Core_String.gFixSQLString(drproduct.ColRootToDealer) + "',";

                    // With the advanced-spread flag Y (trimmed, any case), the time band and
                    // currency key are overwritten; otherwise they are left unchanged.
                    if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper() == "Y")
                    {

                        strSQL = strSQL + " TimeBand='" + Core_String.gFixSQLString(drproduct.colTimeband) + "',";
                        strSQL = strSQL + " CurrencyKey='" + Core_String.gFixSQLString(drproduct.ColCurrencykey) + "',";

                    }

                    // Each mode sets its own default column; ERS fills ExceptionDefault from
                    // ColExceptionType.
                    if (I_BandMode == "QVT")
                    {
                        strSQL = strSQL + " TimeDefault='" + Core_String.gFixSQLString(drproduct.colTimeDefault) + "',";
                    }
                    else if (I_BandMode == "VSP")
                    {
                        strSQL = strSQL + " SpreadDefault='" + Core_String.gFixSQLString(drproduct.colSpreadDefault) + "',";
                    }
                    else if (I_BandMode == "ERS")
                    {
                        strSQL = strSQL + " ExceptionDefault='" + Core_String.gFixSQLString(drproduct.ColExceptionType) + "',";
                    }

                    strSQL = strSQL + " CurrencyPair='" + Core_String.gFixSQLString(drproduct.ColCurrencyPair) + "',";
                    // Mode value columns are set through the parameters bound below, and VSP adds
                    // counterparty and spreads under the caller's flags.
                    if (I_BandMode == "QVT")
                    {
                        strSQL = strSQL + " ValidityTime=@ValidityTime,";
                    }
                    else if (I_BandMode == "VSP")
                    {
                        strSQL = strSQL + " VolSpread=@VolSpread,";
                        if (p_blnCouterpartyIdExists)
                        {
                            strSQL = strSQL + " Counterparty_Id = @CounterpartyId,";
                        }
                        if (p_blnColExists)
                        {
                            strSQL = strSQL + " Ask_Spread=@AskSpread,Mid_Spread=@MidSpread,";

                        }

                    }
                    else if (I_BandMode == "ERS")
                    {
                        strSQL = strSQL + " ExceptionType='" + Core_String.gFixSQLString(drproduct.ColExceptionType) + "',";
                    }


                    // Each assignment ends with a comma, up to Remarks, so a new assignment can be
                    // inserted anywhere before Remarks.
                    strSQL = strSQL + " Denomination='" + Core_String.gFixSQLString(drproduct.colDenomination) + "',";
                    // The editing user and the current time are stored as CheckedBy and CheckedAt,
                    // while the entry fields keep their stored values.
                    strSQL = strSQL + " CheckedBy='" + Core_String.gFixSQLString(drproduct.LoginID) + "',";
                    strSQL = strSQL + " CheckedAt='" + Core_Date.PelroRioCurrentDateTime() + "',";
                    strSQL = strSQL + " DisabledEntry='" + Core_String.gFixSQLString(drproduct.ColDisableEntity) + "',";
                    // Dates are formatted, placed in quotes and converted with style 106, as in
                    // IsValue_Exist.
                    strSQL = strSQL + " ValidFrom= convert(datetime,convert(nvarchar(21),'" + Core_String.gFixSQLString(Core_Date.PelroRioDateTime(drproduct.ColStartDate)) + "'),106),";
                    strSQL = strSQL + " ValidTo=   convert(datetime,convert(nvarchar(21),'" + Core_String.gFixSQLString(Core_Date.PelroRioDateTime(drproduct.ColEndDate)) + "'),106),";
                     
                    // Remarks is the last assignment shared by all modes; a null message clears it
                    // to ''.
                    if (drproduct.ColRuleMsg == null)
                    {
                        strSQL += " Remarks=''";
                    }
                    else
                    {
                        strSQL = strSQL + " Remarks='" + Core_String.gFixSQLString(drproduct.ColRuleMsg) + "'";
                    }
                    // The WHERE clause uses I_RuleId, not drproduct.ColFix. For ERS, two more
                    // assignments are added after Remarks, starting with a comma, before its
                    // WHERE.
                    if (I_BandMode == "QVT")
                    {
                        strSQL = strSQL + " WHERE QuoteValidityID= " + I_RuleId;
                    }
                    else if (I_BandMode == "VSP")
                    {
                        strSQL = strSQL + " WHERE VolSpreadID= " + I_RuleId;
                    }
                    else if (I_BandMode == "ERS")
                    {

                        strSQL = strSQL + " ,Accredited_Investor_YN = '" + Core_String.gFixSQLString(drproduct.ColAccInvestYN) + "'";
                        strSQL = strSQL + " ,Customer_Type = '" + Core_String.gFixSQLString(drproduct.ColCustomerType) + "'";
                        strSQL = strSQL + " WHERE ExceptionRuleID= " + I_RuleId;
                    }

                    // The entity filter restricts the update to the rule within that entity.
                    if (I_BandMode == "QVT") { strSQL = strSQL + " AND QVT_Entity_Id=" + L_EntityId; }
                    else if (I_BandMode == "VSP") { strSQL = strSQL + " AND VolSpread_Entity_Id=" + L_EntityId; }
                    else if (I_BandMode == "ERS") { strSQL = strSQL + " AND ER_Entity_Id=" + L_EntityId; }

                    // Parameter slots by value: 0 and 1 priorities, 2 validity time, 3 spread, 4
                    // counterparty, 5 and 6 ask and mid. Unused slots stay null.
                    IDbDataParameter[] pRule = new IDbDataParameter[7];
                    pRule[0] = MyDBAccess.GetINParameter("@ManualPriority", drproduct.ColManPriority == null ? "" : drproduct.ColManPriority, DbType.String);
                    pRule[1] = MyDBAccess.GetINParameter("@SystemPriority", drproduct.ColSysPrty == null ? "" : drproduct.ColSysPrty, DbType.String);
                    if (I_BandMode == "QVT")
                    {
                        pRule[2] = MyDBAccess.GetINParameter("@ValidityTime", drproduct.colValidityTime, DbType.String);
                    }
                    else if (I_BandMode == "VSP")
                    {
                        pRule[3] = MyDBAccess.GetINParameter("@VolSpread", drproduct.colVolSpread, DbType.String);
                        if (p_blnCouterpartyIdExists)
                        {
                            pRule[4] = MyDBAccess.GetINParameter("@CounterpartyId", drproduct.colCounterparty_Id, DbType.String);
                        }
                        if (p_blnColExists)
                        {
                            pRule[5] = MyDBAccess.GetINParameter("@AskSpread", drproduct.ColAskSpread, DbType.String);
                            pRule[6] = MyDBAccess.GetINParameter("@MidSpread", drproduct.colMidSpread, DbType.String);
                        }
                    }

                    // As in insert, the log row is written after any successful update, whatever
                    // the mode.
                    if (MyDBAccess.ExecuteSQL(strSQL, pRule))
                    {
                        string strSQLCheck = "";
                        // Only the row count of this result is used.
                        strSQLCheck = " SELECT AuditID FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log WITH (NOLOCK)";
                        DataTable dtCheck = MyDBAccess.GetDataTable(strSQLCheck);

                        IDbDataParameter[] p = new IDbDataParameter[5];

                        p[0] = MyDBAccess.GetINParameter("@UserID", drproduct.LoginID, DbType.String);
                        p[1] = MyDBAccess.GetINParameter("@IpAdress", drproduct.IpAdrees, DbType.String);
                        p[2] = MyDBAccess.GetINParameter("@EntityID", drproduct.EntityID, DbType.String);
                        p[3] = MyDBAccess.GetINParameter("@ManualPriority", drproduct.ColManPriority == null ? "" : drproduct.ColManPriority, DbType.String);
                        p[4] = MyDBAccess.GetINParameter("@SystemPriority", drproduct.ColSysPrty == null ? "" : drproduct.ColSysPrty, DbType.String);
                        // COALESCE turns a missing MAX into 0, but the scalars run only when the
                        // log has rows.
                        if (dtCheck.Rows.Count > 0)
                        {
                            var sbOrder1 = new StringBuilder();
                            sbOrder1.AppendLine("SELECT COALESCE(MAX([AuditID]), 0) from " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log with(Nolock)");
                            iNotionalAuditID = MyDBAccess.ExecuteIntegerScalar(sbOrder1.ToString());
                            var sbOrder = new StringBuilder();
                            sbOrder.AppendLine("Select COALESCE(MAX([SequenceId]), 0) from " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log  where AuditID=" + iNotionalAuditID);
                            iSequenceId = MyDBAccess.ExecuteIntegerScalar(sbOrder.ToString());
                        }
                        else
                        {
                            // An empty log starts at AuditID 1 and sequence 0, and the sequence
                            // becomes 1 below.
                            iNotionalAuditID = 1;
                            iSequenceId = 0;
                        }

                        // Both branches add one, so the sequence number is one more than the
                        // highest found under the highest AuditID.
                        if (iSequenceId == 0)
                        {
                            iSequenceId = iSequenceId + 1;
                        }
                        else
                        {
                            iSequenceId = iSequenceId + 1;
                        }

                        // This column list places LocationName and CounterParty_ID right after
                        // MaturityBand, unlike the insert log; the values below follow this order.
                        var strSQLExceptionRoles = new StringBuilder();
                        strSQLExceptionRoles.AppendLine("insert into " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log (AuditID,");
                        if (!MyDBAccess.IsIdentitySet("Exception_Rules_Log", "ExceptionRuleID"))
                        {
                            strSQLExceptionRoles.AppendLine("ExceptionRuleID,");
                        }

                        strSQLExceptionRoles.AppendLine("ManualPriority,SystemPriority ,Product ,CustomerKey  ,CustomerCode,CustomerName ,DealerKey ,  DealerCode ,DealerName ,BookKey,BookCode ,BookName,LoginKey,LoginCode,MaturityBand, ");
                        strSQLExceptionRoles.AppendLine("LocationName ,");
                        strSQLExceptionRoles.AppendLine("CounterParty_ID ,");
                        strSQLExceptionRoles.AppendLine("NotionalBand ,DeltaBand ,YieldBand ,DepositCurrency,");

                        if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper() == "Y")
                        {
                            strSQLExceptionRoles.AppendLine("Timeband,");
                            strSQLExceptionRoles.AppendLine("CurrencyKey,");

                        }

                        strSQLExceptionRoles.AppendLine("ExceptionDefault ,CurrencyPair ,ExceptionType ,Denomination ,EnteredBy ,EnteredAt ,CheckedBy ,CheckedAt ,PermissionMask,");
                        strSQLExceptionRoles.AppendLine("DisabledEntry ,ValidFrom ,ValidTo ,Remarks ,ER_Entity_Id ,IUDType ,AuditActionBy ,AuditActionAt ,Old_New_Flag ,SequenceId ,AuditIp ");

                        if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper() == "Y")
                        {
                            strSQLExceptionRoles.AppendLine(",Accredited_Investor_YN ");
                        }
                        strSQLExceptionRoles.AppendLine(",Root_to_Dealer ");
                        strSQLExceptionRoles.AppendLine(")");
                        // As in insert, the AuditID is MAX+1 from a subquery on a non-empty log
                        // and the literal 1 on an empty one.
                        if (dtCheck.Rows.Count > 0)
                        {
                            strSQLExceptionRoles.AppendLine("values((Select COALESCE(max(AuditID)+1,1) from   " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log),");
                        }
                        else
                        {
                            strSQLExceptionRoles.AppendLine("values('" + iNotionalAuditID + "',");
                        }

                        // When the log does not fill ExceptionRuleID itself, the updated rule's ID
                        // is written directly.
                        if (!MyDBAccess.IsIdentitySet("Exception_Rules_Log", "ExceptionRuleID"))
                        {
                            // I_RuleId is an int, so only digits and a minus sign enter the text.
                            strSQLExceptionRoles.AppendLine(I_RuleId + ",");
                        }
                        strSQLExceptionRoles.AppendLine("@ManualPriority,");
                        strSQLExceptionRoles.AppendLine("@SystemPriority,");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColProduct == null ? "" : drproduct.ColProduct) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCKey) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCustomerCode) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCustomerCode) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDKey) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDealerCode) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDealerCode) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColBKey) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColBookCode) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColBookCode) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColLoginKey) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColLoginCode) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColMaturityBand) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColLocationName) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.colCounterparty_Id) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColNotionalBand) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDeltaBand) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.colYieldBand) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCurrency) + "',");
                        if (strEnableAdvancedSpreadRulesFeature.Trim().ToUpper() == "Y")
                        {
                            strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.colTimeband) + "',");
                            strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCurrencykey) + "',");

                        }

                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.colExceptionDefault) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCurrencyPair) + "',");
                        strSQLExceptionRoles.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColExceptionType) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.colDenomination) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.colEnteredBy) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_Date.PelroRioDateTime(drproduct.ColStartDate) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.colCheckedBy) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_Date.PelroRioDateTime(drproduct.ColEndDate) + "',");
                        if (Core_String.gFixSQLString(drproduct.colPermissionMask) == "")
                        {
                            strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.colpassword) + "',");
                        }
                        else
                        {
                            strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.colPermissionMask) + "',");
                        }
                        strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDisableEntity) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_Date.PelroRioDateTime(drproduct.ColStartDate) + "',");
                        strSQLExceptionRoles.AppendLine("'" + Core_Date.PelroRioDateTime(drproduct.ColEndDate) + "',");
                        if (drproduct.ColRuleMsg == null)
                        {
                            strSQLExceptionRoles.AppendLine("'',");
                        }
                        else
                        {
                            strSQLExceptionRoles.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColRuleMsg) + "',");
                        }
                        // The IUD type written is 'U', with the acting user, server time, flag
                        // 'O', the derived sequence and the IP address.
                        strSQLExceptionRoles.AppendLine("@EntityID,'U',@UserID,getdate(),'O', " + iSequenceId + " ,@IpAdress");

                        if (strValidateAccreditedInvestorStatusDuringDealBooking.Trim().ToUpper() == "Y")
                        {
                            strSQLExceptionRoles.AppendLine(",'" + Core_String.gFixSQLString(drproduct.ColAccInvestYN) + "'");
                        }
                        strSQLExceptionRoles.AppendLine(",'" + Core_String.gFixSQLString(drproduct.ColRootToDealer) + "'");
                        strSQLExceptionRoles.AppendLine(")");

                        // The commit is requested only when both the update and its log row
                        // succeed.
                        if (MyDBAccess.ExecuteSQL(strSQLExceptionRoles.ToString(), p))
                        {
                            MyDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                    }
                    // Reached when the update or its log insert reports failure; no commit is
                    // requested.
                    return false;
                }
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_Exception_Update_QuoteValidityTime_Data!.." + Ex.Message.ToString()); }
        }
        #endregion

        #region DB_Delete_Exception_QuoteValidityTime

        /// <summary>
        /// Deletes a rule from the table of the given band mode
        /// </summary>
        /// <param name="l_EntityId">long</param>
        /// <param name="I_QVTID">string</param>
        /// <param name="I_BandMode">string</param>
        /// <returns>Returns true if the method is successful else return false.</returns>
        public bool DB_Delete_Exception_QuoteValidityTime(GrdExeptionInsertUpdateColumn drproduct, long l_EntityId, string I_QVTID, string I_BandMode)
        {
            // Deletes the rule I_QVTID of the entity from the table of I_BandMode (trimmed, any
            // case). Only ERS writes a log row and requests a commit; QVT and VSP return right
            // after the DELETE. An unknown mode returns false without running a statement.
            string strSQL = "";
            IFINIQDBAccess MyDBAccess = null;
            DataTable dtvalues = new DataTable();
            try
            {
                if (MyDBAccess == null)
                { MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName); }
                strSQL = string.Empty;
                // I_QVTID is bound as one string parameter, so each IN list below holds exactly
                // one value.
                if (I_BandMode.Trim().ToUpper() == "QVT")
                {
                    // The table has no database prefix, so it resolves in the database the
                    // accessor is connected to; the VSP and ERS deletes do the same.
                    strSQL = "DELETE FROM Quote_Validity_Time ";
                    strSQL = strSQL + " WHERE QVT_Entity_Id = '" + l_EntityId + "' AND QuoteValidityId IN (@QVTID)";
                    // A fresh parameter array is built for each statement, even for the same ID.
                    if (MyDBAccess.ExecuteSQL(strSQL, new IDbDataParameter[] { MyDBAccess.GetINParameter("@QVTID", I_QVTID, DbType.String) }))
                    {
                        return true;
                    }
                    return false;
                }
                else if (I_BandMode.Trim().ToUpper() == "VSP")
                {
                    strSQL = string.Empty;
                    strSQL = " SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..VolSpread WITH (NOLOCK)";
                    strSQL = strSQL + " WHERE VolSpreadID = @QVTID";
                    strSQL = strSQL + " AND VolSpread_Entity_Id ='" + l_EntityId + "'";
                    dtvalues = MyDBAccess.GetDataTable(strSQL, new IDbDataParameter[] { MyDBAccess.GetINParameter("@QVTID", I_QVTID, DbType.String) });

                    strSQL = string.Empty;

                    // VolSpread rows are removed by entity and ID without a log row.
                    strSQL = "DELETE FROM VolSpread";
                    strSQL = strSQL + " WHERE VolSpread_Entity_Id = '" + l_EntityId + "' AND VolSpreadID IN (@QVTID)";
                    if (MyDBAccess.ExecuteSQL(strSQL, new IDbDataParameter[] { MyDBAccess.GetINParameter("@QVTID", I_QVTID, DbType.String) }))
                    {
                        return true;
                    }
                    return false;
                }
                else if (I_BandMode.Trim().ToUpper() == "ERS")
                {
                    strSQL = string.Empty;
                    strSQL = " SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules WITH (NOLOCK)";
                    strSQL = strSQL + " WHERE ExceptionRuleID = @QVTID";
                    strSQL = strSQL + " AND ER_Entity_Id ='" + l_EntityId + "'";
                    dtvalues = MyDBAccess.GetDataTable(strSQL, new IDbDataParameter[] { MyDBAccess.GetINParameter("@QVTID", I_QVTID, DbType.String) });

                    strSQL = string.Empty;

                    // For ERS, the rule is removed first and the audit row is written only if the
                    // DELETE succeeds.
                    strSQL = "DELETE FROM Exception_Rules";
                    strSQL = strSQL + " WHERE ER_Entity_Id = '" + l_EntityId + "' AND ExceptionRuleID IN (@QVTID)";
                    if (MyDBAccess.ExecuteSQL(strSQL, new IDbDataParameter[] { MyDBAccess.GetINParameter("@QVTID", I_QVTID, DbType.String) }))
                    {
                        // As in insert, only the row count of the log is used, to choose how the
                        // audit and sequence numbers are derived.
                        string strSQLCheck = "";
                        strSQLCheck = " SELECT * FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log WITH (NOLOCK)";

                        DataTable dtCheck = MyDBAccess.GetDataTable(strSQLCheck);

                        long iSequenceId = 0;
                        long iNotionalAuditID = 0;
                        // Six parameters, including @QVTID, which is used as the logged rule ID
                        // when the log does not fill that column itself.
                        IDbDataParameter[] p = new IDbDataParameter[6];

                        p[0] = MyDBAccess.GetINParameter("@UserID", drproduct.LoginID, DbType.String);
                        p[1] = MyDBAccess.GetINParameter("@IpAdress", drproduct.IpAdrees, DbType.String);
                        p[2] = MyDBAccess.GetINParameter("@EntityID", drproduct.EntityID, DbType.String);
                        p[3] = MyDBAccess.GetINParameter("@QVTID", I_QVTID, DbType.String);
                        p[4] = MyDBAccess.GetINParameter("@ManualPriority", drproduct.ColManPriority == null ? "" : drproduct.ColManPriority, DbType.String);
                        p[5] = MyDBAccess.GetINParameter("@SystemPriority", drproduct.ColSysPrty == null ? "" : drproduct.ColSysPrty, DbType.String);
                        // With rows, reads the highest AuditID and the highest SequenceId under
                        // it; with an empty log, starts at 1 and 0.
                        if (dtCheck.Rows.Count > 0)
                        {
                            var sbOrder = new StringBuilder();
                            sbOrder.AppendLine("Select max(AuditID ) from " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log with(NoLock)");
                            iNotionalAuditID = MyDBAccess.ExecuteIntegerScalar(sbOrder.ToString());
                            var sbOrder1 = new StringBuilder();
                            sbOrder1.AppendLine("Select max(SequenceId ) from " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log  where AuditID=" + iNotionalAuditID);
                            iSequenceId = MyDBAccess.ExecuteIntegerScalar(sbOrder1.ToString());
                        }
                        else
                        {
                            iNotionalAuditID = 1;
                            iSequenceId = 0;
                        }
                        // Both branches add one; for example, a highest SequenceId of 4 gives 5.
                        if (iSequenceId == 0)
                        {
                            iSequenceId = iSequenceId + 1;
                        }
                        else
                        {
                            iSequenceId = iSequenceId + 1;
                        }
                        // The delete log has a shorter column list than the insert and update
                        // logs: no login, location, counterparty, time band, currency key,
                        // accredited or route-to-dealer columns.
                        var strSQLExceptionRules = new StringBuilder();
                        strSQLExceptionRules.AppendLine("insert into " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log (AuditID,");
                        if (!MyDBAccess.IsIdentitySet("Exception_Rules_Log", "ExceptionRuleID"))
                        {
                            strSQLExceptionRules.AppendLine("ExceptionRuleID,");
                        }

                        strSQLExceptionRules.AppendLine("ManualPriority,SystemPriority ,Product ,CustomerKey  ,CustomerCode,CustomerName ,DealerKey ,  DealerCode ,DealerName ,BookKey,BookCode ,BookName ,MaturityBand, ");
                        strSQLExceptionRules.AppendLine("NotionalBand ,DeltaBand ,YieldBand ,DepositCurrency,");
                        strSQLExceptionRules.AppendLine("ExceptionDefault ,CurrencyPair ,ExceptionType ,Denomination ,EnteredBy ,EnteredAt ,CheckedBy ,CheckedAt ,PermissionMask,");
                        strSQLExceptionRules.AppendLine("DisabledEntry ,ValidFrom ,ValidTo ,Remarks ,ER_Entity_Id ,IUDType ,AuditActionBy ,AuditActionAt ,Old_New_Flag ,SequenceId ,AuditIp");

                        strSQLExceptionRules.AppendLine(")");
                        if (dtCheck.Rows.Count > 0)
                        {
                            strSQLExceptionRules.AppendLine("values((Select COALESCE(max(AuditID)+1,1) from   " + PELRORIO_DBN.Instance().DCDDBName + "..Exception_Rules_Log),");
                        }
                        else
                        {
                            strSQLExceptionRules.AppendLine("values('" + iNotionalAuditID + "',");
                        }

                        // The deleted rule's ID is logged through the same @QVTID parameter used
                        // by the DELETE.
                        if (!MyDBAccess.IsIdentitySet("Exception_Rules_Log", "ExceptionRuleID"))
                        {
                            strSQLExceptionRules.AppendLine("@QVTID,");
                        }
                        strSQLExceptionRules.AppendLine("@ManualPriority,");
                        strSQLExceptionRules.AppendLine("@SystemPriority,");
                        // The logged values come from drproduct as passed by the caller, not from
                        // the row just removed.
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColProduct == null ? "" : drproduct.ColProduct) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCKey) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCustomerCode) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCustomerCode) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDKey) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDealerCode) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDealerCode) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColBKey) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColBookCode) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColBookCode) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColMaturityBand) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColNotionalBand) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDeltaBand) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.colYieldBand) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCurrency) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.colExceptionDefault) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColCurrencyPair) + "',");
                        strSQLExceptionRules.AppendLine(" '" + Core_String.gFixSQLString(drproduct.ColExceptionType) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.colDenomination) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.colEnteredBy) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_Date.PelroRioDateTime(drproduct.ColStartDate) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.colCheckedBy) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_Date.PelroRioDateTime(drproduct.ColEndDate) + "',");
                        if (Core_String.gFixSQLString(drproduct.colPermissionMask) == "")
                        {
                            strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.colpassword) + "',");
                        }
                        else
                        {
                            strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.colPermissionMask) + "',");
                        }
                        strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColDisableEntity) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_Date.PelroRioDateTime(drproduct.ColStartDate) + "',");
                        strSQLExceptionRules.AppendLine("'" + Core_Date.PelroRioDateTime(drproduct.ColEndDate) + "',");
                        if (drproduct.ColRuleMsg == null)
                        {
                            strSQLExceptionRules.AppendLine("'',");
                        }
                        else
                        {
                            strSQLExceptionRules.AppendLine("'" + Core_String.gFixSQLString(drproduct.ColRuleMsg) + "',");
                        }
                        // The IUD type written is 'D', with the acting user, server time, flag
                        // 'O', the derived sequence and the IP address.
                        strSQLExceptionRules.AppendLine("@EntityID,'D',@UserID,getdate(),'O', " + iSequenceId + " ,@IpAdress");

                        strSQLExceptionRules.AppendLine(")");
                        // The commit is requested only after both the delete and its log row
                        // succeed.
                        if (MyDBAccess.ExecuteSQL(strSQLExceptionRules.ToString(), p))
                        {
                            MyDBAccess.CommitTransaction(OnErrorAction.RollBack, true);
                            return true;
                        }
                    }
                    return false;
                }
                // Reached for a band mode other than QVT, VSP or ERS.
                return false;
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_Delete_Exception_QuoteValidityTime!.." + Ex.Message.ToString()); }
        }

        #endregion

        #region FilAssetsControl

        /// <summary>
        /// Fills the Assets control (combo box) in the page
        /// </summary>
        public DataTable DB_FillAssetsControl()
        {
            // Returns every asset code from AssetDef in ascending order. The accessor is fetched
            // before the try, so a factory failure surfaces unwrapped.
            string strSQL = "";
            IFINIQDBAccess MyDBAccess = null;
            if (MyDBAccess == null)
            {
                MyDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            try
            {
                // No filter is applied, so inactive assets are listed too if AssetDef holds them.
                strSQL = "SELECT Code FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef With(NOLOCK) ORDER BY Code ASC";

                return MyDBAccess.GetDataTable(strSQL);
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_FillAssetsControl!.." + Ex.Message.ToString()); }
        }

        #endregion

        internal DataTable DB_DealerType()
        {
            StringBuilder sbOrder = new StringBuilder();
            // The accessor is created outside the try, so a factory failure propagates unwrapped.
            IFINIQDBAccess MyDBAccess1 = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            try
            {
                // Dealer types are the Data_Value entries of Common_Data whose Data_Type is
                // 'dealer_type', returned under the column name DealerType.
                sbOrder.AppendLine("SELECT Data_Value as DealerType FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC());
                sbOrder.AppendLine(" WHERE Data_Type='dealer_type'");


                return MyDBAccess1.GetDataTable(sbOrder.ToString());
            }
            catch (Exception Ex)
            { throw new Exception("Error in function DB_GetAuthSign!.." + Ex.Message.ToString()); }
            finally { sbOrder = null; MyDBAccess1 = null; }
        }
    }
}
