/*
 * Defines the WCF data contracts for settlement instruction lookups: an account-type lookup row, a
 * settlement instruction row made entirely of strings, and a wrapper that holds an array of those
 * rows together with three boolean flags. The wrapper is the return type of the get_Ccy*
 * operations in IAttachAccount, whose AllowPopup, CCYFound and DefFound parameters share their
 * names with its flags.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.AttachAccount.Class.DataContract
{
    /// <summary>
    /// One account-type row; the YN members and Visibility_Map are strings, so callers compare text
    /// rather than booleans, and a member the sender leaves unset arrives as null.
    /// </summary>
    [DataContract]
    public class SI_AC_Lookup_Struct
    {
        [DataMember]
        public long AC_Type_ID { get; set; }
        [DataMember]
        public long Entity_ID { get; set; }
        [DataMember]
        public string AC_Type_Code { get; set; }
        [DataMember]
        public string AC_Type_Desc { get; set; }
        [DataMember]
        public string Our_Code { get; set; }
        [DataMember]
        public string Our_SubCode { get; set; }
        [DataMember]
        public string Export_Code { get; set; }
        [DataMember]
        public string Visibility_Map { get; set; }
        [DataMember]
        public string AC_No_BasedYN { get; set; }
        [DataMember]
        public string Tenor_BasedYN { get; set; }
        [DataMember]
        public string AC_No_RequiredYN { get; set; }
        [DataMember]
        public string Tenor_RequiredYN { get; set; }
        [DataMember]
        public string Early_Uplift_RequiredYN { get; set; }
        [DataMember]
        public string Residual_RelatedYN { get; set; }
        [DataMember]
        public string ActiveYN { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        [DataMember]
        public string Misc2 { get; set; }
        [DataMember]
        public string Misc3 { get; set; }
        [DataMember]
        public string Misc4 { get; set; }
        [DataMember]
        public string Misc5 { get; set; }
        [DataMember]
        public string AC_Category { get; set; }

    }

    /// <summary>
    /// Every member is a string, including the start and end dates and the activation flag, so no
    /// parsing or format check happens at this layer and an absent value stays null.
    /// </summary>
    [DataContract]
    public class DC_Get_SSI_data
    {
        [DataMember]
        public string InstructionID { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string Direction { get; set; }
        [DataMember]
        public string SIDefault { get; set; }
        [DataMember]
        public string CustomerId { get; set; }
        [DataMember]
        public string CustomerName { get; set; }
        [DataMember]
        public string SIRule { get; set; }
        [DataMember]
        public string AccountType { get; set; }

        [DataMember]
        public string AccountNo { get; set; }

        [DataMember]
        public string SICurrency { get; set; }
        [DataMember]
        public string AC_Tenor { get; set; }

        [DataMember]
        public string Bank { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string Swift_Code { get; set; }
        [DataMember]
        public string StartDate { get; set; }
        [DataMember]
        public string EndDate { get; set; }
        [DataMember]
        public string ActivationFlag { get; set; }
    }

    /// <summary>
    /// objSSIDC is a plain array that may arrive null, so readers should check it before use; the
    /// three flags default to false when not set.
    /// </summary>
    [DataContract]
    public class DC_SSI_Data_With_Flags
    {
        [DataMember]
        public DC_Get_SSI_data[] objSSIDC { get; set; }
        [DataMember]
        public bool AllowPopup { get; set; }
        [DataMember]
        public bool CCYFound { get; set; }
        [DataMember]
        public bool DefFound { get; set; }
    }

}
