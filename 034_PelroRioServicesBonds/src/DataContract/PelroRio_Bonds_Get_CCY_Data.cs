/*
 * Data contract for one currency row: a numeric Id plus Code and DecimalAmount strings.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_CCY_Data
    {
        [DataMember]
        public long Id
        {
            get;
            set;
        }

        [DataMember]
        public string Code
        {
            get;
            set;
        }

        /// <summary>
        /// Held as text, so no number check happens on deserialization; callers parse it.
        /// </summary>
        [DataMember]
        public string DecimalAmount
        {
            get;
            set;
        }
    }
}
