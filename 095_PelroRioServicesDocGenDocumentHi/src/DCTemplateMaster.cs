/*
 * Data contract pairing a required integer id with a required name, sent on the wire as TemplateId
 * and TemplateName.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.DocumentHistory
{
    [DataContract(
     Name = "DCTemplateMaster")]
    public class DCTemplateMaster
    {
        [DataMember(Order = 1, IsRequired = true, Name = "TemplateId")]
        public Int32 Template_Id { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "TemplateName")]
        public String Template_Name { get; set; }
    }
}
