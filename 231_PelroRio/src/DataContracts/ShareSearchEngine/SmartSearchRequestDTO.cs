/*
 * Request contracts for the smart search: a search string with login, entity and parent context, a
 * filter mode and search mode, paging settings and a booking centre.
 * SmartSearchRequestDTO_SpreadEngine repeats the same eleven members under the same Order numbers
 * and adds five more strings, without inheriting from SmartSearchRequestDTO.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.ShareSearchEngine
{
    [DataContract]
    public class SmartSearchRequestDTO
    {
        [DataMember(Order = 1)]
        public string SearchString { get; set; }

        [DataMember(Order = 2)]
        public string LoginID { get; set; }

        [DataMember(Order = 3)]
        public string Entity { get; set; }

        [DataMember(Order = 4)]
        public string check { get; set; }

        [DataMember(Order = 5)]
        public string ParentIDs { get; set; }

        [DataMember(Order = 6)]
        public CustomerSearchMode FilterMode { get; set; }

        /// <summary>
        /// These ints and UsePagingYN default to 0 and false when omitted, so a request that skips
        /// UsePagingYN arrives with it false.
        /// </summary>
        [DataMember(Order = 8)]
        public int PageNumber { get; set; }

        [DataMember(Order = 9)]
        public int RowsPerPage { get; set; }

        [DataMember(Order = 10)]
        public bool UsePagingYN { get; set; }

        /// <summary>
        /// Declared after UsePagingYN but given Order 7, so on the wire it sits between FilterMode
        /// (6) and PageNumber (8); the serializer follows Order, not source position.
        /// </summary>
        [DataMember(Order = 7)]
        public SmartSearchMode SearchMode { get; set; }

        [DataMember(Order = 11)]
        public string BookingCentre { get; set; }
    }

    [DataContract]
    public class SmartSearchRequestDTO_SpreadEngine
    {
        [DataMember(Order = 1)]
        public string SearchString { get; set; }

        [DataMember(Order = 2)]
        public string LoginID { get; set; }

        [DataMember(Order = 3)]
        public string Entity { get; set; }

        [DataMember(Order = 4)]
        public string check { get; set; }

        [DataMember(Order = 5)]
        public string ParentIDs { get; set; }

        [DataMember(Order = 6)]
        public CustomerSearchMode FilterMode { get; set; }

        [DataMember(Order = 8)]
        public int PageNumber { get; set; }

        [DataMember(Order = 9)]
        public int RowsPerPage { get; set; }

        [DataMember(Order = 10)]
        public bool UsePagingYN { get; set; }

        /// <summary>
        /// Same Order 7 placement as in SmartSearchRequestDTO, keeping members 1 to 11 in matching
        /// sequence in both requests.
        /// </summary>
        [DataMember(Order = 7)]
        public SmartSearchMode SearchMode { get; set; }

        [DataMember(Order = 11)]
        public string BookingCentre { get; set; }

        [DataMember(Order = 12)]
        public string RMID { get; set; }

        [DataMember(Order = 13)]
        public string UserGroup { get; set; }
        [DataMember(Order = 14)]
        public string SearchType { get; set; }
        /// <summary>
        /// A string, not the DeActivated or CustomerDeactived enum, so any text may arrive here.
        /// </summary>
        [DataMember(Order = 15)]
        public string ShowDeactivatedCustomers { get; set; }
        [DataMember(Order = 16)]
        public string Type { get; set; }
    }
}
