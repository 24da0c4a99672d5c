/*
 * Data contract with Dashboard_Group and L_id strings, written in that order by their explicit
 * Order values.
 */
using System.Runtime.Serialization;

namespace DravaDor.Service
{
    [DataContract]
    public class DC_Get_UserType
    {
        [DataMember(Order = 1)]
        public string Dashboard_Group { get; set; }
        [DataMember(Order = 2)]
        public string L_id { get; set; }
    }
}
