/*
 * Carries one country as a data contract, serialized code first, then name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.CustomerLists.V47
{
    [DataContract]
    public class DC_Country
    {
        [DataMember(Order = 1)]
        public string Country_Code { get; set; }

        [DataMember(Order = 2)]
        public string Country_Name { get; set; }

    }
}
