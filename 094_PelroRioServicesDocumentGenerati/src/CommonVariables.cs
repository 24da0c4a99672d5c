namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// This class intialize all varialbes require to prcoess the request
    /// </summary>
    internal class CommonVariables
    {
        #region Variables
        /// <summary>
        /// Config data list
        /// </summary>
        internal   ConfigDataList OConfigDataList { get; set; }

        /// <summary>
        /// Program level request paramter
        /// </summary>
        internal ProgramRequestParamter OProgramRequestParamter { get; set; }

        /// <summary>
        /// Program level named paramter
        /// </summary>
        internal ProgramLevelParameter OProgramLevelParameter { get; set; }

        /// <summary>
        /// Event Level named paramter
        /// </summary>
        internal DealLevelParameter ODealLevelParameter { get; set; }

        /// <summary>
        /// Common Methods used by out code
        /// </summary>
        internal CommonFunctions OCommonFunctions { get; set; }

        /// <summary>
        /// Config data object
        /// </summary>
        private  ConfigData OConfigData = null;

        /// <summary>
        /// Common variable constructor
        /// </summary>
        /// <param name="ODocGenRequest">Requset Parmaer from service</param>
        /// <param name="OLogMessages">Logging</param>
        internal CommonVariables(DocGenRequest ODocGenRequest, LogMessages OLogMessages)
        {
            OLogMessages.DebugLog("Start : CommonVariables : Initialize Request Param.");
            // The request parameters are built first so the transaction code and type are ready
            // before validation reads them.
            OProgramRequestParamter = new ProgramRequestParamter(ODocGenRequest);      
            OLogMessages.DebugLog("End : CommonVariables : Initialize Request Param.");

            OLogMessages.DebugLog("Start : CommonVariables : Initialize config object.");
            // A new ConfigData is created per request, so the configuration is read again for
            // every generation run.
            OConfigData = new ConfigData();
            OLogMessages.DebugLog("End : CommonVariables : Initialize config object.");

            OLogMessages.DebugLog("Start : CommonVariables : Initialize configList object.");
            // Validation later reads TempDirectory from this list, so it must be filled before
            // ValidateProgramLevelParameter is called.
            OConfigDataList = new ConfigDataList();
            OLogMessages.DebugLog("End : CommonVariables : Initialize configList object.");

            OLogMessages.DebugLog("Start : CommonVariables :Read all Configs Configs.");
            // The config list read for the request's home entity replaces the empty ConfigDataList
            // built just above, so that earlier instance is never used.
            OConfigDataList = OConfigData.ReadAllConfigs(ODocGenRequest.HomeEntityId);
            OLogMessages.DebugLog("End : CommonVariables :Read all Configs Configs.");

            //Populate Program Level Name Parameter List
            OProgramLevelParameter = new ProgramLevelParameter();

            //Populate Deal Level Name Parameter List
            ODealLevelParameter = new DealLevelParameter();

        }

        #endregion
    }
}
