/*
 * Data contract for one row returned, in an array, by GetRMGroup.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.LoginCustomer
{
    /// <summary>
    /// All four members are required and are written in the declared Order, under names matching
    /// their properties.
    /// </summary>
    [DataContract]
    public class RMDTO
    {
        [DataMember(Name = "RM_ID", IsRequired = true, Order = 0)]
        public long RM_ID { get; set; }

        [DataMember(Name = "RM_Group_Name", IsRequired = true, Order = 1)]
        public string RM_Group_Name { get; set; }

        [DataMember(Name = "DealerName", IsRequired = true, Order = 2)]
        public string DealerName { get; set; }

        [DataMember(Name = "DealerActivationFlag", IsRequired = true, Order = 3)]
        public string DealerActivationFlag { get; set; }
    }
}
