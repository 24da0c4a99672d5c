/*
 * Data contract holding one string, Brokerage_PC1, as its only member.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class Get_LastRuleProceed
    {
		[DataMember(Order = 1)]
        public string Brokerage_PC1 {get;set;}
		
	}
}
