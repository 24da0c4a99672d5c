/*
 * Data contract holding broker and customer proceeds as two strings, with broker serialized first.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class Get_ClientBrokerProceeds
    {
		[DataMember(Order = 1)]
		public string Proceed_Broker { get; set; }

		[DataMember(Order = 2)]
		public string Proceed_Customer { get; set; }

	}
}
