/*
 * Carries only a customer id string, used to request that customer's omnibus account.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract()]
    public class PCI_Customer_Omni_Bus_Acc_Request
    {
        [DataMember()]
        public string CustomerID { get; set; }
    }
} 
