/*
 * Defines the header that travels with messages. A shared base holds the entity, login, source
 * system, machine address and request id. A request variant adds a request timestamp, and a
 * response variant adds a response timestamp and a text status. Timestamps are strings, so no date
 * parsing happens here.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace PelroRio.DataContracts.APIBonds
{
    #region Message Header Data contract - PelroRioMessageHeaderDTO
    [DataContract()]
    public class PelroRioMessageHeaderDTO
    {
        #region Properties

        [DataMember(Order = 1)]
        public string EntityCode { get; set; }

        [DataMember(Order = 2)]
        public string LoginID { get; set; }

        [DataMember(Order = 3)]
        public string SourceSystem { get; set; }

        [DataMember(Order = 4)]
        public string MachineIP { get; set; }

        [DataMember(Order = 5)]
        public string RequestID { get; set; }        

        #endregion Properties
    }
    #endregion

    #region Request Header Data contract - PelroRioRequestHeaderDTO
    [DataContract()]
    public class PelroRioRequestHeaderDTO : PelroRioMessageHeaderDTO
    {
        #region Properties

        /// <summary>
        /// The serializer writes inherited members first, so this element follows the five base
        /// ones.
        /// </summary>
        [DataMember(Order = 6)]
        public string RequestAt { get; set; }        

        #endregion Properties
    }
    #endregion

    #region Response Header Data contract - PelroRioResponseHeaderDTO
    [DataContract()]
    public class PelroRioResponseHeaderDTO : PelroRioMessageHeaderDTO
    {
        #region Properties

        /// <summary>
        /// Like RequestAt, this comes after the inherited members, and Status follows at Order 7.
        /// </summary>
        [DataMember(Order = 6)]
        public string ResponseAt { get; set; }

        /// <summary>
        /// Text status, separate from the PelroRioProcessStatus enum used in
        /// PelroRioCommonResponse.
        /// </summary>
        [DataMember(Order = 7)]
        public string Status { get; set; }        

        #endregion Properties
    }
    #endregion
}
