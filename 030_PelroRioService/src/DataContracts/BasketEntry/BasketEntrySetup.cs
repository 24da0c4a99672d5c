/*
 * Declares the data contracts that the basket-entry setup service sends and receives through WCF's
 * DataContractSerializer. Each class is a flat set of public properties with no behaviour, and a
 * property travels on the wire only when it is marked DataMember. Classes that set DataMember
 * Order are serialised in that numbered order, while the rest fall back to the alphabetical order
 * of their member names. The contract namespace is derived from the CLR namespace, so moving or
 * renaming these classes changes the contract clients see.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using Svclib = PelroRio.SVCLib.Core;
using Svlibcom = PelroRio.SVCLib.Core.Com;

namespace PelroRio.Service.DataContracts.BasketEntry
{
    /// <summary>
    /// One column definition of a basket array, used both for reads and for the batch insert; every
    /// value, including the YN flags and the audit timestamps, travels as a string, so no type
    /// conversion happens on them. Orders 1 to 44 match the declaration order and fix the element
    /// order on the wire. DataContractSerializer expects that order when reading, so renumbering
    /// existing members breaks clients built against the old numbering.
    /// </summary>
    [DataContract]
    public class DC_BasketArrayEntry
    {
        [DataMember(Order = 1)]
        public string BACM_ID { get; set; }

        [DataMember(Order = 2)]
        public string BACM_Column_Name { get; set; }

        [DataMember(Order = 3)]
        public string BACM_Column_Display_Header { get; set; }

        [DataMember(Order = 4)]
        public string BACM_Data_Type { get; set; }

        [DataMember(Order = 5)]
        public string BACM_Sourcing_Link { get; set; }

        [DataMember(Order = 6)]
        public string BACM_Default_Value { get; set; }

        [DataMember(Order = 7)]
        public string BACM_Visible_YN { get; set; }

        [DataMember(Order = 8)]
        public string BACM_ReadOnly_YN { get; set; }

        [DataMember(Order = 9)]
        public string BACM_Mandatory_YN { get; set; }

        [DataMember(Order = 10)]
        public string BACM_Formula { get; set; }

        [DataMember(Order = 11)]
        public string BACM_Layout_Sequence_no { get; set; }

        [DataMember(Order = 12)]
        public string BACM_Template_ID { get; set; }

        /// <summary>
        /// The Misc members are generic string slots holding Orders 13 to 37; a new member numbered
        /// after 44 leaves every existing position untouched.
        /// </summary>
        [DataMember(Order = 13)]
        public string BACM_Misc1 { get; set; }

        [DataMember(Order = 14)]
        public string BACM_Misc2 { get; set; }

        [DataMember(Order = 15)]
        public string BACM_Misc3 { get; set; }

        [DataMember(Order = 16)]
        public string BACM_Misc4 { get; set; }

        [DataMember(Order = 17)]
        public string BACM_Misc5 { get; set; }

        [DataMember(Order = 18)]
        public string BACM_Misc6 { get; set; }

        [DataMember(Order = 19)]
        public string BACM_Misc7 { get; set; }

        [DataMember(Order = 20)]
        public string BACM_Misc8 { get; set; }

        [DataMember(Order = 21)]
        public string BACM_Misc9 { get; set; }

        [DataMember(Order = 22)]
        public string BACM_Misc10 { get; set; }

        [DataMember(Order = 23)]
        public string BACM_Misc11 { get; set; }

        [DataMember(Order = 24)]
        public string BACM_Misc12 { get; set; }

        [DataMember(Order = 25)]
        public string BACM_Misc13 { get; set; }

        [DataMember(Order = 26)]
        public string BACM_Misc14 { get; set; }

        [DataMember(Order = 27)]
        public string BACM_Misc15 { get; set; }

        [DataMember(Order = 28)]
        public string BACM_Misc16 { get; set; }

        [DataMember(Order = 29)]
        public string BACM_Misc17 { get; set; }

        [DataMember(Order = 30)]
        public string BACM_Misc18 { get; set; }

        [DataMember(Order = 31)]
        public string BACM_Misc19 { get; set; }

        [DataMember(Order = 32)]
        public string BACM_Misc20 { get; set; }

        [DataMember(Order = 33)]
        public string BACM_Misc21 { get; set; }

        [DataMember(Order = 34)]
        public string BACM_Misc22 { get; set; }

        [DataMember(Order = 35)]
        public string BACM_Misc23 { get; set; }

        [DataMember(Order = 36)]
        public string BACM_Misc24 { get; set; }

        [DataMember(Order = 37)]
        public string BACM_Misc25 { get; set; }

        [DataMember(Order = 38)]
        public string BACM_Verified_At { get; set; }

        /// <summary>
        /// The verification, creation and update pairs are plain strings, so any date format is
        /// whatever the provider and client put in them.
        /// </summary>
        [DataMember(Order = 39)]
        public string BACM_Verified_By { get; set; }
        [DataMember(Order = 40)]
        public string BACM_Created_At { get; set; }

        [DataMember(Order = 41)]
        public string BACM_Created_By { get; set; }

        [DataMember(Order = 42)]
        public string BACM_Updated_At { get; set; }

        [DataMember(Order = 43)]
        public string BACM_Updated_By { get; set; }


        /// <summary>
        /// Last in the sequence at Order 44; only the string is carried, and this class gives its
        /// value no meaning.
        /// </summary>
        [DataMember(Order = 44)]
        public string IUFlag { get; set; }

    }
    /// <summary>
    /// Explicit Order puts Scheme_Name before Scheme_Code on the wire.
    /// </summary>
    [DataContract]
    public class DC_Scheme
    {
        [DataMember(Order = 1)]
        public string Scheme_Name { get; set; }

        [DataMember(Order = 2)]
        public string Scheme_Code { get; set; }
    }
    /// <summary>
    /// Ordered as identifier, then name, then code, regardless of the alphabetical rule.
    /// </summary>
    [DataContract]
    public class DC_Template
    {
        [DataMember(Order = 1)]
        public string Template_Id { get; set; }

        [DataMember(Order = 2)]
        public string Template_Name { get; set; }

        [DataMember(Order = 3)]
        public string Template_code { get; set; }
    }

    /// <summary>
    /// Explicit Order places Field_Name before Field_Display_Name; ucp_IntersectionFields_data has
    /// the same two members without Order, so it serialises them alphabetically, with
    /// Field_Display_Name first.
    /// </summary>
    [DataContract]
    public class DC_SourcingLink
    {
        [DataMember(Order = 1)]
        public string Field_Name { get; set; }

        [DataMember(Order = 2)]
        public string Field_Display_Name { get; set; }

    }
    /// <summary>
    /// With no Order set, members are written alphabetically, not in declaration order: WB_Caption,
    /// then WB_ID, then WT_Workflow_Name.
    /// </summary>
    [DataContract]
    public class DC_FieldForWFL
    {
        [DataMember]
        public string WB_ID { get; set; }

        [DataMember]
        public string WB_Caption { get; set; }

        [DataMember]
        public string WT_Workflow_Name { get; set; }

    }
    [DataContract]
    public class FieldForAnotherUCP
    {
        [DataMember]
        public string Template_Name { get; set; }

    }
    /// <summary>
    /// The alphabetical rule puts Code before ID on the wire.
    /// </summary>
    [DataContract]
    public class FieldForDefaultCombo
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string ID { get; set; }

    }
    /// <summary>
    /// FM_Code precedes FM_DisplayName on the wire, the reverse of the declaration order.
    /// </summary>
    [DataContract]
    public class FieldForFrequency
    {
        [DataMember]
        public string FM_DisplayName { get; set; }

        [DataMember]
        public string FM_Code { get; set; }

    }
    [DataContract]
    public class FieldForRMdata
    {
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
    public class FieldForAccountData
    {
        [DataMember]
        public string CustomerID { get; set; }

        [DataMember]
        public string CustomerName { get; set; }
    }

    [DataContract]
    public class FieldforProduct
    {
        /// <summary>
        /// Product_Id is a non-nullable long, the only member in these contracts that cannot hold
        /// null; when incoming XML omits it, the value stays 0.
        /// </summary>
        [DataMember]

        public long Product_Id { get; set; }

        [DataMember]
        public string Product_Name { get; set; }
    }

    /// <summary>
    /// Function-definition row produced by Get_BA_Function_Definition; all members except BAFD_ID
    /// are strings, including the YN flags.
    /// </summary>
    [DataContract]
    public class DC_BasketArrayFuncDefEntry 
    {
        [DataMember]
        public string BAFD_Function_Name { get; set; }

        [DataMember]
        public string BAFD_Function_Type { get; set; }

        [DataMember]
        public string BAFD_Function_Output_Form { get; set; }

        [DataMember]
        public string BAFD_Function_Prototype { get; set; }

        [DataMember]
        public string BAFD_Mode { get; set; }

        [DataMember]
        public string BAFD_Cascade_YN { get; set; }

        [DataMember]
        public string BAFD_Active_YN { get; set; }
        /// <summary>
        /// Nullable&lt;long&gt; lets a missing ID serialise as nil instead of being forced to 0.
        /// </summary>
        [DataMember]
        public Nullable<long> BAFD_ID { get; set; }

        [DataMember]
        public string BAFD_DB_Name { get; set; }

        [DataMember]
        public string BAFD_Class_Name { get; set; }

        [DataMember]
        public string BAFD_Event { get; set; }

        [DataMember]
        public string BAFD_Tab_Type { get; set; }

        [DataMember]
        public string BAFD_Tab_Name { get; set; }

        [DataMember]
        public string BAFD_Execution { get; set; }

        [DataMember]
        public string BAFD_Target_Field { get; set; }

        [DataMember]
        public string BAFD_CSV_Input { get; set; }

        [DataMember]
        public string BAFD_Reference_Object_CSV { get; set; }

        [DataMember]
        public string BAFD_Misc1 { get; set; }

        [DataMember]
        public string BAFD_Restrict_WFL_Button { get; set; }

    }
    /// <summary>
    /// Declares the same members as DC_BasketArrayFuncDefEntry, but as a separate type it carries
    /// its own contract name, so the two are not interchangeable on the wire, and a member added to
    /// one does not appear in the other.
    /// </summary>
    [DataContract]
    public class DC_BasketArrayFuncDefEntryActive
    {
        [DataMember]
        public string BAFD_Function_Name { get; set; }

        [DataMember]
        public string BAFD_Function_Type { get; set; }

        [DataMember]
        public string BAFD_Function_Output_Form { get; set; }

        [DataMember]
        public string BAFD_Function_Prototype { get; set; }

        [DataMember]
        public string BAFD_Mode { get; set; }

        [DataMember]
        public string BAFD_Cascade_YN { get; set; }

        [DataMember]
        public string BAFD_Active_YN { get; set; }
        [DataMember]
        public Nullable<long> BAFD_ID { get; set; }

        [DataMember]
        public string BAFD_DB_Name { get; set; }

        [DataMember]
        public string BAFD_Class_Name { get; set; }

        [DataMember]
        public string BAFD_Event { get; set; }

        [DataMember]
        public string BAFD_Tab_Type { get; set; }

        [DataMember]
        public string BAFD_Tab_Name { get; set; }

        [DataMember]
        public string BAFD_Execution { get; set; }

        [DataMember]
        public string BAFD_Target_Field { get; set; }

        [DataMember]
        public string BAFD_CSV_Input { get; set; }

        [DataMember]
        public string BAFD_Reference_Object_CSV { get; set; }

        [DataMember]
        public string BAFD_Misc1 { get; set; }

        [DataMember]
        public string BAFD_Restrict_WFL_Button { get; set; }

   }
    /// <summary>
    /// Returned as an array by DB_Get_IntersectionFields, which gives null instead of an empty
    /// array when the table has no rows.
    /// </summary>
    [DataContract]
    public class ucp_IntersectionFields_data
    {
        [DataMember]
        public string Field_Name { get; set; }

        [DataMember]
        public string Field_Display_Name { get; set; }
    }
}
