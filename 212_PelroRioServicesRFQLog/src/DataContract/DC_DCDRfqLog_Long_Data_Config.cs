/*
 * Repeats DC_DCDRfqLog_Long_Data member for member under a different class name. That gives it a
 * different default data contract name, so XML written for one type is not read as the other even
 * though their elements match. The only type difference is Option_Start_Date1, which is nullable
 * here. Every property is a [DataMember] without Order or IsRequired, so elements are written
 * alphabetically and missing ones read as type defaults. The class only holds values and has no
 * behaviour.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLog.DataContract {
    [DataContract]
    public class DC_DCDRfqLog_Long_Data_config {
        /// <summary>
        /// dealnum, RFQ_ID and the other long members are non-nullable, so an absent element reads
        /// as 0 and cannot be told apart from a stored 0.
        /// </summary>
        [DataMember]
        public long dealnum {
            get;
            set;
        }

        /// <summary>
        /// Quoted_at and the later Quoted_At are distinct members because data member names are
        /// case-sensitive. Each is serialized under its own element, and each is null until set.
        /// </summary>
        [DataMember]
        public DateTime? Quoted_at {
            get;
            set;
        }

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

        /// <summary>
        /// The option and deposit dates are nullable, so an unset date reads as null rather than
        /// DateTime.MinValue.
        /// </summary>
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
        /// Rates and amounts are floats, about seven significant digits: a rate of 1.23456789 is
        /// held as roughly 1.234568.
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

        [DataMember]
        public string Input_Tenure {
            get;
            set;
        }

        /// <summary>
        /// Deposit_Days and Option_Days are stored as given. This class does not compute them from
        /// the start, end or expiry dates.
        /// </summary>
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
        /// Default_Spread_YN is a plain string, so any text is accepted.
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
        /// Option_Start_Date1 is nullable here but non-nullable in DC_DCDRfqLog_Long_Data. Copying
        /// from this class to that one needs a value for the null case, while copying the other way
        /// always yields a date, possibly DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime? Option_Start_Date1 {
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

        /// <summary>
        /// A float left unset reads as 0, so a genuine zero delta looks the same as one that was
        /// never supplied.
        /// </summary>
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
        /// The ID and name pairs for entity, book, dealer, RM and customer are set separately.
        /// Nothing here checks that they agree.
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

        [DataMember]
        public string Acknowledged_By {
            get;
            set;
        }

        /// <summary>
        /// Acknowledged_At and Authorised_At are nullable and independent of their _By strings.
        /// </summary>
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
        /// RFQ_Misc5 holds a single char and is '\0' when absent, unlike the string RFQ_Misc1 to
        /// RFQ_Misc4.
        /// </summary>
        [DataMember]
        public char RFQ_Misc5 {
            get;
            set;
        }

        /// <summary>
        /// Declared last, but written in alphabetical position because no Order is given.
        /// </summary>
        [DataMember]
        public string Product_Name {
            get;
            set;
        }
    }
}
