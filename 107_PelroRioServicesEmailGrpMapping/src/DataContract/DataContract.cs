/*
 * Declares the WCF data contracts the service exchanges: a group-to-emails mapping, an identifier
 * setup row and an email source name. DataMember Name fixes each member's wire name, and Order
 * fixes the serialization order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.EmailGrpMapping.DataContract
{
    [DataContract]
    public class DC_EmailGroupMapping
    {
        
        /// <summary>
        /// IsRequired makes deserialization fail when ID is absent. An empty ID is still how a
        /// caller asks the provider to insert.
        /// </summary>
        [DataMember(Name = "ID", IsRequired = true, Order = 0)]
        public String ID { get; set; }

        [DataMember(Name = "Email_Group", IsRequired = true, Order = 1)]
        public String Email_Group { get; set; }

        [DataMember(Name = "Emails", IsRequired = true, Order = 2)]
        public String Emails { get; set; }

    }

    [DataContract]
    public class DC_EmailIdentifierSetup
    {

        /// <summary>
        /// id is optional. When it is absent it deserializes as null, and the save method treats
        /// null as an update rather than an insert.
        /// </summary>
        [DataMember(Name = "id", IsRequired = false, Order = 0)]
        public string id { get; set; }

        [DataMember(Name = "Email_Identifier_code", IsRequired = true, Order = 1)]
        public string Email_Identifier_code { get; set; }

        [DataMember(Name = "Email_Source", IsRequired = true, Order = 2)]
        public string Email_Source { get; set; }

        [DataMember(Name = "EmailID", IsRequired = true, Order = 3)]
        public string EmailID { get; set; }

        [DataMember(Name = "CreatedBy", IsRequired = true, Order = 4)]
        public string CreatedBy { get; set; }

        [DataMember(Name = "CreatedAt", IsRequired = false, Order = 5)]
        public string CreatedAt { get; set; }

        /// <summary>
        /// This member is required on the wire, although the save method never reads it.
        /// </summary>
        [DataMember(Name = "Updated_At", IsRequired = true, Order = 6)]
        public string Updated_At { get; set; }

        [DataMember(Name = "Updated_By", IsRequired = false, Order = 7)]
        public string Updated_By { get; set; }


    }

    [DataContract]
    public class DC_EmailSource
    {
        [DataMember(Name = "Email_Source", Order = 0)]
        public string Email_Source { get; set; }
    }
}
