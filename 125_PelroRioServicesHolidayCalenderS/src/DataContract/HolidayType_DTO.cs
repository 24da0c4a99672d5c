/*
 * Wraps one string data member named code, which deserializes to null when absent.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.HolidayCalenderSetup.DataContract
{
    [DataContract]
    public class HolidayType_DTO
    {
        [DataMember]
        public string code { get; set; }
    }
}
