/*
 * Lists template groups and the templates within them, each as a numeric id, a code and a name in
 * fixed Order 1 to 3. The ids are long, so an absent id reads back as 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    [DataContract]
    public class WBTGroups
    {
        [DataMember(Order = 1)]
        public long Group_Id { get; set; }

        [DataMember(Order = 2)]
        public string Group_Code { get; set; }

        [DataMember(Order = 3)]
        public string Group_Name { get; set; }
    }

    [DataContract]
    public class WBTMembers
    {
        [DataMember(Order = 1)]
        public long Template_Id { get; set; }

        [DataMember(Order = 2)]
        public string Template_Code { get; set; }

        [DataMember(Order = 3)]
        public string Template_Name { get; set; }
    }
}
