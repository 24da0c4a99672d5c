/*
 * Reads currency-pair volatility conventions from the database and maps them onto short codes, and
 * also reads the time-axis interpolation method for a pair. Each public method takes a mode
 * string, SALES, DCD or TRADER, picks a source table from it, runs a parameterised "top 1" query
 * for the pair and hands its answers back through ref parameters. Every convention method ends
 * with the same mapping: "Prem Adj" becomes PA and anything else NPA, "Spot Delta" becomes SPOT
 * and anything else FWD, and ATM becomes Fwd, SPOT or ZERO_DELTA. The bucketed variant first reads
 * three tenor buckets from a conventions table and falls back to the per-mode table when that
 * leaves a convention empty. The constructor sets the flag that decides whether failed lookups are
 * logged.
 */
#region Using Directives

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.SVCLib.Core.Com;
using System;

using System.Data.SqlClient;
using System.Data;
using System.Text;

#endregion
namespace PelroRio.Services.VolQuery
{
    partial class DB_Provider
    {
        private Numerical_Functions objNumericalFunctions;
        /// <summary>
        /// The logger is used both for the debug messages, which are gated by Debug_ini, and for
        /// exception messages.
        /// </summary>
        private PelroRio.NDLib.Core.Com.Logger oLogger;
       
        /// <summary>
        /// Starts as the static VolQuery value, but the constructor always overwrites it from
        /// entity configuration. Every "Failed to execute ..." message below is written only when
        /// this is true.
        /// </summary>
        bool Debug_ini = VolQuery.Debug_ini;
        bool Debug = VolQuery.Debug;
        string Debug_str = "";

        /// <summary>
        /// Public and never assigned in this class. It is still the default 0 when the constructor
        /// reads the debug setting with it, unless set elsewhere.
        /// </summary>
        public int EntityId;
        
        public double gbl_ForwardRate;
        double gbl_Forward_days;


        double[] gbl_StrikeArray;
        double[] gbl_CallPricing;

        public double Global_todToSpotDays;

        

        /// <summary>
        /// Each of these arrays is allocated at a fixed 10000 slots per instance. Nothing in this
        /// class resizes them or checks bounds against them.
        /// </summary>
        public DBStructItemForVolSurf[] SVs = new DBStructItemForVolSurf[10000];
        public DBStructForSpecialDays[] SHd = new DBStructForSpecialDays[10000];
        public IR_SWAP_POINTS[] objIR_SWAP = new IR_SWAP_POINTS[10000];
        public DBStructDecayDays[] SDd = new DBStructDecayDays[10000];
        public VolPremGreek[] VPG = new VolPremGreek[10000];
        public structInterestRate[] SIR = new structInterestRate[10000];


        /// <summary>
        /// Takes the caller's logger and shares it with the Numerical_Functions helper, then reads
        /// the per-entity debug switch.
        /// </summary>
        public DB_Provider(PelroRio.NDLib.Core.Com.Logger oLog)
        {
            try
            {
                       
                oLogger = oLog; 
                
                objNumericalFunctions = new Numerical_Functions(oLog);

                // The lookup passes "" as the default, so an absent setting behaves like "N".
                // EntityId has no value of its own yet at this point, so the lookup uses 0.
                Debug_str = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("VolqueryWriteDebugMessages", EntityId, "");
                // The comparison ignores case through ToUpper. For example, "n", "No" and "" turn
                // debug logging off, while "Y", "yes" or any other text turns it on.
                if (Debug_str.ToUpper() == "N" || Debug_str.ToUpper() == "NO" || Debug_str.ToUpper() == "")
                {
                    Debug_ini = false;
                }
                else
                {
                    Debug_ini = true;
                }
            }
            catch (Exception exp)
            {
                
                // Any failure, including in the config lookup, reaches the caller wrapped in
                // PelroRioServiceException.
                throw new PelroRioServiceException(exp);
            }
        }



        //  This function gets the conventions for the pair from the DB and returns them
        //  through the ref parameters - except interpolation method


