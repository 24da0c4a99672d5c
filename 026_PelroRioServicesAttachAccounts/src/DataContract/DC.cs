/*
 * Defines plain data-transfer classes that the serializer in System.Runtime.Serialization turns
 * into messages and back, covering deal details, the accounts attached to a deal, collateral
 * checks, default settlement instructions, lookup rows and small type/value pairs. Each class is
 * marked [DataContract], and each property carries [DataMember] and reads or writes its own
 * private string field with no logic in between. The classes share no state, hold no references to
 * one another and need no order of calls. Callers fill an instance, hand it to the service layer,
 * and read back whatever the serializer produced. Every member is a string, so any parsing of
 * numbers, dates or flags happens in code that uses these objects, not here.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.AttachAccounts.DataContract
{
    #region AttachAccounts_DealDetails
    /// <summary>
    /// Carries one deal's full record: identifiers, barriers and rates, amounts, dates, customer
    /// and joint-holder values, book data and indicators. Because the class has [DataContract],
    /// only members marked [DataMember] travel. Here those are the public properties, so the wire
    /// element names are the property names, not the underscored field names. Renaming a property
    /// changes the contract and breaks any client built against the old name. Adding a field
    /// without a [DataMember] property keeps it local to the process. Members are not given an
    /// Order, so the serializer writes them alphabetically by name rather than in the declaration
    /// order shown.
    /// </summary>
    [DataContract]
    public class DC_AttachAccounts_DealDetails
    {
        /// <summary>
        /// Backing stores for the properties below. They carry no serialization attribute, so they
        /// are reached only through their properties. Each starts as null, and it stays null after
        /// deserialization if the incoming message lacks that element, because no member is marked
        /// IsRequired. The serializer does not run constructors or field initializers when it
        /// rebuilds an object. A default value added here as an initializer would therefore hold
        /// for objects made with new, but not for objects that arrive from a message.
        /// </summary>
        private string _Deal_No;
        private string _Upper_Barrier;
        private string _Lower_Barrier;
        private string _OptionType;
        private string _Reference_Number;
        private string _Ccy_Pair;
        private string _Base_Ccy;
        private string _Alt_Ccy;
        private string _Upper_Barrier_Type;
        private string _Lower_Barrier_Type;
        /// <summary>
        /// Rates and amounts are held as text, not as decimal. Whatever format the sender uses
        /// (decimal separator, digit grouping, precision) reaches the receiver unchanged. Any
        /// arithmetic must parse these strings first and must handle null and empty values.
        /// </summary>
        private string _Spot_Rate;
        private string _Strike_Rate;
        private string _Principal_Amt;
        private string _Interest_Base;
        private string _Repayment_Base;
        private string _Repayment_Alt;
        /// <summary>
        /// Dates are plain strings. The contract does not enforce any date format, so producer and
        /// consumer must agree on one. Comparing two of these fields as strings only sorts them by
        /// date if both use the same fixed-width, year-first layout.
        /// </summary>
        private string _Trade_Date;
        private string _Value_Date;
        private string _Fixing_Date;
        private string _Maturity_Date;
        private string _Customer_ID;
        private string _ValueDays_Type;
        private string _Customer_Type;
        private string _Reason;
        private string _Converted_Flag;
        private string _Parent_Deal_Num;
        private string _Profit_Centre;
        private string _Customer_Name;
        /// <summary>
        /// CIN0 to CIN5 are six values and JAH_Name1 to JAH_Name5 are five. CIN0 has no JAH_Name0
        /// counterpart. Nothing in this class links a CIN value to a name, so any pairing between
        /// them is a convention kept by the code that fills the object.
        /// </summary>
        private string _CIN0;
        private string _JAH_Name1;
        private string _CIN1;
        private string _JAH_Name2;
        private string _CIN2;
        private string _JAH_Name3;
        private string _CIN3;
        private string _JAH_Name4;
        private string _CIN4;
        private string _JAH_Name5;
        private string _CIN5;
        private string _Deal_Status;
        private string _OD_Flag;
        private string _Business_Unit;
        private string _Remarks;
        private string _Contracted_Tel_Num;
        private string _RepaymentFS;
        private string _GoodOrderStrikeRate_FS;
        /// <summary>
        /// Repayment_Range_1, Max_Repayment and the numbered barrier and repayment fields are
        /// independent strings. The barrier suffixes run 2 to 4, while the repayment suffixes
        /// beside them run 1 to 3. Declaration order does not set wire order either:
        /// alphabetically, Lower_Barrier_2 to Lower_Barrier_4 are written before Max_Repayment,
        /// which comes before Repayment1.
        /// </summary>
        private string _Repayment_Range_1;
        private string _Max_Repayment;
        private string _Upper_Barrier_2;
        private string _Lower_Barrier_2;
        private string _Repayment1;
        private string _Upper_Barrier_3;
        private string _Lower_Barrier_3;
        private string _Repayment2;
        private string _Upper_Barrier_4;
        private string _Lower_Barrier_4;
        private string _Repayment3;
        private string _CONFO_REASON;
        /// <summary>
        /// The three Pair2_ members sit apart from Ccy_Pair, Strike_Rate and the Repayment fields.
        /// Filling the Pair2_ set leaves the first-pair members untouched, and the reverse is also
        /// true.
        /// </summary>
        private string _Pair2_Strike;
        private string _Pair2_CurrencyPair;
        private string _Pair2_Repayment2;
        private string _Product_Type;
        private string _BookID;
        private string _BookName;
        private string _Book_Group_Name;
        private string _CIFNo;
        /// <summary>
        /// Parent_Deal_No1, Parent_Deal_No2 and the earlier Parent_Deal_Num are three separate
        /// members with distinct wire names. Setting one does not update the others.
        /// </summary>
        private string _Parent_Deal_No1;
        private string _Parent_Deal_No2;
        private string _Manual_Rollover_Link_YN;
        private string _Source_Of_Fund;
        private string _Product_id;
        private string _CustomerBookName;
        private string _AccBranchCode;
        /// <summary>
        /// These two indicators have the same names as the two members of
        /// DC_AttachAccounts_PledgeCDLFIndicator. They are separate properties on separate classes,
        /// so copying values between the two classes has to be done explicitly by the caller.
        /// </summary>
        private string _PLEDGE_INDICATOR;
        private string _CDLF_INDICATOR;

        /// <summary>
        /// The [DataMember] attribute sits on the property, so the serializer reads and writes
        /// through this getter and setter, and the element is named Deal_No. The same pattern
        /// repeats for every property in this file.
        /// </summary>
        [DataMember]
        public string Deal_No
        {
            // Returns the stored value as it is. The value is null when nothing has set it and the
            // incoming message did not contain the element.
            get {return _Deal_No;}
            // Accepts any string, including null or empty, without trimming or checking it.
            // Validation of the deal number is left to the callers.
            set {_Deal_No = value;}
        }

        [DataMember]
        public string Upper_Barrier
        {
            get { return _Upper_Barrier; }
            set { _Upper_Barrier = value; }
        }

        [DataMember]
        public string Lower_Barrier
        {
            get { return _Lower_Barrier; }
            set { _Lower_Barrier = value; }
        }

        [DataMember]
        public string OptionType
        {
            get { return _OptionType; }
            set { _OptionType = value; }
        }

        [DataMember]
        public string Reference_Number
        {
            get { return _Reference_Number; }
            set { _Reference_Number = value; }
        }
               

        /// <summary>
        /// Ccy_Pair, Base_Ccy and Alt_Ccy are stored separately. Nothing here derives the base or
        /// alternate value from the pair, or the reverse, so all three have to be set consistently
        /// by the producer.
        /// </summary>
        [DataMember]
        public string Ccy_Pair
        {
            get { return _Ccy_Pair; }
            set { _Ccy_Pair = value; }
        }

        [DataMember]
        public string Base_Ccy
        {
            get { return _Base_Ccy; }
            set { _Base_Ccy = value; }
        }

        [DataMember]
        public string Alt_Ccy
        {
            get { return _Alt_Ccy; }
            set { _Alt_Ccy = value; }
        }

        [DataMember]
        public string Upper_Barrier_Type
        {
            get { return _Upper_Barrier_Type; }
            set { _Upper_Barrier_Type = value; }
        }

        [DataMember]
        public string Lower_Barrier_Type
        {
            get { return _Lower_Barrier_Type; }
            set { _Lower_Barrier_Type = value; }
        }

        [DataMember]
        public string Spot_Rate
        {
            get { return _Spot_Rate; }
            set { _Spot_Rate = value; }
        }

        [DataMember]
        public string Strike_Rate
        {
            get { return _Strike_Rate; }
            set { _Strike_Rate = value; }
        }

        [DataMember]
        public string Principal_Amt
        {
            get { return _Principal_Amt; }
            set { _Principal_Amt = value; }
        }

        [DataMember]
        public string Interest_Base
        {
            get { return _Interest_Base; }
            set { _Interest_Base = value; }
        }

        [DataMember]
        public string Repayment_Base
        {
            get { return _Repayment_Base; }
            set { _Repayment_Base = value; }
        }

        [DataMember]
        public string Repayment_Alt
        {
            get { return _Repayment_Alt; }
            set { _Repayment_Alt = value; }
        }

        [DataMember]
        public string Trade_Date
        {
            get { return _Trade_Date; }
            set { _Trade_Date = value; }
        }

        [DataMember]
        public string Value_Date
        {
            get { return _Value_Date; }
            set { _Value_Date = value; }
        }

        [DataMember]
        public string Fixing_Date
        {
            get { return _Fixing_Date; }
            set { _Fixing_Date = value; }
        }

        [DataMember]
        public string Maturity_Date
        {
            get { return _Maturity_Date; }
            set { _Maturity_Date = value; }
        }

        [DataMember]
        public string Customer_ID
        {
            get { return _Customer_ID; }
            set { _Customer_ID = value; }
        }

        [DataMember]
        public string ValueDays_Type
        {
            get { return _ValueDays_Type; }
            set { _ValueDays_Type = value; }
        }

        [DataMember]
        public string Customer_Type
        {
            get { return _Customer_Type; }
            set { _Customer_Type = value; }
        }

        [DataMember]
        public string Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }

        /// <summary>
        /// Flag-like members such as Converted_Flag, OD_Flag and Manual_Rollover_Link_YN are
        /// strings, not booleans. Callers must compare them against whatever text values the
        /// producer writes and must treat null as a possible distinct case.
        /// </summary>
        [DataMember]
        public string Converted_Flag
        {
            get { return _Converted_Flag; }
            set { _Converted_Flag = value; }
        }

        [DataMember]
        public string Parent_Deal_Num
        {
            get { return _Parent_Deal_Num; }
            set { _Parent_Deal_Num = value; }
        }

        [DataMember]
        public string Profit_Centre
        {
            get { return _Profit_Centre; }
            set { _Profit_Centre = value; }
        }

        [DataMember]
        public string Customer_Name
        {
            get { return _Customer_Name; }
            set { _Customer_Name = value; }
        }

        [DataMember]
        public string CIN0
        {
            get { return _CIN0; }
            set { _CIN0 = value; }
        }

        [DataMember]
        public string JAH_Name1
        {
            get { return _JAH_Name1; }
            set { _JAH_Name1 = value; }
        }

        [DataMember]
        public string CIN1
        {
            get { return _CIN1; }
            set { _CIN1 = value; }
        }

        [DataMember]
        public string JAH_Name2
        {
            get { return _JAH_Name2; }
            set { _JAH_Name2 = value; }
        }

        [DataMember]
        public string CIN2
        {
            get { return _CIN2; }
            set { _CIN2 = value; }
        }

        [DataMember]
        public string JAH_Name3
        {
            get { return _JAH_Name3; }
            set { _JAH_Name3 = value; }
        }

        [DataMember]
        public string CIN3
        {
            get { return _CIN3; }
            set { _CIN3 = value; }
        }

        [DataMember]
        public string JAH_Name4
        {
            get { return _JAH_Name4; }
            set { _JAH_Name4 = value; }
        }

        [DataMember]
        public string CIN4
        {
            get { return _CIN4; }
            set { _CIN4 = value; }
        }

        [DataMember]
        public string JAH_Name5
        {
            get { return _JAH_Name5; }
            set { _JAH_Name5 = value; }
        }

        [DataMember]
        public string CIN5
        {
            get { return _CIN5; }
            set { _CIN5 = value; }
        }

        [DataMember]
        public string Deal_Status
        {
            get { return _Deal_Status; }
            set { _Deal_Status = value; }
        }

        [DataMember]
        public string OD_Flag
        {
            get { return _OD_Flag; }
            set { _OD_Flag = value; }
        }

        [DataMember]
        public string Business_Unit
        {
            get { return _Business_Unit; }
            set { _Business_Unit = value; }
        }

        [DataMember]
        public string Remarks
        {
            get { return _Remarks; }
            set { _Remarks = value; }
        }

        [DataMember]
        public string Contracted_Tel_Num
        {
            get { return _Contracted_Tel_Num; }
            set { _Contracted_Tel_Num = value; }
        }
        
        [DataMember]
        public string RepaymentFS
        {
            get { return _RepaymentFS; }
            set { _RepaymentFS = value; }
        }

        [DataMember]
        public string GoodOrderStrikeRate_FS
        {
            get { return _GoodOrderStrikeRate_FS; }
            set { _GoodOrderStrikeRate_FS = value; }
        }
        [DataMember]
        public string Repayment_Range_1
        {
            get { return _Repayment_Range_1; }
            set { _Repayment_Range_1 = value; }
        }

        [DataMember]
        public string Max_Repayment
        {
            get { return _Max_Repayment; }
            set { _Max_Repayment = value; }
        }

        [DataMember]
        public string Upper_Barrier_2
        {
            get { return _Upper_Barrier_2; }
            set { _Upper_Barrier_2 = value; }
        }

        [DataMember]
        public string Lower_Barrier_2
        {
            get { return _Lower_Barrier_2; }
            set { _Lower_Barrier_2 = value; }
        }

        [DataMember]
        public string Repayment1
        {
            get { return _Repayment1; }
            set { _Repayment1 = value; }
        }

        [DataMember]
        public string Upper_Barrier_3
        {
            get { return _Upper_Barrier_3; }
            set { _Upper_Barrier_3 = value; }
        }

        [DataMember]
        public string Lower_Barrier_3
        {
            get { return _Lower_Barrier_3; }
            set { _Lower_Barrier_3 = value; }
        }

        [DataMember]
        public string Repayment2
        {
            get { return _Repayment2; }
            set { _Repayment2 = value; }
        }

        [DataMember]
        public string Upper_Barrier_4
        {
            get { return _Upper_Barrier_4; }
            set { _Upper_Barrier_4 = value; }
        }

        [DataMember]
        public string Lower_Barrier_4
        {
            get { return _Lower_Barrier_4; }
            set { _Lower_Barrier_4 = value; }
        }

        [DataMember]
        public string Repayment3
        {
            get { return _Repayment3; }
            set { _Repayment3 = value; }
        }
        [DataMember]
        public string CONFO_REASON
        {
            get { return _CONFO_REASON; }
            set { _CONFO_REASON = value; }
        }        
        
        [DataMember]
        public string Pair2_Strike
        {
            get { return _Pair2_Strike; }
            set { _Pair2_Strike = value; }
        }

        [DataMember]
       public string Pair2_CurrencyPair
        {
            get { return _Pair2_CurrencyPair; }
            set { _Pair2_CurrencyPair = value; }
        }

        [DataMember]
      public string Pair2_Repayment2
        {
            get { return _Pair2_Repayment2; }
            set { _Pair2_Repayment2 = value; }
        }
        [DataMember]
        public string Product_Type
        {
            get { return _Product_Type; }
            set { _Product_Type = value; }
        }
        /// <summary>
        /// The wire name here is BookID, while DC_AttachAccounts_Branch uses BookId. Element names
        /// are case-sensitive, so the two do not match each other, and a mapping between the
        /// classes cannot rely on identical names.
        /// </summary>
        [DataMember]
        public string BookID
        {
            get { return _BookID; }
            set { _BookID = value; }
        }
        [DataMember]
        public string BookName
        {
            get { return _BookName; }
            set { _BookName = value; }
        }
        [DataMember]
        public string Book_Group_Name
        {
            get { return _Book_Group_Name; }
            set { _Book_Group_Name = value; }
        }
        [DataMember]
        public string CIFNo
        {
            get { return _CIFNo; }
            set { _CIFNo = value; }
        }
        [DataMember]
        public string Parent_Deal_No1
        {
            get { return _Parent_Deal_No1; }
            set { _Parent_Deal_No1 = value; }
        }
        [DataMember]
        public string Parent_Deal_No2
        {
            get { return _Parent_Deal_No2; }
            set { _Parent_Deal_No2 = value; }
        }
        [DataMember]
        public string Manual_Rollover_Link_YN
        {
            get { return _Manual_Rollover_Link_YN; }
            set { _Manual_Rollover_Link_YN = value; }
        }
        [DataMember]
        public string Source_Of_Fund
        {
            get { return _Source_Of_Fund; }
            set { _Source_Of_Fund = value; }
        }
        [DataMember]
        public string Product_id
        {
            get { return _Product_id; }
            set { _Product_id = value; }
        }
        [DataMember]
        public string CustomerBookName
        {
            get { return _CustomerBookName; }
            set { _CustomerBookName = value; }
        }
        [DataMember]
        public string AccBranchCode
        {
            get { return _AccBranchCode; }
            set { _AccBranchCode = value; }
        }  
        [DataMember]
        public string PLEDGE_INDICATOR
        {
            get { return _PLEDGE_INDICATOR; }
            set { _PLEDGE_INDICATOR = value; }
        }
        [DataMember]
        public string CDLF_INDICATOR
        {
            get { return _CDLF_INDICATOR; }
            set { _CDLF_INDICATOR = value; }
        } 
    }
    #endregion

    #region AttachAccounts_DealsAccounts
    /// <summary>
    /// Describes one account entry attached to a deal, keyed by Deal_No together with Data_Type and
    /// action fields, with paired who and when fields for each step. It is a separate contract from
    /// DC_AttachAccounts_DealDetails. The two share the member names Deal_No and Product_Type but
    /// no instance, so a deal and its accounts travel as distinct objects that the caller has to
    /// keep in step.
    /// </summary>
    [DataContract]
    public class DC_AttachAccounts_DealsAccounts
    {
        private string _Deal_No;
        /// <summary>
        /// The name Data_Type also appears in DC_AttachAccounts_Common_Data. The two properties are
        /// unrelated at the type level, and each lives only in its own class.
        /// </summary>
        private string _Data_Type;
        private string _Action_No;
        private string _Action_Code;
        private string _AC_Type;
        private string _AC_No;
        private string _FD_No;
        private string _Entry_Ccy;
        /// <summary>
        /// Entry_Amount is text alongside Entry_Ccy. An amount is only meaningful with its currency
        /// string, and the code does no numeric parsing or currency check.
        /// </summary>
        private string _Entry_Amount;
        /// <summary>
        /// Each action (update, check, earmark, release) has a _By and an _At string. They are set
        /// independently, so a record can carry one without the other. Timestamps are strings with
        /// no enforced format.
        /// </summary>
        private string _Updated_By;
        private string _Updated_At;
        private string _Checked_By;
        private string _Checked_At;
        private string _EarMarked_By;
        private string _EarMarked_At;
        private string _Released_By;
        private string _Released_At;
        private string _Remark1;
        private string _Remark2;
        /// <summary>
        /// External_Key and Entry_Key are separate free strings. Nothing here enforces uniqueness
        /// or a link between them.
        /// </summary>
        private string _External_Key;
        private string _Entry_Key;
        /// <summary>
        /// Misc1 to Misc3 are untyped spare slots. Their meaning is set only by the code that fills
        /// and reads them.
        /// </summary>
        private string _Misc1;
        private string _Misc2;
        private string _Misc3;
        private string _Product_Type;
        private string _External_AC_Type;
        private string _AC_Tenor;
        /// <summary>
        /// The bank details are named Bank_Name, Swift_Code and Bank_City here, while the
        /// settlement instruction classes use Bank, Swift_Code and City. Only Swift_Code and
        /// AC_Tenor share a name, so copying account details from an instruction means mapping Bank
        /// to Bank_Name and City to Bank_City by hand.
        /// </summary>
        private string _Bank_Name;
        private string _Swift_Code;
        private string _Bank_City;

        [DataMember]
        public string Deal_No
        {
            get { return _Deal_No; }
            set { _Deal_No = value; }
        }

        [DataMember]
        public string Data_Type
        {
            get { return _Data_Type; }
            set { _Data_Type = value; }
        }

        [DataMember]
        public string Action_No
        {
            get { return _Action_No; }
            set { _Action_No = value; }
        }

        [DataMember]
        public string Action_Code
        {
            get { return _Action_Code; }
            set { _Action_Code = value; }
        }

        [DataMember]
        public string AC_Type
        {
            get { return _AC_Type; }
            set { _AC_Type = value; }
        }

        [DataMember]
        public string AC_No
        {
            get { return _AC_No; }
            set { _AC_No = value; }
        }

        [DataMember]
        public string FD_No
        {
            get { return _FD_No; }
            set { _FD_No = value; }
        }

        [DataMember]
        public string Entry_Ccy
        {
            get { return _Entry_Ccy; }
            set { _Entry_Ccy = value; }
        }

        [DataMember]
        public string Entry_Amount
        {
            get { return _Entry_Amount; }
            set { _Entry_Amount = value; }
        }

        [DataMember]
        public string Updated_By
        {
            get { return _Updated_By; }
            set { _Updated_By = value; }
        }

        [DataMember]
        public string Updated_At
        {
            get { return _Updated_At; }
            set { _Updated_At = value; }
        }

        [DataMember]
        public string Checked_By
        {
            get { return _Checked_By; }
            set { _Checked_By = value; }
        }

        [DataMember]
        public string Checked_At
        {
            get { return _Checked_At; }
            set { _Checked_At = value; }
        }

        [DataMember]
        public string EarMarked_By
        {
            get { return _EarMarked_By; }
            set { _EarMarked_By = value; }
        }

        [DataMember]
        public string EarMarked_At
        {
            get { return _EarMarked_At; }
            set { _EarMarked_At = value; }
        }

        [DataMember]
        public string Released_By
        {
            get { return _Released_By; }
            set { _Released_By = value; }
        }

        [DataMember]
        public string Released_At
        {
            get { return _Released_At; }
            set { _Released_At = value; }
        }

        [DataMember]
        public string Remark1
        {
            get { return _Remark1; }
            set { _Remark1 = value; }
        }

        [DataMember]
        public string Remark2
        {
            get { return _Remark2; }
            set { _Remark2 = value; }
        }

        [DataMember]
        public string External_Key
        {
            get { return _External_Key; }
            set { _External_Key = value; }
        }

        [DataMember]
        public string Entry_Key
        {
            get { return _Entry_Key; }
            set { _Entry_Key = value; }
        }

        [DataMember]
        public string Misc1
        {
            get { return _Misc1; }
            set { _Misc1 = value; }
        }

        [DataMember]
        public string Misc2
        {
            get { return _Misc2; }
            set { _Misc2 = value; }
        }

        [DataMember]
        public string Misc3
        {
            get { return _Misc3; }
            set { _Misc3 = value; }
        }

        [DataMember]
        public string Product_Type
        {
            get { return _Product_Type; }
            set { _Product_Type = value; }
        }

        [DataMember]
        public string External_AC_Type
        {
            get { return _External_AC_Type; }
            set { _External_AC_Type = value; }
        }

        [DataMember]
        public string AC_Tenor
        {
            get { return _AC_Tenor; }
            set { _AC_Tenor = value; }
        }

        [DataMember]
        public string Bank_Name
        {
            get { return _Bank_Name; }
            set { _Bank_Name = value; }
        }

        [DataMember]
        public string Swift_Code
        {
            get { return _Swift_Code; }
            set { _Swift_Code = value; }
        }

        [DataMember]
        public string Bank_City
        {
            get { return _Bank_City; }
            set { _Bank_City = value; }
        }
    }
    #endregion

    #region DC_AttachAccounts_DocumentType
    /// <summary>
    /// Pairs a document type identifier with a format type string. With alphabetical ordering,
    /// Doc_No_Format_Type is written before Id_Doc_Type on the wire.
    /// </summary>
    [DataContract]
    public class DC_AttachAccounts_DocumentType
    {        
        private string _Id_Doc_Type;
        private string _Doc_No_Format_Type;

        [DataMember]
        public string Id_Doc_Type
        {
            get { return _Id_Doc_Type; }
            set { _Id_Doc_Type = value; }
        }

        [DataMember]
        public string Doc_No_Format_Type
        {
            get { return _Doc_No_Format_Type; }
            set { _Doc_No_Format_Type = value; }
        }
    }
    #endregion

    #region DC_AttachAccounts_Check_Collateral
    /// <summary>
    /// Holds one collateral-check row: an option identifier, the OCM_ values and an FD_Number. The
    /// link, its verifier and its verification time are separate strings, so a row can show a link
    /// number with no verifier set.
    /// </summary>
    [DataContract]
    public class DC_AttachAccounts_Check_Collateral
    {        
        private string _OptionID;
        private string _OCM_ID;
        private string _OCM_OD_Account_No;
        /// <summary>
        /// The wire name uses the capitals in OCM_Link_NO exactly as written. A client that sends
        /// OCM_Link_No would not match this member, which would then stay null.
        /// </summary>
        private string _OCM_Link_NO;
        private string _OCM_Link_Verified_By;
        private string _OCM_Link_Verified_At;
        private string _OCM_Reference_No;
        /// <summary>
        /// FD_Number here and FD_No in DC_AttachAccounts_DealsAccounts are different wire names for
        /// separate members, so they do not map onto each other automatically.
        /// </summary>
        private string _FD_Number;

        [DataMember]
        public string OptionID
        {
            get { return _OptionID; }
            set { _OptionID = value; }
        }

        [DataMember]
        public string OCM_ID
        {
            get { return _OCM_ID; }
            set { _OCM_ID = value; }
        }

        [DataMember]
        public string OCM_OD_Account_No
        {
            get { return _OCM_OD_Account_No; }
            set { _OCM_OD_Account_No = value; }
        }

        [DataMember]
        public string OCM_Link_NO
        {
            get { return _OCM_Link_NO; }
            set { _OCM_Link_NO = value; }
        }

        [DataMember]
        public string OCM_Link_Verified_By
        {
            get { return _OCM_Link_Verified_By; }
            set { _OCM_Link_Verified_By = value; }
        }

        [DataMember]
        public string OCM_Link_Verified_At
        {
            get { return _OCM_Link_Verified_At; }
            set { _OCM_Link_Verified_At = value; }
        }
        [DataMember]
        public string OCM_Reference_No
        {
            get { return _OCM_Reference_No; }
            set { _OCM_Reference_No = value; }
        }
        [DataMember]
        public string FD_Number
        {
            get { return _FD_Number; }
            set { _FD_Number = value; }
        }
    }
    #endregion

    #region DC_AttachAccounts_Default_SI_List
    /// <summary>
    /// Shorter listing form of a default settlement instruction. All 17 of its member names also
    /// appear on DC_AttachAccounts_Default_SI, so a list row can be filled from a full instruction
    /// by copying the matching names. Going the other way leaves the extra members of the full
    /// class null.
    /// </summary>
    [DataContract]
    public class DC_AttachAccounts_Default_SI_List
    {
        private string _InstructionID;
        private string _Product;
        private string _Direction;
        private string _SIDefault;
        private string _CustomerId;
        private string _CustomerName;
        private string _SIRule;
        private string _AccountType;
        private string _AccountNo;
        private string _SICurrency;
        private string _AC_Tenor;
        private string _Bank;
        private string _City;
        private string _Swift_Code;
        private string _StartDate;
        private string _EndDate;
        private string _ActivationFlag;

        [DataMember]
        public string InstructionID
        {
            get { return _InstructionID; }
            set { _InstructionID = value; }
        }

        [DataMember]
        public string Product
        {
            get { return _Product; }
            set { _Product = value; }
        }

        [DataMember]
        public string Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }

        [DataMember]
        public string SIDefault
        {
            get { return _SIDefault; }
            set { _SIDefault = value; }
        }

        [DataMember]
        public string CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }

        [DataMember]
        public string CustomerName
        {
            get { return _CustomerName; }
            set { _CustomerName = value; }
        }

        [DataMember]
        public string SIRule
        {
            get { return _SIRule; }
            set { _SIRule = value; }
        }
        
        [DataMember]
        public string AccountType
        {
            get { return _AccountType; }
            set { _AccountType = value; }
        }

        [DataMember]
        public string AccountNo
        {
            get { return _AccountNo; }
            set { _AccountNo = value; }
        }

        [DataMember]
        public string SICurrency
        {
            get { return _SICurrency; }
            set { _SICurrency = value; }
        }

       [DataMember]
        public string AC_Tenor
        {
            get { return _AC_Tenor; }
            set { _AC_Tenor = value; }
        }

        [DataMember]
        public string Bank
        {
            get { return _Bank; }
            set { _Bank = value; }
        }

        [DataMember]
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }

        [DataMember]
        public string Swift_Code
        {
            get { return _Swift_Code; }
            set { _Swift_Code = value; }
        }

        [DataMember]
        public string StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        [DataMember]
        public string EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        [DataMember]
        public string ActivationFlag
        {
            get { return _ActivationFlag; }
            set { _ActivationFlag = value; }
        }
    }
    #endregion

    #region DC_AttachAccounts_Default_SI
    /// <summary>
    /// Full default settlement instruction: the members shared with the list form plus balances,
    /// audit pairs, verification and rejection state, branch codes, intermediary bank values,
    /// facility and broker settlement values. Like every class here it only carries data. Each
    /// status member is a separate string, so a consistent state across them depends on the
    /// producer.
    /// </summary>
    [DataContract]
    public class DC_AttachAccounts_Default_SI
    {
        private string _InstructionID;
        private string _CustomerId;
        private string _SICurrency;
        private string _Product;
        private string _Direction;
        private string _SIDefault;
        private string _AccountNo;
        private string _Bank;
        private string _City;
        private string _StartDate;
        private string _EndDate;
        private string _CustomerName;
        private string _SIRule;
        private string _AccountType;
        /// <summary>
        /// Ledger and available balances are strings. Comparing them, for example to decide a
        /// warning, needs parsing first; comparing them as text would rank "900" above "1000".
        /// </summary>
        private string _LedgerBalance;
        private string _AvailableBalance;
        /// <summary>
        /// WarningFlag, ActivationFlag and the _YN members are text. This class does not derive any
        /// of them from the balances or dates it holds.
        /// </summary>
        private string _WarningFlag;
        /// <summary>
        /// ParentSSID is a plain string. The class keeps no reference to a parent object, so
        /// following the link means a separate lookup by this value.
        /// </summary>
        private string _ParentSSID;
        private string _ActivationFlag;
        private string _Swift_Code;
        private string _AC_Tenor;
        /// <summary>
        /// Created, Updated, Deactivated and Verified each pair an _At with a _By string. Each is
        /// set on its own, and none is stamped automatically by this class.
        /// </summary>
        private string _Created_At;
        private string _Created_By;
        private string _Updated_At;
        private string _Updated_By;
        private string _Deactivated_At;
        private string _Deactivated_By;
        private string _Verified_At;
        private string _Verified_By;
        private string _Reason;
        private string _SI_Direction_Type;
        private string _Branch_Code;
        /// <summary>
        /// Verified_YN, Rejected_YN, Verification_Status and Rejected_Reason are four independent
        /// members. Setting one does not change the others.
        /// </summary>
        private string _Verified_YN;
        private string _SI_TD_Group_No;
        private string _SSI_Branch_Code;
        private string _Intermediary_Bank_Name;
        private string _Intermediary_Bank_Code;
        private string _Intermediary_Bank_Cpty_AC_No;
        private string _CHIP_Code;
        private string _SORT_Code;
        private string _Intermediary_CHIP_Code;
        private string _Intermediary_SORT_Code;
        private string _Facility_Description;
        private string _Facility_Type;
        private string _SI_Account_Name;
        private string _SI_Account_category;
        private string _Rejected_YN;
        private string _Portfolio;
        private string _Facility_link_No;
        private string _BIC_Code;
        /// <summary>
        /// The four Code_95 members are separate strings distinguished only by their last letter.
        /// Alphabetical wire order puts Code_95C first, then Q, R and S.
        /// </summary>
        private string _Code_95Q;
        private string _Code_95R;
        private string _Code_95S;
        private string _Code_95C;
        private string _Broker_Code;
        private string _Broker_Group;
        private string _Broker_Settlement_Bank_Name;
        /// <summary>
        /// The field name ends in lowercase "name", but the serializer uses the property name
        /// Broker_Settlement_Name, so the field's spelling has no effect on the wire.
        /// </summary>
        private string _Broker_Settlement_name;
        private string _Broker_Settlement_Bank_Account;
        private string _Verification_Status;
        private string _Rejected_Reason;

        [DataMember]
        public string InstructionID
        {
            get { return _InstructionID; }
            set { _InstructionID = value; }
        }

        [DataMember]
        public string CustomerId
        {
            get { return _CustomerId; }
            set { _CustomerId = value; }
        }

        [DataMember]
        public string SICurrency
        {
            get { return _SICurrency; }
            set { _SICurrency = value; }
        }

        [DataMember]
        public string Product
        {
            get { return _Product; }
            set { _Product = value; }
        }

        [DataMember]
        public string Direction
        {
            get { return _Direction; }
            set { _Direction = value; }
        }

        [DataMember]
        public string SIDefault
        {
            get { return _SIDefault; }
            set { _SIDefault = value; }
        }

        [DataMember]
        public string AccountNo
        {
            get { return _AccountNo; }
            set { _AccountNo = value; }
        }

        [DataMember]
        public string Bank
        {
            get { return _Bank; }
            set { _Bank = value; }
        }

        [DataMember]
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }

        [DataMember]
        public string StartDate
        {
            get { return _StartDate; }
            set { _StartDate = value; }
        }

        [DataMember]
        public string EndDate
        {
            get { return _EndDate; }
            set { _EndDate = value; }
        }

        [DataMember]
        public string CustomerName
        {
            get { return _CustomerName; }
            set { _CustomerName = value; }
        }

        [DataMember]
        public string SIRule
        {
            get { return _SIRule; }
            set { _SIRule = value; }
        }

        [DataMember]
        public string AccountType
        {
            get { return _AccountType; }
            set { _AccountType = value; }
        }

        [DataMember]
        public string LedgerBalance
        {
            get { return _LedgerBalance; }
            set { _LedgerBalance = value; }
        }

        [DataMember]
        public string AvailableBalance
        {
            get { return _AvailableBalance; }
            set { _AvailableBalance = value; }
        }

        [DataMember]
        public string WarningFlag
        {
            get { return _WarningFlag; }
            set { _WarningFlag = value; }
        }

        [DataMember]
        public string ParentSSID
        {
            get { return _ParentSSID; }
            set { _ParentSSID = value; }
        }

        [DataMember]
        public string ActivationFlag
        {
            get { return _ActivationFlag; }
            set { _ActivationFlag = value; }
        }

        [DataMember]
        public string Swift_Code
        {
            get { return _Swift_Code; }
            set { _Swift_Code = value; }
        }

        [DataMember]
        public string AC_Tenor
        {
            get { return _AC_Tenor; }
            set { _AC_Tenor = value; }
        }

        [DataMember]
        public string Created_At
        {
            get { return _Created_At; }
            set { _Created_At = value; }
        }

        [DataMember]
        public string Created_By
        {
            get { return _Created_By; }
            set { _Created_By = value; }
        }

        [DataMember]
        public string Updated_At
        {
            get { return _Updated_At; }
            set { _Updated_At = value; }
        }

        [DataMember]
        public string Updated_By
        {
            get { return _Updated_By; }
            set { _Updated_By = value; }
        }

        [DataMember]
        public string Deactivated_At
        {
            get { return _Deactivated_At; }
            set { _Deactivated_At = value; }
        }

        [DataMember]
        public string Deactivated_By
        {
            get { return _Deactivated_By; }
            set { _Deactivated_By = value; }
        }

        [DataMember]
        public string Verified_At
        {
            get { return _Verified_At; }
            set { _Verified_At = value; }
        }

        [DataMember]
        public string Verified_By
        {
            get { return _Verified_By; }
            set { _Verified_By = value; }
        }

        [DataMember]
        public string Reason
        {
            get { return _Reason; }
            set { _Reason = value; }
        }

        [DataMember]
        public string SI_Direction_Type
        {
            get { return _SI_Direction_Type; }
            set { _SI_Direction_Type = value; }
        }

        [DataMember]
        public string Branch_Code
        {
            get { return _Branch_Code; }
            set { _Branch_Code = value; }
        }

        [DataMember]
        public string Verified_YN
        {
            get { return _Verified_YN; }
            set { _Verified_YN = value; }
        }
        [DataMember]
        public string SI_TD_Group_No
        {
            get { return _SI_TD_Group_No; }
            set { _SI_TD_Group_No = value; }
        }
        [DataMember]
        public string SSI_Branch_Code
        {
            get { return _SSI_Branch_Code; }
            set { _SSI_Branch_Code = value; }
        }
        [DataMember]
        public string Intermediary_Bank_Name
        {
            get { return _Intermediary_Bank_Name; }
            set { _Intermediary_Bank_Name = value; }
        }
        [DataMember]
        public string Intermediary_Bank_Code
        {
            get { return _Intermediary_Bank_Code; }
            set { _Intermediary_Bank_Code = value; }
        }
        [DataMember]
        public string Intermediary_Bank_Cpty_AC_No
        {
            get { return _Intermediary_Bank_Cpty_AC_No; }
            set { _Intermediary_Bank_Cpty_AC_No = value; }
        }
        [DataMember]
        public string CHIP_Code
        {
            get { return _CHIP_Code; }
            set { _CHIP_Code = value; }
        }
        [DataMember]
        public string SORT_Code
        {
            get { return _SORT_Code; }
            set { _SORT_Code = value; }
        }
        [DataMember]
        public string Intermediary_CHIP_Code
        {
            get { return _Intermediary_CHIP_Code; }
            set { _Intermediary_CHIP_Code = value; }
        }
        [DataMember]
        public string Intermediary_SORT_Code
        {
            get { return _Intermediary_SORT_Code; }
            set { _Intermediary_SORT_Code = value; }
        }
        [DataMember]
        public string Facility_Description
        {
            get { return _Facility_Description; }
            set { _Facility_Description = value; }
        }
        [DataMember]
        public string Facility_Type
        {
            get { return _Facility_Type; }
            set { _Facility_Type = value; }
        }
        [DataMember]
        public string SI_Account_Name
        {
            get { return _SI_Account_Name; }
            set { _SI_Account_Name = value; }
        }
        [DataMember]
        public string SI_Account_category
        {
            get { return _SI_Account_category; }
            set { _SI_Account_category = value; }
        }
        [DataMember]
        public string Rejected_YN
        {
            get { return _Rejected_YN; }
            set { _Rejected_YN = value; }
        }
        [DataMember]
        public string Portfolio
        {
            get { return _Portfolio; }
            set { _Portfolio = value; }
        }
        [DataMember]
        public string Facility_link_No
        {
            get { return _Facility_link_No; }
            set { _Facility_link_No = value; }
        }
        [DataMember]
        public string BIC_Code
        {
            get { return _BIC_Code; }
            set { _BIC_Code = value; }
        }
        [DataMember]
        public string Code_95Q
        {
            get { return _Code_95Q; }
            set { _Code_95Q = value; }
        }
        [DataMember]
        public string Code_95R
        {
            get { return _Code_95R; }
            set { _Code_95R = value; }
        }
        [DataMember]
        public string Code_95S
        {
            get { return _Code_95S; }
            set { _Code_95S = value; }
        }
        [DataMember]
        public string Code_95C
        {
            get { return _Code_95C; }
            set { _Code_95C = value; }
        }
        [DataMember]
        public string Broker_Code
        {
            get { return _Broker_Code; }
            set { _Broker_Code = value; }
        }
        [DataMember]
        public string Broker_Group
        {
            get { return _Broker_Group; }
            set { _Broker_Group = value; }
        }
        [DataMember]
        public string Broker_Settlement_Bank_Name
        {
            get { return _Broker_Settlement_Bank_Name; }
            set { _Broker_Settlement_Bank_Name = value; }
        }
        /// <summary>
        /// The wire name follows this property's spelling, not the field behind it. A rename would
        /// change the contract even though the field stays the same.
        /// </summary>
        [DataMember]
        public string Broker_Settlement_Name
        {
            get { return _Broker_Settlement_name; }
            set { _Broker_Settlement_name = value; }
        }
        [DataMember]
        public string Broker_Settlement_Bank_Account
        {
            get { return _Broker_Settlement_Bank_Account; }
            set { _Broker_Settlement_Bank_Account = value; }
        }

        [DataMember]
        public string Verification_Status
        {
            get { return _Verification_Status; }
            set { _Verification_Status = value; }
        }

        [DataMember]
        public string Rejected_Reason
        {
            get { return _Rejected_Reason; }
            set { _Rejected_Reason = value; }
        }

        
    }
    #endregion

    #region DC_AttachAccounts_Common_Data
    /// <summary>
    /// A generic two-string pair. One instance holds one Data_Type with one Data_Value, so a set of
    /// values under the same type travels as several instances. Alphabetical order writes Data_Type
    /// before Data_Value.
    /// </summary>
    [DataContract]
    public class DC_AttachAccounts_Common_Data
    {
        private string _Data_Type;
        private string _Data_Value;

        [DataMember]
        public string Data_Type
        {
            get { return _Data_Type; }
            set { _Data_Type = value; }
        }

        [DataMember]
        public string Data_Value
        {
            get { return _Data_Value; }
            set { _Data_Value = value; }
        }
    }

    #endregion

    #region AttachAccounts_Branch
    [DataContract]
    public class DC_AttachAccounts_Branch
    {
        private string _BookName;
        private string _BookId;

        [DataMember]
        public string BookName
        {
            get {return _BookName;}
            set {_BookName = value;}
        }
        [DataMember]
        public string BookId
        {
            get {return _BookId;}
            set {_BookId = value;}
        }
    }
    #endregion

    #region AttachAccounts_PledgeCDLFIndicator
    /// <summary>
    /// Carries just the two indicators that also appear on DC_AttachAccounts_DealDetails. It lets
    /// them be sent without the rest of the deal. Alphabetically CDLF_INDICATOR comes before
    /// PLEDGE_INDICATOR.
    /// </summary>
    [DataContract]
    public class DC_AttachAccounts_PledgeCDLFIndicator
    {
        private string _PLEDGE_INDICATOR;
        private string _CDLF_INDICATOR;

        [DataMember]
        public string PLEDGE_INDICATOR
        {
            get {return _PLEDGE_INDICATOR;}
            set {_PLEDGE_INDICATOR = value;}
        }
        [DataMember]
        public string CDLF_INDICATOR
        {
            get {return _CDLF_INDICATOR;}
            set {_CDLF_INDICATOR = value;}
        }
    }
    #endregion

    #region AttachAccounts_AttachAccounts_WalkinCustomerDetails
     /// <summary>
     /// Three document and country strings for a customer entry. Alphabetical order gives
     /// Cust_Country, then Cust_Doc_Id, then Cust_Doc_Type, because Country sorts before Doc and Id
     /// before Type. The extra indentation of this class has no effect on the contract.
     /// </summary>
     [DataContract]
     public class DC_AttachAccounts_WalkinCustomerDetails
        {
            private string _Cust_Doc_Type;
            private string _Cust_Doc_Id;
            private string _Cust_Country;

            [DataMember]
            public string Cust_Doc_Type
            {
                get {return _Cust_Doc_Type;}
                set {_Cust_Doc_Type = value;}
            }
            [DataMember]
            public string Cust_Doc_Id
            {
                get {return _Cust_Doc_Id;}
                set {_Cust_Doc_Id = value;}
            }
            [DataMember]
            public string Cust_Country
            {
                get {return _Cust_Country;}
                set {_Cust_Country = value;}
            }
        }
        #endregion

    #region DC_SI_AC_Lookup_Struct
    /// <summary>
    /// One row of an account-type lookup: identifier, entity, code and description, several code
    /// mappings, a Visibility_Map string, a set of _YN switches and five spare Misc slots. It holds
    /// the row as it is stored and evaluates none of its switches.
    /// </summary>
    [DataContract]
    public class DC_SI_AC_Lookup_Struct
    {
        private string _AC_Type_ID;
        private string _Entity_ID;
        private string _AC_Type_Code;
        private string _AC_Type_Desc;
        private string _Our_Code;
        private string _Our_SubCode;
        private string _Export_Code;
        /// <summary>
        /// Visibility_Map is a single opaque string. Any structure inside it is interpreted by the
        /// code that reads it, not by this class.
        /// </summary>
        private string _Visibility_Map;
        /// <summary>
        /// The _YN members are strings, so callers must compare them against the producer's exact
        /// text. A null value is distinct from either answer and has to be handled explicitly.
        /// </summary>
        private string _AC_No_BasedYN;
        private string _Tenor_BasedYN;
        private string _AC_No_RequiredYN;
        private string _Tenor_RequiredYN;
        private string _Early_Uplift_RequiredYN;
        private string _Residual_RelatedYN;
        private string _ActiveYN;
        /// <summary>
        /// Misc1 to Misc5 are untyped extra slots serialized under these exact names. Their meaning
        /// exists only in the code that writes and reads them.
        /// </summary>
        private string _Misc1;
        private string _Misc2;
        private string _Misc3;
        private string _Misc4;
        private string _Misc5;

        [DataMember]
        public string AC_Type_ID
        {
            get {return _AC_Type_ID;}
            set {_AC_Type_ID = value;}
        }
        [DataMember]
        public string Entity_ID
        {
            get {return _Entity_ID;}
            set {_Entity_ID = value;}
        }
        [DataMember]
        public string AC_Type_Code
        {
            get {return _AC_Type_Code;}
            set {_AC_Type_Code = value;}
        }
        [DataMember]
        public string AC_Type_Desc
        {
            get {return _AC_Type_Desc;}
            set {_AC_Type_Desc = value;}
        }
        [DataMember]
        public string Our_Code
        {
            get {return _Our_Code;}
            set {_Our_Code = value;}
        }
        [DataMember]
        public string Our_SubCode
        {
            get {return _Our_SubCode;}
            set {_Our_SubCode = value;}
        }
        [DataMember]
        public string Export_Code
        {
            get {return _Export_Code;}
            set {_Export_Code = value;}
        }
        [DataMember]
        public string Visibility_Map
        {
            get {return _Visibility_Map;}
            set {_Visibility_Map = value;}
        }
        [DataMember]
        public string AC_No_BasedYN
        {
            get {return _AC_No_BasedYN;}
            set {_AC_No_BasedYN = value;}
        }
        [DataMember]
        public string Tenor_BasedYN
        {
            get {return _Tenor_BasedYN;}
            set {_Tenor_BasedYN = value;}
        }
        [DataMember]
        public string AC_No_RequiredYN
        {
            get {return _AC_No_RequiredYN;}
            set {_AC_No_RequiredYN = value;}
        }
        [DataMember]
        public string Tenor_RequiredYN
        {
            get {return _Tenor_RequiredYN;}
            set {_Tenor_RequiredYN = value;}
        }
        [DataMember]
        public string Early_Uplift_RequiredYN
        {
            get {return _Early_Uplift_RequiredYN;}
            set {_Early_Uplift_RequiredYN = value;}
        }
        [DataMember]
        public string Residual_RelatedYN
        {
            get {return _Residual_RelatedYN;}
            set {_Residual_RelatedYN = value;}
        }
        [DataMember]
        public string ActiveYN
        {
            get {return _ActiveYN;}
            set {_ActiveYN = value;}
        }
        [DataMember]
        public string Misc1
        {
            get {return _Misc1;}
            set {_Misc1 = value;}
        }
        [DataMember]
        public string Misc2
        {
            get {return _Misc2;}
            set {_Misc2 = value;}
        }
        [DataMember]
        public string Misc3
        {
            get {return _Misc3;}
            set {_Misc3 = value;}
        }
        [DataMember]
        public string Misc4
        {
            get {return _Misc4;}
            set {_Misc4 = value;}
        }
        [DataMember]
        public string Misc5
        {
            get {return _Misc5;}
            set {_Misc5 = value;}
        }        
        
    }
    #endregion
}
