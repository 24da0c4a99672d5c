using System.Runtime;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    /// <summary>
    /// Greater Duration  by Product Name and Clip Size
    /// </summary>
    [DataContract]
    public class PriceStreamDurationDTO
    {
        [DataMember]
        public string Product_Name { get; set; }

        /// <summary>
        /// ValidityTime is a float, so fractional values lose precision beyond about 7 significant
        /// digits.
        /// </summary>
        [DataMember]
        public float ValidityTime { get; set; }
    }
}
