/*
 * Defines a four-member contract in which every member is a string. DataMember Name and Order pin
 * the wire names and sequence. Absent elements stay null.
 */
using System.Runtime.Serialization;
using System.ServiceModel.Web;
namespace PelroRio.DataContracts
{
    namespace PelroRio_Dealer_DataContract
    {
        [DataContract(Name = "DSR_Master_Table")]
        public class DSR_Master_Table
        {
            [DataMember(Name = "DSR_Id", Order = 1)]
            public string DSR_Id { get; set; }

            [DataMember(Name = "DSR_Name", Order = 2)]
            public string DSR_Name { get; set; }

            [DataMember(Name = "Sales_Channel_Code", Order = 3)]
            public string Sales_Channel_Code { get; set; }

            [DataMember(Name = "DSR_Status", Order = 4)]
            public string DSR_Status { get; set; }

		}
    }
}
