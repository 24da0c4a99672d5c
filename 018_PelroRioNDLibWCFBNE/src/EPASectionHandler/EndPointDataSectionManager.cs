/*
 * Declares the endPointDataSection configuration section, whose endPointIdentities collection
 * holds the identity entries, and the DEFAULT key the reader falls back to.
 */
using System.Configuration;
using System.ServiceModel;
using PelroRio.NDLib.WCFBNE.EPASectionHandler.EPI;

namespace PelroRio.NDLib.WCFBNE.EPASectionHandler {
    internal class EndPointDataSectionManager : ConfigurationSection {
        internal const string SectionName = "endPointDataSection";
        internal const string DefaultKeyNameForEndPointIdentities = "DEFAULT";
        const string EndPointIdentityCollectionName = "endPointIdentities";
        const string EndPointIdentityElementName = "endPointIdentity";

        /// <summary>
        /// AddItemName makes each child of endPointIdentities an element named endPointIdentity
        /// instead of the usual add.
        /// </summary>
        [ConfigurationProperty(EndPointIdentityCollectionName)]
        [ConfigurationCollection(typeof(EndpointIdentityCollection), AddItemName = EndPointIdentityElementName)]
        public EndpointIdentityCollection EndPointIdentities {
            get {
                return (EndpointIdentityCollection)base[EndPointIdentityCollectionName];
            }
        }
    }
}
