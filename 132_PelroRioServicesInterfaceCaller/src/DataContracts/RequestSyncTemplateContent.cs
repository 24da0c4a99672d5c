/*
 * Carries a template file's path and text with a login, the template, event, product and entity
 * codes and an int home entity id, serialized in the member order shown.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceCaller.DataContracts
{
    [DataContract]
    public class RequestSyncTemplateContent
    {
        [DataMember(Order = 1)]
        public string SourceFilePath { get; set; }
        [DataMember(Order = 2)]
        public string SourceFileContent { get; set; }
        [DataMember(Order = 3)]
        public string LoginId { get; set; }
        [DataMember(Order = 4)]
        public string TemplateCode { get; set; }
        [DataMember(Order = 5)]
        public string EventCode { get; set; }
        [DataMember(Order = 6)]
        public string ProductCode { get; set; }
        [DataMember(Order = 7)]
        public string EntityCode { get; set; }
        /// <summary>
        /// An int that is not nullable, so if this element is missing from incoming data the
        /// property stays 0.
        /// </summary>
        [DataMember(Order = 8)]
        public int HomeEntityId { get; set; }
    }
}
