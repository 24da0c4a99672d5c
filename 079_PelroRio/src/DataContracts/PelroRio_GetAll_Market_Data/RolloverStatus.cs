/*
 * Holds one Rollover_At value as text; its time format is not fixed here.
 */
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract()]
    public class RolloverStatus
    {
        [DataMember()]
        public string Rollover_At { get; set; }
    }
}
