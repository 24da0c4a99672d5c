/*
 * Holds one book's relationship manager, book name and id, dealer id and the dealer and book
 * activation flags, all as text. Order 1 to 6 fixes their sequence on the wire.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction
{
    [DataContract]
    public class DC_BookRMDetails
    {
        [DataMember(Order = 1)]
        public string RelManager { get; set; }
        [DataMember(Order = 2)]
        public string BookName { get; set; }
        [DataMember(Order = 3)]
        public string BookId { get; set; }
        [DataMember(Order = 4)]
        public string DealerId { get; set; }
        [DataMember(Order = 5)]
        public string DealerActivationFlag { get; set; }
        [DataMember(Order = 6)]
        public string BookActivationFlag { get; set; }
    }

}
