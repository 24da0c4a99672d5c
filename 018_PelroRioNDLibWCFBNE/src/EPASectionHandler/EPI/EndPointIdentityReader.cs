/*
 * Resolves a WCF endpoint identity for a service key from the endPointDataSection of whichever
 * configuration file is active, falling back to the DEFAULT entry when the key is empty or absent.
 * The factory calls it while its library config is swapped in, so the section is read from that
 * file. One instance is created lazily and then reused.
 */
using System;
using System.Configuration;
using System.ServiceModel;

namespace PelroRio.NDLib.WCFBNE.EPASectionHandler.EPI {
    internal sealed class EndPointIdentityReader {
        private static EndPointIdentityReader oInstance;
        internal static EndPointIdentityReader Instance() {
            if(oInstance == null) {
                oInstance = new EndPointIdentityReader();
            }
            return oInstance;
        }

        internal EndpointIdentity GetIdentity(string ServiceKey) {
            EndpointIdentity oEPI;
            try {
                // Fetch the endpoint identity data
                EndPointDataSectionManager oEPDSManager = ConfigurationManager.GetSection(EndPointDataSectionManager.SectionName) as EndPointDataSectionManager;
                if(oEPDSManager == null) {
                    return null;
                }
                // Find the suitable identity
                if(string.IsNullOrEmpty(ServiceKey) || !oEPDSManager.EndPointIdentities.Contains(ServiceKey)) {
                    ServiceKey = EndPointDataSectionManager.DefaultKeyNameForEndPointIdentities;
                }
                EndPointIdentityElement oEPDS = oEPDSManager.EndPointIdentities[ServiceKey];
                if(oEPDS == null) {
                    return null;
                }
                // Type is trimmed and upper-cased before it is compared with the enum names, so "
                // spn " selects an SPN identity; any other type returns null.
                if(oEPDS.Type.Trim().ToUpper() == EPITypes.UPN.ToString()) {
                    oEPI = EndpointIdentity.CreateUpnIdentity(oEPDS.Value);                    
                } else if(oEPDS.Type.Trim().ToUpper() == EPITypes.SPN.ToString()) {
                    oEPI = EndpointIdentity.CreateSpnIdentity(oEPDS.Value);
                } else {
                    oEPI = null;
                }
                return oEPI;

            } catch (Exception ae) {
                // Trace error shall be handled by the caller
                throw ae;
            }
        }
    }
}
