/*
 * Defines the request and response of an action call. The request names a function plus note,
 * entity, user and customer identifiers. The response returns a name followed by twelve positional
 * string parameters. Every member has an explicit Order, so the serializer emits them in that
 * sequence rather than sorted by name.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    [DataContract]
    public class DC_RMWActionsResponse
    {
        /// <summary>
        /// Orders 1 to 13 fix the element sequence and the serializer expects that sequence when
        /// reading XML, so renumbering or inserting a member changes the contract.
        /// </summary>
        [DataMember(Order = 1)]
        public String ExeName { get; set; }

        [DataMember(Order = 2)]
        public String paramFirst { get; set; }

        [DataMember(Order = 3)]
        public String paramSecond { get; set; }

        [DataMember(Order = 4)]
        public String paramThird { get; set; }

        [DataMember(Order = 5)]
        public String paramFourth { get; set; }

        [DataMember(Order = 6)]
        public String paramFifth { get; set; }

        [DataMember(Order = 7)]
        public String paramSixth { get; set; }

        [DataMember(Order = 8)]
        public String paramSeventh { get; set; }

        [DataMember(Order = 9)]
        public String paramEighth { get; set; }

        [DataMember(Order = 10)]
        public String paramNinth { get; set; }

        [DataMember(Order = 11)]
        public String paramTenth { get; set; }

        [DataMember(Order = 12)]
        public String paramEleventh { get; set; }

        [DataMember(Order = 13)]
        public String paramTwelfth { get; set; }
    }

    [DataContract]
    public class DC_RMWActionsRequest
    {
        [DataMember(Order = 1)]
        public String functionName { get; set; }

        /// <summary>
        /// The identifiers arrive as strings, so deserialization itself applies no numeric check.
        /// </summary>
        [DataMember(Order = 2)]
        public String noteMasterId { get; set; }

        [DataMember(Order = 3)]
        public String entityID { get; set; }

        [DataMember(Order = 4)]
        public String userID { get; set; }

        [DataMember(Order = 5)]
        public String customerId { get; set; }
    }
}
