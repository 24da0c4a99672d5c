/*
 * Reads volatility-query settings from the rates and common databases: the delta-axis
 * interpolation method for a currency pair, several yes/no configuration flags, a user's entity
 * id, and whether a pair interpolates on strike. Each method gets its own accessor from
 * PELRORIO_DB_FACTORY and builds SQL in a StringBuilder. The database name comes from PELRORIO_DBN
 * and is spliced into the text, while caller values go in as SqlParameter. Each method reads only
 * the first result row and reports through ref arguments plus a numeric status or a returned
 * string. readConfigForDebugWriting sets the shared Debug_ini field, which the other methods check
 * before writing information messages through oLogger, so its result decides whether their failure
 * messages get logged. Errors raised inside each try block are wrapped in
 * PelroRioServiceException, except in readEntityID, which only logs them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.VolQuery
{
    using System.Text;

    internal partial class DB_Provider
    {

        /// <summary>
        /// Returns 1 when the Delta_Axis_Interpolation_Method column exists in the surface table
        /// chosen by TSDFlag, and 0 when it does not or when the row's value is null. A 1 does not
        /// promise a usable method, because deltaAxisInterpolationMethod can still come back empty.
        /// Database errors are rethrown wrapped in PelroRioServiceException.
        /// </summary>
        public double FetchDeltaAxisInterpolationMethod(string LogFile, string ccyPair, string TSDFlag, ref string deltaAxisInterpolationMethod)
        {
            IFINIQDBAccess obj_XMLAGENT_DB = null;
            // Starting with an empty table rather than null means a TSDFlag that matches none of
            // the row-query branches reaches the row check below as a table with zero rows.
            DataTable DT_sqlout = new DataTable();
            StringBuilder sql = new StringBuilder();
            IDbDataParameter[] param;

            try
            {
                // Both the existence check and the row query run on this one accessor for the
                // rates database.
                obj_XMLAGENT_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                param = new IDbDataParameter[1];

                // The batch switches to the rates database first because sys.columns lists only
                // the columns of the current database, so without USE the check could look in the
                // wrong catalog.
                sql.AppendLine("USE " + PELRORIO_DBN.Instance().RatesDBName + " ");

                // The existence batch selects 1 when the method column is present in the table
                // chosen by TSDFlag and -1 otherwise.
                sql.AppendLine("IF EXISTS(SELECT 1 FROM sys.columns  ");
                sql.AppendLine("WHERE Name IN( N'Delta_Axis_Interpolation_Method' ) ");

                // This choice matches TSDFlag with ==, so only exact upper-case 'DCD' or 'SALES'
                // pick those tables. Any other text, including 'dcd' or 'XMLAPX', checks
                // VolatilitySurface, while the row-query branches below match case-insensitively.
                if (TSDFlag == "DCD")
                    sql.AppendLine("AND Object_ID = Object_ID(N'" + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile')) ");
                else if (TSDFlag == "SALES")
                    sql.AppendLine("AND Object_ID = Object_ID(N'" + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface_Sales')) ");
                else sql.AppendLine("AND Object_ID = Object_ID(N'" + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface')) ");

                sql.AppendLine("BEGIN");
                sql.AppendLine("select 1");
                sql.AppendLine("END");
                sql.AppendLine("ELSE");
                sql.AppendLine("BEGIN");
                sql.AppendLine("Select -1");
                sql.AppendLine("END");

                // Any result other than 1 skips the row query and returns 0, leaving
                // deltaAxisInterpolationMethod with whatever the caller passed in.
                var checkingDeltaAxisInterpolationMethod = Convert.ToInt32(obj_XMLAGENT_DB.ExecuteStringScalar(sql.ToString(), "0"));

                // A fresh builder is needed because the row query must not carry the existence
                // batch's text.
                sql = null;
                sql = new StringBuilder();

                if (checkingDeltaAxisInterpolationMethod == 1)
                {
                    // Each branch takes the first row for the pair ordered by maturity, so the
                    // earliest maturity decides; rows at 1M and 1Y give the 1M row's method.
                    if (string.Compare(TSDFlag, "SALES", true) == 0)
                    {
                        sql.Append("select top 1 Delta_Axis_Interpolation_Method, * ");
                        sql.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface_Sales " + DB_Com_Methods.WNLC() + "");
                        sql.Append("where Pair=");
                        sql.Append("@CcyPair");
                        sql.Append(" order by maturity");
                        param[0] = new SqlParameter("@" + "CcyPair", ccyPair);
                        DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);
                    }
                    else if (string.Compare(TSDFlag, "DCD", true) == 0)
                    {
                        sql.Append("select top 1 Delta_Axis_Interpolation_Method, * ");
                        sql.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile " + DB_Com_Methods.WNLC() + "");
                        sql.Append(" where Pair=");
                        sql.Append("@CcyPair");
                        sql.Append(" order by maturity");
                        param[0] = new SqlParameter("@" + "CcyPair", ccyPair);
                        DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);
                    }
                    else if (string.Compare(TSDFlag, "TRADER", true) == 0)
                    {
                        sql.Append("select top 1 Delta_Axis_Interpolation_Method, * ");
                        sql.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface " + DB_Com_Methods.WNLC() + "");
                        sql.Append(" where Pair=");
                        sql.Append("@CcyPair");
                        sql.Append(" order by maturity");
                        param[0] = new SqlParameter("@" + "CcyPair", ccyPair);
                        DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);
                    }
                    else if (string.Compare(TSDFlag, "XMLAPX", true) == 0)
                    {
                        // XMLAPX is reached only after the column check on VolatilitySurface
                        // succeeded; it skips the row query and reports 1 with an empty method.
                        deltaAxisInterpolationMethod = "";
                        return 1;
                    }

                    // No rows, or an unrecognised TSDFlag, only writes a debug message; the ref
                    // value keeps the caller's text and then goes through the name check below.
                    if (DT_sqlout == null || DT_sqlout.Rows.Count == 0)
                    {
                        if (Debug_ini && oLogger != null)
                            oLogger.LogInformationMessage("Failed to execute FetchDeltaAxisInterpolationMethod query");
                    }
                    else
                    {
                        // The DBNull test comes before any conversion because Convert.ToString
                        // turns DBNull into an empty string, which would make a null value look
                        // like an unaccepted name and return 1 instead of 0.
                        if (DT_sqlout.Rows[0]["Delta_Axis_Interpolation_Method"].Equals(DBNull.Value))
                        {
                            if (Debug_ini && oLogger != null)
                                oLogger.LogInformationMessage("Delta_Axis_Interpolation_Method is set as null");
                            deltaAxisInterpolationMethod = "";
                            return 0;
                        }
                        else
                            if (DT_sqlout != null && DT_sqlout.Rows.Count > 0)
                            deltaAxisInterpolationMethod = Convert.ToString(DT_sqlout.Rows[0]["Delta_Axis_Interpolation_Method"]);
                    }

                    // The six accepted names are compared ignoring case and kept in the casing the
                    // database returned, so 'linear' passes as 'linear'. Any other text, such as
                    // 'SPLINE', is cleared to empty while the method still returns 1.
                    if (string.Compare(deltaAxisInterpolationMethod, "LINEAR", true) != 0 && string.Compare(deltaAxisInterpolationMethod, "CUBICSPLINE", true) != 0 &&
                        string.Compare(deltaAxisInterpolationMethod, "FLAT", true) != 0 && string.Compare(deltaAxisInterpolationMethod, "T5", true) != 0 &&
                        string.Compare(deltaAxisInterpolationMethod, "POLYNOMIAL", true) != 0 && string.Compare(deltaAxisInterpolationMethod, "MONOTONIC CUBICSPLINE", true) != 0)
                        deltaAxisInterpolationMethod = "";

                    return 1;
                }
                return 0;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                // Clearing the locals only drops references; nothing is closed or disposed in this
                // block.
                obj_XMLAGENT_DB = null;
                DT_sqlout = null;
                sql = null;
                param = null;
            }
        }

        /// <summary>
        /// Reads the delta interpolation method from VolatilitySurface_Conventions in the common
        /// database rather than from the surface tables. It returns 1 only for one of the six
        /// accepted names; no matching row, an unrecognised TSDFlag or an unaccepted name all give
        /// -1.
        /// </summary>
        public double getDeltaAxisInterpolationMethod(string LogFile, string ccyPair, string TSDFlag, ref string deltaAxisInterpolationMethod)
        {
            IFINIQDBAccess obj_XMLAGENT_DB = null;
            DataTable DT_sqlout = new DataTable();
            StringBuilder sql = new StringBuilder();
            IDbDataParameter[] param;

            try
            {
                obj_XMLAGENT_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DT_sqlout = new DataTable();
                sql = new StringBuilder();

                // SALES and DCD pass the caller's TSDFlag text as VC_Mode, while TRADER uses the
                // literal 'TRADERS'; all three also require VC_Misc1='Y'.
                if (string.Compare(TSDFlag, "SALES", true) == 0)
                {
                    // Two parameters are needed here because VC_Mode is bound from TSDFlag as well
                    // as VC_Pair from ccyPair.
                    param = new IDbDataParameter[2];
                    sql.Append("select top 1 VC_Interpolation_Method_Delta, * ");
                    sql.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..VolatilitySurface_Conventions " + DB_Com_Methods.WNLC() + "");
                    sql.Append("where VC_Pair=");
                    sql.Append("@CcyPair");
                    sql.Append(" and VC_Mode=");
                    sql.Append("@TSDFlag");
                    sql.Append(" and VC_Misc1='Y'");
                    param[0] = new SqlParameter("@" + "CcyPair", ccyPair);
                    param[1] = new SqlParameter("@" + "TSDFlag", TSDFlag);
                    DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);
                }
                else if (string.Compare(TSDFlag, "DCD", true) == 0)
                {
                    param = new IDbDataParameter[2];
                    sql.Append("select top 1 VC_Interpolation_Method_Delta, * ");
                    sql.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..VolatilitySurface_Conventions " + DB_Com_Methods.WNLC() + "");
                    sql.Append(" where VC_Pair=");
                    sql.Append("@CcyPair");
                    sql.Append(" and VC_Mode= ");
                    sql.Append("@TSDFlag");
                    sql.Append(" and VC_Misc1='Y'");
                    param[0] = new SqlParameter("@" + "CcyPair", ccyPair);
                    param[1] = new SqlParameter("@" + "TSDFlag", TSDFlag);
                    DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);
                }
                else if (string.Compare(TSDFlag, "TRADER", true) == 0)
                {
                    param = new IDbDataParameter[1];
                    sql.Append("select top 1 VC_Interpolation_Method_Delta, * ");
                    sql.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..VolatilitySurface_Conventions " + DB_Com_Methods.WNLC() + "");
                    sql.Append(" where VC_Pair= ");
                    sql.Append("@CcyPair");
                    sql.Append(" and VC_Mode='TRADERS' and VC_Misc1='Y'");
                    param[0] = new SqlParameter("@" + "CcyPair", ccyPair);
                    DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);
                }

                // When no branch matched, DT_sqlout is still the empty table created above, so an
                // unknown TSDFlag returns -1 here without changing the ref value.
                if (DT_sqlout == null || DT_sqlout.Rows.Count == 0)
                {
                    if (Debug_ini && oLogger != null)
                        oLogger.LogInformationMessage("Failed to execute getDeltaAxisInterpolationMethod query");
                    return -1;
                }
                else if (DT_sqlout != null && DT_sqlout.Rows.Count > 0)
                    deltaAxisInterpolationMethod = Convert.ToString(DT_sqlout.Rows[0]["VC_Interpolation_Method_Delta"]);

                // Unlike FetchDeltaAxisInterpolationMethod, an unaccepted name here both clears
                // the ref value and returns -1. A DBNull value converts to an empty string and so
                // also ends at -1.
                if (string.Compare(deltaAxisInterpolationMethod, "LINEAR", true) == 0 || string.Compare(deltaAxisInterpolationMethod, "CUBICSPLINE", true) == 0 ||
                    string.Compare(deltaAxisInterpolationMethod, "FLAT", true) == 0 || string.Compare(deltaAxisInterpolationMethod, "T5", true) == 0 ||
                    string.Compare(deltaAxisInterpolationMethod, "POLYNOMIAL", true) == 0 || string.Compare(deltaAxisInterpolationMethod, "MONOTONIC CUBICSPLINE", true) == 0)
                    return 1;
                else
                    deltaAxisInterpolationMethod = "";
                return -1;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                obj_XMLAGENT_DB = null;
                DT_sqlout = null;
                sql = null;
                param = null;
            }
        }

        /// <summary>
        /// Reads only the global default_value of CalculateVolsUptoMaxDayThanExpiryDay, with no
        /// per-entity override, and turns it into applyMax. It returns 1 whenever no exception
        /// occurs.
        /// </summary>
        public int readConfigCalVolMaxDayThanExpiryDay(String Entity_Id, string LogFile, ref Boolean applyMax)
        {
            IFINIQDBAccess obj_XMLAGENT_DB = null;
            DataTable DT_sqlout = new DataTable();
            StringBuilder sql = new StringBuilder();

            try
            {
                obj_XMLAGENT_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DT_sqlout = new DataTable();
                sql = new StringBuilder();

                sql.Append("select default_value  ");
                sql.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings " + DB_Com_Methods.WNLC() + "");
                sql.Append("where Setting_Name = 'CalculateVolsUptoMaxDayThanExpiryDay'");

                DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString());

                // A missing row and an empty value both end as 'N', so applyMax defaults to false.
                // 'y', 'Yes' and 'YES' set it true, while 'TRUE' or '1' do not.
                string CfgVal = "";
                if (DT_sqlout == null || DT_sqlout.Rows.Count == 0)
                {
                    if (Debug_ini)
                        oLogger.LogInformationMessage("Failed to execute readConfigCalVolMaxDayThanExpiryDay query");
                }
                else if (DT_sqlout != null && DT_sqlout.Rows.Count > 0)
                    CfgVal = Convert.ToString(DT_sqlout.Rows[0]["default_value"]);

                if (string.Compare(CfgVal, "", true) == 0)
                    CfgVal = "N";

                if (string.Compare(CfgVal, "Y", true) == 0 || string.Compare(CfgVal, "YES", true) == 0)
                    applyMax = true;
                else
                    applyMax = false;

                return 1;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                obj_XMLAGENT_DB = null;
                DT_sqlout = null;
                sql = null;
            }
        }

        /// <summary>
        /// Looks up the user's entity id in the Login table by L_id; the server converts it to
        /// nvarchar(20) text. It returns 1 in every case. With no matching row EntityID keeps the
        /// value the caller passed in, and any exception is written to oLogger without being
        /// rethrown, so callers can judge success only from EntityID itself.
        /// </summary>
        public double readEntityID(String App_User, string LogFile, ref string EntityID)
        {
            IFINIQDBAccess obj_XMLAGENT_DB = null;
            DataTable DT_sqlout = new DataTable();
            StringBuilder sql = new StringBuilder();
            IDbDataParameter[] param;

            try
            {
                obj_XMLAGENT_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DT_sqlout = new DataTable();
                sql = new StringBuilder();

                param = new IDbDataParameter[1];

                sql.Append("SELECT convert(nvarchar(20),Login_Entity_Id) as Login_Entity_Id ");
                sql.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login  " + DB_Com_Methods.WNLC() + "");
                sql.Append(" WHERE L_id = ");
                sql.Append("@App_User");
                param[0] = new SqlParameter("@" + "App_User", App_User);

                DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);

                if (DT_sqlout == null || DT_sqlout.Rows.Count == 0)
                {
                    if (Debug_ini)
                        oLogger.LogInformationMessage("Failed to execute EntityID query");
                }
                else if (DT_sqlout != null && DT_sqlout.Rows.Count > 0)
                    EntityID = Convert.ToString(DT_sqlout.Rows[0]["Login_Entity_Id"]);
            }
            catch (Exception Ex)
            {
                oLogger.LogInformationMessage(Ex.GetBaseException().Message);
            }
            finally
            {
                obj_XMLAGENT_DB = null;
                DT_sqlout = null;
                sql = null;
                param = null;
            }
            return 1;
        }

        /// <summary>
        /// Runs three queries on one accessor: the user's entity id, then
        /// VolqueryWriteDebugMessages, which sets the shared Debug_ini field, then
        /// VolqueryWriteDebugMessages_Advanced, which sets the Debug ref argument. Both settings
        /// use the entity's own Config_Value unless it is blank or only spaces, in which case the
        /// global Default_Value applies.
        /// </summary>
        public double readConfigForDebugWriting(String App_User, string LogFile, ref Boolean Debug, ref string DebugMessagePath)
        {
            IFINIQDBAccess obj_XMLAGENT_DB = null;
            DataTable DT_sqlout = new DataTable();
            StringBuilder sql = new StringBuilder();
            IDbDataParameter[] param;

            try
            {
                obj_XMLAGENT_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DT_sqlout = new DataTable();
                sql = new StringBuilder();

                // EntityID stays null when the user has no Login row, and that null is then bound
                // as the parameter for both setting queries.
                string EntityID = null;

                param = new IDbDataParameter[1];

                sql.Append("SELECT convert(nvarchar(20),Login_Entity_Id) as Login_Entity_Id ");
                sql.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login " + DB_Com_Methods.WNLC() + "");
                sql.Append(" WHERE L_id = ");
                sql.Append("@App_User");
                param[0] = new SqlParameter("@" + "App_User", App_User);

                DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);

                if (DT_sqlout != null && DT_sqlout.Rows.Count > 0)
                {
                    EntityID = Convert.ToString(DT_sqlout.Rows[0]["Login_Entity_Id"]);
                }

                // The builder and parameter array are rebuilt before each query so no text or
                // parameter from the previous query carries over.
                param = null;
                sql = null;

                sql = new StringBuilder();

                param = new IDbDataParameter[1];
                // The inner join means a setting counts only when the entity has an Entity_Config
                // row for it. With no such row there is no result, CfgVal stays empty and the flag
                // ends false even if the default is 'Y'. Config_Value '  ' with Default_Value 'Y'
                // yields 'Y'.
                sql.Append("SELECT (CASE WHEN COALESCE(LTRIM(RTRIM(EC.Config_Value)), '') = '' THEN CS.Default_Value ELSE EC.Config_Value END) ");
                sql.Append("CfgVal  ");
                sql.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings CS " + DB_Com_Methods.WNLC() + "");
                sql.Append(", ");
                sql.Append(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config EC" + DB_Com_Methods.WNLC() + "");
                sql.Append(" WHERE CS.Setting_Id = EC.Setting_Id AND EC.Entity_Id = ");
                sql.Append("@EntityID");
                sql.Append(" AND CS.Setting_Name = 'VolqueryWriteDebugMessages'");
                param[0] = new SqlParameter("@" + "EntityID", EntityID);

                DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);

                string CfgVal = "";
                if (DT_sqlout != null && DT_sqlout.Rows.Count > 0)
                {
                    CfgVal = Convert.ToString(DT_sqlout.Rows[0]["CfgVal"]);
                }

                // Debug_ini is the class field the other methods check before logging, so this
                // assignment switches their debug messages on or off for later calls. Any value
                // other than empty, N or NO, such as 'Y' or 'TRUE', turns it on.
                if (string.Compare(CfgVal, "N", true) == 0 || string.Compare(CfgVal, "NO", true) == 0 || string.Compare(CfgVal, "", true) == 0)
                    Debug_ini = false;
                else
                    Debug_ini = true;

                param = null;
                sql = null;

                sql = new StringBuilder();

                param = new IDbDataParameter[1];
                sql.Append("SELECT (CASE WHEN COALESCE(LTRIM(RTRIM(EC.Config_Value)), '') = '' THEN CS.Default_Value ELSE EC.Config_Value END) ");
                sql.Append("CfgVal  ");
                sql.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings CS " + DB_Com_Methods.WNLC() + "");
                sql.Append(", ");
                sql.Append(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config EC" + DB_Com_Methods.WNLC() + "");
                sql.Append("WHERE CS.Setting_Id = EC.Setting_Id AND EC.Entity_Id = ");
                sql.Append("@EntityID");
                sql.Append(" AND CS.Setting_Name = 'VolqueryWriteDebugMessages_Advanced'");
                param[0] = new SqlParameter("@" + "EntityID", EntityID);

                DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);

                CfgVal = "";
                if (DT_sqlout != null && DT_sqlout.Rows.Count > 0)
                {
                    CfgVal = Convert.ToString(DT_sqlout.Rows[0]["CfgVal"]);
                }

                // The advanced setting follows the same rule but reaches only the caller through
                // Debug; Debug_ini is not changed by it.
                if (string.Compare(CfgVal, "", true) == 0 || string.Compare(CfgVal, "N", true) == 0 || string.Compare(CfgVal, "NO", true) == 0)
                    Debug = false;
                else
                    Debug = true;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                obj_XMLAGENT_DB = null;
                DT_sqlout = null;
                sql = null;
                param = null;
            }
            return 1;
        }

        /// <summary>
        /// Reads the global default of UseCompoundedIRInVolquery into useIRCompunded by the same
        /// rule as the max-day setting: a missing row or empty value means 'N', and only Y or YES,
        /// in any case, means true. It returns 1 whenever no exception occurs.
        /// </summary>
        public double readConfigUseCompoundedIRinVolquery(ref Boolean useIRCompunded)
        {
            IFINIQDBAccess obj_XMLAGENT_DB = null;
            DataTable DT_sqlout = new DataTable();
            StringBuilder sql = new StringBuilder();

            try
            {
                obj_XMLAGENT_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                DT_sqlout = new DataTable();
                sql = new StringBuilder();

                sql.Append("select default_value ");
                sql.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings " + DB_Com_Methods.WNLC() + "");
                sql.Append("where Setting_Name = 'UseCompoundedIRInVolquery'");
                DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString());

                string CfgVal = "";
                if (DT_sqlout == null || DT_sqlout.Rows.Count == 0)
                {
                    if (Debug_ini)
                        oLogger.LogInformationMessage("Failed to execute UseCompoundedIRInVolquery config query");
                }
                else if (DT_sqlout != null && DT_sqlout.Rows.Count > 0)
                    CfgVal = Convert.ToString(DT_sqlout.Rows[0]["default_value"]);

                if (string.Compare(CfgVal, "", true) == 0)
                    CfgVal = "N";
                CfgVal = CfgVal.ToUpper();
                if (string.Compare(CfgVal, "Y", true) == 0 || string.Compare(CfgVal, "YES", true) == 0)
                    useIRCompunded = true;
                else
                    useIRCompunded = false;
            }
            catch (Exception Ex)
            {
                // The base exception's message is logged first and the exception is still wrapped
                // and rethrown, so the caller sees the failure as well.
                oLogger.LogInformationMessage(Ex.GetBaseException().Message);
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                obj_XMLAGENT_DB = null;
                DT_sqlout = null;
                sql = null;
            }
            return 1;
        }

        /// <summary>
        /// Sets InterpolateOnStrike when the pair is listed as a 'Vol_Pair' entry in Common_data.
        /// The accessor is created before the try block, so an error while creating it is not
        /// wrapped in PelroRioServiceException.
        /// </summary>
        public double currencyCheckToInterpolateOnStrike(string ccyPair, ref Boolean InterpolateOnStrike)
        {
            IFINIQDBAccess obj_XMLAGENT_DB = null;
            DataTable DT_sqlout = new DataTable();

            obj_XMLAGENT_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DT_sqlout = new DataTable();
            StringBuilder sql = new StringBuilder();
            IDbDataParameter[] param;
            string CfgVal = "";
            try
            {
                param = new IDbDataParameter[1];

                sql = null;
                sql = new StringBuilder();
                // A row exists only when Common_data lists this pair under Data_Type 'Vol_Pair';
                // the stored value is selected back so it can be compared in code.
                sql.Append("SELECT top 1 Data_Value ");
                sql.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_data " + DB_Com_Methods.WNLC() + "");
                sql.Append(" Where Data_Type='Vol_Pair' and Data_Value= ");
                sql.Append("@ccyPair");
                param[0] = new SqlParameter("@" + "ccyPair", ccyPair);
                DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);

                if (DT_sqlout == null || DT_sqlout.Rows.Count == 0)
                {
                    if (Debug_ini)
                        oLogger.LogInformationMessage("Failed to execute currencyCheckToInterpolateOnStrike query");
                }
                else if (DT_sqlout != null && DT_sqlout.Rows.Count > 0)
                    CfgVal = Convert.ToString(DT_sqlout.Rows[0]["Data_Value"]);

                // After trimming, the C# comparison is ordinal and case-sensitive, so under a
                // case-insensitive collation a row stored as 'eurusd' and found for 'EURUSD' still
                // leaves InterpolateOnStrike false. No row leaves CfgVal empty and the flag false.
                // A null ccyPair ends in an exception, which is wrapped.
                if (CfgVal.Trim() == ccyPair.Trim())
                    InterpolateOnStrike = true;
                else
                    InterpolateOnStrike = false;

                return 1;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                obj_XMLAGENT_DB = null;
                DT_sqlout = null;
                sql = null;
                param = null;
            }
        }

        /// <summary>
        /// Returns the upper-cased Delta_Axis_Interpolation_Method stored in VolatilitySurface for
        /// the pair, or an empty string when the column is absent or the pair has no row. Only the
        /// VolatilitySurface table is consulted, and the value is not checked against the accepted
        /// method names, so callers get whatever text is stored.
        /// </summary>
        public string getDeltaAxisInterpolationColumn(string ccyPair)
        {
            string deltaAxisInterpolationColumnName = "";
            // The accessor is created outside the try block, so a failure while creating it
            // reaches the caller without the PelroRioServiceException wrapper.
            IFINIQDBAccess obj_XMLAGENT_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            DataTable DT_sqlout = new DataTable();
            StringBuilder sql = new StringBuilder();
            IDbDataParameter[] param;
            try
            {
                param = new IDbDataParameter[1];

                sql = null;
                sql = new StringBuilder();
                // Unlike FetchDeltaAxisInterpolationMethod, this batch has no USE statement, so
                // sys.columns is read from whichever database the accessor's connection is on.
                sql.AppendLine("IF EXISTS(SELECT 1 FROM sys.columns  ");
                sql.AppendLine("WHERE Name IN( N'Delta_Axis_Interpolation_Method') ");
                sql.AppendLine("AND Object_ID = Object_ID(N'" + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface'))");

                sql.AppendLine("BEGIN");
                sql.AppendLine("select 1");
                sql.AppendLine("END");
                sql.AppendLine("ELSE");
                sql.AppendLine("BEGIN");
                sql.AppendLine("Select -1");
                sql.AppendLine("END");

                int checkingDeltaAxisInterpolationMethod = Convert.ToInt32(obj_XMLAGENT_DB.ExecuteStringScalar(sql.ToString(), "0"));

                sql = null;
                sql = new StringBuilder();

                if (checkingDeltaAxisInterpolationMethod == 1)
                {
                    // There is no ORDER BY here, so with several rows for the pair SQL Server may
                    // return any one of them. A DBNull value becomes an empty string through
                    // ToString.
                    sql.AppendLine("SELECT Top 1 Delta_Axis_Interpolation_Method FROM ");
                    sql.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface " + DB_Com_Methods.WNLC() + "");
                    sql.AppendLine("Where pair = ");
                    sql.AppendLine("@ccyPair");
                    param[0] = new SqlParameter("@" + "ccyPair", ccyPair);
                    DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);

                    if (DT_sqlout == null || DT_sqlout.Rows.Count == 0)
                    {
                        deltaAxisInterpolationColumnName = "";
                        return deltaAxisInterpolationColumnName;
                    }
                    else
                    {
                        deltaAxisInterpolationColumnName = DT_sqlout.Rows[0]["Delta_Axis_Interpolation_Method"].ToString().ToUpper();
                        return deltaAxisInterpolationColumnName;
                    }
                }
                else
                {
                    deltaAxisInterpolationColumnName = "";
                    return deltaAxisInterpolationColumnName;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                obj_XMLAGENT_DB = null;
                DT_sqlout = null;
                sql = null;
                param = null;
            }
        }

        /// <summary>
        /// Returns "NO" only when VolatilitySurface has the UseOldDeltaasixInterpolationMethod
        /// column and the pair's first row holds N or NO in any case. Every other outcome returns a
        /// yes string. The missing-column and missing-row paths return "Yes" while any other stored
        /// value returns "YES", so a case-sensitive comparison by a caller would see two different
        /// yes values.
        /// </summary>
        public string ReadMethodToUSeForDeltaAxis(string ccyPair)
        {
            string CheckNewAxisMethod = "YES";
            IFINIQDBAccess obj_XMLAGENT_DB;
            DataTable DT_sqlout;

            // As in getDeltaAxisInterpolationColumn, the accessor is created before the try, and
            // this batch has no USE statement, so the column check runs against the accessor's
            // current database.
            obj_XMLAGENT_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
            DT_sqlout = new DataTable();
            StringBuilder sql = new StringBuilder();
            IDbDataParameter[] param;

            try
            {
                param = new IDbDataParameter[1];

                sql = null;
                sql = new StringBuilder();
                sql.AppendLine("IF EXISTS(SELECT 1 FROM sys.columns  ");
                sql.AppendLine("WHERE Name IN( N'UseOldDeltaasixInterpolationMethod') ");
                sql.AppendLine("AND Object_ID = Object_ID(N'" + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface'))");

                sql.AppendLine("BEGIN");
                sql.AppendLine("select 1");
                sql.AppendLine("END");
                sql.AppendLine("ELSE");
                sql.AppendLine("BEGIN");
                sql.AppendLine("Select -1");
                sql.AppendLine("END");

                int checkingNewDeltaAxisInterpolationMethod = Convert.ToInt32(obj_XMLAGENT_DB.ExecuteStringScalar(sql.ToString(), "0"));

                sql = null;
                sql = new StringBuilder();

                if (checkingNewDeltaAxisInterpolationMethod == 1)
                {
                    // As with the interpolation column read, there is no ORDER BY, so which row
                    // answers for a pair with several rows is not fixed.
                    sql.AppendLine("SELECT Top 1 UseOldDeltaasixInterpolationMethod FROM ");
                    sql.AppendLine(PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface " + DB_Com_Methods.WNLC() + "");
                    sql.AppendLine("Where pair = ");
                    sql.AppendLine("@ccyPair");
                    param[0] = new SqlParameter("@" + "ccyPair", ccyPair);
                    DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);

                    if (DT_sqlout == null || DT_sqlout.Rows.Count == 0)
                    {
                        CheckNewAxisMethod = "Yes";
                        return CheckNewAxisMethod;
                    }
                    else
                    {
                        // ToUpper lets 'n' and 'No' count as NO; DBNull, 'Y', 'FALSE' or any other
                        // text falls to "YES".
                        if (DT_sqlout.Rows[0]["UseOldDeltaasixInterpolationMethod"].ToString().ToUpper() == "NO" || DT_sqlout.Rows[0]["UseOldDeltaasixInterpolationMethod"].ToString().ToUpper() == "N")
                        {
                            CheckNewAxisMethod = "NO";
                            return CheckNewAxisMethod;
                        }
                        else
                        {
                            CheckNewAxisMethod = "YES";
                            return CheckNewAxisMethod;
                        }
                    }
                }
                else
                {
                    CheckNewAxisMethod = "Yes";
                    return CheckNewAxisMethod;
                }
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                obj_XMLAGENT_DB = null;
                DT_sqlout = null;
                sql = null;
                param = null;
            }
        }

        /// <summary>
        /// Resolves the user's entity id, then reads that entity's VOLRootFindingMethod setting,
        /// using the entity value when non-blank and otherwise the global default. It sets
        /// UseBisectionForStrike when the setting is 'BS' or 'Bisection' in any case, and returns 1
        /// whenever no exception occurs.
        /// </summary>
        public double readConfigForBisectionForStrike(string App_User, ref Boolean UseBisectionForStrike)
        {
            IFINIQDBAccess obj_XMLAGENT_DB = null;
            DataTable DT_sqlout = new DataTable();

            obj_XMLAGENT_DB = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            DT_sqlout = new DataTable();
            StringBuilder sql = new StringBuilder();
            IDbDataParameter[] param;
            // EntityID starts as empty rather than null, so an unknown user still runs the setting
            // query with '' and, finding no Entity_Config row, ends with the flag false.
            string EntityID = "";
            try
            {
                param = new IDbDataParameter[1];

                sql = null;
                sql = new StringBuilder();
                sql.Append("SELECT convert(nvarchar(20),Login_Entity_Id) as Login_Entity_Id ");
                sql.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Login " + DB_Com_Methods.WNLC() + "");
                sql.Append(" WHERE L_id = ");
                sql.Append("@App_User");
                param[0] = new SqlParameter("@" + "App_User", App_User);

                DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);
                if (DT_sqlout == null || DT_sqlout.Rows.Count == 0)
                {
                    if (Debug_ini)
                        oLogger.LogInformationMessage("Failed to execute entityID  query");
                }
                else if (DT_sqlout != null && DT_sqlout.Rows.Count > 0)
                    EntityID = Convert.ToString(DT_sqlout.Rows[0]["Login_Entity_Id"]);

                // The builder and parameter array are replaced so the setting query starts from
                // fresh text with only the EntityID parameter.
                param = null;
                sql = null;
                sql = new StringBuilder();
                param = new IDbDataParameter[1];
                // The same inner join as in readConfigForDebugWriting applies: if the entity has
                // no Entity_Config row for this setting there is no result, whatever the global
                // default says.
                sql.Append("SELECT (CASE WHEN COALESCE(LTRIM(RTRIM(EC.Config_Value)), '') = '' THEN CS.Default_Value ELSE EC.Config_Value END) ");
                sql.Append("CfgVal  ");
                sql.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Config_Settings CS" + DB_Com_Methods.WNLC() + "");
                sql.Append(", ");
                sql.Append(PELRORIO_DBN.Instance().CommonDBName + "..Entity_Config EC " + DB_Com_Methods.WNLC() + "");
                sql.Append("WHERE CS.Setting_Id = EC.Setting_Id AND EC.Entity_Id = ");
                sql.Append("@EntityID");
                sql.Append(" AND CS.Setting_Name = 'VOLRootFindingMethod'");
                param[0] = new SqlParameter("@" + "EntityID", EntityID);

                DT_sqlout = obj_XMLAGENT_DB.GetDataTable(sql.ToString(), param);

                string CfgVal = "";
                if (DT_sqlout == null || DT_sqlout.Rows.Count == 0)
                {
                    if (Debug_ini)
                        oLogger.LogInformationMessage("Failed to execute entityID  query");
                }
                else if (DT_sqlout != null && DT_sqlout.Rows.Count > 0)
                    CfgVal = Convert.ToString(DT_sqlout.Rows[0]["CfgVal"]);

                // Only these two names set the flag; an empty value, a missing row or any other
                // text such as 'NR' leaves it false.
                if (string.Compare(CfgVal, "BS", true) == 0 || string.Compare(CfgVal, "Bisection", true) == 0)
                    UseBisectionForStrike = true;
                else
                    UseBisectionForStrike = false;

                return 1;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
            finally
            {
                obj_XMLAGENT_DB = null;
                DT_sqlout = null;
                sql = null;
                param = null;
            }
        }
    }
}
