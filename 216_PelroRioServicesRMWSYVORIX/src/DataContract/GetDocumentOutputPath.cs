/*
 * Holds one document output path string as a serializable data contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class GetDocumentOutputPath
    {
        [DataMember]
        public string Document_Output_Path { get; set; }
    }
}
