/*
 * Holds a price provider's ID, code, name and type, all as strings; with no Order given,
 * DataContractSerializer writes them in alphabetical name order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/Interface_Price_Provider_Details")]
    public class Interface_Price_Provider_Details
    {
        [DataMember()]
        public string PP_ID { get; set; }

        [DataMember()]
        public string PP_Code { get; set; }

        [DataMember()]
        public string PP_Name { get; set; }

        [DataMember()]
        public string PP_Type { get; set; }

    }//end of class Interface_Price_Provider_Details

}
