/*
 * Holds two unrelated list shapes: a book id/name pair and a product name/note id pair. Both ids
 * travel as strings, not numbers.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    [DataContract]
    public class BookDetails
    {
        [DataMember]
        public string BookId { get; set; }

        [DataMember]
        public string BookName { get; set; }
    }

    [DataContract]
    public class GetPublicList
    {
        [DataMember]
        public String Product_Name { get; set; }

        [DataMember]
        public String Note_Master_Id { get; set; }
    }
}
