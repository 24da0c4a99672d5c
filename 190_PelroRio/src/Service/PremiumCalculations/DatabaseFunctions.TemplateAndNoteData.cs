/*
 * Reads note, template, market-data and reference rows for premium calculations from the common,
 * rates and definition databases. It also calls database scalar functions that build
 * initialisation, path and payoff strings for autocall and ELI_DD notes. Every method builds T-SQL
 * in a StringBuilder, binds caller values as named string parameters where it takes any, and runs
 * the text through an accessor obtained from PELRORIO_DB_FACTORY. The accessor, builder and
 * parameter list are shared instance fields: some methods create fresh ones and clear them in a
 * finally block, while others reuse oConn whenever an earlier call left it set, so what a reusing
 * method gets depends on what ran before it on the same instance. Table names taken from template
 * codes go through QuoteTableName, and failures surface either as PelroRioServiceException or as
 * the original exception, depending on the method.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using static PelroRio.NDLib.Core.Com.Core_Log;
using static PelroRio.SVCLib.Core.DB.DB_Com_Methods;

namespace PelroRio.Service.PremiumCalculations
{
    public partial class DatabaseFunctions
    {

        #region GettingDBInformation

        /// <summary>
        /// This method is used to gets the template data.
        /// </summary>
        /// <param name="noteMasterId">The note master identifier.</param>
        /// <param name="templateCode">The template code.</param>
        /// <returns></returns>
        public DataTable GetTemplateData(string noteMasterId, string templateCode)
        {

            // The whole body sits inside the try, so a failure while getting the accessor or
            // building the SQL is also wrapped in PelroRioServiceException before it reaches the
            // caller.
            try
            {

                strSQL = new StringBuilder();
                // Each call asks the factory for a new accessor on the common database and
                // overwrites the shared oConn, instead of reusing whatever an earlier call left
                // there.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                // The template code selects the table, so it is spliced into the text as a
                // bracket-quoted identifier rather than bound; every column of the template table
                // in the FINIQAPP schema is returned.
                strSQL.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + ".FINIQAPP." + QuoteTableName(templateCode) + " " + WNLC());
                // Sr_No is matched with IN, so every template row whose serial number equals a
                // Template_Sr_No of a note_master row with this id is returned, and an unknown id
                // gives no rows.
                strSQL.AppendLine("WHERE Sr_No in (SELECT Template_Sr_No from " + PELRORIO_DBN.Instance().CommonDBName + "..note_master with(nolock) where Note_Master_Id = @noteMasterId)");
                ParamList.Add(oConn.GetINParameter("@templateCode", templateCode, DbType.String));
                ParamList.Add(oConn.GetINParameter("@noteMasterId", noteMasterId, DbType.String));
                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);


            }
            finally
            {
                // The finally runs on success and on failure alike, so after this method oConn is
                // null and the next method that creates an accessor only when oConn is null gets a
                // fresh one.
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        ///This method is used to GetVolatilityForAsset from datastore database.
        /// </summary>
        /// <param name="asset">The asset.</param>
        /// <param name="queryType">Type of the query.</param>
        /// <returns></returns>
        public DataTable GetVolatilityForAsset(string asset, string queryType)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                // The comparison is exact and case-sensitive: only "DISTINCT" returns the single
                // Strike column of distinct strikes, while any other value, including "distinct"
                // or null, returns strike, expiry days and bid volatility for every surface point.
                if (queryType == "DISTINCT")
                {
                    strSQL.AppendLine("SELECT DISTINCT EVS_Strike AS Strike FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Equity_Volatility_Surface " + WNLC());
                }
                else
                {
                    strSQL.AppendLine("SELECT EVS_Strike AS Strike,EVS_Expiry_Days AS ExpiryDays,EVS_Volatility_Bid AS Volatility FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Equity_Volatility_Surface " + WNLC());
                }
                // The WHERE line follows whichever SELECT was chosen, so both result shapes are
                // filtered on the same bound ticker.
                strSQL.AppendLine("WHERE EVS_Ticker = @asset");
                // ORDER BY uses column positions, so the distinct list is sorted by strike and the
                // full surface by strike and then expiry days; reordering the SELECT columns
                // changes the sort.
                strSQL.AppendLine(queryType == "DISTINCT" ? "ORDER BY 1" : "ORDER BY 1 , 2");
                // asset.ToString() throws on a null asset inside the try, so that case reaches the
                // caller as PelroRioServiceException.
                ParamList.Add(oConn.GetINParameter("@asset", asset.ToString(), DbType.String));

                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// This method get the rate for currency from option yield curve.
        /// </summary>
        /// <param name="Currency">The currency.</param>
        /// <param name="queryType">Type of the query.</param>
        /// <returns></returns>
        public DataTable GetRateForCurrency(string Currency, string queryType)
        {
            try
            {
                strSQL = new StringBuilder();
                // This reader opens the rates database, where both yield curve tables named below
                // are read.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                ParamList = new List<IDbDataParameter>();
                // queryType is upper-cased before the match, so "option", "Option" and the empty
                // string all select the option curve; a null queryType throws here and is wrapped
                // by the catch.
                switch (queryType.ToUpper())
                {
                    case "OPTION":
                    case "":

                        // Both curve branches return the same aliases Pair, Tenor and Rate, so
                        // callers read either curve the same way; only rows flagged as the master
                        // curve for the currency are kept, sorted by tenor days ascending.
                        strSQL.AppendLine("SELECT OYCIndex as Pair,OYCTenorDays as Tenor,OYCRateMid as Rate FROM " + PELRORIO_DBN.Instance().RatesDBName + "..OptionRatesYieldCurve " + WNLC());
                        strSQL.Append("WHERE OYCCurrency = @currency").AppendLine(" AND OYCMasterCurveYN = 'Y'");
                        strSQL.Append("ORDER BY 2 ASC");
                        ParamList.Add(oConn.GetINParameter("@currency", Currency.ToString(), DbType.String));
                        break;


                    // BOND reads RatesYieldCurve with its YC-prefixed columns instead of the
                    // option curve table.
                    case "BOND":

                        strSQL.AppendLine("SELECT YCIndex as Pair,YCTenorDays as Tenor,YCRateMid as Rate FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesYieldCurve " + WNLC());
                        strSQL.Append("WHERE YCCurrency = @currency").AppendLine(" AND YCMasterCurveYN = 'Y'");
                        strSQL.Append("ORDER BY 2 ASC");
                        ParamList.Add(oConn.GetINParameter("@currency", Currency.ToString(), DbType.String));
                        break;
                }

                // A queryType other than OPTION, BOND or empty matches no case, so strSQL and
                // ParamList stay empty and that empty text is what reaches GetDataTable.
                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Gets the matrix parameters.
        /// </summary>
        /// <param name="queryPart">The query part.</param>
        /// <returns></returns>
        public DataTable GetMatrixParameters(string queryPart)
        {

            try
            {

                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                // Each case reads the Data_Value column of Common_Data for one fixed Data_Type and
                // renames it Strike, Pair, Tenor or TriggerValue, so callers read the column under
                // the name of the part they asked for; the match ignores case, and a null
                // queryPart throws here.
                switch (queryPart.ToUpper())
                {
                    case "STRIKE":
                        strSQL.AppendLine("SELECT Data_Value As Strike FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + WNLC());
                        strSQL.AppendLine("WHERE Data_Type = 'FXFP_Strike'");
                        break;

                    case "PAIR":
                        strSQL.AppendLine("SELECT Data_Value As Pair FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + WNLC());
                        strSQL.AppendLine("WHERE Data_Type = 'Pair'");
                        break;

                    case "TENOR":
                        strSQL.AppendLine("SELECT Data_Value As Tenor FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + WNLC());
                        strSQL.AppendLine("WHERE Data_Type = 'Publish_Maturity'");
                        break;
                    case "TRIGGER":
                        strSQL.AppendLine("SELECT Data_Value As TriggerValue FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data " + WNLC());
                        strSQL.AppendLine("WHERE Data_Type = 'FXFP_Trigger'");
                        break;
                }
                // No values are bound because every filter is a literal in the text; a queryPart
                // that matches no case sends an empty command text.
                return oConn.GetDataTable(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // The failure is logged with the method name and then rethrown as the original
                // exception rather than wrapped.
                objLog.WriteLog(LogType.Error_log, "in GetMatrixParameters DB Error:" + ex.Message + " ");
                throw ex;
            }
            finally
            {
                strSQL = null;
                oConn = null;
                ParamList = null;
            }

        }

        /// <summary>
        /// Gets the point shift of an asset pair.
        /// </summary>
        /// <param name="assetPair">The asset pair.</param>
        /// <returns></returns>
        public string GetPointShifts(string assetPair)
        {
            try
            {
                strSQL = new StringBuilder();
                // Point shifts come from CrossDef in the definition database, keyed by the pair
                // code.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                ParamList = new List<IDbDataParameter>();

                strSQL.AppendLine("SELECT PointShift FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef");
                strSQL.AppendLine("WHERE Code = @assetPair");
                ParamList.Add(oConn.GetINParameter("@assetPair", assetPair, DbType.String));

                // Only the first row is read: a code with several rows yields the first one
                // returned, a DBNull value becomes an empty string through ToString, and a code
                // with no rows makes Rows[0] throw, which the catch logs and wraps in
                // PelroRioServiceException.
                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray()).Rows[0]["PointShift"].ToString();
            }
            catch (Exception ex)
            {
                objLog.WriteLog(LogType.Error_log, "in GetPointShifts DB Error:" + ex.Message + " ");
                // There is no finally block, so oConn keeps this accessor after the call and
                // methods that reuse a non-null oConn will pick it up.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Deletes the publish matrix.
        /// </summary>
        /// <param name="Pair">The pair.</param>
        /// <returns></returns>
        public bool DeletePublishMatrix(string Pair)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Deletes only the publish_details rows published on the current service date for
                // one pair; the returned bool is whatever ExecuteSQL reports.
                strSQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..publish_details ");
                // The date is written into the text as a literal, exactly as
                // Core_Date.PelroRioCurrentDate formats it, rather than bound as a parameter.
                strSQL.AppendLine(" WHERE Published_At  = '" + Core_Date.PelroRioCurrentDate() + "' AND ");
                // A null pair becomes an empty string, and every single quote is doubled so the
                // value stays inside its literal; for example A'B is written as 'A''B'.
                strSQL.AppendLine(" GO_Pair = '" + (Pair ?? string.Empty).Replace("'", "''") + "' ");

                return oConn.ExecuteSQL(strSQL.ToString());
            }
            catch (Exception ex)
            {
                // The failure is logged and rethrown unchanged; with no finally, oConn and strSQL
                // keep this call's values.
                objLog.WriteLog(LogType.Error_log, "in DeletePublishMatrix DB Error:" + ex.Message + " ");
                throw ex;
            }
        }

        /// <summary>
        /// Gets the what if prefix.
        /// </summary>
        /// <param name="templateCode">The template code.</param>
        /// <returns></returns>
        public string GetWhatIfPrefix(string templateCode)
        {
            // This local builder hides the strSQL field, so the finally clears the local and
            // leaves the field as it was; the accessor is fetched before the try, so if the
            // factory throws, the finally does not run and the shared fields keep their earlier
            // values.
            StringBuilder strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                strSQL.AppendLine("SELECT What_If_Prefix FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master");
                strSQL.AppendLine("WHERE Template_Code = @templateCode");
                ParamList.Add(oConn.GetINParameter("@templateCode", templateCode.ToString(), DbType.String));
                return oConn.ExecuteStringScalar(strSQL.ToString(), ParamList.ToArray(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Gets the selective template data.
        /// </summary>
        /// <param name="templateCode">The template code.</param>
        /// <param name="notemasterID">The notemaster identifier.</param>
        /// <param name="fieldNames">The field names.</param>
        /// <returns></returns>
        public DataTable GetSelectiveTemplateData(string templateCode, string notemasterID, string fieldNames)
        {
            // Same pattern as GetWhatIfPrefix: a local builder, with the shared accessor and
            // parameter list replaced before the try and cleared in the finally.
            StringBuilder strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();

            try
            {
                // fieldNames is inserted verbatim as the select list, so it must already be valid
                // column syntax such as a comma-separated list of names; only the note id is
                // bound.
                strSQL.Append("SELECT " + fieldNames + " FROM " + PELRORIO_DBN.Instance().CommonDBName);
                // This reads the PelroRioApp schema, while both GetTemplateData overloads read
                // FINIQAPP.
                strSQL.AppendLine(".PelroRioApp." + QuoteTableName(templateCode));
                // Sr_No is compared with =, so the subquery must return at most one
                // Template_Sr_No; SQL Server raises an error if it returns several, and an unknown
                // note id yields no rows.
                strSQL.Append("WHERE Sr_No = (SELECT Template_Sr_No FROM " + PELRORIO_DBN.Instance().CommonDBName);
                strSQL.Append("..Note_Master WHERE note_master_id = @notemasterID)");
                ParamList.Add(oConn.GetINParameter("@notemasterID", notemasterID, DbType.String));

                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Gets the data from note deals.
        /// </summary>
        /// <param name="noteDealID">The note deal identifier.</param>
        /// <returns></returns>
        public DataTable GetDataFromNoteDeals(string noteDealID)
        {
            StringBuilder strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                // Customer_Price is returned under the alias ReferencePrice, which is the column
                // name callers see.
                strSQL.AppendLine("SELECT Customer_Price As ReferencePrice FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals");
                strSQL.Append("Where Note_Deal_Id = @noteDealID");
                // noteDealID.ToString() throws on null inside the try, and the catch rethrows it
                // unchanged.
                ParamList.Add(oConn.GetINParameter("@noteDealID", noteDealID.ToString(), DbType.String));
                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }

        }

        /// <summary>
        /// Gets the template code from template identifier.
        /// </summary>
        /// <param name="templateID">The template identifier.</param>
        /// <returns></returns>
        public string GetTemplateCodeFromTemplateID(string templateID)
        {
            StringBuilder strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                // Template_Master is also read by GetWhatIfPrefix and
                // GetTemplateCodeForNoteMasterID; this lookup keys on Template_ID and returns the
                // code as a string.
                strSQL.AppendLine("SELECT Template_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master");
                strSQL.AppendLine("WHERE Template_ID = @templateID");
                ParamList.Add(oConn.GetINParameter("@templateID", templateID.ToString(), DbType.String));
                return oConn.ExecuteStringScalar(strSQL.ToString(), ParamList.ToArray(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Gets the share delivery and tenor from note master.
        /// </summary>
        /// <param name="notemasterID">The notemaster identifier.</param>
        /// <returns></returns>
        public DataTable GetShareDeliveryAndTenorFromNoteMaster(string notemasterID)
        {
            StringBuilder strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {

                // The columns are renamed Units, Shares, CalendarDays and Tenor, so callers read
                // them by these aliases rather than by the Note_Master column names.
                strSQL.AppendLine("SELECT Number_Of_Units As Units,C_Note_Delivery As Shares,OptionDays As CalendarDays, Tenor As Tenor FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master");
                strSQL.AppendLine("WHERE Note_Master_Id = @notemasterID");
                ParamList.Add(oConn.GetINParameter("@notemasterID", notemasterID.ToString(), DbType.String));
                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Generates the initialize for autocall.
        /// </summary>
        /// <param name="strikePerc">The strike perc.</param>
        /// <param name="couponValue">The coupon value.</param>
        /// <param name="dayBasis">The day basis.</param>
        /// <param name="strikeList">The strike list.</param>
        /// <param name="KIPerc">The ki perc.</param>
        /// <param name="KOPerc">The ko perc.</param>
        /// <param name="couponFrequency">The coupon frequency.</param>
        /// <param name="KOFlag">The ko flag.</param>
        /// <param name="KIFlag">The ki flag.</param>
        /// <param name="accruedCoupon">The accrued coupon.</param>
        /// <param name="paymentType">Type of the payment.</param>
        /// <returns></returns>
        public string GenerateInitForAutocall(string strikePerc, string couponValue, string dayBasis, string strikeList, string KIPerc, string KOPerc, string couponFrequency, string KOFlag, string KIFlag, string accruedCoupon, string paymentType)
        {
            StringBuilder strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                // Calls the scalar function Init_For_Autocall_Note with eleven arguments and
                // returns its result as a string.
                strSQL.AppendLine("SELECT  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.Init_For_Autocall_Note(");
                strSQL.AppendLine("@strikePerc,");
                strSQL.AppendLine("@couponValue,");
                strSQL.AppendLine("@dayBasis,");
                strSQL.AppendLine("@strikeList,");
                strSQL.AppendLine("@KIPerc,");
                strSQL.AppendLine("@KOPerc,");
                strSQL.AppendLine("@couponFrequency,");
                // Argument position in this text decides what the function receives: KIFlag is its
                // ninth argument and KOFlag its tenth, the reverse of this method's parameter
                // order, while parameters bind by name, so the order of the Add calls below does
                // not matter.
                strSQL.AppendLine("@KIFlag,");
                strSQL.AppendLine("@KOFlag,");
                strSQL.AppendLine("@accruedCoupon,");
                strSQL.AppendLine("@paymentType)");
                // Every argument, the numeric ones included, is bound as DbType.String exactly as
                // the caller formatted it.
                ParamList.Add(oConn.GetINParameter("@strikePerc", strikePerc, DbType.String));
                ParamList.Add(oConn.GetINParameter("@couponValue", couponValue, DbType.String));
                ParamList.Add(oConn.GetINParameter("@dayBasis", dayBasis, DbType.String));
                ParamList.Add(oConn.GetINParameter("@strikeList", strikeList, DbType.String));
                ParamList.Add(oConn.GetINParameter("@KIPerc", KIPerc, DbType.String));
                ParamList.Add(oConn.GetINParameter("@KOPerc", KOPerc, DbType.String));
                ParamList.Add(oConn.GetINParameter("@couponFrequency", couponFrequency, DbType.String));
                ParamList.Add(oConn.GetINParameter("@KIFlag", KIFlag, DbType.String));
                ParamList.Add(oConn.GetINParameter("@KOFlag", KOFlag, DbType.String));
                ParamList.Add(oConn.GetINParameter("@accruedCoupon", accruedCoupon, DbType.String));
                ParamList.Add(oConn.GetINParameter("@paymentType", paymentType, DbType.String));
                return oConn.ExecuteStringScalar(strSQL.ToString(), ParamList.ToArray(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }

        }

        /// <summary>
        /// Generates the initialize for ELI_DD.
        /// </summary>
        /// <param name="strikePerc">The strike perc.</param>
        /// <param name="highCouponValue">The high coupon value.</param>
        /// <param name="lowCouponValue">The low coupon value.</param>
        /// <param name="dayBasis">The day basis.</param>
        /// <param name="KIPerc">The ki perc.</param>
        /// <param name="KOPerc">The ko perc.</param>
        /// <param name="couponFreqInDays">The coupon freq in days.</param>
        /// <param name="KIfreqInDays">The ki freq in days.</param>
        /// <param name="KOfreqInDays">The ko freq in days.</param>
        /// <param name="KIPresent">The ki present.</param>
        /// <param name="spotList">The spot list.</param>
        /// <param name="guaranteeDays">The guarantee days.</param>
        /// <returns></returns>
        public string GenerateInitForELI_DD(string strikePerc, string highCouponValue, string lowCouponValue, string dayBasis, string KIPerc, string KOPerc, string couponFreqInDays, string KIfreqInDays, string KOfreqInDays, string KIPresent, string spotList, string guaranteeDays)
        {
            StringBuilder strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                // GMC_for_ELI_DD_INIT receives ten arguments in this order: spot list, strike,
                // coupon frequency in days, low coupon, high coupon, KO, KI, KI frequency, KO
                // frequency and guarantee days, which differs from this method's parameter order.
                strSQL.AppendLine("SELECT  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.GMC_for_ELI_DD_INIT(");
                strSQL.AppendLine("@spotList,");
                strSQL.AppendLine("@strikePerc,");
                strSQL.AppendLine("@couponFreqInDays,");
                strSQL.AppendLine("@lowCouponValue,");
                strSQL.AppendLine("@highCouponValue,");
                strSQL.AppendLine("@KOPerc,");
                ParamList.Add(oConn.GetINParameter("@spotList", spotList, DbType.String));
                ParamList.Add(oConn.GetINParameter("@strikePerc", strikePerc, DbType.String));
                ParamList.Add(oConn.GetINParameter("@couponFreqInDays", couponFreqInDays, DbType.String));
                ParamList.Add(oConn.GetINParameter("@lowCouponValue", lowCouponValue, DbType.String));
                ParamList.Add(oConn.GetINParameter("@highCouponValue", highCouponValue, DbType.String));
                ParamList.Add(oConn.GetINParameter("@KOPerc", KOPerc, DbType.String));
                // KIPresent is tested case-insensitively for a leading Y, so "Y", "yes" and "yEs"
                // all pass KIPerc; any other value sends a literal NULL in the KI position and
                // binds no @KIPerc, and a null KIPresent throws here.
                if (KIPresent.ToUpper().StartsWith("Y"))
                {
                    strSQL.AppendLine("@KIPerc,");
                    ParamList.Add(oConn.GetINParameter("@KIPerc", KIPerc, DbType.String));
                }
                else
                {
                    // The NULL keeps the argument count at ten, so the arguments that follow stay
                    // in their positions.
                    strSQL.AppendLine("NULL,");
                }
                // The last three arguments and their parameters are added after the KI branch, so
                // the text and the bound names line up whichever branch ran.
                strSQL.AppendLine("@KIfreqInDays,");
                strSQL.AppendLine("@KOfreqInDays,");
                strSQL.AppendLine("@guaranteeDays)");
                ParamList.Add(oConn.GetINParameter("@KIfreqInDays", KIfreqInDays, DbType.String));
                ParamList.Add(oConn.GetINParameter("@KOfreqInDays", KOfreqInDays, DbType.String));
                ParamList.Add(oConn.GetINParameter("@guaranteeDays", guaranteeDays, DbType.String));

                return oConn.ExecuteStringScalar(strSQL.ToString(), ParamList.ToArray(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }

        }

        /// <summary>
        /// Gets the tenor from frequency.
        /// </summary>
        /// <param name="couponFrequency">The coupon frequency.</param>
        /// <returns></returns>
        public string GetTenorFromFrequency(string couponFrequency)
        {
            StringBuilder strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                // Calls the scalar function GetTenorDaysFromFrequency with the coupon frequency as
                // its only argument and returns its result as a string.
                strSQL.Append("SELECT  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.GetTenorDaysFromFrequency(");
                strSQL.AppendLine("@couponFrequency)");
                ParamList.Add(oConn.GetINParameter("@couponFrequency", couponFrequency, DbType.String));

                return oConn.ExecuteStringScalar(strSQL.ToString(), ParamList.ToArray(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }

        }

        /// <summary>
        /// Generates the path for ELI_DD.
        /// </summary>
        /// <returns></returns>
        public string GeneratePathForELI_DD()
        {
            StringBuilder strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                // The function takes no arguments, so the ExecuteStringScalar overload without a
                // parameter array is used.
                strSQL.AppendLine("SELECT  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.GMC_for_ELI_DD_PATH()");

                return oConn.ExecuteStringScalar(strSQL.ToString(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Generates the payoff for ELI_DD.
        /// </summary>
        /// <returns></returns>
        public string GeneratePayoffForELI_DD()
        {
            StringBuilder strSQL = new StringBuilder();
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            ParamList = new List<IDbDataParameter>();
            try
            {
                // Same shape as GeneratePathForELI_DD, but calls the payoff function instead of
                // the path function.
                strSQL.AppendLine("SELECT  " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.GMC_for_ELI_DD_PAYOFF()");

                return oConn.ExecuteStringScalar(strSQL.ToString(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        /// <summary>
        /// Gets the client wise product exposure.
        /// </summary>
        /// <param name="customerID">The customer identifier.</param>
        /// <param name="templateId">The template identifier.</param>
        /// <param name="bookName">Name of the book.</param>
        /// <returns></returns>
        public string GetClientWiseProductExposure(string customerID, string templateId, string bookName)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // Calls ucp_Aggregated_Deal_Amount for one customer, template and book; the SQL
                // text is built before any accessor is obtained.
                strSQL.AppendLine("SELECT " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.ucp_Aggregated_Deal_Amount(");
                strSQL.AppendLine("@customerID,");
                strSQL.AppendLine("@templateId,");
                strSQL.AppendLine("@bookName)");
                // oConn is created only when it is null, so this reuses whatever accessor an
                // earlier call on the instance left in the field; methods with a finally clear it,
                // while GetPointShifts, DeletePublishMatrix, GetHestonParams and the methods from
                // here on leave it set.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                // Parameters go into a local list rather than the shared ParamList, and there is
                // no finally, so only oConn carries over to later calls.
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@customerID", customerID, DbType.String));
                parameters.Add(oConn.GetINParameter("@templateId", templateId, DbType.String));
                parameters.Add(oConn.GetINParameter("@bookName", bookName, DbType.String));
                // Unlike the other scalar readers here, the last argument passed is "0" rather
                // than an empty string.
                return oConn.ExecuteStringScalar(strSQL.ToString(), parameters.ToArray(), "0");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the note deal i ds for customer.
        /// </summary>
        /// <param name="customerId">The customer identifier.</param>
        /// <param name="templateID">The template identifier.</param>
        /// <param name="bookName">Name of the book.</param>
        /// <returns></returns>
        public DataTable GetNoteDealIDsForCustomer(string customerId, string templateID, string bookName)
        {
            StringBuilder strSQL = new StringBuilder();
            try
            {
                // Follows the same pattern as GetClientWiseProductExposure: oConn is reused when
                // set, parameters go into a local list, and there is no finally.
                strSQL.AppendLine("SELECT Note_Master_Id NoteMasterID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Deals " + WNLC().ToString());
                strSQL.AppendLine("WHERE Customer_Id = @customerId");
                // The book filter is dropped when bookName is ALL in any case; a null bookName
                // throws here.
                if (bookName.ToUpper() != "ALL")
                {
                    // An IN list with one parameter matches one value, so bookName here and
                    // templateID below are each compared as a single whole string.
                    strSQL.AppendLine("AND Book_Name IN (@bookName)");
                }
                strSQL.AppendLine("AND Template_Id IN (@templateID)");
                // Only active deals maturing strictly after today are returned; converting both
                // sides to DATE drops the time, so a deal maturing today is excluded.
                strSQL.AppendLine("AND Active_YNFlag = 'Y' AND CONVERT(DATE,Maturity_Date) > CONVERT(DATE,GETDATE())");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@customerId", customerId, DbType.String));
                // This test must stay identical to the one above, because the @bookName
                // placeholder and its parameter are added under the same condition; changing only
                // one leaves an unbound placeholder or an extra parameter.
                if (bookName.ToUpper() != "ALL")
                {
                    parameters.Add(oConn.GetINParameter("@bookName", bookName, DbType.String));
                }
                parameters.Add(oConn.GetINParameter("@templateID", templateID, DbType.String));

                return oConn.GetDataTable(strSQL.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the template code for note master identifier.
        /// </summary>
        /// <param name="noteMasterID">The note master identifier.</param>
        /// <returns></returns>
        public string GetTemplateCodeForNoteMasterID(string noteMasterID)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // Resolves the note id to a template id in Note_Master and then to the code in
                // Template_Master; IN lets the inner query return several template ids.
                strSQL.AppendLine("SELECT Template_Code FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Template_Master " + WNLC());
                strSQL.AppendLine("WHERE Template_id IN");
                strSQL.AppendLine("(");
                strSQL.AppendLine("SELECT Template_ID FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master " + WNLC());
                strSQL.AppendLine("WHERE Note_Master_Id = @noteMasterID");
                strSQL.AppendLine(")");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@noteMasterID", noteMasterID, DbType.String));
                return oConn.ExecuteStringScalar(strSQL.ToString(), parameters.ToArray(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Gets the field names for VAR data.
        /// </summary>
        /// <param name="templateCode">The template code.</param>
        /// <returns></returns>
        public string GetFieldNamesForVARData(string templateCode)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // Calls the scalar function ReturnVARCalculationFields for the template code and
                // returns its result as a string.
                strSQL.AppendLine("SELECT " + PELRORIO_DBN.Instance().CommonDBName + ".dbo.ReturnVARCalculationFields(");
                strSQL.AppendLine("@templateCode)");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                parameters.Add(oConn.GetINParameter("@templateCode", templateCode, DbType.String));
                return oConn.ExecuteStringScalar(strSQL.ToString(), parameters.ToArray(), "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the equity dividends between trade date and maturity date.
        /// </summary>
        /// <param name="strAsset_EQ">The string asset eq.</param>
        /// <param name="tradeDate">The trade date.</param>
        /// <param name="maturityDate">The maturity date.</param>
        /// <returns></returns>
        public DataTable GetEQDividend(string strAsset_EQ, string tradeDate, string maturityDate)
        {

            try
            {

                StringBuilder strSQL = new StringBuilder();
                // oConn here only supplies the parameter object; the query itself runs on a new
                // accessor taken from the factory in the return statement.
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                strSQL.Append("SELECT DISTINCT Code, ");
                strSQL.Append("\tNDR_Dividend_Amt, ");
                // DividendDays is the DATEDIFF in days from the ex-dividend date to the trade
                // date; the filter keeps ex-dates on or after the trade date, so the value is zero
                // or negative, for example -10 for an ex-date ten days after the trade date.
                strSQL.Append("\tDateDiff(day,NDR_Ex_Dividend_Date,Convert(DateTime, '" + Core_Date.PelroRioDateTime(tradeDate) + "'))");
                strSQL.Append(" As DividendDays ");
                strSQL.Append(" FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Dividend_Rate ");
                // The join maps NDR_AD_ID to AssetDef.ID in the definition database, so the rows
                // can be filtered by the asset Code.
                strSQL.Append(" INNER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef ");
                strSQL.Append(" ON NDR_AD_ID = ID ");
                strSQL.Append(" WHERE Code = @asset");
                // Both date bounds are inclusive, so a dividend going ex exactly on the trade or
                // maturity date is kept; the dates are written in as literals formatted by
                // Core_Date.PelroRioDateTime, and only the asset code is bound.
                strSQL.Append(" AND NDR_Ex_Dividend_Date <= Convert(DateTime, '" + Core_Date.PelroRioDateTime(maturityDate) + "')");
                strSQL.Append(" AND NDR_Ex_Dividend_Date >= Convert(DateTime, '" + Core_Date.PelroRioDateTime(tradeDate) + "')");
                // Rows lacking an amount or an ex-date are dropped, so every returned row has both
                // values.
                strSQL.Append(" AND NDR_Dividend_Amt IS NOT NULL AND NDR_Ex_Dividend_Date is NOT NULL");
                strSQL.Append(" ORDER BY Code DESC ");
                return PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName).GetDataTable(strSQL.ToString(), new IDbDataParameter[] { oConn.GetINParameter("@asset", strAsset_EQ, DbType.String) });
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Gets the frequency tenor data.
        /// </summary>
        /// <param name="FrequencyTenorData">The frequency tenor data.</param>
        /// <returns></returns>
        public Database_Transaction_Response GetFrequencyTenorData(ref DataTable FrequencyTenorData)
        {
            try
            {

                StringBuilder strSQL = new StringBuilder();
                // This local oConn hides the shared field, so this method neither reads nor
                // changes the field's accessor.
                IFINIQDBAccess oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // DISTINCT applies to the whole row, not just FM_Code, so a code stored with two
                // different tenors appears twice.
                strSQL.AppendLine("\tSELECT DISTINCT(FM_Code) As [FrequencyCode]");
                strSQL.AppendLine("\t\t,FM_Frequency_Tenor As [Tenor]");
                strSQL.AppendLine("\tFROM " + PELRORIO_DBN.Instance().CommonDBName + "..Frequency_Master " + WNLC());
                strSQL.AppendLine("\tWHERE FM_Active_YN = 'Y'");
                // ORDER BY uses the Tenor alias, so the rows are sorted by FM_Frequency_Tenor
                // descending.
                strSQL.AppendLine("ORDER BY Tenor DESC");

                FrequencyTenorData = oConn.GetDataTable(strSQL.ToString());

                // The table reaches the caller through the ref argument, and the return value
                // classifies it: Data_Exists when it has rows, Db_No_Data when it has none, and
                // Db_Error when GetDataTable returned null.
                if (FrequencyTenorData != null)
                {
                    return (FrequencyTenorData.Rows.Count > 0) ? Database_Transaction_Response.Data_Exists : Database_Transaction_Response.Db_No_Data;
                }
                return Database_Transaction_Response.Db_Error;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Gets the template data.
        /// </summary>
        /// <param name="noteMasterId">The note master identifier.</param>
        /// <param name="templateCode">The template code.</param>
        /// <param name="fieldNames">The field names.</param>
        /// <returns></returns>
        public DataTable GetTemplateData(string noteMasterId, string templateCode, string fieldNames)
        {
            StringBuilder strSQL = new StringBuilder();

            try
            {
                // Same lookup as the two-argument overload, but only the fieldNames columns are
                // selected, inserted verbatim, and the Note_Master subquery has no table hint.
                strSQL.AppendLine("SELECT " + fieldNames + " FROM " + PELRORIO_DBN.Instance().CommonDBName + ".FINIQAPP." + QuoteTableName(templateCode) + " " + WNLC());
                strSQL.AppendLine("WHERE Sr_No in (SELECT Template_Sr_No FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Note_Master WHERE Note_Master_Id = @noteMasterId)");
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                List<IDbDataParameter> parameters = new List<IDbDataParameter>();
                // Only @noteMasterId is bound; the template code is part of the text through
                // QuoteTableName.
                parameters.Add(oConn.GetINParameter("@noteMasterId", noteMasterId, DbType.String));
                return oConn.GetDataTable(strSQL.ToString(), parameters.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        /// <summary>
        /// Wraps a name in square brackets and doubles any closing bracket, so T-SQL reads the
        /// whole name as one identifier; for example ab]c becomes [ab]]c]. A null name throws
        /// NullReferenceException.
        /// </summary>
        private static string QuoteTableName(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Gets the Heston Parameters.
        /// </summary>
        /// <param name="assetPair">The asset pair.</param>
        /// <returns></returns>
        public DataTable GetHestonParams(string assetPair)
        {
            try
            {
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                // Reads the five Heston model parameters kappa, theta, rho, sigma and v0 for one
                // pair from HestonParameters_D3 in the rates database, using a cross-database name
                // through an accessor opened on the common database.
                strSQL.AppendLine("SELECT kappa,theta,rho,sigma,v0 FROM " + PELRORIO_DBN.Instance().RatesDBName + "..HestonParameters_D3 with (nolock) ");
                strSQL.AppendLine("WHERE assetPair = @assetPair ");
                ParamList.Add(oConn.GetINParameter("@assetPair", assetPair, DbType.String));

                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                // There is no finally here, so oConn, strSQL and ParamList keep this call's values
                // after it returns or throws.
                throw new PelroRioServiceException(ex);
            }
        }
    }
}
