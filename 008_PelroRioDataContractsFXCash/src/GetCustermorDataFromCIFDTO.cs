/*
 * Carries the inputs for a customer lookup: a login ID, a numeric entity, a search mode and a
 * booking centre. These are serialized in Order 2 to 5; no member uses Order 1, which is allowed
 * because only relative Order matters.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract]
    public class GetCustermorDataFromCIFDTO
    {

        /// <summary>
        /// LoginID
        /// </summary>
        [DataMember(Order = 2)]
        public String LoginID
        {
            get;
            set;
        }

        /// <summary>
        /// Entity
        /// </summary>
        [DataMember(Order = 3)]
        public Int64 Entity
        {
            // Entity is a non-nullable Int64, so an omitted entity reads as 0 and can't be told
            // apart from an explicit 0.
            get;
            set;
        }

        /// <summary>
        /// searchMode
        /// </summary>
        [DataMember(Order = 4)]
        public String SearchMode
        {
            get;
            set;
        }

        /// <summary>
        /// Booking Centre
        /// </summary>
        [DataMember(Order = 5)]
        public String BookingCentre
        {
            get;
            set;
        }

    }
}
