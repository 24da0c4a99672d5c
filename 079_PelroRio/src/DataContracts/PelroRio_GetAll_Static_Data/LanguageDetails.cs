/*
 * Pairs a language name with its id, both as strings, in a data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract]
    public class LanguageDetails
    {
        [DataMember]
        public string LanguageName { get; set; }

        [DataMember]
        public string LanguageId { get; set; }

    }
}
