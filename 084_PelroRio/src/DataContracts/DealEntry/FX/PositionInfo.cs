/*
 * Data contract for one position line: pair, direction, amount, rate and remark as strings, a
 * product string, and long decimal-place counts for amount and rate.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class PositionInfo
    {
        /// <summary>
        /// The lowercase name pair sorts after every uppercase name in ordinal order, so the
        /// serializer writes it last, after Remark.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string pair { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string Direction { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string Amount { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string Rate { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string Remark { set; get; }
        [System.Runtime.Serialization.DataMember]
        public string DealProduct { get; set; }
        [System.Runtime.Serialization.DataMember]
        public long DecimalAmount { set; get; }
        [System.Runtime.Serialization.DataMember]
        public long DecimalRate { set; get; }

    }
}
