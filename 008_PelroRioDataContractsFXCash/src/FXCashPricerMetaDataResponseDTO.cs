/*
 * Describes how one pricer field is presented: its name and mode, colours, font, display text, and
 * visible, read-only and mandatory flags. The members are plain auto-properties serialized in
 * Order 0 to 12.
 */
namespace PelroRio.DataContracts.FXCash
{
    [System.Runtime.Serialization.DataContractAttribute(Namespace = "http://PelroRio/DataContracts/16/APR/2018/FXCashPricerMetaDataResponseDTO")]
    public class FXCashPricerMetaDataResponseDTO
    {
        /// <summary>
        /// Order starts at 0 here, unlike the 1-based contracts elsewhere, which is fine because
        /// the serializer uses only the relative order.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 0)]
        public int ID
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string FieldName
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 2)]
        public string Mode
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 3)]
        public string ForeColor
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 4)]
        public string BackColor
        {
            get;
            set;
        }

        /// <summary>
        /// EntityID is a nullable int, so a missing or nil element reads as null rather than 0,
        /// while the request's EntityId is a long.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 5)]
        public int? EntityID
        {
            get;
            set;
        }

        /// <summary>
        /// The YN flags are strings rather than bool, so the type does not limit them to two values
        /// and callers must compare the text.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Order = 6)]
        public string VisibleYN
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 7)]
        public string ReadOnlyYN
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 8)]
        public string DisplayText
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 9)]
        public string FontWeight
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 10)]
        public int? FontSize
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 11)]
        public string FontName
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMember(Order = 12)]
        public string MandatoryOptionYN
        {
            get;
            set;
        }
    }
}
