/*
 * Maps the endPointIdentity entries of the endpoint data configuration section into elements keyed
 * by their service attribute. Each element carries a required type and value string, which the
 * identity reader turns into a WCF endpoint identity.
 */
using System.Configuration;
using System;
using System.Linq;

namespace PelroRio.NDLib.WCFBNE.EPASectionHandler.EPI {
    internal class EndpointIdentityCollection : ConfigurationElementCollection {
        internal EndpointIdentityCollection() : base() { }

        protected override ConfigurationElement CreateNewElement() {
            return new EndPointIdentityElement();
        }

        /// <summary>
        /// Keys each element by its service attribute, which is what the indexer and Contains look
        /// up.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element) {
            return ((EndPointIdentityElement)element).Service;
        }

        internal new EndPointIdentityElement this[string key] {
            get { return BaseGet(key) as EndPointIdentityElement; }
        }

        /// <summary>
        /// Keys are compared through object Equals on strings, so the match is case-sensitive: a
        /// key "default" does not find an entry "DEFAULT".
        /// </summary>
        internal bool Contains(string key) {
            var all = BaseGetAllKeys();
            return all.Contains(key);
        }
    }

    internal class EndPointIdentityElement : ConfigurationElement {
        [ConfigurationProperty("service", IsRequired = true, IsKey = true)]
        public string Service {
            get { return (string)base["service"]; }
            set { base["service"] = value; }
        }

        [ConfigurationProperty("type", IsRequired = true)]
        public string Type {
            get { return (string)base["type"]; }
            set { base["type"] = value; }
        }

        [ConfigurationProperty("value", IsRequired = true)]
        public string Value {
            get { return (string)base["value"]; }
            set { base["value"] = value; }
        }    
    }

    /// <summary>
    /// The reader matches only the names UPN and SPN, as upper-cased text; NONE or any other type
    /// yields no identity.
    /// </summary>
    internal enum EPITypes { NONE, UPN, SPN }
}
