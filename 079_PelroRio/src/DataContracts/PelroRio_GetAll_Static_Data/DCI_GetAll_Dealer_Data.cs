/*
 * Describes one dealer record as a data contract, with name, relationship manager, book, group and
 * three SCS identifiers.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.PelroRio_GetAll_Static_Data
{
    [DataContract]
    public class DCI_GetAll_Dealer_Data
    {
        /// <summary>
        /// DealerID and BookId are int while DSR_Id is long. Keep their types distinct when mapping
        /// to storage, because the value ranges differ.
        /// </summary>
        [DataMember]
        public int DealerID { get; set; }

        [DataMember]
        public string DealerName { get; set; }

        [DataMember]
        public string Rel_Manager_Name { get; set; }

        [DataMember]
        public string BookName { get; set; }

        [DataMember]
        public int BookId { get; set; }

        [DataMember]
        public string RM_Group_Name { get; set; }

        [DataMember]
        public string DealerLongName { get; set; }

        [DataMember]
        public string DealerGroup { get; set; }

        [DataMember]
        public string SCS_ID1 { get; set; }

        [DataMember]
        public string SCS_ID2 { get; set; }
        
        [DataMember]
        public string SCS_ID3 { get; set; }
        
        [DataMember]
        public string SCS_Code { get; set; }

        [DataMember]
        public long DSR_Id { get; set; }
    }
}
