/*
 * Declares serializable data contracts for one entity, language and event setting, plus lookup
 * rows for languages, products, templates and fixing sources. None of the classes has behaviour.
 * Each is a set of public properties that the data contract serializer writes and reads by member
 * name. No member sets Order, so each class's members go on the wire in alphabetical order of
 * name, not in the order they are declared.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.EntityLanguageEvent
{
    /// <summary>
    /// The five ids here are int, so an absent element deserializes to 0 rather than null. Every
    /// other field is a string, the flags and FXRateSet_Id included, so callers must parse them.
    /// </summary>
    [DataContract]
    public class EntityLanguageEvents
    {
        
        [DataMember]
        public int Entity_Id { get; set; }
        [DataMember]
        public int Language_Id { get; set; }
        [DataMember]
        public int Template_Id { get; set; }
        [DataMember]
        public int Event_Id { get; set; }
        [DataMember]
        public int Product_Id { get; set; }
        [DataMember]
        public string SourceFileExtension { get; set; }
        [DataMember]
        public string OutputFileExtension { get; set; }
        [DataMember]
        public string SourceFilePath { get; set; }
        [DataMember]
        public string OutputFilePath { get; set; }
        /// <summary>
        /// Flag fields such as this one are plain strings, and nothing in this class checks what
        /// they contain.
        /// </summary>
        [DataMember]
        public string AutoMailYN { get; set; }
        [DataMember]
        public string MailDelivery { get; set; }
        [DataMember]
        public string MailSentTo { get; set; }
        [DataMember]
        public string TDP_Id { get; set; }
        [DataMember]
        public string Order_Entry_Type { get; set; }
        [DataMember]
        public string External_Source_ID { get; set; }
        [DataMember]
        public string Issuer_Type { get; set; }
        [DataMember]
        public string SingleBatch { get; set; }
        [DataMember]
        public string EMailTemplate { get; set; }
        [DataMember]
        public string TDP_Underlying_Object { get; set; }
        [DataMember]
        public string TDP_DG_Party { get; set; }
        [DataMember]
        public string FXRateSet_Id { get; set; }

    }

    /// <summary>
    /// The lookup classes from here on keep their ids as strings, unlike the int ids of
    /// EntityLanguageEvents, so matching a lookup row to an event row needs a conversion.
    /// </summary>
    [DataContract]
    public class DCDB_Get_Language_Details
    {
        [DataMember]
        public string language_name { get; set; }
        [DataMember]
        public string language_id { get; set; }
    }

    [DataContract]
    public class DCDB_Get_Product_Details
    {
        [DataMember]
        public string product_id { get; set; }
        [DataMember]
        public string product_code { get; set; }
        [DataMember]
        public string product_name { get; set; }
    }

    [DataContract]
    public class DCDB_Get_Template_Master
    {
        [DataMember]
        public string template_Id { get; set; }
        [DataMember]
        public string template_name { get; set; }
    }

    [DataContract]
    public class DCDB_Fixing_Source_Master
    {
        [DataMember]
        public string FSM_ID { get; set; }

        [DataMember]
        public string FSM_Name { get; set; }
    }
}
