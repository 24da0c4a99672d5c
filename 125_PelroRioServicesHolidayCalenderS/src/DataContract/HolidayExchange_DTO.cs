/*
 * Wraps one string data member named code, with the same shape as CustomCal and OptionCut_DTO.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.HolidayCalenderSetup.DataContract
{
    [DataContract]
    public class HolidayExchange_DTO
    {
        [DataMember]
        public string code { get; set; }
    }
}
