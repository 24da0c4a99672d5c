/*
 * WCF data contract pairing an exchange name with its cut-off time, both required strings, with
 * the time kept as text.
 */
namespace PelroRio.Services.DealerRMPopUp.DataContract
{
    using System.Runtime.Serialization;



    [DataContract]
    public class DC_Exchange_Cutoff
    {
        #region Properties
        [DataMember(Order = 1, IsRequired = true)]
        public string Exchange_Name { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string Cut_off_time { get; set; }

        #endregion
    }
}
