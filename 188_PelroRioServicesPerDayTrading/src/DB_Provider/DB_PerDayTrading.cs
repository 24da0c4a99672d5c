/*
 * Reads and maintains daily order limits kept per entity, price provider and product. The two grid
 * reads join each limit to the matching daily trading row for one date and to the provider's code.
 * Insert turns a provider code into its ID, checks that no limit already exists for that entity,
 * provider and product, and only then calls a stored procedure. Update and the two trigger checks
 * hand their values straight to stored procedures. Methods share no state: each builds its own
 * SQL, parameters and accessor, and returns a DataTable or a bool for the service class to map.
 */
using System;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;

using PelroRio.NDLib.Core.Com;

using System.Data;
using System.Text;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.PerDayTrading.DataContract;

namespace PelroRio.Services.PerDayTrading.DB_Provider
{
    /// <summary>
    /// Data access for daily trading limits. Every method opens a PELRORIO2 accessor and releases
    /// its references in finally, and exceptions propagate to the service layer.
    /// </summary>
    class DB_PerDayTrading
    {
        /// <summary>
        /// Returns one row per limit of the given entity, with today's running order total when a
        /// daily trading row exists for it and a null total when none does. Only EntityID shapes
        /// the query. The two LEFT joins keep a limit in the result even when it has no daily row
        /// or no provider match.
        /// </summary>
        internal DataTable DB_FillDataGrid(string EntityID, string strIssuerbuyerEntity, string strAppUser)
        {
            IFINIQDBAccess DB_PELRORIO = null;
            DataTable dtOutput = null;
            StringBuilder sbQuery = null;
            IDbDataParameter[] parameter = null;

            try
            {
                DB_PELRORIO = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                sbQuery = new StringBuilder();

                // DISTINCT applies to the whole selected row, not only to TL.ID; the parentheses
                // don't restrict it to that column. Joined rows collapse only when every selected
                // column matches.
                sbQuery.AppendLine("select distinct(TL.ID),  PP.PP_Code, TL.Product,TL.MaxOrderLimit,TL.TriggerAlert,TL.TriggerValue, DT.CurrentOrderTotal, ");
                // Timestamps come back as text rather than datetime. The text is the style-106
                // date with its spaces replaced by dashes, then a space, then the right-hand 11
                // characters of the style-22 conversion with leading blanks trimmed.
                sbQuery.AppendLine("replace(CONVERT(VARCHAR(11), [CreatedAt], 106),' ','-') + ' ' + replace(LTRIM(RIGHT(CONVERT(CHAR(20), [CreatedAt], 22), 11)) ,' ',' ')  as CreatedAt, TL.CreateBy,");
                sbQuery.AppendLine("replace(CONVERT(VARCHAR(11), TL.UpdatedAt, 106),' ','-') + ' ' +  replace(LTRIM(RIGHT(CONVERT(CHAR(20), TL.UpdatedAt, 22), 11)) ,' ',' ')  as UpdatedAt,TL.UpdatedBy ");
                sbQuery.AppendLine(" from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..IssuerProductTradingLimit as TL  with(nolock) LEFT join ").Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..IssuerProductDailyTrading as DT  with(nolock) ON TL.PP_ID= DT.PP_ID AND TL.Product=DT.Product ");
                // The date test sits in the ON clause, not in WHERE. Moving it to WHERE would turn
                // the LEFT join into an inner one and hide every limit that has no orders today.
                // Both sides are cut to DATE, so the time of day in OrderInsertedAt is ignored.
                sbQuery.AppendLine(" AND Convert(DATE, DT.OrderInsertedAt, 104) = Convert(DATE, getdate(), 104) ");
                // This test is also in the join, so daily totals booked for another entity under
                // the same provider and product are not attached to this entity's limit.
                sbQuery.AppendLine(" AND DT.EntityID = TL.EntityID ");
                // The join is LEFT OUTER, so a limit whose PP_Id has no Price_provider row still
                // appears, with a null PP_Code.
                sbQuery.AppendLine(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append(" ..Price_provider PP  with(nolock) ON TL.PP_Id = PP.PP_ID ");
                sbQuery.AppendLine(" WHERE TL.EntityID = @EntityID  ");


                parameter = new IDbDataParameter[1];

                parameter[0] = DB_PELRORIO.GetINParameter("@EntityID", Core_String.gFixSQLString(EntityID), DbType.String);


                dtOutput = DB_PELRORIO.GetDataTable(sbQuery.ToString(), parameter);

                return dtOutput;
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                DB_PELRORIO = null;
                sbQuery = null;
                parameter = null;
                if (dtOutput != null)
                {
                    dtOutput.Dispose();
                }
            }
        }
        /// <summary>
        /// Gives the same result as DB_FillDataGrid, except that the daily totals come from the
        /// given trade date instead of today.
        /// </summary>
        internal DataTable DB_FillDataGrid_withTradeDate(string EntityID, string strIssuerbuyerEntity, string strAppUser, string TradeDate)
        {
            IFINIQDBAccess DB_PELRORIO = null;
            DataTable dtOutput = null;
            StringBuilder sbQuery = null;
            IDbDataParameter[] parameter = null;

            try
            {
                DB_PELRORIO = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                sbQuery = new StringBuilder();

                sbQuery.AppendLine("select distinct(TL.ID),  PP.PP_Code, TL.Product,TL.MaxOrderLimit,TL.TriggerAlert,TL.TriggerValue, DT.CurrentOrderTotal, ");
                sbQuery.AppendLine("replace(CONVERT(VARCHAR(11), [CreatedAt], 106),' ','-') + ' ' + replace(LTRIM(RIGHT(CONVERT(CHAR(20), [CreatedAt], 22), 11)) ,' ',' ')  as CreatedAt, TL.CreateBy,");
                sbQuery.AppendLine("replace(CONVERT(VARCHAR(11), TL.UpdatedAt, 106),' ','-') + ' ' +  replace(LTRIM(RIGHT(CONVERT(CHAR(20), TL.UpdatedAt, 22), 11)) ,' ',' ')  as UpdatedAt,TL.UpdatedBy ");
                sbQuery.AppendLine(" from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..IssuerProductTradingLimit as TL  with(nolock) LEFT join ").Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append("..IssuerProductDailyTrading as DT  with(nolock) ON TL.PP_ID= DT.PP_ID AND TL.Product=DT.Product ");
                // Chooses the join's date. A null or empty TradeDate uses getdate(). Any other
                // text is bound as @TradeDate and converted with style 104, so the caller's string
                // must be in a form that style reads, or SQL Server raises a conversion error.
                if (TradeDate == "" || TradeDate == null)
                    sbQuery.AppendLine(" AND Convert(DATE, DT.OrderInsertedAt, 104) = Convert(DATE, getdate(), 104) ");
                else
                    sbQuery.AppendLine(" AND Convert(DATE, DT.OrderInsertedAt, 104) = Convert(DATE, @TradeDate, 104) ");

                sbQuery.AppendLine(" AND DT.EntityID = TL.EntityID ");
                sbQuery.AppendLine(" LEFT OUTER JOIN ").Append(PELRORIO_DBN.Instance().CommonDBName)
                    .Append(" ..Price_provider PP  with(nolock) ON TL.PP_Id = PP.PP_ID ");
                sbQuery.AppendLine(" WHERE TL.EntityID = @EntityID  ");


                // There are two slots: the entity, then the trade date. The query text refers to
                // the trade date only when TradeDate is non-empty.
                parameter = new IDbDataParameter[2];

                parameter[0] = DB_PELRORIO.GetINParameter("@EntityID", Core_String.gFixSQLString(EntityID), DbType.String);
                if (TradeDate != "" || TradeDate != null)
                {
                    parameter[1] = DB_PELRORIO.GetINParameter("@TradeDate", Core_String.gFixSQLString(TradeDate), DbType.String);
                }



                dtOutput = DB_PELRORIO.GetDataTable(sbQuery.ToString(), parameter);

                return dtOutput;
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                DB_PELRORIO = null;
                sbQuery = null;
                parameter = null;
                if (dtOutput != null)
                {
                    dtOutput.Dispose();
                }
            }
        }

        /// <summary>
        /// Adds a limit only if none exists yet. The PP_ID field of the input is used as a provider
        /// code: it is looked up in Price_provider to get the real PP_ID, which then keys both the
        /// existence check and the insert. Returns false without writing when a row already exists
        /// for the same entity, provider and product; otherwise returns whatever the insert
        /// procedure reports.
        /// </summary>
        internal bool DB_Insert_PerDayTrading(PerDayTradingTypeDef objPerDayTradingTypeDef, string I_StrAppUser)
        {
            IFINIQDBAccess DB_PELRORIO = null;

            IDbDataParameter[] param = null;
            IDbDataParameter[] DBparameter = null;

            StringBuilder sbQuery = null;
            StringBuilder sbQuery1 = null;
            DataTable dt = null;
            DataTable dt1 = null;

            try
            {
                DB_PELRORIO = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbQuery1 = new StringBuilder();
                sbQuery = new StringBuilder();



                // This is the existence check: any row for this entity, provider ID and product
                // counts as a duplicate. It is built here but runs only after the provider ID is
                // known.
                sbQuery1.AppendLine("SELECT * FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..IssuerProductTradingLimit with(NOLOCK) ");
                sbQuery1.AppendLine(" Where EntityId = @EntityID AND PP_ID = @pp_id and Product=@prod ");


                DBparameter = new IDbDataParameter[2];

                // The provider code arrives in the PP_ID property and is bound as @PP_CODE.
                DBparameter[0] = DB_PELRORIO.GetINParameter("@PP_CODE", objPerDayTradingTypeDef.PP_ID, DbType.String);

                sbQuery.AppendLine("select PP_ID from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Price_provider ");
                sbQuery.AppendLine("where PP_CODE = @PP_CODE");


                // Only the first row's first column is used below. If no provider has the code,
                // Rows[0] throws and the exception leaves the method instead of a false return.
                dt1 = DB_PELRORIO.GetDataTable(sbQuery.ToString(), DBparameter);



                param = new IDbDataParameter[3];

                param[0] = DB_PELRORIO.GetINParameter("@pp_id", Convert.ToString(dt1.Rows[0][0]), DbType.String);
                // Product and EntityID are trimmed here and again for the insert, so the check and
                // the stored row use the same trimmed values. A null Product or EntityID throws on
                // Trim.
                param[1] = DB_PELRORIO.GetINParameter("@prod", Core_String.gFixSQLString(objPerDayTradingTypeDef.Product.Trim()), DbType.String);
                param[2] = DB_PELRORIO.GetINParameter("@EntityID", Core_String.gFixSQLString(objPerDayTradingTypeDef.EntityID.Trim()), DbType.String);


                dt = DB_PELRORIO.GetDataTable(sbQuery1.ToString(), param);

                // Example: if a limit is already stored for entity E1, provider ID 7 and product
                // X, the check returns one row and the method returns false. Changing that limit
                // goes through DB_Update_PerDayTrading instead.
                if (dt.Rows.Count <= 0)
                {
                    IDbDataParameter[] parametersP = new IDbDataParameter[8];
                    {
                        parametersP[0] = DB_PELRORIO.GetINParameter("@PP_ID", Convert.ToString(dt1.Rows[0][0]), DbType.String);
                        parametersP[1] = DB_PELRORIO.GetINParameter("@product", Core_String.gFixSQLString(objPerDayTradingTypeDef.Product.Trim()), DbType.String);
                        parametersP[2] = DB_PELRORIO.GetINParameter("@entityId", Core_String.gFixSQLString(objPerDayTradingTypeDef.EntityID.Trim()), DbType.String);
                        // The audit user comes from the caller's argument, not from the CreateBy
                        // property of the input.
                        parametersP[3] = DB_PELRORIO.GetINParameter("@createdBy", I_StrAppUser, DbType.String);
                        // The limits are doubles sent as strings. Convert.ToString uses the
                        // current culture, so 1500.5 becomes "1500.5" under a dot-decimal culture
                        // and "1500,5" under a comma-decimal one, and the procedure receives that
                        // text.
                        parametersP[4] = DB_PELRORIO.GetINParameter("@maxOrderLimit", Convert.ToString(Convert.ToDouble(objPerDayTradingTypeDef.MaxOrderLimit)), DbType.String);
                        parametersP[5] = DB_PELRORIO.GetINParameter("@triggerAlert", Convert.ToString(Convert.ToDouble(objPerDayTradingTypeDef.TriggerAlert)), DbType.String);
                        parametersP[6] = DB_PELRORIO.GetINParameter("@triggerValue", Convert.ToString(Convert.ToDouble((objPerDayTradingTypeDef.TriggerValue))), DbType.String);

                    }

                    if (DB_PELRORIO.ExecuteStoredProc("usp_Insert_DayPerTrading", parametersP))
                    {
                        return true;
                    }
                    else
                        return false;

                }
                else
                    return false;



            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                DB_PELRORIO = null;
                sbQuery = null;
                sbQuery1 = null;
                param = null;
                DBparameter = null;
                if (dt != null)
                {
                    dt.Dispose();
                }
                if (dt1 != null)
                {
                    dt1.Dispose();
                }
            }
        }
        /// <summary>
        /// Changes the limit values of one existing row through Update_perdaytrading and returns
        /// the procedure's success flag. Unlike the insert, PP_ID is passed as given with no code
        /// lookup, and Product and EntityID are not trimmed. The caller must therefore supply the
        /// provider ID and the exact keys as stored.
        /// </summary>
        internal bool DB_Update_PerDayTrading(PerDayTradingTypeDef objPerDayTradingTypeDef, String I_StrAppUser)
        {

            IFINIQDBAccess DB_PELRORIO = null;

            IDbDataParameter[] param = null;

            try
            {


                DB_PELRORIO = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                param = new IDbDataParameter[7];

                param[0] = DB_PELRORIO.GetINParameter("@maxOrderLimit", Convert.ToString(Convert.ToDouble(objPerDayTradingTypeDef.MaxOrderLimit)), DbType.String);
                param[1] = DB_PELRORIO.GetINParameter("@triggerAlert", Convert.ToString(Convert.ToDouble(objPerDayTradingTypeDef.TriggerAlert)), DbType.String);
                param[2] = DB_PELRORIO.GetINParameter("@triggerValue", Convert.ToString(Convert.ToDouble(objPerDayTradingTypeDef.TriggerValue)), DbType.String);
                param[3] = DB_PELRORIO.GetINParameter("@updatedBy", I_StrAppUser, DbType.String);
                // Product.ToString() and PP_ID.ToString() throw if either property is null;
                // EntityID is passed as it is, null included.
                param[4] = DB_PELRORIO.GetINParameter("@product", objPerDayTradingTypeDef.Product.ToString(), DbType.String);
                param[5] = DB_PELRORIO.GetINParameter("@pp_id", objPerDayTradingTypeDef.PP_ID.ToString(), DbType.String);
                param[6] = DB_PELRORIO.GetINParameter("@EntityID", objPerDayTradingTypeDef.EntityID, DbType.String);




                if (DB_PELRORIO.ExecuteStoredProc("Update_perdaytrading", param))
                {
                    return true;
                }
                else
                    return false;
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {

                DB_PELRORIO = null;

                param = null;
            }

        }

        /// <summary>
        /// Lists each price provider that appears in Two_Way_Map with both the issuer flag and the
        /// buyer flag set to 'YES'; DISTINCT removes repeats. The query takes no parameters.
        /// </summary>
        internal DataTable DB_GetCounterparty()
        {
            StringBuilder _sbQuery = null;
            DataTable dt = null;

            try
            {
                IFINIQDBAccess oDbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                _sbQuery = new StringBuilder();

                _sbQuery.AppendLine("select distinct Price_Provider from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Two_Way_Map ");
                _sbQuery.AppendLine("where Issuer_Willing_YN = 'YES' and Buyer_Willing_YN = 'YES'");


                dt = oDbAccess.GetDataTable(_sbQuery.ToString());

                return dt;
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                _sbQuery = null;
                if (dt != null)
                {
                    dt.Dispose();
                }
            }
        }
        /// <summary>
        /// Returns the entities mapped to a login, filtered on Member_Id, with one entity name
        /// excluded by a literal, sorted by entity_name.
        /// </summary>
        internal DataTable DB_Get_LoginEntity(string LoginId, string LoginName)
        {
            IFINIQDBAccess DB_PELRORIO = null;



            StringBuilder sbQuery = null;
            DataTable dtOutput = null;
            IDbDataParameter[] dbDataParams = null;
            try
            {
                sbQuery = new StringBuilder();

                DB_PELRORIO = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbQuery.AppendLine(" Select * from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..VW_Entity_Mapped_To_Login with(NOLOCK) ");
                sbQuery.AppendLine(" WHERE Member_Id = @LoginId ");
                // Rows whose entity_name equals this literal are left out for every login.
                sbQuery.AppendLine(" and entity_name<>'Hong Kong Retail' ");

                sbQuery.AppendLine(" ORDER BY entity_name");


                dbDataParams = new IDbDataParameter[1];

                dbDataParams[0] = DB_PELRORIO.GetINParameter("@LoginId", LoginId, DbType.String);

                dtOutput = DB_PELRORIO.GetDataTable(sbQuery.ToString(), dbDataParams);


                return dtOutput;

            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                DB_PELRORIO = null;
                sbQuery = null;
                dbDataParams = null;
                if (dtOutput != null)
                {
                    dtOutput.Dispose();
                }
            }
        }

        internal bool DB_PerDayTrading_TriggerLimit(String strProduct, String strPP_CODE, String strEntity_ID, String strOrderQty, String strCcy)
        {

            IFINIQDBAccess DB_PELRORIO = null;
            IDataParameter[] dParameter = null;

            try
            {
                DB_PELRORIO = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                dParameter = new IDataParameter[6];

                dParameter[0] = DB_PELRORIO.GetINParameter("@PRODUCT1", strProduct, DbType.String);
                dParameter[1] = DB_PELRORIO.GetINParameter("@PP_CODE", strPP_CODE, DbType.String);
                dParameter[2] = DB_PELRORIO.GetINParameter("@ENTITY_ID", strEntity_ID, DbType.String);
                dParameter[3] = DB_PELRORIO.GetINParameter("@OrderQty", strOrderQty, DbType.String);
                dParameter[4] = DB_PELRORIO.GetINParameter("@Ccy", strCcy, DbType.String);
                // @TriggerFlag is the only output. Its value is read after the call from this same
                // array slot.
                dParameter[5] = DB_PELRORIO.GetOUTParameter("@TriggerFlag", 500, DbType.Boolean);

                if (DB_PELRORIO.ExecuteStoredProc("Check_PerDayTrading_TriggerLimit", dParameter))
                {
                    // The flag is compared as text, without regard to case, after trimming. A
                    // DBNull value turns into an empty string and so gives false.
                    if ((dParameter[5].Value).ToString().ToUpper().Trim() == "TRUE")
                        return true;
                    else
                        return false;
                }
                return false;
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                DB_PELRORIO = null;
                dParameter = null;

            }
        }
        internal bool DB_PerDayTrading_TriggerLimit_withTradeDate(String strProduct, String strPP_CODE, String strEntity_ID, String strOrderQty, String strCcy, String tradedate)
        {

            IFINIQDBAccess DB_PELRORIO = null;
            IDataParameter[] dParameter = null;

            try
            {
                DB_PELRORIO = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);


                dParameter = new IDataParameter[7];

                dParameter[0] = DB_PELRORIO.GetINParameter("@PRODUCT1", strProduct, DbType.String);
                dParameter[1] = DB_PELRORIO.GetINParameter("@PP_CODE", strPP_CODE, DbType.String);
                dParameter[2] = DB_PELRORIO.GetINParameter("@ENTITY_ID", strEntity_ID, DbType.String);
                dParameter[3] = DB_PELRORIO.GetINParameter("@OrderQty", strOrderQty, DbType.String);
                dParameter[4] = DB_PELRORIO.GetINParameter("@Ccy", strCcy, DbType.String);
                dParameter[5] = DB_PELRORIO.GetINParameter("@TradeDate", tradedate, DbType.String);
                dParameter[6] = DB_PELRORIO.GetOUTParameter("@TriggerFlag", 500, DbType.Boolean);

                if (DB_PELRORIO.ExecuteStoredProc("Check_PerDayTrading_TriggerLimit_withTradeDate", dParameter))
                {
                    // The output now sits at index 6 because @TradeDate took index 5. Adding an
                    // input before it would shift this index too.
                    if ((dParameter[6].Value).ToString().ToUpper().Trim() == "TRUE")
                        return true;
                    else
                        return false;
                }
                return false;
            }
            catch (System.Exception e)
            {
                throw e;
            }
            finally
            {
                DB_PELRORIO = null;
                dParameter = null;

            }
        }
    }
}
