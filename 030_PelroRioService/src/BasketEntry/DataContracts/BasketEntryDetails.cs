/*
 * Carries one basket entry row between the service and its callers, with 29 members serialized in
 * their declared order. The DB provider reads its members to fill insert and update parameters.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.BasketEntry.DataContracts
{
    [DataContract]
    public class BasketEntryDetails
    {
        /// <summary>
        /// Row key: update uses it in its WHERE clause, while insert ignores it.
        /// </summary>
        [DataMember(Order = 1)]
        public long Id { get; set; }
        /// <summary>
        /// Neither insert nor update reads this; both take the note id from their own argument.
        /// </summary>
        [DataMember(Order = 2)]
        public long NoteMasterID { get; set; }
        /// <summary>
        /// A through Z are string members that are written to the same-named columns of
        /// Basket_Array_Entry.
        /// </summary>
        [DataMember(Order = 3)]
        public string A { get; set; }
        [DataMember(Order = 4)]
        public string B { get; set; }
        [DataMember(Order = 5)]
        public string C { get; set; }
        [DataMember(Order = 6)]
        public string D { get; set; }
        [DataMember(Order = 7)]
        public string E { get; set; }
        [DataMember(Order = 8)]
        public string F { get; set; }
        [DataMember(Order = 9)]
        public string G { get; set; }
        [DataMember(Order = 10)]
        public string H { get; set; }
        [DataMember(Order = 11)]
        public string I { get; set; }
        [DataMember(Order = 12)]
        public string J { get; set; }
        [DataMember(Order = 13)]
        public string K { get; set; }
        [DataMember(Order = 14)]
        public string L { get; set; }
        [DataMember(Order = 15)]
        public string M { get; set; }
        [DataMember(Order = 16)]
        public string N { get; set; }
        [DataMember(Order = 17)]
        public string O { get; set; }
        [DataMember(Order = 18)]
        public string P { get; set; }
        [DataMember(Order = 19)]
        public string Q { get; set; }
        [DataMember(Order = 20)]
        public string R { get; set; }
        [DataMember(Order = 21)]
        public string S { get; set; }
        [DataMember(Order = 22)]
        public string T { get; set; }
        [DataMember(Order = 23)]
        public string U { get; set; }
        [DataMember(Order = 24)]
        public string V { get; set; }
        [DataMember(Order = 25)]
        public string W { get; set; }
        [DataMember(Order = 26)]
        public string X { get; set; }
        [DataMember(Order = 27)]
        public string Y { get; set; }
        [DataMember(Order = 28)]
        public string Z { get; set; }
        /// <summary>
        /// Insert ignores this and numbers rows from 1; update stores it unchanged.
        /// </summary>
        [DataMember(Order = 29)]
        public long srno { get; set; }
    }
}
