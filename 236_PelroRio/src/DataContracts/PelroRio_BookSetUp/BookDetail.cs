/*
 * Carries one book's setup record through DataContract serialization: identity, contact, currency,
 * back-to-back book references, general-ledger account codes and assorted flags. Each property has
 * an explicit wire Name equal to its property name and an Order from 0 to 39 in declaration order,
 * so the serialized element sequence follows the listing. There is no logic, and every value
 * except Book_Entity_Id is a string, so flags, times and targets travel as text.
 */
using PelroRio.DataContracts.Static.CustomerAccount;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    /// <summary>
    /// The contract name is pinned to BookDetail, so renaming the class leaves the serialized type
    /// name unchanged.
    /// </summary>
    [DataContract(Name = "BookDetail")]
    public class BookDetail
    {
        /// <summary>
        /// DataContractSerializer reads elements in Order sequence, so renumbering or reordering
        /// members changes how existing payloads map onto properties.
        /// </summary>
        [DataMember(Name = "Bookname", Order = 0)]
        public string Bookname { get; set; }
        [DataMember(Name = "BookId", Order = 1)]
        public string BookId { get; set; }
        [DataMember(Name = "PhoneNumber", Order = 2)]
        public string PhoneNumber { get; set; }
        /// <summary>
        /// ActivationFlag is text rather than bool, so the values that mark a book active are set
        /// by the producer, not checked here.
        /// </summary>
        [DataMember(Name = "ActivationFlag", Order = 3)]
        public string ActivationFlag { get; set; }
        /// <summary>
        /// Misc1 to Misc5 take Orders 4 to 8, between ActivationFlag and BookType, as untyped text
        /// slots.
        /// </summary>
        [DataMember(Name = "Misc1", Order = 4)]
        public string Misc1 { get; set; }
        [DataMember(Name = "Misc2", Order = 5)]
        public string Misc2 { get; set; }
        [DataMember(Name = "Misc3", Order = 6)]
        public string Misc3 { get; set; }
        [DataMember(Name = "Misc4", Order = 7)]
        public string Misc4 { get; set; }
        [DataMember(Name = "Misc5", Order = 8)]
        public string Misc5 { get; set; }
        [DataMember(Name = "BookType", Order = 9)]
        public string BookType { get; set; }
        [DataMember(Name = "Owner", Order = 10)]
        public string Owner { get; set; }
        [DataMember(Name = "Location", Order = 11)]
        public string Location { get; set; }
        /// <summary>
        /// Book_Entity_Id is the only non-string member; as a long it reads back as 0, not null,
        /// when a payload omits it.
        /// </summary>
        [DataMember(Name = "Book_Entity_Id", Order = 12)]
        public long Book_Entity_Id { get; set; }
        [DataMember(Name = "CutOffTime", Order = 13)]
        public string CutOffTime { get; set; }
        [DataMember(Name = "BaseCurrency", Order = 14)]
        public string BaseCurrency { get; set; }
        [DataMember(Name = "AccountCurrency", Order = 15)]
        public string AccountCurrency { get; set; }
        [DataMember(Name = "B2BOptionBook", Order = 16)]
        public string B2BOptionBook { get; set; }
        [DataMember(Name = "B2BMMBook", Order = 17)]
        public string B2BMMBook { get; set; }
        [DataMember(Name = "B2BMarginBook", Order = 18)]
        public string B2BMarginBook { get; set; }
        [DataMember(Name = "B2BResidualBook", Order = 19)]
        public string B2BResidualBook { get; set; }
        /// <summary>
        /// The nine GL account members form one block, Orders 20 to 28.
        /// </summary>
        [DataMember(Name = "GLNotionalAccount", Order = 20)]
        public string GLNotionalAccount { get; set; }
        [DataMember(Name = "GLInterestAccount", Order = 21)]
        public string GLInterestAccount { get; set; }
        [DataMember(Name = "GLPremAccount", Order = 22)]
        public string GLPremAccount { get; set; }
        [DataMember(Name = "GLYieldAccount", Order = 23)]
        public string GLYieldAccount { get; set; }
        [DataMember(Name = "GLContingentAccount", Order = 24)]
        public string GLContingentAccount { get; set; }
        [DataMember(Name = "GLMTMAccount", Order = 25)]
        public string GLMTMAccount { get; set; }
        [DataMember(Name = "GLAccrualAccount", Order = 26)]
        public string GLAccrualAccount { get; set; }
        [DataMember(Name = "GLMarginAccount", Order = 27)]
        public string GLMarginAccount { get; set; }
        [DataMember(Name = "GLResidualAccount", Order = 28)]
        public string GLResidualAccount { get; set; }
        /// <summary>
        /// TargetValue is a string, so any numeric use needs parsing by the caller.
        /// </summary>
        [DataMember(Name = "TargetFreq", Order = 29)]
        public string TargetFreq { get; set; }
        [DataMember(Name = "TargetValue", Order = 30)]
        public string TargetValue { get; set; }
        [DataMember(Name = "MainBICCode", Order = 31)]
        public string MainBICCode { get; set; }
        [DataMember(Name = "BWEFlag", Order = 32)]
        public string BWEFlag { get; set; }
        [DataMember(Name = "CapturePrimaryFlag", Order = 33)]
        public string CapturePrimaryFlag { get; set; }
        [DataMember(Name = "MICRCode", Order = 34)]
        public string MICRCode { get; set; }

        /// <summary>
        /// Blank lines separate the later members, but Orders still rise by one, ending at 39.
        /// </summary>
        [DataMember(Name = "ExternalBranchCode", Order = 35)]
        public string ExternalBranchCode { get; set; }

        [DataMember(Name = "BookDivCode", Order = 36)]
        public string BookDivCode { get; set; }

        [DataMember(Name = "PrintStaticIP", Order = 37)]
        public string PrintStaticIP { get; set; }

        [DataMember(Name = "Book_Email_Id", Order = 38)]
        public string Book_Email_Id { get; set; }

        [DataMember(Name = "Cost_Center", Order = 39)]
        public string Cost_Center { get; set; }

    }
}
