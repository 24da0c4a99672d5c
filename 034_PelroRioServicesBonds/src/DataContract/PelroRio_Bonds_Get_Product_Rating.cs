/*
 * Data contract for a product rating lookup holding the same four product group strings; rating
 * and soft rating arrive as text, with nothing in the type limiting their values.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Product_Rating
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
