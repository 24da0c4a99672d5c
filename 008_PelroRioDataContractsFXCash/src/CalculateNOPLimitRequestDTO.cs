/*
 * Carries the input for a NOP limit calculation: both currencies with their amounts, direction,
 * order, entity, login and business date.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    public class CalculateNOPLimitRequestDTO
    {
        [DataMember(Order = 1)]
        public string CCY1 { get; set; }
        /// <summary>
        /// The amounts are non-nullable decimal, unlike the double? amounts in the split contracts,
        /// so an omitted amount deserializes as 0 rather than null.
        /// </summary>
        [DataMember(Order = 2)]
        public decimal CCY1_Amount { get; set; }
        [DataMember(Order = 3)]
        public string CCY2 { get; set; }
        [DataMember(Order = 4)]
        public decimal CCY2_Amount { get; set; }
        [DataMember(Order = 5)]
        public string Direction { get; set; }
        [DataMember(Order = 6)]
        public string OrderId { get; set; }
        [DataMember(Order = 7)]
        public string Entity_Id { get; set; }
        [DataMember(Order = 8)]
        public string Login_Id { get; set; }
        [DataMember(Order = 9)]
        public string BizDate { get; set; }
    }
}
