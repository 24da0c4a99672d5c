/*
 * Carries one account holder field definition row over WCF: a database field name, its default
 * screen label, and a CAD label, on-screen length, format and bitmap, all as strings.
 */
namespace PelroRio.DataContracts.Static.CustomerProfile
{
    using System.ServiceModel.Web;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    [DataContract]
    public class DC_Get_Account_Holder_Definition_Details
    {
        [DataMember]
        public string CAM_DB_Field_Name { get; set; }
        [DataMember]
        public string CAM_Default_Screen_Label { get; set; }
        [DataMember]
        public string CAD_Screen_Label { get; set; }
        [DataMember]
        public string CAD_Field_Length_On_Screen { get; set; }
        [DataMember]
        public string CAD_FOrmat { get; set; }
        [DataMember]
        public string CAD_Bitmap { get; set; }
       
    }
}
