/*
 * Defines the request and response for an in-the-money strike check. The request sends spot and
 * strike rates as doubles, along with product, mode and entity details. The response returns a
 * flag with an error message.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction.DataContract
{
    public class DCReq_ValidateInTheMoneyStrike
    {
        /// <summary>
        /// IsGoodOrderYN is a string rather than a bool, so its text passes through as sent and the
        /// checking code decides how to read it.
        /// </summary>
        [DataMember(Order = 1)]
        public string IsGoodOrderYN { get; set; }
        [DataMember(Order = 2)]
        public double SpotRate { get; set; }
        [DataMember(Order = 3)]
        public double StrikeRate { get; set; }
        [DataMember(Order = 4)]
        public string ProductCode { get; set; }
        [DataMember(Order = 5)]
        public string Mode { get; set; }
        [DataMember(Order = 6)]
        public int EntityId { get; set; }
        [DataMember(Order = 7)]
        public int ProductID { get; set; }
    }

    public class DCRes_ValidateInTheMoneyStrike
    {
        /// <summary>
        /// Defaults to false, with a null ErrorMessage, until the checking code sets them.
        /// </summary>
        [DataMember(Order = 1)]
        public bool ValidateInTheMoneyStrike { get; set; }
        [DataMember(Order = 2)]
        public string ErrorMessage { get; set; }
    }
}
