/*
 * Returns the customer's omnibus account string and a boolean status flag. The flag deserializes
 * as false if it is omitted.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract()]
    public class PCI_Customer_Omni_Bus_Acc_Response
    {
        [DataMember()]
        public string Customer_OmniBus_Account { get; set; }

        [DataMember()]
        public bool ResponseStatus { get; set; }

    }
}
