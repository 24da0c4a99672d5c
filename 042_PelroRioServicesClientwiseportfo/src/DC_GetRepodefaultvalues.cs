/*
 * Holds default repo inputs, namely spread, repo rate, haircut and tenor, all as strings for the
 * caller to parse.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    public class DC_GetRepodefaultvalues
    {
        [DataMember]
        public string Spread { get; set; }

        [DataMember]
        public string RepoRate { get; set; }

        [DataMember]
        public string Haircut { get; set; }

        [DataMember]
        public string tenor { get; set; }
    }
}
