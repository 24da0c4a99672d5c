/*
 * Gathers every setting for one metadata-based date calculation into a single contract:
 * currencies, trade date, tenor, settlement days, roll-over settings and a set of behaviour
 * switches. It ends with four date members. Every member sets an Order from 1 to 30, so the wire
 * order follows these numbers rather than the alphabet. Nearly all values are strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    [DataContract]
    public class DC_PelroRioDateCalculationMetadataBasedVOLSURFRequest
    {
        /// <summary>
        /// The explicit Order values fix the wire order of this contract. Adding a member with an
        /// unused Order above 30 leaves the existing positions unchanged. Reusing a number falls
        /// back to alphabetical order within that number.
        /// </summary>
        [DataMember(Order = 1)]
        public string Deposit_Currency { get; set; }

        [DataMember(Order = 2)]
        public string Alternate_Currency { get; set; }

        [DataMember(Order = 3)]
        public string BankLocalCurrency { get; set; }

        [DataMember(Order = 4)]
        public string Home_BankLocalCurrency { get; set; }

        [DataMember(Order = 5)]
        public string Trade_Date { get; set; }

        [DataMember(Order = 6)]
        public string Tenor { get; set; }

        /// <summary>
        /// The three settlement-day counts are strings, so a value like "2" is passed as text and
        /// is not checked as a number when deserialized.
        /// </summary>
        [DataMember(Order = 7)]
        public string DR_Settlement_Days { get; set; }

        [DataMember(Order = 8)]
        public string CR_Settlement_Days { get; set; }

        [DataMember(Order = 9)]
        public string Prem_Settlement_Days { get; set; }

        /// <summary>
        /// IsRollOverMode and RollOver_ValueDate travel together, but nothing in the contract
        /// requires the date to be present when the mode is set.
        /// </summary>
        [DataMember(Order = 10)]
        public string IsRollOverMode { get; set; }

        [DataMember(Order = 11)]
        public string RollOver_ValueDate { get; set; }

        [DataMember(Order = 12)]
        public string DateCalculationLogic { get; set; }

        [DataMember(Order = 13)]
        public string UseDateLookUp { get; set; }

        /// <summary>
        /// Tenor and Tenor_Code are separate members, so a request can carry both. Nothing here
        /// keeps the two consistent.
        /// </summary>
        [DataMember(Order = 14)]
        public string Tenor_Code { get; set; }

        /// <summary>
        /// EntityId is an int in this contract but a string in the other request contracts. A
        /// missing value deserializes as 0.
        /// </summary>
        [DataMember(Order = 15)]
        public int EntityId { get; set; }

        [DataMember(Order = 16)]
        public string EnableDynamicWeekendCheck { get; set; }

        [DataMember(Order = 17)]
        public string CheckHomeLocalCcyHoliday { get; set; }

        /// <summary>
        /// EnableMonthEndConcept, EnableMonthEndConceptForYear and
        /// EnableMonthEndConceptForFixingFirst are three independent strings, with no link between
        /// them enforced here.
        /// </summary>
        [DataMember(Order = 18)]
        public string EnableMonthEndConcept { get; set; }

        [DataMember(Order = 19)]
        public string UseSoftTenorForCalc { get; set; }

        [DataMember(Order = 20)]
        public string EnableMonthEndConceptForYear { get; set; }

        [DataMember(Order = 21)]
        public string EnableMonthEndConceptForFixingFirst { get; set; }

        [DataMember(Order = 22)]
        public string Product_Id { get; set; }

        [DataMember(Order = 23)]
        public string DCDDEN_CheckValueDateHolidayForTPlus0Deal { get; set; }

        [DataMember(Order = 24)]
        public string EnableModifiedFollowingLogic { get; set; }

        [DataMember(Order = 25)]
        public string OptionCut { get; set; }

        [DataMember(Order = 26)]
        public string CrossPair { get; set; }

        /// <summary>
        /// The four date members at Order 27 to 30 use the same names as the date members of
        /// DC_PelroRioDateCalculationMetadataBasedVOLSURFResponse.
        /// </summary>
        [DataMember(Order = 27)]
        public string Spot_Date { get; set; }

        [DataMember(Order = 28)]
        public string Value_Date { get; set; }

        [DataMember(Order = 29)]
        public string Fixing_Date { get; set; }

        [DataMember(Order = 30)]
        public string Maturity_Date { get; set; }      
    }
}
