/*
 * Packages date information for a currency pair on a trade date. The holder keeps the trade date
 * and three DateInfoDTO blocks: one for the pair and one for each of its left-hand and right-hand
 * legs. Each block carries nullable spot and value dates and text copies of them. The text copies
 * are computed from the nullable dates on every read, so setting SpotDate or ValueDate is all a
 * caller does.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    [DataContract()]
    public class PairDateInfoDTO
    {
        /// <summary>
        /// Creates all three blocks so callers can fill them without null checks.
        /// DataContractSerializer does not run constructors when deserializing, so on that path the
        /// blocks hold whatever the payload supplies.
        /// </summary>
        public PairDateInfoDTO(string CurrencyPair, DateTime TradeDate)
        {
            this.TradeDate = TradeDate;
            PairDateInfo = new DateInfoDTO();
            LHSPairDateInfo = new DateInfoDTO();
            RHSPairDateInfo = new DateInfoDTO();
        }

        #region Properties

        [DataMember(Order = 1)]
        public DateTime TradeDate { get; set; }

        [DataMember(Order = 2)]
        public DateInfoDTO PairDateInfo { get; set; }
        
        /// <summary>
        /// Orders 2, 5 and 8 leave gaps, but only their relative order decides the sequence.
        /// </summary>
        [DataMember(Order = 5)]
        public DateInfoDTO LHSPairDateInfo { get; set; }

        [DataMember(Order = 8)]
        public DateInfoDTO RHSPairDateInfo { get; set; }

        #endregion Properties
    }

    [DataContract()]
    public class DateInfoDTO
    {
        #region Properties
        [DataMember(Order = 1)]
        public string Pair { get; set; }
        
        [DataMember(Order = 2)]
        public DateTime? SpotDate { get; set; }
        
        [DataMember(Order = 3)]
        public DateTime? ValueDate { get; set; }
        
        [DataMember(Order = 4)]
        public string PelroRioSpotDate 
        {
            get
            {
                // A null SpotDate yields an empty string, so this getter never returns null.
                if(!SpotDate.HasValue)
                {
                    return string.Empty;
                }

                // Formats a two-digit day, the abbreviated month name and a four-digit year,
                // joined by hyphens. The month text comes from the current culture.
                return SpotDate.Value.ToString("dd-MMM-yyyy");
            }
            // The setter discards its value, so a text date arriving in a payload is ignored and
            // the property keeps reflecting SpotDate. The setter lets the serializer treat the
            // property as a read-write member.
            set
            { 
                
            }
        }
        
        /// <summary>
        /// Formatted text of ValueDate, with the same format and empty-string rule as
        /// PelroRioSpotDate.
        /// </summary>
        [DataMember(Order = 5)]
        public string PelroRioValueDate
        {
            get
            {
                if (!ValueDate.HasValue)
                {
                    return string.Empty;
                }

                return ValueDate.Value.ToString("dd-MMM-yyyy");
            }
            set
            {

            }
        }

        #endregion Properties
    }
}
