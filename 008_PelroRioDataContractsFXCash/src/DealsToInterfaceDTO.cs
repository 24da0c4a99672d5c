/*
 * Pairs a deal number with a GU_Action value. The deal number is carried as a string here rather
 * than the long used in the other deal contracts, and the contract has an explicit namespace.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/19/Jan/2019/DealsToInterfaceDTO")]
	public class DealsToInterfaceDTO
	{
        [DataMember(Order = 1)]
        public string Deal_NO { get; set; }
        [DataMember(Order = 2)]
        public string GU_Action { get; set; }
	}
}
