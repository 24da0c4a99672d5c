/*
 * Hosts the nested enum ObjectIdentifier, reached as PelroRio_Identifier.ObjectIdentifier. Its six
 * members take values 0 to 5 in listed order, so reordering them changes their numeric values.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    public class PelroRio_Identifier
    {
        public enum ObjectIdentifier
	    {
            [EnumMember]
            CustomerIdentity,
            [EnumMember]
            Dealer,
            [EnumMember]
            Book,
            [EnumMember]
            Customer_Group,
            [EnumMember]
            CustomerSSI,
            [EnumMember]
            CounterpartySSI
	    }
    }
}
