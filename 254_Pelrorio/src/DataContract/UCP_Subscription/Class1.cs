/*
 * Serializable data contracts matching the RM_Group_Key/RM_Group_Name and BookName/BookId columns
 * the lookups return; DataMember Order fixes each member's serialized position.
 */
using System.Runtime.Serialization;

namespace Pelrorio.DataContract.UCP_Subscription
{
    [DataContract]
    public class Get_RM_Group_Login
    {
        [DataMember(Order = 1)]
        public string RM_Group_Key { get; set; }
        [DataMember(Order = 2)]
        public string RM_Group_Name { get; set; }
    }

    [DataContract]
    public class GET_Dealers_Book_Name
    {
        [DataMember(Order = 1)]
        public string BookName { get; set; }

        [DataMember(Order = 2)]
        public string BookId { get; set; }
    }

}
