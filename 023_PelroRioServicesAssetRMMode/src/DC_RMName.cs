/*
 * Holds one Dealing_RM name for each row returned by GetRMnames.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Asset_RMMode
{
    [DataContract]
    public class DC_RMName
    {
        [DataMember(Order = 1)]
        public string Dealing_RM { get; set; }
        
    }
}
