/*
 * Defines the wire shapes the chart service exchanges. Two wrapper contracts each carry an array
 * of row contracts, one for adjustment-factor history and one for price history. A three-field
 * contract holds the simplified history-price rows returned to callers, and a flat contract holds
 * one quote row with fifteen fields. Every row field is a string, so dates, prices and factors
 * cross the boundary as text, and any parsing is left to the code that reads them. The names given
 * in the attributes, not the class names, are what appear on the wire.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Web.Security;
using System.Web.Configuration;
using PelroRio.Services.Charts;
 

namespace PelroRio.Services.Charts.DataContracts
{
    #region NoteDetails_MarketAdjustmentFactorHistory_XIGNITE Service Contract 
    /// <summary>
    /// The wire name drops "Respsponse" from the class name, so the class can be renamed freely,
    /// but changing Name changes the contract clients bind to.
    /// </summary>
    [DataContract(Name = "NoteDetails_MarketAdjustmentFactorHistory")]
    public class NoteRespsponseDetails_MarketAdjustmentFactorHistory
    {
        /// <summary>
        /// This public field is the only serialized member; the private property below has no
        /// DataMember attribute, so it adds nothing to the payload.
        /// </summary>
        [DataMember(Order = 0, Name = "Contents")]
        public ContentsDetails_MarketAdjustmentFactorHistory[] Contents;

        /// <summary>
        /// Reads and writes the Contents field directly, so it holds no state of its own.
        /// </summary>
        ContentsDetails_MarketAdjustmentFactorHistory[] _Contents
        {
            set
            {
                this.Contents = value;
            }
            get
            {
                return this.Contents;
            }
        }
    }

    [DataContract(Name = "ContentsDetails_MarketAdjustmentFactorHistory")]
    public class ContentsDetails_MarketAdjustmentFactorHistory
    {
        /// <summary>
        /// Order fixes each member's position in the serialized output, running 0 through 7 in
        /// declaration order here.
        /// </summary>
        [DataMember(Order = 0, Name = "IdentifierType")]
        public string IdentifierType { get; set; }

        [DataMember(Order = 1, Name = "Identifier")]
        public string Identifier { get; set; }

        [DataMember(Order = 2, Name = "RIC")]
        public string RIC { get; set; }

        /// <summary>
        /// The serialized names contain spaces and differ from the underscored property names, so
        /// incoming payloads must use the spaced names for values to bind.
        /// </summary>
        [DataMember(Order = 3, Name = "Actual Adjustment Type")]
        public string Actual_Adjustment_Type { get; set; }

        [DataMember(Order = 4, Name = "Actual Adjustment Type Description")]
        public string Actual_Adjustment_Type_Description { get; set; }

        /// <summary>
        /// The factor and both dates stay plain strings; nothing in this contract checks or
        /// converts them.
        /// </summary>
        [DataMember(Order = 5, Name = "Adjustment Factor")]
        public string Adjustment_Factor { get; set; }

        [DataMember(Order = 6, Name = "Capital Change Ex Date")]
        public string Capital_Change_Ex_Date { get; set; }

        [DataMember(Order = 7, Name = "Capital Change Announcement Date")]
        public string Capital_Change_Announcement_Date { get; set; }
    }
    #endregion

    #region NoteDetails_MarketPriceHistory Service Contract
    [DataContract(Name = "NoteDetails_MarketPriceHistory")]
    public class NoteRespsponseDetails_MarketPriceHistory
    {
        /// <summary>
        /// The serialized payload of the price-history wrapper, mirroring the adjustment-factor
        /// wrapper above.
        /// </summary>
        [DataMember(Order = 0, Name = "Contents")]
        public ContentsDetails_MarketPriceHistory[] Contents;

        ContentsDetails_MarketPriceHistory[] _Contents
        {
            set
            {
                this.Contents = value;
            }
            get
            {
                return this.Contents;
            }
        }
    }

    [DataContract(Name = "ContentsDetails_MarketPriceHistory")]
    public class ContentsDetails_MarketPriceHistory
    {
        [DataMember(Order = 0, Name = "IdentifierType")]
        public string IdentifierType { get; set; }

        [DataMember(Order = 1, Name = "Identifier")]
        public string Identifier { get; set; }

        [DataMember(Order = 2, Name = "RIC")]
        public string RIC { get; set; }

        [DataMember(Order = 3, Name = "Trade Date")]
        public string Trade_Date { get; set; }

        /// <summary>
        /// The wire name "Universal Close Price" maps onto the shorter Close_Price property.
        /// </summary>
        [DataMember(Order = 4, Name = "Universal Close Price")]
        public string Close_Price { get; set; }
    }
    #endregion

    #region Market CSV Schema service contract
    /// <summary>
    /// Serialized as HistoryPrice, this is the element type of the arrays returned by the
    /// price-history operations; unlike the Contents rows, its names carry no spaces.
    /// </summary>
    [DataContract(Name = "HistoryPrice")]
    public class adjustedHistoryPrice_Simple
    {
        [DataMember(Order = 0, Name = "RIC")]
        public string RIC { get; set; }

        [DataMember(Order = 1, Name = "TradeDate")]
        public string TradeDate { set; get; }

        [DataMember(Order = 2, Name = "ClosePrice")]
        public string ClosePrice { get; set; }
    }
    #endregion

    #region Xignite response schema
    /// <summary>
    /// No Name is given, so the contract name is the class name, and with no Order values the
    /// serializer writes members alphabetically rather than in declaration order.
    /// </summary>
    [DataContract]
    public class XigniteResSchema
    {       
        [DataMember]
        public string IdentifierType { get; set; }
        [DataMember]
        public string Identifier { get; set; }

        [DataMember]
        public string RIC { get; set; }

        [DataMember]
        public string CompositeFIGI { get; set; }

        [DataMember]
        public string FIGI { get; set; }

        /// <summary>
        /// These underscored names are serialized exactly as written, since no Name overrides them.
        /// </summary>
        [DataMember]
        public string Trade_Date { get; set; }

        [DataMember]
        public string Close_Price { get; set; }

        [DataMember]
        public string PreviousClose { get; set; }

        [DataMember]
        public string Low { get; set; }

        [DataMember]
        public string High { get; set; }

        [DataMember]
        public string Open { get; set; }

        [DataMember]
        public string CumulativeAdjustmentFactor { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string PreviousCloseDate { get; set; }

        [DataMember]
        public string Volume { get; set; }



    }

    #endregion


}
