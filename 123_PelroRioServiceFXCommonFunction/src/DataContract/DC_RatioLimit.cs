/*
 * Defines the request and response for a spread and yield ratio-limit check. The request carries
 * margins, rates, costs and a minimum spread as doubles, entity and product ids as ints, and a
 * product code and mode as strings. The response returns a pass flag with an error message.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction.DataContract
{
    public class DCReq_Validate_SpreadYield_RatioLimit
    {
        [DataMember(Order = 1)]
        public double RMMargin { get; set; }
        [DataMember(Order = 2)]
        public double CustomerYield { get; set; }
        [DataMember(Order = 3)]
        public double BoardRate { get; set; }
        [DataMember(Order = 4)]
        public double InternalCost { get; set; }
        [DataMember(Order = 5)]
        public double MMSpread { get; set; }
        /// <summary>
        /// IsPPDeal defaults to false when not set, and every double and int in this request
        /// defaults to zero, so an unset cost or margin is indistinguishable from a real zero.
        /// </summary>
        [DataMember(Order = 6)]
        public bool IsPPDeal { get; set; }
        [DataMember(Order = 7)]
        public string ProductCode { get; set; }
        [DataMember(Order = 8)]
        public string Mode { get; set; }

        /// <summary>
        /// EntityId and ProductID are ints while ProductCode is a string, so one request can carry
        /// both a numeric id and a text code for the product.
        /// </summary>
        [DataMember(Order = 9)]
        public int EntityId { get; set; }
        [DataMember(Order = 10)]
        public int ProductID { get; set; }
        [DataMember(Order = 11)]
        public double Principal_Protection_Cost { get; set; }
        [DataMember(Order = 12)]
        public double MinSpreadPct { get; set; }
    }

    public class DCRes_Validate_SpreadYield_RatioLimit
    {
        /// <summary>
        /// A new response holds Validate_RatioLimit false and ErrorMessage null until the
        /// validating code sets them.
        /// </summary>
        [DataMember(Order = 1)]
        public bool Validate_RatioLimit { get; set; }
        [DataMember(Order = 2)]
        public string ErrorMessage { get; set; }
    }
}
