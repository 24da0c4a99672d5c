/*
 * Data contract for one product in a private list: name, note master ID, product risk profile,
 * currency and ISIN, all as strings.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_PrivatelistProduct
    {
        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string Note_Master_Id { get; set; }

        [DataMember]
        public string Product_Risk_Profile { get; set; }

        [DataMember]
        public string Currency { get; set; }

        [DataMember]
        public string ISIN { get; set; }
    }
}
