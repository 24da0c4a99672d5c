/*
 * Generated document, sent as JSON member Data holding the Base64-encoded file bytes and Extension
 * holding the file type the generator reported.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocGenAPI.DataContracts.Response
{
    [DataContract(Name = "GeneratedFile")]
    public class PelroRioResponseBodyGeneratedFile
    {
        [DataMember(Order = 1, Name = "Data", IsRequired=true)]
        public string FileData { get; set; }

        [DataMember(Order = 2, Name = "Extension", IsRequired=true)]
        public string FileExtension { get; set; }


    }
}
