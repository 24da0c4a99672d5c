/*
 * Describes one country-setup audit row for data contract serialization. It has eleven required
 * text members in orders 0 to 10, with the full country name and currency placed after the audit
 * fields.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.AuditTrail.DataContract
{
    [DataContract]
    public class DC_CountrySetupMaster_Rpt
    {

        /// <summary>
        /// If any required member is missing, deserialization fails.
        /// </summary>
        [DataMember(Order = 0, Name = "Audit_No", IsRequired = true)]
        public string Audit_No { get; set; }
        

        [DataMember(Order = 1, Name = "Record_Id", IsRequired = true)]
        public string Record_Id { get; set; }
        

        [DataMember(Order = 2, Name = "Country_Id", IsRequired = true)]
        public string Country_Id { get; set; }
        

        [DataMember(Order = 3, Name = "Main_CountryCode", IsRequired = true)]
        public string Main_CountryCode { get; set; }
        

        [DataMember(Order = 4, Name = "Main_CountryName", IsRequired = true)]
        public string Main_CountryName { get; set; }
        

        [DataMember(Order = 5, Name = "Action", IsRequired = true)]
        public string Action { get; set; }
        

   
        [DataMember(Order = 6, Name = "Image", IsRequired = true)]
        public string Image { get; set; }
        

   
        /// <summary>
        /// The serialized name has a space on each side, so the element is named " AuditActionAt "
        /// on the wire.
        /// </summary>
        [DataMember(Order = 7, Name = " AuditActionAt ", IsRequired = true)]
        public string AuditActionAt { get; set; }
        

        [DataMember(Order = 8, Name = "AuditActionBy", IsRequired = true)]
        public string AuditActionBy { get; set; }

        /// <summary>
        /// Orders 9 and 10 come after the audit members, so these two are written last.
        /// </summary>
        [DataMember(Order = 9, Name = "Main_CountryFullName", IsRequired = true)]
        public string Main_CountryFullName { get; set; }

        [DataMember(Order = 10, Name = "Main_CountryCurrency", IsRequired = true)]
        public string Main_CountryCurrency { get; set; }
    }


}
