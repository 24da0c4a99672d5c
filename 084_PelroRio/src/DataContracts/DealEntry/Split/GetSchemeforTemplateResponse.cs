/*
 * Returns a scheme code paired with a template's numeric id and text code. No Order is set, so
 * members serialize alphabetically.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DealEntry.Split
{
    [DataContract]
    public class GetSchemeforTemplateResponse
    {
        [DataMember]
        public long Scheme_Code { get; set; }

        [DataMember]
        public long Template_id { get; set; }

        [DataMember]
        public string Template_Code { get; set; }
    }
}
