/*
 * Data contract holding a single curve_code string as its only member.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class Get_TransactionCode
    {
		[DataMember(Order = 1)]
        public string curve_code {get;set;}
		
	}
}
