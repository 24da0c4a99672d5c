/*
 * Declares the WCF data contracts the service returns: a full mapping record, plus small
 * code-and-name pairs for categories, entities, templates and sub-templates. The explicit
 * DataMember orders fix the element order on the wire. Renumbering or reordering members therefore
 * changes what clients receive.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.ProductCategoryMapping
{
    [DataContract]
    public class Product
    {
        [DataMember(Order = 1)] public string PCM_Id { get; set; }

        [DataMember(Order = 2)] public string PCM_Entity_Id { get; set; }

        [DataMember(Order = 3)] public string PCM_ProductCategory { get; set; }

        [DataMember(Order = 4)] public string PCM_Variation { get; set; }

        [DataMember(Order = 5)] public string PCM_Created_By { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so a value that is never set serializes as DateTime.MinValue;
        /// the same holds for PCM_Updated_At.
        /// </summary>
        [DataMember(Order = 6)] public DateTime PCM_Created_At { get; set; }

        [DataMember(Order = 7)] public string PCM_Updated_By { get; set; }

        [DataMember(Order = 8)] public DateTime PCM_Updated_At { get; set; }

        [DataMember(Order = 9)] public string PCM_Email_Subject { get; set; }

        [DataMember(Order = 10)] public string PCM_Misc1 { get; set; }

        [DataMember(Order = 11)] public string PCM_Misc2 { get; set; }

        [DataMember(Order = 12)] public string PCM_Misc3 { get; set; }

        [DataMember(Order = 13)] public string PCM_Template_Name { get; set; }
    }
    [DataContract]
    public class ProductCategory
    {
        [DataMember(Order = 1)] public string Category_Code { get; set; }

        [DataMember(Order = 2)] public string Category_Name { get; set; }
    }
    [DataContract]
    public class EntityId
    {
        [DataMember(Order = 1)] public string Entity_Id { get; set; }

        [DataMember(Order = 2)] public string Entity_Name { get; set; }
    }
    /// <summary>
    /// Serves both the full template list and the mapped list; the mapped query supplies only
    /// Template_Code.
    /// </summary>
    [DataContract]
    public class ProductName
    {
        [DataMember(Order = 1)] public string Template_Code { get; set; }

        [DataMember(Order = 2)] public string Template_Name { get; set; }

    }

    [DataContract]
    public class ProductVariation
    {
        /// <summary>
        /// The only numeric id among these contracts: sub-template ids are carried as long, while
        /// the other codes and ids are strings.
        /// </summary>
        [DataMember(Order = 1)] public long SubTemplateId { get; set; }

        [DataMember(Order = 2)] public string SubTemplateName { get; set; }
    }
}
