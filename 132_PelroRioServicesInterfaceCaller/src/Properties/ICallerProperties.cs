using System;
using PelroRio.SVCLib.Core.LSS;
namespace PelroRio.Services.InterfaceCaller.Properties
{
    /// <summary>
    /// Public properties which are expected to be accessed by the interface callers.
    /// </summary>
    internal class ICallerProperties
    {
        #region Constants, Variables
        /// <summary>
        /// Stores the EntityId
        /// </summary>
        private long EntityId;

        /// <summary>
        /// Stores the PelroRioInternalProjectCode value.
        /// </summary>
        private string _PelroRioInternalProjectCode;

        /// <summary>
        /// Stores the FXCash_UseDayNightProcessingMode Configuration.
        /// </summary>
        private string _FXCash_UseDayNightProcessingMode;

        /// <summary>
        /// Stores FXCASH UseRemoteInterfaceService value
        /// </summary>
        private bool _FXCash_UseRemoteInterfaceService;

        #endregion Constants, Variables


        #region Methods

        /// <summary>
        /// Creates a new instance for the given entity, without caching.
        /// </summary>
        /// <returns></returns>
        public static ICallerProperties Instance(long EntityId)
        {
            // Every call builds a fresh instance, so nothing is shared or cached between callers
            // or entities.
            return new ICallerProperties(EntityId);
        }

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        internal ICallerProperties(long EntityId)
        {
            this.EntityId = EntityId;
        }

        #endregion Methods

        #region Properties
        /// <summary>
        /// Returns the internal project code from the entity configuration values
        /// </summary>
        public string PelroRioInternalProjectCode
        {
            get
            {
                // The value is re-read from entity configuration on every get; the field only
                // holds the last read and is never used as a cache.
                _PelroRioInternalProjectCode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PelroRioInternalProjectCode", EntityId, "");
                // A blank or whitespace-only value falls back to "FQFX". Unlike the other
                // properties, this getter has no try/catch, so a failing config read propagates to
                // the caller.
                if (string.IsNullOrEmpty(_PelroRioInternalProjectCode.Trim()))
                {
                    _PelroRioInternalProjectCode = "FQFX";
                }
                return _PelroRioInternalProjectCode;
            }
        }

        /// <summary>
        /// Returns FXCash Usage of Day Night Procesiing Mode
        /// </summary>
        public string FXCash_UseDayNightProcessingMode
        {
            get
            {
                try
                {
                    // An empty config value is returned as empty, not as "NO"; the "NO" default
                    // applies only when the read throws.
                    _FXCash_UseDayNightProcessingMode = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("FXCash_UseDayNightProcessingMode", EntityId, "");
                }
                catch (Exception)
                {
                    _FXCash_UseDayNightProcessingMode = "NO";
                }

                return _FXCash_UseDayNightProcessingMode;
            }
        }

        /// <summary>
        /// Name: FXCash_UseRemoteInterfaceService
        /// Description: Returns the value of the FXCash_UseRemoteInterfaceService key. (Defaults to true on any exception.)
        /// </summary>
        public bool FXCash_UseRemoteInterfaceService
        {
            get
            {
                try
                {
                    // Any exception from the config read yields true, so a failing lookup routes
                    // callers to the remote interface service.
                    _FXCash_UseRemoteInterfaceService = PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("FXCash_UseRemoteInterfaceService", EntityId, "");
                }
                catch (Exception)
                {
                    _FXCash_UseRemoteInterfaceService = true; // Any exceptions, just go with the default value.
                }

                return _FXCash_UseRemoteInterfaceService;
            }
        }
        #endregion Properties
    }
}
