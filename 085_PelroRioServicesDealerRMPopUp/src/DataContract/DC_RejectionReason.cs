/*
 * WCF data contract for one rejection reason entry: remarks, last updater and note id, all
 * required strings serialized in the stated order.
 */
namespace PelroRio.Services.DealerRMPopUp.DataContract
{
    using System.Runtime.Serialization;



    [DataContract]
    public class DC_RejectionReason
    {
        #region Properties
        [DataMember(Order = 1, IsRequired = true)]
        public string Remarks { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string Last_Updated_By { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string Note_Master_Id { get; set; }

        #endregion
    }
}
