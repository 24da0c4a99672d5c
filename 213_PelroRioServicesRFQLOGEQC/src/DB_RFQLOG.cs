/*
 * Data access for the RFQ and order log screens. Each method gets a database accessor from
 * PELRORIO_DB_FACTORY and binds its arguments as named string parameters. It then either calls a
 * stored procedure or runs SQL text whose database names come from PELRORIO_DBN.Instance(). The
 * class holds no state, so methods can be called in any order and each call requests its own
 * accessor. Most methods return the DataTable the accessor yields, while a few reduce a result to
 * a bool or a string. Grid layout settings are read, saved and reset in
 * Login_GUI_Display_Settings, and the read falls back to shared Default rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.RFQLOG_EQC
{
    /// <summary>
    /// Has no fields, so nothing carries between calls: every method asks
    /// PELRORIO_DB_FACTORY.CreateFactory().GetAccessor for its own accessor. Internal methods are
    /// reachable only inside this assembly. The public ones follow the same pattern and differ only
    /// in visibility.
    /// </summary>
    class DB_RFQLOG
    {
        #region internal bool DB_checkTTL(string sRFQID, ref string sTTLStatus)
        internal bool DB_checkTTL(string sRFQID, ref string sTTLStatus)
        {
            IDataParameter[] paramer = new IDataParameter[2];
            // The accessor is created before the try block. A failure in the factory or in
            // GetAccessor therefore escapes unwrapped, and the rollback in the catch does not run
            // for it.
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess pelrorioDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {
                // The RFQ ID is bound as a string input, the only value the procedure receives
                // from the caller.
                paramer[0] = pelrorioDBAccess.GetINParameter("@RFQID", sRFQID, DbType.String);
                // Index 1 is the output slot, and its Value is read back after execution. The
                // array order here must match the read on the success path.
                paramer[1] = pelrorioDBAccess.GetOUTParameter("@ttlStatus", 24, DbType.String);
                // The transaction is opened before the procedure runs so that the commit and both
                // rollback paths below close the same unit of work.
                pelrorioDBAccess.BeginTransaction(OnErrorAction.RollBack);
                if (pelrorioDBAccess.ExecuteStoredProc("usp_check_TTL", paramer))
                {
                    // The output value is captured before CommitTransaction, so the status is
                    // already in hand when the commit runs. A DBNull output becomes an empty
                    // string through ToString.
                    sTTLStatus = paramer[1].Value.ToString();
                    pelrorioDBAccess.CommitTransaction(OnErrorAction.RollBack, true);

                    return true;
                }
                else
                {
                    // A false result from ExecuteStoredProc counts as failure: the work is rolled
                    // back and false is returned without assigning sTTLStatus.
                    pelrorioDBAccess.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception e)
            {
                // Rolls back first, so a throw from the procedure or from reading the output does
                // not leave the transaction open. It then rethrows with the method name added to
                // the message.
                pelrorioDBAccess.RollBackTransaction(true);
                throw new Exception("Error occurred at DB_checkTTL : " + e.Message, e);
            }
        }
        #endregion

        #region internal DataTable DB_Fill_ProviderName_Combo
        /// <summary>
        /// Builds the provider list for a drop-down by unioning a literal row (PP_Code 'ALL', PP_ID
        /// 0) with every row of Price_provider, ordered by PP_ID. For example, providers with IDs 3
        /// and 7 yield ALL/0, then 3, then 7. Because the query uses UNION rather than UNION ALL,
        /// identical code and ID pairs collapse to one row.
        /// </summary>
        internal DataTable DB_Fill_ProviderName_Combo()
        {
            IDbDataParameter[] param = new IDbDataParameter[1];
            DataTable dtFill = new DataTable();

            try
            {
                PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess;
                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sb = new StringBuilder();

                // The literal row gives callers an 'ALL' choice with ID 0. Its aliases fix the
                // result's column names, because the first SELECT of a UNION names the columns.
                sb.Append("SELECT 'ALL' as PP_Code, 0 as PP_ID UNION ");
                // The database name is spliced in from PELRORIO_DBN.Instance(), and '..' forms a
                // three-part name using the default schema. NOLOCK reads without taking shared
                // locks, so uncommitted rows can appear in the list.
                sb.Append("SELECT PP_Code,PP_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Price_provider With(NOLOCK) ");
                // The ORDER BY applies to the whole union, so the 0 row sorts ahead of any
                // provider whose PP_ID is above zero.
                sb.Append(" order by PP_ID ");
                // The text goes to GetDataTable with no parameters; the only value spliced into it
                // is the configured database name.
                dtFill = gFinIQDBAccess.GetDataTable(sb.ToString());
                return dtFill;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Fill_ProviderName_Combo : " + ex.Message, ex);
            }
        }
        #endregion

        #region public DataTable Db_Get_Avail_Login_For_PP(string strLoginName, string strProductCode,string bookingCenter,string CBCheck)
        /// <summary>
        /// Finds the price providers mapped to a login and product after resolving a customer
        /// entity ID that scopes the mapping. It first looks up the login's U_Id, then
        /// bookingCenter and CBCheck choose which query yields the entity. Finally it calls
        /// usp_Get_Login_PriceProvider_Product_Mapping with the login, product and entity. If
        /// bookingCenter is non-empty and CBCheck is none of YES, Y, NO or N, no query runs and an
        /// empty DataTable with no columns is returned.
        /// </summary>
        public DataTable Db_Get_Avail_Login_For_PP(string strLoginName, string strProductCode,string bookingCenter,string CBCheck)
        {
            IDbDataParameter[] idbparameter = new IDbDataParameter[3];
            // Stays 0 whenever an entity query finds no rows, because Convert.ToInt16(null)
            // returns 0. That 0 is then passed on as @CB_Entity_ID.
            int  entityID = 0;

            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess;

            gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DataTable dtelecParties = new DataTable();

            try
            {
                StringBuilder sb = new StringBuilder();

                // Reads the login's U_Id. The group-based entity queries below use it as the user
                // group.
                sb.AppendLine(" select U_Id from  "+PELRORIO_DBN.Instance().CommonDBName+"..Login With(NOLOCK) where l_id=@strLoginName");
                IDbDataParameter[] loginParam = new IDbDataParameter[1];
                loginParam[0] = gFinIQDBAccess.GetINParameter("@strLoginName", strLoginName, DbType.String);
                DataTable dtUser = gFinIQDBAccess.GetDataTable(sb.ToString(), loginParam);
                // Falls back to an empty string when the login has no row. The group queries then
                // match on an empty user group instead of failing here.
                string user_group = (dtUser != null && dtUser.Rows.Count > 0) ? dtUser.Rows[0][0].ToString() : "";

                // The builder is reused for the entity query and must be cleared first, or the
                // login SELECT would be sent again ahead of it.
                sb.Clear();

                // Only an exact empty string takes the else branch. A null bookingCenter differs
                // from "" and so enters this branch.
                if (bookingCenter != "")
                {
                    // The comparisons are case-sensitive, so 'yes' or 'y' matches neither this
                    // branch nor the NO branch below.
                    if (CBCheck == "YES" || CBCheck == "Y")
                    {
                        sb.AppendLine(" SELECT distinct Entity_id");
                        // Joins the login-to-customer list to Login so that the login can also be
                        // matched by its External_ID. It then joins customer details to reach each
                        // customer's region.
                        sb.AppendLine(" FROM "+PELRORIO_DBN.Instance().DefinitionDBName+"..LRC_List_Customer_From_Login L With(NOLOCK) JOIN " +PELRORIO_DBN.Instance().CommonDBName+"..Login LL WITH (NOLOCK) ON L.Loginid = LL.L_Id ");
                        sb.AppendLine(" join  "+PELRORIO_DBN.Instance().CustomerDbName+"..Customerdetails_misc CDM With(NOLOCK) ON L.CUSTOMERID = CDM.CDM_CUSTOMER_ID");
                        // A customer qualifies when the login matches LOGINID or External_ID and
                        // the customer's region equals MISC1 of a Common_Data row of type
                        // EQC_LORVIRA_BookingCenters. That row's DATA_VALUE must also equal the
                        // requested booking center.
                        sb.AppendLine(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD With(NOLOCK) on cdm.cdm_region =  CD.MISC1  AND CD.Data_Type = 'EQC_LORVIRA_BookingCenters'  WHERE (LOGINID=@strLoginName or LL.External_ID=@strLoginName) AND CD.DATA_VALUE = @bookingCenter");
                        sb.AppendLine("order by Entity_id");
                        IDbDataParameter[] entityParam = new IDbDataParameter[2];
                        entityParam[0] = gFinIQDBAccess.GetINParameter("@strLoginName", strLoginName, DbType.String);
                        entityParam[1] = gFinIQDBAccess.GetINParameter("@bookingCenter", bookingCenter, DbType.String);
                        DataTable dtEntity = gFinIQDBAccess.GetDataTable(sb.ToString(), entityParam);
                        // Only the first row is used; with DISTINCT and the ORDER BY, that is the
                        // lowest Entity_id. Convert.ToInt16 turns an empty result into 0 and
                        // throws OverflowException for an ID outside the Int16 range, such as
                        // 40000; the catch then wraps that exception.
                        entityID = Convert.ToInt16((dtEntity != null && dtEntity.Rows.Count > 0) ? dtEntity.Rows[0][0] : null);
                        idbparameter[0] = gFinIQDBAccess.GetINParameter("@LoginID", strLoginName, DbType.String);
                        idbparameter[1] = gFinIQDBAccess.GetINParameter("@ProductCode", strProductCode, DbType.String);
                        // The Int16 entity goes over as its decimal text paired with DbType.Int64,
                        // so entity 12 is sent as "12".
                        idbparameter[2] = gFinIQDBAccess.GetINParameter("@CB_Entity_ID", entityID.ToString(), DbType.Int64);
                        // All three branches end in this same procedure call and differ only in
                        // how entityID was found.
                        dtelecParties = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_Login_PriceProvider_Product_Mapping", idbparameter);
                    }
                    else if (CBCheck == "NO" || CBCheck == "N")
                    {
                        // Resolves the entity from the user group's booking-center mapping instead
                        // of the customer list. A mapping row counts only when its booking center
                        // equals Common_Data.Misc1 for the same entity. That entity must also be
                        // the one recorded for the group's U_Id in the users table.
                        sb.Append(" SELECT distinct BCM.Entity_id ");
                        sb.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..User_Group_Booking_Center_Mapping BCM With(NOLOCK)");
                        sb.Append(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD With(NOLOCK) ON BCM.Booking_Center = CD.Misc1 ");
                        sb.Append(" and BCM.Entity_ID = CD.entity_id");
                        // The subquery is compared with '=', so it must yield at most one
                        // Users_Entity_Id; more than one row makes SQL Server raise an error,
                        // which the catch wraps. ORDER BY 1 sorts on the single selected column.
                        sb.Append(" WHERE User_group =@user_group and CD.entity_id = (select Users_Entity_Id  from " + PELRORIO_DBN.Instance().CommonDBName + "..users with(nolock) where u_id = @user_group) ORDER BY 1 ");
                        IDbDataParameter[] groupParam = new IDbDataParameter[1];
                        // user_group is the U_Id read at the start, or an empty string when the
                        // login was not found.
                        groupParam[0] = gFinIQDBAccess.GetINParameter("@user_group", user_group, DbType.String);
                        DataTable dtEntity = gFinIQDBAccess.GetDataTable(sb.ToString(), groupParam);
                        // Same reduction as the booking-center path: the first row's entity, or 0
                        // when there are no rows, subject to the Int16 range.
                        entityID = Convert.ToInt16((dtEntity != null && dtEntity.Rows.Count > 0) ? dtEntity.Rows[0][0] : null);
                        idbparameter[0] = gFinIQDBAccess.GetINParameter("@LoginID", strLoginName, DbType.String);
                        idbparameter[1] = gFinIQDBAccess.GetINParameter("@ProductCode", strProductCode, DbType.String);
                        idbparameter[2] = gFinIQDBAccess.GetINParameter("@CB_Entity_ID", entityID.ToString(), DbType.Int64);
                        dtelecParties = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_Login_PriceProvider_Product_Mapping", idbparameter);
                    }
                }
                else
                {
                    // With no booking center, the same group-based query as the NO branch runs, so
                    // both paths choose an entity the same way.
                    sb.Append(" SELECT distinct BCM.Entity_id ");
                    sb.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..User_Group_Booking_Center_Mapping BCM With(NOLOCK)");
                    sb.Append(" JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data CD With(NOLOCK) ON BCM.Booking_Center = CD.Misc1 ");
                    sb.Append(" and BCM.Entity_ID = CD.entity_id");
                    sb.Append(" WHERE User_group =@user_group and CD.entity_id = (select Users_Entity_Id  from " + PELRORIO_DBN.Instance().CommonDBName + "..users with(nolock) where u_id = @user_group) ORDER BY 1 ");
                    IDbDataParameter[] groupParam = new IDbDataParameter[1];
                    groupParam[0] = gFinIQDBAccess.GetINParameter("@user_group", user_group, DbType.String);
                    DataTable dtEntity = gFinIQDBAccess.GetDataTable(sb.ToString(), groupParam);
                    entityID = Convert.ToInt16((dtEntity != null && dtEntity.Rows.Count > 0) ? dtEntity.Rows[0][0] : null);
                    idbparameter[0] = gFinIQDBAccess.GetINParameter("@LoginID", strLoginName, DbType.String);
                    idbparameter[1] = gFinIQDBAccess.GetINParameter("@ProductCode", strProductCode, DbType.String);
                    idbparameter[2] = gFinIQDBAccess.GetINParameter("@CB_Entity_ID", entityID.ToString(), DbType.Int64);
                    dtelecParties = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_Login_PriceProvider_Product_Mapping", idbparameter);
                }
                
                // Returns whatever the procedure yielded, or the empty table created above when no
                // branch ran.
                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at Db_Get_Avail_Login_For_PP : " + ex.Message, ex);
            }
            finally
            {
                // Clears the local reference on every exit path. Assigning null calls nothing on
                // the accessor itself.
                gFinIQDBAccess = null;
            }
        }
        #endregion

        #region internal DataTable DB_Fill_Entity()
        /// <summary>
        /// Lists book names and IDs from BookDetails in the database behind DBN.DCDDBName. It keeps
        /// rows whose BookActivationFlag is the string '0' and whose Entity_alias is none of three
        /// excluded aliases. There is no ORDER BY, so row order is whatever the server returns.
        /// </summary>
        internal DataTable DB_Fill_Entity()
        {
            IDbDataParameter[] param = new IDbDataParameter[2];
            DataTable dtFill = new DataTable();

            try
            {
                PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess;
                // This accessor targets DCDDBName rather than CommonDBName, matching the database
                // named in the query text below.
                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                StringBuilder sb = new StringBuilder();
                sb.Append("SELECT BookName, BookId FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails With(NOLOCK) ");
                sb.Append(" Where BookActivationFlag ='0' ");
                // Rows with a NULL Entity_alias are dropped as well, because NOT IN evaluates to
                // unknown for NULL.
                sb.Append(" AND Entity_alias not in  ('Adm','Aut','Reg')");
                dtFill = gFinIQDBAccess.GetDataTable(sb.ToString());
                return dtFill;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Fill_Entity : " + ex.Message, ex);
            }
        }
        #endregion

        #region internal DataTable DB_Get_Entity_for_Login(string strEntiyName)
        internal DataTable DB_Get_Entity_for_Login(string strEntiyName)
        {
            IDbDataParameter[] param = new IDbDataParameter[2];

            try
            {
                PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess;
                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DataTable dtelecParties = new DataTable();

                StringBuilder sb = new StringBuilder();
                // SELECT * ties the returned columns to the view's definition, so a change to the
                // view changes what callers receive.
                sb.Append(" SELECT * ");
                sb.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..VW_Entity_Mapped_To_Login with(NOLOCK)");
                sb.Append(" WHERE Member_Id = @strEntiyName ");
                sb.Append(" ORDER BY entity_name");
                param[0] = gFinIQDBAccess.GetINParameter("@strEntiyName", strEntiyName, DbType.String);
                // Returns the accessor's table directly, so a null or empty result reaches the
                // caller unchanged.
                return gFinIQDBAccess.GetDataTable(sb.ToString(), param);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Get_Entity_for_Login : " + ex.Message, ex);
            }
        }
        #endregion

        #region internal DataTable DB_Fill_ELNRFQ_LOG(String From_TradeDate, String To_TradeDate, String csvEntity_IDs, String csvProvider_IDs, String ER_Type,String strLoginUser)
        internal DataTable DB_Fill_ELNRFQ_LOG(String From_TradeDate, String To_TradeDate, String csvEntity_IDs, String csvProvider_IDs, String ER_Type, String strLoginUser)
        {
            IDbDataParameter[] parameter = new IDbDataParameter[6];
            DataTable dtelecParties = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess;
            StringBuilder sqlBldr = new StringBuilder();

            try
            {
                // Obtained inside the try, so a factory failure here is also wrapped with this
                // method's name.
                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameter[0] = gFinIQDBAccess.GetINParameter("@From_TradeDate", From_TradeDate, DbType.String);
                parameter[1] = gFinIQDBAccess.GetINParameter("@To_TradeDate", To_TradeDate, DbType.String);
                parameter[2] = gFinIQDBAccess.GetINParameter("@csvEntity_IDs", csvEntity_IDs, DbType.String);
                parameter[3] = gFinIQDBAccess.GetINParameter("@csvProvider_IDs", csvProvider_IDs, DbType.String);
                parameter[4] = gFinIQDBAccess.GetINParameter("@ER_Type", ER_Type, DbType.String);
                parameter[5] = gFinIQDBAccess.GetINParameter("@CreatedBy", strLoginUser, DbType.String);
                // The procedure's result table is returned as is; any shaping of rows or columns
                // happens in the procedure.
                dtelecParties = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_ELN_RFQ_Details", parameter);

                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Fill_ELNRFQ_LOG : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Same shape as the ELN RFQ log call but against usp_Get_CFA_RFQ_Details. It binds only
        /// the two dates, the two ID lists and ER_Type, five inputs in all.
        /// </summary>
        internal DataTable DB_Fill_CFARFQ_LOG(String From_TradeDate, String To_TradeDate, String csvEntity_IDs, String csvProvider_IDs, String ER_Type, String strLoginUser)
        {
            IDbDataParameter[] parameter = new IDbDataParameter[5];
            DataTable dtelecParties = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess;
            StringBuilder sqlBldr = new StringBuilder();

            try
            {
                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                parameter[0] = gFinIQDBAccess.GetINParameter("@From_TradeDate", From_TradeDate, DbType.String);
                parameter[1] = gFinIQDBAccess.GetINParameter("@To_TradeDate", To_TradeDate, DbType.String);
                parameter[2] = gFinIQDBAccess.GetINParameter("@csvEntity_IDs", csvEntity_IDs, DbType.String);
                parameter[3] = gFinIQDBAccess.GetINParameter("@csvProvider_IDs", csvProvider_IDs, DbType.String);
                parameter[4] = gFinIQDBAccess.GetINParameter("@ER_Type", ER_Type, DbType.String);
                // The five bound values fill the whole array, so every slot handed to the accessor
                // holds a parameter.
                dtelecParties = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_CFA_RFQ_Details", parameter);

                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Fill_CFARFQ_LOG : " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Reads CFA order rows from usp_Get_CFA_order_Details for a scheme, a trade-date range and
        /// a user name, all bound as strings.
        /// </summary>
        internal DataTable DB_Fill_CFAORDER_LOG(String scheme_name, String From_TradeDate, String To_TradeDate, String username)
        {
            IDbDataParameter[] parameter = new IDbDataParameter[4];
            DataTable dtelecParties = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess;
            StringBuilder sqlBldr = new StringBuilder();

            try
            {

                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameter[0] = gFinIQDBAccess.GetINParameter("@scheme_name", scheme_name, DbType.String);
                parameter[1] = gFinIQDBAccess.GetINParameter("@From_TradeDate", From_TradeDate, DbType.String);
                parameter[2] = gFinIQDBAccess.GetINParameter("@To_TradeDate", To_TradeDate, DbType.String);
                parameter[3] = gFinIQDBAccess.GetINParameter("@username", username, DbType.String);
                // Each failure is rethrown with this method's name in the message, and the
                // original is kept as InnerException.
                dtelecParties = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_CFA_order_Details", parameter);

                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Fill_CFAORDER_LOG : " + ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Returns the order display statuses from Usp_get_OrderDisplayStatus, which is called with
        /// no inputs.
        /// </summary>
        internal DataTable DB_Get_OrderDisplayStatus()
        {
            try
            {
                DataTable dtelecParties = new DataTable();
                PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess;
                StringBuilder sqlBldr = new StringBuilder();

                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The cast gives the null argument the type IDbDataParameter[], which fixes the
                // accessor overload chosen for a call with no parameters.
                dtelecParties = gFinIQDBAccess.GetDataTableFromStProc("Usp_get_OrderDisplayStatus", (IDbDataParameter[])null);

                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at Db_Get_OrderDisplayStatus : " + ex.Message, ex);
            }
        }

        #endregion

        #region internal String DB_Get_Login_GUI_Display_Settings(String Login_Id, String Application_ID,String Control_ID,String Mode,String entityID)
        /// <summary>
        /// Loads a saved grid layout string for a login, application, control and mode, trying
        /// three sources in order. First comes the login's own row for any entity, then the row
        /// stored under Login_Id 'Default' for the given entityID, then the 'Default' row whose
        /// EntityID is NULL or 0. A hit from either Default lookup is returned prefixed with
        /// 'Default : '. When all three miss, or a lookup returns null, the result is an empty
        /// string.
        /// </summary>
        internal String DB_Get_Login_GUI_Display_Settings(String Login_Id, String Application_ID, String Control_ID, String Mode, String entityID)
        {
            IDbDataParameter[] paramer;
            DataTable dt = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess pelrorioDBAccess;
            StringBuilder sb;
            string str;

            try
            {
                paramer = new IDbDataParameter[5];
                dt = new DataTable();
                pelrorioDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();
                sb.Append("SELECT SerializedState  ");
                sb.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Login_GUI_Display_Settings]  with (nolock) ");
                sb.Append("WHERE Login_Id=@strLoginName AND ");
                sb.Append("Mode=@strMode AND ");
                sb.Append("Application_ID=@strApplication_ID AND ");
                sb.Append("Control_ID=@strControl_ID ");


                paramer[0] = pelrorioDBAccess.GetINParameter("@strLoginName", Login_Id, DbType.String);
                paramer[1] = pelrorioDBAccess.GetINParameter("@strMode", Mode, DbType.String);
                paramer[2] = pelrorioDBAccess.GetINParameter("@strApplication_ID", Application_ID, DbType.String);
                paramer[3] = pelrorioDBAccess.GetINParameter("@strControl_ID", Control_ID, DbType.String);
                // Only the first row's first column is used. The query has no ORDER BY, so if
                // several rows match, which one comes first is not fixed.
                dt = pelrorioDBAccess.GetDataTable(sb.ToString(), paramer);

                // A null table ends the search at once with an empty string, without trying the
                // Default rows.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        // The user's own setting wins whatever entityID is passed, because this
                        // first query has no entity filter.
                        str = dt.Rows[0][0].ToString();
                    }
                    else
                    {
                        // A fresh builder replaces the first query. The added EntityID test is the
                        // only difference in the text.
                        sb = new StringBuilder();
                        sb.Append("SELECT SerializedState  ");
                        sb.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Login_GUI_Display_Settings]  with (nolock) ");
                        sb.Append("WHERE Login_Id=@strLoginName AND ");
                        sb.Append("Mode=@strMode AND ");
                        sb.Append("Application_ID=@strApplication_ID AND ");
                        sb.Append("Control_ID=@strControl_ID AND ");
                        sb.Append("EntityID=@strEntityID ");

                        IDbDataParameter[] paramerEntity = new IDbDataParameter[5];

                        // The login is replaced by the literal 'Default', so this second query
                        // reads the shared row for the requested entity.
                        paramerEntity[0] = pelrorioDBAccess.GetINParameter("@strLoginName", "Default", DbType.String);
                        paramerEntity[1] = pelrorioDBAccess.GetINParameter("@strMode", Mode, DbType.String);
                        paramerEntity[2] = pelrorioDBAccess.GetINParameter("@strApplication_ID", Application_ID, DbType.String);
                        paramerEntity[3] = pelrorioDBAccess.GetINParameter("@strControl_ID", Control_ID, DbType.String);
                        // entityID is bound as a string and compared with EntityID. For example,
                        // user 'u1' with no row of their own and entityID '5' gets the Default row
                        // stored for entity 5, returned as 'Default : ' followed by its state.
                        paramerEntity[4] = pelrorioDBAccess.GetINParameter("@strEntityID", entityID, DbType.String);
                        dt = pelrorioDBAccess.GetDataTable(sb.ToString(), paramerEntity);

                        if (dt != null)
                        {
                            if (dt.Rows.Count > 0)
                            {
                                // The prefix is added only to fallback results and never to the
                                // user's own setting.
                                str = "Default : " + dt.Rows[0][0].ToString();
                            }
                            else
                            {
                                sb = new StringBuilder();
                                sb.Append("SELECT SerializedState  ");
                                sb.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Login_GUI_Display_Settings]  with (nolock) ");
                                sb.Append("WHERE Login_Id=@strLoginName AND ");
                                sb.Append("Mode=@strMode AND ");
                                sb.Append("Application_ID=@strApplication_ID AND ");
                                // COALESCE maps a NULL EntityID to 0, so this one test accepts
                                // both NULL and 0 as the entity-neutral default.
                                sb.Append("Control_ID=@strControl_ID AND  COALESCE( EntityID,0 ) = 0 ");

                                IDbDataParameter[] paramerEntityDefault = new IDbDataParameter[4];

                                paramerEntityDefault[0] = pelrorioDBAccess.GetINParameter("@strLoginName", "Default", DbType.String);
                                paramerEntityDefault[1] = pelrorioDBAccess.GetINParameter("@strMode", Mode, DbType.String);
                                paramerEntityDefault[2] = pelrorioDBAccess.GetINParameter("@strApplication_ID", Application_ID, DbType.String);
                                paramerEntityDefault[3] = pelrorioDBAccess.GetINParameter("@strControl_ID", Control_ID, DbType.String);
                                dt = pelrorioDBAccess.GetDataTable(sb.ToString(), paramerEntityDefault);

                                if (dt != null)
                                {
                                    if (dt.Rows.Count > 0)
                                    {
                                        str = "Default : " + dt.Rows[0][0].ToString();
                                    }
                                    else
                                    {
                                        // A miss at every level ends here or in one of the null
                                        // branches, and callers receive an empty string.
                                        str = "";
                                    }
                                }
                                else
                                {
                                    str = "";
                                }
                            }
                        }
                        else
                        {
                            str = "";
                        }
                    }
                }
                else
                {
                    str = "";
                }
                return str;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Get_Login_GUI_Display_Settings : " + ex.Message, ex);
            }
        }

        #endregion

        #region public DataTable DB_Get_ALLRMList(String strEntityId, String strLoginName)
        /// <summary>
        /// Returns the relationship-manager name of every login-to-RM row that has a matching Login
        /// row, with no filter on login or entity. DB_Get_RMList is the variant that narrows the
        /// list to one login.
        /// </summary>
        public DataTable DB_Get_ALLRMList(String strEntityId, String strLoginName)
        {
            DataTable dtRMList = new DataTable();
            // The accessor is opened on DefinitionDBName while the query also names CommonDBName.
            // Both databases must therefore be reachable from that connection.
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess pelrorioDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder sqlBldr = new StringBuilder();
            try
            {
                sqlBldr.Append(" Select LRM.Rel_Manager_Name");
                sqlBldr.Append(" from " + PELRORIO_DBN.Instance().DefinitionDBName + "..LRC_List_RM_From_Login LRM WITH(NOLOCK)");
                sqlBldr.Append(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WITH(NOLOCK)");
                sqlBldr.Append(" ON LRM.LoginID = L.L_Id ");
                dtRMList = pelrorioDBAccess.GetDataTable(sqlBldr.ToString());
                return dtRMList;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Get_ALLRMList : " + ex.Message, ex);
            }
        }
        #endregion

        #region public DataTable DB_Get_RMList(String strEntityId, String strLoginName)
        public DataTable DB_Get_RMList(String strEntityId, String strLoginName)
        {
            DataTable dtRMList = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess pelrorioDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            StringBuilder sqlBldr = new StringBuilder();
            try
            {
                IDbDataParameter[] parameter = new IDbDataParameter[2];

                sqlBldr.Append(" Select LRM.Rel_Manager_Name");
                sqlBldr.Append(" from " + PELRORIO_DBN.Instance().DefinitionDBName + "..LRC_List_RM_From_Login LRM WITH(NOLOCK)");
                sqlBldr.Append(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Login L WITH(NOLOCK)");
                sqlBldr.Append(" ON LRM.LoginID = L.L_Id ");
                // In an INNER JOIN, a test in the ON clause filters the rows exactly as the same
                // test in a WHERE clause would.
                sqlBldr.Append(" AND L.L_Id =@strLoginName");
                parameter[0] = pelrorioDBAccess.GetINParameter("@strLoginName", strLoginName, DbType.String);
                dtRMList = pelrorioDBAccess.GetDataTable(sqlBldr.ToString(), parameter);
                return dtRMList;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Get_RMList : " + ex.Message, ex);
            }
        }
        #endregion

        #region public DataTable DB_Fill_ELN_RFQ_ORDER_LOG_Best(String scheme_name, String fromDate, String toDate, String strLoginName, String RMName, String strMode, String branch)
        public DataTable DB_Fill_ELN_RFQ_ORDER_LOG_Best(String scheme_name, String fromDate, String toDate, String strLoginName, String RMName, String strMode, String branch)
        {
            DataTable dtelecParties = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess pelrorioDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sb = new StringBuilder();

            try
            {
                IDbDataParameter[] parameter = new IDbDataParameter[8];

                parameter[0] = pelrorioDBAccess.GetINParameter("@ER_Type", scheme_name, DbType.String);
                parameter[1] = pelrorioDBAccess.GetINParameter("@From_TradeDate", fromDate, DbType.String);
                parameter[2] = pelrorioDBAccess.GetINParameter("@To_TradeDate", toDate, DbType.String);
                parameter[3] = pelrorioDBAccess.GetINParameter("@RMName", RMName, DbType.String);
                parameter[4] = pelrorioDBAccess.GetINParameter("@CreatedBy", strLoginName, DbType.String);
                parameter[5] = pelrorioDBAccess.GetINParameter("@FilterMode", strMode, DbType.String);
                parameter[6] = pelrorioDBAccess.GetINParameter("@branch", branch, DbType.String);

                // The accessor matches values to the procedure by the names given above, not by
                // position, so a renamed procedure parameter needs its string changed here.
                dtelecParties = pelrorioDBAccess.GetDataTableFromStProc("usp_Get_ELN_RFQ_Order_Details_best", parameter);

                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Fill_ELN_RFQ_ORDER_LOG_Best : " + ex.Message, ex);
            }
        }
        #endregion

        #region public DataTable DB_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best(String scheme_name, String fromDate, String toDate, String strLoginName, String RMName, String strMode, String strPrdCode, String branch)
        public DataTable DB_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best(String scheme_name, String fromDate, String toDate, String strLoginName, String RMName, String strMode, String strPrdCode, String branch)
        {
            DataTable dtelecParties = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess pelrorioDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sb = new StringBuilder();

            try
            {
                IDbDataParameter[] parameter = new IDbDataParameter[9];

                parameter[0] = pelrorioDBAccess.GetINParameter("@ER_Type", scheme_name, DbType.String);
                parameter[1] = pelrorioDBAccess.GetINParameter("@From_TradeDate", fromDate, DbType.String);
                parameter[2] = pelrorioDBAccess.GetINParameter("@To_TradeDate", toDate, DbType.String);
                parameter[3] = pelrorioDBAccess.GetINParameter("@RMName", RMName, DbType.String);
                parameter[4] = pelrorioDBAccess.GetINParameter("@CreatedBy", strLoginName, DbType.String);
                parameter[5] = pelrorioDBAccess.GetINParameter("@FilterMode", strMode, DbType.String);
                parameter[6] = pelrorioDBAccess.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                parameter[7] = pelrorioDBAccess.GetINParameter("@branch", branch, DbType.String);

                // Returns the procedure's table unchanged; every failure is wrapped with this
                // method's name.
                dtelecParties = pelrorioDBAccess.GetDataTableFromStProc("usp_Get_DRAFCN_RFQ_ORDER_Details_Best", parameter);
                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best : " + ex.Message, ex);
            }
        }
        #endregion

        #region public DataTable DB_Fill_ProductBased_EQ_ORDER_LOG(String scheme_name, String From_TradeDate, String To_TradeDate, String username, String RMName, String strMode, String strPrdCode, String strOrderMode, String strOrderOrExport, String orderStatus, String branch, String UserRole)
        /// <summary>
        /// Reads equity order rows from usp_Get_EQ_order_Details with twelve string inputs. They
        /// are the scheme, date range, RM, creator, filter mode, product, order mode,
        /// order-or-export flag, order status, user role and branch.
        /// </summary>
        public DataTable DB_Fill_ProductBased_EQ_ORDER_LOG(String scheme_name, String From_TradeDate, String To_TradeDate, String username, String RMName, String strMode, String strPrdCode, String strOrderMode, String strOrderOrExport, String orderStatus, String branch,String UserRole)
        {
            DataTable dtelecParties = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sqlBldr = new StringBuilder();

            try
            {
                IDbDataParameter[] parameter = new IDbDataParameter[12];
                // The scheme is sent as @scheme_name here, whereas the ELN and DRA best-price
                // methods send it as @ER_Type.
                parameter[0] = gFinIQDBAccess.GetINParameter("@scheme_name", scheme_name, DbType.String);
                parameter[1] = gFinIQDBAccess.GetINParameter("@From_TradeDate", From_TradeDate, DbType.String);
                parameter[2] = gFinIQDBAccess.GetINParameter("@To_TradeDate", To_TradeDate, DbType.String);
                parameter[3] = gFinIQDBAccess.GetINParameter("@RMName", RMName, DbType.String);
                parameter[4] = gFinIQDBAccess.GetINParameter("@CreatedBy", username, DbType.String);
                parameter[5] = gFinIQDBAccess.GetINParameter("@FilterMode", strMode, DbType.String);
                parameter[6] = gFinIQDBAccess.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                parameter[7] = gFinIQDBAccess.GetINParameter("@sOrderMode", strOrderMode, DbType.String);
                parameter[8] = gFinIQDBAccess.GetINParameter("@orderOrExport", strOrderOrExport, DbType.String);
                parameter[9] = gFinIQDBAccess.GetINParameter("@orderStatus", orderStatus, DbType.String);
                parameter[10] = gFinIQDBAccess.GetINParameter("@UserRole", UserRole, DbType.String);
                parameter[11] = gFinIQDBAccess.GetINParameter("@branch", branch, DbType.String);
                // All twelve slots are filled, so the array handed to the procedure has no empty
                // entries.
                dtelecParties = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_EQ_order_Details", parameter);

                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Fill_ProductBased_EQ_ORDER_LOG : " + ex.Message, ex);
            }
        }
        #endregion

        #region public DataTable DB_Fill_ProductBased_EQ_ORDER_LOG_EQD(String scheme_name, String From_TradeDate, String To_TradeDate, String username, String RMName, String strMode, String strPrdCode, String strOrderMode, String strOrderOrExport, String orderStatus, String branch, String CustomerID, String CustPortfolio, String CustSettleAcount, Int64 NoOfRecords, Int64 PageNo, String Underlying)
        /// <summary>
        /// Paged variant of the equity order query against usp_Get_EQ_order_Details_EQD. It adds
        /// customer, portfolio, settlement account, page size, page number and underlying filters
        /// to the shared ones. NoOfRecords and PageNo are sent as text, so a request for page 2 of
        /// 50 rows sends "50" and "2". How the page is cut is up to the procedure.
        /// </summary>
        public DataTable DB_Fill_ProductBased_EQ_ORDER_LOG_EQD(String scheme_name, String From_TradeDate, String To_TradeDate, String username, String RMName, String strMode, String strPrdCode, String strOrderMode, String strOrderOrExport, String orderStatus, String branch, String CustomerID, String CustPortfolio, String CustSettleAcount, Int64 NoOfRecords, Int64 PageNo, String Underlying)
        {
            DataTable dtelecParties = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sqlBldr = new StringBuilder();

            try
            {
                IDbDataParameter[] parameter = new IDbDataParameter[18];
                parameter[0] = gFinIQDBAccess.GetINParameter("@scheme_name", scheme_name, DbType.String);
                parameter[1] = gFinIQDBAccess.GetINParameter("@From_TradeDate", From_TradeDate, DbType.String);
                parameter[2] = gFinIQDBAccess.GetINParameter("@To_TradeDate", To_TradeDate, DbType.String);
                parameter[3] = gFinIQDBAccess.GetINParameter("@RMName", RMName, DbType.String);
                parameter[4] = gFinIQDBAccess.GetINParameter("@CreatedBy", username, DbType.String);
                parameter[5] = gFinIQDBAccess.GetINParameter("@FilterMode", strMode, DbType.String);
                parameter[6] = gFinIQDBAccess.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                parameter[7] = gFinIQDBAccess.GetINParameter("@sOrderMode", strOrderMode, DbType.String);
                parameter[8] = gFinIQDBAccess.GetINParameter("@orderOrExport", strOrderOrExport, DbType.String);
                parameter[9] = gFinIQDBAccess.GetINParameter("@orderStatus", orderStatus, DbType.String);
                parameter[10] = gFinIQDBAccess.GetINParameter("@branch", branch, DbType.String);

                // Customer, portfolio and settlement account are passed through as strings for the
                // procedure to filter on.
                parameter[11] = gFinIQDBAccess.GetINParameter("@Customer_ID", CustomerID, DbType.String);
                parameter[12] = gFinIQDBAccess.GetINParameter("@Cust_Portfolio", CustPortfolio, DbType.String);
                parameter[13] = gFinIQDBAccess.GetINParameter("@Cust_SettleAcount", CustSettleAcount, DbType.String);
                // The Int64 values are paired with DbType.String, so the procedure receives their
                // text rather than numbers.
                parameter[14] = gFinIQDBAccess.GetINParameter("@NoOfRecords", NoOfRecords.ToString(), DbType.String);
                parameter[15] = gFinIQDBAccess.GetINParameter("@PageNo", PageNo.ToString(), DbType.String);
                // Underlying must not be null: calling ToString on a null reference throws
                // NullReferenceException before the procedure runs, and the catch then wraps it.
                parameter[16] = gFinIQDBAccess.GetINParameter("@Underlying", Underlying.ToString(), DbType.String);

                dtelecParties = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_EQ_order_Details_EQD", parameter);

                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Fill_ProductBased_EQ_ORDER_LOG_EQD : " + ex.Message, ex);
            }
        }
        #endregion

        #region public DataTable DB_Get_OrderFilledDetails(String OrderId)
        /// <summary>
        /// Returns fill details for one order from usp_Get_EQ_order_Filling_Details, keyed by the
        /// order ID as a string.
        /// </summary>
        public DataTable DB_Get_OrderFilledDetails(String OrderId)
        {
            DataTable dtelecParties = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sqlBldr = new StringBuilder();

            try
            {
                IDbDataParameter[] parameter = new IDbDataParameter[1];
                parameter[0] = gFinIQDBAccess.GetINParameter("@OrderId", OrderId, DbType.String);
                dtelecParties = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_EQ_order_Filling_Details", parameter);

                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Get_OrderFilledDetails : " + ex.Message, ex);
            }
        }
        #endregion

        #region public DataTable DB_Fill_ELN_DailyRun(String scheme_name, String fromDate, String toDate, String strLoginName, String RMName, String strMode, String strPageMode)
        public DataTable DB_Fill_ELN_DailyRun(String scheme_name, String fromDate, String toDate, String strLoginName, String RMName, String strMode, String strPageMode)
        {
            DataTable dtelecParties = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess pelrorioDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sb = new StringBuilder();

            try
            {
                IDbDataParameter[] parameter = new IDbDataParameter[8];

                parameter[0] = pelrorioDBAccess.GetINParameter("@ER_Type", scheme_name, DbType.String);
                parameter[1] = pelrorioDBAccess.GetINParameter("@From_TradeDate", fromDate, DbType.String);
                parameter[2] = pelrorioDBAccess.GetINParameter("@To_TradeDate", toDate, DbType.String);
                parameter[3] = pelrorioDBAccess.GetINParameter("@RMName", RMName, DbType.String);
                parameter[4] = pelrorioDBAccess.GetINParameter("@CreatedBy", strLoginName, DbType.String);
                parameter[5] = pelrorioDBAccess.GetINParameter("@FilterMode", strMode, DbType.String);
                parameter[6] = pelrorioDBAccess.GetINParameter("@PageMode", strPageMode, DbType.String);
                dtelecParties = pelrorioDBAccess.GetDataTableFromStProc("usp_Get_ELN_RFQ_Order_Details", parameter);
                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Fill_ELN_DailyRun : " + ex.Message, ex);
            }
        }
        #endregion

        #region public bool DB_Reset_Login_GUI_Display_Settings(String Login_Id, String Application_ID,String Control_ID,String Mode)
        /// <summary>
        /// Deletes a saved grid layout for the login, application, control and mode when one
        /// exists. It returns true when the lookup found a row and the delete ran, and also when
        /// the lookup found no row. It returns false only when the lookup hands back null. Unlike
        /// the read method, it looks only at the login's own rows and never at Default rows.
        /// </summary>
        public bool DB_Reset_Login_GUI_Display_Settings(String Login_Id, String Application_ID, String Control_ID, String Mode)
        {
            DataTable dt = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess pelrorioDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sb = new StringBuilder();

            try
            {
                sb.Append("SELECT SerializedState  ");
                sb.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Login_GUI_Display_Settings] with (nolock) ");
                sb.Append("WHERE Login_Id=@strLoginName AND ");
                sb.Append("Mode=@strMode AND ");
                sb.Append("Application_ID=@strApplication_ID AND ");
                sb.Append("Control_ID=@strControl_ID ");


                IDbDataParameter[] param = new IDbDataParameter[4];

                param[0] = pelrorioDBAccess.GetINParameter("@strLoginName", Login_Id, DbType.String);
                param[1] = pelrorioDBAccess.GetINParameter("@strMode", Mode, DbType.String);
                param[2] = pelrorioDBAccess.GetINParameter("@strApplication_ID", Application_ID, DbType.String);
                param[3] = pelrorioDBAccess.GetINParameter("@strControl_ID", Control_ID, DbType.String);
                dt = pelrorioDBAccess.GetDataTable(sb.ToString(), param);

                // A null table, meaning the lookup itself produced nothing, is the only case
                // reported as false.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        sb.Append("Delete from " + PELRORIO_DBN.Instance().CommonDBName + "..[Login_GUI_Display_Settings] ");
                        sb.Append("WHERE Login_Id=@strLoginName AND ");
                        sb.Append("Mode=@strMode AND ");
                        sb.Append("Application_ID=@strApplication_ID AND ");
                        sb.Append("Control_ID=@strControl_ID ");


                        IDbDataParameter[] paramNew = new IDbDataParameter[5];

                        paramNew[0] = pelrorioDBAccess.GetINParameter("@strLoginName", Login_Id, DbType.String);
                        paramNew[1] = pelrorioDBAccess.GetINParameter("@strMode", Mode, DbType.String);
                        paramNew[2] = pelrorioDBAccess.GetINParameter("@strApplication_ID", Application_ID, DbType.String);
                        paramNew[3] = pelrorioDBAccess.GetINParameter("@strControl_ID", Control_ID, DbType.String);
                        // true is returned once ExecuteSQL comes back without throwing.
                        pelrorioDBAccess.ExecuteSQL(sb.ToString(), paramNew);
                        return true;
                    }
                }
                else
                {
                    return false;
                }

                // Reached when the table is non-null but empty: there is nothing to delete, and
                // this counts as success.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Reset_Login_GUI_Display_Settings : " + ex.Message, ex);
            }
        }
        #endregion

        #region  public DataTable DB_Get_EQO_RFQ_Log_Best(String strTemplateName, String strUserName, String strFromDate, String strToDate, String strProductID, String strMode, String branch)
        /// <summary>
        /// Reads EQO RFQ grid log rows through usp_Get_EQO_RFQGrid_Details_Log_Best, binding the
        /// date range, creator, template, product, mode and branch. The procedure name carries a
        /// leading '..', whereas DB_Get_EQO_RFQ_Log prefixes it with CommonDBName.
        /// </summary>
        public DataTable DB_Get_EQO_RFQ_Log_Best(String strTemplateName, String strUserName, String strFromDate, String strToDate, String strProductID, String strMode, String branch)
        {
            DataTable dt = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess pelrorioDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sb = new StringBuilder();
            IDbDataParameter[] parameter = new IDbDataParameter[7];

            try
            {
                parameter[0] = pelrorioDBAccess.GetINParameter("@From_TradeDate", strFromDate, DbType.String);
                parameter[1] = pelrorioDBAccess.GetINParameter("@To_TradeDate", strToDate, DbType.String);
                parameter[2] = pelrorioDBAccess.GetINParameter("@CreatedBy", strUserName, DbType.String);
                parameter[3] = pelrorioDBAccess.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                parameter[4] = pelrorioDBAccess.GetINParameter("@product", strProductID, DbType.String);
                parameter[5] = pelrorioDBAccess.GetINParameter("@FilterMode", strMode, DbType.String);
                parameter[6] = pelrorioDBAccess.GetINParameter("@branch", branch, DbType.String);
                return pelrorioDBAccess.GetDataTableFromStProc("..usp_Get_EQO_RFQGrid_Details_Log_Best", parameter);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Get_EQO_RFQ_Log_Best : " + ex.Message, ex);
            }
        }
        #endregion

        #region public DataTable DB_Get_EQO_Order(String strTemplateName, String strSchemeName, String strUserName, String strFromDate, String strToDate, String strProductID, String strMode, String sOrderMode, String strOrderOrExport, String strOrderStatus, String branch, String UserRole)
        public DataTable DB_Get_EQO_Order(String strTemplateName, String strSchemeName, String strUserName, String strFromDate, String strToDate, String strProductID, String strMode, String sOrderMode, String strOrderOrExport, String strOrderStatus, String branch, String UserRole)
        {
            DataTable dt = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess pelrorioDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sb = new StringBuilder();
            IDbDataParameter[] parameter = new IDbDataParameter[11];
            try
            {
                parameter[0] = pelrorioDBAccess.GetINParameter("@UserName", strUserName, DbType.String);
                parameter[1] = pelrorioDBAccess.GetINParameter("@From_TradeDate", strFromDate, DbType.String);
                parameter[2] = pelrorioDBAccess.GetINParameter("@To_TradeDate", strToDate, DbType.String);
                parameter[3] = pelrorioDBAccess.GetINParameter("@SchemeName", strSchemeName, DbType.String);
                parameter[4] = pelrorioDBAccess.GetINParameter("@product", strProductID, DbType.String);
                parameter[5] = pelrorioDBAccess.GetINParameter("@FilterMode", strMode, DbType.String);
                parameter[6] = pelrorioDBAccess.GetINParameter("@sOrderMode", sOrderMode, DbType.String);
                parameter[7] = pelrorioDBAccess.GetINParameter("@orderOrExport", strOrderOrExport, DbType.String);

                parameter[8] = pelrorioDBAccess.GetINParameter("@OrderStatus", strOrderStatus, DbType.String);
                parameter[9] = pelrorioDBAccess.GetINParameter("@userRole", UserRole, DbType.String);
                parameter[10] = pelrorioDBAccess.GetINParameter("@branch", branch, DbType.String);
                // The role and branch close the list; the procedure applies them together with the
                // order mode and status filters.
                return pelrorioDBAccess.GetDataTableFromStProc("usp_Get_EQO_OrderGrid_Details_Log", parameter);
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Get_EQO_Order : " + ex.Message, ex);
            }
        }
        #endregion

        #region public DataTable DB_Fill_ELNORDER_LOG(String scheme_name, String From_TradeDate, String To_TradeDate, String username)
        public DataTable DB_Fill_ELNORDER_LOG(String scheme_name, String From_TradeDate, String To_TradeDate, String username)
        {
            DataTable dtelecParties = new DataTable();
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            StringBuilder sqlBldr = new StringBuilder();
            IDbDataParameter[] parameter = new IDbDataParameter[6];

            try
            {
                parameter[0] = gFinIQDBAccess.GetINParameter("@scheme_name", scheme_name, DbType.String);
                parameter[1] = gFinIQDBAccess.GetINParameter("@From_TradeDate", From_TradeDate, DbType.String);
                parameter[2] = gFinIQDBAccess.GetINParameter("@To_TradeDate", To_TradeDate, DbType.String);
                parameter[3] = gFinIQDBAccess.GetINParameter("@username", username, DbType.String);
                parameter[5] = gFinIQDBAccess.GetINParameter("@CreatedBy", username, DbType.String);
                dtelecParties = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_ELN_order_Details", parameter);             

                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Fill_ELNORDER_LOG : " + ex.Message, ex);
            }
        }
        #endregion

        #region public bool DB_Fill_DRAFCN_LOG(String From_TradeDate, String To_TradeDate, String csvEntity_IDs, String csvProvider_IDs, String ER_Type, String strLoginUser)
        /// <summary>
        /// Runs usp_Get_DRAFCN_RFQ_Details with the DRA/FCN log filters and reports only whether
        /// any row came back; the table itself is discarded. For example, a date range with three
        /// matching RFQs returns true, and one with none returns false.
        /// </summary>
        public bool DB_Fill_DRAFCN_LOG(String From_TradeDate, String To_TradeDate, String csvEntity_IDs, String csvProvider_IDs, String ER_Type, String strLoginUser)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = null;
            DataTable dt = null;
            bool blnRes = false;

            try
            {
                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sqlBldr = new StringBuilder();

                IDbDataParameter[] parameter = new IDbDataParameter[7];

                parameter[0] = gFinIQDBAccess.GetINParameter("@From_TradeDate", From_TradeDate, DbType.String);
                parameter[1] = gFinIQDBAccess.GetINParameter("@To_TradeDate", To_TradeDate, DbType.String);
                parameter[2] = gFinIQDBAccess.GetINParameter("@csvEntity_IDs", csvEntity_IDs, DbType.String);
                parameter[3] = gFinIQDBAccess.GetINParameter("@csvProvider_IDs", csvProvider_IDs, DbType.String);
                parameter[4] = gFinIQDBAccess.GetINParameter("@ER_Type", ER_Type, DbType.String);
                parameter[5] = gFinIQDBAccess.GetINParameter("@CreatedBy", strLoginUser, DbType.String);

                dt = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_DRAFCN_RFQ_Details", parameter);

                // Null and empty results both map to false, so callers cannot tell them apart.
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        blnRes = true;
                    else
                        blnRes = false;
                }
                else
                    blnRes = false;
            }
            catch (Exception ex)
            {
                blnRes = false;
                // Exceptions propagate without a method-name prefix, unlike the wrapped methods
                // above.
                throw ex;
            }
            return blnRes;
        }
        #endregion

        #region public bool DB_Fill_DACDECU_LOG(String From_TradeDate, String To_TradeDate, String csvEntity_IDs, String csvProvider_IDs, String ER_Type, String strLoginUser)
        /// <summary>
        /// Same existence test as DB_Fill_DRAFCN_LOG, run against usp_Get_ACCDEC_RFQ_Details. It
        /// returns true when at least one row matches the date range, ID lists, ER_Type and
        /// creator.
        /// </summary>
        public bool DB_Fill_DACDECU_LOG(String From_TradeDate, String To_TradeDate, String csvEntity_IDs, String csvProvider_IDs, String ER_Type, String strLoginUser)
        {
            bool blnRes = false;
            DataTable dt = null;

            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = null;

            try
            {
                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sqlBldr = new StringBuilder();

                IDbDataParameter[] parameter = new IDbDataParameter[7];

                parameter[0] = gFinIQDBAccess.GetINParameter("@From_TradeDate", From_TradeDate, DbType.String);
                parameter[1] = gFinIQDBAccess.GetINParameter("@To_TradeDate", To_TradeDate, DbType.String);
                parameter[2] = gFinIQDBAccess.GetINParameter("@csvEntity_IDs", csvEntity_IDs, DbType.String);
                parameter[3] = gFinIQDBAccess.GetINParameter("@csvProvider_IDs", csvProvider_IDs, DbType.String);
                parameter[4] = gFinIQDBAccess.GetINParameter("@ER_Type", ER_Type, DbType.String);
                parameter[5] = gFinIQDBAccess.GetINParameter("@CreatedBy", strLoginUser, DbType.String);

                dt = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_ACCDEC_RFQ_Details", parameter);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        blnRes = true;
                    else
                        blnRes = false;
                }
                else
                    blnRes = false;
            }
            catch (Exception  ex)
            {
                throw ex;
            }
            return blnRes;
        }
        #endregion

        #region public bool DB_ELN_LOG_Details(String strRFQId)
        /// <summary>
        /// Checks whether any ELN price-response log row exists for an RFQ, joined to
        /// FIX_Message_Status by price-provider ID. It returns true on one or more rows and false
        /// on none or on a null table. The selected columns are fetched but not returned.
        /// </summary>
        public bool DB_ELN_LOG_Details(String strRFQId)
        {
            DataTable dt = null;
            bool blnRes = false;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = null;
            StringBuilder sqlBldr = null;

            try
            {
                IDbDataParameter[] parameter = new IDbDataParameter[1];

                sqlBldr = new StringBuilder();

                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sqlBldr.Append("SELECT EN.EP_ER_QuoteRequestId, EN.EP_ExternalQuoteId, EN.EP_InternalOrderID, EN.EP_ExternalOrderId, EN.EP_CashOrderQuantity ,");
                sqlBldr.Append("EN.EP_UnderlyingCode, EN.EP_Price, EN.EP_Order_Requested_At, EN.EP_CummulativeQuantity , EN.EP_LeavesQuantity ,FP.Field_Name ");
                sqlBldr.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_Price_Response_Details_Log EN With(NOLOCK) ");
                sqlBldr.Append("," + PELRORIO_DBN.Instance().CommonDBName + "..FIX_Message_Status FP With(NOLOCK) ");
                // The comma-separated FROM with this WHERE equality acts as an inner join, so a
                // log row whose provider has no FIX_Message_Status row is not counted. A log row
                // appears once per matching status row, which does not change the true or false
                // result.
                sqlBldr.Append(" Where EN.EP_ER_PP_ID=FP.PP_ID");
                sqlBldr.Append(" AND  EP_ER_QuoteRequestId = @strRFQId ");

                parameter[0] = gFinIQDBAccess.GetINParameter("@strRFQId", strRFQId, DbType.String);

                dt = gFinIQDBAccess.GetDataTable(sqlBldr.ToString(), parameter);

                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                        blnRes = true;
                    else
                        blnRes = false;
                }
                else
                    blnRes = false;
                   
            }
            catch (Exception  ex)
            {
                throw ex;
            }
            return blnRes;
        }
        #endregion

        #region DB_Fill_Status
        /// <summary>
        /// Returns display alias and display name pairs from FIX_Message_Status for one message ID
        /// and field name. It keeps only three listed field values and orders the rows by alias.
        /// </summary>
        public DataTable DB_Fill_Status()
        {
            StringBuilder sqlBldr = null;
            try
            {
                sqlBldr = new StringBuilder();
                PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); ;

                sqlBldr.Append("  select Field_DisplayAliasName, Field_DisplayName from " + PELRORIO_DBN.Instance().CommonDBName + "..FIX_Message_Status  With(NOLOCK) ");
                sqlBldr.Append(" where(MessageID = 8)");
                sqlBldr.Append(" and Field_Name='OrdStatus' and Field_Value in('A','0','-1')");
                sqlBldr.Append(" order by Field_DisplayALiasName ");
                // The query text has no parameters, so GetDataTable is called with the text alone.
                DataTable dtFill = gFinIQDBAccess.GetDataTable(sqlBldr.ToString());
                return dtFill;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region public DataTable DB_Fill_ELNORDER_Cancel_LOG(String scheme_name, String fromDate, String toDate, String orderstatus, String strLoginName, String strMode,String branch)
        public DataTable DB_Fill_ELNORDER_Cancel_LOG(String scheme_name, String fromDate, String toDate, String orderstatus, String strLoginName, String strMode,String branch)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = null;

            try
            {
                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sqlBldr = new StringBuilder();

                IDbDataParameter[] parameter = new IDbDataParameter[8];
                parameter[0] = gFinIQDBAccess.GetINParameter("@SchemeName", scheme_name, DbType.String);
                parameter[1] = gFinIQDBAccess.GetINParameter("@From_TradeDate", fromDate, DbType.String);
                parameter[2] = gFinIQDBAccess.GetINParameter("@To_TradeDate", toDate, DbType.String);
                parameter[3] = gFinIQDBAccess.GetINParameter("@Order_Status", orderstatus, DbType.String);
                parameter[4] = gFinIQDBAccess.GetINParameter("@UserName", strLoginName, DbType.String);
                parameter[5] = gFinIQDBAccess.GetINParameter("@FilterMode", strMode, DbType.String);
                parameter[6] = gFinIQDBAccess.GetINParameter("@branch", branch, DbType.String);
               return gFinIQDBAccess.GetDataTableFromStProc("usp_Get_ELN_Grid_Order_History_With_Cancel", parameter);
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region public DataTable DB_Fill_ELN_RFQ_ORDER_LOG(String scheme_name, String fromDate, String toDate, String strLoginName, String RMName, String strMode)
        public DataTable DB_Fill_ELN_RFQ_ORDER_LOG(String scheme_name, String fromDate, String toDate, String strLoginName, String RMName, String strMode)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = null;

            DataTable dtelecParties;

            try
            {
                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sb = new StringBuilder();

                IDbDataParameter[] parameter = new IDbDataParameter[7];

                parameter[0] = gFinIQDBAccess.GetINParameter("@ER_Type", scheme_name, DbType.String);
                parameter[1] = gFinIQDBAccess.GetINParameter("@From_TradeDate", fromDate, DbType.String);
                parameter[2] = gFinIQDBAccess.GetINParameter("@To_TradeDate", toDate, DbType.String);
                parameter[3] = gFinIQDBAccess.GetINParameter("@RMName", RMName, DbType.String);
                parameter[4] = gFinIQDBAccess.GetINParameter("@CreatedBy", strLoginName, DbType.String);
                dtelecParties = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_ELN_RFQ_Order_Details", parameter);
                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region public DataTable DB_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG(String scheme_name, String fromDate, String toDate, String strLoginName, String RMName, String strMode, String strPrdCode)
        /// <summary>
        /// Product-based DRA/accumulator log through usp_Get_DRAFCN_RFQ_ORDER_Details. It is the
        /// non-best counterpart of DB_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG_Best and has no
        /// branch input.
        /// </summary>
        public DataTable DB_Fill_ProductBasedDRA_Acum_RFQ_ORDER_LOG(String scheme_name, String fromDate, String toDate, String strLoginName, String RMName, String strMode, String strPrdCode)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = null;
            DataTable dtelecParties;

            try
            {
                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sb = new StringBuilder();

                IDbDataParameter[] parameter = new IDbDataParameter[8];

                parameter[0] = gFinIQDBAccess.GetINParameter("@ER_Type", scheme_name, DbType.String);
                parameter[1] = gFinIQDBAccess.GetINParameter("@From_TradeDate", fromDate, DbType.String);
                parameter[2] = gFinIQDBAccess.GetINParameter("@To_TradeDate", toDate, DbType.String);
                parameter[3] = gFinIQDBAccess.GetINParameter("@RMName", RMName, DbType.String);
                parameter[4] = gFinIQDBAccess.GetINParameter("@CreatedBy", strLoginName, DbType.String);
                parameter[5] = gFinIQDBAccess.GetINParameter("@FilterMode", strMode, DbType.String);
                parameter[6] = gFinIQDBAccess.GetINParameter("@PrdCode", strPrdCode, DbType.String);
                dtelecParties = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_DRAFCN_RFQ_ORDER_Details", parameter);
                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region public DataTable DB_Fill_DRA_Acum_RFQ_ORDER_LOG(String scheme_name, String fromDate, String toDate, String strLoginName, String RMName, String strMode)
        /// <summary>
        /// Calls the same usp_Get_DRAFCN_RFQ_ORDER_Details as the product-based method, binding
        /// only scheme, dates, RM name and creator.
        /// </summary>
        public DataTable DB_Fill_DRA_Acum_RFQ_ORDER_LOG(String scheme_name, String fromDate, String toDate, String strLoginName, String RMName, String strMode)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = null;
            DataTable dtelecParties;

            try
            {
                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sb = new StringBuilder();

                IDbDataParameter[] parameter = new IDbDataParameter[7];

                parameter[0] = gFinIQDBAccess.GetINParameter("@ER_Type", scheme_name, DbType.String);
                parameter[1] = gFinIQDBAccess.GetINParameter("@From_TradeDate", fromDate, DbType.String);
                parameter[2] = gFinIQDBAccess.GetINParameter("@To_TradeDate", toDate, DbType.String);
                parameter[3] = gFinIQDBAccess.GetINParameter("@RMName", RMName, DbType.String);
                parameter[4] = gFinIQDBAccess.GetINParameter("@CreatedBy", strLoginName, DbType.String);
                dtelecParties = gFinIQDBAccess.GetDataTableFromStProc("usp_Get_DRAFCN_RFQ_ORDER_Details", parameter);
                return dtelecParties;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region public string DB_Set_Login_GUI_Display_Settings(String setting, String Login_Id, String Application_ID, String Control_ID, String Mode)
        /// <summary>
        /// Saves a grid layout string for a login, application, control and mode. It updates
        /// SerializedState when a row exists and otherwise inserts a new row with Control_Name
        /// 'RADGrid'. The method returns the empty string on every path that returns. A null lookup
        /// table skips the write, and failures are rethrown unwrapped.
        /// </summary>
        public string DB_Set_Login_GUI_Display_Settings(String setting, String Login_Id, String Application_ID, String Control_ID, String Mode)
        {
            string str = "";
            StringBuilder sb = null;
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess pelrorioDBAccess = null;
            DataTable dt = null;

            try
            {
                pelrorioDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sb = new StringBuilder();

                sb.Append("SELECT SerializedState  ");
                sb.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..[Login_GUI_Display_Settings] with (nolock) ");
                sb.Append("WHERE Login_Id=@strLoginName AND ");
                sb.Append("Mode=@strMode AND ");
                sb.Append("Application_ID=@strApplication_ID AND ");
                sb.Append("Control_ID=@strControl_ID ");

                IDbDataParameter[] param = new IDbDataParameter[5];

                param[0] = pelrorioDBAccess.GetINParameter("@strLoginName", Login_Id, DbType.String);
                param[1] = pelrorioDBAccess.GetINParameter("@strMode", Mode, DbType.String);
                param[2] = pelrorioDBAccess.GetINParameter("@strApplication_ID", Application_ID, DbType.String);
                param[3] = pelrorioDBAccess.GetINParameter("@strControl_ID", Control_ID, DbType.String);
                dt = pelrorioDBAccess.GetDataTable(sb.ToString(), param);

                if (dt != null)
                {
                    // The preceding SELECT decides existence, so the choice between UPDATE and
                    // INSERT rests on that single read.
                    if (dt.Rows.Count > 0)
                    {
                        sb.Append("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..[Login_GUI_Display_Settings] ");
                        sb.Append("SET SerializedState  =@strSettings ");
                        sb.Append("WHERE Login_Id=@strLoginName AND ");
                        sb.Append("Mode=@strMode AND ");
                        sb.Append("Application_ID=@strApplication_ID AND ");
                        sb.Append("Control_ID=@strControl_ID ");
                        IDbDataParameter[] param1 = new IDbDataParameter[6];

                        param1[0] = pelrorioDBAccess.GetINParameter("@strSettings", setting, DbType.String);
                        param1[1] = pelrorioDBAccess.GetINParameter("@strLoginName", Login_Id, DbType.String);
                        param1[2] = pelrorioDBAccess.GetINParameter("@strMode", Mode, DbType.String);
                        param1[3] = pelrorioDBAccess.GetINParameter("@strApplication_ID", Application_ID, DbType.String);
                        param1[4] = pelrorioDBAccess.GetINParameter("@strControl_ID", Control_ID, DbType.String);
                        pelrorioDBAccess.ExecuteSQL(sb.ToString(), param1);
                    }
                    else
                    {
                        // New rows always carry the literal Control_Name 'RADGrid'. EntityID is
                        // not listed, so it takes the column's default, or NULL when none is
                        // defined.
                        sb.Append("insert into " + PELRORIO_DBN.Instance().CommonDBName + "..Login_GUI_Display_Settings (Login_Id,Application_ID,Control_Name,Control_ID,mode, SerializedState  ) values(@strLoginName,@strApplication_ID,'RADGrid',@strControl_ID,@strMode,@strSettings) ");

                        IDbDataParameter[] param2 = new IDbDataParameter[5];

                        param2[0] = pelrorioDBAccess.GetINParameter("@strLoginName", Login_Id, DbType.String);
                        param2[1] = pelrorioDBAccess.GetINParameter("@strApplication_ID", Application_ID, DbType.String);
                        param2[2] = pelrorioDBAccess.GetINParameter("@strControl_ID", Control_ID, DbType.String);
                        param2[3] = pelrorioDBAccess.GetINParameter("@strMode", Mode, DbType.String);
                        param2[4] = pelrorioDBAccess.GetINParameter("@strSettings", setting, DbType.String);
                        pelrorioDBAccess.ExecuteSQL(sb.ToString(), param2);
                        str = "";
                    }
                }
                else
                {
                    str = "";
                }
            }
            catch (Exception ex)
            {
                str = "";
                throw ex;
            }
            return str;
        }
        #endregion

        #region public DataTable DB_Get_PPList()
        /// <summary>
        /// Returns each price-provider code that appears on at least one ELN_RFQ row, through an
        /// inner join on the provider ID. DISTINCT collapses repeats, so a provider used by 100
        /// RFQs appears once.
        /// </summary>
        public DataTable DB_Get_PPList()
        {
            StringBuilder sb = null;
            try
            {
                PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); ;
                sb = new StringBuilder();
                sb.Append(" select distinct(PP.PP_CODE) ");
                sb.Append(" from " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_RFQ ER WITH(NOLOCK) ");
                sb.Append(" INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Price_provider PP WITH(NOLOCK) ");
                sb.Append(" on ER.ER_PP_ID=PP.PP_ID ");

                IDbDataParameter[] parameter = new IDbDataParameter[2];

                DataTable dt = gFinIQDBAccess.GetDataTable(sb.ToString(), parameter);

                return dt;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        #region public DataTable DB_Get_UnderlyingList()
        /// <summary>
        /// Distinct underlying codes from ELN_RFQ rows whose ER_SecurityDescription is 'ELN'.
        /// DISTINCT groups NULLs together, so a NULL code would come back as a single row.
        /// </summary>
        public DataTable DB_Get_UnderlyingList()
        {
            StringBuilder sb = null;
            try
            {
                PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); ;
                sb = new StringBuilder();
                sb.Append(" select distinct(ER_UnderlyingCode)  ");
                sb.Append(" from " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_RFQ ER WITH(NOLOCK) ");
                sb.Append(" where ER_SecurityDescription='ELN' ");

                IDbDataParameter[] parameter = new IDbDataParameter[2];

                DataTable dt = gFinIQDBAccess.GetDataTable(sb.ToString(), parameter);

                return dt;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        #region public DataTable DB_Get_CashCurrency()
        /// <summary>
        /// Distinct cash currencies of ELN RFQs, using the same 'ELN' filter as the underlying
        /// list.
        /// </summary>
        public DataTable DB_Get_CashCurrency()
        {
            StringBuilder sb = null;
            try
            {
                PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); ;
                sb = new StringBuilder();
                sb.Append(" select distinct(ER_CashCurrency)  ");
                sb.Append(" from " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_RFQ ER WITH(NOLOCK) ");
                sb.Append(" where ER_SecurityDescription='ELN' ");

                IDbDataParameter[] parameter = new IDbDataParameter[2];

                DataTable dt = gFinIQDBAccess.GetDataTable(sb.ToString(), parameter);

                return dt;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        #region public DataTable DB_Get_SolveFor()
        /// <summary>
        /// Distinct ER_SolveFor values of ELN RFQs, built on the same table and filter as the two
        /// lists above.
        /// </summary>
        public DataTable DB_Get_SolveFor()
        {
            StringBuilder sb = null;
            try
            {
                PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName); ;
                sb = new StringBuilder();
                sb.Append(" select distinct(ER_SolveFor)  ");
                sb.Append(" from " + PELRORIO_DBN.Instance().CommonDBName + "..ELN_RFQ ER WITH(NOLOCK) ");
                sb.Append(" where ER_SecurityDescription='ELN' ");

                IDbDataParameter[] parameter = new IDbDataParameter[2];

                DataTable dt = gFinIQDBAccess.GetDataTable(sb.ToString(), parameter);

                return dt;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion

        #region public DataTable DB_Get_EQO_RFQ_Log(String strTemplateName, String strUserName, String strFromDate, String strToDate, String strProductID, String strMode)
        /// <summary>
        /// EQO RFQ grid log query without the branch input. The procedure name is qualified with
        /// CommonDBName, so it resolves in that database whatever the connection's default database
        /// is.
        /// </summary>
        public DataTable DB_Get_EQO_RFQ_Log(String strTemplateName, String strUserName, String strFromDate, String strToDate, String strProductID, String strMode)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess pelrorioDBAccess = null;
            IDbDataParameter[] parameter = new IDbDataParameter[7];
            try
            {
                pelrorioDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                parameter[0] = pelrorioDBAccess.GetINParameter("@From_TradeDate", strFromDate, DbType.String);
                parameter[1] = pelrorioDBAccess.GetINParameter("@To_TradeDate", strToDate, DbType.String);
                parameter[2] = pelrorioDBAccess.GetINParameter("@CreatedBy", strUserName, DbType.String);
                parameter[3] = pelrorioDBAccess.GetINParameter("@TemplateCode", strTemplateName, DbType.String);
                parameter[4] = pelrorioDBAccess.GetINParameter("@product", strProductID, DbType.String);
                parameter[5] = pelrorioDBAccess.GetINParameter("@FilterMode", strMode, DbType.String);
                // The three-part name uses '..' for the default schema, the same way the SQL text
                // in the other methods names tables.
                return pelrorioDBAccess.GetDataTableFromStProc(PELRORIO_DBN.Instance().CommonDBName + "..usp_Get_EQO_RFQGrid_Details_Log", parameter);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region public bool DB_Update_ELN_Order_Cancel_Request_YNR(String strRFQID, String flag, String sLoginId)
        /// <summary>
        /// Sets an ELN order's cancel-request flag through usp_Update_ELN_Order_Cancel_Request,
        /// passing the RFQ ID, the flag and the acting login. It returns ExecuteStoredProc's own
        /// true or false.
        /// </summary>
        public bool DB_Update_ELN_Order_Cancel_Request_YNR(String strRFQID, String flag, String sLoginId)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = null;
            IDbDataParameter[] parameter = new IDbDataParameter[7];

            try
            {
                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder sb = new StringBuilder();

                IDbDataParameter[] param = new IDbDataParameter[3];
                param[0] = gFinIQDBAccess.GetINParameter("@RFQ_Request_ID", strRFQID, DbType.String);
                param[1] = gFinIQDBAccess.GetINParameter("@Order_Cancel_Request_YNR", flag, DbType.String);
                param[2] = gFinIQDBAccess.GetINParameter("@LoginId", sLoginId, DbType.String);

                // No transaction is opened here, so any atomicity of the update is left to the
                // procedure.
                if (gFinIQDBAccess.ExecuteStoredProc("usp_Update_ELN_Order_Cancel_Request", param)) return true;
                else return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region public bool DB_Update_ShareActivation(String strCode, Int32 boolStatus, String strEntityID)
        /// <summary>
        /// Updates a share's status through usp_Update_ShareStatus for a code and entity. The Int32
        /// status is sent as text, so 1 becomes "1" and 0 becomes "0".
        /// </summary>
        public bool DB_Update_ShareActivation(String strCode, Int32 boolStatus, String strEntityID)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = null;
            try
            {
                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[3];
                param[0] = gFinIQDBAccess.GetINParameter("@strCode", strCode, DbType.String);
                param[1] = gFinIQDBAccess.GetINParameter("@boolStatus", boolStatus.ToString(), DbType.String);
                param[2] = gFinIQDBAccess.GetINParameter("@strEntityID", strEntityID, DbType.String);

                // Returns the procedure call's success flag; exceptions are rethrown without a
                // method-name prefix.
                if (gFinIQDBAccess.ExecuteStoredProc("usp_Update_ShareStatus", param)) return true;
                else return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region public bool DB_Delete_Share(String strCode, Int32 boolStatus)
        /// <summary>
        /// Calls usp_Delete_ShareStatus with the code and the status as text and returns the call's
        /// success flag. Which rows are removed is decided by the procedure.
        /// </summary>
        public bool DB_Delete_Share(String strCode, Int32 boolStatus)
        {
            PelroRio.SVCLib.Core.DB.IFINIQDBAccess gFinIQDBAccess = null;
            try
            {
                gFinIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] param = new IDbDataParameter[2];
                param[0] = gFinIQDBAccess.GetINParameter("@strCode", strCode, DbType.String);
                param[1] = gFinIQDBAccess.GetINParameter("@boolStatus", boolStatus.ToString(), DbType.String);
                if (gFinIQDBAccess.ExecuteStoredProc("usp_Delete_ShareStatus", param)) return true;
                else return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