        public double getConventionTypes(string ccyPair, string TSDFlag, ref String PA_NPA_Flag, ref string delta_convention, ref string atm_convention, double fixingDays)
        {
            // Flat, single-row lookup. SALES reads VolatilitySurface_Sales and DCD reads
            // RatesVolatilitySmile, each taking the earliest maturity row for the pair. TRADER
            // reads the crossdef row whose Code equals the pair. Any other mode runs no query, and
            // the ref values are only normalised. fixingDays is accepted for the same signature as
            // the other variants.
            IFINIQDBAccess objFINIQDBAccess = null;
            DataTable dtGen = null;
            StringBuilder olibSB = null;
            IDbDataParameter[] oParams = new IDbDataParameter[1];

            try
            {
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                dtGen = new DataTable();
                olibSB = new StringBuilder();


                // string.Compare with ignoreCase true makes "sales", "Sales" and "SALES" all
                // choose this branch.
                if (string.Compare(TSDFlag, "SALES", true) == 0)
                {

                    olibSB.Append("select top 1 Source_Smile_Input_Term, Source_Delta_Type_Term, Source_ATM_Type_Term, * ");
                    // The "db..table" three-part name lets the one accessor query whichever
                    // database PELRORIO_DBN names. The TRADER branch uses the same technique to
                    // reach DefinitionDBName.
                    olibSB.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName +"..VolatilitySurface_Sales " + DB_Com_Methods.WNLC());
                    olibSB.Append("where Pair= " + ("@CcyPair"));
                    // The ascending sort with top 1 means the row with the smallest maturity
                    // supplies the conventions for the whole pair.
                    olibSB.Append(" order by maturity");

                    
                    // The pair is bound as a parameter rather than concatenated into the SQL text.
                    oParams[0] = new SqlParameter("@CcyPair", ccyPair);
                    dtGen = objFINIQDBAccess.GetDataTable(olibSB.ToString(), oParams);

                    // An empty result is not an error here. The ref parameters keep whatever the
                    // caller passed in and are then normalised below.
                    if (dtGen == null || dtGen.Rows.Count == 0)
                    {
                        if (Debug_ini) oLogger.LogInformationMessage("Failed to execute conventions query from SALES table");
                    }

                    oParams = null;


                }
                else if (string.Compare(TSDFlag, "DCD", true) == 0)
                {
                    olibSB.Append("select top 1 Source_Smile_Input_Term, Source_Delta_Type_Term, Source_ATM_Type_Term, * ");
                    olibSB.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName +"..RatesVolatilitySmile " + DB_Com_Methods.WNLC());
                    olibSB.Append(" where Pair= " + ("@CcyPair"));
                    olibSB.Append(" order by maturity");


                    oParams[0] = new SqlParameter("@CcyPair", ccyPair);
                    dtGen = objFINIQDBAccess.GetDataTable(olibSB.ToString(), oParams);

                    if (dtGen == null || dtGen.Rows.Count == 0)
                    {
                        if (Debug_ini) oLogger.LogInformationMessage("Failed to execute conventions query from DCD table");
                    }
                   
                    oParams = null;


                }
                else if (string.Compare(TSDFlag, "TRADER", true) == 0)
                {
                    // crossdef is keyed by Code, so no ordering is added. Only the three
                    // convention columns are selected.
                    olibSB.Append("select top 1 Source_Smile_Input_Term");
                    olibSB.Append(",Source_Delta_Type_Term");


                    olibSB.Append(",Source_ATM_Type_Term ");

                    olibSB.Append("FROM " + PELRORIO_DBN.Instance().DefinitionDBName +"..crossdef " + DB_Com_Methods.WNLC());
                    olibSB.Append(" where Code=" + ("@CcyPair"));

                    
                    oParams[0] = new SqlParameter("@CcyPair", ccyPair);
                    dtGen = objFINIQDBAccess.GetDataTable(olibSB.ToString(), oParams);

                    if (dtGen == null || dtGen.Rows.Count == 0)
                    {
                        if (Debug_ini) oLogger.LogInformationMessage("Failed to execute conventions query for TRADER (crossdef table).");
                    }
                }



                // Only the first row is read. With no row, the incoming ref values carry on into
                // the mapping below.
                if (dtGen != null && dtGen.Rows.Count > 0)
                {
                    PA_NPA_Flag = Convert.ToString(dtGen.Rows[0]["Source_Smile_Input_Term"]);
                    delta_convention = Convert.ToString(dtGen.Rows[0]["Source_Delta_Type_Term"]);
                    atm_convention = Convert.ToString(dtGen.Rows[0]["Source_ATM_Type_Term"]);
                }
                
                
                // Case-insensitive exact match. For example, "prem adj" gives PA, while "Prem Adj
                // Fwd", "" or any other value gives NPA.
                if (string.Compare(PA_NPA_Flag, "Prem Adj", true) == 0)
                {
                    PA_NPA_Flag = "PA";
                }
                else
                {
                    PA_NPA_Flag = "NPA";
                }


                // Only "Spot Delta", in any case, maps to SPOT. Every other value, including
                // empty, falls to FWD.
                if (string.Compare(delta_convention, "Spot Delta", true) == 0)
                {
                    delta_convention = "SPOT";
                }
                else
                {
                    delta_convention = "FWD";
                }


                // Three-way mapping. For example, "atm fwd" gives "Fwd", written in mixed case
                // unlike the other codes, and "ATM Spot" gives SPOT. Anything else, such as "DNS"
                // or an empty string, becomes ZERO_DELTA.
                if (string.Compare(atm_convention, "ATM Fwd", true) == 0)
                {
                    atm_convention = "Fwd";
                }

