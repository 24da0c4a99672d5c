/*
 * Defines the request and response shapes for an event viewer. Requests include a grid request
 * naming note, customer and login, a status-tab request naming token, action class and user, and a
 * customer setting request. Responses include event rows keyed by an int token with notionals,
 * payment details and view fields, a single message holder, customer counterparty entries, and
 * status history rows with processing time, user, action, comment and resulting status. Requests
 * carry ids as strings, while responses return typed values such as int tokens and DateTime
 * stamps.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.Events
{
        [DataContract]
       public class outEventViewer
        {
            [DataMember(Order = 1)]
            public int Token_Id { get; set; }
            [DataMember(Order = 2)]
            public string Event_Type { get; set; }
            [DataMember(Order = 3)]
            public string Status { get; set; }
            [DataMember(Order = 4)]
            public DateTime Event_date { get; set; }
            [DataMember(Order = 5)]
            public string Option_Class { get; set; }
            [DataMember(Order = 6)]
            public string Live_Notional { get; set; }
            [DataMember(Order = 7)]
            public string Event_Notional { get; set; }
            [DataMember(Order = 8)]
            public string Payment_Amount { get; set; }
            [DataMember(Order = 9)]
            public string Payment_Date { get; set; }
            [DataMember(Order = 10)]
            public string View_Swift { get; set; }

            /// <summary>
            /// Order values only rank the members, so skipping 11 still leaves View_Graph directly
            /// after View_Swift on the wire.
            /// </summary>
            [DataMember(Order = 12)]
            public string View_Graph { get; set; }

            [DataMember(Order = 13)]
            public string View_Xml { get; set; }
        }

    [DataContract]
    public class FillGridEventViewer
    {
        [DataMember(Order = 1)]
        public string notemasterId { get; set; }

        [DataMember(Order = 2)]
        public string customerId { get; set; }

        [DataMember(Order = 3)]
        public string loginId { get; set; }

    }

    [DataContract]
    public class SwiftMsg
    {
        [DataMember(Order = 1)]
        public string SwiftMessege { get; set; }
    }

    [DataContract]
    public class GetCustomerCptyName
    {
        [DataMember(Order = 1)]
        public string Customer_Id { get; set; }

        [DataMember(Order = 2)]
        public string Customer_Name { get; set; }

        [DataMember(Order = 3)]
        public string Active_YnFlag { get; set; }

        [DataMember(Order = 4)]
        public string Deal_Customer_Type { get; set; }


    }
    /// <summary>
    /// Carries a note id and the UCP_UseCustomerFromROHinEventTab value, both as plain strings.
    /// </summary>
    public class SetCustomerCptyName
    {
        [DataMember(Order = 1)]
        public string noteMasterId { get; set; }
        [DataMember(Order = 2)]
        public string UCP_UseCustomerFromROHinEventTab { get; set; }
    }

    [DataContract]
    public class FillEventStatusTab
    {
        /// <summary>
        /// tokenId is text here, while outEventViewer.Token_Id is an int.
        /// </summary>
        [DataMember(Order = 1)]
        public string tokenId { get; set; }

        [DataMember(Order = 2)]
        public string RhActionClass { get; set; }


        [DataMember(Order = 3)]
        public string UserId { get; set; }
    }

    [DataContract]
    public class outEventStatusTAb
    {
        [DataMember(Order = 1)]
        public string TS_ID { get; set; }

        /// <summary>
        /// ProcessedDateTime is a DateTime, so an unset value is written as DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 2)]
        public DateTime ProcessedDateTime { get; set; }

        [DataMember(Order = 3)]
        public string User { get; set; }

        [DataMember(Order = 4)]
        public string Action { get; set; }

        [DataMember(Order = 5)]
        public string Comment { get; set; }

        [DataMember(Order = 6)]
        public string Resulting_Status { get; set; }
    }
}
