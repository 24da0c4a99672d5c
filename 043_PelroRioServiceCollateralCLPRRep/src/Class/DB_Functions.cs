/*
 * Wraps the collateral CLPR report's database reads as methods that each return a DataTable. Most
 * methods get an accessor on the collateral database and call the stored procedure
 * CollateralCLPR_Report with the same six parameters. The @Section value carries the method's own
 * name and chooses which result set comes back; the group ID goes in @Customer_Grp_ID and the
 * other inputs are mostly blank. Two methods run inline SQL instead, and one calls a separate
 * pledged/unpledged procedure. The constructor must create the logger before any call, each method
 * replaces the shared accessor field, and failures inside the try blocks become an empty table
 * except in the last method.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PelroRio.Service.CollateralCLPRReport.Class
{
    /// <summary>
    /// Descriptionparam : Collateral CLPR report 
    /// Filename         : DB_Function.cs
    /// </summary>
    public class DB_Functions
    {
      
        /// <summary>
        /// Scratch builder for inline SQL text. Methods assign a new instance before appending, so
        /// text from an earlier call on this instance never leaks into a later query.
        /// </summary>
        StringBuilder strSQL;
        /// <summary>
        /// Accessor for whichever database the latest call targeted. Each method reassigns it from
        /// the factory before using it, so its value between calls means nothing, and two calls
        /// overlapping on one instance would replace each other's accessor.
        /// </summary>
        private IFINIQDBAccess objDBAcc = null;
        /// <summary>
        /// Set by the constructor and used by every method for begin and end debug markers, so no
        /// method can run before the constructor has assigned it.
        /// </summary>
        private Logger oLogger = null;

        /// <summary>
        /// Only prepares the logger; no database work happens here, because each method obtains its
        /// own accessor when called.
        /// </summary>
        public DB_Functions()
        {
            
            try
            {
                oLogger = PelroRio.Services.Helper.GlobalInternalStaticMethods.InitializeLogger("CollateralReport", "SYSTEM", false);
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage(ex.GetBaseException().Message);
            }
            finally
            {

            }


        }




        /// <summary>
        /// Returns ENTITY_ID and ENTITY_NAME for the entities a user belongs to. It joins
        /// ENTITY_MASTER to ENTITY_MEMBER_MAP on ENTITY_ID and keeps map rows with MEMBER_TYPE 'L'
        /// whose upper-cased MEMBER_ID equals the trimmed user ID. Only the column side is
        /// upper-cased, so the ID as passed must already be upper case to match. A null ID makes
        /// Trim throw inside the try, which yields the empty table.
        /// </summary>
        public DataTable DB_Get_Entity(string strUserID)
        {
            // Created before the try so that every path, the catch included, has a non-null table
            // to return.
            DataTable dtResult = new DataTable();
            oLogger.WriteMethodBeginDebugSymbol();
            // Unlike the report methods, this targets the common database. The accessor is
            // obtained before the try block, so a factory failure reaches the caller instead of
            // producing an empty table, and no end marker is written in that case.
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

            try
            {

                // A new builder per call keeps earlier query text out of this statement.
                strSQL = new StringBuilder();
                // The user ID is spliced into the SQL text after trimming, with each apostrophe
                // doubled so the value stays inside the quoted literal. Example: " ab'c " becomes
                // ab''c, giving UPPER(MEMBER_ID)='ab''c'. The database name comes from the
                // PELRORIO_DBN singleton and is joined with '..' to form SQL Server three-part
                // names that use the default schema.
                strSQL.AppendLine("SELECT EM.ENTITY_ID,EM.ENTITY_NAME FROM " + PELRORIO_DBN.Instance().CommonDBName + "..ENTITY_MASTER EM, " + PELRORIO_DBN.Instance().CommonDBName + "..ENTITY_MEMBER_MAP EMM WHERE EM.ENTITY_ID=EMM.ENTITY_ID AND EMM.MEMBER_TYPE='L' AND UPPER(MEMBER_ID)='" + strUserID.Trim().Replace("'", "''") + "' ");
                dtResult = objDBAcc.GetDataTable(strSQL.ToString());

                return dtResult;
            }
            catch
            {
                // Any exception inside the try lands here and returns the table created above,
                // which has no columns or rows. Callers therefore cannot tell a failure from an
                // empty result by row count alone.
                return dtResult;
            }
            finally
            {
                // Runs after either return, so each exit through the try block writes the end
                // marker that pairs with the begin marker.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Returns whatever the report procedure gives for this method's section, for the customer
        /// group in grpID, with the login, liquid-flag and entity slots sent blank.
        /// </summary>
        public System.Data.DataTable Get_Customer_Loan_Collateral_From_CreditMaster(string grpID, string strLiquidYN)
        {
            // Same fallback as elsewhere: this empty table is what the caller gets if the
            // procedure call fails.
            DataTable dtResult = new DataTable();

            // Each report method points the shared accessor at the collateral database. This
            // happens outside the try block, so errors while creating the accessor propagate to
            // the caller rather than becoming an empty table.
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {
                strSQL = new StringBuilder();

                IDbDataParameter[] param;
                string Sec = string.Empty;

                // This literal, not the method name, selects the procedure's branch. Editing it
                // changes which result set is requested.
                Sec = "Get_Customer_Loan_Collateral_From_CreditMaster";

                // All section calls share this six-slot layout in this order: group ID, section,
                // login ID, liquid flag, entity ID, then an Int32 output parameter declared with
                // size 10. Slots not needed here are sent as empty strings.
                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID , DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
               
                // Only the returned table reaches the caller; the output parameter's value is not
                // passed on.
                dtResult = objDBAcc.GetDataTableFromStProc("Collateralclpr_report", param);



                return dtResult;
            }
            catch
            {
                // If the procedure call throws, dtResult still holds the empty table made at the
                // top, so the caller gets a table with no columns.
                return dtResult;
            }
            finally
            {
                // Runs on both the normal and the failure return, closing the debug markers for
                // this call.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }




        /* Exposure_Initial_facility_AvaliableLimit */
        public DataTable Get_Exposure_Initial_facility_AvaliableLimit(string grpID, string strLiquidYN)
        {
            // Same pattern as the method above: the empty table is ready for the failure path
            // before any database work starts.
            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();
                strSQL = new StringBuilder();

                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_Exposure_Initial_facility_AvaliableLimit";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                // The only section call that forwards its liquid flag, so the strLiquidYN value
                // passed in reaches the procedure as @LiquidYN and can shape this result.
                param[3] = objDBAcc.GetINParameter("@LiquidYN", strLiquidYN, DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                // Failures here fall through to the catch below and return the empty table.
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);
                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }






      


        public DataTable Get_ReportSource(string grpID, string iEntityId)
        {
            DataTable dtResult = new DataTable();

            System.Text.StringBuilder queryBuilder = new System.Text.StringBuilder();
            oLogger.WriteMethodBeginDebugSymbol();
            // Here the begin marker is written before the accessor is created. Ordering differs
            // between methods, but in every case the accessor is created outside the try.
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            try
            {

                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_ReportSource";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                // The entity ID goes into the fifth slot. The other methods leave this slot blank,
                // so this is the only way an entity filter reaches the procedure from this class.
                param[4] = objDBAcc.GetINParameter("@EntityID", iEntityId, DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                // Same procedure and parameter layout as the other sections; only the section text
                // and the entity value distinguish this request.
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);


                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        public DataTable Get_ReportSource_CreditSummary(string grpID)
        {
            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();

                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_ReportSource_CreditSummary";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                // Any exception from the call leaves dtResult as the empty table created at the
                // top.
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);

                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }




        /// <summary>
        /// First numbered credit summary variant; its section text ends in 1, and everything else
        /// matches the unnumbered method.
        /// </summary>
        public DataTable Get_ReportSource_CreditSummary1(string grpID)
        {
            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();

                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_ReportSource_CreditSummary1";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);

                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }




        /// <summary>
        /// Second numbered credit summary variant, selected by the section text ending in 2.
        /// </summary>
        public DataTable Get_ReportSource_CreditSummary2(string grpID)
        {
            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();

                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_ReportSource_CreditSummary2";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);
                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Third numbered credit summary variant, selected by the section text ending in 3.
        /// </summary>
        public DataTable Get_ReportSource_CreditSummary3(string grpID)
        {
            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();

                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_ReportSource_CreditSummary3";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);


                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        public DataTable Get_Limit_Utilization_Exposure(string I_strGroupID)
        {

            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();

                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_Limit_Utilization_Exposure";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", I_strGroupID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                // The result table is returned as the procedure builds it; no filtering or
                // reshaping happens on this side.
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);


                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }



        }


        /// <summary>
        /// Non-liquid counterpart of the method above. The distinction lives entirely in the
        /// section text passed to the procedure.
        /// </summary>
        public DataTable Get_Limit_Utilization_Exposure_NonLiq(string I_strGroupID)
        {
            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();

                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_Limit_Utilization_Exposure_NonLiq";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", I_strGroupID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                // Same six-slot call as the liquid version, so a failure here likewise returns an
                // empty table rather than throwing.
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);



                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }




        /// <summary>
        /// Returns the Get_Exposure_HKDEqvAmt section for a group; only grpID and the section text
        /// are sent with values.
        /// </summary>
        public DataTable Get_Exposure_HKDEqvAmt(string grpID, string strPositiveNegative)
        {

            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();

                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_Exposure_HKDEqvAmt";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);

                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }



        public DataTable Get_Collateral_ShortFall(string grpID, string strLiquidYN)
        {

            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();



                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec =  "Get_Collateral_ShortFall" ;          

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);

                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }



        /// <summary>
        /// Returns the liquid collateral portfolio section for a group, requested by group ID and
        /// section text alone.
        /// </summary>
        public DataTable Get_Liquid_Collateral_PortFolio(string grpID)
        {

            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();



                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_Liquid_Collateral_PortFolio";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);

                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }




        /// <summary>
        /// Returns the section named for non-liquid collateral with life insurance, by group ID.
        /// </summary>
        public DataTable Get_Non_liquid_Collateral_Portfolio_Life_Insurance(string grpID)
        {

            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();



                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_Non_liquid_Collateral_Portfolio_Life_Insurance";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut",10, DbType.Int32);
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);

                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


   


        /// <summary>
        /// Returns the section whose name mirrors the life insurance one above. Its section text
        /// must keep the exact spelling shown, because the procedure receives it verbatim.
        /// </summary>
        public DataTable Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance(string grpID)
        {

            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();



                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_Non_Liquid_Collateral_portfolioi_less_life_Insurance";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);

                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /// <summary>
        /// Returns the earmark section for loanable collateral of a group, with the same blank
        /// login, liquid-flag and entity slots.
        /// </summary>
        public DataTable Get_Earmark_of_loanable_collateral(string grpID)
        {

            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();

                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_Earmark_of_loanable_collateral";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);

                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }


        /* Get_ShowShortfallUnit   */
        public DataTable Get_ShowShortfallUnit(string grpID)
        {

            // Empty fallback for the shortfall unit section, returned if the call below throws.
            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();



                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_ShowShortfallUnit";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                // Called like the other sections, so this result depends only on the group ID and
                // the section text.
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);

                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }






        /* Interface Details   */
        public DataTable Get_checkInterfaceDetails()
        {

            // Reads the interface configuration rows for one fixed interface code. It takes no
            // input, so the same query runs on every call.
            DataTable dtResult = new DataTable();

            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();

                // WITH(NOLOCK) is the SQL Server hint that reads without taking shared locks, so
                // rows still being written by another transaction can appear. The code value is a
                // literal in the text, and nothing from the caller is spliced in.
                strSQL.AppendLine(" select * from " + PELRORIO_DBN.Instance().CollateralDBName + "..Interface_Details WITH(NOLOCK) where ID_Interface_Code='COLINT'");
                // GetDataTable runs plain SQL text rather than a stored procedure. Any failure
                // returns the empty table from the catch.
                dtResult = objDBAcc.GetDataTable(strSQL.ToString());
                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                // Closes the debug markers whether the query succeeded or failed.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Returns the available loanable value section. Only grpID is sent with a value; the
        /// remaining arguments do not reach the procedure call below.
        /// </summary>
        public DataTable Get_Available_Loanable_Value(string grpID, string Liq_totaValAfterConcRule, string NonLiq_totaValAfterConcRule , string LimUti_TotallimitMargin , string LimUti_TotallimitMargin_NonLiq, string LiqEarmarkAmount, string NonLiqEarmarkAmount)
        {

            DataTable dtResult = new DataTable();
            DataTable dtResult1 = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {

                strSQL = new StringBuilder();

                IDbDataParameter[] param;
                string Sec = string.Empty;
                Sec = "Get_Available_Loanable_Value";

                param = new IDbDataParameter[6];
                param[0] = objDBAcc.GetINParameter("@Customer_Grp_ID", grpID, DbType.String);
                param[1] = objDBAcc.GetINParameter("@Section", Sec, DbType.String);
                param[2] = objDBAcc.GetINParameter("@loginid", "", DbType.String);
                param[3] = objDBAcc.GetINParameter("@LiquidYN", "", DbType.String);
                param[4] = objDBAcc.GetINParameter("@EntityID", "", DbType.String);
                param[5] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                // Result of the single procedure call is returned directly; dtResult keeps the
                // empty table if the call throws.
                dtResult = objDBAcc.GetDataTableFromStProc("CollateralCLPR_Report", param);

                return dtResult;
            }
            catch
            {
                return dtResult;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Uses a separate procedure keyed by one customer ID rather than a group ID, with just
        /// that input and the Int32 output slot.
        /// </summary>
        public DataTable Get_PledgedUnpledgedDetails(string CustID)
        {
            DataTable dtResult = new DataTable();
            objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CollateralDBName);
            oLogger.WriteMethodBeginDebugSymbol();

            try
            {


                IDbDataParameter[] param;

                param = new IDbDataParameter[2];
                param[0] = objDBAcc.GetINParameter("@customer_ID", CustID, DbType.String);
                param[1] = objDBAcc.GetOUTParameter("@O_errOut", 10, DbType.Int32);
                // The procedure name and its two-slot layout differ from the report sections, so
                // the six-slot pattern above does not apply here.
                dtResult = objDBAcc.GetDataTableFromStProc("Collateral_GetPledgedUnpledgedDetails", param);

                return dtResult;
            }
            catch (Exception ex)
            {
                // Unlike every other method here, a failure is rethrown to the caller instead of
                // becoming an empty table. The finally block still writes the end marker before
                // the exception leaves.
                throw ex;
            }
            finally
            {
                oLogger.WriteMethodEndDebugSymbol();
            }
        }



    }



}
