/*
 * Describes one share as a data contract of string properties: codes, alternate codes, exchange
 * names, currency and listing details. Settlement days and display priority are strings too, so
 * callers parse them before comparing or sorting.
 */
namespace PelroRio.Services.ELNRFQ
{
    using System.Runtime.Serialization;

    [DataContract]
    public class EQOShareDC
    {
        [DataMember]
        public string AltCode { get; set; }

        [DataMember]
        public string AltCodeType { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string CodeType { get; set; }

        /// <summary>
        /// PelroRio_Exchange_Code and ExchangeCode are separate members, and so are the two
        /// long-name members. Each is serialized on its own.
        /// </summary>
        [DataMember]
        public string PelroRio_Exchange_Code { get; set; }

        [DataMember]
        public string UnderlyingSecurityDesc { get; set; }

        [DataMember]
        public string ExchangeCode { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string PelroRio_Exchange_Long_Name { get; set; }

        [DataMember]
        public string ExchangeLongName { get; set; }

        [DataMember]
        public string SettlementDays { get; set; }

        [DataMember]
        public string Display_Priority { get; set; }

        [DataMember]
        public string OptionType { get; set; }

        [DataMember]
        public string Product { get; set; }
    }
}
