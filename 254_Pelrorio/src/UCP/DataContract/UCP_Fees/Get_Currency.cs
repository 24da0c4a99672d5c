/*
 * Data contract for a currency row holding its Code and then its ID, both as strings.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class Get_Currency
    {
		[DataMember(Order = 1)]
        public string Code {get;set;}
		
		[DataMember(Order = 2)]
        public string ID {get;set;}
	}
}
