using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DataContracts.Common
{
	#region ConfigRollover
	/// <summary>
	/// ConfigRollover	
	/// </summary>
	[DataContract(Namespace = "http://PelroRio/DataContracts/11/FEB/2019/ConfigRollover")]
    public class ConfigRollover
    {
        #region Properties
        /// <summary>
        /// CancelToT24_YN
        /// </summary>
        [DataMember()]
        public string CancelToT24_YN { get; set; }
        /// <summary>
        /// CreateClientNL_YN
        /// </summary>
        [DataMember()]
        public string CreateClientNL_YN { get; set; }
        /// <summary>
        /// OrigTradeToSuspense_YN
        /// </summary>
        [DataMember()]
        public string OrigTradeToSuspense_YN { get; set; }
        /// <summary>
        /// ClientNLToSuspense_YN
        /// </summary>
        [DataMember()]
        public string ClientNLToSuspense_YN { get; set; }
        /// <summary>
        /// CancelinPelroRio_YN
        /// </summary>
        [DataMember()]
        public string CancelinPelroRio_YN { get; set; }


		#endregion Properties
	}
    #endregion ConfigRollover
}
