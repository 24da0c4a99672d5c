/*
 * Data contract wrapping one string, asset, as its only serialized member.
 */
using System.Web;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.UCP.DataContract.UCP_Fees
{
    [DataContract]
    public class Get_AssetCodeNoteMaster
    {
		[DataMember(Order = 1)]
        public string asset {get;set;}
	}
}
