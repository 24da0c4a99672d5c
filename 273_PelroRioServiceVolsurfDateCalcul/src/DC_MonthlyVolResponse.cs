/*
 * Describes one expiry row of volatility data: the expiry code, days and date, followed by five
 * quote columns. Every value is a string. Each member sets both Name and Order, which fixes the
 * wire name and position independently of how the property is declared.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.VolsurfDateCalculation
{
    [DataContract]
    public class DC_MonthlyVolResponse
    {
        /// <summary>
        /// Because Name is set explicitly, renaming a C# property leaves the serialized element
        /// name unchanged. The Name value must be edited to change the wire name.
        /// </summary>
        [DataMember(Name = "ExpiryCode", Order = 1)]
        public string ExpiryCode { get; set; }

        [DataMember(Name = "ExpiryDays", Order = 2)]
        public string ExpiryDays { get; set; }

        [DataMember(Name = "ExpiryDate", Order = 3)]
        public string ExpiryDate { get; set; }

        [DataMember(Name = "p_10DPuts", Order = 4)]
        public string p_10DPuts { get; set; }

        [DataMember(Name = "p_25DPuts", Order = 5)]
        public string p_25DPuts { get; set; }

        [DataMember(Name = "ATM", Order = 6)]
        public string ATM { get; set; }

        [DataMember(Name = "c_25DCall", Order = 7)]
        public string c_25DCall { get; set; }

        [DataMember(Name = "c_10DCall", Order = 8)]
        public string c_10DCall { get; set; }
    }
}
