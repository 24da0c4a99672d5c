/*
 * Defines eight bool members whose names and Order values match the audit stamps of
 * CustomerSegment_Parameter, from Created_At to Deleted_By. Each bool is false when absent, so
 * only entries set to true need to be sent. Nothing in the class links it to that other contract.
 */
using System.Runtime.Serialization;
using System.ServiceModel.Web;
namespace PelroRio.DataContracts
{
    namespace PelroRio_Customer_Group
    {
        [DataContract(Name = "Customer_Segment_Fields")]
        public class Customer_Segment_Fields
        {
            [DataMember(Name = "Created_At", Order = 1)]
            public bool Created_At { get; set; }

            [DataMember(Name = "Created_By", Order = 2)]
            public bool Created_By { get; set; }

            [DataMember(Name = "Edited_At", Order = 3)]
            public bool Edited_At { get; set; }

            [DataMember(Name = "Edited_By", Order = 4)]
            public bool Edited_By { get; set; }

            [DataMember(Name = "Verified_At", Order = 5)]
            public bool Verified_At { get; set; }

            [DataMember(Name = "Verified_By", Order = 6)]
            public bool Verified_By { get; set; }

            [DataMember(Name = "Deleted_At", Order = 7)]
            public bool Deleted_At { get; set; }

            [DataMember(Name = "Deleted_By", Order = 8)]
            public bool Deleted_By { get; set; }

		}
    }
}
