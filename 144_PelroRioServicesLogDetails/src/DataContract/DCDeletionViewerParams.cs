/*
 * Bundles the filter values for the deletion-view queries into one serializable object, so that
 * GetDeletionViewerDetails and the three other deletion operations all take a single parameter
 * shape. Every member is a string, dates and flags included, so any parsing or validation is left
 * to whoever reads them.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.LogDetails.DataContract
{
    [DataContract]
    public class DCDeletionViewerParams
    {
        [DataMember(Order = 0)]
        public string ProductId { get; set; }
        [DataMember(Order = 1)]
        public string EntityId { get; set; }
        [DataMember(Order = 2)]
        public string FromDate { get; set; }
        /// <summary>
        /// The element name is Todate with a lower-case d, exactly as spelled; renaming the
        /// property changes the wire name and breaks the match with peers.
        /// </summary>
        [DataMember(Order = 3)]
        public string Todate { get; set; }
        [DataMember(Order = 4)]
        public string rdVal { get; set; }
        [DataMember(Order = 5)]
        public string AutogenOptionExportDetails { get; set; }
        [DataMember(Order = 6)]
        public string EnableMultiEntity { get; set; }
        [DataMember(Order = 7)]
        public string CustomerGroup { get; set; }
        [DataMember(Order = 8)]
        public string CancellationStatus { get; set; }
        [DataMember(Order = 9)]
        public string DealStatus { get; set; }
        [DataMember(Order = 10)]
        public string EnableMultiProductFunctionality { get; set; }
        [DataMember(Order = 11)]
        public string OverdraftFeatureEnabled { get; set; }
        [DataMember(Order = 12)]
        public string UserId { get; set; }
        [DataMember(Order = 13)]
        public string DealId { get; set; }
    }
}
