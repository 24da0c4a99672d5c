/*
 * Carries one API response setup record as a DataContract: its event keys, the function and
 * database to call, free misc fields, an active flag, audit fields, a sample request and response,
 * and product, template and scheme names with their IDs. Every member is optional and has an
 * explicit Order, so the serialized layout follows those numbers rather than the property names.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.APIResponseSetup
{
    /// <summary>
    /// With [DataContract], only members marked [DataMember] are serialized, so a property added
    /// without the attribute stays off the wire.
    /// </summary>
    [DataContract]
    public class DC_GetAPIResponseSetup
    {
         /// <summary>
         /// Order values run from 1 to 30 with no gaps and set the serialization order. With
         /// IsRequired = false any member may be absent, so an omitted int reads as 0 and an
         /// omitted string as null.
         /// </summary>
         [DataMember(Order = 1, IsRequired = false)]
        public int API_Event_ID { get; set; }
        [DataMember(Order = 2, IsRequired = false)]
        public int API_Product_ID { get; set; }
        [DataMember(Order = 3, IsRequired = false)]
        public int API_Template_ID { get; set; }
        [DataMember(Order = 4, IsRequired = false)]
        public int API_Entity_ID { get; set; }
        [DataMember(Order = 5, IsRequired = false)]
        public string API_Event_Code { get; set; }
        [DataMember(Order = 6, IsRequired = false)]
        public string API_Event_Name { get; set; }
        [DataMember(Order = 7, IsRequired = false)]
        public string API_JsonInput { get; set; }
        [DataMember(Order = 8, IsRequired = false)]
        public string API_Function_Type { get; set; }
        [DataMember(Order = 9, IsRequired = false)]
        public string API_Function_Name { get; set; }
        [DataMember(Order = 10, IsRequired = false)]
        public string API_Function_Prototype { get; set; }
        [DataMember(Order = 11, IsRequired = false)]
        public string API_DB_Name { get; set; }
        [DataMember(Order = 12, IsRequired = false)]
        public string API_Class_Name { get; set; }
        [DataMember(Order = 13, IsRequired = false)]
        public string API_Misc1 { get; set; }
        [DataMember(Order = 14, IsRequired = false)]
        public string API_Misc2 { get; set; }
        [DataMember(Order = 15, IsRequired = false)]
        public string API_Misc3 { get; set; }
        [DataMember(Order = 16, IsRequired = false)]
        public string API_Misc4 { get; set; }
        [DataMember(Order = 17, IsRequired = false)]
        public string API_Misc5 { get; set; }
        [DataMember(Order = 18, IsRequired = false)]
        public string API_Active_YN { get; set; }
        /// <summary>
        /// Audit times are carried as strings, so their format is whatever the sender wrote, and
        /// nothing here parses or validates them.
        /// </summary>
        [DataMember(Order = 19, IsRequired = false)]
        public string API_Created_At { get; set; }
        [DataMember(Order = 20, IsRequired = false)]
        public string API_Created_By { get; set; }
        [DataMember(Order = 21, IsRequired = false)]
        public string API_Updated_By { get; set; }
        [DataMember(Order = 22, IsRequired = false)]
        public string API_Updated_At { get; set; }
        [DataMember(Order = 23, IsRequired = false)]
        public string API_SampleRequest { get; set; }
        [DataMember(Order = 24, IsRequired = false)]
        public string API_SampleResponse { get; set; }
        /// <summary>
        /// Product_Id and Template_Id are separate members from API_Product_ID and API_Template_ID,
        /// and nothing here keeps the pairs equal.
        /// </summary>
        [DataMember(Order = 25, IsRequired = false)]
        public int Product_Id{ get; set; }
        [DataMember(Order = 26, IsRequired = false)]
        public string Product_Name  { get; set; }
        [DataMember(Order = 27, IsRequired = false)]
        public int Template_Id { get; set; }
        [DataMember(Order = 28, IsRequired = false)]
        public string Template_Name { get; set; }
        [DataMember(Order = 29, IsRequired = false)]
        public int Scheme_Code { get; set; }
        [DataMember(Order = 30, IsRequired = false)]
        public string Scheme_Name { get; set; }

    }
}
