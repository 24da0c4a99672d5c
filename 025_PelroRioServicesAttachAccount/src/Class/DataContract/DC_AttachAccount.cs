/*
 * Declares plain carrier classes whose [DataContract] and [DataMember] attributes let
 * DataContractSerializer move them across a service boundary. None holds logic, validation or
 * defaults, so a member the sender leaves out arrives as its type default, null for strings and 0
 * for numbers. No member sets Name or Order, so each wire name is the property name and members
 * are written in alphabetical order. Renaming a property therefore changes the contract, while
 * reordering declarations does not.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Data.SqlClient;

namespace PelroRio.Services.AttachAccount.Class.DataContract
{
    /// <summary>
    /// Internal, memberless and without contract attributes, so this class takes no part in any
    /// serialized shape.
    /// </summary>
    class DC_AttachAccount
    {
        
    }

    /// <summary>
    /// Carries one deal's identifiers, pair, currencies, rates, amounts, dates and numbered PI
    /// slots as independent members, none derived from another.
    /// </summary>
    [DataContract]
    public class DC_Get_Deal_Details
    {
        [DataMember]
        public string Deal_No { get; set; }

        [DataMember]
        public string Reference_Number { get; set; }

        [DataMember]
        public string Ccy_Pair { get; set; }

        [DataMember]
        public string Customer { get; set; }

        [DataMember]
        public string Base_Ccy { get; set; }

        [DataMember]
        public string Alt_Ccy { get; set; }

        /// <summary>
        /// Rates and amounts are binary doubles, so decimal values such as 0.1 are held only
        /// approximately; the *_Rounding members further down are separate strings.
        /// </summary>
        [DataMember]
        public double Spot_Rate { get; set; }

        [DataMember]
        public double Strike_Rate { get; set; }

        [DataMember]
        public double Principal_Amt { get; set; }

        [DataMember]
        public string Interest_Base { get; set; }

        [DataMember]
        public double Repayment_Base { get; set; }
        [DataMember]
        public double Repayment_Alt { get; set; }

        /// <summary>
        /// Trade_Date through Maturity_Date are strings, so neither their format nor their order
        /// relative to each other is checked by this type.
        /// </summary>
        [DataMember]
        public string Trade_Date { get; set; }

        [DataMember]
        public string Value_Date { get; set; }

        [DataMember]
        public string Fixing_Date { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }

        /// <summary>
        /// Customer_ID is a 64-bit number while Customer above is free text, and nothing here keeps
        /// the two consistent.
        /// </summary>
        [DataMember]
        public Int64 Customer_ID { get; set; }

        [DataMember]
        public string Reason { get; set; }

        [DataMember]
        public string Converted_Flag { get; set; }

        [DataMember]
        public string Parent_Deal_Num { get; set; }

        [DataMember]
        public string Profit_Centre { get; set; }

        [DataMember]
        public string Deal_Status { get; set; }

        [DataMember]
        public string OD_Flag { get; set; }

        [DataMember]
        public string Business_Unit { get; set; }

        [DataMember]
        public Int64 BookID { get; set; }

        [DataMember]
        public string BookName { get; set; }

        [DataMember]
        public string OptionActivationFlag { get; set; }

        [DataMember]
        public string Base_Amt_Rounding { get; set; }

        [DataMember]
        public string Alt_Amt_Rounding { get; set; }

        [DataMember]
        public string Pair_Rate_Rounding { get; set; }

        /// <summary>
        /// PI_Type1 to PI_Type6 and PI_Account1 to PI_Account6 are separate strings. Slots 5 and 6
        /// are declared after the Account members, which has no effect on the wire because
        /// unordered members serialize alphabetically: PI_Account1 to PI_Account6, then PI_Type1 to
        /// PI_Type6.
        /// </summary>
        [DataMember]
        public string PI_Type1 { get; set; }

        [DataMember]
        public string PI_Type2 { get; set; }

        [DataMember]
        public string PI_Type3 { get; set; }

        [DataMember]
        public string PI_Type4 { get; set; }

        [DataMember]
        public string PI_Account1 { get; set; }

        [DataMember]
        public string PI_Account2 { get; set; }

        [DataMember]
        public string PI_Account3 { get; set; }

        [DataMember]
        public string PI_Account4 { get; set; }

        [DataMember]
        public string PI_Type5 { get; set; }

        [DataMember]
        public string PI_Type6 { get; set; }

        [DataMember]
        public string PI_Account5 { get; set; }

        [DataMember]
        public string PI_Account6 { get; set; }

        [DataMember]
        public string Interest_Settlement { get; set; }

        [DataMember]
        public string Oddlot_Settlement { get; set; }

        [DataMember]
        public string Interest_Settlement_Ccy { get; set; }
    }

    /// <summary>
    /// DealNo is spelled without the underscore used in DC_Get_Deal_Details, so the same kind of
    /// value travels under a different wire name in each contract.
    /// </summary>
    [DataContract]
    public class DC_Get_DealsProdType
    {
        [DataMember]
        public string DealNo { get; set; }

        [DataMember]
        public string ProductID { get; set; }

        [DataMember]
        public string PC_Misc1 { get; set; }

        [DataMember]
        public string OptionType { get; set; }

        [DataMember]
        public string SettlMode { get; set; }
    }

    /// <summary>
    /// Its members match, by name, a subset of the SSIDefinition columns selected in
    /// Get_CcyCrAltOddInt_Data. InstructionID, CustomerName, AccountType, Swift_Code, StartDate,
    /// EndDate and ActivationFlag have no member here, so this type cannot carry them.
    /// </summary>
    [DataContract]
    public class DC_Get_SI_Details
    {

        [DataMember]
        public string CustomerId { get; set; }

        [DataMember]
        public string SICurrency { get; set; }

        [DataMember]
        public string Product { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public string SIDefault { get; set; }

        [DataMember]
        public string SIRule { get; set; }

        [DataMember]
        public string AccountNo { get; set; }


        [DataMember]
        public string AC_Tenor { get; set; }

        [DataMember]
        public string Bank { get; set; }

        [DataMember]
        public string City { get; set; }
    }

    /// <summary>
    /// Every member is a string, including the *YN flags, the Created and Updated timestamps and
    /// Visibility_Map, so any parsing of these values happens outside this class.
    /// </summary>
    [DataContract]
    public class DC_Get_ACType_By_Visibility_Bitmap
    {

        [DataMember]
        public string AC_Type_ID { get; set; }

        [DataMember]
        public string Entity_ID { get; set; }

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
        public string Created_By { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public string Updated_At { get; set; }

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

        [DataMember]
        public string Thick_Thin_Visibility {get;set;}

        [DataMember]
        public string Client_Access { get; set; }
    }

    /// <summary>
    /// Five independent strings with no link between them; a member left unset arrives as null.
    /// </summary>
    [DataContract]
    public class DC_getSICurrency
    {
        [DataMember]
        public string str_AcNoDr { get; set; }
        [DataMember]
        public string str_ACNoCrOr { get; set; }
        [DataMember]
        public string str_ACNoCrAlt { get; set; }
        [DataMember]
        public string str_ACNoCrAltInt { get; set; }
        [DataMember]
        public string str_ACNoCrAltOddInt { get; set; }
    }
    /// <summary>
    /// This class is used to pass Standing Instruction Capture input details
    /// </summary>
    [DataContract]
    public class DC_SI_Capture
    {
        /// <summary>
        /// Deal_No is Int64 here but a string in DC_Get_Deal_Details, so moving a deal number
        /// between the two needs an explicit conversion that fails on non-numeric text.
        /// </summary>
        [DataMember]
        public Int64 Deal_No { get; set; }

        [DataMember]
        public string Product_Type { get; set; }

        [DataMember]
        public string Data_Type { get; set; }

        [DataMember]
        public int Action_No { get; set; }

        [DataMember]
        public string Action_Code { get; set; }

        [DataMember]
        public string AC_Type { get; set; }

        [DataMember]
        public string AC_No { get; set; }

        [DataMember]
        public string FD_No { get; set; }

        [DataMember]
        public string Entry_Ccy { get; set; }

        /// <summary>
        /// Entry_Amount is a double, while each by/at pair (Updated, Checked, Earmarked, Released)
        /// is held as two strings.
        /// </summary>
        [DataMember]
        public double Entry_Amount { get; set; }

        [DataMember]
        public string Updated_By { get; set; }

        [DataMember]
        public string Updated_At { get; set; }

        [DataMember]
        public string Checked_By { get; set; }

        [DataMember]
        public string Checked_At { get; set; }

      [DataMember]
      public string Earmarked_By { get; set; }

      [DataMember]
      public string Earmarked_At { get; set; }
      [DataMember]
      public string Released_By { get; set; }

      [DataMember]
      public string Released_At { get; set; }

      [DataMember]
      public string Remark1 { get; set; }

      [DataMember]
      public string Remark2 { get; set; }

        [DataMember]
        public string External_Key { get; set; }

        [DataMember]
        public string Entry_Key { get; set; }

        [DataMember]
        public string DB_Entry_Key { get; set; }

        [DataMember]
        public string Misc1 { get; set; }

        [DataMember]
        public string Misc2 { get; set; }

        [DataMember]
        public string Misc3 { get; set; }

        [DataMember]
        public string Flag { get; set; }

        [DataMember]
        public string External_AC_Type { get; set; }

        [DataMember]
        public string AC_Tenor { get; set; }

        [DataMember]
        public string Bank_Name { get; set; }

        [DataMember]
        public string Swift_Code { get; set; }

        [DataMember]
        public string Bank_City { get; set; }

        /// <summary>
        /// Entity_ID and Customer_ID are Int64, so an absent value deserializes as 0, whereas
        /// Deal_Reference_No is free text.
        /// </summary>
        [DataMember]
        public Int64 Entity_ID { get; set; }

        [DataMember]
        public string Trade_Date { get; set; }

        [DataMember]
        public string Value_Date { get; set; }

        [DataMember]
        public string Fixing_Date { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }

        [DataMember]
        public string Depo_Ccy { get; set; }

        [DataMember]
        public string Alt_Ccy { get; set; }

        [DataMember]
        public double Depo_Repayment { get; set; }

        [DataMember]
        public double Alt_Repayment { get; set; }

        [DataMember]
        public Int64 Customer_ID { get; set; }

        [DataMember]
        public string Deal_Reference_No { get; set; }
    }

    /// <summary>
    /// This class is used to pass Standing Instruction Capture SI_OD_Details input details
    /// DC_SI_OD_Details
    /// </summary>
    [DataContract]
    public class DC_SI_OD_Details
    {
        /// <summary>
        /// OD_Account_Number is text but OD_OCM_ID and Deal_Entity_ID are Int64, so an identifier
        /// the sender omits arrives as 0 rather than null.
        /// </summary>
        [DataMember]
        public string OD_Account_Number { get; set; }

        [DataMember]
        public Int64 OD_OCM_ID { get; set; }

        [DataMember]
        public Int64 Deal_Entity_ID { get; set; }

        /// <summary>
        /// Deal_Repayment1 and Deal_Repayment2 are plain doubles with no currency of their own;
        /// Depo_Ccy and Alt_Ccy are separate members, and nothing here ties either amount to either
        /// currency.
        /// </summary>
        [DataMember]
        public double Deal_Repayment1 { get; set; }

        [DataMember]
        public double Deal_Repayment2 { get; set; }

        [DataMember]
        public string Depo_Ccy { get; set; }

        [DataMember]
        public string Alt_Ccy { get; set; }

        [DataMember]
        public string Trade_Date { get; set; }

        /// <summary>
        /// Trade_Date and Maturity_Date are strings, so no check that one precedes the other
        /// happens here.
        /// </summary>
        [DataMember]
        public string Maturity_Date { get; set; }

        [DataMember]
        public string Deal_Reference_No { get; set; }
    }
}
