/*
 * Defines WCF data contracts for event, table, product, language and template mapping rows, each
 * holding strings only. Every member is required, so an incoming message that leaves out any
 * element fails to deserialize. A null value is still sent as a nil element and passes that check.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.DocGenTagLibarary
{
    /// <summary>
    /// These members carry no Order, so the serializer writes them in alphabetical name order
    /// rather than in the order declared below.
    /// </summary>
    [DataContract]
    public class GetEventNamesFromDBDTO
    {
        [DataMember(IsRequired = true)]
        public string Event_Name { get; set; }

        [DataMember(IsRequired = true)]
        public string Event_id { get; set; }

        [DataMember(IsRequired = true)]
        public string Event_Code { get; set; }

    }
    [DataContract]
    public class GetDatabaseTableNameDTO
    {
        [DataMember(IsRequired = true)]
        public string TABLE_NAME { get; set; }
    }

    /// <summary>
    /// Each lookup pairs an id with a name, written as Order 1 then Order 2.
    /// </summary>
    [DataContract]
    public class ShowEvent_Mapping_ProductDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string Product_Id { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string Product_Name { get; set; }
    }

    [DataContract]
    public class ShowEvent_Mapping_LanguageDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string Language_Id { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public string Language_Name { get; set; }
    }

    /// <summary>
    /// Holds fourteen required members for one mapping grid row: names, template code and paths,
    /// file extensions, three TDP_MISC strings, tags, bookmarks, an email template and an id.
    /// </summary>
    [DataContract]
    public class ShowEvent_Mapping_GridDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string Product_Name { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string Language_Name { get; set; }

        [DataMember(IsRequired = true, Order = 3)]
        public string Event_Name { get; set; }

        [DataMember(IsRequired = true, Order = 4)]
        public string Template_Code { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public string Template_Document_Path { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public string Source_File_Extension { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public string Output_File_Extension { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public string Output_Document_Path { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public string TDP_MISC2 { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public string TDP_MISC3 { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public string TDP_MISC4 { get; set; }

        [DataMember(IsRequired = true, Order = 12)]
        public string TDP_Document_tags { get; set; }

        [DataMember(IsRequired = true, Order = 13)]
        public string tdp_document_Bookmarks { get; set; }

        [DataMember(IsRequired = true, Order = 14)]
        public string EMAILTEMPLATE { get; set; }

        /// <summary>
        /// This member shares Order 14 with EMAILTEMPLATE, and the serializer breaks such ties
        /// alphabetically, so EMAILTEMPLATE is written first and TDP_ID last.
        /// </summary>
        [DataMember(IsRequired = true, Order = 14)]
        public string TDP_ID { get; set; }
    }

    /// <summary>
    /// Template_id precedes Template_Code on the wire because of their Order values.
    /// </summary>
    [DataContract]
    public class ShowEvent_MappingDTO
    {
        [DataMember(IsRequired = true, Order = 1)]
        public string Template_id { get; set; }

        [DataMember(IsRequired = true, Order = 2)]
        public string Template_Code { get; set; }
    }
}
