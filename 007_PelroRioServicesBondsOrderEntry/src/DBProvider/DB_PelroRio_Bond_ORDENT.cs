/*
 * Reads reference and bond data for order entry from several databases and returns it as
 * DataTables, strings or filled contract objects. Each query method asks PELRORIO_DB_FACTORY for
 * an accessor on one database, then does one of two things: builds SQL text in the shared SQL
 * builder, or names a stored procedure. It binds input values as parameters and runs the query.
 * Database names come from PELRORIO_DBN and are spliced into the query text, while values are
 * bound. Every failure is rethrown as a FaultException carrying only the innermost exception's
 * message. The shared oConn and SQL fields are rebuilt at the start of each method and cleared in
 * its finally block, and DB_GET_RM relies on DB_FillInputBy doing the same.
 */
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.Bonds.OrderEntry.DataContract;
using System;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Text;
namespace PelroRio.Services.Bonds.OrderEntry.DBProvider
{
    internal partial class DB_PelroRio_Bond_ORDENT
    {
        #region "Get Peer Details ID"
        // The fields oConn and SQL are declared in DB_PelroRio_Bond_ORDENT.EquityOrderAndNotification.cs.
        /// <summary>
        /// Returns every dealer party row with code, ID and name. No filter is applied, and the
        /// parameter array stays empty.
        /// </summary>
        public DataTable DB_Get_Party_ID_Of_SGX()
        {
            // The builder goes into the shared SQL field, which the previous call's finally block
            // left null, so it must be created anew here before anything is appended.
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                // The accessor is picked by database name, while the query text also qualifies the
                // table with the Common database name from PELRORIO_DBN, so the table is reached
                // by its database-qualified name with the default schema.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select  bd_PartyCode,bd_partyID, bd_PartyName from ");
                SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Bond_Dealers " + DB_Com_Methods.WNLC());
                DT = oConn.GetDataTable(SQL.ToString(),Params);
                return DT;
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost error, so even
                // when the accessor wraps the database error, the client receives the original
                // message text.
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                // Clearing the shared fields here leaves them null between calls, which is why
                // every method begins by creating its own builder and accessor.
                oConn = null;
                SQL = null;
                DT = null;
                Params = null;
            }
        }
        #endregion
        #region "Get App Table Values"

