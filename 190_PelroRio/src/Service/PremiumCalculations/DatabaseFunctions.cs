/*
 * Reads yield-curve points for the two three-letter halves of a currency pair and linearly
 * interpolates one rate for each at a requested tenor. It also stores and reads model parameter
 * sets in FX_HestonParams and EQ_Params, keyed by currency pair or asset list plus a method name,
 * and lists dividends for an underlying within a date window. Each database method gets an
 * accessor from PELRORIO_DB_FACTORY, builds SQL from database names supplied by PELRORIO_DBN,
 * binds parameters and runs the query. The instance fields oConn, ParamList, strSQL, tbl, param
 * and SIR are reassigned on each call and keep their contents between calls. Parameter sets go in
 * and come out as delimited strings with a fixed field order.
 */
using PelroRio.Services.Maths;
using PelroRio.Services.WhatIf.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic;
using System.ServiceModel.Web;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.Data.SqlClient;
using PelroRio.Service.PremiumCalculations;





namespace PelroRio.Service.PremiumCalculations
{
    public partial class DatabaseFunctions
    {

        #region Class Level Varibles
        /// <summary>
        /// Built by the constructor from the LOG section of the INI file.
        /// </summary>
        private Logger oLogger;
        /// <summary>
        /// Only GetEquityDividendWithDividendDate uses this field; the other methods declare a
        /// local strSQL that hides it.
        /// </summary>
        private StringBuilder strSQL;
        /// <summary>
        /// Each parameter and dividend method overwrites this with a fresh accessor before its
        /// query, so its value after a call is whatever the last method left. IRDataFetchInDouble
        /// uses a local accessor instead.
        /// </summary>
        private IFINIQDBAccess oConn;
        /// <summary>
        /// Replaced by a new list at the start of each method that uses it, so parameters from an
        /// earlier call are never sent again.
        /// </summary>
        private List<IDbDataParameter> ParamList;
        /// <summary>
        /// Created as the instance is constructed, with the level fixed at DEBUG and the directory
        /// taken from ServiceLogPath in the INI file.
        /// </summary>
        public Logger objLog = new Logger("", "DB PRICING", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false
                                          , "DEBUG", "INTERNAL", true);

        /// <summary>
        /// Holds up to 100 curve points for IRDataFetchInDouble. Entry k carries the k-th tenor and
        /// rate of the first currency in its IR1 fields and of the second currency in its IR2
        /// fields. A curve with more than 100 rows would index past the end and throw. Entries
        /// persist between calls and are overwritten, not cleared.
        /// </summary>
        public structInterestRate[] SIR = new structInterestRate[100];
        #endregion

        #region Constructor

        private MyLog logobj;

        private New_Log LogExecution;

        private string globalUserId;


        /// <summary>
        /// Sets up oLogger. The log level and file format come from the INI file when that
        /// succeeds.
        /// </summary>
        public DatabaseFunctions()
        {
            if (oLogger == null)
            {
                try
                {
                    // Reads LogLevel and WriteLogFileFormat from the LOG section of the INI file.
                    oLogger = new Logger("NOUSER", "DatabaseFunctions(PremiumCalculations)", "",
                        Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                        PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""),
                        PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                }
                catch (Exception ex)
                {
                    // Any exception in the first attempt lands here. This fallback repeats the
                    // ServiceLogPath read and replaces only the level and format with DEBUG and
                    // INTERNAL.
                    oLogger = new Logger("NOUSER", "DatabaseFunctions(PremiumCalculations)", "",
                        Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false,
                        "DEBUG", "INTERNAL");
                }
            }
        }
        #endregion
        #region Temporary_Dividend_Functions

