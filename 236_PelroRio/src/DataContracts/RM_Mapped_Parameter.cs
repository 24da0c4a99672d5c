/*
 * Repeats the four RM_Group_Master_Table members and adds RM_Key, Rel_Manager_Name,
 * RMMainGroup_YN, DealerId and SalesUserName, in a fixed Order of 1 to 9. RM_Group_Key moves from
 * Order 1 there to Order 2 here, behind RM_Key. An XML producer therefore has to follow this
 * class's own sequence.
 */
using System.Runtime.Serialization;
using System.ServiceModel.Web;
namespace PelroRio.DataContracts
{
    namespace PelroRio_Dealer_DataContract
    {
        [DataContract(Name = "RM_Mapped_Parameter")]
        public class RM_Mapped_Parameter
        {
            [DataMember(Name = "RM_Key", Order = 1)]
            public string RM_Key { get; set; }

            [DataMember(Name = "RM_Group_Key", Order = 2)]
            public string RM_Group_Key { get; set; }

            [DataMember(Name = "Rel_Manager_Name", Order = 3)]
            public string Rel_Manager_Name { get; set; }

            [DataMember(Name = "RM_Group_Name", Order = 4)]
            public string RM_Group_Name { get; set; }

            [DataMember(Name = "RM_Parent_Group_Key", Order = 5)]
            public string RM_Parent_Group_Key { get; set; }

            [DataMember(Name = "RM_Entity_Id", Order = 6)]
            public long RM_Entity_Id { get; set; }

            [DataMember(Name = "RMMainGroup_YN", Order = 7)]
            public string RMMainGroup_YN { get; set; }

            /// <summary>
            /// DealerId is an int here but a long in DealerData, so copying from there needs a
            /// narrowing cast. A missing element reads as 0.
            /// </summary>
            [DataMember(Name = "DealerId", Order = 8)]
            public int DealerId { get; set; }

            [DataMember(Name = "SalesUserName", Order = 9)]
            public string SalesUserName { get; set; }

        }
    }
}
