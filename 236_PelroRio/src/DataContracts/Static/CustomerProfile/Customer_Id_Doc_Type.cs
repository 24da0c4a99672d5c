/*
 * Carries one identity document type record as a WCF data contract: a numeric id, a type string, a
 * misc value and a document number format string.
 */
namespace PelroRio.DataContracts.Static.CustomerProfile
{
    using System.ServiceModel.Web;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    [DataContract]
    public class Customer_Id_Doc_Type
    {

        [DataMember]
        public long Identity_Doc_Id { get; set; }
        [DataMember]
        public string Id_Doc_Type { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Doc_No_Format { get; set; }

    }
}
