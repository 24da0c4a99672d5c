/*
 * Data contract for one share listing: code, long name, currency, and exchange code and name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;


namespace PelroRio.DataContracts.ShareSearchEngine
{
    [DataContract]
    public class ShareContract
    {
        /// <summary>
        /// Explicit Order values 1 to 5 fix the element sequence to declaration order instead of
        /// alphabetical order.
        /// </summary>
        [DataMember(Order = 1)]
        public string Code { get; set; }

        [DataMember(Order = 2)]
        public string LongName { get; set; }

        [DataMember(Order = 3)]
        public string Ccy { get; set; }

        [DataMember(Order = 4)]
        public string ExchangeCode { get; set; }

        [DataMember(Order = 5)]
        public string ExchangeName { get; set; }

    }
}
