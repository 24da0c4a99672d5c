/*
 * Names one FX product by numeric id, code and name; with no Order set, members are written
 * alphabetically as Product_Code, Product_ID, Product_Name.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace= "http://PelroRio/DataContracts/08/MAR/2018/FXTypeDTO")]
    public class FXTypeDTO
    {
        [DataMember]
        public long Product_ID { get; set; }

        [DataMember]
        public string Product_Code { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

    }
}
