/*
 * Holds one person's settings: six integer field codes, a seventh code as text, seven text
 * settings and a customer id. Order sets their wire sequence. An integer code that is not sent
 * stays 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction
{
    [DataContract]
    public class DC_PersonSettingsData
    {
        [DataMember(Order = 1)]
        public int FieldCode1 { get; set; }
        [DataMember(Order = 2)]
        public int FieldCode2 { get; set; }
        [DataMember(Order = 3)]
        public int FieldCode3 { get; set; }
        [DataMember(Order = 4)]
        public int FieldCode4 { get; set; }
        [DataMember(Order = 5)]
        public int FieldCode5 { get; set; }
        [DataMember(Order = 6)]
        public int FieldCode6 { get; set; }
        [DataMember(Order = 7)]
        public string FieldCode7 { get; set; }
        [DataMember(Order = 8)]
        public string TextSetting1 { get; set; }
        [DataMember(Order = 9)]
        public string TextSetting2 { get; set; }
        [DataMember(Order = 10)]
        public string TextSetting3 { get; set; }
        [DataMember(Order = 11)]
        public string TextSetting4 { get; set; }
        [DataMember(Order = 12)]
        public string TextSetting5 { get; set; }
        [DataMember(Order = 13)]
        public string TextSetting6 { get; set; }
        /// <summary>
        /// TextSetting6 and TextSetting7 share Order 13. Ties fall back to alphabetical order, so
        /// TextSetting6 is written first, then TextSetting7, then CustomerId at 14.
        /// </summary>
        [DataMember(Order = 13)]
        public string TextSetting7 { get; set; }
        [DataMember(Order = 14)]
        public string CustomerId { get; set; }
    }
}
