#pragma warning disable CS1701, CS1702
using System;
using System.Data.OleDb;
using System.Data.Common;
using System.Runtime.Serialization;
using System.ServiceModel.Syndication;
using System.ServiceModel.Web;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.Bonds.DataContract
{
    /// <summary>
    /// No Name, Namespace or Order is given, so the contract takes its name from the class and its
    /// namespace from the CLR namespace. The XML form writes members in ordinal name order.
    /// Renaming a property therefore changes both its wire name and its position.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    internal class PelroRio_Bonds_Template_BND
    {
        /// <summary>
        /// Template_ID and Sr_No are separate longs with no combined key enforced here. Duplicates
        /// or zeros pass through unchanged.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Template_ID { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Sr_No { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long UDF_Link_No { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Bond_Name { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ISIN { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Rating { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Issuer { get; set; }

        /// <summary>
        /// The prices and yields are independent doubles. Nothing recomputes a yield when a price
        /// changes, and nothing requires bid to be at most offer.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Bid_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Offer_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Bid_Yield { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Coupon_percent { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Offer_Yield { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Basis { get; set; }

        /// <summary>
        /// An unset date holds DateTime.MinValue, not null. Optional dates such as First_Call_Date
        /// or Step_Up_Date therefore still serialize a value when a bond has none.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Issue_Date { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Offer_Start { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Maturity_Date { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Previous_Coupon_Date { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Next_Coupon_Date { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Offer_End { get; set; }

        /// <summary>
        /// Frequency is a plain string. Nothing here parses it or ties it to Next_Coupon_Date and
        /// Previous_Coupon_Date, so those dates must be kept consistent by whoever fills them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Frequency { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Limit_Amount { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Face_Value { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Bid_YTC { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Offer_YTC { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime First_Call_Date { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Step_Up_Date { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Initial_Distribution_Rate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Distribution_Payment_Date { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Initial_Spread { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Step_Up_Margin { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Swap_Offer_Rate { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Reference_Share_Price { get; set; }

        /// <summary>
        /// The wire name is exactly Coversion_Premium, as declared. A client must match that name,
        /// or the value is left at its default of 0 on the way in.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Coversion_Premium { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Conversion_Ratio { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Conversion_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_Caption { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sys_Maturity_Info { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Created_By { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Created_At { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Underlying_Asset { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Workstation_ref { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Note_Master_Id { get; set; }

        /// <summary>
        /// This name starts with a lower-case letter, so in ordinal order it sorts after every
        /// upper-case name and appears last in the XML form, even though it is declared in the
        /// middle.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string grids_visibility_flag { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Settlement_Date { get; set; }

        /// <summary>
        /// The whole schedule travels as one string. Nothing here splits or validates it, so an
        /// empty or malformed value reaches the caller as it is.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Schedule_CSV { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IsProductHedge { get; set; }

        /// <summary>
        /// The three ratio figures are independent doubles. Nothing enforces any ordering between
        /// maintenance, initial and closeout values.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Maintenance_LR { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Initial_LR { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Closeout_LR { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Last_Coupon_Date { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Accumulated_interest { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Yearly_Bases { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RPT_CCSV { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DCF_LL { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public double DCF_RL { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CFix_Day_Basis { get; set; }

        /// <summary>
        /// Call_Price and No_of_Shares are strings, unlike the numeric prices above. A caller that
        /// needs numbers has to parse them and handle empty or null input itself.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Call_Price { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string No_of_Shares { get; set; }

        /// <summary>
        /// These detail blocks are free strings carried unchanged. Nothing here checks that they
        /// agree with the structured fields.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Product_Details { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Contractual_Date_Details { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Price_Details { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Coupon_Details { get; set; }

        /// <summary>
        /// Trade_Date is declared last, but in the XML form it sorts by name among the other
        /// members.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Trade_Date { get; set; }

    }
}
