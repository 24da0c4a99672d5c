/*
 * Defines ReadDataRequest, a data contract of 13 required members that identifies a template,
 * sub-template, queue, user group, login and entity for a read. Template and entity appear both as
 * Int32 members and as the separate strings sTemplate_ID and sEntity_ID, and the class keeps no
 * link between the two forms.
 */
using System;

using System.Runtime.Serialization;
using PelroRio.SVCLib.Core.Com;
namespace PelroRio.Services.ExecuteFunctions
{
    [DataContract()]
    
    public class ReadDataRequest
    {
        #region DataContract Properties

        [DataMember(Order = 1, IsRequired = true)]
        public String TemplateCode { get; set; }
        
        /// <summary>
        /// The int members serialize as 0 when they are never assigned.
        /// </summary>
        [DataMember(Order = 2, IsRequired = true)]
        public int TemplateID { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public int TemplateSrNo { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public int SubTemplateId { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public String EditModeMappedTOWFBMST { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string UserGroup { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public int QueueId { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public String UCPMODE { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public String LoginId { get; set; }

        [DataMember(Order = 10, IsRequired = true)]
        public Int32 EntityID { get; set; }

        [DataMember(Order = 11, IsRequired = true)]
        public String sEntity_ID { get; set; }

        [DataMember(Order = 12, IsRequired = true)]
        public String sTemplate_ID { get; set; }

        [DataMember(Order = 13, IsRequired = true)]
        public String Application { get; set; }
        #endregion
    }
}
