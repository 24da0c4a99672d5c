/*
 * Returns four external id strings and a boolean status for a customer. The serializer writes each
 * one under its property name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract()]
    public class CIFForCustomer_Response
    {
        [DataMember()]
        public string CDM_External_Id_1 { get; set; }

        [DataMember()]
        public string CDM_External_Id_2 { get; set; }

        [DataMember()]
        public string CDM_External_Id_3 { get; set; }

        [DataMember()]
        public string CDM_External_Id_4 { get; set; }

        /// <summary>
        /// As a bool, this comes back false when incoming data leaves the member out.
        /// </summary>
        [DataMember()]
        public bool ResponseStatus { get; set; }

    }
}
