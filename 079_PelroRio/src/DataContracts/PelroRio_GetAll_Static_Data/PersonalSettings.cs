/*
 * Holds a user's default deal settings: deposit and alternate currency, tenor, notional, customer
 * name, Pan, dealing RM and book, all as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract]
    public class PersonalSettings
    {
        [DataMember]
        public string DepoCcy { get; set; }

        [DataMember]
        public string AltCcy { get; set; }

        /// <summary>
        /// Tenor and Notional are text, so values are stored as given. Convert them before any date
        /// or amount arithmetic.
        /// </summary>
        [DataMember]
        public string Tenor { get; set; }

        [DataMember]
        public string Notional { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string Pan { get; set; }

        [DataMember]
        public string Dealing_RM { get; set; }

        [DataMember]
        public string Book { get; set; }

    }
}
