/*
 * Reads per-entity settings from a remote configuration service and keeps each answer in a
 * process-wide dictionary keyed by setting name and entity id. Each public accessor passes a name
 * and a typed default to GetConfigValue. That method checks the cache under a lock and asks the
 * service only on a miss. It then stores the result, or the default, so later calls for the same
 * pair skip the service.
 */
namespace PelroRio.NDLib.CPDLIB
{
    using System;
    using System.Collections.Generic;
    using PelroRio.NDLib.WCFBNE;
    using PelroRio.NDLib.CPDLIB.SVCConfiguration;

    /// <summary>
    /// Cache key pairing a setting name with an entity id; two keys match when both parts are
    /// equal, and "CustomerExternalIdLabel" with 7 hashes as "CustomerExternalIdLabel:7".
    /// </summary>
    internal class ConfigruationLocalCache : IComparable<ConfigruationLocalCache>
    {
        public string Name { get; set; }
        public int EntityID { get; set; }

        #region IComparable<ConfigruationLocalCache> Members

        public int CompareTo(ConfigruationLocalCache other)
        {
            return other.Name.CompareTo(Name) + other.EntityID.CompareTo(EntityID);
        }

        public override int GetHashCode()
        {
            return (Name + ":" + EntityID.ToString()).GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (Name.Equals(((ConfigruationLocalCache)obj).Name))
                return EntityID.Equals(((ConfigruationLocalCache)obj).EntityID);
            else
                return false;
        }

        #endregion
    }

    public class Configuration
    {
        /// <summary>
        /// Shared by all callers and locked on itself; entries are only added, so a value stays for
        /// the life of the process.
        /// </summary>
        static Dictionary<ConfigruationLocalCache, object> oLocalCache;

        static Configuration()
        {
            oLocalCache = new Dictionary<ConfigruationLocalCache, object>();
        }

        static PelroRio.NDLib.CPDLIB.SVCConfiguration.IPelroRioConfigurationProviderService CFG()
        {
            WCFProxyCreationParams oParams = WCFProxyCreationParamsFactory.Instance().CreateWCFPCP("ConfigurationService.svc");
            return new SVCConfiguration.PelroRioConfigurationProviderServiceClient(oParams.Binding, oParams.Address);
        }

        private static object GetConfigValue(string ConfigurationName, int EntityID, object DefaultValue)
        {
            ConfigruationLocalCache oConfigCache = new ConfigruationLocalCache() { Name = ConfigurationName, EntityID = EntityID };
            object retVal = null;
            // The lock covers the lookup, the remote call and the insert, so any lookup waits
            // while a service call is in progress.
            lock (oLocalCache)
            if (!oLocalCache.TryGetValue(oConfigCache, out retVal))
            {
                // The runtime type of DefaultValue picks the service method, so it must not be
                // null; a bool default calls GetBoolValue and anything else calls GetTextValue.
                if (DefaultValue.GetType() == typeof(System.Boolean))
                    retVal = CFG().GetBoolValue(ConfigurationName, EntityID);
                else
                    retVal = CFG().GetTextValue(ConfigurationName, EntityID);

                // GetBoolValue returns a bool, so only a text lookup can give null here and fall
                // back to the default.
                if (retVal == null)
                    retVal = DefaultValue;
                oLocalCache.Add(oConfigCache, retVal);
            }
            return retVal;
        }

        #region Static Methods

        public static string CustomerPickerSearchCriteriaSource(int EntityID)
        {
            return Convert.ToString(GetConfigValue("CustomerPickerSearchCriteriaSource", EntityID, "DEFAULT"));
        }
        public static string CustomerExternalIdLabel(int EntityID)
        {
            return Convert.ToString(GetConfigValue("CustomerExternalIdLabel", EntityID, ""));
        }

        public static bool CaptureAIOAccountNoInCustomerSetup(int EntityID)
        {
            return Convert.ToBoolean(GetConfigValue("CaptureAIOAccountNoInCustomerSetup", EntityID, false));
        }

        public static bool HideLoadAllButtonOnCustomerPickerControl(int EntityID)
        {
            return Convert.ToBoolean(GetConfigValue("HideLoadAllButtonOnCustomerPickerControl", EntityID, false));
        }
        public static bool CaptureCustomerSubStatus(int EntityID)
        {
            return Convert.ToBoolean(GetConfigValue("CaptureCustomerSubStatus", EntityID, false));
        }
        #endregion
    }
}
