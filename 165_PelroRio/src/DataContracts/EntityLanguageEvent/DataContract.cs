/*
 * Defines the contracts for mapping entity, language, template, event and product ids to document
 * generation settings. It also defines lookup rows for events, entities, underlying objects,
 * groups and FX rate sets, and single-string wrappers for template codes and config switches. All
 * members are strings, including ids, timestamps and flags, so any parsing or format rule is left
 * to the code that fills or reads them.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.EntityLanguageEvent
{
    /// <summary>
    /// One mapping row. The TDP_-prefixed members hold the entity, language, template, event and
    /// product ids. The rest carry the executable, file extensions, paths, misc slots, and the
    /// create, acknowledge, verify and reject stamps.
    /// </summary>
    [DataContract]
    public class DCDB_Get_EntityLanguageEvent_Data
    {
        [DataMember]
        public string TDP_Id { get; set; }

        [DataMember]
        public string TDP_Entity_Id { get; set; }

        [DataMember]
        public string TDP_Language_Id { get; set; }

        [DataMember]
        public string TDP_Template_Id { get; set; }

        [DataMember]
        public string TDP_Event_Id { get; set; }

        [DataMember]
        public string TDP_Product_ID { get; set; }

        [DataMember]
        public string Exe_Name { get; set; }

        /// <summary>
        /// Extensions and paths are plain text. The contract enforces no format, for example
        /// whether an extension includes its dot.
        /// </summary>
        [DataMember]
        public string Source_File_Extension { get; set; }

        [DataMember]
        public string Output_File_Extension { get; set; }

        [DataMember]
        public string Template_Document_Path { get; set; }

        [DataMember]
        public string Output_Document_Path { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        /// <summary>
        /// Created_At and the other *_At members are strings, not DateTime, so no date conversion
        /// happens during serialization and readers must parse them.
        /// </summary>
        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string Acknowledge_By { get; set; }

        [DataMember]
        public string Acknowledge_At { get; set; }

        [DataMember]
        public string TDP_Misc1 { get; set; }

        [DataMember]
        public string TDP_Misc2 { get; set; }

        [DataMember]
        public string TDP_Misc3 { get; set; }

        [DataMember]
        public string TDP_Misc4 { get; set; }

        [DataMember]
        public string TDP_Misc5 { get; set; }

        [DataMember]
        public string Order_Entry_Type { get; set; }

        [DataMember]
        public string External_Source_ID { get; set; }

        [DataMember]
        public string Issuer_Type { get; set; }

        [DataMember]
        public string EMailTemplate { get; set; }

        /// <summary>
        /// Verified_YN and Rejected_YN are flag strings. Each is paired with its own By and At
        /// members further down.
        /// </summary>
        [DataMember]
        public string Verified_YN { get; set; }

        [DataMember]
        public string Rejected_YN { get; set; }

        [DataMember]
        public string Remark { get; set; }

        [DataMember]
        public string Verified_By { get; set; }

        [DataMember]
        public string Verified_At { get; set; }

        [DataMember]
        public string Rejected_By { get; set; }

        [DataMember]
        public string Rejected_At { get; set; }

        [DataMember]
        public string TDP_Underlying_Object { get; set; }

        [DataMember]
        public string TDP_DG_Party { get; set; }

        [DataMember]
        public string FX_Rateset_Id { get; set; }

        [DataMember]
        public string Template_Queue_Id { get; set; }

        [DataMember]
        public string Template_Group_Id { get; set; }

        [DataMember]
        public string Template_SplitType_Id { get; set; }

        /// <summary>
        /// The split priority is a string, not a number, so sorting it as text puts "10" before
        /// "9".
        /// </summary>
        [DataMember]
        public string Template_Split_Priority { get; set; }

        [DataMember]
        public string Template_Next_Action { get; set; }

        [DataMember]
        public string Template_Generate_PDF_YN { get; set; }

        [DataMember]
        public string TDP_Customer_Type { get; set; }
    }

    [DataContract]
    public class DCDB_Get_Event_Master
    {
        [DataMember]
        public string event_Id { get; set; }
        [DataMember]
        public string event_name { get; set; }
    }

    [DataContract]
    public class DCI_TDP_Id
    {
        [DataMember]
        public string strTDP_Id { get; set; }
    }

    /// <summary>
    /// Has the same single member as Template_Code, but the data contract name comes from the class
    /// name, so the two are different types on the wire.
    /// </summary>
    [DataContract]
    public class DCI_Template_Code
    {
        [DataMember]
        public string strTemplate_Code { get; set; }
    }

    /// <summary>
    /// Entity_Id is a string here, while CurrencyPairTraderMapping.DB_Get_Entity.Entity_Id is a
    /// long.
    /// </summary>
    [DataContract]
    public class DCDB_Get_Entity
    {
        [DataMember]
        public string Entity_Id { get; set; }
        [DataMember]
        public string Entity_Name { get; set; }
        [DataMember]
        public string Entity_Code { get; set; }
    }

    /// <summary>
    /// Holds an underlying object's id, name and active flag, all as strings.
    /// </summary>
    [DataContract]
    public class DCUO
    {
        [DataMember]
        public string UO_Underlying_Object_Id { get; set; }
        [DataMember]
        public string UO_Underlying_Object { get; set; }
        [DataMember]
        public string UO_IsActive { get; set; }

    }

    /// <summary>
    /// Holds an id, a name and an active flag, all as strings.
    /// </summary>
    [DataContract]
    public class DCDGP
    {
        [DataMember]
        public string DGP_Id { get; set; }
        [DataMember]
        public string DGP_Name { get; set; }
        [DataMember]
        public string DGP_IsActive { get; set; }
    }

    [DataContract]
    public class Template_Code
    {
        [DataMember]
        public string strTemplate_Code { get; set; }
    }

    /// <summary>
    /// One rate set entry as a name and id pair, with the id kept as text.
    /// </summary>
    [DataContract]
    public class DCDB_Get_FX_Rateset_Master
    {
        [DataMember]
        public string FXRateSet_Name { get; set; }

        [DataMember]
        public string FXRateSet_Id { get; set; }
    }

    /// <summary>
    /// Carries eight configuration switches as strings, each named str plus the setting. The
    /// contract fixes no value set, so how a value such as "Y" or "1" is read is up to the
    /// consumer.
    /// </summary>
    [DataContract]
    public class EntityLanguageEventStrings
    {
        [DataMember]
        public string strIssuer_Type_Exists { get; set; }

        [DataMember]
        public string strUse_Issuer_Type_In_Docgen { get; set; }

        [DataMember]
        public string strUseRatesetTypeInDocGenMapping { get; set; }

        [DataMember]
        public string strUse_Docgen_UDF_Event { get; set; }

        [DataMember]
        public string strSP_Use_Amt_Qty_Mode_In_Docgen { get; set; }

        [DataMember]
        public string strSP_Use_External_Source_In_Docgen { get; set; }

        [DataMember]
        public string strUseTemplateBaseEmailInDocGen { get; set; }

        [DataMember]
        public string strShowTemplateCodeInMapping { get; set; }
    }
}
