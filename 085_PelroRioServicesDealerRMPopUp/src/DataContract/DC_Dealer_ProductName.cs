/*
 * WCF data contract holding a single required product name string.
 */
namespace PelroRio.Services.DealerRMPopUp.DataContract
{
    using System.Runtime.Serialization;



    [DataContract]
    public class DC_Dealer_ProductName
    {
        #region Properties
        [DataMember(Order = 1, IsRequired = true)]
        public string Product_Name { get; set; }

        #endregion
    }
}
