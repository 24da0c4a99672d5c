/*
 * Data contract pairing a book identifier with its name, both held as strings.
 */
namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class BookDetails
    {
        [System.Runtime.Serialization.DataMember]
        public string BookID { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string BookName { get; set; }
    }
}
