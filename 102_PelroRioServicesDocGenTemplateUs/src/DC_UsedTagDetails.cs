/*
 * Data contract for one row describing a tag used in a template, serialised with members in fixed
 * Order 1 to 15. No member is IsRequired, so any field may be absent from a message. Every field
 * except SrNo is a string, including CreatedAt and ActiveYN, so dates and flags travel as text in
 * whatever form the producer wrote.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.TemplateUsedTags
{
    /// <summary>
    /// The explicit Name keeps the wire contract name stable even if the class is renamed.
    /// </summary>
    [DataContract(Name = "DC_UsedTagDetails")]
    public class DC_UsedTagDetails
    {
        #region
        [DataMember(Order = 1)]
        public int SrNo { get; set; }
        [DataMember(Order = 2)]
        public string Template_Name { get; set; }
        [DataMember(Order = 3)]
        public string Event_Name { get; set; }
        [DataMember(Order = 4)]
        public string DTA_Alias_Id { get; set; }
        [DataMember(Order = 5)]
        public string DTI_Tag_Id { get; set; }
        [DataMember(Order = 6)]
        public string TagType { get; set; }

        [DataMember(Order = 7)]
        public string BookmarkType { get; set; }

        [DataMember(Order = 8)]
        public string Database { get; set; }
        [DataMember(Order = 9)]
        public string Schema { get; set; }
        [DataMember(Order = 10)]
        public string TableName { get; set; }
        [DataMember(Order = 11)]
        public string ColumnName { get; set; }
        [DataMember(Order = 12)]
        public string TemplateTag { get; set; }
        [DataMember(Order = 13)]
        public string ActiveYN { get; set; }
        [DataMember(Order = 14)]
        public string CreatedBy { get; set; }
        [DataMember(Order = 15)]
        public string CreatedAt { get; set; }
        #endregion
    }
}
