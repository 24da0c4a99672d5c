/*
 * Carries a client's response to a corporate action for one note master and customer: cash and
 * share parts, pay-in, currency, quantity, rights and warrant figures, tax percentage and share
 * calculation method, with the user id and CIF. Every member is an optional string.
 */
using PelroRio.NDLib.Core;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_CorporateActionsWithChoice
{
    [DataContract]
    public class DC_UpdateContract
    {
        [DataMember(Order = 1)]
        public string noteMasterId { get; set; }
        [DataMember(Order = 2)]
        public string CorpAction { get; set; }
        [DataMember(Order = 3)]
        public string CustId { get; set; }
        [DataMember(Order = 4)]
        public string Response { get; set; }
        /// <summary>
        /// Cash and Share are text, so their values are sent as written without any check that they
        /// sum to a total.
        /// </summary>
        [DataMember(Order = 5)]
        public string Cash { get; set; }
        [DataMember(Order = 6)]
        public string Share { get; set; }
        [DataMember(Order = 7)]
        public string payIn { get; set; }
        [DataMember(Order = 8)]
        public string Ccy { get; set; }
        [DataMember(Order = 9)]
        public string responseQuan { get; set; }
        /// <summary>
        /// The rights and warrant members hold applied, price and allocated values, with the opted
        /// values at Orders 16 and 18.
        /// </summary>
        [DataMember(Order = 10)]
        public string rtsApplied { get; set; }
        [DataMember(Order = 11)]
        public string rtsPrice { get; set; }
        [DataMember(Order = 12)]
        public string rtsAllocated { get; set; }
        [DataMember(Order = 13)]
        public string warrApplied { get; set; }
        [DataMember(Order = 14)]
        public string warrPrice { get; set; }
        [DataMember(Order = 15)]
        public string warrAllocated { get; set; }
        [DataMember(Order = 16)]
        public string rightsOpted { get; set; }
        [DataMember(Order = 17)]
        public string taxPerc { get; set; }
        [DataMember(Order = 18)]
        public string warrOpted { get; set; }
        [DataMember(Order = 19)]
        public string strShareCalcMethod { get; set; }

        /// <summary>
        /// With no Order, strUserID and CIF are written before every ordered member, sorted by
        /// name, so CIF comes first, then strUserID, then noteMasterId.
        /// </summary>
        [DataMember()]
        public string strUserID { get; set; }

        [DataMember()]
        public string CIF { get; set; }

    }
}
