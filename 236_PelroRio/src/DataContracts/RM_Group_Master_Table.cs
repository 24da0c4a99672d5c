/*
 * Defines the four-member group contract with pinned names and Order 1 to 4. The long RM_Entity_Id
 * reads as 0 when absent. RM_Mapped_Parameter repeats these names at different Order positions, so
 * the two are not interchangeable element for element.
 */
using System.Runtime.Serialization;
using System.ServiceModel.Web;
namespace PelroRio.DataContracts
{
    namespace PelroRio_Dealer_DataContract
    {
        [DataContract(Name = "RM_Group_Master_Table")]
        public class RM_Group_Master_Table
        {
            [DataMember(Name = "RM_Group_Key", Order = 1)]
            public string RM_Group_Key { get; set; }

            [DataMember(Name = "RM_Group_Name", Order = 2)]
            public string RM_Group_Name { get; set; }

            [DataMember(Name = "RM_Parent_Group_Key", Order = 3)]
            public string RM_Parent_Group_Key { get; set; }

            [DataMember(Name = "RM_Entity_Id", Order = 4)]
            public long RM_Entity_Id { get; set; }

		}
    }
}
