/*
 * Data contract with the same four product group strings as the ProductGroup contract; its own
 * class name is its contract name, so the two types are not interchangeable on the wire.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_ProductGroup_Name
    {
        [DataMember]
        public string PGM_Product_Group_Code
        {
            get;
            set;
        }

        [DataMember]
        public string PGM_Product_Group_Name
        {
            get;
            set;
        }

        [DataMember]
        public string PGM_Product_Group_Rating
        {
            get;
            set;
        }

        [DataMember]
        public string PGM_Product_Group__Soft_Rating
        {
            get;
            set;
        }
    }
}
