/*
 * Data contract holding one flag string, Token_InsertYN, which is not converted to a bool.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class Get_CheckIfDynamicFeeTemplate
    {
		[DataMember(Order = 1)]
        public string Token_InsertYN {get;set;}
		
	}
}
