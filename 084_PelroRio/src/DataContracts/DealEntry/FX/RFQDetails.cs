/*
 * Carries one FX request-for-quote record across a data-contract boundary as a flat set of
 * auto-properties with no logic of its own. Every property is a DataMember, so
 * DataContractSerializer writes each one under its property name, and because no Order is set, the
 * members are written alphabetically rather than in declaration order. The long, double, DateTime
 * and char members are not nullable. When a value is unset or missing from the incoming XML, they
 * hold 0, DateTime.MinValue or '\0' rather than null. Several date-like values are plain strings
 * and are never parsed here.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// No Name or Namespace is given, so the contract name is the class name and the namespace
    /// comes from the CLR namespace. Renaming or moving the class changes what peers must send.
    /// </summary>
    [DataContract]
    public class RFQDetails
    {
        /// <summary>
        /// A long defaults to 0, so a record built without an ID cannot be told apart from one
        /// whose ID really is 0.
        /// </summary>
        [DataMember]
        public long FR_RFQ_ID { get; set; }

        [DataMember]
        public string FR_Login_ID { get; set; }

        [DataMember]
        public string FR_UserGroup { get; set; }

        /// <summary>
        /// The three timestamps are DateTime, while the value, maturity, spot and window dates
        /// below are strings. Consumers must format and parse those strings themselves.
        /// </summary>
        [DataMember]
        public DateTime FR_Quoted_At { get; set; }

        /// <summary>
        /// The class does not compare this with FR_Quoted_At or FR_Saved_At. Any ordering between
        /// the three timestamps depends on whoever fills them.
        /// </summary>
        [DataMember]
        public DateTime FR_Valid_Till { get; set; }

        [DataMember]
        public DateTime FR_Saved_At { get; set; }

        [DataMember]
        public string FR_Deal_Class { get; set; }

        [DataMember]
        public string FR_Deal_Product { get; set; }

        [DataMember]
        public string FR_Deal_Dir { get; set; }

        [DataMember]
        public string FR_Transaction_Type { get; set; }

        [DataMember]
        public string FR_Rate_Type { get; set; }

        [DataMember]
        public string FR_Deal_Pair { get; set; }

        [DataMember]
        public string FR_CCy1 { get; set; }

        /// <summary>
        /// Amounts use double, so a decimal amount such as 0.1 is stored only approximately.
        /// Arithmetic on these values carries binary rounding.
        /// </summary>
        [DataMember]
        public double FR_CCY1_Amt { get; set; }

        [DataMember]
        public string FR_CCY1_ValueDate { get; set; }

        /// <summary>
        /// This rate is a string, while FR_Cust_Rate, FR_CNTR_Rate, FR_CVR_Rate and FR_SM_Rate are
        /// doubles. Copying between them needs explicit conversion and format handling.
        /// </summary>
        [DataMember]
        public string FR_Deal_Rate { get; set; }

        [DataMember]
        public string FR_CCY2 { get; set; }

        [DataMember]
        public double FR_CCY2_Amt { get; set; }

        [DataMember]
        public string FR_CCY2_ValueDate { get; set; }

        [DataMember]
        public string FR_Option_Days { get; set; }

        [DataMember]
        public string FR_Fixing_Date { get; set; }

        [DataMember]
        public string FR_Fwd_Days { get; set; }

        [DataMember]
        public string FR_Maturity_Date { get; set; }

        [DataMember]
        public string FR_Mkt_Pts { get; set; }

        [DataMember]
        public string FR_Mkt_Fwd { get; set; }

        [DataMember]
        public string FR_Profit_Pts { get; set; }

        [DataMember]
        public string FR_Spot_Date { get; set; }

        /// <summary>
        /// IsRequired is left false, so if the sender omits this element, deserialization leaves it
        /// at 0 instead of failing.
        /// </summary>
        [DataMember]
        public long FR_Book_ID { get; set; }

        [DataMember]
        public string FR_Profit_Centre { get; set; }

        [DataMember]
        public long FR_MRM_ID { get; set; }

        [DataMember]
        public string FR_Time_Option_YN { get; set; }

        [DataMember]
        public string FR_Window_Start_Date { get; set; }

        [DataMember]
        public string FR_Window_End_Date { get; set; }

        /// <summary>
        /// Stored as a long, so any leading zeros in the source text are not kept.
        /// </summary>
        [DataMember]
        public long FR_Cust_PAN { get; set; }

        [DataMember]
        public string FR_Cust_Name { get; set; }

        [DataMember]
        public string FR_RM_ID { get; set; }

        [DataMember]
        public string FR_Value_Date { get; set; }

        [DataMember]
        public string FR_Trade_Date { get; set; }

        [DataMember]
        public string FR_Product_Acronym { get; set; }

        [DataMember]
        public string FR_GU_ID { get; set; }

        [DataMember]
        public string FR_DealonPhone_Type { get; set; }

        [DataMember]
        public string FR_DealonPhone_Name { get; set; }

        [DataMember]
        public string FR_Remarks { get; set; }

        /// <summary>
        /// The Cust, CNTR and CVR groups each repeat the same five figures: Rate, SBSPOT, TTSPOT,
        /// ALLinFarSwap and ALLinNearSwap. The SM group below follows the same shape with margin
        /// fields.
        /// </summary>
        [DataMember]
        public double FR_Cust_Rate { get; set; }

        [DataMember]
        public double FR_Cust_SBSPOT { get; set; }

        [DataMember]
        public double FR_Cust_TTSPOT { get; set; }

        [DataMember]
        public double FR_Cust_ALLinFarSwap { get; set; }

        [DataMember]
        public double FR_Cust_ALLinNearSwap { get; set; }

        [DataMember]
        public double FR_CNTR_Rate { get; set; }

        [DataMember]
        public double FR_CNTR_SBSPOT { get; set; }

        [DataMember]
        public double FR_CNTR_TTSPOT { get; set; }

        [DataMember]
        public double FR_CNTR_ALLinFarSwap { get; set; }

        [DataMember]
        public double FR_CNTR_ALLinNearSwap { get; set; }

        [DataMember]
        public double FR_CVR_Rate { get; set; }

        [DataMember]
        public double FR_CVR_SBSPOT { get; set; }

        [DataMember]
        public double FR_CVR_TTSPOT { get; set; }

        [DataMember]
        public double FR_CVR_ALLinFarSwap { get; set; }

        [DataMember]
        public double FR_CVR_ALLinNearSwap { get; set; }

        [DataMember]
        public double FR_SM_Rate { get; set; }

        [DataMember]
        public double FR_SM_SBMargin { get; set; }

        [DataMember]
        public double FR_SM_SPOTMargin { get; set; }

        [DataMember]
        public double FR_SM_FarSwapMargin { get; set; }

        [DataMember]
        public double FR_SM_NearSwapMargin { get; set; }

        [DataMember]
        public double FR_SB_Funding { get; set; }

        [DataMember]
        public long FR_Trxn_ID { get; set; }

        [DataMember]
        public long FR_Package_ID { get; set; }

        [DataMember]
        public double FR_Limit_AfterDeal { get; set; }

        [DataMember]
        public long FR_Limit_ID { get; set; }

        [DataMember]
        public double FR_Limit_Assigned { get; set; }

        [DataMember]
        public double FR_Limit_BeforeDeal { get; set; }

        [DataMember]
        public double FR_USD_Eqvi { get; set; }

        [DataMember]
        public double FR_THB_Eqvi { get; set; }

        [DataMember]
        public long FR_Entity_ID { get; set; }

        [DataMember]
        public string FR_UnderlyingYN { get; set; }

        /// <summary>
        /// The member name is the serialized element name, so its spelling has to match the peer's
        /// contract exactly. Correcting it would break existing messages.
        /// </summary>
        [DataMember]
        public string FR_UderlyingPurpose { get; set; }

        /// <summary>
        /// From here the pair 1, pair 2 and cross-currency groups follow one pattern of SB, TT,
        /// NEARSWAP and FARSWAP suffixes. Only SB and TT exist for the cross-currency and
        /// accounting groups.
        /// </summary>
        [DataMember]
        public double FR_CCY_PAIR_1_COVER_SB { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_1_COVER_TT { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_1_COVER_NEARSWAP { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_1_COVER_FARSWAP { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_1_COUNTER_SB { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_1_COUNTER_TT { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_1_COUNTER_NEARSWAP { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_1_COUNTER_FARSWAP { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_2_COVER_SB { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_2_COVER_TT { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_2_COVER_NEARSWAP { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_2_COVER_FARSWAP { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_2_COUNTER_SB { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_2_COUNTER_TT { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_2_COUNTER_NEARSWAP { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_2_COUNTER_FARSWAP { get; set; }

        [DataMember]
        public double FR_CROSS_CCY_COUNTER_SB { get; set; }

        [DataMember]
        public double FR_CROSS_CCY_COUNTER_TT { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_1_ACCOUNTING_SB { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_1_ACCOUNTING_TT { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_2_ACCOUNTING_SB { get; set; }

        [DataMember]
        public double FR_CCY_PAIR_2_ACCOUNTING_TT { get; set; }

        [DataMember]
        public double FR_CROSS_CCY_ACCOUNTING_SB { get; set; }

        [DataMember]
        public double FR_CROSS_CCY_ACCOUNTING_TT { get; set; }

        [DataMember]
        public double FR_CustomerAllinRate { get; set; }

        [DataMember]
        public double FR_CoverAllinRate { get; set; }

        [DataMember]
        public double FR_CounterAllinRate { get; set; }

        [DataMember]
        public string FR_AllocationCode { get; set; }

        /// <summary>
        /// These members and the ones after them drop the FR_ prefix. Their element names are
        /// exactly as written, so code that matches on a prefix will miss them.
        /// </summary>
        [DataMember]
        public string ExceptionMode { get; set; }

        [DataMember]
        public string ExceptionDescription { get; set; }

        [DataMember]
        public string ExceptionType { get; set; }

        /// <summary>
        /// A char set to nothing is '\0', which the serializer still writes out as a value, so
        /// absent and explicitly empty cannot be told apart.
        /// </summary>
        [DataMember]
        public char ExceptionOverrideYN { get; set; }

        [DataMember]
        public char Deal_Audit { get; set; }

        /// <summary>
        /// This is a separate member from FR_Trxn_ID and FR_Package_ID. Nothing here links them,
        /// and it defaults to 0 until assigned.
        /// </summary>
        [DataMember]
        public long Deal_No { get; set; }

        /// <summary>
        /// Not nullable-aware beyond being a string: an unset value is null, and
        /// DataContractSerializer writes it as a nil element rather than leaving it out.
        /// </summary>
        [DataMember]
        public string FR_Quoted_By { get; set; }
    }
}
