/*
 * Book id and name pair. Callers see the contract name Active_book_Detail, whose case differs from
 * the class name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    [DataContract(Name = "Active_book_Detail")]
    public class Active_Book_Detail
    {
        [DataMember(Order = 1, Name = "BookId")]
        public long BookId { get; set; }

        [DataMember(Order = 2, Name = "BookName")]
        public string BookName { get; set; }
    }
}
