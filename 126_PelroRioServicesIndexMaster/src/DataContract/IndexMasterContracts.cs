/*
 * Defines the two wire shapes for index master records exchanged through the WCF service.
 * IndexMasterContracts holds stored records with typed dates and doubles. IndexMasterSaveContracts
 * carries edits sent back, with every value except ID as a string. The two classes share no member
 * names, so a payload of one shape cannot be read as the other.
 */
using System;
namespace PelroRio.Services.IndexMaster.DataContract
{
    /// <summary>
    /// No Name or Namespace is set, so the contract name is the class name and its namespace comes
    /// from the CLR namespace. Renaming either one changes what clients see on the wire.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute()]
    public class IndexMasterContracts
    {
        /// <summary>
        /// No member sets IsRequired, so a message that omits a member still deserializes without
        /// error and leaves the default: 0 for IM_ID, null for strings and DateTime.MinValue for
        /// the dates. No member sets Order either, so DataContractSerializer writes them
        /// alphabetically by name rather than in declaration order.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long IM_ID { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IM_Index_Code { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IM_Fixing_Source { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IM_Fixing_Lookup { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime IM_Fixing_Date_Time { get; set; }
        /// <summary>
        /// IM_Default_Fixing and IM_Fixing_Current are doubles here, while the history contracts
        /// carry fixing values as strings.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double IM_Default_Fixing { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double IM_Fixing_Current { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IM_Underlying_Ref_CSV { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime IM_Fixing_Done_At { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IM_Fixing_By { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Applicable_To_CO_YN { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Applicable_To_EQ_YN { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Applicable_To_FX_YN { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Applicable_To_IR_YN { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IH_Option_Cut { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IM_Misc1 { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IM_Misc2 { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IM_Misc3 { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Applicable_To_MS_YN { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Index_Type { get; set; }
        /// <summary>
        /// This member is separate from IM_Underlying_Ref_CSV, and each is serialized on its own
        /// under its own name.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Underlying_Ref_CSV { get; set; }
    }
 /// <summary>
 /// Clients send this shape to be saved. Dates and numbers travel as strings, so an empty or
 /// malformed entry is not rejected when the message is deserialized.
 /// </summary>
 [global::System.Runtime.Serialization.DataContractAttribute()]
    public class IndexMasterSaveContracts
    {
        /// <summary>
        /// ID is the only typed member. It is a long, and a missing ID deserializes as 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long ID { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Code { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Fixing_Current { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Fixing_Default { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Fixing_Lookup { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Fixing_Source { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Fixing_Underlying { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FixingDateTime { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CO_YN { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EQ_YN { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FX_YN { get; set; }
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IR_YN { get; set; } 
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IH_OptionCut { get; set; }
        /// <summary>
        /// UserID travels with each record rather than as a separate operation argument.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserID { get; set; }
    }
}
