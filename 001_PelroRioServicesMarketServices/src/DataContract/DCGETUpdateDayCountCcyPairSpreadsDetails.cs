/*
 * Describes one currency tenor row for data contract serialization; its four auto-properties hold
 * values exactly as given, with no checks.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract]
    public class DCGETUpdateDayCountCcyPairSpreadsDetails
    {
        [DataMember]
        public long RSP_ID
        {
            get;
            set;
        }
        [DataMember]
        public string Currency
        {
            get;
            set;
        }
        [DataMember]
        public string RSP_TenorCode
        {
            get;
            set;
        }
        /// <summary>
        /// A float, so a fractional day count survives serialization.
        /// </summary>
        [DataMember]
        public float TenorDays
        {
            get;
            set;
        }
    }
}
