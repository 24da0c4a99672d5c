/*
 * Holds up to ten optional identity documents as numbered pairs, each Doc_Type_Id_n beside its
 * Doc_Type_No_n, all serialized as WCF data members. They are public fields, not properties, and
 * each starts as an empty string when the object is built with new.
 */
namespace PelroRio.DataContracts.Static.CustomerProfile
{
    using System.ServiceModel.Web;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    [DataContract]

    public class Profile_Optional_Field
    {

        /// <summary>
        /// DataContractSerializer builds objects without running field initializers, so a field
        /// missing from incoming data ends up null, not "". For example, a message carrying only
        /// pair 1 leaves Doc_Type_Id_2 null.
        /// </summary>
        [DataMember]
        public string Doc_Type_Id_1 = "";
        [DataMember]
        public string Doc_Type_No_1 = "";
        [DataMember]
        public string Doc_Type_Id_2 = "";
        [DataMember]
        public string Doc_Type_No_2 = "";
        [DataMember]
        public string Doc_Type_Id_3 = "";
        [DataMember]
        public string Doc_Type_No_3 = "";
        [DataMember]
        public string Doc_Type_Id_4 = "";
        [DataMember]
        public string Doc_Type_No_4 = "";
        [DataMember]
        public string Doc_Type_Id_5 = "";
        [DataMember]
        public string Doc_Type_No_5 = "";
        [DataMember]
        public string Doc_Type_Id_6 = "";
        [DataMember]
        public string Doc_Type_No_6 = "";
        [DataMember]
        public string Doc_Type_Id_7 = "";
        [DataMember]
        public string Doc_Type_No_7 = "";
        [DataMember]
        public string Doc_Type_Id_8 = "";
        [DataMember]
        public string Doc_Type_No_8 = "";
        [DataMember]
        public string Doc_Type_Id_9 = "";
        [DataMember]
        public string Doc_Type_No_9 = "";
        [DataMember]
        public string Doc_Type_Id_10 = "";
        [DataMember]
        public string Doc_Type_No_10 = "";
    }
}
