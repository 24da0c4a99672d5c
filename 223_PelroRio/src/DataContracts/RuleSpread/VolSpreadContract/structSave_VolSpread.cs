/*
 * Declares three serializable types with no shared state and no behaviour. structSave_VolSpread is
 * a row of currency, product, priority, key, code, band, rule and audit fields, mostly strings,
 * with doubles for the spreads. DCVolSpreadData is a similar row with Int64 ids, text priorities
 * and spreads, and DateTime validity. FillCustomerControlResponse is a customer code and ID pair.
 * None sets Order or Name, so property names fix the wire names and each type is written in name
 * order.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.RuleSpread.VolSpreadContract
{
    /// <summary>
    /// structSave_VolSpread. using to pass Dealgrid data details
    /// </summary>
    [DataContract]
    public class structSave_VolSpread
    {
        [DataMember]
        public Boolean Chk { get; set; }

        /// <summary>
        /// SEID is a long, the same type as VSId and VTId in DCVolSpreadData, so copying between
        /// them needs no conversion.
        /// </summary>
        [DataMember]
        public long SEID { get; set; }

        [DataMember]
        public string CCY { get; set; }

        [DataMember]
        public string PROD  { get; set; }

        /// <summary>
        /// MANPRTY and SYSPRTY are Int32 here, but DCVolSpreadData holds ManualPriority and SysPrty
        /// as strings, so moving values between the two needs parsing or formatting.
        /// </summary>
        [DataMember]
        public Int32 MANPRTY { get; set; }

        [DataMember]
        public string CUSTKEY { get; set; }

        [DataMember]
        public string CUSTCODE { get; set; }

        [DataMember]
        public string DEALERKEY { get; set; }

        [DataMember]
        public string DEALERCODE { get; set; }

        [DataMember]
        public string BOOKKEY { get; set; }

        [DataMember]
        public string BOOKCODE { get; set; }

        /// <summary>
        /// ASKSPD, MIDSPD and SSPRD are double, whereas DCVolSpreadData carries Ask_Spread and
        /// Mid_Spread as text.
        /// </summary>
        [DataMember]
        public double ASKSPD { get; set; }

        [DataMember]
        public double MIDSPD { get; set; }

        [DataMember]
        public double SSPRD { get; set; }

        [DataMember]
        public string CCYPAIR { get; set; }

        [DataMember]
        public string NOTBAND { get; set; }

        [DataMember]
        public string DELTABAND { get; set; }

        [DataMember]
        public string MATBAND { get; set; }

        [DataMember]
        public Int32 SYSPRTY { get; set; }

        [DataMember]
        public string RULE { get; set; }

        [DataMember]
        public string CUSTTYPE { get; set; }

        /// <summary>
        /// STARTDATE, ENDDATE, EnteredAt and CheckedAt are strings, so no date parsing or format
        /// check happens in this class.
        /// </summary>
        [DataMember]
        public string STARTDATE { get; set; }

        [DataMember]
        public string ENDDATE { get; set; }

        [DataMember]
        public string YLDBAND { get; set; }


        [DataMember]
        public string EnteredBy { get; set; }

        [DataMember]
        public string EnteredAt { get; set; }
 
        [DataMember]
        public string CheckedBy { get; set; }

        [DataMember]
        public string CheckedAt { get; set; }

        /// <summary>
        /// True, if user has no duplicate condition entry permission and
        ///         there is a duplicate or overlapping condition existing for the user entered condition
        /// </summary>
        [DataMember]
        public string DisableEntry { get; set; }

        [DataMember]
        public long EntityID { get; set; }
    }

    /// <summary>
    /// Holds much of the same kind of data as structSave_VolSpread but with other member names and
    /// types, for example DealerKey rather than DEALERKEY and string rather than Int32 priorities.
    /// </summary>
    [DataContract]
    public class DCVolSpreadData
    {
        [DataMember]
        public Int64 VTId { get; set; }
        [DataMember]
        public bool CheckBoxStatus { get; set; }
        [DataMember]
        public Int64 VSId { get; set; }
        [DataMember]
        public string SysPrty { get; set; }
        [DataMember]
        public string ManualPriority { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string CKey { get; set; }
        [DataMember]
        public string CustomerCode { get; set; }
        [DataMember]
        public string DealerKey { get; set; }
        [DataMember]
        public string DealerCode { get; set; }
        [DataMember]
        public string BookKey { get; set; }
        [DataMember]
        public string BookCode { get; set; }
        [DataMember]
        public string DepositCurrency { get; set; }
        [DataMember]
        public string CurrencyPair { get; set; }
        [DataMember]
        public string MaturityBand { get; set; }
        [DataMember]
        public string NotionalBand { get; set; }
        [DataMember]
        public string DeltaBand { get; set; }
        [DataMember]
        public string ValidityTime { get; set; }
        [DataMember]
        public string Ask_Spread { get; set; }
        [DataMember]
        public string Mid_Spread { get; set; }
        [DataMember]
        public string ExceptionType { get; set; }
        [DataMember]
        public string Remarks { get; set; }
        [DataMember]
        public string Customer_Type { get; set; }
        [DataMember]
        public string PermissionMask { get; set; }
        [DataMember]
        public string Accredited_Investor_YN { get; set; }
        [DataMember]
        public string Cust_Dormancy_Period { get; set; }
        /// <summary>
        /// ValidFrom and ValidTo are non-nullable DateTime, so a row built without them holds
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ValidFrom { get; set; }
        [DataMember]
        public DateTime ValidTo { get; set; }
    }
  


    /// <summary>
    /// Pairs a customer code with a customer ID, both as text.
    /// </summary>
    [DataContract]
    public class FillCustomerControlResponse
    {
        [DataMember]
        public string CustomerCode { get; set; }

        [DataMember]
        public string CustomerID { get; set; }
    }
}
