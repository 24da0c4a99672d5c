/*
 * Supplies the bond order entry service with lookup data from the common, customer and DCD
 * databases, returning DataTables, scalars or a filled availability object. Most methods follow
 * one pattern: build SQL text in the shared SQL field with database names from PELRORIO_DBN, get
 * an accessor into the shared oConn field, bind values as named parameters in a fixed-size array,
 * run the query, then clear the fields in finally. Optional filters are appended only when an
 * input is non-blank, so one method can produce several SQL shapes. Every failure is rethrown as a
 * FaultException carrying only the innermost exception's message. The two order-detail methods
 * instead call stored procedures through a local accessor.
 */
using System;
using System.Data;
using PelroRio.Services.Bonds.OrderEntry.DataContract;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel;
using System.Text;
using System.Data.Odbc;

namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
{
    /// <summary>
    /// Description :Contains the methods that query the database and return the output
    /// </summary>
    partial class DB_PelroRio_Bond_ORDENT
    {
        #region Counterparty details for the home entity.....
        /// <summary>
        /// Returns active counterparties (CM_Active_YN = 'Y') of the given entity from
        /// Counterparty_Master in the common database. Only slot 0 of the two-slot parameter array
        /// is filled.
        /// </summary>
        public DataTable DB_Get_CounterPartyDetails(string HomeEntityEntityID)
        {
            // SQL and oConn are class fields, not locals. Each method here replaces them at its
            // start and nulls them in finally, so no call reads text or an accessor left over from
            // an earlier call.
            SQL = new StringBuilder();
            DataTable dt_details = new DataTable("DUMMY");
            IDbDataParameter[] sqlparamarr = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT CM_ID, CM_Code,CM_Name,CM_Behaviour,CM_Active_YN FROM  ");
                // The database name is spliced into the text because identifiers cannot be bound
                // as parameters. Only values such as the entity id go through @ parameters.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Counterparty_Master  " + DB_Com_Methods.WNLC());
                SQL.AppendLine("  Where CM_Active_YN = 'Y' AND CM_Entity_Id=@HomeEntityEntityID ");
                sqlparamarr[0] = oConn.GetINParameter("@HomeEntityEntityID", HomeEntityEntityID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), sqlparamarr);
            }
            catch (Exception e)
            {
                // GetBaseException follows InnerException to the innermost exception, so a wrapped
                // database error surfaces with its own message. Only that text crosses the WCF
                // boundary; the original exception type and stack trace are not passed on.
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlparamarr = null;
            }
        }
        #endregion

        #region Fill Book when Personal Setting Enable is ON.....
        /// <summary>
        /// Returns login, book name and BookID rows from PersonalSettings joined to BookDetails.
        /// Object and login names are matched with LIKE, so a % or _ in either input acts as a
        /// wildcard, and an input without wildcards must match the whole column value.
        /// </summary>
        public DataTable DB_GetPersonalSettings(string strdcdqen, string strloginid, string strentityid)
        {
            SQL = new StringBuilder();
            DataTable dt_details = new DataTable("DUMMY");
            IDbDataParameter[] sqlparamarr = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT TextSetting6 [Login] , TextSetting7 [Book], BookID [BookID] FROM  ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..PersonalSettings PS  " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" , " + PELRORIO_DBN.Instance().CommonDBName + "..BookDetails BD  " + DB_Com_Methods.WNLC());
                // The comma join with BD.BookName = PS.TextSetting7 is an inner join: settings
                // whose TextSetting7 names no BookDetails row are dropped.
                SQL.AppendLine("  WHERE ObjectName LIKE @strdcdqen AND LoginName LIKE @strloginid and BD.BookName = PS.TextSetting7 ");
                sqlparamarr[0] = oConn.GetINParameter("@strdcdqen", strdcdqen, DbType.String);
                sqlparamarr[1] = oConn.GetINParameter("@strloginid", strloginid, DbType.String);

                // A null strentityid throws on Trim before any query runs, and the catch turns
                // that into a FaultException. A whitespace-only value counts as blank and leaves
                // the entity unfiltered.
                if (strentityid.Trim() != "")
                {
                    // This adds the entity to the WHERE above, and the parameter goes into slot 2
                    // of the three-slot array. That slot stays null when the entity is blank.
                    SQL.AppendLine("  AND PS.PS_Entity_Id = @strentityid");
                    sqlparamarr[2] = oConn.GetINParameter("@strentityid", strentityid, DbType.String);
                }

                return oConn.GetDataTable(SQL.ToString(), sqlparamarr);
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlparamarr = null;
            }
        }

        #endregion

        #region Modify Amendment Fincaial Trails  Reason

        /// <summary>
        /// Returns active deletion reasons whose code contains "Financial Amendment" anywhere,
        /// because the LIKE pattern has % on both sides. It also adds a display column that is
        /// built in code rather than in SQL.
        /// </summary>
        public DataTable DB_Get_DeletionReason()
        {
            SQL = new StringBuilder();
            DataTable dt_order_references = new DataTable("DUMMY");
            // The query binds no parameters, so this array is passed with both slots null.
            IDbDataParameter[] sqlparamarr = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select FXO_Reason_Code,FXO_Reason_Id,FXO_External_Reason_Code,FXO_Reason_Long_Name from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Fxo_Deletion_Reason   " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where FXO_Reason_Active_YN ='Y' and  FXO_Reason_Code like '%Financial Amendment%' ");
                dt_order_references = oConn.GetDataTable(SQL.ToString(), sqlparamarr);

                // The FXO_Reason column is added after loading, so it exists even when no rows
                // came back. AcceptChanges here and after each row leaves the returned table with
                // no pending changes.
                dt_order_references.Columns.Add("FXO_Reason");
                dt_order_references.AcceptChanges();
                if (dt_order_references.Rows.Count > 0)
                {
                    for (int i = 0; i <= dt_order_references.Rows.Count - 1; i++)
                    {
                        // Builds "external code | long name" with both parts trimmed. For example,
                        // external code "FA01 " and long name " Price change" give "FA01 | Price
                        // change". A DBNull value becomes an empty string through ToString, so a
                        // missing long name yields "FA01 | ".
                        dt_order_references.Rows[i]["FXO_Reason"] = Convert.ToString(dt_order_references.Rows[i]["FXO_External_Reason_Code"].ToString()).Trim() + " | " + Convert.ToString(dt_order_references.Rows[i]["FXO_Reason_Long_Name"].ToString().Trim());
                        dt_order_references.AcceptChanges();
                    }
                }


                return dt_order_references;

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlparamarr = null;
            }
        }
        #endregion

        #region Query to fill the customer rules data into a dataset.....
        /// <summary>
        /// Query to Fill Customer rule combobox when form launches for New Order
        /// </summary>
        public DataTable DB_Customer_Rules(string cust_id, string ccy, string accType, string Note_Master_ID)
        {
            // Returns the distinct settlement rule names (SIRule) of a customer's active
            // SSIDefinition rows in ascending order, excluding the Custodian and Securities
            // direction types. Parameters sit at fixed slots: 0 Note_Master_ID, 1 cust_id, 2 ccy,
            // 4 accType. An optional slot is filled only when its clause is appended.
            SQL = new StringBuilder();
            DataTable dt_details = new DataTable("DUMMY");
            IDbDataParameter[] sqlparamarr = new IDbDataParameter[5];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" select distinct(SD.SIRule) from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName + "..customerdetails CD   " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" , " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SD   " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where CD.CustomerID = SD.CustomerId And SD.ActivationFlag = 1 And CD.CustomerID=@cust_id ");
                // With a currency given, rules defined for 'Default' or for that currency both
                // qualify; for example, "USD" matches SICurrency 'Default' and 'USD'. With a blank
                // currency, only 'Default' rules remain. A null ccy throws on Trim.
                if (ccy.Trim() != "")
                {
                    SQL.AppendLine(" And SD.SICurrency in ('Default', @ccy) ");
                    sqlparamarr[2] = oConn.GetINParameter("@ccy", ccy, DbType.String);
                }
                else
                {
                    SQL.AppendLine("And SD.SICurrency in ('Default')");
                }
                // Unlike the other inputs, accType is not trimmed. A whitespace-only value
                // therefore still adds this filter and matches only a rule with that exact text.
                if (accType != "")
                {
                    SQL.AppendLine("And  SD.SIRule = @accType ");
                    sqlparamarr[4] = oConn.GetINParameter("@accType", accType, DbType.String);
                }
                // The subquery maps the note to a product in three steps. The note's Type must
                // equal a scheme alias, the scheme's Misc2 must equal a product class id, and that
                // class's Product_Code must equal SD.Product. Because the comparison uses =, SQL
                // Server raises an error if the subquery returns several rows. If it returns none,
                // the comparison is NULL and no rule matches.
                if (Note_Master_ID.Trim() != "")
                {
                    SQL.AppendLine(" AND SD.Product = (select PC.Product_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master NM," + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC"
                   + "," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC ");
                    SQL.AppendLine("where SC.Misc2 = PC.Product_Id and SC.Scheme_Alias = NM.Type and NM.Note_Master_Id =@Note_Master_ID )");
                    sqlparamarr[0] = oConn.GetINParameter("@Note_Master_ID", Note_Master_ID, DbType.String);

                }
                // Rows whose si_direction_type is NULL fail both <> tests. They appear neither
                // here nor in the custodian variant below.
                SQL.AppendLine(" AND (SD.si_direction_type <> 'Custodian' AND SD.si_direction_type <> 'Securities')");
                SQL.AppendLine(" order by SIRule asc");
                sqlparamarr[1] = oConn.GetINParameter("@cust_id", cust_id, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), sqlparamarr);

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlparamarr = null;
            }
        }
        #endregion

        #region Query to fill the customer rules data into a dataset For Custodian.....
        /// <summary>
        /// Query to Fill Customer rule combobox when form launches for New Order
        /// </summary>
        public DataTable DB_Customer_CustomerRules_for_Custodian(string cust_id, string ccy, string accType, string Note_Master_ID)
        {
            // Runs the same query as DB_Customer_Rules, with the direction filter inverted so that
            // only Custodian or Securities rules are kept. The slot layout and the currency,
            // accType and note filters are identical. For the same inputs, the two methods
            // therefore return complementary rule sets, except for rows with a NULL direction
            // type.
            SQL = new StringBuilder();
            DataTable dt_details = new DataTable("DUMMY");
            IDbDataParameter[] sqlparamarr = new IDbDataParameter[5];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" select distinct(SD.SIRule) from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName + "..customerdetails CD   " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" , " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SD   " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where CD.CustomerID = SD.CustomerId And SD.ActivationFlag = 1 And CD.CustomerID=@cust_id ");
                if (ccy.Trim() != "")
                {
                    SQL.AppendLine(" And SD.SICurrency in ('Default', @ccy) ");
                    sqlparamarr[2] = oConn.GetINParameter("@ccy", ccy, DbType.String);
                }
                else
                {
                    SQL.AppendLine("And SD.SICurrency in ('Default')");
                }
                if (accType != "")
                {
                    SQL.AppendLine("And  SD.SIRule = @accType ");
                    sqlparamarr[4] = oConn.GetINParameter("@accType", accType, DbType.String);
                }
                if (Note_Master_ID.Trim() != "")
                {
                    SQL.AppendLine(" AND SD.Product = (select PC.Product_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master NM," + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC"
                   + "," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC ");
                    SQL.AppendLine("where SC.Misc2 = PC.Product_Id and SC.Scheme_Alias = NM.Type and NM.Note_Master_Id =@Note_Master_ID )");
                    sqlparamarr[0] = oConn.GetINParameter("@Note_Master_ID", Note_Master_ID, DbType.String);

                }
                // The OR is parenthesised so that it groups only the two direction tests. Without
                // the brackets, it would split the whole WHERE clause.
                SQL.AppendLine(" AND (SD.si_direction_type = 'Custodian' or SD.si_direction_type = 'Securities')");
                SQL.AppendLine(" order by SIRule asc");
                sqlparamarr[1] = oConn.GetINParameter("@cust_id", cust_id, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), sqlparamarr);

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlparamarr = null;
            }
        }
        #endregion


        #region Query to fill the Accounts data into a dataset.....
        /// <summary>
        /// Query to Fill Accounts when form launches for New Order
        /// </summary>
        public DataTable DB_Customer_Accounts(string cust_id, string ccy, string accType, string Note_Master_ID)
        {
            // Returns currency, product, rule and account number for a customer's active SSI rows.
            // There is no DISTINCT and no direction filter, so rows of every direction type
            // appear, and a rule with several accounts yields several rows. Parameter slots match
            // DB_Customer_Rules.
            SQL = new StringBuilder();
            DataTable dt_details = new DataTable("DUMMY");
            IDbDataParameter[] sqlparamarr = new IDbDataParameter[5];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" select SD.SICurrency,SD.Product,SD.SIRule,SD.AccountNo from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName + "..customerdetails CD   " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" , " + PELRORIO_DBN.Instance().DCDDBName + "..SSIDefinition SD   " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where CD.CustomerID = SD.CustomerId And SD.ActivationFlag = 1 And CD.CustomerID=@cust_id ");
                if (accType != "")
                {
                    SQL.AppendLine("And  SD.SIRule = @accType ");
                    sqlparamarr[4] = oConn.GetINParameter("@accType", accType, DbType.String);
                }
                if (Note_Master_ID.Trim() != "")
                {
                    SQL.AppendLine(" AND SD.Product = (select PC.Product_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..note_Master NM," + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC"
                   + "," + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC ");
                    SQL.AppendLine("where SC.Misc2 = PC.Product_Id and SC.Scheme_Alias = NM.Type and NM.Note_Master_Id =@Note_Master_ID )");
                    sqlparamarr[0] = oConn.GetINParameter("@Note_Master_ID", Note_Master_ID, DbType.String);

                }
                // Here the currency clause comes after the note filter, unlike in the rules
                // methods. Every clause is ANDed, so the order does not change the result.
                if (ccy.Trim() != "")
                {
                    SQL.AppendLine(" And SD.SICurrency in ('Default', @ccy) ");
                    sqlparamarr[2] = oConn.GetINParameter("@ccy", ccy, DbType.String);
                }
                else
                {
                    SQL.AppendLine("And SD.SICurrency in ('Default')");
                }
                // Rows are sorted by SIRule only, so rows that share a rule come back in no fixed
                // order.
                SQL.AppendLine(" order by SIRule asc");
                sqlparamarr[1] = oConn.GetINParameter("@cust_id", cust_id, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), sqlparamarr);

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlparamarr = null;
            }
        }

        #endregion

        #region Query Dealer details for the session...
        /// <summary>
        /// Returns the relationship manager (as dealername), the dealer id, the book name and the
        /// BookID for one customer in one entity, ordered by manager name descending.
        /// </summary>
        public DataTable DB_Fill_Dealer_Details(string I_Entity_id, string I_User, string I_CustomerID)
        {
            SQL = new StringBuilder();
            DataTable DT_details = new DataTable("DUMMY");
            IDbDataParameter[] sqlparamarr = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select CD.RelManager as dealername,DD.DealerId,CD.BookName,BD.BookId FROM ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName + "..customerdetails CD   " + DB_Com_Methods.WNLC());
                // Although these are left joins, the WHERE clause below compares BD.Book_Entity_Id
                // and DD.Dealer_Entity_Id to the customer's entity. An unmatched join leaves those
                // columns NULL, the comparison fails and the row is dropped. A row therefore comes
                // back only when both a dealer and a book were found in the customer's entity.
                SQL.AppendLine(" left join " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD   " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" ON CD.RelManager = DD.DealerName  left join ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD   " + DB_Com_Methods.WNLC());
                SQL.AppendLine("  ON CD.BookName = BD.BookName  ");
                SQL.AppendLine(" WHERE CD.CustomerID = @I_CustomerID  ");
                // Append adds no line break. The leading space on each piece keeps the SQL tokens
                // apart.
                SQL.Append(" AND CD.Customer_Entity_Id = BD.Book_Entity_Id ");
                SQL.Append(" AND CD.Customer_Entity_Id = DD.Dealer_Entity_Id ");
                SQL.Append(" AND CD.Customer_Entity_Id =@I_Entity_id order by CD.RelManager desc ");

                sqlparamarr[0] = oConn.GetINParameter("@I_Entity_id", I_Entity_id, DbType.String);
                sqlparamarr[1] = oConn.GetINParameter("@I_CustomerID", I_CustomerID, DbType.String);

                DT_details = oConn.GetDataTable(SQL.ToString(), sqlparamarr);
                return DT_details;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlparamarr = null;
            }
        }
        #endregion


        #region Check the Allocated Amount For that Book
        /// <summary>
        /// Fills an availability object for one book and note with four values: the allocated
        /// amount from the security group mapping, the net nominal already used by active orders,
        /// their difference, and whether the allocation is nonzero. Two scalar queries run on the
        /// same accessor, each with its own parameter array.
        /// </summary>
        public PelroRio_Bonds_GetBranchAvailAmt DB_GetBranchAvailAmt(string strBookName, string strNoteMasterId, string BS_Direction, string strEntityId)
        {
            SQL = new System.Text.StringBuilder();
            DataTable dt_details = new DataTable("DUMMY");
            IDbDataParameter[] sqlparamarr = new IDbDataParameter[2];
            IDbDataParameter[] sqlparamarr1 = new IDbDataParameter[3];
            PelroRio_Bonds_GetBranchAvailAmt obj_PelroRio_Bonds_GetBranchAvailAmt = new PelroRio_Bonds_GetBranchAvailAmt();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                #region For Utilize Amount
                // The derived table sums Nominal_Amount per note, referral branch, entity, active
                // flag and fill status, once for BUY orders and once for SELL orders. Each
                // Note_Accounts row joined to an order contributes that order's nominal. The outer
                // query keeps the requested note and branch, drops 'CXLD' statuses, and returns
                // total buys minus total sells, or 0 when nothing matches.
                SQL.AppendLine(" SELECT   ");
                SQL.AppendLine(" isnull((Convert(FLOAT, SUM(BuyOrders )) - Convert(FLOAT, SUM(SellOrders ))),0) as Utilized_Amount ");
                SQL.AppendLine(" FROM ( ");
                SQL.AppendLine("  Select NOR.Note_Master_ID,NORM_Referral_Branch,NOR_Entity_ID, Active_YNFlag,Filled_Status ");
                SQL.AppendLine(" ,ISNULL(SUM(Nominal_Amount),0) AS BuyOrders ");
                SQL.AppendLine(" ,0 AS SellOrders ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM NOR WITH (NOLOCK) ");
                SQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Note_Accounts NA with(nolock)where NA.NA_RO_ID=NOR.RO_Id ");
                SQL.AppendLine(" AND NOR.BS_Direction = 'BUY' AND NOR.Active_YNFlag = 'Y' ");
                SQL.AppendLine(" GROUP BY NOR.Note_Master_ID,NORM_Referral_Branch,NOR_Entity_ID, Active_YNFlag,Filled_Status  ");
                // UNION removes duplicate rows. A BUY row and a SELL row with the same group key
                // differ in their amount columns unless both amounts are 0, so the totals are
                // unaffected.
                SQL.AppendLine("   UNION ");
                SQL.AppendLine(" Select NOR.Note_Master_ID,NORM_Referral_Branch,NOR_Entity_ID, Active_YNFlag,Filled_Status ");
                SQL.AppendLine(" ,0 AS BuyOrders ");
                SQL.AppendLine(" ,ISNULL(SUM(Nominal_Amount),0) AS SellOrders ");
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM NOR WITH (NOLOCK) ");
                SQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Note_Accounts NA with(nolock)where NA.NA_RO_ID=NOR.RO_Id ");
                SQL.AppendLine("  AND NOR.BS_Direction  = 'SELL' AND NOR.Active_YNFlag = 'Y' ");
                SQL.AppendLine("  GROUP BY NOR.Note_Master_ID,NORM_Referral_Branch,NOR_Entity_ID, Active_YNFlag,Filled_Status ");
                SQL.AppendLine("  ) AS A");

                SQL.AppendLine(" WHERE Note_Master_ID =@strNoteMasterId ");
                SQL.AppendLine(" and Active_YNFlag='Y' ");
                // The <> test also drops groups whose Filled_Status is NULL.
                SQL.AppendLine(" and Filled_Status<>'CXLD' ");
                SQL.AppendLine(" AND NORM_Referral_Branch=@strBookName ");
                sqlparamarr[0] = oConn.GetINParameter("@strNoteMasterId", strNoteMasterId, DbType.String);
                sqlparamarr[1] = oConn.GetINParameter("@strBookName", strBookName, DbType.String);

                // Worked example: 700,000 bought and 100,000 sold on this book and note give a
                // utilized amount of 600,000.
                obj_PelroRio_Bonds_GetBranchAvailAmt.dblUtilizedAmt = Convert.ToDouble(oConn.ExecuteScalar(SQL.ToString(), sqlparamarr, "0"));
                #endregion
                #region Allocated Amount
                // A fresh builder is needed because SQL still holds the first query's text, and
                // appending to it would join both statements into one command.
                SQL = new System.Text.StringBuilder();
                SQL.AppendLine("SELECT BND_Amount FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Bond_Security_Group_Mapping BSGM WITH(NOLOCK)");
                SQL.AppendLine("where BND_Entity_Id=@strEntityId ");
                SQL.AppendLine("AND BND_Note_Master_Id = @strNoteMasterId ");
                SQL.AppendLine("and BND_Object_Type='Book'");
                SQL.AppendLine("and BND_Object_Value=@strBookName");

                sqlparamarr1[0] = oConn.GetINParameter("@strEntityId", strEntityId, DbType.String);
                sqlparamarr1[1] = oConn.GetINParameter("@strNoteMasterId", strNoteMasterId, DbType.String);
                sqlparamarr1[2] = oConn.GetINParameter("@strBookName", strBookName, DbType.String);

                obj_PelroRio_Bonds_GetBranchAvailAmt.dblAllocatedAmt = Convert.ToDouble(oConn.ExecuteScalar(SQL.ToString(), sqlparamarr1, "0"));
                // blnExist reflects only whether the allocated amount is nonzero. A mapping row
                // holding 0 is therefore reported as not existing.
                if (obj_PelroRio_Bonds_GetBranchAvailAmt.dblAllocatedAmt != 0)
                {
                    obj_PelroRio_Bonds_GetBranchAvailAmt.blnExist = true;
                }
                else
                {
                    obj_PelroRio_Bonds_GetBranchAvailAmt.blnExist = false;
                }
                #endregion
                // Continuing the example, an allocation of 1,000,000 leaves 400,000 available.
                // With a zero allocation, the available amount is the negative of the utilized
                // amount, for example -600,000.
                obj_PelroRio_Bonds_GetBranchAvailAmt.dblAvailAmt = obj_PelroRio_Bonds_GetBranchAvailAmt.dblAllocatedAmt - obj_PelroRio_Bonds_GetBranchAvailAmt.dblUtilizedAmt;

                return obj_PelroRio_Bonds_GetBranchAvailAmt;

            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlparamarr = null;
            }

        }
        #endregion
        #region To Get Utilized Amount for that Note Master ID
        /// <summary>
        /// Runs the same net buy-minus-sell query as the branch check, but without the branch
        /// filter. It returns the net nominal of active orders for the note whose fill status is
        /// not 'CXLD', across every branch and entity. For example, two branches netting 600,000
        /// and 250,000 give 850,000.
        /// </summary>
        public double DB_Get_Product_Orders_SUM(string strNoteMasterId, string BS_Direction)
        {
            SQL = new System.Text.StringBuilder();
            DataTable dt_details = new DataTable("DUMMY");
            IDbDataParameter[] sqlparamarr = new IDbDataParameter[2];

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                #region For Utilize Amount
                SQL.AppendLine(" SELECT   ");
                SQL.AppendLine(" isnull((Convert(FLOAT, SUM(BuyOrders )) - Convert(FLOAT, SUM(SellOrders ))),0) as Utilized_Amount ");
                SQL.AppendLine(" FROM ( ");
                SQL.AppendLine("  Select NOR.Note_Master_ID,NORM_Referral_Branch,NOR_Entity_ID, Active_YNFlag,Filled_Status ");
                SQL.AppendLine(" ,ISNULL(SUM(Nominal_Amount),0) AS BuyOrders ");
                SQL.AppendLine(" ,0 AS SellOrders ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM NOR WITH (NOLOCK) ");
                SQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Note_Accounts NA with(nolock)where NA.NA_RO_ID=NOR.RO_Id ");
                SQL.AppendLine(" AND NOR.BS_Direction = 'BUY' AND NOR.Active_YNFlag = 'Y' ");
                SQL.AppendLine(" GROUP BY NOR.Note_Master_ID,NORM_Referral_Branch,NOR_Entity_ID, Active_YNFlag,Filled_Status  ");
                SQL.AppendLine("   UNION ");
                SQL.AppendLine(" Select NOR.Note_Master_ID,NORM_Referral_Branch,NOR_Entity_ID, Active_YNFlag,Filled_Status ");
                SQL.AppendLine(" ,0 AS BuyOrders ");
                SQL.AppendLine(" ,ISNULL(SUM(Nominal_Amount),0) AS SellOrders ");
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Order_RM NOR WITH (NOLOCK) ");
                SQL.AppendLine(" ," + PELRORIO_DBN.Instance().CommonDBName + "..Note_Accounts NA with(nolock)where NA.NA_RO_ID=NOR.RO_Id ");
                SQL.AppendLine("  AND NOR.BS_Direction  = 'SELL' AND NOR.Active_YNFlag = 'Y' ");
                SQL.AppendLine("  GROUP BY NOR.Note_Master_ID,NORM_Referral_Branch,NOR_Entity_ID, Active_YNFlag,Filled_Status ");


                SQL.AppendLine("  ) AS A");
                SQL.AppendLine(" WHERE Note_Master_ID =@strNoteMasterId ");
                SQL.AppendLine(" and Active_YNFlag='Y' ");
                SQL.AppendLine(" and Filled_Status<>'CXLD' ");
                sqlparamarr[0] = oConn.GetINParameter("@strNoteMasterId", strNoteMasterId, DbType.String);

                return Convert.ToDouble(oConn.ExecuteScalar(SQL.ToString(), sqlparamarr, "0"));


                #endregion
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlparamarr = null;
            }

        }
        #endregion
        #region Get CustomerName for CustomerID
        /// <summary>
        /// Looks up CustomerName for an exact CustomerID in CustomerDetails. Unlike most methods
        /// here, the accessor is opened on the customer database.
        /// </summary>
        public string DB_Get_Customer_Name(string strCustomerID)
        {
            SQL = new System.Text.StringBuilder();
            DataTable dt_details = new DataTable("DUMMY");
            IDbDataParameter[] sqlparamarr = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine("  Select CustomerName from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC() + " Where CustomerID=@strCustomerID ");
                sqlparamarr[0] = oConn.GetINParameter("@strCustomerID", strCustomerID, DbType.String);

                // If the scalar comes back as DBNull, ToString turns it into an empty string.
                return oConn.ExecuteScalar(SQL.ToString(), sqlparamarr, "").ToString();
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlparamarr = null;
            }

        }
        #endregion
        #region Get Customer ID for a particular Customer Name
        /// <summary>
        /// Looks up CustomerID by exact CustomerName. The query has no ORDER BY, so if several
        /// customers share a name, SQL fixes no order for which id comes first.
        /// </summary>
        public string DB_Get_Customer_Id(string strCustomer_Name)
        {
            SQL = new System.Text.StringBuilder();
            DataTable dt_details = new DataTable("DUMMY");
            IDbDataParameter[] sqlparamarr = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine("  Select CustomerID from ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD " + DB_Com_Methods.WNLC() + " Where CustomerName=@strCustomer_Name ");
                sqlparamarr[0] = oConn.GetINParameter("@strCustomer_Name", strCustomer_Name, DbType.String);

                string strCustomerID = oConn.ExecuteScalar(SQL.ToString(), sqlparamarr, "").ToString();

                return strCustomerID;
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                sqlparamarr = null;
            }
        }
        #endregion

        /// <summary>
        /// Declares a local oConn that hides the class field, so this method neither reads nor
        /// clears the shared accessor. The work is done by the stored procedure
        /// usp_Get_Bond_Order_Details, which receives the order number as its only parameter.
        /// </summary>
        public DataTable DB_Get_Bond_Order_Details(string strOrderNO)
        {
            IFINIQDBAccess oConn = null;
            IDbDataParameter[] sqlparamarr = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sqlparamarr = new IDbDataParameter[1];
                sqlparamarr[0] = oConn.GetINParameter("@strOrderNO", strOrderNO, DbType.String);

                return oConn.GetDataTableFromStProc("usp_Get_Bond_Order_Details", sqlparamarr);
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                sqlparamarr = null;
            }
        }

        /// <summary>
        /// Works like DB_Get_Bond_Order_Details but calls usp_Get_Bond_Order_Details_Bulk. The
        /// columns and rows returned are set entirely by that procedure.
        /// </summary>
        public DataTable DB_Get_Bond_Order_Details_Bulk(string strOrderNO)
        {
            IFINIQDBAccess oConn = null;
            IDbDataParameter[] sqlparamarr = null;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sqlparamarr = new IDbDataParameter[1];
                sqlparamarr[0] = oConn.GetINParameter("@strOrderNO", strOrderNO, DbType.String);

                return oConn.GetDataTableFromStProc("usp_Get_Bond_Order_Details_Bulk", sqlparamarr);
            }
            catch (Exception e)
            {
                throw new FaultException(e.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                sqlparamarr = null;
            }
        }

    }
}
