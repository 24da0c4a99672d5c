/*
 * Exposes per-entity settings for date calculation as read-only string properties. Each getter
 * asks the shared PELRORIO_ENTITY_CONFIG instance for one named key, scoped by the entity id given
 * to the constructor. The class keeps no copy of any result, so every property read runs a fresh
 * lookup. Values come back as raw text, and callers must interpret flags, locations and thresholds
 * themselves.
 */
namespace PelroRio.Services.Date_Calculation.DBClass
{
    /// <summary>
    /// The fields are set only by the constructor and have no setters, so an instance is fixed to
    /// one entity for its lifetime.
    /// </summary>
    class PelroRio_DateConfig
    {
        /// <summary>
        /// Entity id that scopes every lookup in this class; the zero initializer is always
        /// overwritten by the constructor.
        /// </summary>
        int iEntityID=0;
        string strMode="";
        int iProductID=0;
        /// <summary>
        /// Only stores the three arguments; nothing is validated or loaded here, and the config
        /// store is first touched when a getter runs.
        /// </summary>
        public PelroRio_DateConfig(int _iEntityID, string _strMode, int _iProductID)
        {
            iEntityID = _iEntityID;
            strMode = _strMode;
            iProductID = _iProductID;
        }
       

        //BankBaseCurrency
        public string BankBaseCurrency
        {
            // The lookup runs on each access; nothing is cached in this object, so repeated reads
            // in a loop repeat the call.
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankBaseCurrency", iEntityID, "");
            }
        }
        //BankLocalCurrency
        public string BankLocalCurrency
        {
            get
            {
                // Same pattern as BankBaseCurrency; the property name and the store key are
                // identical.
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("BankLocalCurrency", iEntityID, "");
            }
        }
        public string DCDDEN_DateCalculationLogic
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_DateCalculationLogic", iEntityID, "");
            }
        }
        public string UseDateLookupInDCDQuickEntry
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDateLookupInDCDQuickEntry", iEntityID, "");
            }
        }
        /// <summary>
        /// Returned as text, so a flag here still needs the caller's own test, such as the
        /// Contains("Y") checks used elsewhere in the service.
        /// </summary>
        public string DCDDEN_UseSoftTenorForCalculation
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_UseSoftTenorForCalculation", iEntityID, "");
            }
        }
        public string DCDREN_DefaultParentMatDateAsValDate
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDREN_DefaultParentMatDateAsValDate", iEntityID, "");
            }
        }
        /// <summary>
        /// Returned as unparsed text; callers decide how to read it alongside
        /// DCDDEN_SpecialShortTermMaturityThreshold.
        /// </summary>
        public string DCDDEN_SpecialShortTermMaturityThresholdBasedOn
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_SpecialShortTermMaturityThresholdBasedOn", iEntityID, "");
            }
        }
       
        /// <summary>
        /// A numeric threshold still arrives as a string, so callers must parse it and handle text
        /// that is not a number.
        /// </summary>
        public string DCDDEN_SpecialShortTermMaturityThreshold
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_SpecialShortTermMaturityThreshold", iEntityID, "");
            }
        }
        public string DCDDEN_EnableDynamicWeekendCheck
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_EnableDynamicWeekendCheck", iEntityID, "");
            }
        }
        public string UseEntityDateLookUp_DCXDEN
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseEntityDateLookUp_DCXDEN", iEntityID, "");
            }
        }

        public string UseDateLookupInOPTQuickEntry
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDateLookupInOPTQuickEntry", iEntityID, "");
            }
        }
        public string UseDateLookupInFXOQuickEntry
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDateLookupInFXOQuickEntry", iEntityID, "");
            }
        }
        public string UseDateLookupInDCDSolverEntry
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDateLookupInDCDSolverEntry", iEntityID, "");
            }
        }
        public string UseDateLookupInDCDPublish
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseDateLookupInDCDPublish", iEntityID, "");
            }
        }
        /// <summary>
        /// Read per entity, like every other setting here.
        /// </summary>
        public string EnableMonthEndConcept
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableMonthEndConcept", iEntityID, "");
            }
        }
        public string EnableMonthEndConceptForYear
        {
            // The store key carries a YC prefix that the property name drops, so search for
            // "YCEnableMonthEndConceptForYear" when tracing this setting.
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("YCEnableMonthEndConceptForYear", iEntityID, "");
            }
        }
        public string DCDDEN_EnableOptionCutBasedHolidayHandling
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_EnableOptionCutBasedHolidayHandling", iEntityID, "");
            }
        }
        public string DCDDEN_CheckValueDateHolidayForTPlus0Deal
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("DCDDEN_CheckValueDateHolidayForTPlus0Deal", iEntityID, "");
            }
        }
        /// <summary>
        /// Same lookup pattern as the other settings; the value is returned unchanged.
        /// </summary>
        public string OPTIONCUTLOCATION
        {
            get
            {
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("OPTIONCUTLOCATION", iEntityID, "");
            }
        }
        public string UseVolSurfServiceForDateCalculation
        {
            get
            {
                // Read per entity like the rest; this class does not act on the value itself.
                return SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseVolSurfServiceForDateCalculation", iEntityID, "");
            }
        }

    }
}