        /// <summary>
        /// Returns, through the two ref arguments, the rates of the first and second currency of
        /// CcyPair at TenorInDays. Each comes from linear interpolation over that currency's curve
        /// in RatesYieldCurve, divided by 100. Unlike the other methods, it wraps no exception, so
        /// database and conversion errors reach the caller as thrown. It fills the shared SIR array
        /// as it works.
        /// </summary>
        public void IRDataFetchInDouble(string CcyPair, double TenorInDays, ref double OutPut_IR1, ref double OutPut_IR2)
        {
            var additionalFunction = new PelroRio.Services.Maths.AdditionalFunctions(null);
            double[] DaysToMatIR1 = new double[100];
            double[] DaysToMatIR2 = new double[100];
            StringBuilder strSQL = null;
            strSQL = new StringBuilder();
            // This local hides the oConn field, so the field is left untouched by this method.
            var oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

            // Uses the class-level param and tbl fields rather than locals, so they hold this
            // method's last query and result afterwards.
            param = new IDbDataParameter[1];
            strSQL.Append("Select YCTenorDays, YCRATEMID from ");
            strSQL.Append(PELRORIO_DBN.Instance().RatesDBName);
            // Left(@CcyPair, 3) takes the first currency code. For a six-letter pair such as
            // EURUSD this queries EUR, and the second query's Right(..., 3) queries USD.
            strSQL.Append("..RatesYieldCurve with (nolock) where YCCurrency = Left(");
            strSQL.Append("@CcyPair");
            strSQL.Append(", 3)");
            // Rows with a null rate, a null tenor or a zero tenor are excluded, so every copied
            // point has a usable tenor.
            strSQL.Append(" and YCRateMid is not NULL and YCTenorDays is not NULL and YCTenorDays <> 0");
            // Ascending tenor order means SIR, and the arrays passed to the interpolation, list
            // the points from shortest to longest tenor.
            strSQL.Append(" order by YCTenorDays asc");



            param[0] = new SqlParameter("@CcyPair", CcyPair);

            int iCount = 0;
            int IR1count = 0;
            tbl = oConn.GetDataTable(strSQL.ToString(), param);
            // With no rows, IR1count stays 0 and the first interpolation later receives empty
            // arrays.
            if (tbl == null || tbl.Rows.Count == 0)
            {
                DaysToMatIR1[0] = 0;
            }
            else if (tbl != null && tbl.Rows.Count > 0)
            {
                while (iCount < tbl.Rows.Count)
                {

                    // An entry is created only on first use and then reused, which keeps IR2
                    // values written by an earlier call in the same entry.
                    if (SIR[iCount] == null)
                        SIR[iCount] = new structInterestRate();
                    SIR[iCount]._IR1_YCTenorDays = Convert.ToDouble(tbl.Rows[iCount]["YCTenorDays"]);
                    SIR[iCount]._IR1_YCRateMid = Convert.ToDouble(tbl.Rows[iCount]["YCRatemid"]);
                    iCount += 1;
                    IR1count += 1;
                }
            }



            // Cleared before the second query is built.
            strSQL = null;
            param = null;


            // A new accessor for the second query against the same rates database.
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            tbl = new DataTable();
            strSQL = new StringBuilder();

            param = new IDbDataParameter[1];
            strSQL.Append("Select YCTenorDays, YCRATEMID from ");
            strSQL.Append(PELRORIO_DBN.Instance().RatesDBName);
            // Right(@CcyPair, 3) selects the second currency code; every other clause matches the
            // first query.
            strSQL.Append("..RatesYieldCurve with (nolock) where YCCurrency = Right(");
            strSQL.Append("@CcyPair");
            strSQL.Append(", 3)");
            strSQL.Append(" and YCRateMid is not NULL and YCTenorDays is not NULL and YCTenorDays <> 0");
            strSQL.Append(" order by YCTenorDays asc");



            param[0] = new SqlParameter("@CcyPair", CcyPair);

            iCount = 0;
            int IR2count = 0;
            tbl = oConn.GetDataTable(strSQL.ToString(), param);
            if (tbl == null || tbl.Rows.Count == 0)
            {
                DaysToMatIR2[0] = 0;
            }
            else if (tbl != null && tbl.Rows.Count > 0)
            {
                while (iCount < tbl.Rows.Count)
                {

                    // The second curve's points go into the same entries as the first. If this
                    // curve is longer, the extra entries keep IR1 values from earlier calls, but
                    // only the first IR1count entries are read for the first rate.
                    if (SIR[iCount] == null)
                        SIR[iCount] = new structInterestRate();

                    SIR[iCount]._IR2_YCTenorDays = Convert.ToDouble(tbl.Rows[iCount]["YCTenorDays"]);
                    SIR[iCount]._IR2_YCRateMid = Convert.ToDouble(tbl.Rows[iCount]["YCRatemid"]);
                    iCount += 1;
                    IR2count += 1;
                }
            }
            // Copies exactly IR1count points into arrays sized to fit, so no unused slots of the
            // 100-entry SIR reach the interpolation.
            double[] DaysToMatIR1Double = new double[IR1count];
            double[] IntRateIR1Double = new double[IR1count];
            for (int k = 0; k <= IR1count - 1; k++)
            {
                DaysToMatIR1Double[k] = SIR[k]._IR1_YCTenorDays;
                IntRateIR1Double[k] = SIR[k]._IR1_YCRateMid;
            }
            // The interpolated value is divided by 100, so an interpolated 2.5 is returned as
            // 0.025. The count is passed twice, once for each array.
            OutPut_IR1 = additionalFunction.Linear_Interpolation(DaysToMatIR1Double, IntRateIR1Double, IR1count, IR1count, TenorInDays) / 100;
            DaysToMatIR1Double = null;
            IntRateIR1Double = null;
            // The same variables are reused for the second currency's tenors and rates, sized to
            // IR2count.
            DaysToMatIR1Double = new double[IR2count];
            IntRateIR1Double = new double[IR2count];
            for (int k = 0; k <= IR2count - 1; k++)
            {
                DaysToMatIR1Double[k] = SIR[k]._IR2_YCTenorDays;
                IntRateIR1Double[k] = SIR[k]._IR2_YCRateMid;
            }

            // The second rate is produced the same way from the IR2 fields, again divided by 100.
            OutPut_IR2 = additionalFunction.Linear_Interpolation(DaysToMatIR1Double, IntRateIR1Double, IR2count, IR2count, TenorInDays) / 100;


        }
        #endregion

