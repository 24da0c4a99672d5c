/*
 * Reports an exercise result as three text fields: an amount, the repayment currency, and a
 * converted indicator held as a string rather than a bool.
 */
using System.Security.Cryptography;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Market_Data
{
    [DataContract()]
    public class ExercisedStatus
    {
        [DataMember()]
        public string Amount { get; set; }
        [DataMember()]
        public string RepayCcy { get; set; }
        [DataMember()]
        public string Converted { get; set; }
    }
}
