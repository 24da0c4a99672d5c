/*
 * Lists the databases a caller can name, as a WCF data contract enum whose seven members are each
 * serialized by name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public enum DB_Name
    {
        [EnumMember]
        DCD,
        [EnumMember]
        Definition,
        [EnumMember]
        PelroRio_Common,
        [EnumMember]
        Rates,
        [EnumMember]
        Customer,
        [EnumMember]
        DOCGEN,
        [EnumMember]
        Collateral
    }
}
