/*
 * Data contracts that carry audit-trail rows between service and caller. One class records a
 * single user change. Separate classes carry retrieved audit history for all entries, for layout
 * changes, for function definitions and for note master records. Each class is a plain property
 * bag for DataContractSerializer: element names come from the property names, and element order
 * comes from the Order values, with ties broken by name. Renaming a property or changing an Order
 * value therefore changes the serialized form that callers read.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPGeneralAuditTrail
{
    [DataContract]
    public class DB_GeneralAuditTrail
    {
        [DataMember(Order = 1)]
        public string UserName { get; set; }

        [DataMember(Order = 2)]
        public int TemplateID { get; set; }

        [DataMember(Order = 3)]
        public string Tab_Name { get; set; }

        [DataMember(Order = 4)]
        public string Old_Field_Name { get; set; }

        [DataMember(Order = 5)]
        public string New_Field_Name { get; set; }

        [DataMember(Order = 6)]
        public String ModifiedAt { get; set; }

        [DataMember(Order = 7)]
        public string IP_Address { get; set; }
    }

    [DataContract]
    public class DB_GeneralAuditTrailRetrieveAll
    {
        [DataMember(Order = 1)]
        public string UserName { get; set; }

        [DataMember(Order = 2)]
        public int TemplateID { get; set; }

        [DataMember(Order = 3)]
        public string Tab_Name { get; set; }

        [DataMember(Order = 4)]
        public string Old_Field_Name { get; set; }

        [DataMember(Order = 5)]
        public string New_Field_Name { get; set; }

        [DataMember(Order = 6)]
        public string ModifiedAt { get; set; }

        [DataMember(Order = 7)]
        public string IP { get; set; }

    }

    [DataContract]
    public class DB_GeneralAuditTrailRetrieveLayout
    {
        [DataMember(Order = 1)]
        public string LMAT_Field_Name { get; set; }

        [DataMember(Order = 1)]
        public int LMAT_Old_Value { get; set; }

        [DataMember(Order = 1)]
        public int LMAT_New_Value { get; set; }

        [DataMember(Order = 1)]
        public int LMAT_Template_Id { get; set; }

        [DataMember(Order = 1)]
        public DateTime ModifiedAt { get; set; }

        [DataMember(Order = 1)]
        public string LMAT_Modified_By { get; set; }

        [DataMember(Order = 1)]
        public int LMAT_Amend_Serial_No { get; set; }

        [DataMember(Order = 1)]
        public string LMAT_ApplicationType { get; set; }

        [DataMember(Order = 1)]
        public string LMAT_LayoutStyle { get; set; }

        [DataMember(Order = 1)]
        public string IP { get; set; }
    }

    [DataContract]
    public class DB_GeneralAuditTrailRetrieveFd
    {
        [DataMember(Order = 10)]
        public int FDAT_ID { get; set; }

        [DataMember(Order = 1)]
        public string FDAT_OldNewFlag { get; set; }

        [DataMember(Order = 4)]
        public int FDAT_AuditID { get; set; }

        [DataMember(Order = 2)]
        public DateTime ModifiedAt { get; set; }

        [DataMember(Order = 3)]
        public string FDAT_ActionDoneBy { get; set; }

        [DataMember(Order = 5)]
        public string IP { get; set; }

        [DataMember(Order = 10)]
        public int FDAT_UFD_ID { get; set; }

        [DataMember(Order = 10)]
        public int FDAT_Template_ID { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Function_Type { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Function_Name { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Function_Description { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Function_Output_Form { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Target_Field { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Active_YN { get; set; }

        [DataMember(Order = 10)]
        public DateTime FDAT_Created_At { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Created_By { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_DB_Name { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Class_Name { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Event { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_CSV_Input { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Tab_Name { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Tab_Type { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Mode { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Cascade_YN { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Execution { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Reference_Object_CSV { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Restrict_WFL_Button { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Remote_Acnt_LogIN { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_cacheYN { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_Reference_Pointer { get; set; }

        [DataMember(Order = 10)]
        public DateTime FDAT_Circular_UDF_Field { get; set; }

        [DataMember(Order = 10)]
        public string FDAT_CSV_Output { get; set; }

    }

    [DataContract]
    public class DB_GeneralAuditTrailRetrieveNML
    {
        [DataMember(Order = 1)]
        public int ID { get; set; }

        [DataMember(Order = 2)]
        public string Old_New_Flag { get; set; }

        [DataMember(Order = 3)]
        public string Note_Master_ID { get; set; }

        [DataMember(Order = 4)]
        public string Product_Name { get; set; }

        [DataMember(Order = 5)]
        public string Created_At { get; set; }

        [DataMember(Order = 6)]
        public string Created_By { get; set; }

        [DataMember(Order = 7)]
        public string Verified_By { get; set; }

        [DataMember(Order = 8)]
        public DateTime ModifiedAt { get; set; }

        [DataMember(Order = 9)]
        public string IP { get; set; }
    }
}
