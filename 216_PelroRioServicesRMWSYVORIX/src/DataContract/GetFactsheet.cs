/*
 * Factsheet payload: an image, a document type, an id and an output path, serialized as one
 * contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class GetFactsheet
    {
        /// <summary>
        /// This is declared as object, so the serializer writes the runtime type and accepts only
        /// types it knows.
        /// </summary>
        [DataMember]
        public object DGI_Image { get; set; }
        [DataMember]
        public string DOC_TYPE { get; set; }
        [DataMember]
        public string DGT_ID { get; set; }
        [DataMember]
        public string Document_Output_Path { get; set; }
    }
}
