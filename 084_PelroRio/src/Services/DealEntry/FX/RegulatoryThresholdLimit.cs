/*
 * Defines the request and response contracts for a regulatory limit check on an FX deal. The
 * request describes the deal, its amounts and dates, the customer and the user, and the response
 * reports the template, control level, applicable limit, a success flag and a failure reason.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.DealEntry.FX
{
    /// <summary>
    /// Request for one check; the FL_ members hold a second set of direction, currencies, amounts
    /// and tenor next to the main deal fields.
    /// </summary>
    [DataContract]
    public class RegulatoryLimit_Req
    {

        /// <summary>
        /// The YN and direction flags are single char values, which read as '\0' when the sender
        /// leaves them unset, while FL_BankDirection is a string, so the two directions are not
        /// interchangeable in type.
        /// </summary>
        [DataMember]
        public char BankDirection
        {
            get;
            set;
        }
        [DataMember]
        public string CcyPair
        {
            get;
            set;
        }
        [DataMember]
        public string NotionalCcy
        {
            get;
            set;
        }
        /// <summary>
        /// Amounts travel as double, so decimal values such as 0.1 are held only approximately.
        /// </summary>
        [DataMember]
        public double NotionalAmount
        {
            get;
            set;
        }
        [DataMember]
        public Int32 CustomerID
        {
            get;
            set;
        }
        [DataMember]
        public string Product
        {
            get;
            set;
        }
        [DataMember]
        public string DealEvent
        {
            get;
            set;
        }
        /// <summary>
        /// TradeDate, MaturityDate, SpotDate and BizDate are strings, so the contract checks no
        /// format and both sides must use the same date layout.
        /// </summary>
        [DataMember]
        public string TradeDate
        {
            get;
            set;
        }
        [DataMember]
        public string MaturityDate
        {
            get;
            set;
        }
        [DataMember]
        public string SpotDate
        {
            get;
            set;
        }
        [DataMember]
        public string PurposeCode
        {
            get;
            set;
        }
        [DataMember]
        public char UnderlyingYN
        {
            get;
            set;
        }
        [DataMember]
        public long EntityID
        {
            get;
            set;
        }
        [DataMember]
        public string TransactionID
        {
            get;
            set;
        }
        [DataMember]
        public char UpdateYN
        {
            get;
            set;
        }
        [DataMember]
        public string LoginID
        {
            get;
            set;
        }
        [DataMember]
        public string BizDate
        {
            get;
            set;
        }
        [DataMember]
        public double Notional2
        {
            get;
            set;
        }
        [DataMember]
        public char Swap_YN
        {
            get;
            set;
        }
        [DataMember]
        public char Swap_Leg_NF
        {
            get;
            set;
        }
        [DataMember]
        public string FL_BankDirection
        {
            get;
            set;
        }
        [DataMember]
        public string FL_Ccy1
        {
            get;
            set;
        }
        [DataMember]
        public string FL_Ccy2
        {
            get;
            set;
        }
        [DataMember]
        public double FL_CcyAmount1
        {
            get;
            set;
        }
        [DataMember]
        public double FL_CcyAmount2
        {
            get;
            set;
        }
        [DataMember]
        public string FL_Tenor
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Reply for the check; SuccessfullYN is a char flag and FailedReason carries text, and any
    /// member left unfilled reads as null or '\0'.
    /// </summary>
    [DataContract]
    public class RegulatoryLimit_Resp
    {
        [DataMember]
        public string TemplateID
        {
            get;
            set;
        }
        [DataMember]
        public string FieldName
        {
            get;
            set;
        }
        [DataMember]
        public string ControlLevel
        {
            get;
            set;
        }

        [DataMember]
        public string LimitApplicable
        {
            get;
            set;
        }

        [DataMember]
        public char SuccessfullYN
        {
            get;
            set;
        }
        [DataMember]
        public string FailedReason
        {
            get;
            set;
        }
        [DataMember]
        public string UserGroup
        {
            get;
            set;
        }
        [DataMember]
        public string UserId
        {
            get;
            set;
        }
    }
}
