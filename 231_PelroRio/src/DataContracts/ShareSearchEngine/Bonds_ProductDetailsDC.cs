/*
 * Serializable record of a note master ID, product name and ISIN, all strings; the contract name
 * keeps the class's lowercase 'p'.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.ShareSearchEngine
{
    [DataContract]
    public class Bonds_productDetailsDC
    {
        [DataMember]
        public String Note_Master_ID { get; set; }

        [DataMember]
        public String Product_Name { get; set; }

        [DataMember]
        public String ISIN { get; set; }
    }
}
