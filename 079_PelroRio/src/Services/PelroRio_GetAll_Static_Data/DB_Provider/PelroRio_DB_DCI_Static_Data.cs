/*
 * Runs read-only lookups against several SQL Server databases and returns DataTables, strings or
 * flags about books, dealers, customers, entities, option cuts, tax rates, personal settings and
 * settlement instructions. Most public methods build their query text in the shared SQL builder,
 * get an accessor from PELRORIO_DB_FACTORY for one named database, bind values as string
 * parameters, and call GetDataTable, ExecuteScalar or a stored procedure. Per-entity switches read
 * through PELRORIO_ENTITY_CONFIG decide which clauses, joins and columns are appended. Names from
 * PELRORIO_DBN prefix the tables that live in other databases. Every method clears SQL and oConn
 * in its finally block, so calls on one instance must not overlap.
 */
using PelroRio.DataContracts.PelroRio_GetAll_Static_Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.PelroRio_GetAll_Static_Data.DB_Provider
{
    /// <summary>
    /// Keeps no data between calls. The three fields are scratch state that each method overwrites
    /// on entry and clears on exit. Apart from DB_Get_OptionCut handing work to its private
    /// helpers, no method here calls another.
    /// </summary>
    class PelroRio_DB_DCI_Static_Data
    {
        /// <summary>
        /// Holds the query text being built. Each method creates a new builder, some replace it
        /// partway through for a second query, and every finally block sets it back to null.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Accessor for the database named by the DBN constant the current method picks. Tables in
        /// other databases are still reached through PELRORIO_DBN prefixes written into the query
        /// text.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Second accessor, assigned only in GetCustomer_Info, where it answers ColumnExists checks
        /// against the Deals table. It stays set after that method returns.
        /// </summary>
        private IFINIQDBAccess oConnOther;
        public System.Data.DataTable GetBooks(Int64 I_EntityID)
        {
            // GetINParameter is called with DbType.String throughout this class, so numeric ids
            // travel as text and are compared on the server.
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // DISTINCT collapses rows that repeat the same id and name pair. The 'db..table'
                // form reaches the table in the default schema of the database named by DCDDBName.
                SQL.AppendLine("select Distinct BookId ,BookName from " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails (NOLOCK)");
                SQL.AppendLine(" where BookActivationFlag='0' and BookID IS NOT NULL and BookName IS NOT NULL ");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMultientity", I_EntityID, ""))
                {
                    SQL.AppendLine(" and Book_Entity_Id = @EntityID ");
                }
                SQL.AppendLine(" Order by BookName ");
                iDbParms[(0)] = oConn.GetINParameter("@EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Returns every language row with its name trimmed on both sides and uppercased, paired
        /// with its id. For example, ' english ' comes back as 'ENGLISH'. No filter or ordering is
        /// applied.
        /// </summary>
        public System.Data.DataTable DB_Get_Language()
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(2)];

            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT LTRIM(RTRIM(UPPER(Language_Name))) Language_Name, Language_Id  ");
                SQL.AppendLine(" FROM Language_Master (NOLOCK) ");
                // GetDataTable is called without parameters because this query has no
                // placeholders.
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

        /// <summary>
        /// Lists active customers of one entity that the named relationship manager can access. The
        /// entity filter is unconditional here, unlike in GetBooks. No ORDER BY is given, so rows
        /// come back in server order.
        /// </summary>
        public System.Data.DataTable GetCustomers(Int64 I_EntityID, string I_strRM)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(2)];
            try
            {
                SQL = new System.Text.StringBuilder();
                // The accessor opens the customer database, while every table in the query carries
                // an explicit database prefix.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine("select Distinct CD.CustomerID ,CD.CustomerName from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD (NOLOCK)");
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCGM (NOLOCK) ");
                // The mapping must name this manager and carry Access_Type 'Y'. Customers mapped
                // only without access, or only to other managers, drop out of the inner join.
                SQL.AppendLine(" ON CD.CustomerId=RCGM.CustomerId and RCGM.Access_Type='Y' and RCGM.Rel_Manager_Name = @RM ");
                SQL.AppendLine(" where CD.CustomerActivationFlag= '0' and CD.CustomerID IS NOT NULL and CD.CustomerName IS NOT NULL ");
                SQL.AppendLine(" and CD.Customer_Entity_Id = @EntityID ");
                iDbParms[(0)] = oConn.GetINParameter("@EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                // I_strRM.ToString() needs a non-null argument; a null name raises before the
                // query runs, and the catch rethrows it.
                iDbParms[(1)] = oConn.GetINParameter("@RM", I_strRM.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Lists active dealers of one entity, ordered by name. Only when I_strMode is exactly
        /// 'DCDQEN' (Equals is case-sensitive) is the list limited to dealers mapped to I_LoginID
        /// through login_RM_Map. Any other mode returns all active dealers of the entity.
        /// </summary>
        public System.Data.DataTable GetDealers(string I_LoginID, Int64 I_EntityID,string I_strMode)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(2)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // DISTINCT removes repeats that the optional login-map join can produce when a
                // dealer is mapped to the login more than once.
                SQL.AppendLine("select Distinct DealerID ,DealerName from " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD (NOLOCK)");
                if (I_strMode.Equals("DCDQEN"))
                {
                    SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..login_RM_Map LRM (NOLOCK)");
                    // Dealers are matched to the login map by dealer id against RM_ID, not by
                    // name.
                    SQL.AppendLine(" ON DD.DealerID=LRM.RM_ID ");
                    SQL.AppendLine(" AND LRM.LoginID = @LoginID ");
                }
                SQL.AppendLine(" where DD.DealerActivationFlag= '0' and DD.DealerID IS NOT NULL and DD.DealerName IS NOT NULL ");
                SQL.AppendLine(" and DD.Dealer_Entity_Id = @EntityID ");
                SQL.AppendLine(" Order by DealerName ");
                iDbParms[(0)] = oConn.GetINParameter("@EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                // @LoginID is bound even when the login join is absent, so I_LoginID must still be
                // non-null for the ToString call.
                iDbParms[(1)] = oConn.GetINParameter("@LoginID", I_LoginID.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Picks one option-cut source in a fixed order: the pair mapping first, then the
        /// customer's own location, then the general exercise list. If no flag is set, dt stays the
        /// empty table made above, and Get_DefaultOptionCut substitutes a one-row table holding
        /// OPTIONCUTLOCATION. Errors are rethrown as a new Exception carrying only the original
        /// message.
        /// </summary>
        public System.Data.DataTable DB_Get_OptionCut(DC_OptionCut_Request oReqOptionCut)
        {
            System.Data.DataTable dt = null;
            // Starting with an empty table rather than null lets Get_DefaultOptionCut test
            // Rows.Count when none of the three branches runs.
            dt = new System.Data.DataTable("OptionCut");
            try
            {
                if (oReqOptionCut.DisplayMultipleOptionCutMappedToPair == true)
                {
                    dt = DB_GetOptionCutMappedToCurrency(oReqOptionCut.EntityID, oReqOptionCut.ProductId, oReqOptionCut.ProductCode, oReqOptionCut.Mode, oReqOptionCut.Pair);
                }
                else if (oReqOptionCut.DisplayOptionCutMappedToCustomer == true)
                {
                    dt = DB_GetCustomerOptionCut(oReqOptionCut.EntityID, oReqOptionCut.ProductId, oReqOptionCut.ProductCode, oReqOptionCut.Mode, oReqOptionCut.CustomerID);
                }
                else if (oReqOptionCut.AllowMultipleOptionCut == true)
                {
                    dt = DB_GetMultiOptionCut(oReqOptionCut.EntityID, oReqOptionCut.ProductId, oReqOptionCut.ProductCode, oReqOptionCut.Mode);
                }
                // Example: AllowMultipleOptionCut is set but Option_Cut has no active EXERCISE
                // rows. The helper returns an empty table, so the caller gets one row whose
                // OptionCut column holds OPTIONCUTLOCATION.
                return Get_DefaultOptionCut(dt, oReqOptionCut.OPTIONCUTLOCATION);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Returns dt unchanged when it has any row; otherwise builds a new single-column table
        /// named OptionCut with exactly one row. The fallback column is called OptionCut, the same
        /// alias the three helper queries give their first column, so callers read that column
        /// either way.
        /// </summary>
        private System.Data.DataTable Get_DefaultOptionCut(System.Data.DataTable dt, string OPTIONCUTLOCATION)
        {
            System.Data.DataTable dtOptionCut;
            try
            {
                if (dt.Rows.Count > 0)
                    dtOptionCut = dt;
                else
                {
                    System.Data.DataTable tbl = null;
                    tbl = new System.Data.DataTable("OptionCut");
                    tbl.Columns.Add("OptionCut");
                    // Rows.Add with one value fills the single column of the fallback table.
                    tbl.Rows.Add(OPTIONCUTLOCATION);
                    dtOptionCut = tbl;

                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
            return dtOptionCut;

        }

        #region Option Cut Execution Cut Drop Down

        /// <summary>
        /// Returns active option cuts mapped to a currency pair for this entity and product, each
        /// with its AM/PM cut time. The pair is matched on CrossDef.Code, so Pair must be the
        /// pair's code text. A cut appears only when both its PairCutMapping row and its Option_Cut
        /// definition are active.
        /// </summary>
        private System.Data.DataTable DB_GetOptionCutMappedToCurrency(int iEntityID, int iProductId, string ProductCode, string Mode, string Pair)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[3];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // DISTINCT removes duplicates when the same cut is mapped more than once for the
                // pair, since only the cut and its time are selected.
                SQL.AppendLine("SELECT distinct PM.OptionCut AS OptionCut , OC.Cut_Time_AMPM AS Cut_Time_AMPM From " + PELRORIO_DBN.Instance().CommonDBName + "..PairCutMapping PM WITH(NOLOCK)");
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef CD WITH(NOLOCK) ON PM.PairID = CD.ID ");
                // Option_Cut supplies Cut_Time_AMPM and the active flag; a mapped cut missing from
                // that table drops out because of the inner join.
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Option_Cut OC WITH(NOLOCK) ON OC.Option_Cut = PM.OptionCut");
                SQL.AppendLine(" WHERE PM.ActiveYN = 'Y' AND PM.EntityId = @EntityID ");
                SQL.AppendLine(" AND CD.Code = @Pair ");
                SQL.AppendLine(" AND OC.Active_YN_Flag = 'Y' ");
                SQL.AppendLine(" AND PM.Product_Id = @iProductId ");
                SQL.AppendLine(" ORDER BY OptionCut");

                iDbParms[(0)] = oConn.GetINParameter("@EntityID", iEntityID.ToString(), System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@Pair", Pair, System.Data.DbType.String);
                // The product id is sent as a string and compared with PM.Product_Id on the
                // server.
                iDbParms[(2)] = oConn.GetINParameter("@iProductId", iProductId.ToString(), System.Data.DbType.String);

                return oConn.GetDataTable(SQL.ToString(), iDbParms);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Reads the OptionCutLocation stored on the customer row and aliases it OptionCut. An
        /// unknown customer gives an empty table, so DB_Get_OptionCut falls back to
        /// OPTIONCUTLOCATION. A customer row whose location is NULL still counts as a row, so no
        /// fallback happens in that case.
        /// </summary>
        private System.Data.DataTable DB_GetCustomerOptionCut(int iEntityID, int iProductId, string ProductCode, string Mode, string CustomerID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT OptionCutLocation [OptionCut] ");
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE  ");
                SQL.AppendLine(" CD.CustomerID = @CustomerID ");

                iDbParms[(0)] = oConn.GetINParameter("@CustomerID", CustomerID, System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Lists every active option cut whose event type is EXERCISE, ordered by name. The query
        /// has no entity or product filter, so every caller sees the same list.
        /// </summary>
        private System.Data.DataTable DB_GetMultiOptionCut(int iEntityID, int iProductId, string ProductCode, string Mode)
        {

            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine(" SELECT Option_Cut as [OptionCut]");
                SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Option_Cut CD WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE  ");
                SQL.AppendLine(" Event_Type = 'EXERCISE' AND Active_YN_Flag = 'Y' ");
                SQL.AppendLine(" Order by Option_Cut");

                return oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }



        #endregion Option Cut Execution Cut Drop Down
        /// <summary>
        /// Returns the name and code of each active counterparty, ordered by name.
        /// DB_GetCounterparties reads the same table but also returns the id and renames the
        /// columns.
        /// </summary>
        public System.Data.DataTable GetCounterparties()
        {

            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select CM_Name , CM_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master (NOLOCK) ");
                SQL.AppendLine(" where CM_Active_YN='Y' Order by CM_Name ");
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
        /// <summary>
        /// Finds the entity a login belongs to through Login.Login_Entity_Id and returns its name,
        /// id, code and home currency. An unknown login gives an empty table.
        /// </summary>
        public System.Data.DataTable GetEntityDetails(string LoginID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Entity_Name, Entity_Id, Entity_Code,entity_home_ccy from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM (NOLOCK) INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Login L (NOLOCK) ");
                SQL.AppendLine(" ON L.Login_Entity_Id = EM.Entity_Id WHERE L.L_Id = @LoginID ");
                iDbParms[(0)] = oConn.GetINParameter("@LoginID", LoginID, System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Like GetEntityDetails, but also returns RateSet_Name and matches only when the login's
        /// own entity equals EntityID. Asking about any other entity yields no row.
        /// </summary>
        public System.Data.DataTable GetEntityDetailsByEntityID(string EntityID, string LoginID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(2)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Entity_Name, Entity_Id, Entity_Code,entity_home_ccy,RateSet_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM (NOLOCK) INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Login L (NOLOCK) ");
                SQL.AppendLine(" ON L.Login_Entity_Id = EM.Entity_Id WHERE L.L_Id = @LoginID and EM.Entity_Id = @EntityId ");
                iDbParms[(0)] = oConn.GetINParameter("@LoginID", LoginID, System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@EntityId", EntityID, System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Returns the rate-set name and map type of one entity; an id with no Entity_Master row
        /// gives an empty table.
        /// </summary>
        public System.Data.DataTable GetRateSetName_FromEntity(Int64 I_EntityID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select RateSet_Name, Map_Type from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master (NOLOCK) ");
                SQL.AppendLine(" where Entity_Id = @I_EntityID ");
                iDbParms[(0)] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Looks up advance option-cut values for one entity and map value. Both must match
        /// exactly, and several rows may come back.
        /// </summary>
        public System.Data.DataTable Get_AdvanceOptionCut(Int64 I_EntityID, string Map_Value)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(2)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select OptionCut_Value, OptionCut_ID from " + PELRORIO_DBN.Instance().CommonDBName + "..AdvanceOptionCutDefinition (NOLOCK) ");
                SQL.AppendLine(" where entity_id = @I_EntityID and Map_Value = @Map_Value");
                iDbParms[(0)] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@Map_Value", Map_Value, System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Builds one customer's detail row. Its column list depends on entity switches and on
        /// which columns exist in the schema. Clauses are appended in SQL order: select columns,
        /// FROM, joins, then WHERE. A switch that adds columns from AH, CDM or BD must also add the
        /// matching join further down, or the query names an alias that is never defined.
        /// </summary>
        public System.Data.DataTable GetCustomer_Info(Int64 CustomerID, Int64 I_EntityID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                // oConnOther opens the same database as oConn and is used only for the
                // ColumnExists checks on Deals below.
                oConnOther = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine(" SELECT CD.CustomerName as CustomerName, CD.JointAccountName1, CD.JointAccountName2, CD.CustomerMisc2, CD.BranchNo, ");
                // Main_AC_DocTypeId joins type and number with a space, so 'P' and '123' give 'P
                // 123'. Under SQL Server's default setting, a NULL on either side makes the whole
                // value NULL.
                SQL.AppendLine(" CD.RelManager , CD.CustomerId, CD.CustomerType , CD.ExternalKey, CD.ExternalId,externalkey + ' ' + externalid [Main_AC_DocTypeId] ");


                // With joint accounts on, four more holder id columns are built the same way from
                // the sms/creditrating and JAH_ID type/number pairs.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowJointAccounts", I_EntityID, ""))
                {
                    SQL.AppendLine("  , sms1 + ' ' + creditrating1 [Joint_AC1_DocTypeId] ");
                    SQL.AppendLine("  , sms2 + ' ' + creditrating2 [Joint_AC2_DocTypeId] ");
                    SQL.AppendLine(" , JAH_ID_Type3 + ' ' + JAH_ID_No3 [Joint_AC3_DocTypeId] ");
                    SQL.AppendLine("  , JAH_ID_Type4 + ' ' + JAH_ID_No4 [Joint_AC4_DocTypeId] ");
           
                }

                // Adds account-holder columns from AH. The AH and CAH joins and the sequence
                // filter at the end are appended under the same switch.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", I_EntityID, ""))
                {
                    SQL.AppendLine("  , AH.AH_Misc_1 ");
                    SQL.AppendLine("  , AH.AH_Type_1 ");
                }
                // CDM is defined only by the CustomerDetails_Misc join appended under this same
                // switch further down.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCustomerReturnMailAlert", I_EntityID, ""))
                {
                    SQL.AppendLine("  , CDM.ReturnedMail_YN ");
                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureDateOfBirthInCustomerSetup", I_EntityID, ""))
                {
                    // Age is in whole years: the day count from the birth date to today, minus 4,
                    // integer-divided by 365. For example, 10957 days gives (10957 - 4) / 365 =
                    // 30.
                    SQL.AppendLine("  , Primary_Account_Holder_Age = CASE WHEN ISNULL(CDM_Date_Of_Birth_1,'') = '' THEN '' ELSE ((DATEDIFF(D,ISNULL(CDM_Date_Of_Birth_1,''),CONVERT(DATETIME,CONVERT(VARCHAR(11),GETDATE()))) - 4) / 365) END ");
                }

                // Every optional column line starts with its own comma, so any mix of switches
                // leaves a valid select list after these fixed columns.
                SQL.AppendLine(" , CD.ResidentYN ");

                // Customer_Tax_Status is selected only when that column exists in CustomerDetails,
                // so the same code runs on schemas with or without it.
                if (oConn.ColumnExists("CustomerDetails", "Customer_Tax_Status"))
                {
                    SQL.AppendLine(" , CD.Customer_Tax_Status ");
                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCustomersBookNameIDAtDealLevel", I_EntityID, ""))
                {
                    // These checks look at Deals, not CustomerDetails: the book columns are added
                    // to the customer row only if the Deals table can store them.
                    if (oConnOther.ColumnExists("Deals", "Customer_BookName"))
                    {
                        SQL.AppendLine(" , CD.bookname [Customer_BookName] ");
                    }
                    if (oConnOther.ColumnExists("Deals", "Customer_BookId"))
                    {
                        // BD is joined below under the switch alone, while this column also
                        // depends on the Deals check, so the join can be present without this
                        // column.
                        SQL.AppendLine(" , BD.bookid [Customer_BookId] ");
                    }
                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ValidateAccreditedInvestorStatusDuringDealBooking", I_EntityID, ""))
                {
                    SQL.AppendLine(" ,CD.Contact1 [Customer_AccreditedYN] ");
                }

                SQL.AppendLine("  from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD (NOLOCK) ");

                // These inner joins drop the customer entirely when it has no account-holder link.
                // The CAH_Sequence_Id = 1 filter added at the end keeps a single holder row when
                // several are linked.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", I_EntityID, ""))
                {
                    SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder CAH (NOLOCK) ");
                    SQL.AppendLine(" ON CAH.CAH_Customer_Id = CD.CustomerId  ");


                    SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH (NOLOCK) ");
                    SQL.AppendLine(" ON CAH.CAH_Account_Holder_Id = AH.AH_Id");
                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCustomerReturnMailAlert", I_EntityID, ""))
                {
                    // Inner join: while this switch is on, a customer without a
                    // CustomerDetails_Misc row returns no row.
                    SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc CDM (NOLOCK) ");
                    SQL.AppendLine(" ON CD.CustomerId = CDM.CDM_Customer_Id ");

                }

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CaptureCustomersBookNameIDAtDealLevel", I_EntityID, ""))
                {
                    // Books are matched by name. As an inner join, it drops a customer whose
                    // BookName has no BookDetails row.
                    SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD (NOLOCK) ");
                    SQL.AppendLine(" ON CD.BookName = BD.BookName ");
                }

                SQL.AppendLine(" where CD.CustomerID = @CustomerID ");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableCustomerAccountHolderLookup", I_EntityID, "")) 
                {
                    SQL.AppendLine(" AND CAH.CAH_Sequence_Id = 1  ");
                }
                // Only @CustomerID is bound; the entity id steers the switches but does not appear
                // in the query.
                iDbParms[(0)] = oConn.GetINParameter("@CustomerID", CustomerID.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Returns the option cut for the dealer's book. The left join keeps the dealer row even
        /// when its book name has no BookDetails match, and ISNULL turns a missing cut into ''. An
        /// unknown dealer id gives an empty table.
        /// </summary>
        public System.Data.DataTable Get_BookbasedOptionCut(Int64 I_RM_ID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Select ISNULL(Option_Cut,'') Option_Cut  from " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails (NOLOCK) ");
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails (NOLOCK) ");
                SQL.AppendLine(" ON DealerDetails.BookName= BookDetails.BookName ");
                SQL.AppendLine(" WHERE DealerId = @I_RM_ID ");
                iDbParms[(0)] = oConn.GetINParameter("@I_RM_ID", I_RM_ID.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Returns the book name and id for a dealer only when both the dealer and the book it
        /// names are active. The join matches on book name.
        /// </summary>
        public System.Data.DataTable GetBookForRelationshipManager(Int64 I_RM_ID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Select DD.BookName, BD.BookId  from " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD (NOLOCK) ");
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD (NOLOCK) ");
                SQL.AppendLine(" ON DD.BookName= BD.BookName ");
                SQL.AppendLine(" WHERE  DD.DealerActivationFlag= '0' AND DD.DealerId = @I_RM_ID AND BD.BookActivationFlag = '0' ");
                iDbParms[(0)] = oConn.GetINParameter("@I_RM_ID", I_RM_ID.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Decides whether a customer's type is classed as individual. It finds the Customer_Types
        /// row in the customer's entity whose type text matches the customer and that is mapped as
        /// an entity member of type 'CT'. It then tests that row's Misc1 against 'INDIVIDUAL',
        /// ignoring case.
        /// </summary>
        public bool Is_PAN_Individual(Int64 I_PAN)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Entity_Membermap_Id and Member_Id are selected alongside Misc1, but only Misc1
                // is read afterwards.
                SQL.AppendLine(" SELECT Entity_Membermap_Id,Member_Id,CT.Misc1   from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM (NOLOCK) ");
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD (NOLOCK) ");
                SQL.AppendLine(" ON EMM.Entity_Id = CD.Customer_Entity_ID ");
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Types CT (NOLOCK) ");
                SQL.AppendLine(" ON CT.Entity_Id = CD.Customer_Entity_ID ");
                SQL.AppendLine(" WHERE  Member_Type='CT' ");
                // When CustomerType and CustomerStatus differ, the customer is matched as
                // 'Type:Status' against the stored type with its spaces removed. For example, type
                // 'RETAIL' with status 'SG' matches a stored 'RETAIL : SG'. When the two are
                // equal, the plain type is compared unchanged.
                SQL.AppendLine(" AND CASE WHEN CD.CustomerType <> CD.CustomerStatus THEN REPLACE(CT.Customer_Type,' ','') ELSE CT.Customer_Type END = CASE WHEN CD.CustomerType <> CD.CustomerStatus THEN  CD.CustomerType + ':' + CD.CustomerStatus ELSE Cd.CustomerType  END ");
                SQL.AppendLine(" AND EMM.Member_Id = CT.Customer_Type ");
                SQL.AppendLine(" AND CD.CustomerID = @I_PAN ");
                iDbParms[(0)] = oConn.GetINParameter("@I_PAN", I_PAN.ToString(), System.Data.DbType.String);
                System.Data.DataTable dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                // Rows[0] is read without a count check, so a customer with no matching type row
                // raises an exception, which the catch rethrows. A NULL Misc1 arrives as DBNull,
                // whose text is empty, and gives false.
                if (dt.Rows[0]["Misc1"] != null)
                {
                    if (dt.Rows[0]["Misc1"].ToString().ToUpper() == "INDIVIDUAL")
                        return true;
                    else
                        return false;
                }
                else
                    return false;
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
        /// Returns 'Y' when the customer's group is a segment whose MISC3 is 1, and 'N' when the
        /// customer has no group or the flag is anything else. The group is found by joining
        /// CustomerGroup on customer name, not id. With EnableMultientity on, the segment lookup is
        /// also limited to the entity.
        /// </summary>
        public string Is_This_Shared_Customer(Int64 I_EntityID, Int64 I_CustomerID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(2)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT CD.CustomerId, ");
                // This scalar subquery must find at most one segment row per group name. A group
                // with no segment row makes the CASE yield NULL, which reaches the caller as an
                // empty string.
                SQL.AppendLine(" CASE WHEN CG.CustomerGroup IS NULL THEN 'N' ELSE (SELECT CASE WHEN CS.MISC3 = 1 THEN 'Y' ELSE 'N' END FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..Customer_Segment CS (NOLOCK) WHERE ");
                SQL.AppendLine(" CS.Group_Name = CG.CustomerGroup ");

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMultientity", I_EntityID, ""))
                {
                    SQL.AppendLine(" AND CS.CS_Entity_ID = @EntityID ");
                }

                // The subquery's closing parenthesis is appended after the optional entity clause,
                // so that clause lands inside the subquery.
                SQL.AppendLine(" ) END AS SharedYN ");
                SQL.AppendLine("  ,CG.CustomerGroup");
                SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD (NOLOCK) ");
                SQL.AppendLine("  LEFT OUTER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..CustomerGroup CG (NOLOCK) ");
                SQL.AppendLine("  ON CD.CustomerName = CG.CustomerName ");
                SQL.AppendLine("  WHERE CD.CustomerId = @I_CustomerID ");
                iDbParms[(0)] = oConn.GetINParameter("@EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@I_CustomerID", I_CustomerID.ToString(), System.Data.DbType.String);

                System.Data.DataTable dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                // An unknown customer leaves the table empty and Rows[0] throws; otherwise the
                // flag is returned uppercased.
                if (dt.Rows[0]["SharedYN"] != null)
                {
                    return dt.Rows[0]["SharedYN"].ToString().ToUpper();
                }
                else
                    return "N";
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
        /// Returns the main counterparty, the two back-to-back counterparty names and the portfolio
        /// for one book. BookMisc stores the counterparty ids as text in Misc1, Misc3 and Misc4,
        /// and they are converted to BIGINT for the joins. A non-numeric value there makes the
        /// query fail.
        /// </summary>
        public System.Data.DataTable GetBookCounterparty(long I_BookID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT MCP.CM_Name AS [Counterparty], ");
                SQL.AppendLine(" B2BL1CP.CM_Name AS [B2BL1_Counterparty], ");
                SQL.AppendLine(" B2BL2CP.CM_Name AS [B2BL2_Counterparty],");
                SQL.AppendLine("  BM.Misc2 [Portfolio]");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookMisc BM (NOLOCK) ");
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master MCP (NOLOCK) ");
                SQL.AppendLine(" ON (CONVERT(BIGINT,BM.Misc1) = CONVERT(BIGINT,MCP.CM_ID)) ");
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master B2BL1CP (NOLOCK) ");
                SQL.AppendLine(" ON (CONVERT(BIGINT,BM.Misc3) = CONVERT(BIGINT,B2BL1CP.CM_ID)) ");
                SQL.AppendLine(" LEFT OUTER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master B2BL2CP (NOLOCK) ");
                SQL.AppendLine(" ON (CONVERT(BIGINT,BM.Misc4) = CONVERT(BIGINT,B2BL2CP.CM_ID)) ");
                SQL.AppendLine(" where BM.BookId = @I_BookID ");
                // These tests sit in WHERE, so a row comes back only when all three counterparties
                // exist and are active. One missing or inactive counterparty removes the book's
                // row.
                SQL.AppendLine(" AND MCP.CM_Active_YN = 'Y' ");
                SQL.AppendLine(" AND B2BL1CP.CM_Active_YN = 'Y' ");
                SQL.AppendLine(" AND B2BL2CP.CM_Active_YN = 'Y' ");
                iDbParms[(0)] = oConn.GetINParameter("@I_BookID", I_BookID.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Finds the book-group name for a dealer, customer or book, selected by
        /// I_udeFindBookGroupFrom, always within the given entity. The dealer and customer cases
        /// reach the group through the book name; the book case uses the book id directly.
        /// </summary>
        public string Get_BookGroupName(string I_udeFindBookGroupFrom, Int64 I_EntityID, long I_SearchKey)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[2];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Any other source value appends nothing, so an empty query text is executed.
                switch (I_udeFindBookGroupFrom)
                {
                    case "RelationshipManager":
                        SQL.AppendLine(" SELECT LTRIM(RTRIM(COALESCE(Book_Group_Name, ''))) AS Book_Group_Name, LTRIM(RTRIM(COALESCE(BGD.BookName, ''))) AS Book_Name ");
                        SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Master BGM (NOLOCK) ");
                        SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Details BGD (NOLOCK) ");
                        SQL.AppendLine("  ON BGM.Book_Group_Key = BGD.Book_Group_Key ");
                        SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD (NOLOCK) ");
                        // Trimming and uppercasing both sides lets ' Book A ' match 'BOOK A'.
                        SQL.AppendLine("  ON UPPER(LTRIM(RTRIM(BGD.BookName))) = UPPER(LTRIM(RTRIM(DD.BookName))) ");
                        SQL.AppendLine("  WHERE DD.DealerId = @I_SearchKey ");
                        SQL.AppendLine("  AND BGM.BG_Entity_Id= @I_EntityID ");
                        break;

                    case "Customer":
                        SQL.AppendLine(" SELECT LTRIM(RTRIM(COALESCE(Book_Group_Name, ''))) AS Book_Group_Name, LTRIM(RTRIM(COALESCE(BGD.BookName, ''))) AS Book_Name ");
                        SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Master BGM (NOLOCK) ");
                        SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Details BGD (NOLOCK) ");
                        SQL.AppendLine("  ON BGM.Book_Group_Key = BGD.Book_Group_Key ");
                        SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD (NOLOCK) ");
                        SQL.AppendLine("  ON UPPER(LTRIM(RTRIM(BGD.BookName))) = UPPER(LTRIM(RTRIM(CD.BookName))) ");
                        SQL.AppendLine("  WHERE CD.CustomerId = @I_SearchKey ");
                        SQL.AppendLine("  AND BGM.BG_Entity_Id= @I_EntityID ");
                        break;

                    case "Book":
                        SQL.AppendLine(" SELECT LTRIM(RTRIM(COALESCE(Book_Group_Name, ''))) AS Book_Group_Name, LTRIM(RTRIM(COALESCE(BGD.BookName, ''))) AS Book_Name ");
                        SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Master BGM (NOLOCK) ");
                        SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..Book_Group_Details BGD (NOLOCK) ");
                        SQL.AppendLine("  ON BGM.Book_Group_Key = BGD.Book_Group_Key ");
                        SQL.AppendLine("  WHERE BGD.BookId = @I_SearchKey ");
                        SQL.AppendLine("  AND BGM.BG_Entity_Id= @I_EntityID ");

                        break;
                }
                // Both parameters are bound for every case, because each case's text uses
                // @I_SearchKey and @I_EntityID.
                iDbParms[(0)] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@I_SearchKey", I_SearchKey.ToString(), System.Data.DbType.String);

                System.Data.DataTable dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                // Returns the first row's group name, or '' when there is no row. If one key
                // belongs to several groups, the query has no ORDER BY, so the server decides
                // which comes first.
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["Book_Group_Name"] != null)
                    {
                        return dt.Rows[0]["Book_Group_Name"].ToString();
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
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
        /// Returns BookMisc.BookType for the book as text. Rows[0] is read without a count check,
        /// so a book missing from BookMisc raises an exception.
        /// </summary>
        public string GetBookType(long I_BookID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT BookType FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookMisc (NOLOCK) ");
                SQL.AppendLine(" WHERE BookId = @I_BookID ");
                iDbParms[(0)] = oConn.GetINParameter("@I_BookID", I_BookID.ToString(), System.Data.DbType.String);

                System.Data.DataTable dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                if (dt.Rows[0]["BookType"] != null)
                {
                    return dt.Rows[0]["BookType"].ToString();
                }
                else
                    return "";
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
        /// Lists active, enabled customers reachable through RM_Customer_Group_Map with access 'Y'.
        /// The list covers either one RM id or, when I_blnLoadAllMappedRMCustomer is set, every
        /// active RM of the entity mapped to I_UserID. Customers whose group is a segment flagged
        /// misc3 = 1 are left out. Further entity and product filters follow the entity switches.
        /// </summary>
        public System.Data.DataTable FillCustomerControlMapRM(Int64 I_RMID, Int64 I_EntityID, bool I_blnLoadAllMappedRMCustomer, string I_UserID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(3)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The suffix sort orders by expressions on CustomerName, which SQL Server does not
                // allow with SELECT DISTINCT. This branch therefore drops DISTINCT and removes
                // duplicates with the GROUP BY appended at the end.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDDEN_SortCustomerBySubEntitySuffix", I_EntityID, ""))
                {
                    SQL.AppendLine(" SELECT C.CustomerName, C.CustomerID ");
                }
                else
                {
                    SQL.AppendLine(" SELECT DISTINCT C.CustomerName, C.CustomerID ");
                }
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails as C (NOLOCK) ");
                SQL.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map  as D (NOLOCK) ");
                SQL.AppendLine(" ON C.CustomerId = D.CustomerId ");
                SQL.AppendLine(" WHERE C.CustomerActivationFlag= '0' ");
                // All-mapped mode ignores I_RMID. Its subquery picks RM names mapped to the login
                // whose dealer row is active in this entity.
                if (I_blnLoadAllMappedRMCustomer)
                {
                    SQL.AppendLine("  AND D.Rel_Manager_Name IN (SELECT DISTINCT Rel_Manager_Name ");
                    SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map (NOLOCK) ");
                    SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails (NOLOCK) ");
                    SQL.AppendLine("  ON DealerName=Rel_Manager_Name ");
                    SQL.AppendLine("  WHERE loginID = @I_UserID ");
                    SQL.AppendLine("  AND Dealer_Entity_Id= @EntityID ");
                    SQL.AppendLine("  AND DealerActivationFlag=0 ) ");
                }
                else
                {
                    // Single-RM mode matches the map by RM id rather than by name.
                    SQL.AppendLine("  AND D.RM_Id = @I_RMID ");
                }
                // This subquery's closing parenthesis is appended by one of the two branches
                // below, so each of them must close it.
                SQL.AppendLine("  AND D.Customer_Group_Name NOT IN (SELECT DISTINCT Group_Name FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..customer_segment cs (NOLOCK) INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..customergroup cg (NOLOCK) ");
                SQL.AppendLine("  ON cs.Group_Name = cg.CustomerGroup ");
                SQL.AppendLine("  WHERE cs.misc3=1 ");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMultientity", I_EntityID, ""))
                {
                    SQL.AppendLine(" AND cs.cs_entity_id= @EntityID )");
                }
                else
                {
                    SQL.AppendLine(" ) ");
                }
                SQL.AppendLine(" AND C.DisabledFlag = '0'  AND D.Access_Type = 'Y' ");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMultientity", I_EntityID, ""))
                {
                    SQL.AppendLine(" AND C.Customer_Entity_Id = @EntityID ");
                }
                // With product mapping on, only customers with an include ('I') mapping for
                // product code DCD remain.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("CustomerProductMappingInQEN", I_EntityID, ""))
                {
                    SQL.AppendLine("  AND C.CustomerID IN (SELECT CP_Customer_Id ");
                    SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Product_Map CPM (NOLOCK) INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC (NOLOCK) ");
                    SQL.AppendLine("  ON PC.Product_Id = CPM.CP_Product_Id ");
                    SQL.AppendLine("  WHERE PC.Product_Code = 'DCD' ");
                    SQL.AppendLine("  AND CPM.CP_Include_Exclude = 'I' )");
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDDEN_SortCustomerBySubEntitySuffix", I_EntityID, ""))
                {
                    SQL.AppendLine("   Group by C.CustomerName, C.CustomerId ");
                    // Sorts by the name without its last four characters ascending, then by its
                    // last three characters descending. For example, 'ALPHA_002' and 'ALPHA_001'
                    // share 'ALPHA', and 002 is listed first. A name shorter than four characters
                    // gives SUBSTRING a negative length, which SQL Server rejects.
                    SQL.AppendLine("   Order by substring(C.CustomerName,1,len(C.CustomerName)-4) ASC, ");
                    SQL.AppendLine("   right(C.CustomerName,3) DESC ");
                }
                else
                {
                    SQL.AppendLine("    ORDER by C.CustomerName ");
                }

                // All three parameters are bound in every case; the query text uses only those its
                // branches added.
                iDbParms[(0)] = oConn.GetINParameter("@I_UserID", I_UserID, System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                iDbParms[(2)] = oConn.GetINParameter("@I_RMID", I_RMID.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Reads one TextSetting column, chosen by FieldCodeNo, from PersonalSettings for an object
        /// and login. Values are matched with LIKE, so '%' and '_' in the inputs act as wildcards.
        /// The cross-entity switch adds an entity filter only when the table has a PS_Entity_Id
        /// column.
        /// </summary>
        public string GetPersonalSettings(string ObjectName, string LoginName, string FieldCodeNo, string I_EntityID)
        {
            string sColumnName, sFieldCodeCol, sResult = "";
            int loopCounter;
            IDbDataParameter[] iDbParms = new IDbDataParameter[4];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Only the letters and digits of FieldCodeNo are kept, because they are spliced
                // into column names rather than bound. For example, '3' selects TextSetting3
                // filtered on FieldCode3, while null gives the bare names TextSetting and
                // FieldCode.
                string sFieldCodeSafe = new string((FieldCodeNo ?? "").Where(char.IsLetterOrDigit).ToArray());
                sColumnName = "TextSetting" + sFieldCodeSafe;
                sFieldCodeCol = "FieldCode" + sFieldCodeSafe;
                SQL.AppendLine("    SELECT " + sColumnName + " FROM PersonalSettings (NOLOCK) ");
                SQL.AppendLine("    WHERE ObjectName LIKE @ObjectName AND ");
                // The raw FieldCodeNo is bound as @FieldCodeNo and compared with the chosen
                // FieldCode column.
                SQL.AppendLine("   " + sFieldCodeCol + " LIKE @FieldCodeNo AND LoginName LIKE @LoginName ");
                // Int64.Parse needs I_EntityID to be numeric text; anything else raises a
                // FormatException before the query runs.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowCrossEntityLRDealsAccess", Int64.Parse(I_EntityID), "") && oConn.ColumnExists("PersonalSettings", "PS_Entity_Id"))
                {
                    SQL.AppendLine("   and PS_Entity_Id = @I_EntityID ");
                }

                iDbParms[(0)] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@ObjectName", ObjectName, System.Data.DbType.String);
                iDbParms[(2)] = oConn.GetINParameter("@FieldCodeNo", FieldCodeNo, System.Data.DbType.String);
                iDbParms[(3)] = oConn.GetINParameter("@LoginName", LoginName, System.Data.DbType.String);
                System.Data.DataTable dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                // With no rows, '' is returned. Each pass assigns sResult afresh rather than
                // appending, so the returned text comes from the last row only.
                for (loopCounter = 0; loopCounter < dt.Rows.Count; loopCounter++)
                {
                    sResult = dt.Rows[loopCounter][0].ToString() + ",";
                    if (sResult.Substring(1, (sResult.Length - 1)) == ",")
                    {
                        sResult = sResult.Substring(1, (sResult.Length - 1));
                    }
                }
                return sResult;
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
        /// Splits the dealer's sales channel code into its first, second and last characters, each
        /// left-trimmed, and also returns the whole code and the DSR id. For example, 'ABC' gives
        /// A, B, C. A two-character 'AB' gives A, B, B, because its second and last characters are
        /// the same.
        /// </summary>
        public System.Data.DataTable Get_SCSCode_For_RM(string ID_Name_Flag, long I_RM_ID, string I_RM_Name, long I_Entity_ID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(3)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("    Select LTRIM(left(DM.Sales_Channel_Code,1)) As SCS_ID1 , ");
                SQL.AppendLine("    LTRIM(substring(DM.Sales_Channel_Code,2,1)) As  SCS_ID2 , ");
                SQL.AppendLine("   LTRIM(right(DM.Sales_Channel_Code,1)) As SCS_ID3 , ");
                SQL.AppendLine("   DM.Sales_Channel_Code As SCS_Code, DSR_Id ");
                SQL.AppendLine("    FROM ");
                SQL.AppendLine("   " + PELRORIO_DBN.Instance().CommonDBName + "..DSR_Master DM (NOLOCK) ");
                SQL.AppendLine("   INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DS (NOLOCK) ");
                SQL.AppendLine("   ON DM.DSR_ID = DS.Misc6 ");
                SQL.AppendLine("   INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails  DD (NOLOCK) ");
                SQL.AppendLine("   ON DD.DealerID = DS.DealerID ");
                SQL.AppendLine("    WHERE ");
                // A flag of 'N' (trimmed, any case) matches the dealer by uppercased name; any
                // other flag matches by id.
                if (ID_Name_Flag.Trim().ToUpper() == "N")
                {
                    SQL.AppendLine("    upper(DD.DealerName) = @I_RM_Name ");
                }
                else
                {
                    SQL.AppendLine("    DD.DealerID = @I_RM_ID ");
                }
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMultientity", I_Entity_ID, ""))
                {
                    SQL.AppendLine(" AND  DD.Dealer_Entity_ID = @I_Entity_ID ");
                }

                // I_RM_Name is uppercased before binding whatever the flag, so it must be non-null
                // even in id mode. Uppercasing both sides makes the name match ignore case.
                iDbParms[(0)] = oConn.GetINParameter("@I_RM_Name", I_RM_Name.ToUpper(), System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@I_RM_ID", I_RM_ID.ToString(), System.Data.DbType.String);
                iDbParms[(2)] = oConn.GetINParameter("@I_Entity_ID", I_Entity_ID.ToString(), System.Data.DbType.String);

                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Returns the id, code and name of the entity a book is mapped to through
        /// Entity_Member_Map rows of member type 'B'. A book mapped into several entities yields
        /// several rows.
        /// </summary>
        public System.Data.DataTable DB_GetEntityName_FromBookName(Int64 I_strBookID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("    select EM.Entity_ID,Entity_Code,Entity_Name ");
                SQL.AppendLine("    from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM (NOLOCK) INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map EMM (NOLOCK) ");
                SQL.AppendLine("    ON EM.Entity_Id = EMM.Entity_Id ");
                SQL.AppendLine("    WHERE Member_Id = @I_strBookID AND Member_Type='B' ");
                iDbParms[(0)] = oConn.GetINParameter("@I_strBookID", I_strBookID.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Returns every KYC alert row. Conc_Limit_Combination joins the two limit columns with
        /// NULL treated as '', so '10' and NULL give '10'.
        /// </summary>
        public System.Data.DataTable DB_Read_PelroRio_Alert_Messages()
        {
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("    SELECT KAD_Id,KAD_External_Alert_Code, KAD_Alert_Message,KAD_Customer_Advice_Alert_Message, KAD_Customer_Advice_Alert_Message1, ");
                SQL.AppendLine("    (COALESCE(KAD_Concentration_Limit_1,'')+COALESCE(KAD_Concentration_Limit_2,'')) as Conc_Limit_Combination ");
                SQL.AppendLine("    ,KAD_RM_Action,KAD_Trader_Action ");
                SQL.AppendLine("     From " + PELRORIO_DBN.Instance().CommonDBName + "..KYC_Alert_Details (NOLOCK) ");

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
        /// <summary>
        /// Returns an entity-level setting's stored value for each listed entity, plus its default
        /// as a row with Entity_Id 0. I_EntityID may hold several ids separated by commas, which
        /// ParmsToList splits on the server. For example, '3,7' with an override only for entity 3
        /// gives rows for 3 and 0. The setting name is compared in uppercase on both sides, so its
        /// case does not matter.
        /// </summary>
        public System.Data.DataTable Get_Config_Setting_By_Entity(string I_SettingName, string I_EntityID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(2)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("     SELECT CS.Setting_ID as Setting_ID, CS.Setting_Name as Setting_Name, EC.Config_Value AS [Config_Value], EC.Entity_ID as Entity_Id ");
                SQL.AppendLine("     FROM Config_Settings CS (NOLOCK) INNER JOIN Entity_Config EC (NOLOCK) ");
                SQL.AppendLine("     ON CS.Setting_ID = EC.Setting_ID ");
                SQL.AppendLine("     WHERE CS.Setting_Level = 'ENTITY' AND UPPER(Setting_Name) = @I_strSettingName");
                SQL.AppendLine("     AND EC.Entity_ID IN (select * from " + PELRORIO_DBN.Instance().DefinitionDBName + "..[ParmsToList](@I_EntityId,',')) ");
                // The second part has no entity join, so the default row appears even when no
                // entity overrides the setting.
                SQL.AppendLine("     UNION ");
                SQL.AppendLine("     SELECT CS.Setting_ID as Setting_ID, CS.Setting_Name as Setting_Name, CS.Default_Value AS [Config_Value] ");
                SQL.AppendLine("     , 0 AS Entity_Id ");
                SQL.AppendLine("     FROM Config_Settings CS ");
                SQL.AppendLine("     WHERE CS.Setting_Level = 'ENTITY' ");
                SQL.AppendLine("     AND UPPER(Setting_Name) = @I_strSettingName ");
                iDbParms[(0)] = oConn.GetINParameter("@I_strSettingName", I_SettingName.ToUpper(), System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@I_EntityId", I_EntityID, System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Finds the book's entity in Entity_Member_Map and returns that entity's rate-set name and
        /// map type. The inner select is compared with '=', so it must return at most one row. A
        /// member id mapped to two entities makes the server raise an error, and an unmapped one
        /// gives an empty table.
        /// </summary>
        public System.Data.DataTable DB_GetRateSetName_FromBook(Int64 I_strBookID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("     select RateSet_Name, Map_Type from Entity_Master (NOLOCK)  where Entity_Id = ");
                SQL.AppendLine("     (select Entity_Id from " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Member_Map (NOLOCK)  where Member_Id = @I_strBookID) ");
                iDbParms[(0)] = oConn.GetINParameter("@I_strBookID", I_strBookID.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Returns the Option_Cut stored on the book's BookDetails row. Unlike
        /// Get_BookbasedOptionCut, a NULL value is not replaced.
        /// </summary>
        public System.Data.DataTable DB_GetOptionCutMappedToBook(Int64 I_BookID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("   SELECT Option_Cut ");
                SQL.AppendLine("   FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails (NOLOCK) ");
                SQL.AppendLine("   WHERE BookId = @I_BookID ");
                iDbParms[(0)] = oConn.GetINParameter("@I_BookID", I_BookID.ToString(), System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// True when at least one PersonalSettings row matches the object and login. Both are
        /// compared with LIKE, so wildcard characters in the inputs widen the match.
        /// </summary>
        public bool DB_IsPersonalSettingsDefined(string I_ObjectName, string I_LoginName)
        {
            bool blnRes;
            IDbDataParameter[] iDbParms = new IDbDataParameter[(2)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("   SELECT PSId FROM PersonalSettings (NOLOCK) ");
                SQL.AppendLine("   WHERE ObjectName LIKE @I_ObjectName ");
                SQL.AppendLine("   AND LoginName LIKE @I_LoginName ");
                iDbParms[(0)] = oConn.GetINParameter("@I_ObjectName", I_ObjectName, System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@I_LoginName", I_LoginName, System.Data.DbType.String);
                return blnRes = oConn.GetDataTable(SQL.ToString(), iDbParms).Rows.Count > 0 ? true : false;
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
        /// Returns the relationship managers a login may deal for, as name and dealer id. Without
        /// multi-entity, it lists the active RMs mapped to the login. With multi-entity, a login
        /// working in a foreign entity that has foreign RM access but no cross-entity mapping sees
        /// every active dealer of that entity. Otherwise it sees the mapped RMs of the entity, and
        /// proxy dealing can lift the login filter.
        /// </summary>
        public System.Data.DataTable getRMfromLogin(Int64 I_EntityID, Int64 I_HomeEntityID, string I_LoginID, string I_Mode, bool I_blnIsPorxy_Dealing = false)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(2)];

            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMultientity", I_EntityID, ""))
                {
                    // All three conditions must hold: the access switch is on, I_EntityID differs
                    // from the home entity, and AllowCrossEntityLRMapping is off.
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ForeignEntityDealEntryRMNameAccess", I_EntityID, "") && (I_EntityID != I_HomeEntityID) && (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowCrossEntityLRMapping", I_EntityID, "") == false))
                    {
                        SQL.AppendLine("   SELECT DealerName, DealerID FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails (NOLOCK)  WHERE DealerActivationFlag = 0 ");
                        SQL.AppendLine("   AND Dealer_Entity_Id = @I_EntityID ");
                        SQL.AppendLine("   ORDER BY DealerName ");
                    }
                    else
                    {
                        SQL.AppendLine("   SELECT DISTINCT Rel_Manager_Name, dealerid ");
                        SQL.AppendLine("   FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map (NOLOCK) ");
                        SQL.AppendLine("   INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails (NOLOCK) ");
                        SQL.AppendLine("   ON DealerName=Rel_Manager_Name ");
                        // The login filter stays unless proxy dealing is requested. With proxy
                        // dealing, it stays only when cross-entity mapping is on and the mode is
                        // not 'DCDSEN' (any case). For example, proxy dealing with mapping off
                        // lists every active RM of the entity mapped to any login.
                        if ((I_blnIsPorxy_Dealing == false) || (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowCrossEntityLRMapping", I_EntityID, "") && (I_Mode.ToUpper() != "DCDSEN")))
                        {
                            SQL.AppendLine("   WHERE loginID = @I_LoginID AND ");
                        }
                        else
                        {
                            // The entity clause below completes this WHERE in both branches.
                            SQL.AppendLine("   WHERE ");
                        }
                        SQL.AppendLine("  Dealer_Entity_Id = @I_EntityID ");
                        SQL.AppendLine("  AND DealerActivationFlag = 0 ");
                        SQL.AppendLine("  ORDER BY Rel_Manager_Name ");
                    }
                }
                else
                {
                    SQL.AppendLine("   Select DISTINCT Rel_Manager_Name, dealerid from " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map (NOLOCK) ");
                    SQL.AppendLine("  INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails (NOLOCK) ");
                    SQL.AppendLine("   ON DealerName = Rel_Manager_Name ");
                    SQL.AppendLine("    WHERE loginID = @I_LoginID ");
                    SQL.AppendLine("    AND DealerActivationFlag=0 ");
                    SQL.AppendLine("    ORDER BY Rel_Manager_Name ");
                }
                // Both parameters are bound whatever the branch; the foreign-entity branch does
                // not use @I_LoginID.
                iDbParms[(0)] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@I_LoginID", I_LoginID, System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Returns the id, name and code of active counterparties under CounterParty_* aliases,
        /// ordered by the aliased name.
        /// </summary>
        public System.Data.DataTable DB_GetCounterparties()
        {
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("    SELECT CM_ID as CounterParty_ID,CM_Name as CounterParty_Name, CM_Code as CounterParty_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..CounterParty_Master (NOLOCK)  WHERE CM_Active_YN = 'Y' Order by CounterParty_Name ");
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
        /// <summary>
        /// Returns '' when the customer has an active, dated agreement with the issuer named by the
        /// entity's DCDMasterAgreementTobeSignedWithIssuer setting, and the issuer's name when it
        /// does not. If the configured code matches no Issuer_Master row, the text 'Invalid Issuer
        /// Code' comes back instead. Callers tell the three outcomes apart only by the returned
        /// value.
        /// </summary>
        public string IS_DCDMasterAgreementTobeSignedWithIssuer(Int64 I_CustomerID, Int64 I_EntityID, string I_ProductCode = "", string I_Mode = "")
        {

            System.Data.DataTable dtIssuer;
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            IDbDataParameter[] iDbParmsCounterParty = new IDbDataParameter[(3)];
            string strIssuerID;
            string RetIssuerName = "Invalid Issuer Code";
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("  select Issuer_Code,Issuer_Id,Issuer_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master (NOLOCK) ");
                SQL.AppendLine("  where Issuer_Code= @I_strDCDMasterAgreementTobeSignedWithIssuer ");
                // The first query's only input comes from entity config, not from the method's
                // arguments.
                iDbParms[(0)] = oConn.GetINParameter("@I_strDCDMasterAgreementTobeSignedWithIssuer", PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDMasterAgreementTobeSignedWithIssuer", I_EntityID, "").ToString(), System.Data.DbType.String);
                dtIssuer = oConn.GetDataTable(SQL.ToString(), iDbParms);
                if (dtIssuer.Rows.Count > 0)
                {
                    strIssuerID = dtIssuer.Rows[0]["Issuer_Id"].ToString();
                    RetIssuerName = dtIssuer.Rows[0]["Issuer_Name"].ToString();
                    // The builder is replaced for the second query, and the same accessor runs
                    // both queries.
                    SQL = null;
                    SQL = new System.Text.StringBuilder();
                    SQL.AppendLine("  select CustomerId,Agreement_Date from " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_issuer_map (NOLOCK) ");
                    SQL.AppendLine("  where customerid = @I_CustomerID ");
                    SQL.AppendLine("  and Issuer_Id = @I_IssuerID ");
                    SQL.AppendLine("  and EntityId = @I_EntityID ");
                    SQL.AppendLine("  and (Agreement_Date <> '' OR Agreement_Date is not NULL) ");
                    SQL.AppendLine("  and Active_YN = 'Y'  ");
                    iDbParmsCounterParty[(0)] = oConn.GetINParameter("@I_CustomerID", I_CustomerID.ToString(), System.Data.DbType.String);
                    iDbParmsCounterParty[(1)] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                    iDbParmsCounterParty[(2)] = oConn.GetINParameter("@I_IssuerID", strIssuerID, System.Data.DbType.String);
                    if (oConn.GetDataTable(SQL.ToString(), iDbParmsCounterParty).Rows.Count > 0)
                        return "";
                    else
                        return RetIssuerName;
                }
                else
                    return RetIssuerName;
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
        /// True only when the customer row exists and Contact1 is non-blank after trimming. A NULL
        /// arrives as DBNull, whose text is empty, so it counts as false.
        /// </summary>
        public bool ValidateAccreditedInvestorStatusDuringDealBooking(Int64 I_CustomerID, string I_ProductCode = "", string I_Mode = "")
        {

            System.Data.DataTable dtIssuer;
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine("  select Contact1 from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails (NOLOCK) ");
                SQL.AppendLine("  where customerid = @I_CustomerID ");

                iDbParms[(0)] = oConn.GetINParameter("@I_CustomerID", I_CustomerID.ToString(), System.Data.DbType.String);
                dtIssuer = oConn.GetDataTable(SQL.ToString(), iDbParms);
                if (dtIssuer.Rows.Count > 0)
                {
                    if (dtIssuer.Rows[0]["Contact1"].ToString().Trim() != "")
                        return true;
                    else
                        return false;
                }
                else
                    return false;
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
        /// Returns the type of the first customer whose name matches exactly, or '' when none does.
        /// With duplicate names, the first row is in server order. CustomerDetails has no database
        /// prefix here, so it resolves in the database the accessor opened.
        /// </summary>
        public string DB_Get_CustomerType(string I_CustomerName)
        {

            DataTable dt;
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine("  SELECT CustomerType FROM CustomerDetails (NOLOCK) ");
                SQL.AppendLine("  WHERE CustomerName = @I_CustomerName ");
                iDbParms[(0)] = oConn.GetINParameter("@I_CustomerName", Core_String.gFixSQLString(I_CustomerName), System.Data.DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["CustomerType"] != null)
                    {
                        return dt.Rows[0]["CustomerType"].ToString();
                    }
                    else
                        return "";
                }
                else
                    return "";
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
        /// Looks up CustomerGroup by CustomerId in the DCD database, where the table is named
        /// without a prefix. Returns the first group found, or ''.
        /// </summary>
        public string DB_Get_CustomerGroup(string I_CustomerCode)
        {

            DataTable dt;
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("  SELECT CustomerGroup FROM CustomerGroup (NOLOCK) ");
                SQL.AppendLine("  WHERE CustomerId = @I_CustomerCode ");
                iDbParms[(0)] = oConn.GetINParameter("@I_CustomerCode", Core_String.gFixSQLString(I_CustomerCode), System.Data.DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["CustomerGroup"] != null)
                    {
                        return dt.Rows[0]["CustomerGroup"].ToString();
                    }
                    else
                        return "";
                }
                else
                    return "";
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
        /// Returns the RM group name for a dealer name within the entity. RM_Group_Details rows are
        /// matched on the trimmed name, and their keys select RM_Group_Master rows.
        /// </summary>
        public string DB_Get_DealerGroup(string I_DealerName, Int64 I_EntityID)
        {

            DataTable dt;
            IDbDataParameter[] iDbParms = new IDbDataParameter[(2)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine("  SELECT RM_Group_Name FROM RM_Group_Master (NOLOCK) ");
                SQL.AppendLine("  WHERE RM_Group_Key IN (SELECT RM_Group_Key ");
                SQL.AppendLine("  FROM RM_Group_Details (NOLOCK) ");
                SQL.AppendLine("  WHERE LTRIM(RTRIM(Rel_Manager_Name)) = @I_DealerName ");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMainRMGroupHistory", I_EntityID, ""))
                {
                    // With main-group history on, only detail rows flagged RMMainGroup_YN 'Y'
                    // count, which narrows the result to groups marked as main.
                    SQL.AppendLine("  AND LTRIM(RTRIM(RMMainGroup_YN)) = 'Y' ");
                }
                SQL.AppendLine("   ) ");
                // The closing parenthesis comes first, so rm_entity_id filters RM_Group_Master,
                // not the detail subquery.
                SQL.AppendLine("  AND rm_entity_id= @I_EntityID ");
                // The dealer name is trimmed before binding to match the trimmed column; a null
                // name throws at Trim.
                iDbParms[(0)] = oConn.GetINParameter("@I_DealerName", Core_String.gFixSQLString(I_DealerName.Trim()), System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@I_EntityID", I_EntityID.ToString(), System.Data.DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["RM_Group_Name"] != null)
                    {
                        return dt.Rows[0]["RM_Group_Name"].ToString();
                    }
                    else
                        return "";
                }
                else
                    return "";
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
        /// Returns the book name of the first dealer with that exact name in the entity, or ''.
        /// </summary>
        public string DB_Get_Dealer_BookName(string I_DealerName, string EntityId)
        {

            DataTable dt;
            IDbDataParameter[] iDbParms = new IDbDataParameter[(2)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("  SELECT BookName FROM DealerDetails (NOLOCK) ");
                SQL.AppendLine("  WHERE DealerName = @I_DealerName and Dealer_Entity_Id = @EntityId ");
                iDbParms[(0)] = oConn.GetINParameter("@I_DealerName", Core_String.gFixSQLString(I_DealerName), System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@EntityId", EntityId, System.Data.DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["BookName"] != null)
                    {
                        return dt.Rows[0]["BookName"].ToString();
                    }
                    else
                        return "";
                }
                else
                    return "";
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
        /// Returns, as text, the id of the book with that exact name in the entity, or ''.
        /// </summary>
        public string DB_Get_BookId(string I_BookName, string EntityId)
        {

            DataTable dt;
            IDbDataParameter[] iDbParms = new IDbDataParameter[(2)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("  SELECT BookId FROM BookDetails (NOLOCK) ");
                SQL.AppendLine("  WHERE BookName = @I_BookName and Book_Entity_Id = @EntityId ");
                iDbParms[(0)] = oConn.GetINParameter("@I_BookName", I_BookName, System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@EntityId", EntityId, System.Data.DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["BookId"] != null)
                    {
                        return dt.Rows[0]["BookId"].ToString();
                    }
                    else
                        return "";
                }
                else
                    return "";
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
        /// Returns, as text, the id of the dealer with that exact name in the entity, or ''.
        /// </summary>
        public string DB_Get_DealerId(string I_DealerName, string EntityId)
        {
            DataTable dt;
            IDbDataParameter[] iDbParms = new IDbDataParameter[(2)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("  SELECT DealerID FROM DealerDetails (NOLOCK) ");
                SQL.AppendLine("  WHERE DealerName = @I_DealerName and Dealer_Entity_Id = @EntityId ");
                iDbParms[(0)] = oConn.GetINParameter("@I_DealerName", Core_String.gFixSQLString(I_DealerName), System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@EntityId", EntityId, System.Data.DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["DealerID"] != null)
                    {
                        return dt.Rows[0]["DealerID"].ToString();
                    }
                    else
                        return "";
                }
                else
                    return "";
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
        /// Returns the customer's activation flag and disabled flag. DisabledFlag is converted to
        /// NVARCHAR(10), so it reaches the caller as text.
        /// </summary>
        public System.Data.DataTable DB_ValidateCustomerStatus(string CustomerId)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine("  SELECT CustomerActivationFlag, CONVERT(NVARCHAR(10), DisabledFlag) DisabledFlag");
                SQL.AppendLine("  FROM CustomerDetails with (nolock) ");
                SQL.AppendLine("  WHERE CustomerId = @CustomerId ");
                iDbParms[(0)] = oConn.GetINParameter("@CustomerId", CustomerId, System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Returns the CustomerStatus text, or ''. This is the same column that Is_PAN_Individual
        /// compares with CustomerType.
        /// </summary>
        public string DB_Get_CustomerTaxStatus(string I_CustomerId)
        {
            DataTable dt;
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine("  SELECT CustomerStatus FROM CustomerDetails (NOLOCK) ");
                SQL.AppendLine("  WHERE CustomerID = @I_CustomerId ");
                iDbParms[(0)] = oConn.GetINParameter("@I_CustomerId", Core_String.gFixSQLString(I_CustomerId), System.Data.DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["CustomerStatus"] != null)
                    {
                        return dt.Rows[0]["CustomerStatus"].ToString();
                    }
                    else
                        return "";
                }
                else
                    return "";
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
        /// Maps the first seven TextSetting columns of the login's saved settings for an object to
        /// named columns, turning NULL text into '' and a NULL customer id into 0. Exact '='
        /// matches are used here, unlike the LIKE lookups in GetPersonalSettings.
        /// </summary>
        public System.Data.DataTable DB_Get_DefaultPersonalSettingsInfo(string sObjectName, string I_UserID, string I_EntityID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(3)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("   SELECT ISNULL(PS.TextSetting1,'') [DepoCcy], ISNULL(PS.TextSetting2,'') [AltCcy], ISNULL(PS.TextSetting3,'') [Tenor],");
                SQL.AppendLine("   ISNULL(PS.TextSetting4,'') [Notional], ");
                SQL.AppendLine("   ISNULL(PS.TextSetting5,'') [CustomerName], ISNULL(PS.CustomerId,0) [Pan], ");
                SQL.AppendLine("   ISNULL(PS.TextSetting6,'')[Dealing_RM], ISNULL(PS.TextSetting7,'') [Book]  ");
                SQL.AppendLine("   FROM PersonalSettings PS (NOLOCK) ");
                SQL.AppendLine("   WHERE LoginName = @I_UserID ");
                SQL.AppendLine("   AND ObjectName = @sObjectName ");
                // The entity filter needs both EnableMultientity and a PS_Entity_Id column.
                // Int64.Parse makes a non-numeric I_EntityID raise a FormatException.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableMultientity", Int64.Parse(I_EntityID), "") && oConn.ColumnExists("PersonalSettings", "PS_Entity_Id"))
                {
                    SQL.AppendLine("   and PS_Entity_Id = @I_EntityID ");
                }

                iDbParms[(0)] = oConn.GetINParameter("@sObjectName", Core_String.gFixSQLString(sObjectName), System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@I_UserID", Core_String.gFixSQLString(I_UserID), System.Data.DbType.String);
                iDbParms[(2)] = oConn.GetINParameter("@I_EntityID", Core_String.gFixSQLString(I_EntityID), System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Returns the tax rates that apply to a customer, taken from one of several queries. With
        /// AllowMultipleTaxRatesPerCustomer off, the single rate held in CustomerMisc3 is returned
        /// as Tax_Rate. With it on, the customer's Use_Default_Tax_Rates and ResidentYN flags
        /// choose between entity default rates split by residency and the customer's own
        /// Customer_Tax_Rates. Maturity-date windows apply when multi-period tax setup is on.
        /// </summary>
        public System.Data.DataTable DB_Get_CustomerTaxRates(string CustomerId, string sMaturityDate, string I_EntityID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            IDbDataParameter[] iDbParms1 = new IDbDataParameter[(3)];
            IDbDataParameter[] iDbParms2 = new IDbDataParameter[(2)];
            DataTable dt = null;
            DataTable dt1 = null;
            bool blnUseDefaultYN = false;
            bool blnResidentYN = false;
            try
            {
                SQL = new System.Text.StringBuilder();
                // The accessor opens the customer database even though the tax tables are read
                // through CommonDBName prefixes.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowMultipleTaxRatesPerCustomer", Int64.Parse(I_EntityID), ""))
                {
                    SQL.AppendLine("  SELECT Use_Default_Tax_Rates, ResidentYN");
                    SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails ");
                    SQL.AppendLine("  WHERE CustomerId = @CustomerId ");

                    iDbParms[(0)] = oConn.GetINParameter("@CustomerId", CustomerId, System.Data.DbType.String);
                    dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                    // If the customer row is missing, no second query runs and dt1 stays null, so
                    // the method returns null rather than an empty table.
                    if (dt.Rows.Count > 0)
                    {
                        if (dt.Rows[0]["Use_Default_Tax_Rates"] != null)
                        {
                            // Boolean.Parse accepts only 'True' or 'False' (any case), which is
                            // the text form of a bit value. A NULL flag arrives as DBNull with
                            // empty text and raises a FormatException.
                            blnUseDefaultYN = Boolean.Parse(dt.Rows[0]["Use_Default_Tax_Rates"].ToString());
                        }
                        else
                        {
                            blnUseDefaultYN = false;
                        }

                        if (dt.Rows[0]["ResidentYN"] != null)
                        {
                            blnResidentYN = Boolean.Parse(dt.Rows[0]["ResidentYN"].ToString());
                        }
                        else
                        {
                            blnResidentYN = false;
                        }

                        if (blnUseDefaultYN)
                        {
                            if (blnResidentYN)
                            {
                                SQL = null;
                                SQL = new System.Text.StringBuilder();
                                SQL.AppendLine("  SELECT Tax_Type, Fixed_Rate_YN, Tax_Rate, Tax_FreeSlab_Amt, Tax_FreeSlab_Ccy, ");
                                SQL.AppendLine("  Tax_Underlined_Type, Customer_Tax_Residency, Tax_Threshold,  ");
                                SQL.AppendLine("  Misc1 Multi_Leg, Misc2 Rounding_Method  ");
                                SQL.AppendLine("  FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tax_Master with (nolock) ");
                                // Residents get entity rows whose Customer_Tax_Residency is 'Y' or
                                // 'YES'; the non-resident branch below takes all other values.
                                SQL.AppendLine("  WHERE Entity_Id = @I_EntityID AND (Customer_Tax_Residency='Y' OR Customer_Tax_Residency='YES') ");
                                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDMOD_EnableMultiPeriodTaxSetup", Int64.Parse(I_EntityID), ""))
                                {
                                    // With multi-period setup, a rate applies when the maturity
                                    // date falls between Misc4 and Misc5 inclusive, both converted
                                    // to DATETIME. A maturity on the window's last day still
                                    // qualifies.
                                    SQL.AppendLine("  AND CONVERT(DATETIME, Misc4) <= CONVERT(DATETIME,@MaturityDate) AND CONVERT(DATETIME, Misc5) >= CONVERT(DATETIME,@MaturityDate) ");
                                }
                            }
                            else
                            {
                                SQL = null;
                                SQL = new System.Text.StringBuilder();
                                SQL.AppendLine("  SELECT Tax_Type, Fixed_Rate_YN, Tax_Rate, Tax_FreeSlab_Amt, Tax_FreeSlab_Ccy, ");
                                SQL.AppendLine("  Tax_Underlined_Type, Customer_Tax_Residency, Tax_Threshold, ");
                                SQL.AppendLine("  Misc1 Multi_Leg, Misc2 Rounding_Method ");
                                SQL.AppendLine("  FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tax_Master with (nolock) ");
                                // Rows with a NULL residency fail both '<>' tests, and they also
                                // fail the resident equality tests, so they appear in neither
                                // branch.
                                SQL.AppendLine("  WHERE Entity_Id = @I_EntityID  AND (Customer_Tax_Residency <> 'Y' AND Customer_Tax_Residency <> 'YES') ");
                                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDMOD_EnableMultiPeriodTaxSetup", Int64.Parse(I_EntityID), ""))
                                {
                                    SQL.AppendLine("  AND CONVERT(DATETIME, Misc4) <= CONVERT(DATETIME,@MaturityDate) AND CONVERT(DATETIME, Misc5) >= CONVERT(DATETIME,@MaturityDate) ");
                                }
                            }


                        }
                        else if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDMOD_EnableMultiPeriodTaxSetup", Int64.Parse(I_EntityID), ""))
                        {
                            SQL = null;
                            SQL = new System.Text.StringBuilder();
                            // The customer's own rates are joined to the entity master by tax type
                            // so that the master's period window can be checked. This query also
                            // returns Misc4 and Misc5.
                            SQL.AppendLine("  SELECT ETM.Tax_Type, ETM.Tax_Rate, ETM.Tax_FreeSlab_Amt As [Tax_FreeSlab_Amt], ");
                            SQL.AppendLine("  ETM.Tax_FreeSlab_Ccy As [Tax_FreeSlab_Ccy], ");
                            SQL.AppendLine("  ETM.Tax_Underlined_Type As [Tax_Underlined_Type], ETM.Tax_Threshold, ");
                            SQL.AppendLine("  ETM.Misc1 Multi_Leg, ETM.Misc2 Rounding_Method, ETM.Misc4, ETM.Misc5 ");
                            // The comma join, with its conditions in WHERE, behaves as an inner
                            // join on tax type.
                            SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Tax_Rates CTR with (nolock), ");
                            SQL.AppendLine("   " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tax_Master ETM  with (nolock) ");
                            SQL.AppendLine("  WHERE CTR.CustomerID = @CustomerId ");
                            SQL.AppendLine("  And CTR.CTR_Entity_Id = @I_EntityID ");
                            SQL.AppendLine("   AND ETM.Entity_ID =  @I_EntityID ");
                            SQL.AppendLine("  AND ETM.Tax_Type = CTR.Tax_Type ");
                            SQL.AppendLine("  AND CONVERT(DATETIME, ETM.Misc4) <= CONVERT(DATETIME,@MaturityDate) ");
                            SQL.AppendLine("  AND CONVERT(DATETIME, ETM.Misc5) >= CONVERT(DATETIME,@MaturityDate) ");
                        }
                        else
                        {
                            SQL = null;
                            SQL = new System.Text.StringBuilder();
                            // Without multi-period setup, the customer's own rows are read
                            // directly. Aliases rename their columns to the Tax_FreeSlab_* and
                            // Tax_Underlined_Type names the other branches return.
                            SQL.AppendLine("  SELECT Tax_Type, Tax_Rate, Tax_Free_Slab_Amt As [Tax_FreeSlab_Amt], Tax_Free_Slab_Ccy As [Tax_FreeSlab_Ccy], ");
                            SQL.AppendLine("  Tax_Underline_Type As [Tax_Underlined_Type], Tax_Threshold, ");
                            SQL.AppendLine("  Misc1 Multi_Leg, Misc2 Rounding_Method ");
                            SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Tax_Rates CTR  with (nolock) ");
                            SQL.AppendLine(" Where CustomerId = @CustomerId  And CTR_Entity_Id = @I_EntityID ");
                        }

                        // One parameter array serves every second-stage query; @MaturityDate is
                        // bound even when the chosen text has no date filter.
                        iDbParms1[(0)] = oConn.GetINParameter("@CustomerId", CustomerId, System.Data.DbType.String);
                        iDbParms1[(1)] = oConn.GetINParameter("@I_EntityID", I_EntityID, System.Data.DbType.String);
                        iDbParms1[(2)] = oConn.GetINParameter("@MaturityDate", sMaturityDate, System.Data.DbType.String);
                        dt1 = oConn.GetDataTable(SQL.ToString(), iDbParms1);
                    }
                }
                else
                {
                    // On this path the builder is still empty from its creation above, so these
                    // lines make up the whole query. The entity must match the customer's own
                    // entity.
                    SQL.AppendLine("  SELECT CustomerMisc3 AS Tax_Rate, ResidentYN  ");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails with (nolock) ");
                    SQL.AppendLine(" WHERE CustomerId = @CustomerId AND Customer_Entity_Id = @I_EntityID ");
                    iDbParms2[(0)] = oConn.GetINParameter("@CustomerId", CustomerId, System.Data.DbType.String);
                    iDbParms2[(1)] = oConn.GetINParameter("@I_EntityID", I_EntityID, System.Data.DbType.String);
                    dt1 = oConn.GetDataTable(SQL.ToString(), iDbParms2);
                }
                return dt1;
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
        /// Adds up the rates of the child taxes linked in Tax_Multileg to the parent tax of the
        /// given type in the entity. For example, a parent whose children are rated 2 and 3 returns
        /// '5'. SUM without GROUP BY always yields one row. With no children, that row holds NULL,
        /// and '' is returned through DBNull's empty text.
        /// </summary>
        public string DB_Get_Multileg_Total_Tax_Rate(string TaxType, string sMaturityDate, string I_EntityID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(3)];
            DataTable dt = null;
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new System.Text.StringBuilder();
                SQL.AppendLine(" SELECT SUM(Tax_Rate) AS Tax_Rate ");
                SQL.AppendLine(" FROM( ");
                SQL.AppendLine(" SELECT Tax_Rate ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tax_Master ETM with (nolock), ");
                SQL.AppendLine(" (SELECT TM_Child_Tax_ID FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Tax_Multileg with (nolock), ");
                SQL.AppendLine("  (SELECT TaxID FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Tax_Master with (nolock) ");
                // Tax_Type is trimmed on the server, so stored padding does not block a match; the
                // parameter itself is not trimmed.
                SQL.AppendLine("  WHERE LTRIM(RTRIM(Tax_Type)) = @TaxType ");
                SQL.AppendLine("  AND Entity_ID = @I_EntityID ");
                // The maturity window is checked on the parent tax row only; the child rows are
                // summed whatever their own windows are.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("DCDMOD_EnableMultiPeriodTaxSetup", Int64.Parse(I_EntityID), ""))
                {
                    SQL.AppendLine("  AND CONVERT(DATETIME, Misc4) <= CONVERT(DATETIME, @MaturityDate) ");
                    // Both branches close the TID derived table; the date branch closes it after
                    // the window filter so the filter stays inside.
                    SQL.AppendLine("  AND CONVERT(DATETIME, Misc5) >= CONVERT(DATETIME, @MaturityDate) ) AS TID ");
                }
                else
                {
                    SQL.AppendLine("  ) AS TID ");
                }
                // TM holds the child tax ids for the parent found in TID, and ETM supplies each
                // child's rate.
                SQL.AppendLine("  WHERE TM_Parent_Tax_ID = TID.TaxID) AS TM ");
                SQL.AppendLine("  WHERE TM.TM_Child_Tax_ID = ETM.TaxID ");
                SQL.AppendLine("  ) TR ");

                iDbParms[(0)] = oConn.GetINParameter("@TaxType", TaxType, System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@MaturityDate", sMaturityDate, System.Data.DbType.String);
                iDbParms[(2)] = oConn.GetINParameter("@I_EntityID", I_EntityID, System.Data.DbType.String);

                dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0]["Tax_Rate"].ToString();
                }
                else
                {
                    return "";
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
        /// Returns ResidentYN with NULL turned into '', or '' when the customer is missing. The
        /// column is aliased Resident_YN.
        /// </summary>
        public string DB_Get_CustomerResidentStatus(string I_CustomerId)
        {
            DataTable dt;
            IDbDataParameter[] iDbParms = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine("  SELECT COALESCE(ResidentYN,'') Resident_YN FROM  CustomerDetails (NOLOCK) ");
                SQL.AppendLine("  WHERE CustomerID = @I_CustomerId ");
                iDbParms[(0)] = oConn.GetINParameter("@I_CustomerId", Core_String.gFixSQLString(I_CustomerId), System.Data.DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["Resident_YN"] != null)
                    {
                        return dt.Rows[0]["Resident_YN"].ToString();
                    }
                    else
                        return "";
                }
                else
                    return "";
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
        /// Returns the entity's rate-set name, or '' when it is NULL. Rows[0] is read directly, so
        /// an unknown entity raises an exception.
        /// </summary>
        public string DB_Get_RateSetName(string EntityId)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL = new System.Text.StringBuilder();
                SQL.AppendLine("   SELECT COALESCE(RateSet_Name,'') RateSet_Name FROM Entity_Master with(nolock) ");
                SQL.AppendLine("   Where Entity_Id = @EntityId ");
                iDbParms[(0)] = oConn.GetINParameter("@EntityId", EntityId, System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms).Rows[0]["RateSet_Name"].ToString();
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
        /// Returns the customer's main RM and group, with three Y/N flags: mass market, login
        /// mapped to the main RM, and main RM active. An active dealer must be named in the
        /// customer's RelManager, or no row comes back. Entity switches choose the right side of
        /// the final left join. It is either a plain login-to-RM map or, under
        /// ValidateMainRMRCMappingOnDealEntry, a derived table that also requires the login to be
        /// mapped to the customer.
        /// </summary>
        public System.Data.DataTable DB_Get_CustomerMainRM(string LoginId, string CustomerId, string CustomerName, string I_EntityID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(4)];
            try
            {

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL = new System.Text.StringBuilder();
                SQL.AppendLine("   SELECT ISNULL(CD.RelManager,'') MainRM, ISNULL(CD.BranchNo,'') CustGroup,  ");
                // A segment whose Misc3 is NULL or '0' counts as not mass market; any other value
                // gives 'Y'.
                SQL.AppendLine("   (CASE WHEN ISNULL(CS.Misc3,'0') = '0' THEN 'N' ELSE 'Y' END) IsMassMarket, ");
                // IsRMMapped is 'Y' only when the left join found a mapping row for this login and
                // the main RM's name.
                SQL.AppendLine("   (CASE WHEN ISNULL(LRCMap.LoginId, '') = '' THEN 'N' ELSE 'Y' END) IsRMMapped, ");
                SQL.AppendLine("    (CASE WHEN ISNULL(DD.DealerActivationFlag,'0') = '0' THEN 'Y'  ELSE 'N' END) IsMainRMActive  ");
                SQL.AppendLine("    FROM CustomerDetails CD  (NOLOCK) ");
                // The customer id is tested inside this inner join's condition. With no matching
                // active dealer, the whole result is empty.
                SQL.AppendLine("    INNER JOIN " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD (NOLOCK) ");
                SQL.AppendLine("   ON CD.RelManager = DD.DealerName");
                SQL.AppendLine("    AND CD.CustomerId = @CustomerId ");
                SQL.AppendLine("    AND DD.DealerActivationFlag = '0' ");
                SQL.AppendLine("   LEFT OUTER JOIN Customer_Segment CS (NOLOCK) ");
                SQL.AppendLine("    ON CD.BranchNo = CS.Group_Name ");
                // The text after LEFT OUTER JOIN is completed by exactly one of the branches
                // below. Each branch supplies a source aliased LRCMap, followed by the shared ON
                // clause.
                SQL.AppendLine("    LEFT OUTER JOIN  ");
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("ValidateMainRMRCMappingOnDealEntry", Int64.Parse(I_EntityID), ""))
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping ", Int64.Parse(I_EntityID), ""))
                    {
                        SQL.AppendLine("   (SELECT RCMap.Rel_Manager_Name, LRMap.LoginID, LRMap.DealerId FROM  ");
                        SQL.AppendLine("  (SELECT Rel_Manager_Name ");
                        SQL.AppendLine("  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..LRC_List_Customers_From_Login_Group_Based (NOLOCK) ");
                        SQL.AppendLine("   WHERE LoginID = @LoginId ");
                        // Narrowing to the customer is optional. When ID fields are stored, it
                        // filters on Pan only if CustomerId is non-empty; otherwise it filters on
                        // Name only if the trimmed CustomerName is non-empty. With both empty, any
                        // customer mapping of the login counts.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", Int64.Parse(I_EntityID), ""))
                        {
                            if (CustomerId != "")
                            {
                                SQL.AppendLine("    AND Pan = @CustomerId ");
                            }
                        }
                        else
                        {
                            if (CustomerName.Trim() != "")
                            {
                                SQL.AppendLine("      AND Name = @CustomerName ");
                            }
                        }
                        SQL.AppendLine("      ) RCMap, ");
                        SQL.AppendLine("     ( SELECT Rel_Manager_Name, LoginID, RM_ID AS DealerId ");
                        SQL.AppendLine("    FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..LRC_List_RM_From_Login_Group_Based (NOLOCK) ");
                        SQL.AppendLine("   WHERE LoginID = @LoginId ");
                        SQL.AppendLine("   ) LRMap ");
                        SQL.AppendLine("    WHERE RCMap.Rel_Manager_Name = LRMap.Rel_Manager_Name ");
                        SQL.AppendLine("    ) LRCMap  ");

                    }
                    else
                    {
                        // Dealer-based mapping. DISTINCT collapses the duplicate dealer/RM/login
                        // rows that the comma joins produce.
                        SQL.AppendLine("   (SELECT DISTINCT DD.DealerId, RCGM.Rel_Manager_Name, LRM.LoginId ");
                        SQL.AppendLine("   FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD (NOLOCK), ");
                        SQL.AppendLine("   " + PELRORIO_DBN.Instance().DCDDBName + "..DealerMisc DM  (NOLOCK), ");
                        SQL.AppendLine("   " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM  (NOLOCK), ");
                        SQL.AppendLine("   " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map RCGM  (NOLOCK) ");
                        SQL.AppendLine("    WHERE RCGM.Rel_Manager_Name = LRM.Rel_Manager_Name ");
                        // When ID fields are stored, dealers join the login map by id; otherwise
                        // they join by name.
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", Int64.Parse(I_EntityID), ""))
                        {
                            SQL.AppendLine("    AND DD.DealerId = LRM.RM_ID ");
                        }
                        else
                        {
                            SQL.AppendLine("   AND DD.DealerName = LRM.Rel_Manager_Name ");
                        }
                        SQL.AppendLine("   AND DD.DealerId = DM.DealerId ");
                        SQL.AppendLine("   AND DD.DealerActivationFlag = '0' ");
                        SQL.AppendLine("   AND DD.Dealer_Entity_Id = @I_EntityID ");
                        SQL.AppendLine("   AND LRM.LoginID = @LoginId ");
                        if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreIDFieldsInLRCMappingTables", Int64.Parse(I_EntityID), ""))
                        {
                            if (CustomerId != "")
                            {
                                SQL.AppendLine("   AND RCGM.CustomerId = @CustomerId ");
                            }
                        }
                        else
                        {
                            if (CustomerName.Trim() != "")
                            {
                                SQL.AppendLine("   AND RCGM.Customer_Name = @CustomerName ");
                            }
                        }
                        SQL.AppendLine("   AND RCGM.Access_Type = 'Y' ");
                        SQL.AppendLine("   ) LRCMap ");
                    }
                }
                else
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("EnableGroupBasedMapping", Int64.Parse(I_EntityID), ""))
                    {
                        // Without validation, the login map or its group-based view is joined
                        // directly, so IsRMMapped reflects only the login-to-RM link and not the
                        // customer.
                        SQL.AppendLine("   " + PELRORIO_DBN.Instance().DefinitionDBName + "..LRC_List_RM_From_Login_Group_Based LRCMap (NOLOCK) ");
                    }
                    else
                    {
                        SQL.AppendLine("   " + PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRCMap  (NOLOCK) ");
                    }
                }
                // Shared ON clause: the mapping must be for the customer's main RM and for this
                // login, whichever source was chosen.
                SQL.AppendLine("   ON ISNULL(CD.RelManager,'') = LRCMap.Rel_Manager_Name ");
                SQL.AppendLine("   AND LRCMap.LoginId = @LoginId ");

                iDbParms[(0)] = oConn.GetINParameter("@LoginId", LoginId, System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@CustomerId", CustomerId, System.Data.DbType.String);
                iDbParms[(2)] = oConn.GetINParameter("@CustomerName", CustomerName, System.Data.DbType.String);
                // All four values are bound every time; the query text references only those its
                // branches added.
                iDbParms[(3)] = oConn.GetINParameter("@I_EntityID", I_EntityID, System.Data.DbType.String);

                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Lists the customer's active settlement instructions for the product and currency, ranked
        /// from most to least specific. TD and FCTD rules are always excluded. Direction and
        /// verification filters depend on the request and on entity config.
        /// </summary>
        public System.Data.DataTable DB_Get_SettlementInstructions(SSI_Request oReq)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(3)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("    SELECT Product, Direction, SIDefault [SIDefault],");
                SQL.AppendLine("     SIRule [SI Rule], AccountType [AccountType], AccountNo [AccountNo], SICurrency [SICurrency], ");
                SQL.AppendLine(" Bank,City,Swift_Code AS [SwiftCode],");
                SQL.AppendLine(" StartDate [StartDate], EndDate [EndDate], SIRule + ' - ' + AccountNo as SettlementInstrunction, ");
                // OrderByColumn ranks an exact currency before DEFAULT currency, then an exact
                // product before DEFAULT product, then default flag 'Y' before 'N'. For USD and
                // DCD, for example, a USD/DCD/Y row ranks 1 and a DEFAULT/DEFAULT/N row ranks 8.
                SQL.AppendLine(" case when SICurrency=@Currency and Product=@Product and SIDefault='Y' then 1");
                SQL.AppendLine(" when SICurrency=@Currency and Product=@Product and SIDefault='N' then 2");
                SQL.AppendLine(" when SICurrency=@Currency and Product='DEFAULT' and SIDefault='Y' then 3");
                SQL.AppendLine(" when SICurrency=@Currency and Product='DEFAULT'  and SIDefault='N'  then 4");
                SQL.AppendLine(" when SICurrency='DEFAULT' and Product=@Product  and SIDefault='Y'  then 5");
                SQL.AppendLine("  when SICurrency='DEFAULT' and Product=@Product  and SIDefault='N' then 6");
                SQL.AppendLine(" when SICurrency='DEFAULT' and Product='DEFAULT'  and SIDefault='Y'  then 7");
                SQL.AppendLine(" when SICurrency='DEFAULT' and Product='DEFAULT'  and SIDefault='N'  then 8 else 9  end as OrderByColumn ");
                SQL.AppendLine(" FROM SSIDefinition WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE CustomerId = @CustomerID");
                SQL.AppendLine(" AND ActivationFlag = 1");
                SQL.AppendLine(" AND UPPER(Product) IN (@Product, 'DEFAULT') ");
                // When the request currency equals DefaultCcyForSSIExcludes (ignoring case),
                // instructions with currency DEFAULT are left out. Only exact-currency rows, ranks
                // 1 to 4, can then come back.
                if (oReq.DefaultCcyForSSIExcludes.ToUpper() == oReq.Currency.ToUpper())
                {
                    SQL.AppendLine(" AND UPPER(SICurrency) IN (@Currency) ");
                }
                else
                {
                    SQL.AppendLine(" AND UPPER(SICurrency) IN (@Currency, 'DEFAULT') ");
                }

                SQL.AppendLine(" AND UPPER(SIRule) NOT IN ('TD','FCTD') ");
                // Int64.Parse on oReq.EntityID needs numeric text.
                if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("AllowIndividualSettlementInfoVerification", Int64.Parse(oReq.EntityID), ""))
                {
                    SQL.AppendLine("  AND Verified_YN='Y' ");
                }
                // CREDIT keeps the PAY and DEFAULT directions, and DEBIT keeps RECEIVE and
                // DEFAULT. Any other direction adds no filter.
                if (oReq.SIDirection == SI_Direction.CREDIT)
                {
                    SQL.AppendLine(" AND UPPER(Direction) IN ('PAY', 'DEFAULT') ");
                }
                else if (oReq.SIDirection == SI_Direction.DEBIT)
                {
                    SQL.AppendLine("AND UPPER(Direction) IN ('RECEIVE', 'DEFAULT') ");
                }

                SQL.AppendLine(" ORDER by OrderByColumn ");

                iDbParms[(0)] = oConn.GetINParameter("@CustomerID", oReq.CustomerID, System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@Product", oReq.ProductCode, System.Data.DbType.String);
                iDbParms[(2)] = oConn.GetINParameter("@Currency", oReq.Currency, System.Data.DbType.String);

                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// True when the customer's activation flag reads '0'. Rows[0] is read without a count
        /// check, so an unknown customer raises an exception.
        /// </summary>
        public bool Is_Active_Customer(string CustomerID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[1];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine(" SELECT  CustomerActivationFlag FROM  CustomerDetails WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE CustomerID = @CustomerID ");
                iDbParms[(0)] = oConn.GetINParameter("@CustomerID", CustomerID, System.Data.DbType.String);
                System.Data.DataTable dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                if (dt.Rows[0]["CustomerActivationFlag"] != null)
                {
                    if (dt.Rows[0]["CustomerActivationFlag"].ToString() == "0")
                        return true;
                    else
                        return false;
                }
                else
                    return false;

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
        /// True when the first dealer found with that name has activation flag '0'. An unknown name
        /// gives false rather than an exception.
        /// </summary>
        public bool DB_IS_Dealer_Active(string I_DealerName)
        {
            DataTable dt;
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine("  SELECT DealerActivationFlag FROM DealerDetails (NOLOCK) ");
                SQL.AppendLine("  WHERE DealerName = @I_DealerName ");
                iDbParms[(0)] = oConn.GetINParameter("@I_DealerName", Core_String.gFixSQLString(I_DealerName), System.Data.DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), iDbParms);

                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["DealerActivationFlag"].ToString() == "0")
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;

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
        /// Lists the active entities a login belongs to, found through Entity_Member_Map rows of
        /// member type 'L', ordered by entity name.
        /// </summary>
        public System.Data.DataTable GetAllEntityDetailsList(string LoginID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT EMM.Member_ID,EMM.Entity_ID,EM.Entity_Name, EM.Entity_Code,EM.Rateset_Name ");
                SQL.AppendLine(" FROM Entity_Member_Map EMM (NOLOCK), Entity_Master EM (NOLOCK) ");
                SQL.AppendLine("  WHERE EMM.Member_Type = 'L' AND EMM.Member_ID = @LoginID ");
                SQL.AppendLine("  AND EM.Entity_Id = EMM.Entity_Id AND EM.ActiveYN='Y' ");
                SQL.AppendLine("  ORDER BY EM.Entity_Name ");
                iDbParms[(0)] = oConn.GetINParameter("@LoginID", LoginID, System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Returns the first external id from CustomerDetails_Misc as a single scalar, with NULL
        /// mapped to ''.
        /// </summary>
        public string GetCustomerCIFbyCustID(string CustomerID)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine(" SELECT COALESCE(CDM_External_Id_1, '') FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc WITH (NOLOCK) ");
                SQL.AppendLine(" WHERE CDM_Customer_ID = @CustomerID");
                iDbParms[(0)] = oConn.GetINParameter("@CustomerID", CustomerID, System.Data.DbType.String);
                return oConn.ExecuteScalar(SQL.ToString(), iDbParms, "").ToString();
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
        /// Calls the database function fn_get_PCI_Customer_Omni_Bus_Acc for the customer and stores
        /// its text result in the response. ResponseStatus becomes true only after the call
        /// returns. A failure is rethrown, so the initial false never reaches the caller.
        /// </summary>
        public PCI_Customer_Omni_Bus_Acc_Response DB_Get_PCI_Customer_Omni_Bus_Acc(PCI_Customer_Omni_Bus_Acc_Request Req)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                PCI_Customer_Omni_Bus_Acc_Response resp = new PCI_Customer_Omni_Bus_Acc_Response();
                resp.ResponseStatus = false;

                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Select " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.[fn_get_PCI_Customer_Omni_Bus_Acc] (@CustomerID) ");
                iDbParms[(0)] = oConn.GetINParameter("@CustomerID", Req.CustomerID, System.Data.DbType.String);


                resp.Customer_OmniBus_Account = oConn.ExecuteScalar(SQL.ToString(), iDbParms, "").ToString();
                resp.ResponseStatus = true;
                return resp;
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
        /// True when at least one Login_RM_Map row links the login to the RM name. COUNT without
        /// GROUP BY returns exactly one row, and its value decides the result.
        /// </summary>
        public bool DB_Check_RelManager_Mapped_To_Login(string I_UserID, string RelManager)
        {
            DataTable dt;
            IDbDataParameter[] iDbParms = new IDbDataParameter[2];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine("  SELECT COUNT(LoginId) as count ");
                SQL.AppendLine("  FROM Login_RM_Map LRM (NOLOCK) ");
                SQL.AppendLine("  WHERE LRM.LoginId = @I_UserID ");
                SQL.AppendLine("  AND LRM.Rel_Manager_Name = @RelManager ");
                iDbParms[(0)] = oConn.GetINParameter("@I_UserID", I_UserID, System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@RelManager", Core_String.gFixSQLString(RelManager), System.Data.DbType.String);
                dt = oConn.GetDataTable(SQL.ToString(), iDbParms);
                if (dt.Rows.Count > 0)
                {
                    if (long.Parse(dt.Rows[0]["count"].ToString()) > 0)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else
                    return false;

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
        /// Lists the entity's active segments ordered by code; a NULL active flag is treated as
        /// 'Y'.
        /// </summary>
        public System.Data.DataTable DB_GetSegmentCodesList(SegmentCodes_Request Req)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];
            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                SQL.AppendLine(" SELECT SEG_ID, SEG_Code FROM Segment_Master WITH(NOLOCK) WHERE ISNULL(SEG_ActiveYN, 'Y') = 'Y'");
                SQL.AppendLine(" AND SEG_Entity_ID =  @EntityID");
                SQL.AppendLine(" Order by SEG_Code");
                
                iDbParms[(0)] = oConn.GetINParameter("@EntityID", Req.EntityId, System.Data.DbType.String);
                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Returns the customer's four external ids, each '' when NULL. An unknown customer gives
        /// an empty table.
        /// </summary>
        public System.Data.DataTable DB_GetCIFForCustomer(CIFForCustomer_Request oReq)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[(1)];

            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine("SELECT ISNULL(CDM_External_Id_1,'') as [CDM_External_Id_1] ,ISNULL(CDM_External_Id_2,'') as [CDM_External_Id_2] ,ISNULL(CDM_External_Id_3,'') as [CDM_External_Id_3] ,ISNULL(CDM_External_Id_4,'') as [CDM_External_Id_4]");
                SQL.AppendLine("FROM  " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails_Misc WITH (NOLOCK) WHERE CDM_Customer_ID =@Customer_ID ");

                iDbParms[0] = oConn.GetINParameter("@Customer_ID", oReq.CustomerID, System.Data.DbType.String);

                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Returns the primary and four joint document types for a customer in the entity. One row
        /// comes back per account-holder link through Customer_Account_Holder, so a customer with
        /// no holder link yields no row.
        /// </summary>
        public System.Data.DataTable DB_GetDocumentTypes(GetDocumentTypes_Request oReq)
        {
            IDbDataParameter[] iDbParms = new IDbDataParameter[2];

            try
            {
                SQL = new System.Text.StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                // Append adds no line break, so each fragment ends with a space to keep words from
                // running together.
                SQL.Append("SELECT CD.ExternalKey  [PrimaryDocType] , CD.SMS1 [Joint1DocType] ");
                SQL.Append(",CD.SMS2 [Joint2DocType] ");
                SQL.Append(",CD.JAH_ID_Type3 [Joint3DocType] ");
                SQL.Append(",CD.JAH_ID_Type4  [Joint4DocType] ");
                SQL.Append("FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH (NOLOCK) ");
                SQL.Append("," + PELRORIO_DBN.Instance().CommonDBName + "..Account_Holder AH WITH (NOLOCK) ");
                SQL.Append("," + PELRORIO_DBN.Instance().CommonDBName + "..Customer_Account_Holder CAH WITH (NOLOCK) ");
                SQL.Append("WHERE ");
                SQL.Append("CD.CustomerID = CAH.CAH_Customer_Id  ");
                SQL.Append("AND AH.AH_ID = CAh.CAH_Account_Holder_Id  ");
                SQL.Append("AND CD.Customer_Entity_Id = @Customer_Entity_Id ");
                SQL.Append("AND CD.CustomerID =@CustomerID  ");

                iDbParms[0] = oConn.GetINParameter("@CustomerID", oReq.CustomerID, System.Data.DbType.String);
                iDbParms[1] = oConn.GetINParameter("@Customer_Entity_Id", oReq.EntityID, System.Data.DbType.String);

                return oConn.GetDataTable(SQL.ToString(), iDbParms);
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
        /// Runs usp_Get_Customer_Txn_Summary with runTimeYN 'N' and reads 'First Deal Number' from
        /// its first row. Returns true when the procedure returns no row or that value is blank,
        /// which includes NULL through DBNull's empty text. Returns false when a number is present.
        /// </summary>
        public bool DB_isFirstDeal_ForCustomer(string CustomerID)
        {
            DataTable dt = new DataTable();
            IDbDataParameter[] iDbParms = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                iDbParms[(0)] = oConn.GetINParameter("@runTimeYN", "N", System.Data.DbType.String);
                iDbParms[(1)] = oConn.GetINParameter("@CustomerId", CustomerID, System.Data.DbType.String);
                // The procedure is called by name through GetDataTableFromStProc, so no query text
                // is built in the SQL field here.
                dt = oConn.GetDataTableFromStProc("usp_Get_Customer_Txn_Summary", iDbParms);
                if (dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["First Deal Number"] != null)
                    {
                        if (dt.Rows[0]["First Deal Number"].ToString() == "")
                            return true;
                        else
                            return false;
                    }
                    else
                        return false;
                }
                else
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
            }
        }
    }
}
