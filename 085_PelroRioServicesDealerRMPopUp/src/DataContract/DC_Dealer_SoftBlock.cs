/*
 * WCF data contract with one required string member that carries the dealer pop-up flag.
 */
namespace PelroRio.Services.DealerRMPopUp.DataContract
{
    using System.Runtime.Serialization;



    [DataContract]
    public class DC_Dealer_SoftBlock
    {
        #region Properties
        [DataMember(Order = 1, IsRequired = true)]
        public string DealerPopUp_Flag { get; set; }

        #endregion
    }
}
