/*
 * Carries one asset code between the service and its callers as a WCF data contract.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.DailySpotRateUpload.DataContract
{
    [DataContract]
    public class Asset_DTO
    {
       

        private string _Code;
  
        [DataMember]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
    }

}
