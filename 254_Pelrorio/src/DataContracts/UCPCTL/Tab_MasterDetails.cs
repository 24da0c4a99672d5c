/*
 * Carries a tab group code and name plus an integer TM_Tab_Id, all required; an unset TM_Tab_Id is
 * still written as zero.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class Tab_MasterDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string Tab_Group_Code { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public string Tab_Group_Name { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public int TM_Tab_Id { get; set; }
    }
}
