/*
 * Reads and writes rate, curve, entity and feed-definition data through SQL text built per call,
 * each query obtaining its own accessor from PELRORIO_DB_FACTORY and returning a DataTable, a
 * number, a label or a success flag. The two interpolation methods load an ascending curve as X/Y
 * points, clamp at its ends and otherwise pass the points to BL_Common evaluators or SLI_eval_New.
 * SLI_eval_New calls GetGoodOrderLabel, GetCrossPointShift and GetBasisForCcy (built on
 * GetDaysInYear and GetAssetDefYearBasisShortTerm) to combine interpolated points, a spot rate and
 * an interpolated USD deposit rate into one rate. Update_FwdMM_Details writes curve rows and,
 * after a feed-mode change, calls DB_Update_DataFeedDefinitionRefresh_Y to flag a reload.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;


namespace PelroRio.Services.VolSurf.Common
{
    /// <summary>
    /// Declares no fields, so an instance holds no state between calls; the interpolation methods
    /// also create a BL_Common each time for the evaluators.
    /// </summary>
    internal class DB_Common
    {

        /// <summary>
        /// Escapes a value for use inside a quoted SQL string literal
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private static string SqlEscape(string strValue)
        {
            // Doubling every single quote keeps the text inside the '...' literals that later
            // methods build by concatenation; for example ab'c becomes ab''c. A null value stays
            // null, and appending null to a StringBuilder or a string adds nothing, so a null
            // argument yields the empty literal ''.
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /// <summary>
        /// Getting Entity Details for Given Login ID
        /// </summary>
        /// <param name="Request"></param>
        /// <returns></returns>
        public DataTable GetEntityDetails(EntityDetailsRequest[] Request)
        {
            StringBuilder strSQLQuery;
            IFINIQDBAccess objFINIQDBAccess;
            // intLoopCnt stays 0, so only Request[0] is read: later elements are ignored, and an
            // empty array throws IndexOutOfRangeException when the parameter is built.
            int intLoopCnt = 0;
            try
            {
                strSQLQuery = new StringBuilder();
                // The accessor is picked by DBN.CommonDBName, while table names carry the
                // PELRORIO_DBN.Instance().CommonDBName prefix; in SQL Server the '..' form names
                // that database with its default schema.
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] Params = new IDbDataParameter[1];

                strSQLQuery.Append("SELECT Entity_Name, Entity_Id, Entity_Code, Entity_home_ccy ");
                strSQLQuery.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master EM " + DB_Com_Methods.WNLC() + ", ");
                strSQLQuery.Append(PELRORIO_DBN.Instance().CommonDBName + "..Login L " + DB_Com_Methods.WNLC() + " ");
                // The comma join is linked only by this WHERE equality, so the table holds one row
                // per Entity_Master row whose Entity_Id equals the login's Login_Entity_Id, and no
                // rows for an unknown login.
                strSQLQuery.Append("WHERE L.Login_Entity_Id = EM.Entity_Id AND L.L_Id = @LoginID");

                // LoginID is trimmed before binding and compared as a string parameter; a null
                // LoginID throws NullReferenceException on Trim before any query runs.
                Params[0] = objFINIQDBAccess.GetINParameter("@LoginID", Request[intLoopCnt].LoginID.Trim(), DbType.String);
                return objFINIQDBAccess.GetDataTable(strSQLQuery.ToString(), Params);
            }
            catch (Exception ex)
            {
                // Failures from the factory, the accessor or the SQL reach the caller; nothing is
                // logged or turned into an empty table here.
                throw ex;
            }
        }

        /// <summary>
        /// Getting Volatility Tenors from RatesVolTenorCode table
        /// </summary>
        /// <returns></returns>
        internal DataTable GetVolTenorCode()
        {
            try
            {
                StringBuilder strSQLQuery = new StringBuilder();
                // The query has no parameters and runs through the overload that takes only the
                // SQL text.
                IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                IDbDataParameter[] Params = new IDbDataParameter[1];

                strSQLQuery.Append("SELECT TenorCode ");
                strSQLQuery.Append(" FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolTenorCode " + DB_Com_Methods.WNLC() + " ");
                // The ORDER BY uses two keys. The first groups codes by their last letter: D and W
                // rank 1, M and Y rank 2, anything else 3. The second turns the number before the
                // letter into one unit per group, days for D and W (W times 7) and months for M
                // and Y (Y times 12), and is NULL for group 3.
                strSQLQuery.AppendLine(" Order By ");
                strSQLQuery.AppendLine(" Case Right(TenorCode, 1) ");
                strSQLQuery.AppendLine(" WHEN 'D' THEN 1 WHEN 'W' THEN 1 ");
                strSQLQuery.AppendLine(" WHEN 'M' THEN 2 WHEN 'Y' THEN 2 ");
                strSQLQuery.AppendLine(" ELSE 3 END ");
                strSQLQuery.AppendLine(" , Case Right(TenorCode, 1) ");
                // Because the W and Y branches multiply, the CASE result is numeric and prefixes
                // compare as numbers, so 10D sorts after 2D; a prefix that is not a number makes
                // the conversion fail. Example: 1Y, 3D, 6M, 1W, ON sort as 3D (3), 1W (7), 6M (6),
                // 1Y (12), then ON in group 3.
                strSQLQuery.AppendLine(" WHEN 'D' THEN LEFT(RTRIM(TenorCode), LEN(RTRIM(TenorCode)) -1)");
                strSQLQuery.AppendLine(" WHEN 'W' THEN 7*LEFT(RTRIM(TenorCode), LEN(RTRIM(TenorCode)) -1)");
                strSQLQuery.AppendLine(" WHEN 'M' THEN LEFT(RTRIM(TenorCode), LEN(RTRIM(TenorCode)) -1)");
                strSQLQuery.AppendLine(" WHEN 'Y' THEN 12*LEFT(RTRIM(TenorCode), LEN(RTRIM(TenorCode)) -1)");
                strSQLQuery.AppendLine(" End ");
                
                return objFINIQDBAccess.GetDataTable(strSQLQuery.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Getting Common Data Values
        /// </summary>
        /// <returns></returns>
        internal DataTable GetCommonDataValues(string strDataType)
        {
            //'Return the appropriate values that are relevant only for the selected Application.

            try
            {
                StringBuilder strSQLQuery = new StringBuilder();
                IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] DBParams = new IDbDataParameter[1];

                strSQLQuery.Append("SELECT Data_Type,Data_Value ");
                strSQLQuery.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK)");
                strSQLQuery.Append("WHERE Data_Type IN (");
                strSQLQuery.Append("SELECT *");
                // Data_Type must appear among the rows ParmsToList returns for the whole
                // strDataType string and ','; that function is read from the DCD database, while
                // Common_Data sits in the common database.
                strSQLQuery.Append("FROM " + PELRORIO_DBN.Instance().DCDDBName + "..ParmsToList(@DataType, ',')");
                strSQLQuery.Append(")");

                // strDataType is bound as a single string parameter, so several types travel
                // inside one value rather than as separate parameters.
                DBParams[0] = objFINIQDBAccess.GetINParameter("@DataType", strDataType, DbType.String);

                return objFINIQDBAccess.GetDataTable(strSQLQuery.ToString(), DBParams);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Getting Login List
        /// </summary>
        /// <returns></returns>
        internal DataTable GetLogins()
        {
            StringBuilder strSQLQuery;
            IFINIQDBAccess objFINIQDBAccess;
            try
            {
                strSQLQuery = new StringBuilder();
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Login and Users are joined on U_ID and filtered to Role 'Application', returning
                // only L_Id in ascending order; a login appears once per matching Users row.
                strSQLQuery.AppendLine("SELECT L_Id FROM " + PELRORIO_DBN.Instance().CommonDBName + ".. Login L" + DB_Com_Methods.WNLC() + "," + PELRORIO_DBN.Instance().CommonDBName + "..Users U" + DB_Com_Methods.WNLC());
                strSQLQuery.AppendLine("WHERE L.U_ID = U.U_ID");
                strSQLQuery.AppendLine("AND U.Role IN ('Application')");
                strSQLQuery.AppendLine("ORDER BY L_ID");

                DataTable dtbl_Logins = objFINIQDBAccess.GetDataTable(strSQLQuery.ToString());

                // A null table from the accessor is returned as null and any other table
                // unchanged, so callers have to handle both.
                if (dtbl_Logins == null)
                {
                    return null;
                }
                else
                {
                    return dtbl_Logins;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objFINIQDBAccess = null;
                strSQLQuery = null;
            }
        }

        /// <summary>
        /// Getting Interpolation
        /// </summary>
        /// <returns></returns>
        public double Interpolation(InterpolationRequest objInterpolation)
        {
            StringBuilder strSQLQuery;
            IFINIQDBAccess objFINIQDBAccess;

            string strIntpltnMethod = "S";

            BL_Common objClsCom = new BL_Common();

            int icnt;

            // Each array starts with one slot, so when no rows come back Xvals[0] and Yvals[0] are
            // 0 and both end checks below return 0.
            double[] Xvals = new double[1];
            double[] Yvals = new double[1];
            double[] Ypp = new double[1];

            try
            {
                DataTable dtbl_Rates = new DataTable();

                strSQLQuery = new StringBuilder();
                strSQLQuery = new StringBuilder();

                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                // An empty IMethod defaults to S and an empty SingleRateYN to Y, both written into
                // objInterpolation. A null value does not equal "", stays null and matches no
                // method later, so the result is then 0 unless xvalue is clamped at an end of the
                // curve.
                if (objInterpolation.IMethod == "")
                {
                    objInterpolation.IMethod = strIntpltnMethod;
                }
                if (objInterpolation.SingleRateYN == "")
                {
                    objInterpolation.SingleRateYN = "Y";
                }

                // IType and SingleRateYN pick at most one query: MR with Y reads RatesMoney
                // yields, MR with N a chosen RatesYieldCurve column, MS money spreads, OS option
                // spreads and SS sales spreads for a currency pair. Every branch aliases its
                // columns to Xaxis and Yaxis and sorts by ascending X, which the end checks below
                // rely on. An IType outside these leaves the query text empty.
                if ((objInterpolation.IType == "MR") & (objInterpolation.SingleRateYN == "Y"))
                {
                    strSQLQuery.Append(" SELECT A.MoneyMaturity as Xaxis, A.MoneyYield as Yaxis ");
                    strSQLQuery.Append("FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesMoney A WITH (NOLOCK) ");
                    strSQLQuery.Append("WHERE A.CurrencyMnemonic='").Append(SqlEscape(objInterpolation.strCcy1)).Append("' ");
                    strSQLQuery.Append("ORDER BY A.MoneyMaturity ASC");
                }
                if ((objInterpolation.IType == "MR") & (objInterpolation.SingleRateYN == "N"))
                {
                    string RateToConsider = "";

                    // BidMidAskBMA M, B and A pick the mid, bid or ask column; any other value
                    // leaves the column name empty in the SELECT.
                    switch (objInterpolation.BidMidAskBMA)
                    {
                        case "M":
                            RateToConsider = "YCRateMid";
                            break;
                        case "B":
                            RateToConsider = "YCRateBid";
                            break;
                        case "A":
                            RateToConsider = "YCRateAsk";
                            break;
                    }

                    strSQLQuery.Append(" SELECT A.YCTenorDays as Xaxis, A.").Append(RateToConsider).Append(" as Yaxis ");
                    strSQLQuery.Append("FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve A WITH (NOLOCK) ");
                    strSQLQuery.Append("WHERE A.YCCurrency ='").Append(SqlEscape(objInterpolation.strCcy1)).Append("' ");
                    // The filter tests YCRateMid even when the bid or ask column is selected,
                    // drops null and zero tenor days, and keeps only master-curve rows.
                    strSQLQuery.Append(" And YCRateMid is not NULL and YCTenorDays is not NULL and YCTenorDays <> 0 ");
                    strSQLQuery.Append(" AND YCMasterCurveYN = 'Y' ");
                    strSQLQuery.Append("ORDER BY A.YCTenorDays ASC");
                }
                if (objInterpolation.IType == "MS")
                {
                    strSQLQuery.Append(" SELECT A.MoneyMaturity as Xaxis, A.MoneySpread as Yaxis");
                    strSQLQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesMoney A WITH (NOLOCK) ");
                    strSQLQuery.Append("WHERE A.CurrencyMnemonic='").Append(SqlEscape(objInterpolation.strCcy1)).Append("' ");
                    strSQLQuery.Append("ORDER BY A.MoneyMaturity ASC");
                }
                if (objInterpolation.IType == "OS")
                {
                    strSQLQuery.Append(" SELECT OptionMaturity as Xaxis, OptionSpread as Yaxis");
                    strSQLQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesOptionSpread WITH (NOLOCK) ");
                    strSQLQuery.Append("WHERE DepositCurrency = '").Append(SqlEscape(objInterpolation.strCcy1)).Append("' ");
                    strSQLQuery.Append("AND AlternateCurrency = '").Append(SqlEscape(objInterpolation.strCcy2)).Append("' ");
                    strSQLQuery.Append(" ORDER BY (OptionMaturity) ASC");
                }
                if (objInterpolation.IType == "SS")
                {
                    strSQLQuery.Append("SELECT A.SalesMaturity as Xaxis, A.SalesSpread as Yaxis");
                    strSQLQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSalesSpread A WITH (NOLOCK) ");
                    strSQLQuery.Append("WHERE A.DepositCurrency = '").Append(SqlEscape(objInterpolation.strCcy1)).Append("' ");
                    strSQLQuery.Append("AND A.AlternateCurrency = '").Append(SqlEscape(objInterpolation.strCcy2)).Append("' ");
                    strSQLQuery.Append(" ORDER BY (A.SalesMaturity)");
                }

                dtbl_Rates = objFINIQDBAccess.GetDataTable(strSQLQuery.ToString());
                icnt = 0;
                if (dtbl_Rates.Rows.Count > 0)
                {
                    // Each row resizes both arrays to the row index plus two, so after n rows they
                    // hold n+1 slots with the last left at 0. The loop leaves icnt at n and the
                    // decrement turns it into the index of the last real point: for 3 rows the
                    // arrays have length 4, points sit at 0..2 and icnt is 2.
                    for (icnt = 0; icnt <= dtbl_Rates.Rows.Count - 1; icnt++)
                    {
                        Array.Resize(ref Xvals, icnt + 1 + 1);
                        Array.Resize(ref Yvals, icnt + 1 + 1);
                        if (Convert.IsDBNull(dtbl_Rates.Rows[icnt]["Xaxis"].ToString()) |  dtbl_Rates.Rows[icnt]["Xaxis"].ToString() == "")
                        {
                            Xvals[icnt] = 0;
                        }
                        else
                        {
                            Xvals[icnt] = Convert.ToDouble(dtbl_Rates.Rows[icnt]["Xaxis"]);
                        }
                        if (Convert.IsDBNull(dtbl_Rates.Rows[icnt]["Yaxis"].ToString()) | dtbl_Rates.Rows[icnt]["Yaxis"].ToString() == "")
                        {
                            Yvals[icnt] = 0;
                        }
                        else
                        {
                            Yvals[icnt] = Convert.ToDouble(dtbl_Rates.Rows[icnt]["Yaxis"]);
                        }

                    }
                    icnt -= 1;
                }
                dtbl_Rates = null;

                // Outside the data range the value is clamped, not extrapolated: at or below the
                // first X the first Y is returned, at or above the last real X the last Y. With X
                // = 30, 90, 180, an xvalue of 10 returns Y[0] and 200 returns Y[2].
                if (objInterpolation.xvalue <= Xvals[0])
                {
                    return Yvals[0];
                }
                else if (objInterpolation.xvalue >= Xvals[icnt])
                {
                    return Yvals[icnt];
                }
                else
                {
                    if (objInterpolation.IMethod == "S")
                    {
                        // The evaluator result is formatted with {0:n6}, which rounds to six
                        // decimals with the current culture's group separators, then parsed back
                        // with the same culture; 1234.5678912 becomes 1234.567891.
                        return Convert.ToDouble(string.Format("{0:n6}", objClsCom.SLI_eval(icnt, Xvals, Yvals, objInterpolation.xvalue)));
                    }
                    else if (objInterpolation.IMethod == "C")
                    {
                        // Ypp is reallocated with icnt+1 slots and handed to CSI_eval with the
                        // points; an IMethod other than S, C or L returns 0.
                        Ypp = new double[icnt + 1];
                        return Convert.ToDouble(string.Format("{0:n6}", objClsCom.CSI_eval(icnt, Xvals, Yvals, Ypp, objInterpolation.xvalue)));
                    }
                    else if (objInterpolation.IMethod == "L")
                    {
                        return Convert.ToDouble(string.Format("{0:n6}", objClsCom.LSI_eval(icnt, Xvals, Yvals, objInterpolation.xvalue)));
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Interpolation New
        /// </summary>
        /// <returns></returns>
        public double Interpolation_New(Interpolation_NewReq objInterpoNew)
        {
            int icnt;
            double[] Xvals = new double[1];
            double[] Yvals = new double[1]; 
            double[] Ypp = new double[1];

            // USDTenor and USDSpot are filled only when swap interpolation is requested; otherwise
            // they keep one zero slot, and that is what SLI_eval_New receives.
            int[] USDTenor = new int[1];
            double[] USDSpot = new double[1];

            string fetchType = string.Empty;
            string IMethod = "S";
            // Total_Rows is used only as the argument passed to string.Format below.
            const int Total_Rows = 6;
            double pRateReturn = 0;

            BL_Common objclsCommon = new BL_Common();

            try
            {
                StringBuilder _StrSQLQry, _StrSQLQuery;                
                IFINIQDBAccess objFINIQDBAccess;

                _StrSQLQry = new StringBuilder();

                _StrSQLQuery = new StringBuilder();
                // The accessor comes from DBN.DefinitionDBName, yet every query in this method
                // names RatesDBName tables through the '..' prefix.
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                DataTable dtbl_Rates = new DataTable();

                // Empty IMethod and SingleRateYN get the defaults S and Y written into
                // objInterpoNew; null values stay null and then match no method.
                if (objInterpoNew.IMethod == "")
                {
                    objInterpoNew.IMethod = IMethod;
                }
                if (objInterpoNew.SingleRateYN == "")
                {
                    objInterpoNew.SingleRateYN = "Y";
                }

                if ((objInterpoNew.IType == "MR") & (objInterpoNew.SingleRateYN == "Y"))
                {
                    _StrSQLQuery.Append(" SELECT A.MoneyMaturity as Xaxis, A.MoneyYield as Yaxis ");
                    _StrSQLQuery.Append("FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesMoney A WITH (NOLOCK) ");
                    _StrSQLQuery.Append("WHERE A.CurrencyMnemonic='").Append(SqlEscape(objInterpoNew.strCcy1)).Append("' ");
                    _StrSQLQuery.Append("ORDER BY A.MoneyMaturity ASC");
                }

                if ((objInterpoNew.IType == "MR") & (objInterpoNew.SingleRateYN == "N"))
                {
                    switch (objInterpoNew.BidMidAskBMA)
                    {
                        case "M":
                            // With swap interpolation and mid pricing, Y is read from
                            // YCSwapPointsMid instead of YCRateMid, so SLI_eval_New receives
                            // points rather than rates; bid and ask still read rate columns. A
                            // code other than M, B or A leaves fetchType empty.
                            if (objInterpoNew.blnApplySwapInterpolation == true)
                            {
                                fetchType = "YCSwapPointsMid";
                            }
                            else
                            {
                                fetchType = "YCRateMid";
                            }
                            break;
                        case "B":
                            fetchType = "YCRateBid";
                            break;
                        case "A":
                            fetchType = "YCRateAsk";
                            break;
                    }
                    _StrSQLQuery.Append(" SELECT A.YCTenorDays as Xaxis, A.").Append(fetchType).Append(" as Yaxis ");
                    _StrSQLQuery.Append("FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve A WITH (NOLOCK) ");
                    _StrSQLQuery.Append("WHERE A.YCCurrency ='").Append(SqlEscape(objInterpoNew.strCcy1)).Append("' ");
                    // Rows are kept only with a non-null YCRateMid, non-null nonzero tenor days
                    // and YCMasterCurveYN 'Y', whichever column is selected.
                    _StrSQLQuery.Append(" And YCRateMid is not NULL and YCTenorDays is not NULL and YCTenorDays <> 0 ");
                    _StrSQLQuery.Append(" AND YCMasterCurveYN = 'Y' ");
                    _StrSQLQuery.Append("ORDER BY A.YCTenorDays ASC");
                }
                if (objInterpoNew.IType == "MS")
                {
                    _StrSQLQuery.Append(" SELECT A.MoneyMaturity as Xaxis, A.MoneySpread as Yaxis");
                    _StrSQLQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesMoney A WITH (NOLOCK) ");
                    _StrSQLQuery.Append("WHERE A.CurrencyMnemonic='").Append(SqlEscape(objInterpoNew.strCcy1)).Append("' ");
                    _StrSQLQuery.Append("ORDER BY A.MoneyMaturity ASC");
                }
                if (objInterpoNew.IType == "OS")
                {
                    _StrSQLQuery.Append(" SELECT OptionMaturity as Xaxis, OptionSpread as Yaxis");
                    _StrSQLQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesOptionSpread WITH (NOLOCK) ");
                    _StrSQLQuery.Append("WHERE DepositCurrency = '").Append(SqlEscape(objInterpoNew.strCcy1)).Append("' ");
                    _StrSQLQuery.Append("AND AlternateCurrency = '").Append(SqlEscape(objInterpoNew.strCcy2)).Append("' ");
                    _StrSQLQuery.Append(" ORDER BY (OptionMaturity) ASC");
                }
                if (objInterpoNew.IType == "SS")
                {
                    _StrSQLQuery.Append(" SELECT A.SalesMaturity as Xaxis, A.SalesSpread as Yaxis");
                    _StrSQLQuery.Append(" FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesSalesSpread A WITH (NOLOCK) ");
                    _StrSQLQuery.Append("WHERE A.DepositCurrency = '").Append(SqlEscape(objInterpoNew.strCcy1)).Append("' ");
                    _StrSQLQuery.Append("AND A.AlternateCurrency = '").Append(SqlEscape(objInterpoNew.strCcy2)).Append("' ");
                    _StrSQLQuery.Append(" ORDER BY (A.SalesMaturity)");
                }

                dtbl_Rates = objFINIQDBAccess.GetDataTable(_StrSQLQuery.ToString());
                icnt = 0;
                if (dtbl_Rates.Rows.Count > 0)
                {
                    // Filling works as in Interpolation: n rows give arrays of n+1 slots with a
                    // zero in the last, and icnt ends at n-1; no rows leave single zero slots and
                    // icnt 0.
                    for (icnt = 0; icnt <= dtbl_Rates.Rows.Count - 1; icnt++)
                    {
                        Array.Resize(ref Xvals, icnt + 1 + 1);
                        Array.Resize(ref Yvals, icnt + 1 + 1);
                        if (Convert.IsDBNull(dtbl_Rates.Rows[icnt]["Xaxis"].ToString()) | dtbl_Rates.Rows[icnt]["Xaxis"].ToString() == "")
                        {
                            Xvals[icnt] = 0;
                        }
                        else
                        {
                            Xvals[icnt] = Convert.ToDouble(dtbl_Rates.Rows[icnt]["Xaxis"]);
                        }
                        if (Convert.IsDBNull(dtbl_Rates.Rows[icnt]["Yaxis"].ToString()) | dtbl_Rates.Rows[icnt]["Yaxis"].ToString() == "")
                        {
                            Yvals[icnt] = 0;
                        }
                        else
                        {
                            Yvals[icnt] = Convert.ToDouble(dtbl_Rates.Rows[icnt]["Yaxis"]);
                        }
                    }
                    icnt -= 1;
                }
                dtbl_Rates = null;

                _StrSQLQry = new System.Text.StringBuilder();
                // The USD curve is read only when blnApplySwapInterpolation is set; for MR with
                // SingleRateYN N its Y column follows BidMidAskBMA, with M taking YCRateMid here
                // rather than swap points. This query keeps rows with null or zero tenors, unlike
                // the first one.
                if ((objInterpoNew.blnApplySwapInterpolation == true))
                {
                    if ((objInterpoNew.IType == "MR") & (objInterpoNew.SingleRateYN == "N"))
                    {
                        switch (objInterpoNew.BidMidAskBMA)
                        {
                            case "M":
                                fetchType = "YCRateMid";
                                break;
                            case "B":
                                fetchType = "YCRateBid";
                                break;
                            case "A":
                                fetchType = "YCRateAsk";
                                break;
                        }
                       
                        _StrSQLQry.Append(" SELECT A.YCTenorDays as Xaxis, A.").Append(fetchType).Append(" as Yaxis ");
                        _StrSQLQry.Append("FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve A WITH (NOLOCK) ");
                        _StrSQLQry.Append("WHERE A.YCCurrency ='USD' ");
                        _StrSQLQry.Append(" AND YCMasterCurveYN = 'Y' ");
                        _StrSQLQry.Append("ORDER BY A.YCTenorDays ASC");
                    }

                    dtbl_Rates = objFINIQDBAccess.GetDataTable(_StrSQLQry.ToString());
                    icnt = 0;
                    if (dtbl_Rates.Rows.Count > 0)
                    {
                        for (icnt = 0; icnt <= dtbl_Rates.Rows.Count - 1; icnt++)
                        {
                            // USDTenor and USDSpot are resized to exactly icnt+1, giving one slot
                            // per row and no spare slot, unlike Xvals and Yvals.
                            Array.Resize(ref USDTenor, icnt + 1);
                            Array.Resize(ref USDSpot, icnt + 1);
                            if (Convert.IsDBNull(dtbl_Rates.Rows[icnt]["Xaxis"].ToString()) |  dtbl_Rates.Rows[icnt]["Xaxis"].ToString() == "")
                            {
                                USDTenor[icnt] = 0;
                            }
                            else
                            {
                                // Tenor days go through Convert.ToInt16, so a value above 32767
                                // throws OverflowException; empty cells become 0.
                                USDTenor[icnt] = Convert.ToInt16(dtbl_Rates.Rows[icnt]["Xaxis"]);
                            }
                            if (Convert.IsDBNull(dtbl_Rates.Rows[icnt]["Yaxis"].ToString()) | dtbl_Rates.Rows[icnt]["Yaxis"].ToString() == "")
                            {
                                USDSpot[icnt] = 0;
                            }
                            else
                            {
                                USDSpot[icnt] = Convert.ToDouble(dtbl_Rates.Rows[icnt]["Yaxis"]);
                            }
                        }
                    }
                }

                // dtbl_Rates is non-null only when the USD query ran, since it was set to null
                // after the first fill. In that case icnt becomes the USD row count minus one and
                // is the N passed on; otherwise icnt keeps the last curve index.
                if (dtbl_Rates != null)
                {
                    icnt = dtbl_Rates.Rows.Count - 1;
                }
                // Clamping uses Xvals.GetUpperBound(0) - 1, the last filled index, because the
                // final slot is zero padding: for 3 rows the upper bound is 3 and the last point
                // sits at 2. The bound check skips this branch when no rows were read and only one
                // slot exists.
                if (objInterpoNew.xvalue <= Xvals[0])
                {
                    pRateReturn = Yvals[0];
                }
                else if ((Xvals.GetUpperBound(0) != 0) && (objInterpoNew.xvalue >= Xvals[Xvals.GetUpperBound(0) - 1]))
                {
                    pRateReturn = Yvals[Xvals.GetUpperBound(0) - 1];
                }
                else
                {
                    if (objInterpoNew.IMethod == "S")
                    {
                        // Method S goes to SLI_eval_New with the USD curve, spot rate, both bases
                        // and strCcy1 as the non-USD currency; C and L go to the BL_Common
                        // evaluators with the curve points alone. Any other method leaves
                        // pRateReturn at 0.
                        pRateReturn = SLI_eval_New(icnt, Xvals, Yvals, objInterpoNew.xvalue, USDTenor, USDSpot, objInterpoNew.blnApplySwapInterpolation, objInterpoNew.blnUSDOnLSet, objInterpoNew.intDepoCcyBasis, objInterpoNew.intaltCcyBasis, objInterpoNew.dblSpotRate, objInterpoNew.strCcy1);
                        // The number's own text serves as the format string with Total_Rows as its
                        // argument; that text comes back from Format and is parsed back to a
                        // double.
                        pRateReturn = Convert.ToDouble(string.Format(Convert.ToString(pRateReturn), Total_Rows));
                    }
                    else if (objInterpoNew.IMethod == "C")
                    {
                        // Ypp gets icnt+1 slots and is the third array handed to CSI_eval.
                        Ypp = new double[icnt + 1];
                        pRateReturn = objclsCommon.CSI_eval(icnt, Xvals, Yvals, Ypp, objInterpoNew.xvalue);
                        pRateReturn = Convert.ToDouble(string.Format(Convert.ToString(pRateReturn), Total_Rows));
                    }
                    else if (objInterpoNew.IMethod == "L")
                    {
                        pRateReturn = objclsCommon.LSI_eval(icnt, Xvals, Yvals, objInterpoNew.xvalue);
                        pRateReturn = Convert.ToDouble(string.Format(Convert.ToString(pRateReturn), Total_Rows));
                    }
                }
                return pRateReturn;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// SLI eval New
        /// </summary>
        /// <returns></returns>
        public double SLI_eval_New(long N, double[] X, double[] Y, double xvalue, int[] USDTenor, double[] USDDepo,
                                    bool blnApplySwapInterpolation = true, bool blnUSDOnLSet = true, int intDepoCccyBasis = 0, int intAltCccyBasis = 0,
                                    double dblSpotRate = 0, string Non_USD_CCY = "")
        {
            double Invterval;
            long I, J;
            double LowerFRD, UpperFRD, LinearPoints, dblUSDDepo;
            bool blnExactMatch = false;

            double SLIevalNew = 0;

            BL_Common objclscommon = new BL_Common();
            // A zero basis for either side becomes 360; both are overwritten from GetBasisForCcy
            // before either rate formula below uses them.
            if (intDepoCccyBasis == 0)
            {
                intDepoCccyBasis = 360;
            }
            if (intAltCccyBasis == 0)
            {
                intAltCccyBasis = 360;
            }
            try
            {
                // The scan covers indices 0..N; an index at or past X.Length - 1 is the padding
                // slot or beyond and only clears blnExactMatch. At the first index whose X equals
                // xvalue exactly, the block below computes a rate and leaves the scan.
                for (I = 0; I <= N; I++)
                {
                    if (I >= X.Length - 1)
                    {
                        blnExactMatch = false;
                    }
                    else
                    {
                        if (xvalue == X[I])
                        {
                            // Y[I] is stored first and is replaced by the rate formula later in
                            // this same block.
                            SLIevalNew = Y[I];
                            blnExactMatch = true;
                            long PoweredValueWPtShiftSide;
                            string PointShiftConcernedValue = "", PointShiftConcernedSide1 = "", PointShiftConcernedSide2 = "";

                            // GetGoodOrderLabel returns the pair in the order CrossDef marks
                            // STANDARD; when neither order qualifies both sides come back as XXX,
                            // and GetCrossPointShift then looks up that XXX pair.
                            GetGoodOrderLabel(Non_USD_CCY, "USD", ref PointShiftConcernedSide1, ref PointShiftConcernedSide2, ref PointShiftConcernedValue);

                            //'The value that is stored in the database for Point Shift is 1. Actually, it should be 10, 100, 1000, 10000, 100000 etc. Hence we have to use the logic
                            double dblCrossPointShift = GetCrossPointShift(PointShiftConcernedSide1, PointShiftConcernedSide2);
                            // PointShift is used as a power of ten: a shift of 4 gives 10000, so
                            // 25 stored points become 0.0025, while a shift of 0 leaves the points
                            // unscaled. Convert.ToInt64 rounds a fractional power to the nearest
                            // integer.
                            if (dblCrossPointShift != 0)
                            {
                                PoweredValueWPtShiftSide = Convert.ToInt64(Math.Pow(10, dblCrossPointShift));
                            }
                            else
                            {
                                PoweredValueWPtShiftSide = 1;
                            }

                            //'Find the applicable USD Tenor for Assuming there could not be an EXACT MATCH

                            for (J = USDTenor.Length - 1; J >= 1; J += -1)
                            {
                                // Walking down from the last USD tenor, the loop stops at the
                                // highest J with USDTenor[J] <= xvalue; if no index from 1 up
                                // qualifies, J ends at 0. USDDepo[J + 1] is read next, so xvalue
                                // has to lie below the last USD tenor.
                                if ((xvalue - USDTenor[J]) >= 0)
                                {
                                    break;
                                }
                            }

                            //'If a exact case, it's already been done.
                            //'If not, find the basis for the given set of currency pair using the ASSET DEFINITION.
                            //'This is required to be done because, Non USD_CCY could have an Equivalent Basis value (360/365) and the USD has 365 Basis.

                            if (blnUSDOnLSet == true)
                            {
                                // With USD on the left, USD supplies the deposit-side basis and
                                // the other currency the alternate basis; otherwise the roles
                                // swap. Each basis comes from GetBasisForCcy, which falls back to
                                // 360.
                                intDepoCccyBasis = Convert.ToInt32(GetBasisForCcy("USD"));
                                intAltCccyBasis = Convert.ToInt32(GetBasisForCcy(Non_USD_CCY));
                            }
                            else
                            {
                                intDepoCccyBasis = Convert.ToInt32(GetBasisForCcy(Non_USD_CCY));
                                intAltCccyBasis = Convert.ToInt32(GetBasisForCcy("USD"));
                            }

                            // The USD deposit rate is interpolated linearly between tenors J and
                            // J+1: with tenors 30 and 60 days, rates 1.0 and 1.2 and xvalue 45 it
                            // is 1.0 + 0.2 * 15 / 30 = 1.1. The divisor first passes through
                            // objclscommon.ZeroCheck.
                            dblUSDDepo = USDDepo[J] + ((USDDepo[J + 1] - USDDepo[J]) * (xvalue - USDTenor[J]) / objclscommon.ZeroCheck(USDTenor[J + 1] - USDTenor[J]));

                            if (blnExactMatch)
                            {
                                UpperFRD = Y[I] / PoweredValueWPtShiftSide;
                            }
                            else
                            {
                                LowerFRD = Y[I] / PoweredValueWPtShiftSide;
                                UpperFRD = Y[I + 1] / PoweredValueWPtShiftSide;
                                Invterval = X[I + 1] - X[I];
                                UpperFRD = LowerFRD + (((UpperFRD - LowerFRD) * (xvalue - X[I])) / objclscommon.ZeroCheck(Invterval));
                            }

                            if (blnUSDOnLSet == true)
                            {
                                // USD on the left: result = 100 * altBasis / x * ((1 + points /
                                // spot) * (1 + depo * x / 100 / depoBasis) - 1). With both bases
                                // 360, x 90, points 0.01, spot 1 and depo 2: 400 * (1.01 * 1.005 -
                                // 1) = 6.02. xvalue is a double, so the int basis is not truncated
                                // in the division. A zero spot rate gives an infinite or NaN
                                // result, not an exception.
                                SLIevalNew = 100 * (intAltCccyBasis / xvalue) * ((1 + (UpperFRD / dblSpotRate)) * (1 + ((dblUSDDepo * xvalue / 100) / intDepoCccyBasis)) - 1);
                            }
                            else
                            {
                                // USD on the right divides instead: 100 * depoBasis / x * ((1 +
                                // depo * x / 100 / altBasis) / (1 + points / spot) - 1); with the
                                // same numbers, 400 * (1.005 / 1.01 - 1) is about -1.98.
                                SLIevalNew = 100 * (intDepoCccyBasis / xvalue) * (((1 + (dblUSDDepo * xvalue / 100) / intAltCccyBasis) / (1 + (UpperFRD / dblSpotRate))) - 1);
                            }
                            // The break only ends the scan; execution carries on below, where
                            // SLIevalNew is assigned again by the swap or linear branch.
                            break;
                        }
                        else
                        {
                            blnExactMatch = false;

                        }
                    }
                }

                //'If exact match is not found, then find the specific interval for the Xvalue.
                for (I = N - 1; I >= 1; I += -1)
                {
                    if (I < X.Length - 1 && xvalue - X[I] >= 0)
                    {
                        break;
                    }
                }

                if (blnApplySwapInterpolation == true)
                {
                    long PoweredValue1;
                    string PointShiftConcernedValue1 = "", PointShiftConcernedSide1 = "", PointShiftConcernedSide2 = "";
                    // The pair order and point scale are worked out again as in the exact-match
                    // block, so both CrossDef lookups run a second time after a match.
                    GetGoodOrderLabel(Non_USD_CCY, "USD", ref PointShiftConcernedSide1, ref PointShiftConcernedSide2, ref PointShiftConcernedValue1);

                    //'For Ex : JPY - USD values are being stored 10/15/25/80/90 etc. So Point Shift value should be changed
                    //'Base CCY - USD
                    //'The value that is stored in the database for Point Shift is 1. Actually, it should be 10, 100, 1000, 10000, 100000 etc. Hence we have to use the logic
                    //'below
                    double dblCrossPointShift = GetCrossPointShift(PointShiftConcernedSide1, PointShiftConcernedSide2);
                    if (dblCrossPointShift != 0)
                    {
                        PoweredValue1 = Convert.ToInt64(Math.Pow(10, dblCrossPointShift));
                    }
                    else
                    {
                        PoweredValue1 = 1;
                    }

                    // Same USD tenor search as above: J ends at the highest index with USDTenor[J]
                    // <= xvalue, or at 0.
                    for (J = USDTenor.Length - 1; J >= 1; J += -1)
                    {
                        if ((xvalue - USDTenor[J]) >= 0)
                        {
                            break;
                        }
                    }

                    if (blnUSDOnLSet == true)
                    {
                        intDepoCccyBasis = Convert.ToInt32(GetBasisForCcy("USD"));
                        intAltCccyBasis = Convert.ToInt32(GetBasisForCcy(Non_USD_CCY));
                    }
                    else
                    {
                        intDepoCccyBasis = Convert.ToInt32(GetBasisForCcy(Non_USD_CCY));
                        intAltCccyBasis = Convert.ToInt32(GetBasisForCcy("USD"));
                    }

                    // The USD deposit rate at xvalue, interpolated between USD tenors J and J+1 in
                    // the same way as in the exact-match block.
                    dblUSDDepo = USDDepo[J] + ((USDDepo[J + 1] - USDDepo[J]) * (xvalue - USDTenor[J]) / objclscommon.ZeroCheck(USDTenor[J + 1] - USDTenor[J]));


                    if (blnExactMatch)
                    {
                        LinearPoints = Y[I] / PoweredValue1;
                    }
                    else
                    {
                        LowerFRD = Y[I] / PoweredValue1;
                        UpperFRD = Y[I + 1] / PoweredValue1;
                        Invterval = X[I + 1] - X[I];
                        LinearPoints = LowerFRD + (((UpperFRD - LowerFRD) * (xvalue - X[I])) / objclscommon.ZeroCheck(Invterval));
                    }

                    if (blnUSDOnLSet == true)
                    {
                        // Same two formulas as in the exact-match block, now applied to the
                        // interpolated points; this assignment is the value returned when swap
                        // interpolation is on.
                        SLIevalNew = 100 * (intAltCccyBasis / xvalue) * ((1 + (LinearPoints / dblSpotRate)) * (1 + (dblUSDDepo * xvalue / 100) / intDepoCccyBasis) - 1);
                    }
                    else
                    {
                        SLIevalNew = 100 * (intDepoCccyBasis / xvalue) * (((1 + (dblUSDDepo * xvalue / 100) / intAltCccyBasis) / (1 + (LinearPoints / dblSpotRate))) - 1);
                    }
                }
                else
                {
                    // Without swap interpolation the result is the plain linear value between
                    // (X[I], Y[I]) and (X[I+1], Y[I+1]): with X 30 and 60, Y 1.0 and 1.6 and
                    // xvalue 40 it is 1.0 + 0.6 * 10 / 30 = 1.2. This also replaces any value set
                    // in the exact-match block.
                    Invterval = X[I + 1] - X[I];
                    SLIevalNew = Y[I] + (((Y[I + 1] - Y[I]) * (xvalue - X[I])) / objclscommon.ZeroCheck(Invterval));
                }

                return SLIevalNew;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Get Basis for Currency
        /// </summary>
        /// <returns></returns>
        public long GetBasisForCcy(string Ccy)
        {
            long GetBasisForCcyRet = 0;

            double Tmp = 0;

            try
            {
                // The CurrencyDetails days-in-year is taken first and replaced by AssetDef's
                // yearbasisshortterm when an AssetDef row exists, so 365 from CurrencyDetails and
                // 360 in AssetDef gives 360. GetDaysInYear's text has to parse as an integer; an
                // empty value from a null column throws FormatException.
                GetBasisForCcyRet = Convert.ToInt64(GetDaysInYear(Ccy));
                if (GetAssetDefYearBasisShortTerm(Ccy, ref Tmp) == 1)
                {
                    GetBasisForCcyRet = Convert.ToInt64(Tmp);
                }
                // Zero or negative bases, including the "0" returned for an unknown currency, fall
                // back to 360.
                if (GetBasisForCcyRet <= 0)
                {
                    GetBasisForCcyRet = 360;
                }
                return GetBasisForCcyRet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Asset Definition Year Basis ShortTerm
        /// </summary>
        /// <returns></returns>
        public long GetAssetDefYearBasisShortTerm(string Asset1, ref double Return_YearBasis)
        {

            StringBuilder _StrSQLQry = null;
            long GetAssetDefYearBasisShortTermRet = 0;
            DataTable _TmpDt = new DataTable();
            try
            {
                IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                GetAssetDefYearBasisShortTermRet = 0;
                _StrSQLQry = new StringBuilder();
                _StrSQLQry.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef WITH(NOLOCK) ");
                _StrSQLQry.AppendLine(" WHERE Code='" + SqlEscape(Asset1) + "'");
                _TmpDt = objFINIQDBAccess.GetDataTable(_StrSQLQry.ToString());
                if (_TmpDt.Rows.Count > 0)
                {
                    GetAssetDefYearBasisShortTermRet = 1;
                    Return_YearBasis = Convert.ToDouble(_TmpDt.Rows[0]["yearbasisshortterm"]);
                }
                return GetAssetDefYearBasisShortTermRet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Number of Days in a particular Year for given Currency
        /// </summary>
        /// <returns></returns>
        public string GetDaysInYear(string I_strCCY)
        {
            StringBuilder _StrSQLQry = null;
            try
            {
                DataTable dtTemp=null;
                IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                
                _StrSQLQry = new StringBuilder();
                _StrSQLQry.AppendLine("SELECT *  From " + PELRORIO_DBN.Instance().DCDDBName + "..CurrencyDetails  WITH(NOLOCK) ");
                // The currency may be given by name or by mnemonic; the first matching
                // CurrencyDetails row supplies CurrencyDaysInYear as text, and with no match the
                // string "0" is returned, which GetBasisForCcy replaces with 360 unless AssetDef
                // has a value.
                _StrSQLQry.AppendLine(" WHERE CurrencyName = '" + SqlEscape(I_strCCY) + "'");
                _StrSQLQry.AppendLine(" or CurrencyMnemonic ='" + SqlEscape(I_strCCY) + "'");

                dtTemp = objFINIQDBAccess.GetDataTable(_StrSQLQry.ToString());
                if (dtTemp.Rows.Count > 0)
                {
                    return dtTemp.Rows[0]["CurrencyDaysInYear"].ToString();
                }
                else
                {
                    return "0";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Cross Point Shift for pair of Currency given
        /// </summary>
        /// <returns></returns>
        public double GetCrossPointShift(string strAsset1, string strAsset2)
        {
            DataTable _TmpDt1 = new DataTable();
            StringBuilder _StrSQLQry = new StringBuilder();
            try
            {
                IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                
                _StrSQLQry.AppendLine("SELECT PointShift FROM  " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH(NOLOCK) ");
                _StrSQLQry.AppendLine(" WHERE Asset1='" + SqlEscape(strAsset1) + "'");
                _StrSQLQry.AppendLine(" AND Asset2='" + SqlEscape(strAsset2.ToString().Trim()) + "'");
                _TmpDt1 = objFINIQDBAccess.GetDataTable(_StrSQLQry.ToString());
                return Convert.ToDouble(_TmpDt1.Rows[0][0]);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Get Good Order Label for Currency given
        /// </summary>
        /// <returns></returns>
        public long GetGoodOrderLabel(string Asset1, string Asset2, ref string Return_GoodOrderAsset1, ref string Return_GoodOrderAsset2, ref string Return_GoodOrderLabel)
        {
            StringBuilder _StrSQLQry = null;
            IFINIQDBAccess objFINIQDBAccess = null;
            long GetGoodOrderLabelRet = 0;
            try
            {
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                _StrSQLQry = new StringBuilder();
                DataTable _TmpDt1 = new DataTable();
                DataTable _TmpDt2 = new DataTable();

                // The pair is first looked up as given and counts only if the first matching row's
                // AssetOrder, trimmed and upper-cased, is STANDARD. Example: for EUR and USD with
                // a STANDARD row Asset1 EUR, Asset2 USD, the outputs are EUR, USD and "EUR - USD"
                // with return value 1.
                _StrSQLQry.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH(NOLOCK) ");
                _StrSQLQry.AppendLine(" WHERE Asset1='" + SqlEscape(Asset1) + "'");
                _StrSQLQry.AppendLine(" AND Asset2='" + SqlEscape(Asset2) + "'");
                _TmpDt1 = objFINIQDBAccess.GetDataTable(_StrSQLQry.ToString());

                bool isFind = false;
                if (_TmpDt1.Rows.Count > 0 & _TmpDt1 != null && _TmpDt1.Rows[0]["AssetOrder"].ToString().ToUpper().Trim() == "STANDARD")
                {
                    isFind = true;
                    Return_GoodOrderAsset1 = Asset1;
                    Return_GoodOrderAsset2 = Asset2;
                    Return_GoodOrderLabel = Asset1 + " - " + Asset2;
                    GetGoodOrderLabelRet = 1;
                }
                // Otherwise the reversed pair is tried: for USD and EUR the same row is found and
                // the outputs swap to EUR, USD, so a found result names the STANDARD order
                // whichever order was passed in.
                if (!isFind)
                {
                    _StrSQLQry = new StringBuilder();
                    _StrSQLQry.AppendLine("SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef WITH(NOLOCK) ");
                    _StrSQLQry.AppendLine(" WHERE Asset1='" + SqlEscape(Asset2) + "'");
                    _StrSQLQry.AppendLine(" AND Asset2='" + SqlEscape(Asset1) + "'");
                    _TmpDt2 = objFINIQDBAccess.GetDataTable(_StrSQLQry.ToString());

                    if (_TmpDt2.Rows.Count > 0 & _TmpDt2 != null && _TmpDt2.Rows[0]["AssetOrder"].ToString().ToUpper().Trim() == "STANDARD")
                    {
                        isFind = true;
                        Return_GoodOrderAsset1 = Asset2;
                        Return_GoodOrderAsset2 = Asset1;
                        Return_GoodOrderLabel = Asset2 + " - " + Asset1;
                        GetGoodOrderLabelRet = 1;
                    }
                }
                // When neither order is STANDARD, all three outputs become XXX placeholders and 0
                // is returned; SLI_eval_New ignores the return value and passes the XXX sides on
                // to GetCrossPointShift.
                if (!isFind)
                {
                    Return_GoodOrderAsset1 = "XXX";
                    Return_GoodOrderAsset2 = "XXX";
                    Return_GoodOrderLabel = "XXX - XXX";
                    GetGoodOrderLabelRet = 0;
                }
                return GetGoodOrderLabelRet;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// To Get Tenor Details for Volatility pair selected
        /// </summary>
        /// <param name="ObjTenorReq"></param>
        /// <returns></returns>
        public DataTable GetTenorDetails(TenorDetailRequest ObjTenorReq)
        {
            try
            {
                StringBuilder strSQLQuery = new StringBuilder();
                IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                IDbDataParameter[] Params = new IDbDataParameter[1];

                strSQLQuery = new StringBuilder();
                // The outer SELECT takes the tenor code and computed days from MISSINGTENORS and
                // every rate and feed column from EXISTINGTENORS; the RIGHT OUTER JOIN keeps each
                // tenor of the volatility list, so a tenor without a curve row for strCurrency
                // comes back with NULL in those columns.
                strSQLQuery.Append(@"SELECT MISSINGTENORS.YCTenorCode,EXISTINGTENORS.YCTenorDays as TenorDays_MM,");
                strSQLQuery.Append(@" MISSINGTENORS.YCTenorDays, EXISTINGTENORS.YCRateMid, EXISTINGTENORS.YCSwapPointsMid, EXISTINGTENORS.MM_USD ,");
                strSQLQuery.Append(@" EXISTINGTENORS.Mode , EXISTINGTENORS.TargetDBFieldUpdate, EXISTINGTENORS.RateType");
                strSQLQuery.Append(@" From");
                // EXISTINGTENORS holds the curve rows of strCurrency with nonzero tenor days, the
                // matching DataFeedDefinition Mode, TargetDBFieldUpdate and RateType (FWDPOINTS or
                // YIELDCURVE rows only), and the reference currency's mid rate for the same tenor
                // code as MM_USD. Both joins are LEFT, so missing feed rows or reference rates
                // give NULLs; DISTINCT drops identical rows.
                strSQLQuery.Append(@" (SELECT DISTINCT RYC.YCTenorCode, RYC.YCTenorDays, RYC.YCRateMid, RYC.YCSwapPointsMid, RYC_USD.YCRateMid MM_USD ,");
                strSQLQuery.Append(@" DFD.Mode , DFD.TargetDBFieldUpdate, DFD.RateType");
                strSQLQuery.Append(@" FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve RYC  ");
                strSQLQuery.Append(@" LEFT OUTER JOIN ");
                strSQLQuery.Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..DataFeedDefinition DFD WITH (NOLOCK) ");
                strSQLQuery.Append(@" ON RYC.YCCurrency = DFD.TargetDBFieldReferenceValue");
                strSQLQuery.Append(@" AND RYC.YCTenorCode = DFD.TargetDBField2ReferenceValue AND DFD.RateType IN ('FWDPOINTS','YIELDCURVE') ");
                strSQLQuery.Append(@" LEFT OUTER JOIN ");
                strSQLQuery.Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve RYC_USD WITH (NOLOCK) ");
                strSQLQuery.Append(@" ON RYC.YCTenorCode = RYC_USD.YCTenorCode");
                strSQLQuery.Append(@" AND RYC_USD.YCCurrency = '").Append(SqlEscape(ObjTenorReq.strReferenceCurrency.Trim())).Append("'");
                strSQLQuery.Append(@" WHERE RYC.YCCurrency = '").Append(SqlEscape(ObjTenorReq.strCurrency.Trim())).Append("'");
                strSQLQuery.Append(@" AND RYC.YCTenorDays <> 0 ");
                strSQLQuery.Append(@" )");
                strSQLQuery.Append(@" EXISTINGTENORS");
                strSQLQuery.Append(@" RIGHT OUTER JOIN");
                // MISSINGTENORS derives tenor days from the code suffix on a fixed scale: D times
                // 1, W times 7, M times 30, Y times 360, so 3M gives 90 and 1Y gives 360; any
                // other suffix gives NULL.
                strSQLQuery.Append(@" (Select VD.SoftMaturity AS YCTenorCode,");
                strSQLQuery.Append(@" (select YCTenorDays =");
                strSQLQuery.Append(@"      Case Right(VD.SoftMaturity, 1)");
                strSQLQuery.Append(@"          WHEN 'D' THEN (LEFT(VD.SoftMaturity,LEN(VD.SoftMaturity)-1) * 1)");
                strSQLQuery.Append(@"          WHEN 'W' THEN (LEFT(VD.SoftMaturity,LEN(VD.SoftMaturity)-1) * 7)");
                strSQLQuery.Append(@"          WHEN 'M' THEN (LEFT(VD.SoftMaturity,LEN(VD.SoftMaturity)-1) * 30)");
                strSQLQuery.Append(@"          WHEN 'Y' THEN (LEFT(VD.SoftMaturity,LEN(VD.SoftMaturity)-1) * 360)");
                strSQLQuery.Append(@"      END) AS YCTenorDays");
                strSQLQuery.Append(@" ,0 AS YCRateMid, 0 AS YCSwapPointsMid, 0 AS MM_USD ,");
                strSQLQuery.Append(@" 'MISSING' AS Mode, 'MISSING' AS TargetDBFieldUpdate, 'MISSING' AS RateType");
                // VD unites the pair's non-empty VolatilitySurface maturities, upper-cased, with
                // every RatesVolTenorCode code not already among them, so the list covers the
                // surface tenors plus the remaining stored codes; UNION also drops duplicate rows.
                strSQLQuery.Append(@" FROM (Select upper(SoftMaturity) SoftMaturity, Maturity, s10dP, s25dP, ATM, s25dC, s10dC, (s10dc+s10dP)/2 as a, (s25dc+s25dP)/2 as b, s10dC-s10dP as c, s25dC-s25dP as d, convert(float,Misc1) as e, 0 as f, LastVolUpdated_At , pair");
                strSQLQuery.Append(@" from ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..VolatilitySurface A WITH(NOLOCK) ");
                strSQLQuery.Append(@" where Pair = '").Append(SqlEscape(ObjTenorReq.strCurrencyPair.Trim())).Append("'");
                strSQLQuery.Append(@" AND SoftMaturity <> ''");
                strSQLQuery.Append(@" Union");
                strSQLQuery.Append(@" Select upper(TenorCode) as SoftMaturity, TenorDays as Maturity, 0 as s10dP, 0 as s25dP, 0 as ATM, 0 as s25dC, 0 as s10dC, 0, 0, 0, 0, 0, 0, NULL, NULL");
                strSQLQuery.Append(@" from ").Append(PELRORIO_DBN.Instance().RatesDBName + "..RatesVolTenorCode B  WITH(NOLOCK) where upper(B.TenorCode) not in");
                strSQLQuery.Append(@" (select upper(softmaturity)");
                strSQLQuery.Append(@" From ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..VolatilitySurface WITH(NOLOCK) ");
                strSQLQuery.Append(@" where Pair= '").Append(SqlEscape(ObjTenorReq.strCurrencyPair.Trim())).Append("'");
                strSQLQuery.Append(@" AND SoftMaturity <> '') ) AS VD");
                strSQLQuery.Append(@" )");
                strSQLQuery.Append(@" MISSINGTENORS");
                strSQLQuery.Append(@" ON EXISTINGTENORS.YCTenorCode = MISSINGTENORS.YCTenorCode");
                // Rows are ordered by the suffix-derived days, so the order follows the 30- and
                // 360-day scale rather than the curve's stored tenor days.
                strSQLQuery.Append(@" ORDER BY MISSINGTENORS.YCTenorDays");

                return objFINIQDBAccess.GetDataTable(strSQLQuery.ToString());
            }
            catch (Exception ex)
            {
                // Failures, including a null request string hitting Trim, are rethrown as a plain
                // Exception carrying only the original message after a fixed prefix, without the
                // original exception attached.
                throw new Exception("Error in function DB_GETTenors!.." + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Updating Forward / MM Rates Details
        /// </summary>
        /// <param name="I_UdtFwdorMMRates_Details"></param>
        /// <returns></returns>
        public bool Update_FwdMM_Details(FWDMMDetails_SaveRequest[] I_UdtFwdorMMRates_Details)
        {
            DataTable dt = new DataTable();
            string Feed_Mode = string.Empty;
            string I_strAppModeToUpdate = string.Empty;
            DataTable dtTemp = new DataTable();
            string strMode_FWD_MM = string.Empty;
            string strUpper_Cur_CounterCur = string.Empty;
            StringBuilder strSQLQuery;
            IFINIQDBAccess objFINIQDBAccess;
            int i = 0;
            string UploadMode = string.Empty;
            bool isTrue = false;
            try
            {
                strSQLQuery = new StringBuilder();
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                // Each element is handled on its own in two steps, a feed-mode change in
                // DataFeedDefinition and then a write of curve values to RatesYieldCurve; the
                // method opens no transaction around them, so a failure part-way leaves earlier
                // elements written.
                for (i = 0; i <= I_UdtFwdorMMRates_Details.Length - 1; i++)
                {
                    // The mode is changed only when the new feed is not MISSING and the original
                    // mode was AUTO, both compared trimmed and upper-cased; a null strFeed or
                    // strOriginalFwdFeedMode throws on Trim.
                    if (I_UdtFwdorMMRates_Details[i].strFeed.Trim().ToUpper() != "MISSING" && I_UdtFwdorMMRates_Details[i].strOriginalFwdFeedMode.Trim().ToUpper() == "AUTO")
                    {
                        strSQLQuery = new StringBuilder();
                        strSQLQuery.Append(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..DataFeedDefinition  with(Rowlock) ");
                        // Mode is set to strFeed as sent, not upper-cased, on every
                        // DataFeedDefinition row whose two reference values match currency and
                        // tenor case-insensitively.
                        strSQLQuery.Append(" Set Mode = '").Append(SqlEscape(I_UdtFwdorMMRates_Details[i].strFeed)).Append("'");
                        strSQLQuery.Append(" where UPPER(TargetDBFieldReferenceValue) = '").Append(SqlEscape(I_UdtFwdorMMRates_Details[i].strCurrency.ToUpper())).Append("' ");
                        strSQLQuery.Append(" AND UPPER(TargetDBField2ReferenceValue) = '").Append(SqlEscape(I_UdtFwdorMMRates_Details[i].strTenorCode.ToUpper())).Append("'");

                        if (objFINIQDBAccess.ExecuteSQL(strSQLQuery.ToString()))
                        {
                            // After a successful mode update a reload is flagged: source YCRATEMID
                            // maps to MM, which the refresh method turns into YLDCRV, and every
                            // other source to FWD, which becomes FWDPTS. The refresh's boolean
                            // result is not checked.
                            if (I_UdtFwdorMMRates_Details[i].strSource.Trim().ToUpper() == "YCRATEMID")
                            {
                                UploadMode = "MM";
                            }
                            else if (I_UdtFwdorMMRates_Details[i].strSource.Trim().ToUpper() == "YCSWAPPOINTSMID")
                            {
                                UploadMode = "FWD";
                            }
                            else
                            {
                                UploadMode = "FWD";
                            }
                            DB_Update_DataFeedDefinitionRefresh_Y(UploadMode, "Y", I_UdtFwdorMMRates_Details[i].ServerDateTime, I_UdtFwdorMMRates_Details[i].UserID);
                        }
                    }

                    // Curve values are written unless the feed is AUTOMATIC: an existing row for
                    // the currency and tenor code is updated, otherwise a new row is inserted.
                    if (I_UdtFwdorMMRates_Details[i].strFeed.Trim().ToUpper() != "AUTOMATIC")
                    {
                        strSQLQuery = new StringBuilder();
                        strSQLQuery.Append(" SELECT * FROM ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve  WITH(NOLOCK) ");
                        strSQLQuery.Append(" where UPPER(YCCurrency) = '").Append(SqlEscape(I_UdtFwdorMMRates_Details[i].strCurrency.Trim().ToUpper())).Append("'");
                        // The lookup matches YCCurrency case-insensitively and YCTenorCode exactly
                        // as sent.
                        strSQLQuery.Append(" AND YCTenorCode = '").Append(SqlEscape(I_UdtFwdorMMRates_Details[i].strTenorCode)).Append("'");

                        DataTable dt1 = objFINIQDBAccess.GetDataTable(strSQLQuery.ToString());

                        if (dt1.Rows.Count > 0)
                        {
                            strSQLQuery = new StringBuilder();
                            strSQLQuery.Append("");
                            strSQLQuery.Append(" Update ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve  with(Rowlock) ");
                            // dblMMCcy1 and dblPoint are appended through StringBuilder.Append as
                            // numbers, so their text follows the current culture's formatting.
                            strSQLQuery.Append(" Set YCRateMid = ").Append(I_UdtFwdorMMRates_Details[i].dblMMCcy1).Append(" ,");
                            strSQLQuery.Append(" YCSwapPointsMid = ").Append(I_UdtFwdorMMRates_Details[i].dblPoint);
                            strSQLQuery.Append(" where UPPER(YCCurrency) = '").Append(SqlEscape(I_UdtFwdorMMRates_Details[i].strCurrency.Trim().ToUpper())).Append("'");
                            strSQLQuery.Append(" AND YCTenorCode = '").Append(SqlEscape(I_UdtFwdorMMRates_Details[i].strTenorCode)).Append("'");
                        }
                        else
                        {
                            strSQLQuery = new StringBuilder();
                            strSQLQuery.Append("");
                            strSQLQuery.Append(" INSERT INTO ").Append(PELRORIO_DBN.Instance().RatesDBName).Append("..RatesYieldCurve  with(Rowlock) ");

                            // When ID is not an identity column, the next ID comes from
                            // DB_Com_Methods.GetNextValue and is written explicitly; otherwise the
                            // database assigns it.
                            if (!objFINIQDBAccess.IsIdentitySet("RatesYieldCurve", "ID"))
                            {
                                strSQLQuery.Append(" (ID,YCIndex,YCMasterCurveYN,YCCurrency,YCTenorCode,YCTenorDays,YCRateMid,YCSwapPointsMid ) VALUES(");
                                strSQLQuery.Append(DB_Com_Methods.GetNextValue(objFINIQDBAccess, "RatesYieldCurve", "ID")).Append(",");
                            }
                            else
                            {
                                strSQLQuery.Append(" (YCIndex,YCMasterCurveYN,YCCurrency,YCTenorCode,YCTenorDays,YCRateMid,YCSwapPointsMid ) VALUES(");
                            }
                            // YCIndex is built as currency, " - ", tenor code (for example EUR -
                            // 3M), and the row is marked as master curve with YCMasterCurveYN set
                            // to Y.
                            strSQLQuery.Append("'").Append(SqlEscape(I_UdtFwdorMMRates_Details[i].strCurrency.Trim().ToUpper())).Append(" - ").Append(SqlEscape(I_UdtFwdorMMRates_Details[i].strTenorCode.Trim().ToUpper())).Append("',");
                            strSQLQuery.Append("'").Append("Y").Append("',");
                            strSQLQuery.Append("'").Append(SqlEscape(I_UdtFwdorMMRates_Details[i].strCurrency.Trim().ToUpper())).Append("',");
                            strSQLQuery.Append("'").Append(SqlEscape(I_UdtFwdorMMRates_Details[i].strTenorCode.Trim().ToUpper())).Append("',");
                            strSQLQuery.Append(I_UdtFwdorMMRates_Details[i].intTenorDays).Append(",");
                            strSQLQuery.Append(I_UdtFwdorMMRates_Details[i].dblMMCcy1).Append(",");
                            strSQLQuery.Append(I_UdtFwdorMMRates_Details[i].dblPoint).Append(")");
                        }
                        // isTrue keeps only the outcome of the most recent curve write: a later
                        // success replaces an earlier failure, and if no element writes to the
                        // curve the method returns false.
                        if (objFINIQDBAccess.ExecuteSQL(strSQLQuery.ToString()) == true)
                        {
                            isTrue = true;
                        }
                        else
                        {
                            isTrue = false;
                        }
                    }
                }

                return isTrue;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To update DataFeed Definition for the data feed modes
        /// </summary>
        /// <param name="I_strAppModeToUpdate"></param>
        /// <param name="Reload_YN"></param>
        /// <param name="ServerDateTime"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool DB_Update_DataFeedDefinitionRefresh_Y(string I_strAppModeToUpdate, string Reload_YN, DateTime ServerDateTime, string userId)
        {
            DataTable _Dt = new DataTable();
            try
            {
                string _StrAppToUpdt;
                // Mode mapping: blank or FWD becomes FWDPTS, and every other value, MM included,
                // becomes YLDCRV. A null mode or Reload_YN throws on Trim.
                if (I_strAppModeToUpdate.Trim() == "")
                    _StrAppToUpdt = "FWDPTS";
                else
                {
                    if (I_strAppModeToUpdate.Trim().ToUpper() == "FWD")
                        _StrAppToUpdt = "FWDPTS";
                    else
                        //YLDCRV indicates that the feed is for MM Rate
                        _StrAppToUpdt = "YLDCRV"; 
                }
                // A blank reload flag defaults to Y; the flag is then written trimmed and
                // upper-cased.
                if (Reload_YN.Trim() == "")
                    Reload_YN = "Y";

                StringBuilder _StrSQLQryGeneral = new StringBuilder();
                IFINIQDBAccess objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                _StrSQLQryGeneral.Append(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..DataFeedDefinitionRefresh  with(Rowlock) ");
                _StrSQLQryGeneral.Append(" Set DFDR_YN = '").Append(SqlEscape(Reload_YN.Trim().ToUpper())).Append("',");
                // ServerDateTime is inserted as DateTime.ToString() text inside quotes, so its
                // format follows the current culture and has to be one the database can read.
                _StrSQLQryGeneral.Append(" DFDR_Last_Requested_At = '").Append(ServerDateTime).Append("',");
                _StrSQLQryGeneral.Append(" DFDR_Last_Requested_By = '").Append(SqlEscape(userId)).Append("'");
                // Every DataFeedDefinitionRefresh row with the mapped mode is updated, and the
                // method returns ExecuteSQL's result.
                _StrSQLQryGeneral.Append(" Where DFDR_Mode = '").Append(_StrAppToUpdt.Trim().ToUpper()).Append("'");

                if (objFINIQDBAccess.ExecuteSQL(_StrSQLQryGeneral.ToString()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
