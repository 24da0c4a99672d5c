/*
 * Defines a data contract with three required string members. DataContractSerializer rejects an
 * incoming payload that lacks any of them, and the display priority travels as text, not a number.
 */
namespace PelroRio.Services.ELNRFQ
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class EQO_Exchange_DC
    {
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string ExchangeCode { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string ExchangeLongName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string Display_Priority { get; set; }

    }
}
