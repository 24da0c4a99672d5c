/*
 * Request carrying a DealLifeCycleXSD string and a DCDRFQID string. Both are passed as text, and
 * no structure in them is checked here.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data
{
    [DataContract()]
    public class Request_DCI_RouteToDealer_RFQData
    {
        [DataMember()]
		public string DealLifeCycleXSD { get; set; }

        [DataMember()]
        public string DCDRFQID { get; set; }
    }
}