        /// <summary>
        /// The caller picks both the table and the row: template_Code names a table in the
        /// PelroRioApp schema of the Common database, and sr_no selects the row within it. Only
        /// rows whose sr_no matches come back, carrying the listed pricing and bond attributes.
        /// </summary>
        public DataTable DB_Get_App_Tbl_Values(string template_Code, string sr_no)
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // COALESCE and isnull supply defaults so those columns never arrive as NULL: an
                // empty sector description, 'N' for PCT_PAR_QUOTED and 'CLEAN' for PX_DIRTY_CLEAN.
                SQL.AppendLine(" select isnull(MARKET_SECTOR_DES,'') MARKET_SECTOR_DES,LTV2_perc,Reoffer_Price,NXT_REFIX_DT,REDEMP_CRNCY ,CALLABLE,CALC_MATURITY,DUAL_CRNCY,Rebate,BOND_TYPE ,LTV_Perc,MTY_TYP,CALC_TYP_DES,COALESCE(PCT_PAR_QUOTED,'N') as PCT_PAR_QUOTED,COALESCE(PX_DIRTY_CLEAN,'CLEAN') as PX_DIRTY_CLEAN,FIRST_SETTLE_DT ,series from ");
                // A table name cannot be passed as a SQL parameter, so the template code is
                // spliced into the text after QuoteTableName brackets it; a code such as ABC
                // becomes [ABC].
                SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + ".PelroRioApp." + QuoteTableName(template_Code) + " " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where sr_no=@sr_no ");
                // The row key is bound as a string parameter, so the server compares it against
                // sr_no using its own conversion rules.
                Params[0] = oConn.GetINParameter("@sr_no", sr_no, System.Data.DbType.String);
                DT = oConn.GetDataTable(SQL.ToString(),Params);
                return DT;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                DT = null;
                Params = null;
            }
        }

        /// <summary>
        /// SqlCommandBuilder.QuoteIdentifier wraps the name in square brackets and doubles any
        /// closing bracket inside it, so a]b becomes [a]]b] and the whole value is read as one
        /// identifier. The builder serves only this text work and is disposed right away.
        /// </summary>
        private static string QuoteTableName(string tableName)
        {
            using (SqlCommandBuilder builder = new SqlCommandBuilder())
            {
                return builder.QuoteIdentifier(tableName);
            }
        }

        #endregion
        #region "Get Currency Data"
        /// <summary>
        /// Lists every FX asset from the Definition database's assetdef table with its ID, code and
        /// amount decimals, sorted by code.
        /// </summary>
        public DataTable DB_Get_CCY_Data()
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                // Unlike the Common-database lookups, currency data comes from the Definition
                // database, both for the accessor and in the query text.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine(" select Id,Code,DecimalAmount from ");
                SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where TypeMarket='FX' Order By Code ");
                // This overload takes no parameter array, because the query has no placeholders.
                DT = oConn.GetDataTable(SQL.ToString());
                return DT;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                DT = null;
            }
        }
        #endregion
        #region "Get Currency Rounding"
        /// <summary>
        /// Returns the amount and rate decimal places for one FX code: CCY "USD" matches only the
        /// assetdef row with TypeMarket 'FX' and Code USD. A code with no FX row gives an empty
        /// table.
        /// </summary>
        public DataTable DB_Get_CCY_Rounding(string CCY)
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine(" select DecimalAmount , DecimalRate from ");
                SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where TypeMarket='FX' and Code=@CCY  Order By Code ");
                Params[0] = oConn.GetINParameter("@CCY", CCY, System.Data.DbType.String);
                DT = oConn.GetDataTable(SQL.ToString(),Params);
                return DT;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                DT = null;
                Params = null;
            }
        }
        #endregion
        #region "Get Product_Class_ID"

        /// <summary>
        /// Product codes are matched as substrings: "BOND" matches any Product_Code containing
        /// BOND, and an empty string matches every row with a non-null code. Several rows can
        /// therefore come back.
        /// </summary>
        public DataTable DB_Get_Product_Class_ID(string product_Code)
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select Product_Id,Product_Name,Product_Code   from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + " ..Product_Class " + DB_Com_Methods.WNLC());
                // The % wildcards are concatenated on the server, so the code stays a bound value;
                // any % or _ inside it still act as LIKE wildcards.
                SQL.AppendLine(" where Product_Code like '%' + @product_Code + '%'  ");
                Params[0] = oConn.GetINParameter("@product_Code", product_Code, System.Data.DbType.String);
                DT = oConn.GetDataTable(SQL.ToString(),Params);
                return DT;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                DT = null;
                Params = null;
            }
        }
        #endregion
        #region "Get Note Master ID data"
        /// <summary>
        /// Runs usp_Get_Note_Master_Data for one note master ID and returns whatever table the
        /// procedure produces. The local oConn and arrParams shadow the shared fields, so this
        /// method leaves the class's oConn untouched.
        /// </summary>
        public DataTable DB_Get_Note_Master_Data(string I_strNoteMasterID)
        {
            IFINIQDBAccess oConn;
            IDbDataParameter[] arrParams;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParams = new IDbDataParameter[1];
                arrParams[0] = oConn.GetINParameter("@I_strNoteMasterID", I_strNoteMasterID, System.Data.DbType.String);
                return oConn.GetDataTableFromStProc("usp_Get_Note_Master_Data", arrParams);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                arrParams = null;
            }
        }
        #endregion
        #region
        /// <summary>
        /// Tells whether a deal for this note and retap matches all of these: active,
        /// IPO_Order_Type 'Primary' and customer type 'Counterparty'. It returns true once at least
        /// one row comes back and false when none do.
        /// </summary>
        public bool DB_CheckCaptureMarketTradeForIPO(string NoteMasterID, string RetapID)
        {
            IDbDataParameter[] Params = new IDbDataParameter[2];
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("SELECT Note_Deal_Id FROM ");
                SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Note_deals " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where IPO_Order_Type = 'Primary' and Deal_Customer_Type = 'Counterparty' and Note_Master_Id = @NoteMasterID and Active_YNFlag = 'Y' and RetapID = @RetapID");
                Params[0] = oConn.GetINParameter("@NoteMasterID", NoteMasterID, System.Data.DbType.String);
                Params[1] = oConn.GetINParameter("@RetapID", RetapID, System.Data.DbType.String);

                // Only the row count matters here; the selected Note_Deal_Id values are discarded
                // and the table is never stored in DT.
                if (oConn.GetDataTable(SQL.ToString(),Params).Rows.Count > 0)
                {
                    return true;
                }
                else {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                DT = null;
                Params = null;
            }
        }
        #endregion
        #region "Get Next_Previous_Settlement Coupon date for Bonds"
        /// <summary>
        /// Calls USP_GET_Bond_Schedule_Dates_New with the note ID and settlement date, then copies
        /// its output parameters into a PelroRio_Get_Coupon_dates. Nothing is written to the
        /// database here; the object is only filled from the procedure's outputs.
        /// </summary>
        public PelroRio_Get_Coupon_dates DB_Update_Next_Last_CouponDate(string settlmentDate, string Note_master_Id)
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            // Twelve slots: two text inputs followed by ten outputs. The reads below address the
            // outputs by array position, so adding or reordering parameters means renumbering
            // those reads.
            IDbDataParameter[] Params = new IDbDataParameter[12];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                PelroRio_Get_Coupon_dates oPelroRio_Get_Coupon_dates = new PelroRio_Get_Coupon_dates();
                Params[0] = oConn.GetINParameter("@Note_ID", Note_master_Id, System.Data.DbType.String);
                Params[1] = oConn.GetINParameter("@Settlement_Date", settlmentDate, System.Data.DbType.String);
                // Each output is declared with size 30; the date outputs are DateTime, and the two
                // call prices and the status are strings.
                Params[2] = oConn.GetOUTParameter("@O_Last_Coupon_Date", 30, System.Data.DbType.DateTime);
                Params[3] = oConn.GetOUTParameter("@O_Next_Coupon_Date", 30, System.Data.DbType.DateTime);
                Params[4] = oConn.GetOUTParameter("@O_Last_Call_Date", 30, System.Data.DbType.DateTime);
                Params[5] = oConn.GetOUTParameter("@O_Next_Call_Date", 30, System.Data.DbType.DateTime);
                Params[6] = oConn.GetOUTParameter("@O_Next_Par_Date", 30, System.Data.DbType.DateTime);
                Params[7] = oConn.GetOUTParameter("@O_Last_Call_Price", 30, System.Data.DbType.String);
                Params[8] = oConn.GetOUTParameter("@O_Next_Call_Price", 30, System.Data.DbType.String);
                Params[9] = oConn.GetOUTParameter("@O_ExDiv_Date", 30, System.Data.DbType.DateTime);
                Params[10] = oConn.GetOUTParameter("@record_date", 30, System.Data.DbType.DateTime);
                Params[11] = oConn.GetOUTParameter("@O_Status", 30, System.Data.DbType.String);
                // If ExecuteStoredProc reports false, neither branch runs and the new object is
                // returned with O_Status never set.
                if (oConn.ExecuteStoredProc("USP_GET_Bond_Schedule_Dates_New", Params))
                {
                    
                    // A status of "N" after trimming means only the status is copied. Any other
                    // value takes the full branch, including an empty string, which is what a NULL
                    // status turns into through ToString.
                    if (Params[11].Value.ToString().ToString().Trim() != "N")
                    {
                        // Every date output goes through Convert.ToDateTime, and a NULL output
                        // fails to convert; the catch turns that into a FaultException. This
                        // branch therefore expects the procedure to set every date.
                        oPelroRio_Get_Coupon_dates.Last_Coupon_Date =Convert.ToDateTime(Params[2].Value);
                        oPelroRio_Get_Coupon_dates.Next_Coupon_Date = Convert.ToDateTime(Params[3].Value.ToString());
                        // Call prices stay as the text the procedure returned; a NULL price
                        // becomes an empty string.
                        oPelroRio_Get_Coupon_dates.Next_Call_Price = Params[8].Value.ToString();
                        oPelroRio_Get_Coupon_dates.Last_Call_Price = Params[7].Value.ToString();
                        oPelroRio_Get_Coupon_dates.Last_Call_Date = Convert.ToDateTime(Params[4].Value.ToString());
                        oPelroRio_Get_Coupon_dates.Next_Par_Date = Convert.ToDateTime(Params[6].Value.ToString());
                        oPelroRio_Get_Coupon_dates.Next_Call_Date = Convert.ToDateTime(Params[5].Value.ToString());
                        oPelroRio_Get_Coupon_dates.ExDiv_Date =Convert.ToDateTime(Params[9].Value.ToString());
                        oPelroRio_Get_Coupon_dates.record_date = Convert.ToDateTime(Params[10].Value.ToString());
                        oPelroRio_Get_Coupon_dates.O_Status = Params[11].Value.ToString();
                    }
                    else
                    {
                        oPelroRio_Get_Coupon_dates.O_Status = Params[11].Value.ToString();
                    }
                }

                return oPelroRio_Get_Coupon_dates;

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                DT = null;
                Params = null;
            }
        }
        #endregion
        #region "Get Currency_Order_Level"
        /// <summary>
        /// The order's Currency, read as text.
        /// </summary>
        public string DB_Get_Currency_Order_Level(string RO_ID)
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                // Order currency lives in Note_Order_RM in the Definition database, keyed by
                // RO_ID, so both the accessor and the query text use that database.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                SQL.AppendLine(" SELECT Currency from ");
                SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..Note_Order_RM " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" Where  RO_ID = @RO_ID");
                Params[0] = oConn.GetINParameter("@RO_ID", RO_ID, System.Data.DbType.String);
                // The scalar result is turned into text with ToString, so callers get the currency
                // code directly instead of a table.
                return oConn.ExecuteScalar(SQL.ToString(), Params, "").ToString();

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                Params = null;
            }
        }
        #endregion
        #region "Get Customer Tier"

        /// <summary>
        /// Returns the Data_Value and Misc1 pairs stored under Data_Type 'Customer_Tier' in
        /// Common_Data. These are the same rows DB_Get_Common_Data_Val("Customer_Tier") gives,
        /// minus the Data_Type column.
        /// </summary>
        public DataTable DB_Get_Customer_Tier()
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select  Data_Value,Misc1 from ");
                SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Data_Type='Customer_Tier' ");
                DT = oConn.GetDataTable(SQL.ToString(),Params);
                return DT;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                DT = null;
                Params = null;
            }
        }

        #endregion
        #region "Get Common Data Values"

        /// <summary>
        /// Generic Common_Data lookup: every row whose Data_Type equals the argument, with its
        /// value, type and Misc1. An unknown type yields an empty table.
        /// </summary>
        public DataTable DB_Get_Common_Data_Val(string Data_type)
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select  Data_Value ,Data_Type,Misc1 from ");
                SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Data_Type=@Data_type ");
                Params[0] = oConn.GetINParameter("@Data_type", Data_type, System.Data.DbType.String);
                DT = oConn.GetDataTable(SQL.ToString(), Params);
                return DT;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                DT = null;
                Params = null;
            }
        }

        #endregion
        #region "Check for template is Qunato YN"
        /// <summary>
        /// Returns the Template_Master misc2 value for one Template_Id as text, passed on without
        /// further interpretation.
        /// </summary>
        public string DB_Get_Quanto_YN(string Template_ID)
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" select misc2 from ");
                SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Template_Master " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" WHERE Template_Id=@Template_ID ");
                Params[0] = oConn.GetINParameter("@Template_ID", Template_ID, System.Data.DbType.String);
                // ExecuteScalar yields the first column of the first row, so with a duplicate
                // Template_Id only one misc2 value is returned.
                return oConn.ExecuteScalar(SQL.ToString(), Params, "").ToString();
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                DT = null;
                Params = null;
            }
        }
        #endregion
        #region "Get Product Template details in selected peers"
        /// <summary>
        /// Returns the name and code of the template with the given Template_Id, one row for each
        /// Template_Master row carrying that ID.
        /// </summary>
        public DataTable DB_Get_Selected_TemplateName(string Template_id)
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" Select template_Name,Template_Code from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Template_Master " + DB_Com_Methods.WNLC() + " where Template_Id = @Template_id");
                Params[0] = oConn.GetINParameter("@Template_id", Template_id, System.Data.DbType.String);
                DT = oConn.GetDataTable(SQL.ToString(), Params);
                return DT;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                DT = null;
                Params = null;
            }
        }
        #endregion
        #region "GET Prod Details For Pricer"
        /// <summary>
        /// Get Note Master Details for Pricer Screen
        /// </summary>
        public DataTable DB_GET_Prod_Details_For_Pricer(string yieldfrom, string yieldTo, string couponfrom, string couponTo, string strMaturiyfrom, string strMaturiyTo, string strOrderby)
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            // Six fixed slots paired by filter: 0 and 1 for yield, 2 and 3 for coupon, 4 and 5 for
            // maturity. A pair stays null when its filter is skipped, so positions never shift.
            IDbDataParameter[] Params = new IDbDataParameter[6];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Comma joins bring together note master, product catalogue, MTM price and issuer
                // tables, linked by the WHERE conditions that follow. A note appears once for each
                // matching catalogue and price row.
                SQL.AppendLine(" select NM.Product_Name,NM.Note_Master_Id,NMP.NMP_Ask_Yield ,NM.Currency ,NM.Note_Issuer_Date_Offset,NM.Interest_Rate ,NMP.NMP_Ask_Price,NM.Maturity_Date,NM.Coupon_paymentType,IM.Issuer_Id ,IM.Issuer_Name from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + " ..note_master NM " + DB_Com_Methods.WNLC() + " ," + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "  ..Product_Catalogue_Master PCM " + DB_Com_Methods.WNLC() + ", " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "  ..Note_MTM_Price NMP " + DB_Com_Methods.WNLC() + ", " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Issuer_Master IM WITH (NOLOCK)");
                SQL.AppendLine(" where NM.Note_Master_Id =PCM.PCM_Note_Master_Id and PCM.PCM_Note_Master_Id = NMP.NMP_Note_Master_Id ");
                // The subquery is correlated with NM, so a note stays in the result only if two
                // things hold. Its Type must be the alias of an active scheme linked to a product
                // class named like BOND. Its maturity must be today or later, or unset; a note
                // that matured yesterday drops out.
                SQL.AppendLine(" and Type in  (SELECT SC.Scheme_Alias FROM " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Scheme_Codes AS SC " + DB_Com_Methods.WNLC() + " INNER JOIN");
                SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Class AS PC " + DB_Com_Methods.WNLC() + " ON SC.Misc2 = PC.Product_Id ");
                SQL.AppendLine("  WHERE PC.Product_Name LIKE '%BOND%' AND SC.Active_YN = 'Y' and (CONVERT(date,NM.Maturity_Date)>=CONVERT(date,GETDATE()) or NM.Maturity_Date IS NULL)) and  NM.Issuer = IM.Issuer_Id ");
                // A range filter is added only when both ends are non-empty: yieldfrom "3" with
                // yieldTo "" adds no yield filter at all. The bounds are bound as strings, and the
                // server converts them when comparing with the columns.
                if ((yieldfrom != "") && (yieldTo != ""))
                {
                    SQL.AppendLine(" and NMP.NMP_Ask_Yield between @yieldfrom and @yieldTo ");
                    Params[0] = oConn.GetINParameter("@yieldfrom", yieldfrom, System.Data.DbType.String);
                    Params[1] = oConn.GetINParameter("@yieldTo", yieldTo, System.Data.DbType.String);
                }
                if ((couponfrom != "") && (couponTo != ""))
                {
                    SQL.AppendLine(" and NM.Interest_Rate between @couponfrom and @couponTo ");
                    Params[2] = oConn.GetINParameter("@couponfrom", couponfrom, System.Data.DbType.String);
                    Params[3] = oConn.GetINParameter("@couponTo", couponTo, System.Data.DbType.String);
                }
                if ((strMaturiyfrom != "") && (strMaturiyTo != ""))
                {
                    SQL.AppendLine(" and NM.Maturity_Date between @strMaturiyfrom and @strMaturiyTo ");
                    Params[4] = oConn.GetINParameter("@strMaturiyfrom", strMaturiyfrom, System.Data.DbType.String);
                    Params[5] = oConn.GetINParameter("@strMaturiyTo", strMaturiyTo, System.Data.DbType.String);
                }
                // Inactive notes are excluded whatever filters apply.
                SQL.AppendLine("  And NM.Active_YN_Flag = 'Y' ");
                // Sorting accepts exactly YIELD, PRODUCT NAME or MATURITY after trimming, each
                // ascending. Any other text, lowercase included, leaves the query without an ORDER
                // BY.
                if (strOrderby.Trim() != "")
                {
                    if (strOrderby.Trim() == "YIELD")
                    {
                        SQL.AppendLine(" order by NMP.NMP_Ask_Yield asc ");
                    }
                    else if (strOrderby.Trim() == "PRODUCT NAME")
                    {
                        SQL.AppendLine(" order by NM.Product_Name asc ");
                    }
                    else if (strOrderby.Trim() == "MATURITY")
                    {
                        SQL.AppendLine(" order by NM.Maturity_Date asc ");
                    }
                }
                DT = oConn.GetDataTable(SQL.ToString(), Params);
                return DT;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region "Get Prod Details "
        /// <summary>
        /// Passes the search mode and search text to usp_GET_Prod_Details and returns its table;
        /// the procedure decides how search_by is interpreted. The local variables shadow the
        /// shared fields.
        /// </summary>
        public DataTable DB_GET_Prod_Details(string search_by,string search_Text)
        {
            IFINIQDBAccess oConn;
            IDbDataParameter[] arrParams;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                arrParams = new IDbDataParameter[2];
                arrParams[0] = oConn.GetINParameter("@search_by", search_by, System.Data.DbType.String);
                arrParams[1] = oConn.GetINParameter("@search_Text", search_Text, System.Data.DbType.String);
                return oConn.GetDataTableFromStProc("usp_GET_Prod_Details", arrParams);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                arrParams = null;
            }
        }
        #endregion

        #region "Get Avg weighted price for Buy and Sell"
        /// <summary>
        /// Computes the nominal-weighted average customer price of the note's active deals: one
        /// query for BUY and one for Sell, both returned as strings. Example: BUY deals of 100 at
        /// 98 and 300 at 102 give (9800 + 30600) / 400 = 101.
        /// </summary>
        public PelroRio_Bonds_Get_Avg_Weighted_Price_Buy_Sell DB_Get_Avg_Weighted_Price_Buy_Sell(string note_Master_id)
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            DataTable DT1 = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];

            PelroRio_Bonds_Get_Avg_Weighted_Price_Buy_Sell oPelroRio_Bonds_Get_Avg_Weighted_Price_Buy_Sell = new PelroRio_Bonds_Get_Avg_Weighted_Price_Buy_Sell();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine("select Note_Master_Id, BS_Direction,");
                // Only the average column is read below; SELL_SUM is always 0, because
                // isnull(NULL,0) is 0.
                SQL.AppendLine(" sum(Nominal_Amt) as BUY_SUM, min(isnull(NULL,0)) AS SELL_SUM, sum(Nominal_Amt * Customer_Price)  as Num_BUY , ");
                // Grouping by note and direction gives at most one row. If the nominal sum is
                // zero, the division raises a server error that reaches the caller as a
                // FaultException.
                SQL.AppendLine(" (sum(Nominal_Amt * Customer_Price) / sum(Nominal_Amt) )  as Weighted_Avg_Price_Buy  from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals with(Nolock) " );
                SQL.AppendLine(" Where BS_Direction = 'BUY'  ");
                SQL.AppendLine(" AND Active_YNFlag='Y' and Note_Master_Id = @note_Master_id ");
                SQL.AppendLine("  group by Note_Master_Id, BS_Direction ");
                Params[0] = oConn.GetINParameter("@note_Master_id", note_Master_id, System.Data.DbType.String);

                DT = oConn.GetDataTable(SQL.ToString(), Params);
                if (DT.Rows.Count > 0)
                {
                    // A DataTable column lookup falls back to a case-insensitive match, so
                    // "Weighted_Avg_Price_BUY" finds the Weighted_Avg_Price_Buy column. No BUY
                    // rows gives "0", and a NULL average gives an empty string through
                    // Convert.ToString.
                    oPelroRio_Bonds_Get_Avg_Weighted_Price_Buy_Sell.Buy_Avg_Price = Convert.ToString(DT.Rows[0]["Weighted_Avg_Price_BUY"]);
                }
                else { oPelroRio_Bonds_Get_Avg_Weighted_Price_Buy_Sell.Buy_Avg_Price="0"; }


                // The second query needs a fresh builder and parameter array, while the accessor
                // from the first query is reused.
                SQL = new StringBuilder();
                SQL.AppendLine("select Note_Master_Id, BS_Direction,");
                SQL.AppendLine(" sum(Nominal_Amt) as BUY_SUM, min(isnull(NULL,0)) AS SELL_SUM, sum(Nominal_Amt * Customer_Price)  as Num_BUY , ");
                SQL.AppendLine(" (sum(Nominal_Amt * Customer_Price) / sum(Nominal_Amt) )  as Weighted_Avg_Price_sell  from " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals with(Nolock) " );
                SQL.AppendLine(" Where BS_Direction = 'Sell' " );
                SQL.AppendLine(" AND Active_YNFlag='Y' and Note_Master_Id = @note_Master_id ");
                SQL.AppendLine("  group by Note_Master_Id, BS_Direction ");
                Params = new IDbDataParameter[2];
                Params[0] = oConn.GetINParameter("@note_Master_id", note_Master_id, System.Data.DbType.String);

                DT1 = oConn.GetDataTable(SQL.ToString(), Params);

                if (DT1.Rows.Count > 0)
                {
                    oPelroRio_Bonds_Get_Avg_Weighted_Price_Buy_Sell.Sell_Avg_Price = Convert.ToString(DT1.Rows[0]["Weighted_Avg_Price_sell"]);
                }
                else { oPelroRio_Bonds_Get_Avg_Weighted_Price_Buy_Sell.Sell_Avg_Price="0"; }
                return oPelroRio_Bonds_Get_Avg_Weighted_Price_Buy_Sell;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion

        #region "Get TOTAL VISITS,TOTAL LIKES"

        /// <summary>
        /// Returns a single row holding total visits and total likes for the note across
        /// Product_Likes; ISNULL makes NULL counts add as 0. With no matching rows, the aggregate
        /// still returns one row, but both sums are then NULL.
        /// </summary>
        public DataTable DB_Get_Visit_Likes_Count(string Note_Master_Id)
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                SQL.AppendLine(" SELECT SUM(ISNULL(PL.Number_Of_Visits,0)) [Number_Of_Visits],SUM(ISNULL(PL.Number_Of_Likes,0)) [Number_Of_Likes] FROM  ");
                SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName + "..Product_Likes " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" where Note_Master_Id=@Note_Master_Id  ");
                Params[0] = oConn.GetINParameter("@Note_Master_Id", Note_Master_Id, System.Data.DbType.String);
                DT = oConn.GetDataTable(SQL.ToString(), Params);
                return DT;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                DT = null;
                Params = null;
            }
        }

        #endregion
        #region "Get Users RM Mapping Data "
        /// <summary>
        /// Only I_User reaches a query: the result is DB_FillInputBy's dealer list for that login
        /// ID.
        /// </summary>
        public DataTable DB_GET_RM(string I_vntEntity_Id, string I_User, string I_vntEntity_Name)
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // DB_FillInputBy replaces the shared oConn and SQL with its own and clears them in
                // its finally block, so nothing built above is still in place once this call
                // returns.
                DT = DB_FillInputBy(I_User);
                return DT;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        #endregion
        #region
        /// <summary>
        /// Returns active dealers (DealerActivationFlag 0) mapped to a login. Login_RM_Map is
        /// joined to DealerDetails by matching the relationship-manager name to the dealer name,
        /// and rows are ordered by dealer name.
        /// </summary>
        public DataTable DB_FillInputBy(string I_strLoginID)
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                // The accessor points at the Common database, yet both tables are reached through
                // database-qualified names, so the query spans the Definition and DCD databases.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // DISTINCT applies to the whole selected row despite the parentheses, so a dealer
                // with two books appears twice, once per book.
                SQL.AppendLine(" select DISTINCT(DD.dealername),DD.dealerid,DD.bookname from  ");
                SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DefinitionDBName + "..Login_RM_Map LRM " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" , " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + DB_Com_Methods.WNLC());
                SQL.AppendLine("  Where LoginID = @I_strLoginID  AND LRM.Rel_Manager_Name = DD.DealerName AND DD.DealerActivationFlag = 0 order by 1 ");
                Params[0] = oConn.GetINParameter("@I_strLoginID", I_strLoginID, System.Data.DbType.String);
                DT = oConn.GetDataTable(SQL.ToString(), Params);
                return DT;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                DT = null;
                Params = null;
            }
        }
        #endregion
        #region
        /// <summary>
        /// Lists active books (BookActivationFlag '0') held by dealers of one entity, each book
        /// name with its ID; a usable dealer ID narrows the list to that dealer.
        /// </summary>
        public DataTable DB_Get_Active_Books(string DealerId, string Entity_Id)
        {
            SQL = new StringBuilder();
            DataTable DT = new DataTable("DUMMY");
            IDbDataParameter[] Params = new IDbDataParameter[2];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                SQL.AppendLine(" select DD.BookName,BD.BookId from  ");
                SQL.AppendLine(" " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..DealerDetails DD " + DB_Com_Methods.WNLC());
                SQL.AppendLine(" , " + PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().DCDDBName + "..BookDetails BD " + DB_Com_Methods.WNLC());
                SQL.AppendLine("  Where DD.BookName = BD.BookName and BD.BookActivationFlag='0' and DD.Dealer_Entity_Id=@Entity_Id ");
                // "0", an empty string and the HTML non-breaking-space text "&nbsp;" all mean no
                // dealer filter, after trimming.
                if (DealerId.Trim() != "0" && DealerId.Trim() != "" && DealerId.Trim() != "&nbsp;")
                {
                    SQL.AppendLine(" and DD.DealerId =@DealerId  ");
                    Params[1] = oConn.GetINParameter("@DealerId", DealerId, System.Data.DbType.String);
                }
                // The entity parameter is bound on every path, while slot 1 holds a dealer
                // parameter only when the dealer condition was appended above.
                Params[0] = oConn.GetINParameter("@Entity_Id", Entity_Id, System.Data.DbType.String);
                DT = oConn.GetDataTable(SQL.ToString(), Params);
                return DT;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
                DT = null;
                Params = null;
            }
        }
        #endregion
    }
}
