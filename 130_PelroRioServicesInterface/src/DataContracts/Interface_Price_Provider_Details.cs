/*
 * Internal data contract for a price provider's ID, code, name and type, all strings. With no
 * Order set, they serialise alphabetically as PP_Code, PP_ID, PP_Name, PP_Type.
 */
namespace PelroRio.Services.Interface.DataContracts
{
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio.example/DataContracts/Interface_Price_Provider_Details")]
    internal class Interface_Price_Provider_Details
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PP_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PP_Code { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PP_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PP_Type { get; set; }
    }
}
