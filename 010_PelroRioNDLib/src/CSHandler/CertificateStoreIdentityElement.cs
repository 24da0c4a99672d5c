/*
 * Describes one certificateStore entry: its key identifier plus the store name, store location,
 * find type and search value, all kept as raw strings that the reader later parses into the X509
 * enums.
 */
using System.Configuration;

namespace PelroRio.NDLib.CSHandler
{
    internal class CertificateStoreIdentityElement : ConfigurationElement
    {
        /// <summary>
        /// Marked as the key, so this value is what the collection indexes entries by.
        /// </summary>
        [ConfigurationProperty("identifier", IsRequired = true, IsKey = true)]
        public string Identifier
        {
            get
            {
                return (string)this["identifier"];
            }
            set
            {
                this["identifier"] = value;
            }
        }

        [ConfigurationProperty("storeName", IsRequired = true)]
        public string StoreName
        {
            get
            {
                return (string)this["storeName"];
            }
            set
            {
                this["storeName"] = value;
            }
        }

        [ConfigurationProperty("storeLocation", IsRequired = true)]
        public string StoreLocation
        {
            get
            {
                return (string)this["storeLocation"];
            }
            set
            {
                this["storeLocation"] = value;
            }
        }

        /// <summary>
        /// Must name an X509FindType member, for example FindByThumbprint, or the reader selects no
        /// certificate.
        /// </summary>
        [ConfigurationProperty("certAttribFindType", IsRequired = true)]
        public string CertificateAttribFindType
        {
            get
            {
                return (string)this["certAttribFindType"];
            }
            set
            {
                this["certAttribFindType"] = value;
            }
        }

        /// <summary>
        /// Matched against certificates using the find type above; an empty value makes the reader
        /// select no certificate.
        /// </summary>
        [ConfigurationProperty("certAttribValue", IsRequired = true)]
        public string CertificateAttribValue
        {
            get
            {
                return (string)this["certAttribValue"];
            }
            set
            {
                this["certAttribValue"] = value;
            }
        }
    }

}
