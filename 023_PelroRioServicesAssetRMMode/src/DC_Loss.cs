/*
 * Holds the Total_loss value as text in a single-member contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Asset_RMMode
{
    [DataContract]
    public class DC_loss
    {
        [DataMember(Order = 1)]
        public string Total_loss { get; set; }
    }
}
