/*
 * Holds service-wide settings as static fields: the solve-for identifier, the default column list,
 * the pricer ID and the dual solve-for delimiter. Instances read them through getters and change
 * them through static setters. Because the fields are static, a setter call affects every instance
 * at once. Each construction sets up the shared logger and a DB wrapper, then reloads the
 * delimiter from entity configuration.
 */
using System;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.Services.EmailPreProcessorWrapper
{
    public class ConfigDefinitions
    {
        /// <summary>
        /// This field is static and shared. Every instance hands it to the DB wrapper in the
        /// constructor, after the logger has been initialized.
        /// </summary>
        static Logger oLogger = null;
        DB_EmailPreProcessorWrapper objDB_EmailPreProcessorWrapper;

        public static string SolveForIdentifier = "?";
        /// <summary>
        /// Seven comma-separated column names, ending with RowSequence and IgnoredFields.
        /// </summary>
        public static string hardCodedColumnCSV = "SolveFor,InputRFQSource,OBOClientName,EmailData,ExternalQuoteID,RowSequence,IgnoredFields";
        
        public static string Pricer_PP_ID = "BBVA";
        public static string dualSolveForDelimiter = "=";


        public ConfigDefinitions()
        {
            oLogger = CommonLogger.InitializeClassObject(oLogger);
            objDB_EmailPreProcessorWrapper = new DB_EmailPreProcessorWrapper(oLogger);
            // A failure while reading config escapes from here, so the constructor throws.
            setDualSolveForDelimiter();
        }

        public string getSolveForIdentifier()
        {
            return SolveForIdentifier;
        }
        public static void setSolveForIdentifier(string SolveForIdentifierVal)
        {
            SolveForIdentifier = SolveForIdentifierVal;
        }

        public string getHardCodedColumnCSV()
        {
            return hardCodedColumnCSV;
        }
        public static void setHardCodedColumnCSV(string hardCodedColumnCSVVal)
        {
            hardCodedColumnCSV = hardCodedColumnCSVVal;
        }

        public string getPricer_PP_ID()
        {
            return Pricer_PP_ID;
        }

        public static void setDualSolveForDelimiter()
        {
            try
            {
                // The `??` only replaces null, so an empty string from configuration stays empty.
                dualSolveForDelimiter = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SOLAR_Dual_SolveFor_Delimiter", (long)0, "") ?? "=";
            }
            catch (Exception ex)
            {
                // The value is reset before the rethrow, so other code still sees "=" even though
                // this call fails.
                dualSolveForDelimiter = "=";
                throw new PelroRioServiceException(ex, "setDualSolveForDelimiter()");
            }
        }
        internal string getDualSolveForDelimiter()
        {
            return dualSolveForDelimiter;
        }
    }
}
