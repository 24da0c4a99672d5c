/*
 * Currency record with a numeric ID, a code and a short-term year basis, all optional on the wire.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class Currency
    {
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public string Code { get; set; }
        /// <summary>
        /// This is text, while ProductDetails.YearBasis is a nullable long.
        /// </summary>
        [DataMember]
        public string YearBasisShortTerm { get; set; }

    }
}
