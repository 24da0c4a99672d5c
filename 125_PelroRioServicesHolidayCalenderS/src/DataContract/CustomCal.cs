/*
 * Wraps one string data member whose wire name is the lowercase property name code.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.Services.HolidayCalenderSetup.DataContract
{
    [DataContract]

    public class CustomCal
    {
        [DataMember]

        public string code { get; set; }
    }

}
