/*
 * Wraps one string data member named code, with the same shape as HolidayExchange_DTO.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;


namespace PelroRio.Services.HolidayCalenderSetup.DataContract
{
    [DataContract]
    public class OptionCut_DTO
    {
        [DataMember]
        public string code { get; set; }
    }
}
