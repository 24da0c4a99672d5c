/*
 * Carries one full request-for-quote log record as a data contract: every public auto-property is
 * a [DataMember], so DataContractSerializer writes and reads each one under its exact property
 * name. No member sets Order or IsRequired. Elements are therefore written in alphabetical order
 * of name, not declaration order, and any element missing on read leaves its property at the type
 * default. The class holds no logic and no shared state. Values are read back exactly as whoever
 * fills the object set them.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLog.DataContract {
    [DataContract]
    public class DC_DCDRfqLog_Long_Data {
        /// <summary>
        /// dealnum is a non-nullable long, so an absent element reads as 0, and a real deal number
        /// of 0 cannot be told apart from no value.
        /// </summary>
        [DataMember]
        public long dealnum {
            get;
            set;
        }

        /// <summary>
        /// Quoted_at and Quoted_At further down differ only in case. Data member names are
        /// case-sensitive, so they are two separate elements, and setting one leaves the other
        /// null.
        /// </summary>
        [DataMember]
        public DateTime? Quoted_at {
            get;
            set;
        }

        /// <summary>
        /// Nullable dates such as this one read as null when their element is missing, unlike
        /// Option_Start_Date1, which cannot be null.
        /// </summary>
        [DataMember]
        public DateTime? Valid_Till {
            get;
            set;
        }

        [DataMember]
        public DateTime? Saved_At {
            get;
            set;
        }

        [DataMember]
        public DateTime? Option_Start_Date {
            get;
            set;
        }

        [DataMember]
        public DateTime? Option_Expiry_Date {
            get;
            set;
        }

        [DataMember]
        public DateTime? Deposit_Start_Date {
            get;
            set;
        }

        [DataMember]
        public DateTime? Deposit_End_Date {
            get;
            set;
        }

        [DataMember]
        public long RFQ_ID {
            get;
            set;
        }

        [DataMember]
        public string Login_ID {
            get;
            set;
        }

        [DataMember]
        public DateTime? Quoted_At {
            get;
            set;
        }

        [DataMember]
        public string Deposit_Ccy {
            get;
            set;
        }

        [DataMember]
        public string Alternate_Ccy {
            get;
            set;
        }

        /// <summary>
        /// Rates and amounts are single-precision floats, which keep about seven significant
        /// digits: 12345678.9 is held as 12345679, and 0.1 is not exact.
        /// </summary>
        [DataMember]
        public float Strike_Rate {
            get;
            set;
        }

        [DataMember]
        public float Spot_Rate {
            get;
            set;
        }

        /// <summary>
        /// Input_Tenure is free text held beside the numeric Deposit_Days, and nothing in this
        /// class keeps the two consistent.
        /// </summary>
        [DataMember]
        public string Input_Tenure {
            get;
            set;
        }

        [DataMember]
        public long Deposit_Days {
            get;
            set;
        }

        [DataMember]
        public string Option_Class {
            get;
            set;
        }

        /// <summary>
        /// Input_Principal is a string and Principal_Amt is a float. The class does not derive one
        /// from the other, so each must be set on its own.
        /// </summary>
        [DataMember]
        public string Input_Principal {
            get;
            set;
        }

        [DataMember]
        public float Principal_Amt {
            get;
            set;
        }

        [DataMember]
        public float Enhanced_Yield_PA {
            get;
            set;
        }

        [DataMember]
        public float Tax_Rate_PC {
            get;
            set;
        }

        [DataMember]
        public float Tax_Amt {
            get;
            set;
        }

        /// <summary>
        /// Default_Spread_YN is a plain string, so any text is accepted here, not just a yes/no
        /// value.
        /// </summary>
        [DataMember]
        public string Default_Spread_YN {
            get;
            set;
        }

        [DataMember]
        public float Spread_PA {
            get;
            set;
        }

        [DataMember]
        public float Spread_Amt {
            get;
            set;
        }

        [DataMember]
        public string Remark_Txt {
            get;
            set;
        }

        [DataMember]
        public string Target_Solve_Field {
            get;
            set;
        }

        [DataMember]
        public string Deal_Pair {
            get;
            set;
        }

        /// <summary>
        /// Option_Start_Date1 is a non-nullable DateTime, so a missing element leaves
        /// DateTime.MinValue rather than null. DC_DCDRfqLog_Long_Data_config declares the same
        /// member as nullable, so copying from that class into this one must decide what to store
        /// when the source is null.
        /// </summary>
        [DataMember]
        public DateTime Option_Start_Date1 {
            get;
            set;
        }

        [DataMember]
        public float IR1_Call_Ccy_PA {
            get;
            set;
        }

        [DataMember]
        public float IR2_Put_Ccy_PA {
            get;
            set;
        }

        [DataMember]
        public float Volatility_PA {
            get;
            set;
        }

        [DataMember]
        public float Premium_PC {
            get;
            set;
        }

        [DataMember]
        public float Delta_PC {
            get;
            set;
        }

        [DataMember]
        public float Delta_Amt {
            get;
            set;
        }

        [DataMember]
        public float Delta_GO_LCY_Amt {
            get;
            set;
        }

        [DataMember]
        public float Delta_USD_Amt {
            get;
            set;
        }

        [DataMember]
        public float Deposit_USD_Amt {
            get;
            set;
        }

        [DataMember]
        public float Option_USD_Amt {
            get;
            set;
        }

        [DataMember]
        public float Profit_USD_Amt {
            get;
            set;
        }

        [DataMember]
        public float Board_Rate_PA {
            get;
            set;
        }

        [DataMember]
        public long Option_Days {
            get;
            set;
        }

        [DataMember]
        public float Repayment1_Amt {
            get;
            set;
        }

        [DataMember]
        public float Repayment2_Amt {
            get;
            set;
        }

        [DataMember]
        public float Internal_Cost_PA {
            get;
            set;
        }

        [DataMember]
        public string Entity_Name {
            get;
            set;
        }

        /// <summary>
        /// Each *_ID long is paired with a *_Name string. The two are set independently, and
        /// nothing here checks that they refer to the same thing.
        /// </summary>
        [DataMember]
        public long Entity_ID {
            get;
            set;
        }

        [DataMember]
        public string Book_Name {
            get;
            set;
        }

        [DataMember]
        public long Book_ID {
            get;
            set;
        }

        [DataMember]
        public string Dealer_Name {
            get;
            set;
        }

        [DataMember]
        public long Dealer_ID {
            get;
            set;
        }

        [DataMember]
        public string RM_Name {
            get;
            set;
        }

        [DataMember]
        public long RM_ID {
            get;
            set;
        }

        [DataMember]
        public string Customer_Name {
            get;
            set;
        }

        [DataMember]
        public long Customer_ID {
            get;
            set;
        }

        [DataMember]
        public string User_Action {
            get;
            set;
        }

        [DataMember]
        public string User_Prompt {
            get;
            set;
        }

        [DataMember]
        public string Record_Status {
            get;
            set;
        }

        /// <summary>
        /// The _By strings and the nullable _At dates are independent, so a name with a null time,
        /// or the reverse, is accepted.
        /// </summary>
        [DataMember]
        public string Acknowledged_By {
            get;
            set;
        }

        [DataMember]
        public DateTime? Acknowledged_At {
            get;
            set;
        }

        [DataMember]
        public string Authorised_By {
            get;
            set;
        }

        [DataMember]
        public DateTime? Authorised_At {
            get;
            set;
        }

        [DataMember]
        public string RFQ_Misc1 {
            get;
            set;
        }

        [DataMember]
        public string RFQ_Misc2 {
            get;
            set;
        }

        [DataMember]
        public string RFQ_Misc3 {
            get;
            set;
        }

        [DataMember]
        public string RFQ_Misc4 {
            get;
            set;
        }

        /// <summary>
        /// RFQ_Misc5 is a char, unlike the string RFQ_Misc1 to RFQ_Misc4. It holds exactly one
        /// UTF-16 code unit and is '\0' when absent.
        /// </summary>
        [DataMember]
        public char RFQ_Misc5 {
            get;
            set;
        }

        /// <summary>
        /// Product_Name is declared last, but with no Order set, its position in serialized output
        /// follows the alphabetical order of member names.
        /// </summary>
        [DataMember]
        public string Product_Name {
            get;
            set;
        }
    }
}
