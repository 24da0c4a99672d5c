/*
 * Defines small serializable contracts, each holding one to three string properties, for lists
 * such as accounts, relationship managers and template names. None sets Order or IsRequired, so
 * each writes its members in ordinal name order and leaves missing ones null.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.UDFMetadata
{
    [DataContract]
    public class FieldForAccountData
    {
        [DataMember]
        public string CustomerID { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
    }

    [DataContract]
    public class FieldForRMdata
    {
        /// <summary>
        /// Wire order is ordinal, not declaration order. "RM_ID" sorts before "Rel_Manager_Name"
        /// because 'M' (77) precedes 'e' (101), so RM_ID is written first.
        /// </summary>
        [DataMember]
        public string Rel_Manager_Name { get; set; }
        [DataMember]
        public string RM_ID { get; set; }
    }
    [DataContract]
    public class FieldForLogin
    {
        [DataMember]
        public string L_ID { get; set; }
     
    }
    [DataContract]
    public class FieldForWFL
    {
        [DataMember]
        public string WB_ID { get; set; }
        [DataMember]
        public string WB_Caption { get; set; }
        [DataMember]
        public string WT_Workflow_Name { get; set; }
      
    }

    [DataContract]
    public class FieldForFPML
    {
        [DataMember]
        public string FPML_Identifier { get; set; }
        [DataMember]
        public string FPML_Id { get; set; }
    }

    [DataContract]
    public class FieldForCopyScheme
    {
        [DataMember]
        public string Template_Name { get; set; }
        [DataMember]
        public string Template_ID { get; set; }
    }

    [DataContract]
    public class FieldForAnotherUCP
    {
        [DataMember]
        public string Template_Name { get; set; }

    }

    [DataContract]
    public class FieldForGetData
    {
        [DataMember]
        public string Field_Display_Name { get; set; }
    }
}
