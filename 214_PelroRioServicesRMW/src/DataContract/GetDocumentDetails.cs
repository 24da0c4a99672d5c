/*
 * Carries one document with its id, type, name and raw bytes. The byte array travels inside the
 * message itself, so a large file enlarges the whole response.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    [DataContract]
    public class GetDocumentDetails
    {
        [DataMember]
        public Int32 DGT_ID { get; set; }

        [DataMember]
        public Byte[] Doc_Content { get; set; }

        [DataMember]
        public String DOC_TYPE { get; set; }

        [DataMember]
        public String Doc_Name { get; set; }
    }
}
