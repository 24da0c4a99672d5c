/*
 * Holds the certificateStore entries of the configuration section, keyed by each entry's
 * identifier, so the reader can test whether an identifier exists and then fetch its entry by
 * name.
 */
using System.Configuration;
using System.Linq;

namespace PelroRio.NDLib.CSHandler
{
    internal class CertificateStoreIdentityCollection : ConfigurationElementCollection
    {
        internal CertificateStoreIdentityCollection()
        {

        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new CertificateStoreIdentityElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((CertificateStoreIdentityElement)element).Identifier;
        }

        internal CertificateStoreIdentityElement this[string key]
        {
            // An unknown key yields null, which the reader checks before using the entry.
            get { return (this.BaseGet(key) as CertificateStoreIdentityElement); }
        }

        internal bool Contains(string key)
        {
            return BaseGetAllKeys().Contains(key);
        }
    }

}