                else if (string.Compare(atm_convention, "ATM Spot", true) == 0)
                {
                    atm_convention = "SPOT";
                }

                else
                {
                    atm_convention = "ZERO_DELTA";
                }

            }

            catch (Exception exp)
            {
                // The base exception's message is logged before the exception is passed on to the
                // caller.
                oLogger.LogInformationMessage(exp.GetBaseException().Message);
                throw exp;
            }

            finally
            {
                objFINIQDBAccess = null;
                dtGen = null;
               
                olibSB = null;
                oParams = null;
               
            }

            // The return value does not depend on the lookup. Failures surface only as exceptions.
            return 1;

        }


        public double getConventionTypes_nonBucketted(string ccyPair, string TSDFlag, ref String PA_NPA_Flag, ref string delta_convention, ref string atm_convention, double fixingDays)
        {
            // Same SALES and DCD lookups as getConventionTypes. For TRADER, the ATM and delta
            // conventions are chosen from three tenor ranges defined in crossdef rather than taken
            // from one column.
            IFINIQDBAccess objFINIQDBAccess = null;
            DataTable dtGen = null;
            StringBuilder olibSB = null;
            IDbDataParameter[] oParams = new IDbDataParameter[1];

            try
            {
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                dtGen = new DataTable();

                olibSB = new StringBuilder();

                // SALES and DCD only fill dtGen here. Their columns are copied out after the mode
                // branches, further down.
                if (string.Compare(TSDFlag, "SALES", true) == 0)
                {

                    olibSB.Append("select top 1 Source_Smile_Input_Term, Source_Delta_Type_Term, Source_ATM_Type_Term, * ");
                    olibSB.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName +"..VolatilitySurface_Sales  " + DB_Com_Methods.WNLC());
                    olibSB.Append("where Pair= " + ("@CcyPair"));
                    olibSB.Append(" order by maturity");


                    oParams[0] = new SqlParameter("@CcyPair", ccyPair);
                    dtGen = objFINIQDBAccess.GetDataTable(olibSB.ToString(), oParams);

                    if (dtGen == null || dtGen.Rows.Count == 0)
                    {
                        if (Debug_ini) oLogger.LogInformationMessage("Failed to execute conventions query from SALES table");
                    }

                    oParams = null;


                }
                else if (string.Compare(TSDFlag, "DCD", true) == 0)
                {

                    olibSB.Append("select top 1 Source_Smile_Input_Term, Source_Delta_Type_Term, Source_ATM_Type_Term, * ");
                    olibSB.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName +"..RatesVolatilitySmile " + DB_Com_Methods.WNLC());
                    olibSB.Append(" where Pair= " + ("@CcyPair"));
                    olibSB.Append(" order by maturity");


                    oParams[0] = new SqlParameter("@CcyPair", ccyPair);
                    dtGen = objFINIQDBAccess.GetDataTable(olibSB.ToString(), oParams);

                    if (dtGen == null || dtGen.Rows.Count == 0)
                    {
                        if (Debug_ini) oLogger.LogInformationMessage("Failed to execute conventions query from DCD table");
                    }

                    oParams = null;


                }
                else if (string.Compare(TSDFlag, "TRADER", true) == 0)
                {
                    // Each array has one slot per tenor range. The size 3 must match the count
                    // passed to GetHardMaturities and GetATMDeltaConventionsBasedOnTenorRange.
                    string[] sDeltaConventionArr = new string[3];
                    string[] sATMConventionArr = new string[3];
                    string[] sHardMaturityTenorArr = new string[3];
                    double[] dTenorDaysArr = new double[3];



                    olibSB.Append("select top 1 Source_Smile_Input_Term");

                    olibSB.Append(",SoftMaturity_Term");
                    olibSB.Append(",Source_Delta_Type_Term");
                    olibSB.Append(",Source_ATM_Type_Term");

                    olibSB.Append(",SoftMaturity_Term2");
                    olibSB.Append(",Source_Delta_Type_Term2");
                    olibSB.Append(",Source_ATM_Type_Term2");
                    olibSB.Append(",Source_Delta_Type_Term3");
                    olibSB.Append(",Source_ATM_Type_Term3 ");

                    olibSB.Append("FROM " + PELRORIO_DBN.Instance().DefinitionDBName +"..crossdef  " + DB_Com_Methods.WNLC());
                    olibSB.Append(" where Code=" + ("@CcyPair"));

                    oParams[0] = new SqlParameter("@CcyPair", ccyPair);
                    dtGen = objFINIQDBAccess.GetDataTable(olibSB.ToString(), oParams);

                    if (dtGen == null || dtGen.Rows.Count == 0)
                    {
                        if (Debug_ini) oLogger.LogInformationMessage("Failed to execute conventions query for TRADER (crossdef table).");
                    }

                    if (dtGen != null && dtGen.Rows.Count > 0)
                    {
                        string sTmpValue = "";

                        PA_NPA_Flag = Convert.ToString(dtGen.Rows[0]["Source_Smile_Input_Term"]);


                        // The soft-maturity terms are tenor strings that GetHardMaturities turns
                        // into day counts in dTenorDaysArr.
                        sTmpValue = Convert.ToString(dtGen.Rows[0]["SoftMaturity_Term"]);
                        sHardMaturityTenorArr[0] = sTmpValue;

                        sTmpValue = "";
                        sTmpValue = Convert.ToString(dtGen.Rows[0]["SoftMaturity_Term2"]);
                        sHardMaturityTenorArr[1] = sTmpValue;

                        // crossdef has no third maturity column. The third range reuses the second
                        // boundary, while its delta and ATM conventions come from the *_Term3
                        // columns.
                        sHardMaturityTenorArr[2] = sHardMaturityTenorArr[1];

                        sTmpValue = "";
                        sTmpValue = Convert.ToString(dtGen.Rows[0]["Source_Delta_Type_Term"]);
                        sDeltaConventionArr[0] = sTmpValue;

                        sTmpValue = "";
                        sTmpValue = Convert.ToString(dtGen.Rows[0]["Source_Delta_Type_Term2"]);
                        sDeltaConventionArr[1] = sTmpValue;

                        sTmpValue = "";
                        sTmpValue = Convert.ToString(dtGen.Rows[0]["Source_Delta_Type_Term3"]);
                        sDeltaConventionArr[2] = sTmpValue;

                        sTmpValue = "";
                        sTmpValue = Convert.ToString(dtGen.Rows[0]["Source_ATM_Type_Term"]);
                        sATMConventionArr[0] = sTmpValue;

                        sTmpValue = "";
                        sTmpValue = Convert.ToString(dtGen.Rows[0]["Source_ATM_Type_Term2"]);
                        sATMConventionArr[1] = sTmpValue;

                        sTmpValue = "";
                        sTmpValue = Convert.ToString(dtGen.Rows[0]["Source_ATM_Type_Term3"]);
                        sATMConventionArr[2] = sTmpValue;


                        sTmpValue = null;

                    }


                    // GetHardMaturities writes the day counts into dTenorDaysArr through ref. A -1
                    // from it is returned straight to the caller, and the mapping below is
                    // skipped.
                    double bRetVal = GetHardMaturities(sHardMaturityTenorArr, 3, ref dTenorDaysArr, ccyPair,TSDFlag);
                    if (bRetVal == -1) { return bRetVal; }

                    // Passes the three boundaries, the three convention pairs and fixingDays, and
                    // receives atm_convention and delta_convention through ref. For TRADER, these
                    // ref values then go through the mapping below.
                    bRetVal = GetATMDeltaConventionsBasedOnTenorRange(dTenorDaysArr, sATMConventionArr, sDeltaConventionArr, 3, fixingDays, ref atm_convention, ref delta_convention);

                    
                    dTenorDaysArr = null;
                }



                // For SALES and DCD, the raw values are copied here, after the branch, so that
                // both modes share one copy step.
                if ( string.Compare(TSDFlag, "SALES", true) == 0 || string.Compare(TSDFlag, "DCD", true) == 0)
                {
                    PA_NPA_Flag = Convert.ToString(dtGen.Rows[0]["Source_Smile_Input_Term"]);
                    delta_convention = Convert.ToString(dtGen.Rows[0]["Source_Delta_Type_Term"]);
                    atm_convention = Convert.ToString(dtGen.Rows[0]["Source_ATM_Type_Term"]);
                }

                // Same mapping as in getConventionTypes. It runs for every mode, including any
                // mode that ran no query.
                if (string.Compare(PA_NPA_Flag, "Prem Adj", true) == 0)
                {
                    PA_NPA_Flag = "PA";
                }
                else
                {
                    PA_NPA_Flag = "NPA";
                }

                if (string.Compare(delta_convention, "Spot Delta", true) == 0)
                {
                    delta_convention = "SPOT";
                }
                else
                {
                    delta_convention = "FWD";
                }

                if (string.Compare(atm_convention, "ATM Fwd", true) == 0)
                {
                    atm_convention = "Fwd";
                }

                else if (string.Compare(atm_convention, "ATM Spot", true) == 0)
                {
                    atm_convention = "SPOT";
                }

                else
                {
                    atm_convention = "ZERO_DELTA";
                }







            }

            catch (Exception exp)
            {
               
                // In this variant the exception is only logged. The caller receives 1, and the ref
                // parameters hold whatever they had reached before the failure.
                oLogger.LogInformationMessage(exp.GetBaseException().Message);
            }

            finally
            {
                objFINIQDBAccess = null;
                dtGen = null;
                olibSB = null;
                oParams = null;

            }

            return 1;

        }




            /// <summary>
            /// Reads the bucketed conventions from VolatilitySurface_Conventions for the pair and
            /// mode. Only rows flagged VC_Misc1='Y' are used. It also returns the delta-axis
            /// interpolation method. If the bucket lookup leaves the ATM or delta convention empty,
            /// it falls back to the per-mode flat table. All exceptions are wrapped in
            /// PelroRioServiceException.
            /// </summary>
            public double getConventionTypes_bucketted(string ccyPair, string TSDFlag, ref String PA_NPA_Flag, ref string delta_convention, ref string atm_convention, int fixingDays, ref string deltaaxisinterpolationmethod)
         {
            // The mode is bound as a second parameter, so this method uses two slots where the
            // flat lookups use one.
            IFINIQDBAccess objFINIQDBAccess = null;
            DataTable dtGen = null;
            StringBuilder olibSB = null;
            IDbDataParameter[] oParams = new IDbDataParameter[2];

            try
            {
                // The accessor is taken for CommonDBName. The fallback queries below run on this
                // same accessor and reach RatesDBName and DefinitionDBName through three-part
                // names.
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                dtGen = new DataTable();

                olibSB = new StringBuilder();



                    olibSB.Append("select top 1 VC_Delta_Adj_Type");
                    olibSB.Append(",VC_Bucket1_Tenor_Days");
                    olibSB.Append(",VC_Bucket1_Delta_Convention");
                    olibSB.Append(",VC_Bucket1_ATM_Convention");

                    olibSB.Append(",VC_Bucket2_Tenor_Days");
                    olibSB.Append(",VC_Bucket2_Delta_Convention");
                    olibSB.Append(",VC_Bucket2_ATM_Convention");

                    olibSB.Append(",VC_Bucket3_Tenor_Days");
                    olibSB.Append(",VC_Bucket3_Delta_Convention");
                    olibSB.Append(",VC_Bucket3_ATM_Convention ");

                    olibSB.Append(",VC_Interpolation_Method_Delta");
                    olibSB.Append(",VC_Interpolation_Method_Time");

                    olibSB.Append(",VC_Misc1 ");

                    olibSB.Append("FROM " + PELRORIO_DBN.Instance().CommonDBName + "..VolatilitySurface_Conventions " + DB_Com_Methods.WNLC());
                    olibSB.Append(" where VC_Pair=" + ("@CcyPair"));
                    olibSB.Append(" and VC_Mode=" + ("@TSDFlag"));  // For TRADER the mode is stored as TRADERS, so "S" is appended to the parameter

                    // The literal is added to the SQL text after the parameter placeholder, so the
                    // server does the concatenation. TRADER is matched as VC_Mode = 'TRADERS', and
                    // SALES and DCD are matched as they are.
                    if (string.Compare(TSDFlag, "TRADER", true) == 0)
                    {
                        olibSB.Append(" + 'S'");
                    }


                    // Only rows with VC_Misc1 equal to 'Y' can supply bucketed conventions. A pair
                    // with no such row behaves as if it had no row.
                    olibSB.Append(" and VC_Misc1='Y'");

                    oParams[0] = new SqlParameter("@CcyPair", ccyPair);
                    oParams[1] = new SqlParameter("@TSDFlag", TSDFlag);
                    dtGen = objFINIQDBAccess.GetDataTable(olibSB.ToString(), oParams);

                    string[] sDeltaConventionArr = new string[3];
                    string[] sATMConventionArr = new string[3];
                    string[] sHardMaturityTenorArr = new string[3];
                    
                    // The arrays are filled by InitWithDefaultValueStringArray before any row is
                    // read. With no row, those defaults and zero tenor days are what reach the
                    // bucket selection.
                    InitWithDefaultValueStringArray(ref sDeltaConventionArr);
                    InitWithDefaultValueStringArray(ref sATMConventionArr);
                    InitWithDefaultValueStringArray(ref sHardMaturityTenorArr);

                    double[] dTenorDaysArr = new double[3];

                // A missing row is only logged. Processing goes on to the bucket selection and to
                // the fallback.
                if (dtGen == null || dtGen.Rows.Count == 0)
                {
                    if (Debug_ini) oLogger.LogInformationMessage("Failed to execute conventions query for DCD (VolatilitySurface_Conventions table)");
                }

                if (dtGen != null && dtGen.Rows.Count > 0)
                {
                    // In this table the premium-adjustment setting comes from VC_Delta_Adj_Type.
                    // The flat tables use Source_Smile_Input_Term instead.
                    PA_NPA_Flag = Convert.ToString(dtGen.Rows[0]["VC_Delta_Adj_Type"]);

                    string sTmpValue = "";

                    sTmpValue = "";

                    // Convert.ToInt32 throws on a NULL (DBNull) column. A NULL in any bucket tenor
                    // therefore ends the call with a PelroRioServiceException. Whole days are
                    // stored as doubles for the range selection.
                    int iDays = (int)Convert.ToInt32(dtGen.Rows[0]["VC_Bucket1_Tenor_Days"]);

                    dTenorDaysArr[0] = (double)(Convert.ToDouble(iDays));
                    iDays = 0;

                    iDays = (int)Convert.ToInt32(dtGen.Rows[0]["VC_Bucket2_Tenor_Days"]);
                    dTenorDaysArr[1] = (double)(Convert.ToDouble(iDays));
                    iDays = 0;

                    iDays = (int)Convert.ToInt32(dtGen.Rows[0]["VC_Bucket3_Tenor_Days"]);
                    dTenorDaysArr[2] = (double)(Convert.ToDouble(iDays));




                    
                    sTmpValue = "";
                    // Convert.ToString returns "" for a NULL column. An unset bucket convention
                    // therefore arrives as an empty string, which is what triggers the fallback
                    // below.
                    sTmpValue = Convert.ToString(dtGen.Rows[0]["VC_Bucket1_Delta_Convention"]);
                    sDeltaConventionArr[0] = sTmpValue;

                    sTmpValue = "";
                    sTmpValue = Convert.ToString(dtGen.Rows[0]["VC_Bucket2_Delta_Convention"]);
                    sDeltaConventionArr[1] = sTmpValue;

                    sTmpValue = "";
                    sTmpValue = Convert.ToString(dtGen.Rows[0]["VC_Bucket3_Delta_Convention"]);
                    sDeltaConventionArr[2] = sTmpValue;


                    sTmpValue = "";
                    sTmpValue = Convert.ToString(dtGen.Rows[0]["VC_Bucket1_ATM_Convention"]);
                    sATMConventionArr[0] = sTmpValue;

                    sTmpValue = "";    
                    sTmpValue = Convert.ToString(dtGen.Rows[0]["VC_Bucket2_ATM_Convention"]);
                    sATMConventionArr[1] = sTmpValue;

                    sTmpValue = "";
                    sTmpValue = Convert.ToString(dtGen.Rows[0]["VC_Bucket3_ATM_Convention"]);
                    sATMConventionArr[2] = sTmpValue;


                    sTmpValue = "";

                    // Only the delta-axis method is handed back. The time-axis method comes from
                    // getTimeAxisInterpolationMethod.
                    sTmpValue = Convert.ToString(dtGen.Rows[0]["VC_Interpolation_Method_Delta"]);
                    deltaaxisinterpolationmethod = sTmpValue;


                    sTmpValue = null;

                }


                oParams = null;

                // fixingDays is compared against the three bucket boundaries to set the ATM and
                // delta conventions through ref.
                double bRetVal = GetATMDeltaConventionsBasedOnTenorRange(dTenorDaysArr, sATMConventionArr, sDeltaConventionArr, 3, fixingDays, ref atm_convention, ref delta_convention);

                if (string.Compare(TSDFlag, "SALES", true) == 0)
                {
                    oParams = new IDbDataParameter[1];

                    // The fallback runs only when the bucket result leaves either convention as
                    // exactly "". string.Compare orders null before "", so a null value does not
                    // trigger it.
                    if (string.Compare(atm_convention, "", true) == 0 || string.Compare(delta_convention, "", true) == 0)
                    {

                        olibSB = new StringBuilder();

                        olibSB.Append("select top 1 Source_Smile_Input_Term, Source_Delta_Type_Term, Source_ATM_Type_Term, *  ");
                        olibSB.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName + "..VolatilitySurface_Sales" + DB_Com_Methods.WNLC());
                        olibSB.Append(" where Pair= " + ("@CcyPair"));
                        olibSB.Append(" order by maturity");


                        oParams[0] = new SqlParameter("@CcyPair", ccyPair);

                        dtGen = objFINIQDBAccess.GetDataTable(olibSB.ToString(), oParams);


                        if (dtGen == null || dtGen.Rows.Count == 0)
                        {
                            if (Debug_ini) oLogger.LogInformationMessage("Failed to execute conventions query from SALES table");
                        }
                        else if (dtGen != null && dtGen.Rows.Count > 0)
                        {
                            // The fallback replaces all three values, PA_NPA_Flag included. For
                            // example, a bucket row giving "Prem Adj" would be overridden by the
                            // Sales table's Source_Smile_Input_Term.
                            PA_NPA_Flag = Convert.ToString(dtGen.Rows[0]["Source_Smile_Input_Term"]);
                            delta_convention = Convert.ToString(dtGen.Rows[0]["Source_Delta_Type_Term"]);
                            atm_convention = Convert.ToString(dtGen.Rows[0]["Source_ATM_Type_Term"]);
                        }

                    }

                    oParams = null;


                }
                else if (string.Compare(TSDFlag, "DCD", true) == 0)
                {

                    // The DCD fallback mirrors the SALES one but reads RatesVolatilitySmile, again
                    // taking the earliest maturity row.
                    oParams = new IDbDataParameter[1];

                    if (string.Compare(atm_convention, "", true) == 0 || string.Compare(delta_convention, "", true) == 0)
                    {

                        olibSB = new StringBuilder();


                        olibSB.Append("select top 1 Source_Smile_Input_Term, Source_Delta_Type_Term, Source_ATM_Type_Term, * ");
                        olibSB.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesVolatilitySmile " + DB_Com_Methods.WNLC());
                        olibSB.Append("where Pair=" + ("@CcyPair"));
                        olibSB.Append(" order by maturity");
                        oParams[0] = new SqlParameter("@CcyPair", ccyPair);

                        dtGen = objFINIQDBAccess.GetDataTable(olibSB.ToString(), oParams);


                        if (dtGen == null || dtGen.Rows.Count == 0)
                        {
                            if (Debug_ini) oLogger.LogInformationMessage("Failed to execute conventions query from DCD table");
                        }
                        else if (dtGen != null && dtGen.Rows.Count > 0)
                        {
                            PA_NPA_Flag = Convert.ToString(dtGen.Rows[0]["Source_Smile_Input_Term"]);
                            delta_convention = Convert.ToString(dtGen.Rows[0]["Source_Delta_Type_Term"]);
                            atm_convention = Convert.ToString(dtGen.Rows[0]["Source_ATM_Type_Term"]);
                        }
                    }

                    oParams = null;


                }
                else if (string.Compare(TSDFlag, "TRADER", true) == 0)
                {

                    // TRADER falls back to the single-term crossdef columns, as in
                    // getConventionTypes, and not to the three-range layout.
                    if (string.Compare(atm_convention, "", true) == 0 || string.Compare(delta_convention, "", true) == 0)
                    {

                        oParams = new IDbDataParameter[1];

                        olibSB = new StringBuilder();
                        olibSB.Append("select top 1 Source_Smile_Input_Term");
                        olibSB.Append(",Source_Delta_Type_Term");


                        olibSB.Append(",Source_ATM_Type_Term ");

                        olibSB.Append("FROM " + PELRORIO_DBN.Instance().DefinitionDBName +"..crossdef " + DB_Com_Methods.WNLC());
                        olibSB.Append("where Code=" + ("@CcyPair"));

                        oParams[0] = new SqlParameter("@CcyPair", ccyPair);

                        dtGen = objFINIQDBAccess.GetDataTable(olibSB.ToString(), oParams);


                        if (dtGen == null || dtGen.Rows.Count == 0)
                        {
                            if (Debug_ini) oLogger.LogInformationMessage("Failed to execute conventions query from Trader table");
                        }
                        else if (dtGen != null && dtGen.Rows.Count > 0)
                        {
                            PA_NPA_Flag = Convert.ToString(dtGen.Rows[0]["Source_Smile_Input_Term"]);
                            delta_convention = Convert.ToString(dtGen.Rows[0]["Source_Delta_Type_Term"]);
                            atm_convention = Convert.ToString(dtGen.Rows[0]["Source_ATM_Type_Term"]);
                        }

                        oParams = null;
                    }
                    dTenorDaysArr = null;
                }

                // Whichever source won, the raw text is mapped to the same codes. An unknown mode
                // skips every fallback and reaches this point with the bucket result.
                if (string.Compare(PA_NPA_Flag, "Prem Adj", true) == 0)
                {
                    PA_NPA_Flag = "PA";
                }
                else
                {
                    PA_NPA_Flag = "NPA";
                }


                if (string.Compare(delta_convention, "Spot Delta", true) == 0)
                {
                    delta_convention = "SPOT";
                }
                else
                {
                    delta_convention = "FWD";
                }


                if (string.Compare(atm_convention, "ATM Fwd", true) == 0)
                {
                    atm_convention = "Fwd";
                }

                else if (string.Compare(atm_convention, "ATM Spot", true) == 0)
                {
                    atm_convention = "SPOT";
                }

                else
                {
                    atm_convention = "ZERO_DELTA";
                }


            }

            catch (Exception exp)
            {
                // Unlike getConventionTypes_nonBucketted, any failure here reaches the caller,
                // wrapped in PelroRioServiceException.
                throw new PelroRioServiceException(exp);
                
            }

            finally
            {
                objFINIQDBAccess = null;
                dtGen = null;
                olibSB = null;
                oParams = null;

            }

            // Success always returns 1. The results travel only through the ref parameters.
            return 1;

        }

        /// <summary>
        /// Reads interpolation_method from the table for the mode and returns it through the ref
        /// parameter. The value is kept only if it is one of five recognised names, and otherwise
        /// cleared to "". XMLAPX mode returns "" without querying. The numeric result is always 1
        /// unless an exception is wrapped and thrown.
        /// </summary>
        public double getTimeAxisInterpolationMethod(string ccyPair, string TSDFlag, ref string timAxisInterpolationMethod)
        {
            IFINIQDBAccess objFINIQDBAccess = null;
            DataTable dtGen = null;
            StringBuilder olibSB = null; 
            IDbDataParameter[] oParams = new IDbDataParameter[1];

            try
            {
                objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                dtGen = new DataTable();
                
                olibSB = new StringBuilder();


                // SALES and DCD take the earliest maturity row's method, as the convention lookups
                // do. TRADER takes the crossdef row for the pair.
                if (string.Compare(TSDFlag, "SALES", true) == 0)
                {

                    olibSB.Append("select top 1 interpolation_method, * ");
                    olibSB.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName +"..VolatilitySurface_Sales " + DB_Com_Methods.WNLC());
                    olibSB.Append("where Pair=" + ("@CcyPair"));
                    olibSB.Append(" order by maturity");
                    
                    oParams[0] = new SqlParameter("@CcyPair", ccyPair);
                    dtGen = objFINIQDBAccess.GetDataTable(olibSB.ToString(), oParams);

                }
                else if (string.Compare(TSDFlag, "DCD", true) == 0)
                {

                    olibSB.Append("select top 1 interpolation_method, * ");
                    olibSB.Append("FROM " + PELRORIO_DBN.Instance().RatesDBName +"..RatesVolatilitySmile " + DB_Com_Methods.WNLC());
                    olibSB.Append(" where Pair=" + ("@CcyPair"));
                    olibSB.Append(" order by maturity");

                    oParams[0] = new SqlParameter("@CcyPair", ccyPair);
                    dtGen = objFINIQDBAccess.GetDataTable(olibSB.ToString(), oParams);

                }
                else if (string.Compare(TSDFlag, "TRADER", true) == 0)
                {
                    olibSB.Append("select top 1 interpolation_method, * ");
                    olibSB.Append("FROM " + PELRORIO_DBN.Instance().DefinitionDBName+ "..crossdef " + DB_Com_Methods.WNLC());
                    olibSB.Append(" where Code=" + ("@CcyPair"));

                    oParams[0] = new SqlParameter("@CcyPair", ccyPair);
                    dtGen = objFINIQDBAccess.GetDataTable(olibSB.ToString(), oParams);


                }
                else if (string.Compare(TSDFlag, "XMLAPX", true) == 0)
                {
                    timAxisInterpolationMethod = "";
                    return 1;
                }

                // With no row, or with a mode matching no branch, the caller's incoming value is
                // left in place and still goes through the check below.
                if (dtGen == null || dtGen.Rows.Count == 0)
                {
                    if (Debug_ini) oLogger.LogInformationMessage("Failed to execute getTimeAxisInterpolationMethod query");

                }
                else if (dtGen != null && dtGen.Rows.Count > 0)
                {
                    timAxisInterpolationMethod = Convert.ToString(dtGen.Rows[0]["interpolation_method"]);
                }
               
               
                // Case-insensitive check against LINEAR, CUBICSPLINE, FLAT, T5 and 1BENDLINEAR. A
                // match keeps its stored casing, so "linear" stays "linear". Any other text, such
                // as "SPLINE", becomes "".
                if ((string.Compare(timAxisInterpolationMethod, "LINEAR", true) != 0 && string.Compare(timAxisInterpolationMethod, "CUBICSPLINE", true) != 0 && string.Compare(timAxisInterpolationMethod, "FLAT", true) != 0 && string.Compare(timAxisInterpolationMethod, "T5", true) != 0 && string.Compare(timAxisInterpolationMethod, "1BENDLINEAR", true) != 0))
                {
                    timAxisInterpolationMethod = "";
                }
               

          }

            catch (Exception exp)
            {
                
                // Query or conversion failures are wrapped in PelroRioServiceException, as in
                // getConventionTypes_bucketted.
                throw new PelroRioServiceException(exp);
            }

            finally
            {
                objFINIQDBAccess = null;
                dtGen = null;
                olibSB = null;
                oParams = null;

            }

            return 1;

        }


    }
}