        #region Rates_CurrencyParam

        /// <summary>
        /// Returns true when FX_HestonParams has a row with this currency pair and method. Any
        /// failure is rethrown as PelroRioServiceException.
        /// </summary>
        public Boolean CheckIfParameterPresentForCcy(string CcyPair, string Method)
        {
            Boolean ReturnVal = false;

            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();
                strSQL.AppendLine("SELECT CcyPair FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams with (nolock) " + "WHERE CcyPair=@CcyPair AND Method = @Method ");
                ParamList.Add(oConn.GetINParameter("@CcyPair", CcyPair, System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Method", Method, System.Data.DbType.String));
                DataTable result = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
                // Only the first returned row is checked. The C# == comparison is ordinal and
                // case-sensitive, so a row that the database matched but whose stored text differs
                // in case still gives false.
                if (result != null && result.Rows.Count > 0 && Convert.ToString(result.Rows[0][0]) == CcyPair)
                    ReturnVal = true;
                return ReturnVal;
            }
            catch (Exception ex)
            {
                // Wraps the original exception so callers see one exception type from this class.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Same check against EQ_Params, keyed by AssetList and Method instead of CcyPair.
        /// </summary>
        public Boolean CheckIfParameterPresentForCcyEQ(string AssetList, string Method)
        {
            Boolean ReturnVal = false;
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();
                strSQL.AppendLine("SELECT AssetList FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params with (nolock) " + "WHERE AssetList=@AssetList AND Method = @Method ");
                ParamList.Add(oConn.GetINParameter("@AssetList", AssetList, System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Method", Method, System.Data.DbType.String));
                DataTable result = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
                if (result != null && result.Rows.Count > 0 && Convert.ToString(result.Rows[0][0]) == AssetList)
                    ReturnVal = true;
                return ReturnVal;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Writes the ten double-Heston values for a currency pair and method into FX_HestonParams.
        /// It updates the existing row for that key, or inserts one when none exists. HestonParams
        /// holds the values comma-separated in the order Kappa1, Theta1, Sigma1, Vo1, Rho1, Kappa2,
        /// Theta2, Sigma2, Vo2, Rho2. For example, "1.5,0.04,0.3,0.04,-0.5,2,0.05,0.4,0.05,-0.3"
        /// gives Kappa1 = 1.5 and Rho2 = -0.3.
        /// </summary>
        public Boolean InsertDoubleHestonParams(string CcyPair, string HestonParams, string Method)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();
                // The update branch changes only the ten values and Updated_At, so an eta already
                // stored for the key is kept.
                strSQL.AppendLine(" IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams with (nolock) WHERE CcyPair =@CcyPair AND Method = @Method)");
                strSQL.AppendLine(" BEGIN UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams  With (RowLock) ");
                strSQL.AppendLine(" Set Kappa1 = @Kappa1,");
                strSQL.AppendLine(" Theta1 = @Theta1,");
                strSQL.AppendLine(" Sigma1 = @Sigma1,");
                strSQL.AppendLine(" Vo1 = @Vo1,");
                strSQL.AppendLine(" Rho1 = @Rho1,");
                strSQL.AppendLine(" Kappa2 =  @Kappa2,");
                strSQL.AppendLine(" Theta2 =@Theta2,");
                strSQL.AppendLine(" Sigma2 = @Sigma2,");
                strSQL.AppendLine(" Vo2 = @Vo2,");
                strSQL.AppendLine(" Rho2 = @Rho2,");
                // GETDATE() stamps the row with the database server's clock, not the caller's.
                strSQL.AppendLine(" Updated_At = GETDATE()");
                strSQL.AppendLine(" WHERE CcyPair=@CcyPair ");
                strSQL.AppendLine(" AND ");
                strSQL.AppendLine(" Method = @Method");
                strSQL.AppendLine(" END");
                // After an update, this second check finds the row and the insert is skipped, so
                // each branch runs for a given key and at most one of them writes.
                strSQL.AppendLine(" IF NOT EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams with (nolock) WHERE CcyPair=@CcyPair AND Method = @Method) ");
                // A new row gets the ten values but no eta; InsertEta fills that column separately
                // for the same key.
                strSQL.AppendLine(" BEGIN INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams (CcyPair,Kappa1,Theta1,Sigma1,Vo1,Rho1,Updated_At, Method,Kappa2,Theta2,Sigma2,Vo2,Rho2) VALUES" +
                    "(@CcyPair, @Kappa1,@Theta1,@Sigma1,@Vo1,@Rho1,GETDATE(), @Method,@Kappa2,@Theta2,@Sigma2,@Vo2,@Rho2) END");

                ParamList.Add(oConn.GetINParameter("@CcyPair", CcyPair, System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Method", Method, System.Data.DbType.String));
                // Fewer than ten comma-separated parts makes one of these indexes throw, and the
                // exception is rethrown as PelroRioServiceException. Any parts beyond the tenth
                // are ignored. The values travel as strings and are converted by SQL Server into
                // the column types.
                ParamList.Add(oConn.GetINParameter("@Kappa1", HestonParams.Split(',')[0], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Theta1", HestonParams.Split(',')[1], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Sigma1", HestonParams.Split(',')[2], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Vo1", HestonParams.Split(',')[3], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Rho1", HestonParams.Split(',')[4], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Kappa2", HestonParams.Split(',')[5], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Theta2", HestonParams.Split(',')[6], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Sigma2", HestonParams.Split(',')[7], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Vo2", HestonParams.Split(',')[8], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Rho2", HestonParams.Split(',')[9], System.Data.DbType.String));



                // Returns the accessor's result for the batch unchanged.
                return oConn.ExecuteSQL(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// EQ_Params version of InsertDoubleHestonParams, keyed by AssetList and Method, with the
        /// same ten-value layout.
        /// </summary>
        public Boolean InsertDoubleHestonParamsEQ(string assetList, string HestonParams, string Method)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();
                strSQL.AppendLine(" IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params with (nolock) WHERE AssetList =@assetList AND Method = @Method)");
                strSQL.AppendLine(" BEGIN UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params  With (RowLock) ");
                strSQL.AppendLine(" Set Kappa1 = @Kappa1,");
                strSQL.AppendLine(" Theta1 = @Theta1,");
                strSQL.AppendLine(" Sigma1 = @Sigma1,");
                strSQL.AppendLine(" Vo1 = @Vo1,");
                strSQL.AppendLine(" Rho1 = @Rho1,");
                strSQL.AppendLine(" Kappa2 =  @Kappa2,");
                strSQL.AppendLine(" Theta2 =@Theta2,");
                strSQL.AppendLine(" Sigma2 = @Sigma2,");
                strSQL.AppendLine(" Vo2 = @Vo2,");
                strSQL.AppendLine(" Rho2 = @Rho2,");
                strSQL.AppendLine(" Updated_At = GETDATE()");
                strSQL.AppendLine(" WHERE AssetList =@assetList ");
                strSQL.AppendLine(" AND ");
                strSQL.AppendLine(" Method = @Method");
                strSQL.AppendLine(" END");
                strSQL.AppendLine(" IF NOT EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params with (nolock) WHERE AssetList=@assetList AND Method = @Method) ");
                strSQL.AppendLine(" BEGIN INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params (assetList,Kappa1,Theta1,Sigma1,Vo1,Rho1,Updated_At, Method,Kappa2,Theta2,Sigma2,Vo2,Rho2) VALUES" +
                    "(@assetList, @Kappa1,@Theta1,@Sigma1,@Vo1,@Rho1,GETDATE(), @Method,@Kappa2,@Theta2,@Sigma2,@Vo2,@Rho2) END");

                ParamList.Add(oConn.GetINParameter("@assetList", assetList, System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Method", Method, System.Data.DbType.String));
                // The same ten comma-separated positions as the currency-pair version; fewer than
                // ten parts throws, which is rethrown as PelroRioServiceException.
                ParamList.Add(oConn.GetINParameter("@Kappa1", HestonParams.Split(',')[0], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Theta1", HestonParams.Split(',')[1], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Sigma1", HestonParams.Split(',')[2], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Vo1", HestonParams.Split(',')[3], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Rho1", HestonParams.Split(',')[4], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Kappa2", HestonParams.Split(',')[5], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Theta2", HestonParams.Split(',')[6], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Sigma2", HestonParams.Split(',')[7], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Vo2", HestonParams.Split(',')[8], System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Rho2", HestonParams.Split(',')[9], System.Data.DbType.String));

                return oConn.ExecuteSQL(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Stores eta for a currency pair and method in FX_HestonParams, updating the row for that
        /// key or inserting one.
        /// </summary>
        public Boolean InsertEta(string CcyPair, string eta, string Method)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();
                strSQL.AppendLine(" IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams with (nolock) WHERE CcyPair =@CcyPair AND Method = @Method)");
                strSQL.AppendLine(" BEGIN UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams  With (RowLock) ");
                // Only eta and Updated_At change, so the Heston values already stored for the key
                // are kept.
                strSQL.AppendLine(" Set eta = @eta,");
                strSQL.AppendLine(" Updated_At = GETDATE()");
                strSQL.AppendLine(" WHERE CcyPair=@CcyPair ");
                strSQL.AppendLine(" AND ");
                strSQL.AppendLine(" Method = @Method");
                strSQL.AppendLine(" END");
                strSQL.AppendLine(" IF NOT EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams with (nolock) WHERE CcyPair=@CcyPair AND Method = @Method) ");
                // A new row gets only the key, eta and the timestamp; the Heston columns are not
                // written here.
                strSQL.AppendLine(" BEGIN INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams (CcyPair,eta,Updated_At,Method) VALUES" +
                    "(@CcyPair,@eta,GETDATE(),@Method) END");

                ParamList.Add(oConn.GetINParameter("@CcyPair", CcyPair, System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Method", Method, System.Data.DbType.String));
                // Only the text before the first comma is stored, so "0.7,0.9" stores 0.7 and a
                // value without commas is stored whole.
                ParamList.Add(oConn.GetINParameter("@eta", eta.Split(',')[0], System.Data.DbType.String));

                return oConn.ExecuteSQL(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// EQ_Params version of InsertEta, keyed by AssetList and Method.
        /// </summary>
        public Boolean InsertEtaEQ(string AssetList, string eta, string Method)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();
                strSQL.AppendLine(" IF EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params with (nolock) WHERE AssetList =@AssetList AND Method = @Method)");
                strSQL.AppendLine(" BEGIN UPDATE " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params  With (RowLock) ");
                strSQL.AppendLine(" Set eta = @eta,");
                strSQL.AppendLine(" Updated_At = GETDATE()");
                strSQL.AppendLine(" WHERE AssetList =@AssetList ");
                strSQL.AppendLine(" AND ");
                strSQL.AppendLine(" Method = @Method");
                strSQL.AppendLine(" END");
                strSQL.AppendLine(" IF NOT EXISTS (SELECT * FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params with (nolock) WHERE AssetList=@AssetList AND Method = @Method) ");
                strSQL.AppendLine(" BEGIN INSERT INTO " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params (AssetList,eta,Updated_At,Method) VALUES" +
                    "(@AssetList,@eta,GETDATE(),@Method) END");

                ParamList.Add(oConn.GetINParameter("@AssetList", AssetList, System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@Method", Method, System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@eta", eta.Split(',')[0], System.Data.DbType.String));

                return oConn.ExecuteSQL(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns eta for the currency pair and method as text, or an empty string when no row
        /// matches. Only the first row returned is read.
        /// </summary>
        public String RetrieveEta(String Method, String CcyPair)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();
                strSQL.AppendLine("  select (");
                // The conversion happens on the server, so the text format of the number comes
                // from SQL Server's nvarchar conversion.
                strSQL.AppendLine(" convert(nvarchar,eta)");
                strSQL.AppendLine(" ) from " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams where Method = @Method And CcyPair = @CcyPair");
                ParamList.Add(oConn.GetINParameter("@Method", Method, System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@CcyPair", CcyPair, System.Data.DbType.String));
                DataTable result = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
                // With no result table or no rows, the empty string is returned rather than an
                // exception.
                return (result != null && result.Rows.Count > 0) ? Convert.ToString(result.Rows[0][0]) : "";
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// EQ_Params version of RetrieveEta, matched on AssetList and Method.
        /// </summary>
        public String RetrieveEtaEQ(String Method, String AssetList)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();
                strSQL.AppendLine("  select (");
                strSQL.AppendLine(" convert(nvarchar,eta)");
                strSQL.AppendLine(" ) from " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params where Method = @Method And AssetList = @AssetList");
                ParamList.Add(oConn.GetINParameter("@Method", Method, System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@AssetList", AssetList, System.Data.DbType.String));
                DataTable result = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
                return (result != null && result.Rows.Count > 0) ? Convert.ToString(result.Rows[0][0]) : "";
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns the ten double-Heston values as one comma-separated string, in the same order
        /// InsertDoubleHestonParams expects. It returns an empty string when no row matches.
        /// </summary>
        public String RetrieveDoubleHestonParams(String Method, String CcyPair)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();
                strSQL.AppendLine("  select (");
                strSQL.AppendLine(" Convert(nvarchar,Kappa1) + ',' " );
                strSQL.AppendLine("  + convert(nvarchar,Theta1)+ ','");
                strSQL.AppendLine("  + convert(nvarchar,Sigma1)+ ',' ");
                strSQL.AppendLine(" + convert(nvarchar,Vo1)+ ','");
                strSQL.AppendLine(" + convert(nvarchar,Rho1)+ ','");

                strSQL.AppendLine(" + Convert(nvarchar,Kappa2) + ',' ");
                strSQL.AppendLine("  + convert(nvarchar,Theta2)+ ','");
                strSQL.AppendLine("  + convert(nvarchar,Sigma2)+ ',' ");
                strSQL.AppendLine(" + convert(nvarchar,Vo2)+ ','");
                // The values are joined with +, so with SQL Server's default NULL concatenation a
                // single NULL column makes the whole value NULL. A row created only by InsertEta
                // has no Heston values written.
                strSQL.AppendLine(" + convert(nvarchar,Rho2)");
                strSQL.AppendLine(" ) from " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams where Method = @Method And CcyPair = @CcyPair");
                ParamList.Add(oConn.GetINParameter("@Method", Method, System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@CcyPair", CcyPair, System.Data.DbType.String));
                DataTable result = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
                // Only the first matching row is returned.
                return (result != null && result.Rows.Count > 0) ? Convert.ToString(result.Rows[0][0]) : "";
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// EQ_Params version of RetrieveDoubleHestonParams, with the same ten-field comma layout.
        /// </summary>
        public String RetrieveDoubleHestonParamsEQ(String Method, String assetList)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();
                strSQL.AppendLine("  select (");
                strSQL.AppendLine(" Convert(nvarchar,Kappa1) + ',' ");
                strSQL.AppendLine("  + convert(nvarchar,Theta1)+ ','");
                strSQL.AppendLine("  + convert(nvarchar,Sigma1)+ ',' ");
                strSQL.AppendLine(" + convert(nvarchar,Vo1)+ ','");
                strSQL.AppendLine(" + convert(nvarchar,Rho1)+ ','");

                strSQL.AppendLine(" + Convert(nvarchar,Kappa2) + ',' ");
                strSQL.AppendLine("  + convert(nvarchar,Theta2)+ ','");
                strSQL.AppendLine("  + convert(nvarchar,Sigma2)+ ',' ");
                strSQL.AppendLine(" + convert(nvarchar,Vo2)+ ','");
                strSQL.AppendLine(" + convert(nvarchar,Rho2)");
                strSQL.AppendLine(" ) from " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params where Method = @Method And Assetlist = @assetList");
                ParamList.Add(oConn.GetINParameter("@Method", Method, System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@assetList", assetList, System.Data.DbType.String));
                DataTable result = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
                return (result != null && result.Rows.Count > 0) ? Convert.ToString(result.Rows[0][0]) : "";
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Returns Kappa, Theta, Sigma, V0 and Rho from FX_HestonParams as one comma-separated
        /// string. These are a single parameter set, separate from the numbered double-Heston
        /// columns. It returns an empty string when no row matches.
        /// </summary>
        public String RetrieveSLVParams(String Method, String AssetList)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();
                strSQL.AppendLine(" select (");
                strSQL.AppendLine(" Convert(nvarchar, Kappa) + ',' ");
                strSQL.AppendLine(" + Convert(nvarchar, Theta) + ',' ");
                strSQL.AppendLine(" + Convert(nvarchar, Sigma) + ',' ");
                strSQL.AppendLine(" + Convert(nvarchar, V0) + ',' ");
                strSQL.AppendLine(" + Convert(nvarchar, Rho)");
                // The AssetList argument is matched against the CcyPair column of FX_HestonParams.
                strSQL.AppendLine(" ) from " + PELRORIO_DBN.Instance().CommonDBName + "..FX_HestonParams where Method = @Method And CcyPair = @AssetList");
                ParamList.Add(oConn.GetINParameter("@Method", Method, System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@AssetList", AssetList, System.Data.DbType.String));
                DataTable result = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
                return (result != null && result.Rows.Count > 0) ? Convert.ToString(result.Rows[0][0]) : "";
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }

        }
        /// <summary>
        /// EQ_Params version of RetrieveSLVParams, matched on AssetList and Method.
        /// </summary>
        public String RetrieveSLVParamsEQ(String Method, String AssetList)
        {
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                StringBuilder strSQL = new StringBuilder();
                ParamList = new List<IDbDataParameter>();
                strSQL.AppendLine(" select (");
                // The fields are separated by semicolons here, not commas as in RetrieveSLVParams,
                // so callers must split the two results differently.
                strSQL.AppendLine(" Convert(nvarchar, Kappa) + ';' ");
                strSQL.AppendLine(" + Convert(nvarchar, Theta) + ';' ");
                strSQL.AppendLine(" + Convert(nvarchar, Sigma) + ';' ");
                strSQL.AppendLine(" + Convert(nvarchar, V0) + ';' ");
                strSQL.AppendLine(" + Convert(nvarchar, Rho)");
                strSQL.AppendLine(" ) from " + PELRORIO_DBN.Instance().CommonDBName + "..EQ_Params where Method = @Method And AssetList = @AssetList");
                ParamList.Add(oConn.GetINParameter("@Method", Method, System.Data.DbType.String));
                ParamList.Add(oConn.GetINParameter("@AssetList", AssetList, System.Data.DbType.String));
                DataTable result = oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
                return (result != null && result.Rows.Count > 0) ? Convert.ToString(result.Rows[0][0]) : "";
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        #endregion

        /// <summary>
        /// Returns the dividends for an underlying whose ex-dividend dates fall between tradeDate
        /// and maturityDate and whose dividend currency equals investmentCcy. The columns returned
        /// are Code, NDR_Dividend_Amt, DividendDate and DividendType. Any failure is rethrown as
        /// PelroRioServiceException.
        /// </summary>
        public DataTable GetEquityDividendWithDividendDate(string underlyingName, DateTime tradeDate, DateTime maturityDate, string investmentCcy)
        {
            try
            {
                // This method uses the class-level strSQL, oConn and ParamList fields, and the
                // finally block clears them again.
                strSQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                ParamList = new List<IDbDataParameter>();

                strSQL.AppendLine("SELECT DISTINCT Code, NDR_Dividend_Amt, ");
                strSQL.AppendLine("NDR_Ex_Dividend_Date AS DividendDate,");
                strSQL.AppendLine("NDR_Misc4 AS DividendType");
                strSQL.Append("FROM ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Dividend_Rate ").AppendLine(DB_Com_Methods.WNLC());
                strSQL.Append("INNER JOIN ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef ");
                // Rows in Note_Dividend_Rate are tied to their asset through NDR_AD_ID, so Code
                // comes from AssetDef in the definition database.
                strSQL.AppendLine(" ON NDR_AD_ID = ID");
                strSQL.AppendLine("WHERE Code = @Underlying");
                // The dates arrive as strings formatted by Core_Date.PelroRioDateTime and are
                // converted on the server. That format must therefore be one SQL Server can parse
                // as a DateTime.
                strSQL.AppendLine("AND NDR_Ex_Dividend_Date <= Convert(DateTime, @MaturityDate)");
                // Both bounds are inclusive. With tradeDate 1 March and maturityDate 1 June,
                // dividends dated exactly on either day are included.
                strSQL.AppendLine("AND NDR_Ex_Dividend_Date >= Convert(DateTime, @TradeDate)");
                // Rows without an amount or an ex-dividend date are left out, so every returned
                // row has both.
                strSQL.AppendLine("AND NDR_Dividend_Amt IS NOT NULL AND NDR_Ex_Dividend_Date is NOT NULL");
                // Only dividends paid in investmentCcy are returned; other currencies are not
                // converted.
                strSQL.AppendLine("AND NDR_Dividend_Ccy = @currency");
                strSQL.AppendLine("ORDER BY Code DESC ");

                ParamList.Add(oConn.GetINParameter("@Underlying", underlyingName, DbType.String));
                ParamList.Add(oConn.GetINParameter("@MaturityDate", Core_Date.PelroRioDateTime(maturityDate), DbType.String));
                ParamList.Add(oConn.GetINParameter("@TradeDate", Core_Date.PelroRioDateTime(tradeDate), DbType.String));
                // A null investmentCcy throws here and is rethrown as PelroRioServiceException.
                ParamList.Add(oConn.GetINParameter("@currency", investmentCcy.ToString(), DbType.String));

                return oConn.GetDataTable(strSQL.ToString(), ParamList.ToArray());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Runs on success and on failure alike, so after this method the three fields are
                // always null.
                oConn = null;
                strSQL = null;
                ParamList = null;
            }
        }

        #region 'Declarations
        /// <summary>
        /// Shared result table; IRDataFetchInDouble writes each query result here.
        /// </summary>
        private DataTable tbl;

        /// <summary>
        /// Shared parameter array; IRDataFetchInDouble fills it for each query and sets it to null
        /// between the two.
        /// </summary>
        private IDbDataParameter[] param;
        #endregion
    }
}
