/*
 * Row tying a book to a group, carrying the book's id, name and key, the group's key and name, a
 * parent group key and an entity id. The two ids are long and read 0 when absent.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    [DataContract(Name = "Book_Group")]
    public class Book_Group
    {
        [DataMember(Order = 1, Name = "BookId")]
        public long BookId { get; set; }

        [DataMember(Order = 2, Name = "BookName")]
        public string BookName { get; set; }

        [DataMember(Order = 3, Name = "Book_Group_Key")]
        public string Book_Group_Key { get; set; }

        [DataMember(Order = 4, Name = "Book_Group_Name")]
        public string Book_Group_Name { get; set; }

        [DataMember(Order = 5, Name = "Book_Parent_Group_key")]
        public string Book_Parent_Group_key { get; set; }

        [DataMember(Order = 6, Name = "Book_Key")]
        public string Book_Key { get; set; }

        [DataMember(Order = 7, Name = "BG_Entity_Id")]
        public long BG_Entity_Id { get; set; }

    }
}
