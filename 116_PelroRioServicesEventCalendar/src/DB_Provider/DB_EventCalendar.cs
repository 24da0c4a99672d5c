/*
 * Runs the read queries behind an event calendar service. Each public method gets a database
 * accessor from PELRORIO_DB_FACTORY and then either builds inline SQL in a StringBuilder or fills
 * a parameter array for a stored procedure. It returns the result as a DataTable, except the rule
 * method, which returns text. Database names come from PELRORIO_DBN.Instance() and are spliced
 * into the SQL text, while caller values travel as string parameters made by the accessor's
 * GetINParameter. Every method reassigns the shared oConn field, and several clear it again in a
 * finally block. Failures are logged and rethrown, in most methods as a FaultException that
 * carries only the innermost exception's message.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.EventCalendar.DataContract;
using PelroRio.SVCLib.Core.DB;
using System.Linq;

namespace PelroRio.Services.EventCalendar.DB_Provider
{
    /// <summary>
    /// Internal, so only code in the same assembly can create it. Between calls it keeps only the
    /// logger, the last SQL builder, the last accessor and the selected-event flag.
    /// </summary>
    internal class DB_EventCalendar
    {
        /// <summary>
        /// Logger for information and error messages. It stays null when the parameterless
        /// constructor is used, and only some methods test it for null before writing to it.
        /// </summary>
        private Logger oLogger = null;
        /// <summary>
        /// Shared builder for inline SQL text. Methods that build SQL give it a new instance first.
        /// Several later methods declare a local StringBuilder with the same name, which hides this
        /// field for their duration.
        /// </summary>
        private StringBuilder SQL;
        /// <summary>
        /// Accessor for the database the current method targets. Every method reassigns it before
        /// use, and methods with a finally block set it back to null on exit. Helper calls such as
        /// GET_EventName also replace it, which matters to callers that keep using it afterwards.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Written only by GetEventTrancheDataForReport. It is true when the caller picked a single
        /// event other than "All", which makes the report loop emit one SELECT block and stop.
        /// </summary>
        private bool blnSelectedEvent;
        /// <summary>
        /// Creates an instance without a logger, so oLogger stays null.
        /// </summary>
        public DB_EventCalendar()
        {
        }

        /// <summary>
        /// Stores the logger used by every method of this instance. No null check is made here.
        /// </summary>
        public DB_EventCalendar(Logger oLogger1)
        {
            this.oLogger = oLogger1;
        }

        /// <summary>
        /// Returns the schemes that have at least one active event configuration for the entity,
        /// plus a synthetic row with code 0 and name "All". ECM.SCHEME_CODE is compared with
        /// SC.SCHEME_NAME, so event configurations refer to schemes by name. Schemes whose alias is
        /// ELN are left out.
        /// </summary>
        public DataTable GetSchemeName(string strEntity)
        {
            try
            {
                SQL = new StringBuilder();
                // The factory hands out an accessor for the common database. It is stored in
                // oConn, and its GetINParameter builds the parameters below.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[1];

                // UNION removes duplicate rows, and the ORDER BY at the end sorts the whole union
                // by name. The "All" row is therefore placed alphabetically among the real scheme
                // names rather than forced to the top.
                SQL.AppendLine("SELECT 0 as [Scheme_Code], 'All' as [Scheme_Name] UNION ");
                SQL.AppendLine(" SELECT DISTINCT SC.Scheme_Code, SC.Scheme_Name FROM");
                // The database name is concatenated into a db..table reference, because SQL Server
                // does not accept object names as parameters. Caller values such as the entity id
                // are always bound.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Configuration_Master ECM WITH(NOLOCK), ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..SCHEME_CODES SC WITH(NOLOCK)");
                SQL.AppendLine(" WHERE ECM.Active_YN = 'Y'");
                SQL.AppendLine("  AND ECM.ECM_Entity_ID = @strEntity");
                SQL.AppendLine(" AND ECM.SCHEME_CODE = SC.SCHEME_NAME");
                SQL.AppendLine("  AND SC.SCHEME_ALIAS <> 'ELN'");
                SQL.AppendLine("  ORDER BY Scheme_Name ASC");

                // The entity id is bound as a string parameter named exactly as it appears in the
                // text above. Renaming one side without the other makes the query fail.
                oParameters[0] = this.oConn.GetINParameter("@strEntity", strEntity, DbType.String);


                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetSchemeName' " + ex.ToString());
                // GetBaseException follows InnerException to the innermost error, so the fault
                // carries only that message. The full exception text, with its stack trace, is
                // logged in the line before.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
		
		/// <summary>
		/// Lists active products as (Note_Master_ID, Product_Name), headed by an "All" row whose id
		/// is the string '0'. When strSchemeName equals "All" (case-sensitive), every scheme except
		/// the ELN alias is included and flag is ignored. For any other name the scheme must match
		/// exactly, and flag selects launched or unlaunched products.
		/// </summary>
		public DataTable GetProductName(string strSchemeName,bool  flag)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[1];
                // A null scheme name does not equal "All", so it takes the else branch. It then
                // fails at strSchemeName.ToString() below, which the catch turns into a
                // FaultException.
                if (strSchemeName == "All")
                {
                    SQL.AppendLine("SELECT '0' as [Note_Master_ID], 'All' as [Product_Name] UNION ");
                    SQL.AppendLine(" SELECT DISTINCT Note_Master_ID,Product_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK),");
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..SCHEME_CODES SC WITH(NOLOCK)");
                    SQL.AppendLine(" where Active_YN_Flag ='Y'");
                    // Products link to schemes through Note_Master.Type matching the scheme alias.
                    // Products with an empty name are dropped, and UNION removes duplicate id and
                    // name pairs.
                    SQL.AppendLine(" AND NM.Type = SC.Scheme_alias");
                    SQL.AppendLine(" AND SC.Scheme_alias <> 'ELN'");
                    SQL.AppendLine(" AND NM.Active_YN_Flag ='Y'");
                    SQL.AppendLine(" AND Product_Name <> '' ");
                }
                else
                {
                    SQL.AppendLine("SELECT '0' as [Note_Master_ID], 'All' as [Product_Name] UNION ");
                    SQL.AppendLine(" SELECT DISTINCT Note_Master_ID,Product_Name from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK),");
                    SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..SCHEME_CODES SC WITH(NOLOCK)");
                    SQL.AppendLine(" where Active_YN_Flag ='Y'");
                    SQL.AppendLine(" AND NM.Type = SC.Scheme_alias");
                    SQL.AppendLine(" AND NM.Active_YN_Flag ='Y'"); 
                    SQL.AppendLine(" AND SC.Scheme_Name = @strSchemeName"); 
					// Example: flag true keeps only products whose Launch_date is set. Flag false
					// keeps only those whose Launch_date is null. No value returns both.
					if (flag == true)
                        {
                            SQL.AppendLine(" And Launch_date is not null");

                        }
                        else
                        {
                            SQL.AppendLine(" And Launch_date is  null");

                        }
                    SQL.AppendLine(" AND Product_Name <> '' ");
                }
                oParameters[0] = this.oConn.GetINParameter("@strSchemeName", strSchemeName.ToString(), DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetProductName' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Sends the entity, scheme and event-grouping values, each turned into text with ToString,
        /// to USP_EventCalendar_GetEventCode. The procedure's result set is returned unchanged.
        /// </summary>
        public DataTable GetEventCode(ParameterForEventComboContracts oParameterForEventCombo)
        {
            try
            {
                // Information logging is guarded because the logger may be null when the
                // parameterless constructor was used.
                if (this.oLogger != null)
                    this.oLogger.LogInformationMessage("Event reading started.");
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParameters = new IDbDataParameter[3];
                oParameters[0] = this.oConn.GetINParameter("@EntityId", oParameterForEventCombo.EntityId.ToString(), DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@SchemeName", oParameterForEventCombo.SchemeName.ToString(), DbType.String);
                oParameters[2] = this.oConn.GetINParameter("@strEventgrouping", oParameterForEventCombo.strEventgrouping.ToString(), DbType.String);
                // Stored-procedure methods go through GetDataTableFromStProc. Inline SQL goes
                // through GetDataTable, with or without a parameter array.
                return oConn.GetDataTableFromStProc("USP_EventCalendar_GetEventCode", oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetEventCode' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Sends the product, customer, book, main RM and entity values from the contract as string
        /// parameters to USP_EventCalendar_GetDealDetails and returns its rows as they come.
        /// </summary>
        public DataTable FillDealDetailsGrid(ParameterForDealDetailsGridContracts oParameterForDealDetailsGridContracts)
        {
            try
            {
                if (this.oLogger != null)
                    this.oLogger.LogInformationMessage("Fill Deal Details Grid.");
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParameters = new IDbDataParameter[6];
                oParameters[0] = this.oConn.GetINParameter("@strProductID", oParameterForDealDetailsGridContracts.strProductID, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@strCustomerID", oParameterForDealDetailsGridContracts.strCustomerID, DbType.String);
                oParameters[2] = this.oConn.GetINParameter("@strBookName", oParameterForDealDetailsGridContracts.strBookName, DbType.String);
                oParameters[3] = this.oConn.GetINParameter("@strMainRM", oParameterForDealDetailsGridContracts.strMainRM, DbType.String);
                // The contract's strEntityId is sent under the lower-case name @entityid, which
                // the procedure must declare to match.
                oParameters[4] = this.oConn.GetINParameter("@entityid", oParameterForDealDetailsGridContracts.strEntityId, DbType.String);

                return oConn.GetDataTableFromStProc("USP_EventCalendar_GetDealDetails", oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'FillDealDetailsGrid' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the deals of one product together with the customer's e-mail and the issuer
        /// name. The column list is the same as in ClearDealDetailsGrid, so both results fit the
        /// same grid layout.
        /// </summary>
        public DataTable FillDealDetailsGridFilter(string strProductID, string strEventName)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParameters = new IDbDataParameter[1];

                // A null product id is replaced by an empty string, so the bound parameter always
                // has a non-null value.
                if (string.IsNullOrEmpty(strProductID))
                {
                    strProductID = "";
                }
                SQL.AppendLine("SELECT Note_deal_id,ND.customer_name,nominal_amt,note_product_name,note_ccy, ");
                SQL.AppendLine(" cd.Emailid, ND.start_Date,ND.Maturity_Date, IM.Issuer_Name");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_deals ND WITH(NOLOCK), ");
                // Customer details are read from the separate customer database and joined on
                // nd.customer_id = cd.CustomerId. A deal without a matching customer row does not
                // appear.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName + "..customerdetails CD WITH(NOLOCK),");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE note_master_id = @strProductID");
                SQL.AppendLine(" AND nd.customer_id = cd.CustomerId");
                // For MATURITY, inactive deals are included as well. Every other event name keeps
                // only deals flagged active. The test trims and upper-cases the name, so "
                // maturity " also counts. strEventName must not be null, since Trim is called on
                // it.
                if (!(strEventName.Trim().ToUpper() == "MATURITY"))
                {
                    SQL.AppendLine(" AND ND.active_YNflag = 'Y'");
                }
                // Note_Issuer may hold an issuer name or a numeric issuer id. When ISNUMERIC
                // reports it is not numeric, it is compared with IM.Issuer_Name. Otherwise it is
                // compared with IM.Issuer_Id cast to text, so a stored '17' matches the issuer
                // whose id is 17.
                SQL.AppendLine(" AND ND.Note_Issuer = (case when  ISNUMERIC(ND.note_issuer) = 0  then  cast (IM.Issuer_Name as nvarchar)  else  cast(IM.Issuer_Id as nvarchar) end )");
                oParameters[0] = this.oConn.GetINParameter("@strProductID", strProductID, DbType.String);

                // The query runs with the single @strProductID parameter. The event name only
                // changed the SQL text and is not sent to the database.
                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'FillDealDetailsGrid' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Uses the same columns and joins as FillDealDetailsGridFilter, but with WHERE 1 = 2. The
        /// result is a DataTable with the grid's schema and no rows.
        /// </summary>
        public DataTable ClearDealDetailsGrid()
        {
            try
            {
                if (this.oLogger != null)
                    this.oLogger.LogInformationMessage("Deal Deatils reading started.");
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                SQL.AppendLine("SELECT Note_deal_id,ND.customer_name,nominal_amt,note_product_name,note_ccy, ");
                SQL.AppendLine(" cd.Emailid, ND.start_Date,ND.Maturity_Date, IM.Issuer_Name");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_deals ND WITH(NOLOCK), ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CustomerDbName + "..customerdetails CD WITH(NOLOCK),");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE 1 =2");
                SQL.AppendLine(" AND nd.customer_id = cd.CustomerId");
                SQL.AppendLine(" AND ND.Note_Issuer = IM.Issuer_ID");
                
                // The query has no parameters, so the overload without a parameter array is used.
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'ClearDealDetailsGrid' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns zero rows (WHERE 1 = 2) in the column layout of the ELN deal grid, including the
        /// computed status and rate columns. Callers get the schema without any data.
        /// </summary>
        public DataTable ClearDealDetailsGridELN()
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT ND.Note_Deal_Id [Deal_No.], Customer_Cash_AC_Name [Customer_Name], ");
                SQL.AppendLine(" ND.Asset_Code [Currency_Pair], convert(float,Nominal_Amt) [Nominal_Amount],");
                // NFR_ConvertedYN maps as follows: missing or empty gives 'DUE', 'N' gives 'NOT
                // CONVERTED' and 'Y' gives 'CONVERTED'. Any other value yields NULL, because the
                // CASE has no ELSE.
                SQL.AppendLine(" CASE COALESCE(NFR_ConvertedYN, '')");
                SQL.AppendLine(" WHEN '' THEN 'DUE'");
                SQL.AppendLine(" WHEN 'N' THEN 'NOT CONVERTED'");
                SQL.AppendLine(" WHEN 'Y' THEN 'CONVERTED'");
                // Missing strike or fixing prices are shown as 0.00. Depo_Repay and Alt_Repay are
                // constant empty-string columns.
                SQL.AppendLine(" END [FIXING STATUS],ISNULL(ND.Strike_Price,0.00) StrikeRate, ISNULL(NFR.NFR_Fixing_Price,0.00) FixingRate,");
                SQL.AppendLine(" '' [Depo_Repay], '' [Alt_Repay], No_Of_Shares [Quantity]");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_deals ND WITH(NOLOCK) LEFT OUTER JOIN");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..notes_fixing_results NFR WITH(NOLOCK)");
                // The LEFT OUTER JOIN keeps deals that have no fixing result, with the NFR columns
                // set to NULL.
                SQL.AppendLine(" ON Note_Deal_Id = NFR_Deal_No");
                SQL.AppendLine(" WHERE 1 =2");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'ClearDealDetailsGridELN' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Looks up the configured event with the given name and its long name from
        /// Tranche_Event_Master. Event_Group_Name is returned under the alias ECM_ID. The
        /// ReadAllProductSelectedEvent methods read ECM_ID from this table.
        /// </summary>
        public DataTable GET_EventName(string strTEMName)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[1];

                SQL.AppendLine(" SELECT DISTINCT ECM.Event_Name,TEM.TEM_LONGName ,ECM.Event_Group_Name as ECM_ID ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Configuration_Master ECM WITH(NOLOCK), ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Tranche_Event_Master TEM WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE ");
                // An event appears only when its configured name is also a TEM_Code, so names
                // without a tranche event entry return no rows. DISTINCT collapses identical rows
                // coming from several configurations.
                SQL.AppendLine(" ECM.Event_name=TEM.TEM_Code ");
                SQL.AppendLine(" AND ECM.Event_name=@strTEMName ");
                oParameters[0] = this.oConn.GetINParameter("@strTEMName", strTEMName, DbType.String);


                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GET_EventName' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the detail row of one deal. Despite the parameter name, the value is compared
        /// with Note_Deal_Id. The product, issuer and currency definition rows are joined to add
        /// product, currency, issuer and decimal information.
        /// </summary>
        public DataTable FillDealDetails(string strNoteMasterID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[1];

                // Note_ccy uses the product's denomination currency and falls back to NM.currency
                // when that is null.
                SQL.AppendLine(" select ND.note_deal_ID,ND.Note_Product_Name,ND.Asset_Code,ND.tenor_days,IM.Issuer_Name,case when NM.denomination_Ccy is null then NM.currency else NM.denomination_Ccy end as Note_ccy,ND.Nominal_Amt, ");
                SQL.AppendLine(" ND.trade_Date,ND.maturity_date,ND.customer_name,ND.book_name,AD.DecimalAmount, ");
                SQL.AppendLine(" ND.Dealer_Name, ND.RM_Name, ND.Active_YNFlag, ND.Matured_YN_flag, ND.PreMatured_YN_flag,NM.value_date ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals  ND WITH(NOLOCK), ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(NOLOCK), ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM WITH(NOLOCK), ");
                // AD.DecimalAmount comes from the definition database's ASSETDEF row whose Code
                // equals the deal currency. A deal whose currency has no ASSETDEF row is therefore
                // not returned.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().DefinitionDBName + "..ASSETDEF AD WITH(NOLOCK) ");
                // The OR keeps rows whose deleted flag is NULL. A plain <> 'Y' test alone would
                // drop them, because comparisons with NULL are not true in SQL.
                SQL.AppendLine(" WHERE (deleted_YN_FLag <> 'Y' or deleted_YN_FLag is null) ");
                SQL.AppendLine(" AND NM.Note_master_ID=ND.Note_Master_ID ");
                SQL.AppendLine(" AND ND.Note_Ccy=AD.Code ");
                SQL.AppendLine(" AND ND.Note_Issuer = (case when  ISNUMERIC(ND.note_issuer) = 0  then  cast (IM.Issuer_Name as nvarchar)  else  cast(IM.Issuer_Id as nvarchar) end )");
                SQL.AppendLine(" and Note_Deal_Id=@strNoteMasterID");
                // order by 1 refers to the first selected column, note_deal_ID, in descending
                // order.
                SQL.AppendLine(" order by 1 desc ");
                oParameters[0] = this.oConn.GetINParameter("@strNoteMasterID", strNoteMasterID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'FillDealDetails' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns a deal's dates plus a Boolean Status column that reports whether fixing results
        /// exist. If they do, the joined rows are returned with Status true on row 0 only. If not,
        /// a deal-only query is run and row 0 gets Status false.
        /// </summary>
        public DataTable FillScheduleDetails(string strNoteMasterID)
        {
            DataTable dtSchedule = new DataTable();
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[1];

                SQL.AppendLine(" select nd.note_deal_id,nd.trade_date,nd.Start_Date ,nd.Fixing_Date ,nd.Maturity_Date,NFR.NFR_Settlement_Amount,NFR_Delivery_Mode ");
                SQL.AppendLine(" ,NFR.NFR_OddLot_Shares ,NFR.NFR_Settlement_Asset ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals  ND WITH(NOLOCK), ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Notes_Fixing_Results NFR WITH(NOLOCK) ");
                SQL.AppendLine(" where NFR.NFR_Deal_No =nd.Note_Deal_Id ");
                SQL.AppendLine(" and Note_Deal_Id=@strNoteMasterID ");
                oParameters[0] = this.oConn.GetINParameter("@strNoteMasterID", strNoteMasterID, DbType.String);
                // The first query joins Notes_Fixing_Results, so a deal without fixing rows
                // returns nothing here and takes the else branch.
                dtSchedule = oConn.GetDataTable(SQL.ToString(), oParameters);
                if (dtSchedule.Rows.Count > 0)
                {
                    // Status is added to the in-memory table after the fill, so it is not a
                    // database column. Rows other than row 0 keep DBNull in it.
                    dtSchedule.Columns.Add("Status", typeof(System.Boolean));
                    // Example: a deal with two fixing-result rows returns two rows. Row 0 has
                    // Status true and row 1 has DBNull, so readers must look at row 0.
                    dtSchedule.Rows[0]["Status"] = true;
                    return dtSchedule;
                }
                else
                {
                    // The fallback replaces the table entirely. The second query has no settlement
                    // columns, so the returned schema differs between the two cases, and callers
                    // must check Status before reading NFR columns.
                    dtSchedule.Rows.Clear();
                    SQL = new StringBuilder();
                    SQL.AppendLine(" select nd.note_deal_id,nd.trade_date,nd.Start_Date ,nd.Fixing_Date ,nd.Maturity_Date ");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_deals  ND WITH(NOLOCK) ");
                    SQL.AppendLine(" WHERE Note_Deal_Id=@strNoteMasterID ");
                    // The second query gets a new parameter object in the same slot, again bound
                    // to the deal id.
                    oParameters[0] = this.oConn.GetINParameter("@strNoteMasterID", strNoteMasterID, DbType.String);
                    dtSchedule = oConn.GetDataTable(SQL.ToString(), oParameters);
                    dtSchedule.Columns.Add("Status", typeof(System.Boolean));
                    // If the id matches no deal, Rows[0] throws IndexOutOfRangeException, which
                    // the catch turns into a FaultException.
                    dtSchedule.Rows[0]["Status"] = false;
                    return dtSchedule;
                }
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'FillScheduleDetails' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Lists the processed payment schedule entries of one deal, with the matching rule output
        /// for each entry, ordered by schedule date.
        /// </summary>
        public DataTable FillPaymentSchedule(string strDealNo)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[1];

                SQL.AppendLine(" SELECT DISTINCT NM.Series_NO, ROH.Rh_Action_Class, ");
                SQL.AppendLine(" RS.rs_schedule_date,RS.RS_SCHEDULE_PREDATE,CASE RS.RS_STATUS WHEN 'P' THEN 'Yes' ELSE 'No' END RS_Status,ROH.RH_ASSET, ");
                // RH_FORMULA is converted to float, so a history row with a non-numeric formula
                // makes the whole query raise an error.
                SQL.AppendLine(" convert(float,ROH.RH_FORMULA) RH_FORMULA, ");
                // For rows whose action class contains COUPON, Factor is the formula amount as a
                // percentage of nominal: 2500 on 100000 gives 2.5. Other rows get '', which the
                // float-typed CASE turns into 0.
                SQL.AppendLine(" Case when roh.rh_action_class like '%COUPON%' then CONVERT(float,(CONVERT(float,ROH.RH_FORMULA)*100.00/ND.nominal_amt)) Else '' end  AS Factor ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Schedule RS WITH(NOLOCK) LEFT OUTER JOIN");
                // The WHERE clause tests ROH columns, so only schedule rows with a matching active
                // history row for this deal remain, despite the LEFT OUTER JOIN.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Output_History ROH  WITH(NOLOCK) ON RS.RS_ID = ROH.RH_SCHEDULE_ID , ");
                // READPAST skips rows locked by other transactions instead of waiting for them, so
                // a locked deal or product row can drop out of the result.
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals ND WITH(READPAST), ");
                SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM WITH(READPAST) ");
                SQL.AppendLine(" WHERE ROH.RH_LINK_NO=@strDealNo ");
                SQL.AppendLine(" AND ND.NOte_MAster_Id=NM.NOTE_MAster_ID ");
                // RS_Status is filtered to 'P', so the RS_Status column computed above always
                // reads 'Yes' in this result.
                SQL.AppendLine(" AND RS.RS_Status='P' ");
                SQL.AppendLine(" AND ROH.RH_ACTIVE_YN='Y'  ");
                SQL.AppendLine(" and nd.note_deal_id= ROH.RH_LINK_NO and  nd.NOTE_DEAL_ID=@strDealNo");
                // Only schedules of payment rules (RM_PAYMENT_YN = 'PAYMENT') that belong to this
                // deal's product are included.
                SQL.AppendLine(" AND RS.rs_rm_id in (SELECT RM_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_MASTER with(nolock)  WHERE");
                SQL.AppendLine(" (RM_PAYMENT_YN='PAYMENT' ) AND RM_NOTE_MASTER_ID IN (SELECT NOTE_MASTER_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_DEALS with(nolock) ");
                SQL.AppendLine(" WHERE NOTE_DEAL_ID=@strDealNo)) order by RS.rs_schedule_date asc");
                oParameters[0] = this.oConn.GetINParameter("@strDealNo", strDealNo, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'FillPaymentSchedule' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Searches active, named products by a name substring, optionally limited to one scheme
        /// type. It returns the name, the id and the name length, ordered by name.
        /// </summary>
        public DataTable FillProductSearch(ParamterForProductSearchContracts oParamterForProductSearchContracts)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[2];

                SQL.AppendLine(" Select Product_Name ,Note_Master_ID, len(Product_Name) As Length ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master WITH(NOLOCK) ");
                SQL.AppendLine(" Where  Active_YN_Flag = 'Y'  ");

                // The scheme filter applies unless SchemeName is null, empty or exactly "ALL". The
                // test is case-sensitive, so "All" is treated as a literal type. IN with one
                // parameter compares Type with the whole string, so a comma-separated value is not
                // split.
                if (!string.IsNullOrEmpty(oParamterForProductSearchContracts.SchemeName) && oParamterForProductSearchContracts.SchemeName != "ALL")
                {
                    SQL.AppendLine(" AND Type in (@SchemeName)");
                }
                if (!string.IsNullOrEmpty(oParamterForProductSearchContracts.TxtSearch))
                {
                    // The search text is bound and wrapped in % inside SQL, so it matches anywhere
                    // in the name. Any % or _ characters in the text still act as LIKE wildcards.
                    // Slot 1 is filled only when there is search text.
                    SQL.AppendLine("And Product_Name LIKE '%' + @TxtSearch + '%'");
                    oParameters[1] = this.oConn.GetINParameter("@TxtSearch", oParamterForProductSearchContracts.TxtSearch, DbType.String);
                }
                SQL.AppendLine(" AND Product_Name <> '' ");
                SQL.AppendLine(" ORDER BY Product_Name ");
                oParameters[0] = this.oConn.GetINParameter("@SchemeName", oParamterForProductSearchContracts.SchemeName, DbType.String);


                // With no search text, slot 1 of the array stays null when the array is handed to
                // GetDataTable.
                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'FillProductSearch' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Builds the customer drop-down for an entity from the customer database. It returns a
        /// '0'/"All" row plus every customer whose activation flag is not 1.
        /// </summary>
        public DataTable FillCustomerCombo(string strEntityID)
        {
            try
            {
                SQL = new StringBuilder();
                // This accessor targets the customer database rather than the common one. The
                // table name is still fully prefixed with the customer database name.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                IDbDataParameter[] oParameters = new IDbDataParameter[1];
                SQL.AppendLine(" SELECT '0' as [CustomerID], 'All' as [CustomerName] UNION ");
                SQL.AppendLine(" select CustomerID,CustomerName ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH(NOLOCK) ");
                // Customers whose activation flag is NULL are excluded, because NULL <> 1 is not
                // true.
                SQL.AppendLine(" WHERE (CustomerActivationFlag <> 1 And Customer_Entity_ID = @strEntityID)  ");
                // ORDER BY 2 sorts on the second column, the customer name, so "All" is placed
                // alphabetically among the customers.
                SQL.AppendLine("ORDER BY 2 ASC ");
                oParameters[0] = this.oConn.GetINParameter("@strEntityID", strEntityID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'FillCustomerCombo' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Builds the book list the same way from the DCD database: a '0'/"All" row plus the
        /// entity's books whose activation flag is not 1, sorted by name.
        /// </summary>
        public DataTable FillBookCombo(string strEntityID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[1];
                SQL.AppendLine(" SELECT '0' as [BookID], 'All' as [BookName] UNION ");
                SQL.AppendLine(" select BookID,BookName ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..BookDetails WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE (bookActivationFlag <> 1 And Book_Entity_ID = @strEntityID)  ");
                SQL.AppendLine("ORDER BY 2 ASC ");
                oParameters[0] = this.oConn.GetINParameter("@strEntityID", strEntityID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'FillBookCombo' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Builds the dealer (RM) list the same way from the DCD database. It returns DealerID and
        /// DealerName with an "All" row whose id is '0'.
        /// </summary>
        public DataTable FillRMCombo(string strEntityID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[1];
                SQL.AppendLine(" SELECT '0' as [DealerID], 'All' as [DealerName] UNION ");
                SQL.AppendLine(" select DealerID,DealerName ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE (dealerActivationFlag <> 1 And Dealer_Entity_ID = @strEntityID)  ");
                SQL.AppendLine("ORDER BY 2 ASC ");

                oParameters[0] = this.oConn.GetINParameter("@strEntityID", strEntityID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'FillRMCombo' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns the distinct document generation party names mapped to tranche products for an
        /// entity. strMode "PRODUCT" keeps product-definition mappings and "DEAL" keeps deal
        /// mappings. Any other value, null included, adds no filter, so both kinds appear.
        /// </summary>
        public DataTable GetDGPName(string strEntityID, string strMode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[1];
                SQL.AppendLine(" SELECT distinct DGP_Name ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Party_Mapping EPM WITH(NOLOCK), ");
                SQL.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Underlying_Object UO WITH(NOLOCK), ");
                SQL.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Document_Generation_Party DGP WITH(NOLOCK), ");
                SQL.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..product_class  PC WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE EPM.EPM_Underlying_Object = UO.UO_Underlying_Object_Id  ");
                SQL.AppendLine(" AND EPM.EPM_Party=DGP.DGP_Id  ");
                // The mode strings are compared exactly, so "product" in lower case counts as an
                // unknown mode and takes neither branch.
                if (strMode == "PRODUCT")
                {
                    SQL.AppendLine(" AND UO.UO_Underlying_Object='PRODUCT_DEFINITION'  ");
                }
                else if (strMode == "DEAL")
                {
                    SQL.AppendLine(" AND UO.UO_Underlying_Object='DEAL'  ");
                }
                SQL.AppendLine(" AND EPM.EPM_Product=PC.Product_Id  ");
                SQL.AppendLine(" AND PC.Product_Code='TRANCHE'  ");
                SQL.AppendLine(" AND EPM_Entity=@strEntityID  ");
                oParameters[0] = this.oConn.GetINParameter("@strEntityID", strEntityID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetDGPName' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Uses the same joins and mode handling as GetDGPName and adds Event_Master. It returns
        /// each party together with the names and codes of the events mapped to it.
        /// </summary>
        public DataTable GetEventNameForToolStrip(string strEntityID, string strMode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[1];
                SQL.AppendLine(" SELECT distinct DGP_Name, EM.Event_Name,EM.Event_Code ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Party_Mapping EPM WITH(NOLOCK), ");
                SQL.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Underlying_Object UO WITH(NOLOCK), ");
                SQL.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Document_Generation_Party DGP WITH(NOLOCK), ");
                SQL.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..product_class  PC WITH(NOLOCK), ");
                SQL.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Master EM WITH(NOLOCK) ");
                SQL.AppendLine(" WHERE EPM.EPM_Underlying_Object = UO.UO_Underlying_Object_Id  ");
                SQL.AppendLine(" AND EPM.EPM_Party=DGP.DGP_Id  ");
                if (strMode == "PRODUCT")
                {
                    SQL.AppendLine(" AND UO.UO_Underlying_Object='PRODUCT_DEFINITION'  ");
                }
                else if (strMode == "DEAL")
                {
                    SQL.AppendLine(" AND UO.UO_Underlying_Object='DEAL'  ");
                }
                SQL.AppendLine(" AND EPM.EPM_Product=PC.Product_Id  ");
                SQL.AppendLine(" AND PC.Product_Code='TRANCHE'  ");
                SQL.AppendLine(" AND EPM_Entity=@strEntityID  ");
                // Each mapping row's EPM_Event must exist in Event_Master, so a mapping without an
                // event row drops out.
                SQL.AppendLine(" AND EM.Event_Id = EPM.EPM_Event  ");
                oParameters[0] = this.oConn.GetINParameter("@strEntityID", strEntityID, DbType.String);
                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetEventNameForToolStrip' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the template id, serial number and template code for one product. These are the
        /// values that GetProductColumnName and GetProductColumnValue take as their template
        /// inputs.
        /// </summary>
        public DataTable GetProductDetailsInfo(string strProductID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[1];

                SQL.AppendLine(" select NM.note_master_ID,NM.template_ID,NM.template_Sr_No,TM.template_Code ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..note_master NM WITH(NOLOCK), ");
                SQL.AppendLine("  " + PELRORIO_DBN.Instance().CommonDBName + "..template_master TM WITH(NOLOCK) ");
                // template_Sr_No <> '' drops products with an empty or NULL serial number, so such
                // a product returns no rows.
                SQL.AppendLine(" WHERE TM.Template_ID = NM.Template_ID  AND NM.template_Sr_No <> '' ");
                SQL.AppendLine(" AND NM.Note_Master_ID = @strProductID  ");
                SQL.AppendLine(" ORDER BY Product_Name  ");
                oParameters[0] = this.oConn.GetINParameter("@strProductID", strProductID, DbType.String);


                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetProductDetailsInfo' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Lists the columns of the table whose name equals strTemplateCode, read from the
        /// syscolumns and sysobjects catalog views. UDF_Meta_Data supplies a display name for each
        /// column where one is defined.
        /// </summary>
        public DataTable GetProductColumnName(string strTemplateID, string strTemplateCode)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[2];
                SQL.AppendLine(" SELECT  a.name, a.id, isnull(b.template_id,0) template_id, ISNULL(b.field_name,'NA') field_name, ");
                // Example: a column named Coupon with no metadata row for this template yields
                // template_id 0, field_name 'NA' and DisplayColumn 'Coupon'. With a metadata row,
                // its field_display_name is shown instead.
                SQL.AppendLine(" DisplayColumn = case  when b.field_display_name is null then a.name else b.field_display_name end ");
                // If no object has that name, the subquery yields NULL and no rows return. If more
                // than one object has it, the scalar subquery raises an error, which reaches the
                // caller as a FaultException.
                SQL.AppendLine(" FROM (SELECT name, id FROM syscolumns where id = (select id FROM sysobjects WHERE name = @strTemplateCode)) a ");
                // UDF_Meta_Data has no database prefix, so it resolves in the accessor's current
                // database.
                SQL.AppendLine(" left outer join UDF_Meta_Data b ");
                SQL.AppendLine("  On b.field_name = a.name ");
                SQL.AppendLine(" and b.Template_ID =@strTemplateID ");
                oParameters[0] = this.oConn.GetINParameter("@strTemplateCode", strTemplateCode, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@strTemplateID", strTemplateID, DbType.String);


                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetProductColumnName' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Returns the event names for the report combo. For the ELN scheme the list is fixed: All,
        /// TRADE, VALUE, FIXING and MATURITY, with ids '0' to '4'. For any other scheme it is "All"
        /// plus the entity's distinct active event names, each with ECM_ID '1'.
        /// </summary>
        public DataTable FillEventComboForReport(string strSchemeName, string strEntityID)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[1];

                // The ELN test is exact and case-sensitive, so "eln" takes the database branch.
                if (strSchemeName == "ELN")
                {
                    SQL.AppendLine("SELECT 'All' as [Event_Name], '0' as [ECM_ID] UNION ");
                    SQL.AppendLine("SELECT  'TRADE' Event_Name, '1' as ECM_ID UNION ");
                    SQL.AppendLine(" SELECT  'VALUE' Event_Name, '2' as ECM_ID UNION ");
                    SQL.AppendLine(" SELECT  'FIXING' Event_Name, '3' as ECM_ID UNION ");
                    SQL.AppendLine(" SELECT  'MATURITY' Event_Name, '4' as ECM_ID ");
                }
                else
                {
                    SQL.AppendLine("SELECT 'All' as [Event_Name], '0' as [ECM_ID] ");
                    SQL.AppendLine("UNION  ");
                    // Every database event gets the same ECM_ID '1', so the id column cannot tell
                    // these events apart. Callers must use Event_Name.
                    SQL.AppendLine(" SELECT DISTINCT Event_Name,  '1' as ECM_ID  ");
                    SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Configuration_Master WITH(NOLOCK) ");
                    SQL.AppendLine(" WHERE ");
                    SQL.AppendLine(" Active_YN = 'Y' AND ECM_Entity_ID =@EntityId");
                }


                oParameters[0] = this.oConn.GetINParameter("@EntityId", strEntityID, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'FillEventComboForReport' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// Builds a UNION of per-event SELECT blocks. Each block returns issuer, product, ISIN, a
        /// day-level EventDate and an event label for products whose event date falls in the
        /// requested range. oEventList is read from index 1, so entry 0 is skipped. When a single
        /// event is selected, each pass uses strSelectedEventName instead, emits one block and
        /// leaves the loop.
        /// </summary>
        public DataTable GetEventTrancheDataForReport(ParameterForReportDataContracts oParameterForReportDataContracts, string[] oEventList)
        {
            try
            {
                // Reset on every call, so a selection from an earlier report on this instance does
                // not carry over.
                blnSelectedEvent = false;
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Six parameters are bound after the loop. Each block text refers only to the
                // names it needs, such as @EntityID, @FromDate and @ToDate.
                IDbDataParameter[] oParameters = new IDbDataParameter[6];

                StringBuilder strProductString = new StringBuilder();
                StringBuilder strSchembeCodeString = new StringBuilder();
                StringBuilder strEntityString = new StringBuilder();

                //Add Entity Condition
                strEntityString.Append(" AND NM.Entity_ID=@EntityID");
                // The product filter is switched on by ProductName being non-empty and not "All"
                // in any casing. The value bound to @strProductID is taken from ProductID.
                if (!string.IsNullOrEmpty(oParameterForReportDataContracts.ProductName) && oParameterForReportDataContracts.ProductName.Trim().ToUpper() != "ALL")
                {
                    strProductString.AppendLine("AND NM.NOTE_MASTER_ID =@strProductID");
                }
                
                // The scheme filter compares ECM.SCheme_Code with the bound scheme code. It is
                // skipped when the code is empty or any casing of "All".
                if (!string.IsNullOrEmpty(oParameterForReportDataContracts.SchemeCode) && oParameterForReportDataContracts.SchemeCode.Trim().ToUpper() != "ALL")
                {
                    strSchembeCodeString.AppendLine("AND ECM.SCheme_Code =@strSchemeCode");
                }

                // Check, Is there is any Event have been selected
                if (!string.IsNullOrEmpty(oParameterForReportDataContracts.EventName))
                {
                    // Any non-empty event name other than "All" marks a single selected event. The
                    // name actually used comes from strSelectedEventName, not from EventName.
                    if (oParameterForReportDataContracts.EventName.Trim().ToUpper() != "ALL")
                    {
                        blnSelectedEvent = true;
                    }
                    
                }
                else
                {
                    blnSelectedEvent = false;
                }

                if (blnSelectedEvent == true)
                {
                    // EventName on the caller's contract object is overwritten here and again
                    // inside the loop, so the caller sees it changed after the call returns.
                    oParameterForReportDataContracts.EventName = oParameterForReportDataContracts.strSelectedEventName;
                }
                else
                {
                    oParameterForReportDataContracts.EventName = "";
                }


                #region  Maturity
                // Example: with oEventList {"x", "MATURITY", "PAYMENT"} and no selection, passes i
                // = 1 and i = 2 produce the maturity block, UNION, then the payment block. With
                // one element or none, the loop never runs and SQL stays empty.
                for (int i = 1; i <= oEventList.Length - 1; i++)
                {
                    oParameterForReportDataContracts.EventName = oEventList[i];

                    // A null entry becomes "" so the Trim calls below do not fail. An empty name
                    // matches none of the named events and goes to the default branch.
                    if (string.IsNullOrEmpty(oParameterForReportDataContracts.EventName))
                    {
                        oParameterForReportDataContracts.EventName = "";

                    }
                    // UNION is written before every block except the first. A selected event ends
                    // the loop after one block, so it never gets a UNION, and with a single block
                    // duplicate rows from several matching configurations are kept.
                    if (i != 1)
                    {
                        SQL.AppendLine("UNION");
                    }

                    // With a selected event, the list entry is ignored and replaced by the
                    // selected name on every pass.
                    if (blnSelectedEvent == true)
                    {
                        oParameterForReportDataContracts.EventName = oParameterForReportDataContracts.strSelectedEventName;
                    }
                    if (oParameterForReportDataContracts.EventName.Trim().ToUpper() == "MATURITY")
                    {
                        SQL.AppendLine(" SELECT ");
                        SQL.AppendLine(" IM.Issuer_Name, NM.Product_Name AS Product_Name, NM.ISIN ");
                        // The date is cut to an 11-character text and converted back to
                        // SMALLDATETIME. This keeps only the day, so events at different times on
                        // the same day show the same EventDate.
                        SQL.AppendLine(" ,Convert(SMALLDATETIME,Convert(NVARCHAR(11),Maturity_Date, 106)) as 'EventDate'");
                        SQL.AppendLine(" ,'Maturity' as [EventName] ");
                        SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM with(NOLOCK) ,");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_configuration_master ECM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC with(NOLOCK) ");
                        // Both sides of BETWEEN are reduced to whole days, so FromDate and ToDate
                        // are inclusive. A maturity at any time on ToDate's day falls inside the
                        // range.
                        SQL.AppendLine(" where (Convert(DateTime, Convert(nvarchar(11), NM.Maturity_Date)))");
                        SQL.AppendLine(" BETWEEN convert(datetime,convert(nvarchar(11),@FromDate))  ");
                        SQL.AppendLine(" AND convert(datetime,convert(nvarchar(11),@ToDate))  ");
                        // A maturity row needs an active, displayed configuration whose name
                        // starts with 'Maturity' for the entity and the product's scheme. Products
                        // are linked to configurations through the scheme alias and scheme name.
                        SQL.AppendLine(" AND ECM.Event_Name like 'Maturity%'");
                        SQL.AppendLine(" AND ECM.ECM_Entity_ID =@EntityID");
                        SQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");
                        SQL.AppendLine(" AND ECM.Active_YN = 'Y'");
                        SQL.AppendLine(" AND ECM.Display_YN = 'Y'");
                        SQL.AppendLine(" AND nm.type = SC.scheme_alias");
                        // NOT LIKE 'ELN%' removes every product type beginning with ELN, so the
                        // report excludes those products in all blocks.
                        SQL.AppendLine(" AND nm.type NOT LIKE 'ELN%' ");
                        SQL.AppendLine(" AND sc.scheme_name = ecm.scheme_code");
                        // The product's Issuer column follows the same name-or-id rule as deal
                        // issuers: non-numeric values match the issuer name, and numeric ones
                        // match the issuer id as text.
                        SQL.AppendLine(" AND NM.Issuer=(case when  ISNUMERIC(NM.Issuer) = 0  then  cast (IM.Issuer_Name as nvarchar)  else  cast(IM.Issuer_Id as nvarchar) end ) ");
                        // strEntityString is always non-empty, so the NM.Entity_ID condition is
                        // always appended. The scheme and product fragments are appended only when
                        // they were set above.
                        if (!string.IsNullOrEmpty(strEntityString.ToString()))
                        {
                            SQL.AppendLine(strEntityString.ToString());
                        }
                        if (!string.IsNullOrEmpty(strSchembeCodeString.ToString()))
                        {
                            SQL.AppendLine(strSchembeCodeString.ToString());
                        }
                        if (!string.IsNullOrEmpty(strProductString.ToString()))
                        {
                            SQL.AppendLine(strProductString.ToString());
                        }
                        // Without a selected event the loop moves on to the next list entry. With
                        // one, the single block is complete and the loop ends.
                        if (blnSelectedEvent == false)
                        {
                            continue;
                        }
                        else
                            break;

                    }
                    #endregion
                    else if (oParameterForReportDataContracts.EventName.Trim().ToUpper() == "OFFERCLOSE")
                    {
                        // Offer Close rows use NM.Close_Date as the event date and need a
                        // configuration whose name contains 'OfferClose'. Apart from that, the
                        // joins and filters are the same as in the maturity block.
                        SQL.AppendLine(" SELECT ");
                        SQL.AppendLine(" IM.Issuer_Name, NM.Product_Name AS Product_Name, NM.ISIN ");
                        SQL.AppendLine(", Convert(SMALLDATETIME, Convert(NVARCHAR(11),Close_Date, 106))  as 'EventDate'");
                        SQL.AppendLine(" ,'Offer Close' as [EventName]  ");
                        SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM with(NOLOCK) ,");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_configuration_master ECM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC with(NOLOCK) ");
                        SQL.AppendLine(" where(Convert(DateTime, Convert(nvarchar(11), NM.Close_Date)))");
                        SQL.AppendLine(" BETWEEN convert(datetime,convert(nvarchar(11),@FromDate))  ");
                        SQL.AppendLine(" AND convert(datetime,convert(nvarchar(11),@ToDate))  ");
                        SQL.AppendLine(" AND ECM.Event_Name like '%OfferClose%'");
                        SQL.AppendLine(" AND ECM.ECM_Entity_ID = @EntityID");
                        SQL.AppendLine(" AND ECM.Active_YN = 'Y'");
                        SQL.AppendLine(" AND ECM.Display_YN = 'Y'");
                        SQL.AppendLine(" AND nm.type = SC.scheme_alias");
                        SQL.AppendLine(" AND nm.type NOT LIKE 'ELN%' ");
                        SQL.AppendLine(" AND sc.scheme_name = ecm.scheme_code");
                        SQL.AppendLine(" AND NM.Issuer= (case when  ISNUMERIC(NM.Issuer) = 0  then  cast (IM.Issuer_Name as nvarchar)  else  cast(IM.Issuer_Id as nvarchar) end ) ");
                        if (!string.IsNullOrEmpty(strEntityString.ToString()))
                        {
                            SQL.AppendLine(strEntityString.ToString());
                        }
                        SQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");
                        if (!string.IsNullOrEmpty(strSchembeCodeString.ToString()))
                        {
                            SQL.AppendLine(strSchembeCodeString.ToString());
                        }
                        if (!string.IsNullOrEmpty(strProductString.ToString()))
                        {
                            SQL.AppendLine(strProductString.ToString());
                        }
                        if (blnSelectedEvent == false)
                        {
                            continue;
                        }
                        else
                            break;

                    }
                    else if (oParameterForReportDataContracts.EventName.Trim().ToUpper() == "ISSUEDATE")
                    {
                        // Issue Date rows use NM.value_date and need a configuration whose name
                        // contains 'IssueDate'. Apart from that, the joins and filters are the
                        // same as in the maturity block.
                        SQL.AppendLine(" SELECT ");
                        SQL.AppendLine(" IM.Issuer_Name, NM.Product_Name AS Product_Name, NM.ISIN ");
                        SQL.AppendLine(",Convert(SMALLDATETIME, Convert(NVARCHAR(11),value_date, 106))  as 'EventDate'");
                        SQL.AppendLine(" ,'Issue Date' as [EventName]  ");
                        SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM with(NOLOCK) ,");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_configuration_master ECM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC with(NOLOCK) ");
                        SQL.AppendLine(" where(Convert(DateTime, Convert(nvarchar(11), NM.value_date)))");
                        SQL.AppendLine(" BETWEEN convert(datetime,convert(nvarchar(11),@FromDate))  ");
                        SQL.AppendLine(" AND convert(datetime,convert(nvarchar(11),@ToDate))  ");
                        SQL.AppendLine(" AND ECM.Event_Name like '%IssueDate%'");
                        SQL.AppendLine(" AND ECM.ECM_Entity_ID =  @EntityID");
                        SQL.AppendLine(" AND ECM.Active_YN = 'Y'");
                        SQL.AppendLine(" AND ECM.Display_YN = 'Y'");
                        SQL.AppendLine(" AND nm.type = SC.scheme_alias");
                        SQL.AppendLine(" AND nm.type NOT LIKE 'ELN%' ");
                        SQL.AppendLine(" AND sc.scheme_name = ecm.scheme_code");
                        SQL.AppendLine(" AND NM.Issuer=(case when  ISNUMERIC(NM.Issuer) = 0  then  cast (IM.Issuer_Name as nvarchar)  else  cast(IM.Issuer_Id as nvarchar) end ) ");
                        if (!string.IsNullOrEmpty(strEntityString.ToString()))
                        {
                            SQL.AppendLine(strEntityString.ToString());
                        }
                        SQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");
                        if (!string.IsNullOrEmpty(strSchembeCodeString.ToString()))
                        {
                            SQL.AppendLine(strSchembeCodeString.ToString());
                        }
                        if (!string.IsNullOrEmpty(strProductString.ToString()))
                        {
                            SQL.AppendLine(strProductString.ToString());
                        }
                        if (blnSelectedEvent == false)
                        {
                            continue;
                        }
                        else
                            break;

                    }
                    else if (oParameterForReportDataContracts.EventName.Trim().ToUpper() == "OFFERSTART")
                    {
                        // Offer Start rows use NM.Open_Date and need a configuration whose name
                        // contains 'OfferStart'. Apart from that, the joins and filters are the
                        // same as in the maturity block.
                        SQL.AppendLine(" SELECT ");
                        SQL.AppendLine(" IM.Issuer_Name, NM.Product_Name AS Product_Name, NM.ISIN ");
                        SQL.AppendLine(",Convert(SMALLDATETIME, Convert(NVARCHAR(11),Open_Date, 106))  as 'EventDate'");
                        SQL.AppendLine(" ,'Offer Start' as [EventName]  ");
                        SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM with(NOLOCK) ,");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_configuration_master ECM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC with(NOLOCK) ");
                        SQL.AppendLine(" where(Convert(DateTime, Convert(nvarchar(11), NM.Open_Date)))");
                        SQL.AppendLine(" BETWEEN convert(datetime,convert(nvarchar(11),@FromDate))  ");
                        SQL.AppendLine(" AND convert(datetime,convert(nvarchar(11),@ToDate))  ");
                        SQL.AppendLine(" AND ECM.Event_Name like '%OfferStart%'");
                        SQL.AppendLine(" AND ECM.ECM_Entity_ID = @EntityID");
                        SQL.AppendLine(" AND ECM.Active_YN = 'Y'");
                        SQL.AppendLine(" AND ECM.Display_YN = 'Y'");
                        SQL.AppendLine(" AND nm.type = SC.scheme_alias");
                        SQL.AppendLine(" AND nm.type NOT LIKE 'ELN%' ");
                        SQL.AppendLine(" AND sc.scheme_name = ecm.scheme_code");
                        SQL.AppendLine(" AND NM.Issuer=(case when  ISNUMERIC(NM.Issuer) = 0  then  cast (IM.Issuer_Name as nvarchar)  else  cast(IM.Issuer_Id as nvarchar) end ) ");
                        if (!string.IsNullOrEmpty(strEntityString.ToString()))
                        {
                            SQL.AppendLine(strEntityString.ToString());
                        }
                        SQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");
                        if (!string.IsNullOrEmpty(strSchembeCodeString.ToString()))
                        {
                            SQL.AppendLine(strSchembeCodeString.ToString());
                        }
                        if (!string.IsNullOrEmpty(strProductString.ToString()))
                        {
                            SQL.AppendLine(strProductString.ToString());
                        }
                        if (blnSelectedEvent == false)
                        {
                            continue;
                        }
                        else
                            break;

                    }
                    else if (oParameterForReportDataContracts.EventName.Trim().ToUpper() == "RESTRUCTURINGSTART")
                    {
                        // Restructuring Start rows come from Restructure_Event_Master joined to
                        // its mother product through REM_Mother_NM_ID. The event date is
                        // REM_Start_Date. A product with several restructurings in the range
                        // yields one row each.
                        SQL.AppendLine(" SELECT ");
                        SQL.AppendLine(" IM.Issuer_Name, NM.Product_Name AS Product_Name, NM.ISIN ");
                        SQL.AppendLine(",Convert(SMALLDATETIME, Convert(NVARCHAR(11),REM_Start_Date, 106))  as 'EventDate'");
                        SQL.AppendLine(" ,'Restructuring Start' as [EventName] ");
                        SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Restructure_Event_Master REM with(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM with(NOLOCK) ,");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_configuration_master ECM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC with(NOLOCK) ");
                        SQL.AppendLine(" where NM.Note_Master_ID = REM.REM_Mother_NM_ID");
                        SQL.AppendLine(" and  convert(datetime,convert(nvarchar(11),REM.REM_Start_Date)) ");
                        SQL.AppendLine(" BETWEEN convert(datetime,convert(nvarchar(11),@FromDate))  ");
                        SQL.AppendLine(" AND convert(datetime,convert(nvarchar(11),@ToDate))  ");
                        SQL.AppendLine(" AND ECM.Event_Name like '%RestructuringStart%'");
                        SQL.AppendLine(" AND ECM.ECM_Entity_ID = @EntityID");
                        SQL.AppendLine(" AND ECM.Active_YN = 'Y'");
                        SQL.AppendLine(" AND ECM.Display_YN = 'Y'");
                        SQL.AppendLine(" AND nm.type = SC.scheme_alias");
                        SQL.AppendLine(" AND nm.type NOT LIKE 'ELN%' ");
                        SQL.AppendLine(" AND sc.scheme_name = ecm.scheme_code");
                        SQL.AppendLine(" AND NM.Issuer=(case when  ISNUMERIC(NM.Issuer) = 0  then  cast (IM.Issuer_Name as nvarchar)  else  cast(IM.Issuer_Id as nvarchar) end ) ");
                        if (!string.IsNullOrEmpty(strEntityString.ToString()))
                        {
                            SQL.AppendLine(strEntityString.ToString());
                        }
                        SQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");
                        if (!string.IsNullOrEmpty(strSchembeCodeString.ToString()))
                        {
                            SQL.AppendLine(strSchembeCodeString.ToString());
                        }
                        if (!string.IsNullOrEmpty(strProductString.ToString()))
                        {
                            SQL.AppendLine(strProductString.ToString());
                        }
                        if (blnSelectedEvent == false)
                        {
                            continue;
                        }
                        else
                            break;

                    }
                    else if (oParameterForReportDataContracts.EventName.Trim().ToUpper() == "RESTRUCTURINGEND")
                    {
                        // Restructuring End rows use the same restructure join as the start block,
                        // with REM_End_Date as the event date and a configuration name containing
                        // 'Restructuringend'.
                        SQL.AppendLine(" SELECT ");
                        SQL.AppendLine(" IM.Issuer_Name, NM.Product_Name AS Product_Name, NM.ISIN ");
                        SQL.AppendLine(",Convert(SMALLDATETIME, Convert(NVARCHAR(11),REM_End_Date, 106))  as 'EventDate'");
                        SQL.AppendLine(" ,'Restructuring End' as [EventName]  ");
                        SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..Restructure_Event_Master REM with(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM with(NOLOCK) ,");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_configuration_master ECM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC with(NOLOCK) ");
                        SQL.AppendLine(" where NM.Note_Master_ID = REM.REM_Mother_NM_ID");
                        SQL.AppendLine(" and  convert(datetime,convert(nvarchar(11),REM.REM_End_Date)) ");
                        SQL.AppendLine(" BETWEEN convert(datetime,convert(nvarchar(11),@FromDate)) ");
                        SQL.AppendLine(" AND convert(datetime,convert(nvarchar(11),@ToDate))  ");
                        SQL.AppendLine(" AND ECM.Event_Name like '%Restructuringend%'");
                        SQL.AppendLine(" AND ECM.ECM_Entity_ID = @EntityID");
                        SQL.AppendLine(" AND ECM.Active_YN = 'Y'");
                        SQL.AppendLine(" AND ECM.Display_YN = 'Y'");
                        SQL.AppendLine(" AND nm.type = SC.scheme_alias");
                        SQL.AppendLine(" AND nm.type NOT LIKE 'ELN%' ");
                        SQL.AppendLine(" AND sc.scheme_name = ecm.scheme_code");
                        SQL.AppendLine(" AND NM.Issuer=(case when  ISNUMERIC(NM.Issuer) = 0  then  cast (IM.Issuer_Name as nvarchar)  else  cast(IM.Issuer_Id as nvarchar) end ) ");
                        if (!string.IsNullOrEmpty(strEntityString.ToString()))
                        {
                            SQL.AppendLine(strEntityString.ToString());
                        }
                        SQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");
                        if (!string.IsNullOrEmpty(strSchembeCodeString.ToString()))
                        {
                            SQL.AppendLine(strSchembeCodeString.ToString());
                        }
                        if (!string.IsNullOrEmpty(strProductString.ToString()))
                        {
                            SQL.AppendLine(strProductString.ToString());
                        }
                        if (blnSelectedEvent == false)
                        {
                            continue;
                        }
                        else
                            break;

                    }
                    else if (oParameterForReportDataContracts.EventName.Trim().ToUpper() == "CALLBACK")
                    {
                        // Callback rows use NUI_NotE_Maturity_Date from the product's unwind
                        // instructions, one row per instruction in the range. Unlike the other
                        // tables in this block, NUI and NM are read without a NOLOCK hint.
                        SQL.AppendLine(" SELECT ");
                        SQL.AppendLine(" IM.Issuer_Name, NM.Product_Name AS Product_Name, NM.ISIN ");
                        SQL.AppendLine(",Convert(SMALLDATETIME, Convert(NVARCHAR(11),NUI.NUI_NotE_Maturity_Date, 106))  as 'EventDate'");
                        SQL.AppendLine(" ,'Callback' as [EventName] ");
                        SQL.AppendLine(" from " + PELRORIO_DBN.Instance().CommonDBName + "..note_unwind_instruction NUI , ");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM ," + PELRORIO_DBN.Instance().CommonDBName + "..Event_configuration_master ECM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC with(NOLOCK) ");
                        SQL.AppendLine(" where NM.Note_Master_ID = NUI.NUI_Note_ID");
                        SQL.AppendLine(" and  convert(datetime,convert(nvarchar(11),NUI.NUI_NotE_Maturity_Date)) ");
                        SQL.AppendLine(" BETWEEN convert(datetime,convert(nvarchar(11),@FromDate)) ");
                        SQL.AppendLine(" AND convert(datetime,convert(nvarchar(11),@ToDate))  ");
                        SQL.AppendLine(" AND ECM.Event_Name like '%Callback%'");
                        SQL.AppendLine(" AND ECM.ECM_Entity_ID = @EntityID");
                        SQL.AppendLine(" AND ECM.Active_YN = 'Y'");
                        SQL.AppendLine(" AND ECM.Display_YN = 'Y'");
                        SQL.AppendLine(" AND nm.type = SC.scheme_alias");
                        SQL.AppendLine(" AND nm.type NOT LIKE 'ELN%' ");
                        SQL.AppendLine(" AND sc.scheme_name = ecm.scheme_code");
                        SQL.AppendLine(" AND NM.Issuer=(case when  ISNUMERIC(NM.Issuer) = 0  then  cast (IM.Issuer_Name as nvarchar)  else  cast(IM.Issuer_Id as nvarchar) end ) ");
                        if (!string.IsNullOrEmpty(strEntityString.ToString()))
                        {
                            SQL.AppendLine(strEntityString.ToString());
                        }
                        SQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");
                        if (!string.IsNullOrEmpty(strSchembeCodeString.ToString()))
                        {
                            SQL.AppendLine(strSchembeCodeString.ToString());
                        }
                        if (!string.IsNullOrEmpty(strProductString.ToString()))
                        {
                            SQL.AppendLine(strProductString.ToString());
                        }
                        if (blnSelectedEvent == false)
                        {
                            continue;
                        }
                        else
                            break;

                    }
                    else if (oParameterForReportDataContracts.EventName.Trim().ToUpper() == "PAYMENT")
                    {
                        // Payment rows list rule schedule dates of rules whose action class is a
                        // tranche event flagged tem_payment_yn = 'Y'. ECM is linked only through
                        // scheme and entity, so each schedule row pairs with every matching
                        // configuration whose name contains PAYMENT, and EventName shows that
                        // configuration's name.
                        SQL.AppendLine(" SELECT ");
                        SQL.AppendLine(" IM.Issuer_Name, NM.Product_Name AS Product_Name, NM.ISIN ");
                        SQL.AppendLine(",Convert(SMALLDATETIME, Convert(NVARCHAR(11),RS.RS_Schedule_Date, 106))  as 'EventDate'");
                        SQL.AppendLine(" ,ECM.Event_NAme as [EventName]  ");
                        SQL.AppendLine(" FROM");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_SCHEDULE RS WITH (NOLOCK),  ");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MASTER NM WITH (NOLOCK),  ");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_MASTER RM WITH (NOLOCK) , ");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Configuration_Master ECM WITH (NOLOCK) ");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC with(NOLOCK) ");
                        SQL.AppendLine(" Where");
                        // The subquery reads tranche_event_master without a lock hint and without
                        // an entity filter, so payment classes are the same for every entity.
                        SQL.AppendLine(" rm.RM_action_class in ( select TEM_Code from " + PELRORIO_DBN.Instance().CommonDBName + "..tranche_event_master where tem_payment_yn = 'Y')");
                        SQL.AppendLine(" AND RS.RS_RM_ID = RM.RM_ID  ");
                        SQL.AppendLine(" and nm.active_yn_flag = 'Y'");
                        SQL.AppendLine(" AND RM.RM_NOTE_MASTER_ID = NM.NOTE_MASTER_ID ");
                        SQL.AppendLine(" AND ECM.Event_NAme like '%PAYMENT%'  ");
                        SQL.AppendLine(" AND ECM.ECM_Entity_ID = @EntityID");
                        // The schedule date is reduced to its day before the range test, matching
                        // how FromDate and ToDate are treated.
                        SQL.AppendLine(" AND Convert(SMALLDATETIME, Convert(NVARCHAR(11), RS.RS_Schedule_Date, 106))   ");
                        SQL.AppendLine(" BETWEEN convert(datetime,convert(nvarchar(11),@FromDate)) ");
                        SQL.AppendLine(" AND convert(datetime,convert(nvarchar(11),@ToDate))  ");
                        SQL.AppendLine(" AND ECM.Active_YN = 'Y'");
                        SQL.AppendLine(" AND ECM.Display_YN = 'Y'");
                        SQL.AppendLine(" AND nm.type = SC.scheme_alias");
                        SQL.AppendLine(" AND nm.type NOT LIKE 'ELN%' ");
                        SQL.AppendLine(" AND sc.scheme_name = ecm.scheme_code");
                        SQL.AppendLine(" AND NM.Issuer=(case when  ISNUMERIC(NM.Issuer) = 0  then  cast (IM.Issuer_Name as nvarchar)  else  cast(IM.Issuer_Id as nvarchar) end ) ");
                        if (!string.IsNullOrEmpty(strEntityString.ToString()))
                        {
                            SQL.AppendLine(strEntityString.ToString());
                        }
                        SQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");
                        if (!string.IsNullOrEmpty(strSchembeCodeString.ToString()))
                        {
                            SQL.AppendLine(strSchembeCodeString.ToString());
                        }
                        if (!string.IsNullOrEmpty(strProductString.ToString()))
                        {
                            SQL.AppendLine(strProductString.ToString());
                        }
                        if (blnSelectedEvent == false)
                        {
                            continue;
                        }
                        else
                            break;

                    }
                    else if (oParameterForReportDataContracts.EventName.Trim().ToUpper() == "CALLABLE")
                    {
                        // Callable rows come from Tranche_Call_Put_Schedule entries with CP_Type
                        // 'Y', using CP_Action_Date as the event date and a configuration name
                        // containing 'Callable'.
                        SQL.AppendLine(" SELECT ");
                        SQL.AppendLine(" IM.Issuer_Name, NM.Product_Name AS Product_Name, NM.ISIN ");
                        SQL.AppendLine(",Convert(SMALLDATETIME, Convert(NVARCHAR(11),TCPS.CP_Action_Date , 106))  as 'EventDate'");
                        SQL.AppendLine(" ,'Callable' as [EventName] ");
                        SQL.AppendLine(" from   " + PELRORIO_DBN.Instance().CommonDBName + "..Tranche_Call_Put_Schedule TCPS with(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM with(NOLOCK) ,");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_configuration_master ECM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC with(NOLOCK) ");
                        SQL.AppendLine(" where  NM.Note_Master_ID = TCPS.CP_Note_Master_Id");
                        SQL.AppendLine(" and  convert(datetime,convert(nvarchar(11),TCPS.CP_Action_Date)) ");
                        SQL.AppendLine(" BETWEEN convert(datetime,convert(nvarchar(11),@FromDate))  ");
                        SQL.AppendLine(" AND convert(datetime,convert(nvarchar(11),@ToDate))  ");
                        // CP_Type separates the two kinds of schedule entry in one table: 'Y' rows
                        // feed this block and 'P' rows feed the Puttable block.
                        SQL.AppendLine("  AND TCPS.CP_Type = 'Y'");
                        SQL.AppendLine(" AND ECM.Event_Name like '%Callable%'");
                        SQL.AppendLine(" AND ECM.ECM_Entity_ID = @EntityID");
                        SQL.AppendLine(" AND ECM.Active_YN = 'Y'");
                        SQL.AppendLine(" AND ECM.Display_YN = 'Y'");
                        SQL.AppendLine(" AND nm.type = SC.scheme_alias");
                        SQL.AppendLine(" AND nm.type NOT LIKE 'ELN%' ");
                        SQL.AppendLine(" AND sc.scheme_name = ecm.scheme_code");
                        SQL.AppendLine(" AND NM.Issuer=(case when  ISNUMERIC(NM.Issuer) = 0  then  cast (IM.Issuer_Name as nvarchar)  else  cast(IM.Issuer_Id as nvarchar) end )");
                        if (!string.IsNullOrEmpty(strEntityString.ToString()))
                        {
                            SQL.AppendLine(strEntityString.ToString());
                        }
                        SQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");
                        if (!string.IsNullOrEmpty(strSchembeCodeString.ToString()))
                        {
                            SQL.AppendLine(strSchembeCodeString.ToString());
                        }
                        if (!string.IsNullOrEmpty(strProductString.ToString()))
                        {
                            SQL.AppendLine(strProductString.ToString());
                        }
                        if (blnSelectedEvent == false)
                        {
                            continue;
                        }
                        else
                            break;

                    }
                    else if (oParameterForReportDataContracts.EventName.Trim().ToUpper() == "PUTTABLE")
                    {
                        // Puttable rows use the same call/put schedule table with CP_Type 'P' and
                        // a configuration name containing 'Puttable'. Otherwise the block is the
                        // same as the callable one.
                        SQL.AppendLine(" SELECT ");
                        SQL.AppendLine(" IM.Issuer_Name, NM.Product_Name AS Product_Name, NM.ISIN ");
                        SQL.AppendLine(",Convert(SMALLDATETIME, Convert(NVARCHAR(11),TCPS.CP_Action_Date , 106))  as 'EventDate'");
                        SQL.AppendLine(" ,'Puttable' as [EventName] ");
                        SQL.AppendLine(" from   " + PELRORIO_DBN.Instance().CommonDBName + "..Tranche_Call_Put_Schedule TCPS with(NOLOCK)," + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master NM with(NOLOCK) ,");
                        SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_configuration_master ECM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM with(NOLOCK)");
                        SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC with(NOLOCK) ");
                        SQL.AppendLine(" where  NM.Note_Master_ID = TCPS.CP_Note_Master_Id");
                        SQL.AppendLine(" and  convert(datetime,convert(nvarchar(11),TCPS.CP_Action_Date)) ");
                        SQL.AppendLine(" BETWEEN convert(datetime,convert(nvarchar(11),@FromDate))  ");
                        SQL.AppendLine(" AND convert(datetime,convert(nvarchar(11),@ToDate))  ");
                        SQL.AppendLine("  AND TCPS.CP_Type = 'P'");
                        SQL.AppendLine(" AND ECM.Event_Name like '%Puttable%'");
                        SQL.AppendLine(" AND ECM.ECM_Entity_ID = @EntityID");
                        SQL.AppendLine(" AND ECM.Active_YN = 'Y'");
                        SQL.AppendLine(" AND ECM.Display_YN = 'Y'");
                        SQL.AppendLine(" AND nm.type = SC.scheme_alias");
                        SQL.AppendLine(" AND nm.type NOT LIKE 'ELN%' ");
                        SQL.AppendLine(" AND sc.scheme_name = ecm.scheme_code");
                        SQL.AppendLine(" AND NM.Issuer=(case when  ISNUMERIC(NM.Issuer) = 0  then  cast (IM.Issuer_Name as nvarchar)  else  cast(IM.Issuer_Id as nvarchar) end ) ");
                        if (!string.IsNullOrEmpty(strEntityString.ToString()))
                        {
                            SQL.AppendLine(strEntityString.ToString());
                        }
                        SQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");
                        if (!string.IsNullOrEmpty(strSchembeCodeString.ToString()))
                        {
                            SQL.AppendLine(strSchembeCodeString.ToString());
                        }
                        if (!string.IsNullOrEmpty(strProductString.ToString()))
                        {
                            SQL.AppendLine(strProductString.ToString());
                        }
                        if (blnSelectedEvent == false)
                        {
                            continue;
                        }
                        else
                            break;

                    }
                    else
                    {
                        // This else Code for value dates or Trade dates(Default codes)
                        StringBuilder strEventValue = new StringBuilder();
                        // Any other name, including an empty one, is looked up in
                        // tranche_Event_Master by long name, and a match sets IssuanceBased. This
                        // lookup runs a separate query on every pass that reaches this branch,
                        // before the report query itself runs.
                        strEventValue.AppendLine(" select TEM_CODE from " + PELRORIO_DBN.Instance().CommonDBName + "..tranche_Event_Master  ");
                        strEventValue.Append(" where TEM_LongName =@TEMLongName");
                        IDbDataParameter[] oEventParameters = new IDbDataParameter[1];
                        oEventParameters[0] = this.oConn.GetINParameter("@TEMLongName", oParameterForReportDataContracts.EventName, DbType.String);
                        DataTable dtEventValue = new DataTable();
                        bool IssuanceBased;
                        // Only the row count matters: one or more matching long names give true,
                        // and none gives false. The TEM_CODE values themselves are not kept.
                        if (oConn.GetDataTable(strEventValue.ToString(), oEventParameters).Rows.Count > 0)
                        {
                            IssuanceBased = true;
                        }
                        else
                        {
                            IssuanceBased=false;
                        }

                        // Both IssuanceBased branches append a rule-schedule block with the same
                        // tables and filters. Unlike the named blocks, ECM is not tied to the
                        // product's scheme or to an event name here. Every active, displayed
                        // configuration of the entity pairs with each schedule row and supplies
                        // the label.
                        if (IssuanceBased)
                        {
                            SQL.AppendLine(" SELECT ");
                            SQL.AppendLine(" IM.Issuer_Name, NM.Product_Name AS Product_Name, NM.ISIN ");
                            SQL.AppendLine(",Convert(SMALLDATETIME, Convert(NVARCHAR(11),RS.RS_Schedule_Date, 106))  as 'EventDate'");
                            SQL.AppendLine(", ECM.Event_NAme as [EventName] ");
                            SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_SCHEDULE RS WITH (NOLOCK),  ");
                            SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MASTER NM WITH (NOLOCK),  ");
                            SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_MASTER RM WITH (NOLOCK) , ");
                            SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Configuration_Master ECM WITH (NOLOCK) ");
                            SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM with(NOLOCK)");
                            SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC with(NOLOCK) ");
            
                            SQL.AppendLine(" Where");
                            SQL.AppendLine(" RS.RS_RM_ID = RM.RM_ID");
                            SQL.AppendLine(" AND RM.RM_NOTE_MASTER_ID = NM.NOTE_MASTER_ID ");
                            SQL.AppendLine(" AND Convert(SMALLDATETIME, Convert(NVARCHAR(11), RS.RS_Schedule_Date, 106))   ");
                            SQL.AppendLine(" BETWEEN convert(datetime,convert(nvarchar(11),@FromDate)) ");
                            SQL.AppendLine(" AND convert(datetime,convert(nvarchar(11),@ToDate))  ");
                            SQL.AppendLine(" AND ECM.Active_YN = 'Y'");
                            SQL.AppendLine(" AND ECM.Display_YN = 'Y'");
                            SQL.AppendLine(" AND nm.type = SC.scheme_alias");
                            SQL.AppendLine(" AND nm.type NOT LIKE 'ELN%' ");
                            SQL.AppendLine(" AND NM.Issuer=(case when  ISNUMERIC(NM.Issuer) = 0  then  cast (IM.Issuer_Name as nvarchar)  else  cast(IM.Issuer_Id as nvarchar) end ) ");
                            if (!string.IsNullOrEmpty(strEntityString.ToString()))
                            {
                                SQL.AppendLine(strEntityString.ToString());
                            }
                            // The entity is applied twice in this block: NM.Entity_ID through
                            // strEntityString and ECM.ECM_Entity_ID here, both bound to @EntityID.
                            SQL.AppendLine(" AND ECM.ECM_Entity_ID = @EntityID");
                            SQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");
                            if (!string.IsNullOrEmpty(strSchembeCodeString.ToString()))
                            {
                                SQL.AppendLine(strSchembeCodeString.ToString());
                            }
                            if (!string.IsNullOrEmpty(strProductString.ToString()))
                            {
                                SQL.AppendLine(strProductString.ToString());
                            }
                            if (blnSelectedEvent == false)
                            {
                                continue;
                            }
                            else
                                break;

                        }
                        else
                        {
                            SQL.AppendLine(" SELECT ");
                            SQL.AppendLine(" IM.Issuer_Name, NM.Product_Name AS Product_Name, NM.ISIN ");
                            SQL.AppendLine(",Convert(SMALLDATETIME, Convert(NVARCHAR(11),RS.RS_Schedule_Date, 106))  as 'EventDate'");
                            SQL.AppendLine(",ECM.Event_NAme as [EventName] ");
                            SQL.AppendLine(" FROM  " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_SCHEDULE RS WITH (NOLOCK),  ");
                            SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..NOTE_MASTER NM WITH (NOLOCK),  ");
                            SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_MASTER RM WITH (NOLOCK) , ");
                            SQL.AppendLine(" " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Configuration_Master ECM WITH (NOLOCK) ");
                            SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM with(NOLOCK)");
                            SQL.AppendLine(", " + PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes SC with(NOLOCK) ");
                            SQL.AppendLine(" Where");
                            SQL.AppendLine(" RS.RS_RM_ID = RM.RM_ID");
                            SQL.AppendLine(" AND RM.RM_NOTE_MASTER_ID = NM.NOTE_MASTER_ID ");
                            SQL.AppendLine(" AND Convert(SMALLDATETIME, Convert(NVARCHAR(11), RS.RS_Schedule_Date, 106))   ");
                            SQL.AppendLine(" BETWEEN convert(datetime,convert(nvarchar(11),@FromDate)) ");
                            SQL.AppendLine(" AND convert(datetime,convert(nvarchar(11),@ToDate))  ");
                            SQL.AppendLine(" AND ECM.Active_YN = 'Y'");
                            SQL.AppendLine(" AND ECM.Display_YN = 'Y'");
                            SQL.AppendLine(" AND nm.type = SC.scheme_alias ");
                            SQL.AppendLine(" AND nm.type NOT LIKE 'ELN%' ");
                            SQL.AppendLine(" AND NM.Issuer=(case when  ISNUMERIC(NM.Issuer) = 0  then  cast (IM.Issuer_Name as nvarchar)  else  cast(IM.Issuer_Id as nvarchar) end ) ");
                            if (!string.IsNullOrEmpty(strEntityString.ToString()))
                            {
                                SQL.AppendLine(strEntityString.ToString());
                            }
                            SQL.AppendLine(" AND ECM.ECM_Entity_ID = @EntityID");
                            SQL.AppendLine(" AND NM.Active_YN_Flag = 'Y'");
                            if (!string.IsNullOrEmpty(strSchembeCodeString.ToString()))
                            {
                                SQL.AppendLine(strSchembeCodeString.ToString());
                            }
                            if (!string.IsNullOrEmpty(strProductString.ToString()))
                            {
                                SQL.AppendLine(strProductString.ToString());
                            }
                        }
                        // Reached only from the non-issuance path. It ends the loop after one
                        // block when an event is selected, just as the other branches do with
                        // their own break.
                        if (blnSelectedEvent == true)
                        {
                            break;
                        }
                    }
                }
                // Parameters are bound once after the loop. Every block uses the same names, so
                // one set serves the whole UNION.
                oParameters[0] = this.oConn.GetINParameter("@EntityID", oParameterForReportDataContracts.EntityID, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@strProductID", oParameterForReportDataContracts.ProductID, DbType.String);
                // Dates are sent as text in dd-MMM-yyyy form, using the current culture's month
                // abbreviations, and converted back by convert(datetime, ...) in SQL. The
                // 11-character text fits the nvarchar(11) casts.
                oParameters[2] = this.oConn.GetINParameter("@FromDate", oParameterForReportDataContracts.FromDate.ToString("dd-MMM-yyyy"), DbType.String);
                oParameters[3] = this.oConn.GetINParameter("@ToDate", oParameterForReportDataContracts.ToDate.ToString("dd-MMM-yyyy"), DbType.String);
                // @EventName gets whatever EventName holds after the loop: the selected name, or
                // the last list entry processed, with null entries turned into "".
                oParameters[4] = this.oConn.GetINParameter("@EventName", oParameterForReportDataContracts.EventName, DbType.String);
                oParameters[5] = this.oConn.GetINParameter("@strSchemeCode", oParameterForReportDataContracts.SchemeCode, DbType.String);

                // If the loop produced no block, the command text is empty when it reaches
                // GetDataTable.
                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetEventTrancheDataForReport' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <Summary>
        /// Description: This is to read all product selected event 
        /// </Summary>
        public DataTable ReadAllProductSelectedEvent(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            // Sends the calendar filters for a selected event to
            // USP_EventCalendar_ReadAllProductSelectedEventData and returns its rows.
            // GET_EventName runs first for the event name, and the last row's ECM_ID is kept in
            // strissuancebased_event. That call also replaces this.oConn and this.SQL, so the
            // parameters below are built with the accessor it left behind.
            string strEventCode = string.Empty;
            string strissuancebased_event = string.Empty;

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string calendarview = string.Empty;
                string strEventCode_ECM_ID = string.Empty;
                string Str = string.Empty;
                string Strr = string.Empty;
                IDbDataParameter[] oParameters = new IDbDataParameter[22];
                DataTable dtHasCPS = new DataTable();
                DataTable dtHasRule = new DataTable();

                // The contract's EventName is the key passed to GET_EventName, which compares it
                // with Event_Configuration_Master.Event_name.
                strEventCode = oParameterForReadAllProductAllEventContracts.EventName;

                // If GET_EventName returns several rows, only the last row's ECM_ID remains. With
                // no rows, the value stays empty.
                foreach (DataRow dcds in GET_EventName(strEventCode).Rows)
                {
                    strissuancebased_event = System.Convert.ToString(dcds["ECM_ID"]);

                }
                #region USP_EventCalendar_ReadAllProductSelectedEventData Parameter
                oParameters[0] = this.oConn.GetINParameter("@strProductID", oParameterForReadAllProductAllEventContracts.ProductID, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@SchemeCode ", oParameterForReadAllProductAllEventContracts.SchemeCode, DbType.String);
                oParameters[2] = this.oConn.GetINParameter("@Frequency", oParameterForReadAllProductAllEventContracts.Frequency, DbType.String);
                // The yyy pattern pads the year to at least three digits, so a four-digit year
                // prints the same as with yyyy.
                oParameters[3] = this.oConn.GetINParameter("@FromDate", oParameterForReadAllProductAllEventContracts.FromDate.ToString("dd-MMM-yyy"), DbType.String);
                oParameters[4] = this.oConn.GetINParameter("@ToDate", oParameterForReadAllProductAllEventContracts.ToDate.ToString("dd-MMM-yyyy"), DbType.String);
                oParameters[5] = this.oConn.GetINParameter("@EventName", oParameterForReadAllProductAllEventContracts.EventName, DbType.String);
                oParameters[6] = this.oConn.GetINParameter("@EntityID", oParameterForReadAllProductAllEventContracts.EntityID, DbType.String);
                oParameters[7] = this.oConn.GetINParameter("@ProductName", oParameterForReadAllProductAllEventContracts.ProductName, DbType.String);
                oParameters[8] = this.oConn.GetINParameter("@strEventgrouping", oParameterForReadAllProductAllEventContracts.strEventgrouping, DbType.String);
                oParameters[9] = this.oConn.GetINParameter("@Processed ", oParameterForReadAllProductAllEventContracts.Processed, DbType.String);
                // A null or empty EventNameActual is sent as an empty string rather than null.
                if (string.IsNullOrEmpty(oParameterForReadAllProductAllEventContracts.EventNameActual))
                { oParameters[10] = this.oConn.GetINParameter("@EventNameActual ", "", DbType.String); }
                else
                { oParameters[10] = this.oConn.GetINParameter("@EventNameActual ", oParameterForReadAllProductAllEventContracts.EventNameActual, DbType.String); }
                oParameters[11] = this.oConn.GetINParameter("@CboDailyValue", oParameterForReadAllProductAllEventContracts.CboDailyValue, DbType.String);
                // chkLauchedProdState is turned into text with ToString, so a Boolean value
                // arrives as "True" or "False".
                oParameters[12] = this.oConn.GetINParameter("@chkLauchedProdState ", oParameterForReadAllProductAllEventContracts.chkLauchedProdState.ToString(), DbType.String);
                oParameters[13] = this.oConn.GetINParameter("@cboShowEvents ", oParameterForReadAllProductAllEventContracts.cboShowEvents, DbType.String);
                oParameters[14] = this.oConn.GetINParameter("@CboDealValue", oParameterForReadAllProductAllEventContracts.CboDealValue, DbType.String);
                // In this method the group name comes from the contract's Str_Event_Group_Name.
                // The display and _CA variants send the ECM_ID found by GET_EventName instead.
                oParameters[15] = this.oConn.GetINParameter("@Str_Event_Group_Name", oParameterForReadAllProductAllEventContracts.Str_Event_Group_Name, DbType.String);
                oParameters[16] = this.oConn.GetINParameter("@cboIssuer", oParameterForReadAllProductAllEventContracts.cboIssuer, DbType.String);
                oParameters[17] = this.oConn.GetINParameter("@sendEmail", oParameterForReadAllProductAllEventContracts.sendEmail, DbType.String);
                oParameters[18] = this.oConn.GetINParameter("@cboTemplate", oParameterForReadAllProductAllEventContracts.cboTemplate, DbType.String);
                oParameters[19] = this.oConn.GetINParameter("@cboRM", oParameterForReadAllProductAllEventContracts.cboRM, DbType.String);
                oParameters[20] = this.oConn.GetINParameter("@cboCustid", oParameterForReadAllProductAllEventContracts.cboCustid, DbType.String);
                #endregion

                return oConn.GetDataTableFromStProc("USP_EventCalendar_ReadAllProductSelectedEventData", oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'ReadAllProductSelectedEvent' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        public DataTable ReadAllProductSelectedEventdisplay(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            string strEventCode = string.Empty;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string calendarview = string.Empty;
                string strEventCode_ECM_ID = string.Empty;
                string Str = string.Empty;
                string Strr = string.Empty;
                IDbDataParameter[] oParameters = new IDbDataParameter[22];
                DataTable dtHasCPS = new DataTable();
                DataTable dtHasRule = new DataTable();
                string strissuancebased_event = string.Empty;

                strEventCode = oParameterForReadAllProductAllEventContracts.EventName;


                // GET_EventName replaces this.oConn and this.SQL. The parameters below are built
                // with the accessor it left in oConn.
                foreach (DataRow dcds in GET_EventName(strEventCode).Rows)
                {

                    strissuancebased_event = System.Convert.ToString(dcds["ECM_ID"]);


                }

                #region USP_EventCalendar_ReadAllProductSelectedEventData Parameter
                oParameters[0] = this.oConn.GetINParameter("@strProductID", oParameterForReadAllProductAllEventContracts.ProductID, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@SchemeCode ", oParameterForReadAllProductAllEventContracts.SchemeCode, DbType.String);
                oParameters[2] = this.oConn.GetINParameter("@Frequency", oParameterForReadAllProductAllEventContracts.Frequency, DbType.String);
                oParameters[3] = this.oConn.GetINParameter("@FromDate", oParameterForReadAllProductAllEventContracts.FromDate.ToString("dd-MMM-yyy"), DbType.String);
                oParameters[4] = this.oConn.GetINParameter("@ToDate", oParameterForReadAllProductAllEventContracts.ToDate.ToString("dd-MMM-yyyy"), DbType.String);
                oParameters[5] = this.oConn.GetINParameter("@EventName", oParameterForReadAllProductAllEventContracts.EventName, DbType.String);
                oParameters[6] = this.oConn.GetINParameter("@EntityID", oParameterForReadAllProductAllEventContracts.EntityID, DbType.String);
                oParameters[7] = this.oConn.GetINParameter("@ProductName", oParameterForReadAllProductAllEventContracts.ProductName, DbType.String);
                oParameters[8] = this.oConn.GetINParameter("@strEventgrouping", oParameterForReadAllProductAllEventContracts.strEventgrouping, DbType.String);
                oParameters[9] = this.oConn.GetINParameter("@Processed ", oParameterForReadAllProductAllEventContracts.Processed, DbType.String);
                if (string.IsNullOrEmpty(oParameterForReadAllProductAllEventContracts.EventNameActual))
                { oParameters[10] = this.oConn.GetINParameter("@EventNameActual ", "", DbType.String); }
                else
                { oParameters[10] = this.oConn.GetINParameter("@EventNameActual ", oParameterForReadAllProductAllEventContracts.EventNameActual, DbType.String); }
                oParameters[11] = this.oConn.GetINParameter("@CboDailyValue", oParameterForReadAllProductAllEventContracts.CboDailyValue, DbType.String);
                oParameters[12] = this.oConn.GetINParameter("@chkLauchedProdState ", oParameterForReadAllProductAllEventContracts.chkLauchedProdState.ToString(), DbType.String);
                oParameters[13] = this.oConn.GetINParameter("@cboShowEvents ", oParameterForReadAllProductAllEventContracts.cboShowEvents, DbType.String);
                oParameters[14] = this.oConn.GetINParameter("@CboDealValue", oParameterForReadAllProductAllEventContracts.CboDealValue, DbType.String);
                // Empty when GET_EventName found no row for the event name. With several rows, the
                // last row's group name is sent.
                oParameters[15] = this.oConn.GetINParameter("@Str_Event_Group_Name", strissuancebased_event, DbType.String);
                oParameters[16] = this.oConn.GetINParameter("@cboIssuer", oParameterForReadAllProductAllEventContracts.cboIssuer, DbType.String);
                oParameters[17] = this.oConn.GetINParameter("@sendEmail", oParameterForReadAllProductAllEventContracts.sendEmail, DbType.String);
                oParameters[18] = this.oConn.GetINParameter("@cboTemplate", oParameterForReadAllProductAllEventContracts.cboTemplate, DbType.String);
                oParameters[19] = this.oConn.GetINParameter("@cboRM", oParameterForReadAllProductAllEventContracts.cboRM, DbType.String);
                oParameters[20] = this.oConn.GetINParameter("@cboCustid", oParameterForReadAllProductAllEventContracts.cboCustid, DbType.String);

                #endregion

                return oConn.GetDataTableFromStProc("USP_EventCalendar_SelectedEvent", oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'ReadAllProductSelectedEvent' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Same lookup and parameters as ReadAllProductSelectedEventdisplay, including the
        /// looked-up group name, but the call goes to
        /// USP_EventCalendar_ReadAllProductSelectedEvent_CA.
        /// </summary>
        public DataTable ReadAllProductSelectedEvent_CA(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            string strEventCode = string.Empty;

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string calendarview = string.Empty;
                string strEventCode_ECM_ID = string.Empty;
                string Str = string.Empty;
                string Strr = string.Empty;
                string strissuancebased_event = string.Empty;
                IDbDataParameter[] oParameters = new IDbDataParameter[22];
                DataTable dtHasCPS = new DataTable();
                DataTable dtHasRule = new DataTable();

                strEventCode = oParameterForReadAllProductAllEventContracts.EventName;

                // The last matching row's ECM_ID becomes the group name. It stays empty when the
                // event name is not configured.
                foreach (DataRow dcds in GET_EventName(strEventCode).Rows)
                {
                    strissuancebased_event = System.Convert.ToString(dcds["ECM_ID"]);

                }
                #region USP_EventCalendar_ReadAllProductSelectedEvent_CA Parameter
                oParameters[0] = this.oConn.GetINParameter("@strProductID", oParameterForReadAllProductAllEventContracts.ProductID, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@SchemeCode ", oParameterForReadAllProductAllEventContracts.SchemeCode, DbType.String);
                oParameters[2] = this.oConn.GetINParameter("@Frequency", oParameterForReadAllProductAllEventContracts.Frequency, DbType.String);
                oParameters[3] = this.oConn.GetINParameter("@FromDate", oParameterForReadAllProductAllEventContracts.FromDate.ToString("dd-MMM-yyy"), DbType.String);
                oParameters[4] = this.oConn.GetINParameter("@ToDate", oParameterForReadAllProductAllEventContracts.ToDate.ToString("dd-MMM-yyyy"), DbType.String);
                oParameters[5] = this.oConn.GetINParameter("@EventName", oParameterForReadAllProductAllEventContracts.EventName, DbType.String);
                oParameters[6] = this.oConn.GetINParameter("@EntityID", oParameterForReadAllProductAllEventContracts.EntityID, DbType.String);
                oParameters[7] = this.oConn.GetINParameter("@ProductName", oParameterForReadAllProductAllEventContracts.ProductName, DbType.String);
                oParameters[8] = this.oConn.GetINParameter("@strEventgrouping", oParameterForReadAllProductAllEventContracts.strEventgrouping, DbType.String);
                oParameters[9] = this.oConn.GetINParameter("@Processed ", oParameterForReadAllProductAllEventContracts.Processed, DbType.String);
                if (string.IsNullOrEmpty(oParameterForReadAllProductAllEventContracts.EventNameActual))
                { oParameters[10] = this.oConn.GetINParameter("@EventNameActual ", "", DbType.String); }
                else
                { oParameters[10] = this.oConn.GetINParameter("@EventNameActual ", oParameterForReadAllProductAllEventContracts.EventNameActual, DbType.String); }
                oParameters[11] = this.oConn.GetINParameter("@CboDailyValue", oParameterForReadAllProductAllEventContracts.CboDailyValue, DbType.String);
                oParameters[12] = this.oConn.GetINParameter("@chkLauchedProdState ", oParameterForReadAllProductAllEventContracts.chkLauchedProdState.ToString(), DbType.String);
                oParameters[13] = this.oConn.GetINParameter("@cboShowEvents ", oParameterForReadAllProductAllEventContracts.cboShowEvents, DbType.String);
                oParameters[14] = this.oConn.GetINParameter("@CboDealValue", oParameterForReadAllProductAllEventContracts.CboDealValue, DbType.String);
                oParameters[15] = this.oConn.GetINParameter("@Str_Event_Group_Name", strissuancebased_event, DbType.String);
                oParameters[16] = this.oConn.GetINParameter("@cboIssuer", oParameterForReadAllProductAllEventContracts.cboIssuer, DbType.String);
                oParameters[17] = this.oConn.GetINParameter("@sendEmail", oParameterForReadAllProductAllEventContracts.sendEmail, DbType.String);
                oParameters[18] = this.oConn.GetINParameter("@cboTemplate", oParameterForReadAllProductAllEventContracts.cboTemplate, DbType.String);
                oParameters[19] = this.oConn.GetINParameter("@cboRM", oParameterForReadAllProductAllEventContracts.cboRM, DbType.String);
                oParameters[20] = this.oConn.GetINParameter("@cboCustid", oParameterForReadAllProductAllEventContracts.cboCustid, DbType.String);
                #endregion

                return oConn.GetDataTableFromStProc("USP_EventCalendar_ReadAllProductSelectedEvent_CA", oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'ReadAllProductSelectedEvent' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
        /// <Summary>
        /// Description: This is to read all product all event 
        /// </Summary>
        public DataTable ReadAllProductAllEvent(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            // Sends the calendar filters for all events to
            // USP_EventCalendar_ReadAllProductAllEvent. Unlike the selected-event methods, it
            // makes no GET_EventName lookup. EventNameActual and Str_Event_Group_Name come
            // straight from the contract, in different slots.
            try
            {

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string calendarview = string.Empty;
                string strEventCode = string.Empty;
                string strEventCode_ECM_ID = string.Empty;
                IDbDataParameter[] oParameters = new IDbDataParameter[22];
                DataTable dtHasCPS = new DataTable();
                #region USP_EventCalendar Parameter
                oParameters[0] = this.oConn.GetINParameter("@strProductID", oParameterForReadAllProductAllEventContracts.ProductID, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@SchemeCode", oParameterForReadAllProductAllEventContracts.SchemeCode, DbType.String);
                oParameters[2] = this.oConn.GetINParameter("@Frequency", oParameterForReadAllProductAllEventContracts.Frequency, DbType.String);
                // Both dates use the full dd-MMM-yyyy pattern here.
                oParameters[3] = this.oConn.GetINParameter("@FromDate", oParameterForReadAllProductAllEventContracts.FromDate.ToString("dd-MMM-yyyy"), DbType.String);
                oParameters[4] = this.oConn.GetINParameter("@ToDate", oParameterForReadAllProductAllEventContracts.ToDate.ToString("dd-MMM-yyyy"), DbType.String);
                oParameters[5] = this.oConn.GetINParameter("@EventName", oParameterForReadAllProductAllEventContracts.EventName, DbType.String);
                oParameters[6] = this.oConn.GetINParameter("@EntityID", oParameterForReadAllProductAllEventContracts.EntityID, DbType.String);
                oParameters[7] = this.oConn.GetINParameter("@ProductName", oParameterForReadAllProductAllEventContracts.ProductName, DbType.String);
                oParameters[8] = this.oConn.GetINParameter("@strEventgrouping", oParameterForReadAllProductAllEventContracts.strEventgrouping, DbType.String);
                oParameters[9] = this.oConn.GetINParameter("@Processed ", oParameterForReadAllProductAllEventContracts.Processed, DbType.String);
                oParameters[10] = this.oConn.GetINParameter("@CboDailyValue", oParameterForReadAllProductAllEventContracts.CboDailyValue, DbType.String);
                oParameters[11] = this.oConn.GetINParameter("@chkLauchedProdState ", oParameterForReadAllProductAllEventContracts.chkLauchedProdState.ToString(), DbType.String);
                oParameters[12] = this.oConn.GetINParameter("@cboShowEvents ", oParameterForReadAllProductAllEventContracts.cboShowEvents, DbType.String);
                oParameters[13] = this.oConn.GetINParameter("@CboDealValue", oParameterForReadAllProductAllEventContracts.CboDealValue, DbType.String);

                oParameters[14] = this.oConn.GetINParameter("@cboIssuer", oParameterForReadAllProductAllEventContracts.cboIssuer, DbType.String);
                oParameters[15] = this.oConn.GetINParameter("@sendEmail", oParameterForReadAllProductAllEventContracts.sendEmail, DbType.String);
                oParameters[16] = this.oConn.GetINParameter("@cboTemplate", oParameterForReadAllProductAllEventContracts.cboTemplate, DbType.String);
                // EventNameActual is passed as it is, null included. The selected-event methods
                // replace a null or empty value with "".
                oParameters[17] = this.oConn.GetINParameter("@EventNameActual", oParameterForReadAllProductAllEventContracts.EventNameActual, DbType.String);
                oParameters[18] = this.oConn.GetINParameter("@Str_Event_Group_Name", oParameterForReadAllProductAllEventContracts.Str_Event_Group_Name, DbType.String);

                oParameters[19] = this.oConn.GetINParameter("@cboRM", oParameterForReadAllProductAllEventContracts.cboRM, DbType.String);
                oParameters[20] = this.oConn.GetINParameter("@cboCustid", oParameterForReadAllProductAllEventContracts.cboCustid, DbType.String);
                
                // @cboViewby is added only when cboViewBy is not the empty string. A null value
                // also passes this test and is bound as null.
                if (oParameterForReadAllProductAllEventContracts.cboViewBy != "")
                {
                    oParameters[21] = this.oConn.GetINParameter("@cboViewby", oParameterForReadAllProductAllEventContracts.cboViewBy, DbType.String);
                }
                #endregion
                return oConn.GetDataTableFromStProc("USP_EventCalendar_ReadAllProductAllEvent", oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'ReadAllProductAllEvent' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        public DataTable ReadAllProductAllEventdisplay(ParameterForReadAllProductAllEventContracts oParameterForReadAllProductAllEventContracts, string[] oEventList, string[] oGroupEvent)
        {
            // Binds the same 21 parameters as ReadAllProductAllEvent, without the optional
            // @cboViewby, and calls USP_EventCalendar.
            try
            {

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string calendarview = string.Empty;
                string strEventCode = string.Empty;
                string strEventCode_ECM_ID = string.Empty;
                IDbDataParameter[] oParameters = new IDbDataParameter[22];
                DataTable dtHasCPS = new DataTable();
                #region USP_EventCalendar Parameter
                oParameters[0] = this.oConn.GetINParameter("@strProductID", oParameterForReadAllProductAllEventContracts.ProductID, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@SchemeCode", oParameterForReadAllProductAllEventContracts.SchemeCode, DbType.String);
                oParameters[2] = this.oConn.GetINParameter("@Frequency", oParameterForReadAllProductAllEventContracts.Frequency, DbType.String);
                oParameters[3] = this.oConn.GetINParameter("@FromDate", oParameterForReadAllProductAllEventContracts.FromDate.ToString("dd-MMM-yyyy"), DbType.String);
                oParameters[4] = this.oConn.GetINParameter("@ToDate", oParameterForReadAllProductAllEventContracts.ToDate.ToString("dd-MMM-yyyy"), DbType.String);
                oParameters[5] = this.oConn.GetINParameter("@EventName", oParameterForReadAllProductAllEventContracts.EventName, DbType.String);
                oParameters[6] = this.oConn.GetINParameter("@EntityID", oParameterForReadAllProductAllEventContracts.EntityID, DbType.String);
                oParameters[7] = this.oConn.GetINParameter("@ProductName", oParameterForReadAllProductAllEventContracts.ProductName, DbType.String);
                oParameters[8] = this.oConn.GetINParameter("@strEventgrouping", oParameterForReadAllProductAllEventContracts.strEventgrouping, DbType.String);
                oParameters[9] = this.oConn.GetINParameter("@Processed ", oParameterForReadAllProductAllEventContracts.Processed, DbType.String);
                oParameters[10] = this.oConn.GetINParameter("@CboDailyValue", oParameterForReadAllProductAllEventContracts.CboDailyValue, DbType.String);
                oParameters[11] = this.oConn.GetINParameter("@chkLauchedProdState ", oParameterForReadAllProductAllEventContracts.chkLauchedProdState.ToString(), DbType.String);
                oParameters[12] = this.oConn.GetINParameter("@cboShowEvents ", oParameterForReadAllProductAllEventContracts.cboShowEvents, DbType.String);
                oParameters[13] = this.oConn.GetINParameter("@CboDealValue", oParameterForReadAllProductAllEventContracts.CboDealValue, DbType.String);

                oParameters[14] = this.oConn.GetINParameter("@cboIssuer", oParameterForReadAllProductAllEventContracts.cboIssuer, DbType.String);
                oParameters[15] = this.oConn.GetINParameter("@sendEmail", oParameterForReadAllProductAllEventContracts.sendEmail, DbType.String);
                oParameters[16] = this.oConn.GetINParameter("@cboTemplate", oParameterForReadAllProductAllEventContracts.cboTemplate, DbType.String);
                oParameters[17] = this.oConn.GetINParameter("@EventNameActual", oParameterForReadAllProductAllEventContracts.EventNameActual, DbType.String);
                oParameters[18] = this.oConn.GetINParameter("@Str_Event_Group_Name", oParameterForReadAllProductAllEventContracts.Str_Event_Group_Name, DbType.String);

                oParameters[19] = this.oConn.GetINParameter("@cboRM", oParameterForReadAllProductAllEventContracts.cboRM, DbType.String);
                oParameters[20] = this.oConn.GetINParameter("@cboCustid", oParameterForReadAllProductAllEventContracts.cboCustid, DbType.String);
                #endregion
                return oConn.GetDataTableFromStProc("USP_EventCalendar", oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'ReadAllProductAllEvent' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
        public DataTable ReadAllProductAllEvent_CA(string NotemasterID, string STock, string CustomerID, string DateType, string From, string To, string Template_Name)
        {

            // Passes the stock, customer, date type, range bounds, template name and entity values
            // as the caller's own strings to USP_Get_Data_CRPACT_EVTCAL. No date formatting
            // happens here, so From and To must already be in a form the procedure accepts.
            try
            {

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                string calendarview = string.Empty;
                string strEventCode = string.Empty;
                string strEventCode_ECM_ID = string.Empty;
                IDbDataParameter[] oParameters = new IDbDataParameter[6];
                DataTable dtHasCPS = new DataTable();
                #region USP_EventCalendar Parameter
                oParameters[0] = this.oConn.GetINParameter("@STock", STock, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                oParameters[2] = this.oConn.GetINParameter("@DateType", DateType, DbType.String);
                oParameters[3] = this.oConn.GetINParameter("@From", From, DbType.String);
                oParameters[4] = this.oConn.GetINParameter("@To", To, DbType.String);
                oParameters[5] = this.oConn.GetINParameter("@Template_Name", Template_Name, DbType.String);
                #endregion

                return oConn.GetDataTableFromStProc("USP_Get_Data_CRPACT_EVTCAL", oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'ReadAllProductAllEvent' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }

        }
        public DataTable GetProductColumnValue(ParameterProductColumnValueContracts oParameterProductColumnValueContracts)
        {
            // Reads one row of a per-template table. The table name comes from TemplateCode and is
            // placed in square brackets under the PelroRioApp schema. The row is chosen by sr_no,
            // which is bound as @TemplateSrNo.
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[2];

                // Each ] is doubled so the name cannot end the bracketed identifier early: AB]C
                // becomes [AB]]C], which SQL Server reads as the single name AB]C. A null
                // TemplateCode fails at Replace and surfaces as a FaultException.
                SQL.AppendLine("Select * from PelroRioApp.[" + oParameterProductColumnValueContracts.TemplateCode.Replace("]", "]]") + "] WHERE sr_no=@TemplateSrNo");
                oParameters[0] = this.oConn.GetINParameter("@TemplateCode", oParameterProductColumnValueContracts.TemplateCode, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@TemplateSrNo", oParameterProductColumnValueContracts.TemplateSrNo, DbType.String);


                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {


                this.oLogger.LogErrorMessage("Error in function 'GetProductColumnValue' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <Summary>
        /// Description: This is to read products column Information
        /// </Summary>
        public DataTable GetProductColumnData(ParameterProductColumnValueContracts oParameterProductColumnValueContracts)
        {
            // Asks Event_calendar_ProductDetails for a product's details. The same TemplateID is
            // sent as both @UA_Template_ID and @RM_Template_ID, along with the serial number and
            // the template code.
            try
            {
                if (this.oLogger != null)
                    this.oLogger.LogInformationMessage("Product Deatils reading started.");
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParameters = new IDbDataParameter[4];
                oParameters[0] = this.oConn.GetINParameter("@UA_Template_ID", oParameterProductColumnValueContracts.TemplateID, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@RM_Template_ID", oParameterProductColumnValueContracts.TemplateID, DbType.String);
                oParameters[2] = this.oConn.GetINParameter("@Sr_No", oParameterProductColumnValueContracts.TemplateSrNo, DbType.String);
                oParameters[3] = this.oConn.GetINParameter("@TemplateCode", oParameterProductColumnValueContracts.TemplateCode, DbType.String);

                return oConn.GetDataTableFromStProc("Event_calendar_ProductDetails", oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetProductColumnData' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // The finally block clears oConn on every exit path, including after a successful
                // return.
                oConn = null;
            }
        }
        /// <Summary>
        /// Description: Below function is going to read  Documents which are generated.
        /// </Summary>
        public DataTable DB_Fill_Grid_DocumentViewer(string noteMasterId, string customerId, string UserID)
        {
            // Returns the generated documents for a product and customer, for the given login id,
            // through USP_UCP_DocumentViewerTab. Unlike the earlier query methods, failures are
            // rethrown as the original exception rather than wrapped in a FaultException.
            string strASDM_Privilege = string.Empty;
            string strSQL = string.Empty;
            try
            {


                IDbDataParameter[] oParameters = new IDbDataParameter[4];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The array has four slots and three are filled: customer, product and login.
                oParameters[0] = this.oConn.GetINParameter("@customerId", customerId, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@noteMasterId", noteMasterId, DbType.String);
                oParameters[2] = this.oConn.GetINParameter("@loginId", UserID, DbType.String);

                return this.oConn.GetDataTableFromStProc("USP_UCP_DocumentViewerTab", oParameters);

            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_Fill_Grid_DocumentViewer' " + ex.ToString());
                throw ex;
            }
            finally
            {
                oConn = null;
            }

        }

        public DataTable DB_Fill_DocumentHistory(string DGTID, string strUseDocgenDBForDocumentTracking, string UserID)
        {
            // Returns the history of one generated-document id for the login through
            // usp_UCP_DocumentHistoryViewerTab. The array is created with four slots and resized
            // to exactly the two parameters sent.
            string strASDM_Privilege = string.Empty;
            try
            {
                IDbDataParameter[] oParameters = new IDbDataParameter[4];
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                Array.Resize(ref oParameters, 2);
                oParameters[0] = this.oConn.GetINParameter("@DGTID", DGTID, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@loginId", UserID, DbType.String);

                return this.oConn.GetDataTableFromStProc("usp_UCP_DocumentHistoryViewerTab", oParameters);

            }
            catch (Exception ex)
            {
                
                this.oLogger.LogErrorMessage("Error in function 'DB_Fill_DocumentHistory' " + ex.ToString());
                throw ex;
            }
            finally
            {
                oConn = null;
            }

        }


        public DataTable DB_Get_DocumentDetails(string link, string docType, string strUseDocgenDBForDocumentTracking, string noteMasterId, string customerId, string dealNo, string DVH_ID, string UserID)
        {
             // Sends the link, document type, history id, product, deal, customer and login to
             // usp_UCP_DocumentDetailsTab and returns the procedure's rows. Errors are logged and
             // rethrown unchanged.
             string strASDM_Privilege = string.Empty;
            string strSQL = string.Empty;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[7];

                Array.Resize(ref oParameters, 7);

                oParameters[0] = this.oConn.GetINParameter("@link", link, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@docType", docType, DbType.String); 
                oParameters[2] = this.oConn.GetINParameter("@DVH_ID", DVH_ID, DbType.String);
                oParameters[3] = this.oConn.GetINParameter("@Note_masterId", noteMasterId, DbType.String);
                oParameters[4] = this.oConn.GetINParameter("@Note_deal_No", dealNo, DbType.String);
                oParameters[5] = this.oConn.GetINParameter("@Customer_Id", customerId, DbType.String);
                oParameters[6] = this.oConn.GetINParameter("@loginId", UserID, DbType.String);
                

                return this.oConn.GetDataTableFromStProc("usp_UCP_DocumentDetailsTab", oParameters);
               
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_Get_DocumentDetails' " + ex.ToString());
                throw ex;
            }
            finally
            {
                oConn = null;
            }

        }
        
        public DataTable DB_AdvancedMode_getProductDetails(string cboProcessingMode, string EntityId,
          string ActionClass, string ProcessingDate, string note_Master_id)
        {
            // Calls usp_Get_EVTCAL_Data_V45 with the common database name sent as a data value.
            // The processing mode, entity, action class, processing date and product id go as
            // strings.
            string strASDM_Privilege = string.Empty;
            string strSQL = string.Empty;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParameters = new IDbDataParameter[7];
               
                oParameters[0] = this.oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@ProcessingMode", cboProcessingMode, DbType.String);
                oParameters[2] = this.oConn.GetINParameter("@EntityID", EntityId, DbType.String);
                oParameters[3] = this.oConn.GetINParameter("@ActionClass", ActionClass, DbType.String);
                oParameters[4] = this.oConn.GetINParameter("@ProcessingDate", ProcessingDate, DbType.String);
                // Declared as an Int32 output parameter with size 10. Only the returned rows leave
                // this method.
                oParameters[5] = this.oConn.GetOUTParameter("@ErrorNumber", 10, DbType.Int32);
                oParameters[6] = this.oConn.GetINParameter("@NoteMasterID", note_Master_id, DbType.String); 

                return this.oConn.GetDataTableFromStProc("usp_Get_EVTCAL_Data_V45", oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_AdvancedMode_getProductDetails' " + ex.ToString());
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }
        public DataTable DB_Get_CustomerCptyName(string noteMasterId, string UCP_UseCustomerFromROHinEventTab)
        {
            // Returns the distinct customers linked to a product's deals. These are customers of
            // active deals, plus customers of inactive deals whose deletion reason is TRANSFER,
            // SWITCH or SPLIT. When UCP_UseCustomerFromROHinEventTab is exactly "Y", customers
            // named in rule output history for the product are added.
            try
            {
                // oConn is cleared and then reassigned at once, so the method always starts from a
                // new accessor for the common database.
                oConn = null;

                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // This local SQL hides the instance field of the same name, so the field keeps
                // whatever an earlier method left in it.
                StringBuilder SQL = null;
                SQL = new StringBuilder();
                SQL.AppendLine("Select DISTINCT Customer_Id,Customer_Name	,Active_YNFlag ,Deal_Customer_Type FROM ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND WITH (NOLOCK)");
                SQL.AppendLine("WHERE Note_Master_Id = @noteMasterId");
                SQL.AppendLine("and Active_YNFlag = 'Y'");
                // UNION removes duplicates across the parts. A customer with both an active deal
                // and a transferred deal still yields two rows, because Active_YNFlag differs
                // between them.
                SQL.AppendLine("UNION");
                SQL.AppendLine("Select DISTINCT Customer_Id,Customer_Name 	,Active_YNFlag,Deal_Customer_Type FROM ");
                SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..note_deals ND WITH (NOLOCK)");
                SQL.AppendLine("WHERE Note_Master_Id = @noteMasterId");
                // isnull turns a missing reason into '', which is not in the list, so inactive
                // deals without a reason are excluded.
                SQL.AppendLine("and (Active_YNFlag = 'N' AND isnull(Nd.Deletion_Reason,'') in('TRANSFER','SWITCH','SPLIT'))");
                if (UCP_UseCustomerFromROHinEventTab == "Y")
                {
                    SQL.AppendLine("UNION");
                    SQL.AppendLine("select CustomerID, CustomerName, 'Y' as Active_YNFlag, 'Customer' as Deal_Customer_Type FROM ");
                    SQL.AppendLine(PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails WITH (NOLOCK)");
                    SQL.AppendLine("WHERE CustomerID in (select distinct(RH_Misc2) from");
                    SQL.AppendLine(PELRORIO_DBN.Instance().CommonDBName + "..Rule_Output_History WITH (NOLOCK)");
                    // RH_Misc2 is compared with CustomerID and RH_Target_Field with the product
                    // id. 'NA' is removed before conversion, so 'NA' becomes '' and converts to 0,
                    // which is excluded, while '150' is kept. Any other non-numeric formula makes
                    // CONVERT fail for the whole query.
                    SQL.AppendLine("where RH_Target_Field  = @noteMasterId AND convert(FLOAT, replace(RH_Formula,'NA','')) <> 0)");

                }

                IDbDataParameter[] oParameters = new IDbDataParameter[1];
                // The one @noteMasterId parameter serves every part of the union, since all parts
                // use the same name.
                oParameters[0] = this.oConn.GetINParameter("@noteMasterId", noteMasterId, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_Get_CustomerCptyName' " + ex.ToString());
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }

        
        public string DB_Get_PELRIVO_Rule(int row_ind, string strYamlDt, int NoteMasterID, string EntityID)
        {
            // Builds YAML-like rule text for the active rules of one product that have an active
            // schedule on the single day strYamlDt. One query reads the rules and another reads
            // all their condition rows. Each rule's conditions become IF, ELSEIF and ELSE lines.
            // The incoming row_ind value is overwritten by the loop.
            try
            {
                if (this.oLogger != null)
                    this.oLogger.LogInformationMessage("Get PelriVo Rule reading started.");
                oConn = null;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                string strYamlValue, strYAMLText, strRMId, strRMFormula, strRDFormula, strColumn1;

                StringBuilder strBuild_RMDetails = null, strBuild_RDDetails = null, strBuild_FullDetails = null;
                DataTable strYAML_RM_Data = new DataTable();
                DataRow[] foundRows = new DataRow[0];
                DataTable strYAML_RD_ALL_Data = new DataTable();

                strBuild_RMDetails = new StringBuilder();
                strBuild_RDDetails = new StringBuilder();
                strBuild_FullDetails = new StringBuilder();

                strYAML_RM_Data = new DataTable("YAML_RM_Data");
                strYAML_RD_ALL_Data = new DataTable("YAML_RD_ALL_Data");

            
                // Day takes two characters from position 5 of the day-truncated schedule date's
                // text and converts them to an integer. The loop below reads columns 1 to 3 (event
                // name, rule id, formula) by position, so reordering this SELECT list changes what
                // it reads.
                strBuild_RMDetails.AppendLine("SELECT CONVERT(INT, Substring(Cast(CONVERT(SMALLDATETIME,CONVERT(NVARCHAR(11), RS.RS_SCHEDULE_DATE,106)) AS NVARCHAR), 5, 2)) AS 'Day', ");
                // The event label is the rule's UDF field name when one is attached, falling back
                // to the rule's action class.
                strBuild_RMDetails.AppendLine("isnull(UA_Field_Name,RM.RM_Action_Class) [Event_Name], RM.RM_ID, RM.RM_FORMULA");
                strBuild_RMDetails.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_MASTER RM WITH(NOLOCK) ");
                strBuild_RMDetails.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_SCHEDULE RS WITH (NOLOCK) ON RS.RS_RM_ID = RM.RM_ID ");
                strBuild_RMDetails.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Configuration_Master ECM WITH (NOLOCK) ON RM_Action_Class = ECM.Event_Name ");
                strBuild_RMDetails.AppendLine("LEFT Outer Join " + PELRORIO_DBN.Instance().CommonDBName + "..UDF_Attributes UA WITH (NOLOCK) ON RM_Id = UA_Link_Id and UA_Action_Type = 'Rule' ");
                strBuild_RMDetails.AppendLine("WHERE RS_Active_YN = 'Y' ");
                strBuild_RMDetails.AppendLine("AND RM_Active_YN = 'Y' ");
                strBuild_RMDetails.AppendLine("AND ECM.Active_YN = 'Y' ");
                strBuild_RMDetails.AppendLine("AND CONVERT(SMALLDATETIME, CONVERT(NVARCHAR(11), RS.RS_SCHEDULE_DATE, 106)) ");
                strBuild_RMDetails.AppendLine("BETWEEN ");
                // Both bounds are the same date, so BETWEEN keeps only schedules on exactly that
                // day. A null date string is sent as ''.
                strBuild_RMDetails.AppendLine("CONVERT(DATETIME, CONVERT(NVARCHAR(11), @YamlDt)) AND CONVERT(DATETIME, CONVERT(NVARCHAR(11), @YamlDt)) ");
                // NoteMasterID is an int, so ToString yields a plain number, which is placed
                // directly in the text.
                strBuild_RMDetails.AppendLine("AND RM.RM_NOTE_MASTER_ID = " + NoteMasterID.ToString());
                strBuild_RMDetails.AppendLine("ORDER BY RM_Seq_No ");

                IDbDataParameter[] oRMParameters = new IDbDataParameter[1];
                oRMParameters[0] = this.oConn.GetINParameter("@YamlDt", strYamlDt ?? string.Empty, DbType.String);
                // The rule rows arrive sorted by RM_Seq_No, which fixes the order of the rule
                // blocks in the output.
                strYAML_RM_Data = oConn.GetDataTable(strBuild_RMDetails.ToString(), oRMParameters);

                strBuild_RDDetails.AppendLine("SELECT ");
                strBuild_RDDetails.AppendLine(" RM.RM_ID , RM.RM_FORMULA, RD_CONDITION_TEXT AS CONDITION,RD_FORMULA  ");
                strBuild_RDDetails.AppendLine("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_MASTER RM WITH(NOLOCK) ");
                strBuild_RDDetails.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..RULE_SCHEDULE RS WITH (NOLOCK) ON RS.RS_RM_ID = RM.RM_ID ");
                strBuild_RDDetails.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Event_Configuration_Master ECM WITH (NOLOCK) ON RM_Action_Class = ECM.Event_Name ");
                strBuild_RDDetails.AppendLine("INNER JOIN " + PELRORIO_DBN.Instance().CommonDBName + "..Rule_Details RD WITH (NOLOCK) ON RM_Id = RD_RM_ID ");
                strBuild_RDDetails.AppendLine("WHERE RS_Active_YN = 'Y' ");
                strBuild_RDDetails.AppendLine("AND RM_Active_YN = 'Y' ");
                strBuild_RDDetails.AppendLine("AND ECM.Active_YN = 'Y' ");
                strBuild_RDDetails.AppendLine("AND CONVERT(SMALLDATETIME, CONVERT(NVARCHAR(11), RS.RS_SCHEDULE_DATE, 106)) ");
                strBuild_RDDetails.AppendLine("BETWEEN ");
                strBuild_RDDetails.AppendLine("CONVERT(DATETIME, CONVERT(NVARCHAR(11), @YamlDt)) AND CONVERT(DATETIME, CONVERT(NVARCHAR(11), @YamlDt)) ");
                strBuild_RDDetails.AppendLine("AND RM.RM_NOTE_MASTER_ID = " + NoteMasterID.ToString());
                // Condition rows are sorted by rule sequence and then by detail sequence, with
                // missing detail sequences read as '0'. This order decides which condition becomes
                // the IF and which become ELSEIF.
                strBuild_RDDetails.AppendLine("ORDER BY RM_Seq_No,ISNULL(RD_SEQ_NO,'0') ");

                IDbDataParameter[] oRDParameters = new IDbDataParameter[1];
                oRDParameters[0] = this.oConn.GetINParameter("@YamlDt", strYamlDt ?? string.Empty, DbType.String);
                // All condition rows for the day are fetched once and filtered in memory per rule.
                // This avoids a query per rule.
                strYAML_RD_ALL_Data = oConn.GetDataTable(strBuild_RDDetails.ToString(), oRDParameters);

                // One block of text is produced for each row of the rule query.
                for (row_ind = 0; row_ind < strYAML_RM_Data.Rows.Count; row_ind++)
                {
                    // Columns are read by position: 2 is RM_ID, 1 is the event label and 3 is
                    // RM_FORMULA. In the detail rows, 2 is the condition text and 3 is RD_FORMULA.
                    strRMId = strYAML_RM_Data.Rows[row_ind].ItemArray[2].ToString();
                    strColumn1 = strYAML_RM_Data.Rows[row_ind].ItemArray[1].ToString();
                    strRMFormula = strYAML_RM_Data.Rows[row_ind].ItemArray[3].ToString();

                    // DataTable.Select filters the in-memory detail rows by rule id. Column lookup
                    // in the filter ignores case when the name is unique, so RM_Id finds RM_ID.
                    foundRows = strYAML_RD_ALL_Data.Select("RM_Id = " + strRMId.ToString());

                    if (foundRows.Count() > 0)
                    {
                        for (int j = 0; j < foundRows.Count(); j++)
                        {
                            // Example: label Coupon, formula F0 and conditions C1/F1 then C2/F2
                            // give '- IF C1: ', '  - Coupon: F1', '- ELSEIF C2: ', '  - Coupon:
                            // F2', '- ELSE: ', '  - Coupon: F0', followed by a blank line.
                            if (j == 0)
                            {
                                strYAMLText = "- IF " + foundRows[j].ItemArray[2].ToString() + ": " + System.Environment.NewLine +
                                    "  - " + strColumn1 + ": " + foundRows[j].ItemArray[3].ToString();
                                strBuild_FullDetails.AppendLine(strYAMLText);
                            }

                            else
                            {
                                strYamlValue = "- ELSEIF " + foundRows[j].ItemArray[2].ToString() + ": " + System.Environment.NewLine +
                                      "  - " + strColumn1 + ": " + foundRows[j].ItemArray[3].ToString();
                                strBuild_FullDetails.AppendLine(strYamlValue);
                            }

                        }
                        // The rule's own formula becomes the ELSE value. The trailing NewLine plus
                        // AppendLine leave a blank line between rule blocks.
                        strRDFormula = "- ELSE: " + System.Environment.NewLine + "  - " + strColumn1 + ": " + strRMFormula + System.Environment.NewLine;
                        strBuild_FullDetails.AppendLine(strRDFormula);
                    }
                    else
                    {
                        // A rule without conditions gives one line, such as '- Coupon: F0', also
                        // followed by a blank line.
                        strRDFormula = "- " + strColumn1 + ": " + strRMFormula + System.Environment.NewLine;
                        strBuild_FullDetails.AppendLine(strRDFormula);
                    }
                }

                if (this.oLogger != null)
                    this.oLogger.LogInformationMessage("Get PelriVo Rule reading completed.");

                // Returns an empty string when no rule has an active schedule on that day.
                return strBuild_FullDetails.ToString();
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'DB_Get_PELRIVO_Rule' " + ex.ToString());
                throw ex;
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Gets the product name, maturity date and value date of a product.
        /// </summary>
        /// <param name="NM_Id">Note master id of the product</param>
        public DataTable DB_GetProductName(string NM_Id)
        {
            // Returns the product name, maturity date and value date for one note master id. The
            // local SQL builder hides the field, and both it and oConn are cleared in the finally
            // block.
            StringBuilder SQL = null;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Product_Name,Maturity_Date,Value_Date ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master" + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Note_Master_Id = @NM_Id");

                IDbDataParameter[] oParameters = new IDbDataParameter[1];
                oParameters[0] = this.oConn.GetINParameter("@NM_Id", NM_Id, DbType.String);

                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                if (this.oLogger != null)
                {
                    this.oLogger.LogErrorMessage("Error in function 'DB_GetProductName' " + ex.ToString());
                }
                // The logger is checked for null here before the error is logged, so a missing
                // logger does not replace the original error with a NullReferenceException.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        
        public DataTable ReadIssuer()
        {
            // Lists active issuers by code and name, sorted by name. The query takes no
            // parameters.
            StringBuilder SQL = null;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select  Issuer_Code ,Issuer_Name  ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM" + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Active_YN ='Y'");
                SQL.AppendLine("order by  IM.Issuer_Name");

                return this.oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                if (this.oLogger != null)
                {
                    this.oLogger.LogErrorMessage("Error in function 'ReadIssuer' " + ex.ToString());
                }
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        public DataTable ReadTemplate()
        {
            // Lists every template by id, code and name, sorted by name, without an active filter.
            StringBuilder SQL = null;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select  Template_Id ,Template_Code , Template_Name ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master TM" + DB_Com_Methods.WNLC());
                SQL.AppendLine("order by  TM.Template_Name");

                return this.oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                if (this.oLogger != null)
                {
                    this.oLogger.LogErrorMessage("Error in function 'ReadTemplate' " + ex.ToString());
                }
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Reads RM combo value
        /// </summary>
        /// <returns></returns>
        internal DataTable ReadRM()
        {
            // Reads dealers from the DCD database, sorted by name. Rows with a NULL DealerId are
            // skipped, and DealerName <> '' drops both empty and NULL names.
            StringBuilder SQL = null;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);

                SQL.AppendLine(" select  DealerName , DealerId  ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD" + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where  DealerId is not null and DealerName <> ''");
                SQL.AppendLine(" ORDER BY DD.DealerName");

                return this.oConn.GetDataTable(SQL.ToString());

            }
            catch (Exception ex)
            {
                if (this.oLogger != null)
                {
                    this.oLogger.LogErrorMessage("Error in function 'ReadRM' " + ex.ToString());
                }
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }//end of ReadRM

        // Corporate Action Monitoring (EVTCAL 2.2) ---
        public DataTable GetEvenyName_CA()
        {
            // Returns the Data_Value and Misc1 pairs stored in common_data under the type
            // 'Corporate_Action_EVTCAL', ordered by Misc1. The query has no parameters, so an
            // empty array is passed.
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[0];

                SQL.AppendLine("select Data_Value , Misc1 ");
                SQL.AppendLine(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..common_data " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE data_type  = 'Corporate_Action_EVTCAL'  ");
                SQL.AppendLine("  order by Misc1");

                return oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                this.oLogger.LogErrorMessage("Error in function 'GetEvenyName_CA' " + ex.ToString());
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        // Corporate Action Monitoring (EVTCAL 2.2) --- End
        // Added as part of RM - Customer Mapping
        /// <summary>
        /// Reads customer based on RM
        /// </summary>
        /// <param name="strSearch"></param>
        /// <param name="RMName"></param>
        /// <returns></returns>
        internal DataTable DB_GetCustomerData(string strSearch, string RMName)
        {
            // Finds customers mapped to an RM whose CustomerName contains strSearch, ordered by
            // customer id with the highest first. RMName must match Rel_Manager_Name exactly. A
            // null search becomes '' and then '%%', which matches every non-null name.
            StringBuilder SQL = null;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oParameters = new IDbDataParameter[2];
                oParameters[0] = this.oConn.GetINParameter("@RMName", RMName, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@strSearch", strSearch ?? string.Empty, DbType.String);
                // The aliases swap the two name columns: cd.LongName is returned as CustomerName
                // and cd.CustomerName as LongName. The search still runs against cd.CustomerName.
                SQL.AppendLine(" select cd.CustomerID,cd.LongName as [CustomerName], cd.CustomerName as [LongName] from " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails cd, " + PELRORIO_DBN.Instance().DefinitionDBName + "..RM_Customer_Group_Map dd where dd.CustomerID=cd.CustomerID and Rel_Manager_Name= @RMName and cd.CustomerName like '%' + @strSearch + '%' order by cd.CustomerID desc  ");

                return this.oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                if (this.oLogger != null)
                {
                    this.oLogger.LogErrorMessage("Error in function 'ReadRM' " + ex.ToString());
                }
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Reads the customers' responses to corporate action products
        /// </summary>
        /// <param name="NotemasterID"></param>
        /// <param name="STock"></param>
        /// <param name="CustomerID"></param>
        /// <param name="DateType"></param>
        /// <param name="From"></param>
        /// <param name="To"></param>
        /// <param name="Template_Name"></param>
        /// <returns></returns>
        internal DataTable DB_GetClientResponsePending(string NotemasterID, string STock, string CustomerID, string DateType, string From, string To, string Template_Name)
        {
            // Lists corporate action products that have customer holdings on the record date, with
            // each customer's response. The response flag defaults to 'N' when the customer has no
            // response row.
            StringBuilder SQL = null;
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] oParameters = new IDbDataParameter[7];
                oParameters[0] = this.oConn.GetINParameter("@NotemasterID", NotemasterID, DbType.String);
                oParameters[1] = this.oConn.GetINParameter("@STock", STock, DbType.String);
                oParameters[2] = this.oConn.GetINParameter("@CustomerID", CustomerID, DbType.String);
                oParameters[3] = this.oConn.GetINParameter("@DateType", DateType, DbType.String);
                oParameters[4] = this.oConn.GetINParameter("@From", From, DbType.String);
                oParameters[5] = this.oConn.GetINParameter("@To", To, DbType.String);
                oParameters[6] = this.oConn.GetINParameter("@Template_Name", Template_Name, DbType.String);
                SQL.AppendLine(" select  nm.Note_Master_Id as [ProductRefID], ");
                SQL.AppendLine(" nm.Product_Name as [ProductName], ");
                SQL.AppendLine(" cd.CustomerName as [CustomerName], ");
                SQL.AppendLine(" isnull (CRBP.CRBP_Client_Response_YN,'N') as [ResponseYN], ");
                SQL.AppendLine(" crbp.CRBP_Created_At as [RepliedAt], ");
                SQL.AppendLine(" crbp.CRBP_Created_By as [RepliedBy], ");
                SQL.AppendLine(" crbp.CRBP_Payment_Type as [PaymentIn], ");
                SQL.AppendLine(" nm.Trade_Date as [AnnoucementDate], ");
                SQL.AppendLine(" nm.Value_Date as [RecordDate], ");
                SQL.AppendLine(" nm.Published_DateTime as [ResponseDate] ");
                SQL.AppendLine(" FROM ");
                // A holding joins a product when its stock code equals the product's Asset and its
                // snapshot record date equals the product's Value_Date. Only active snapshot rows
                // count.
                SQL.AppendLine(" NOTE_MASTER NM WITH (NOLOCK)JOIN eqcash_holding_details_snapshot EH WITH (NOLOCK) ON NM.Asset = EH.CEHDS_CEHD_Stock_Code AND NM.Value_Date  ");
                SQL.AppendLine(" = EH.CEHDS_Record_Date AND EH.CEHDS_CEHD_Active_YN_Flag = 'Y' ");
                // The LEFT JOIN keeps customers who have not replied, with NULL reply time, reply
                // author and payment type.
                SQL.AppendLine(" LEFT JOIN customer_crpact_response_by_product CRBP WITH(nolock) ON CRBP.CRBP_Customer_ID = EH.CEHDS_CEHD_Customer_ID AND NM.Note_Master_Id = CRBP.CRBP_Note_Master_ID ");
                SQL.AppendLine(" JOIN " + PELRORIO_DBN.Instance().CustomerDbName + "..CustomerDetails CD WITH (NOLOCK) ON CD.CustomerID = EH.CEHDS_CEHD_Customer_ID ");
                // Only products whose template code is listed in Common_Data under
                // 'Corporate_Action_Client_Response' are considered. These tables have no database
                // prefix and resolve in the accessor's database, while CustomerDetails is read
                // from the customer database.
                SQL.AppendLine(" WHERE NM.Template_Id in (select template_id from Template_Master with (nolock) where Template_Code in ");
                SQL.AppendLine("  (select Data_Value from Common_Data with (nolock) where Data_Type ='Corporate_Action_Client_Response')) ");
                // A holding counts when its available, pledged-out and earmarked quantities add up
                // to more than zero, with NULL treated as 0. For example, 100, NULL and 0 give 100
                // and the row stays, while all NULL gives 0 and the row is dropped.
                SQL.AppendLine(" and ( CONVERT(FLOAT, Isnull(cehds_cehd_available_qty, 0)) + CONVERT(FLOAT, Isnull(cehds_cehd_pledgedout_qty, 0)) + CONVERT(FLOAT, Isnull(cehds_cehd_earmark_qty, 0)) ) > 0  ");
                SQL.AppendLine(" and NM.Type='Corporate_Action'  ");
                SQL.AppendLine(" and nm.Active_YN_Flag='Y' ");
                // Only active, verified products of type Corporate_Action appear, with the newest
                // note master id first.
                SQL.AppendLine(" and nm.Verify_YN_Flag='Y' order by NM.Note_Master_Id desc ");
                

                return this.oConn.GetDataTable(SQL.ToString(), oParameters);
            }
            catch (Exception ex)
            {
                if (this.oLogger != null)
                {
                    this.oLogger.LogErrorMessage("Error in function 'ReadRM' " + ex.ToString());
                }
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // oConn and the local builder are cleared on every exit path.
                oConn = null;
                SQL = null;
            }
        }





    }
}
