/*
 * Builds a WCF binding and endpoint address for a named service host from a separate library
 * config file in the application's base directory. Under a static lock it points the AppDomain at
 * that file and resets ConfigurationManager's cached state. It then reads the binding type from
 * appSettings, creates the binding, joins a base address with the host name and attaches any
 * configured identity. The original config file is restored afterwards. Every configuration read
 * in between, including the identity reader's section lookup, relies on the swap being in place.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Reflection;
using System.Configuration;
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Linq;
using PelroRio.NDLib.WCFBNE.EPASectionHandler.EPI;

namespace PelroRio.NDLib.WCFBNE {
    public class WCFProxyCreationParamsFactory {
        private const string FQConfigurationFileName = "\\PelroRio.NDLib.WCFBNE.V47.dll.config";
        private const string DEFAULT_BINDING_TYPE = "netTCP";
        static WCFProxyCreationParamsFactory instance;
        private static readonly object ConfigSwapLock = new object();

        #region Constructors

        WCFProxyCreationParamsFactory() { }
        #endregion

        #region Exposed methods
        /// <summary>
        /// Creates the factory lazily on first call; the private constructor routes callers through
        /// here.
        /// </summary>
        public static WCFProxyCreationParamsFactory Instance() {
            if (instance == null) {
                instance = new WCFProxyCreationParamsFactory();
            }
            return instance;
        }
        #endregion

        /// <summary>
        /// ServiceHostName serves three roles: the appSettings key for its binding type, the path
        /// appended to the base address, and the key for its endpoint identity.
        /// </summary>
        public WCFProxyCreationParams CreateWCFPCP(string ServiceHostName) {
            return GetWCFPCP(ServiceHostName);
        }

        private WCFProxyCreationParams GetWCFPCP(string ServiceHostName) {
            WCFProxyCreationParams oWCFPCP;

            // The config path is AppDomain-wide state, so the static lock keeps concurrent calls
            // from swapping and restoring it under each other; while it is held, reads elsewhere
            // in the AppDomain also see the library file.
            lock (ConfigSwapLock) {
            // Change the config 
            string OrgConfigFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            // The original path is captured first so that the finally block can restore it even if
            // building the binding or address throws.
            ChangeAppConfig(AppDomain.CurrentDomain.BaseDirectory + FQConfigurationFileName);
            try {
                string BindingType = GetBindingTypeOfServiceHost(ServiceHostName);
                // Fallback order: the setting keyed by the host name, then the
                // DEFAULT_BINDING_TYPE setting, then the constant netTCP.
                if (BindingType == null || BindingType == string.Empty) {
                    // No key defined for service host name
                    BindingType = GetDefaultBindingType();
                }

                // Get what we got
                if (BindingType == null || BindingType == string.Empty) {
                    // No default binding either
                    BindingType = DEFAULT_BINDING_TYPE;
                }

                oWCFPCP = new WCFProxyCreationParams();
                string AddressExtractionType = string.Empty;
                // GetBinding strips any configuration-name suffix, so the address lookup receives
                // only the type; for example, "wsHttp:secure" passes "wsHttp".
                oWCFPCP.Binding = GetBinding(BindingType, out AddressExtractionType);
                oWCFPCP.Address = GetEPA(AddressExtractionType, ServiceHostName);
            } finally {
                // Now change the config back again
                ChangeAppConfig(OrgConfigFile);
            }
            }

            return oWCFPCP;
        }

        private string GetDefaultBindingType() {
            return ConfigurationManager.AppSettings.Get("DEFAULT_BINDING_TYPE");
        }

        private string GetBindingTypeOfServiceHost(string ServiceHostName) {
            return ConfigurationManager.AppSettings.Get(ServiceHostName);
        }

        private EndpointAddress GetEPA(string BindingType, string HostAddressFragment) {
            EndpointAddress oEPA;

            // Get the BaseAddress for the BindingType (within a given configuration file)
            string BaseAddress = string.Empty;
            StringBuilder URLBuilder = null;
            // For type netTCP the key is "netTCP_BaseAddress". If that setting is empty, the
            // shared "BaseAddress" is used; if both are empty, the exception names both keys.
            string BaseAddressKey = BindingType + "_BaseAddress";
            // First look for individual binding type's base address
            BaseAddress = ConfigurationManager.AppSettings.Get(BaseAddressKey);
            if (BaseAddress == null || BaseAddress == string.Empty) {
                // Then look for overall base address
                BaseAddress = ConfigurationManager.AppSettings.Get("BaseAddress");
            }
            if (BaseAddress == null || BaseAddress == string.Empty) {
                throw new Exception("Please check whether the setting named [" + BaseAddressKey + "] (or) [BaseAddress] is defined with a non empty value in the configuration file [" + AppDomain.CurrentDomain.BaseDirectory + "\\PelroRio.NDLib.WCFBNE.V47.dll.config" + "]!");
            }

            // Create final address
            URLBuilder = new StringBuilder();
            URLBuilder.Append(BaseAddress);
            if (!BaseAddress.EndsWith("/") && !HostAddressFragment.StartsWith("/")) {
                URLBuilder.Append("/");
            }
            URLBuilder.Append(HostAddressFragment);

            // Pickup the identity if any
            // In the end create EPA
            EndpointIdentity IdentityIfAny = GetEndpointIdentityIfAny(BindingType, HostAddressFragment);
            if (IdentityIfAny == null) {
                oEPA = new EndpointAddress(URLBuilder.ToString());
            } else {
                // When an identity is found, the address also carries one address header built
                // from the base address string.
                List<AddressHeader> HeaderList = new List<AddressHeader> ();
                HeaderList.Add(AddressHeader.CreateAddressHeader(BaseAddress));
                oEPA = new EndpointAddress(new Uri(URLBuilder.ToString()), IdentityIfAny, HeaderList.ToArray());
            }
            return oEPA;
        }

        private EndpointIdentity GetEndpointIdentityIfAny(string BindingType, string HostAddressFragment) {
            EndpointIdentity IdentityIfAny = null;

            // The identity is looked up by host name, and the reader falls back to its DEFAULT
            // entry.
            IdentityIfAny = EndPointIdentityReader.Instance().GetIdentity(HostAddressFragment);

            return IdentityIfAny;
        }

        /// <summary>
        /// Accepts "type" or "type:configName", where the second part names a binding configuration
        /// in the active file. Without a colon the name equals the type string, so "netTCP" needs a
        /// configuration named netTCP. A string with two or more colons is not split and reaches
        /// the default case, which returns an unconfigured BasicHttpBinding.
        /// </summary>
        private Binding GetBinding(string BindingType, out string AddressExtractionBindingType) {
            Binding oBinding;
            string BasicURLName = BindingType;
            AddressExtractionBindingType = BindingType;
            if (BindingType != null && BindingType != string.Empty) {
                string[] BindingTypeParts = BindingType.Split(':');
                if(BindingTypeParts != null && BindingTypeParts.Length == 2) {
                    BindingType = BindingTypeParts[0];
                    AddressExtractionBindingType = BindingType;
                    BasicURLName = BindingTypeParts[1];
                }
            }
            switch (BindingType.ToUpper()) {
                case "BASICHTTP":
                    oBinding = new BasicHttpBinding(BasicURLName);
                    break;
                case "BASICHTTPS":
                    oBinding = new BasicHttpsBinding(BasicURLName);
                    break;
                case "WSHTTP":
                    oBinding = new WSHttpBinding(BasicURLName);
                    break;
                case "NETTCP":
                    oBinding = new NetTcpBinding(BasicURLName);
                    break;
                case "WSDUALHTTP":
                    oBinding = new System.ServiceModel.WSDualHttpBinding(BasicURLName);
                    break;
                case "CUSTOMBIND":
                    oBinding = new CustomBinding(BasicURLName);
                    break;
                default:
                    oBinding = new BasicHttpBinding();
                    break;
            }
            return oBinding;
        }

        #region Change App Config

        /// <summary>
        /// Setting APP_CONFIG_FILE alone has no effect while ConfigurationManager keeps its loaded
        /// file cached; the reset below forces the next read to load the new path.
        /// </summary>
        private void ChangeAppConfig(string NewAppConfigFullPathName) {
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", NewAppConfigFullPathName);
            ResetConfigMechanism();
        }

        /// <summary>
        /// Clears ConfigurationManager's private init state, its config system and the cached
        /// client config paths, so the next access reinitialises from APP_CONFIG_FILE. If one of
        /// these non-public fields is absent, GetField returns null and SetValue throws.
        /// </summary>
        private void ResetConfigMechanism() {
            BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic;
            typeof(ConfigurationManager).GetField("s_initState", flags).SetValue(null, 0);

            typeof(ConfigurationManager).GetField("s_configSystem", flags).SetValue(null, null);

            typeof(ConfigurationManager).Assembly.GetTypes()
                .Where(x => x.FullName == "System.Configuration.ClientConfigPaths")
                .First()
                .GetField("s_current", flags)
                .SetValue(null, null);
        }

        #endregion Change App Config
    }
    /// <summary>
    /// Holds the binding and address the factory produces; only the library sets them, and callers
    /// read them.
    /// </summary>
    public class WCFProxyCreationParams {
        private System.ServiceModel.Channels.Binding oBinding;
        private System.ServiceModel.EndpointAddress oEPAddress;

        #region Constructors

        internal WCFProxyCreationParams() { }
        #endregion

        #region Exposed Methods
        public System.ServiceModel.Channels.Binding Binding {
            get { return oBinding; } internal set { oBinding = value; }
        }
        public System.ServiceModel.EndpointAddress Address {
            get { return oEPAddress; } internal set { oEPAddress = value; }
        }
        #endregion
    }
}
