/*
 * Defines the serializable shapes that the order blotter side of the bonds order entry service
 * sends and receives, each a plain set of auto-properties with no logic of its own. Values are
 * filled and read by the service code and its callers, so the types themselves enforce no ranges
 * and no order of calls. Most values travel as strings, numbers and many dates included, which
 * leaves any parsing to the receiving side. Only a handful of members are DateTime or float, and
 * only OnScreenNotification marks its members as required.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
    /// <summary>
    /// No DataMember in this class sets a Name, so each property name is also the element name on
    /// the wire. Renaming one, including the lowercase objectcode, changes the contract, and
    /// callers still sending the old name would no longer fill it.
    /// </summary>
    [DataContract]
    public class PelroRio_LockOrderDetails
    {
        [DataMember]
        public string ObjectType { get; set; }

        [DataMember]
        public string objectcode { get; set; }

        [DataMember]
        public string ObjectID { get; set; }

        /// <summary>
        /// LockedAt is a non-nullable DateTime. If the element is missing on input,
        /// DataContractSerializer leaves it at default(DateTime), 0001-01-01, so a null check
        /// cannot detect an absent lock time.
        /// </summary>
        [DataMember]
        public DateTime LockedAt { get; set; }

        [DataMember]
        public string LockedBy { get; set; }

        [DataMember]
        public string LockedIP { get; set; }

        [DataMember]
        public string LockType { get; set; }
    }

    [DataContract]
    public class PelroRio_Get_TemplateTbl_Values
    {
        [DataMember]
        public string REDEMP_CRNCY { get; set; }

        [DataMember]
        public string CALLABLE { get; set; }

        [DataMember]
        public string CALC_MATURITY { get; set; }

        [DataMember]
        public string DUAL_CRNCY { get; set; }

        [DataMember]
        public string Rebate { get; set; }

        [DataMember]
        public string BOND_TYPE { get; set; }

        [DataMember]
        public string LTV_Perc { get; set; }

        [DataMember]
        public string MTY_TYP { get; set; }

        [DataMember]
        public string Reoffer_Price { get; set; }

        [DataMember]
        public string CALC_TYP_DES { get; set; }

        [DataMember]
        public string PCT_PAR_QUOTED { get; set; }

        [DataMember]
        public string PX_DIRTY_CLEAN { get; set; }

        [DataMember]
        public string NXT_REFIX_DT { get; set; }

        [DataMember]
        public string LTV2_Perc { get; set; }

        /// <summary>
        /// FIRST_SETTLE_DT is the one DateTime in this template row. NXT_REFIX_DT and
        /// Retap_SettlDate are strings, so their text format is whatever the sender produced.
        /// </summary>
        [DataMember]
        public DateTime FIRST_SETTLE_DT { get; set; }

        [DataMember]
        public string Series { get; set; }

        [DataMember]
        public string MARKET_SECTOR_DES { get; set; }

        [DataMember]
        public string Retap_SettlDate { get; set; }
    }

    [DataContract]
    public class Entity_Details
    {
        [DataMember]
        public string Entity_Code { get; set; }
    }

    [DataContract]
    public class NMID_BSDirection
    {
        [DataMember]
        public string Note_Master_Id { get; set; }

        [DataMember]
        public string RFQ_BuySell { get; set; }
    }

    [DataContract]
    public class WTM_Codes
    {
        [DataMember]
        public string WTM_Code { get; set; }
    }

    [DataContract]
    public class MinNominalAndIncrementAmount
    {
        [DataMember]
        public string Min_Nominal { get; set; }

        [DataMember]
        public string Min_Increment { get; set; }
    }

    public class PelroRio_GET_RFQ_Response
    {
        [DataMember]
        public string RFQ_CashOrderQuantity { get; set; }

        [DataMember]
        public string RFQ_InternalOrderID { get; set; }

        [DataMember]
        public string RFQ_LastQuantity { get; set; }

        [DataMember]
        public string RFQ_OrdStatus { get; set; }

        /// <summary>
        /// The two timestamps are typed DateTime, while quantities, status and bid and offer prices
        /// stay strings and reach the caller unparsed.
        /// </summary>
        [DataMember]
        public DateTime RFQ_Created_At { get; set; }

        [DataMember]
        public string RFQ_Created_By { get; set; }

        [DataMember]
        public DateTime RFQ_SettlmentDate { get; set; }

        [DataMember]
        public string RFQ_Bid_Price { get; set; }

        [DataMember]
        public string RFQ_Offer_Price { get; set; }
    }

    [DataContract]
    public class PelroRio_Bonds_FillRM_usingCustomer
    {
        [DataMember]
        public string dealername { get; set; }

        [DataMember]
        public string dealerid { get; set; }
    }

    [DataContract]
    public class PelroRio_Customer_Group
    {
        [DataMember]
        public string CustomerType { get; set; }
    }

    [DataContract]
    public class OnscreenNotificationDetails
    {
        [DataMember]
        public string ONA_Action_Name { get; set; }

        [DataMember]
        public string ONA_Deal_NO { get; set; }

        [DataMember]
        public string Entity_Name { get; set; }

        [DataMember]
        public string ONA_Updated_At { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

        /// <summary>
        /// Nominal_Amount is a float, which holds about 7 significant digits. For example,
        /// 12345678.9 is stored as 12345679, so large nominals can lose their low digits in
        /// transit.
        /// </summary>
        [DataMember]
        public float Nominal_Amount { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public string RM_Name { get; set; }

        [DataMember]
        public string BondCcy { get; set; }
    }

    [DataContract]
    public class OnScreenNotification
    {
        /// <summary>
        /// IsRequired = true makes deserialization throw a SerializationException when any of these
        /// six elements is absent. Name fixes each element name to its current spelling, so the
        /// property can be renamed without changing the wire format. The counts are strings and
        /// must be parsed before any arithmetic.
        /// </summary>
        [DataMember(IsRequired = true, Name = "L_Id")]
        public string L_Id { get; set; }

        [DataMember(IsRequired = true, Name = "Order_Blotter_NotificationCount")]
        public string Order_Blotter_NotificationCount { get; set; }

        [DataMember(IsRequired = true, Name = "Trade_Blotter_NotificationCount")]
        public string Trade_Blotter_NotificationCount { get; set; }

        [DataMember(IsRequired = true, Name = "RFQ_NotificationCount")]
        public string RFQ_NotificationCount { get; set; }

        [DataMember(IsRequired = true, Name = "Primary_Market_NotificationCount")]
        public string Primary_Market_NotificationCount { get; set; }

        [DataMember(IsRequired = true, Name = "Market_Venue_OB_NotificationCount")]
        public string Market_Venue_OB_NotificationCount { get; set; }
    }
}
