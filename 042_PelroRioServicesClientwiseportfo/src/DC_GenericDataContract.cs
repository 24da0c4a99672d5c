/*
 * Provides eighteen positional string slots, Param1 to Param18, that carry whatever a caller
 * places in them; nothing here gives any slot a meaning or checks its value.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_GenericDataContract
    {
        /// <summary>
        /// Without an Order, members are serialized in ordinal name order, so the sequence is
        /// Param1, Param10 to Param18, then Param2 to Param9, not numeric order; anything reading
        /// the output by position must follow that sequence.
        /// </summary>
        [DataMember]
        public string Param1 { get; set; }
        [DataMember]
        public string Param2 { get; set; }
        [DataMember]
        public string Param3 { get; set; }
        [DataMember]
        public string Param4 { get; set; }
        [DataMember]
        public string Param5 { get; set; }
        [DataMember]
        public string Param6 { get; set; }
        [DataMember]
        public string Param7 { get; set; }
        [DataMember]
        public string Param8 { get; set; }
        [DataMember]
        public string Param9 { get; set; }
        [DataMember]
        public string Param10 { get; set; }
        [DataMember]
        public string Param11 { get; set; }
        [DataMember]
        public string Param12 { get; set; }
        [DataMember]
        public string Param13 { get; set; }
        [DataMember]
        public string Param14 { get; set; }
        [DataMember]
        public string Param15 { get; set; }
        [DataMember]
        public string Param16 { get; set; }
        [DataMember]
        public string Param17 { get; set; }
        [DataMember]
        public string Param18 { get; set; }
    }
}
