/*
 * Request contract for a CRR calculation: a header plus free-form string key/value inputs.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class CRRRequest
    {
        [DataMember]
        public Header PelroRioRequestHeader;

        [DataMember]
        public Dictionary<string, string> CRRCalculationRequest;

        /// <summary>
        /// Both members start non-null and the dictionary starts empty, so callers can add entries
        /// straight away.
        /// </summary>
        public CRRRequest()
        {
            PelroRioRequestHeader = new Header();
            CRRCalculationRequest = new Dictionary<string, string>();
        }
    }
}
