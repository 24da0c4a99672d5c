/*
 * Data contract holding a single Count value, kept as a string rather than a number.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class Get_CheckRSStatus
    {
		[DataMember(Order = 1)]
        public string Count {get;set;}
		
	}
}
