/*
 * Describes one product as a pair of strings, an ID and a name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RFQLog.DataContract {
    [DataContract]
    public class DC_ProductList {
        /// <summary>
        /// IsRequired makes reading throw when either element is missing, and Order writes
        /// Product_Id before Product_Name.
        /// </summary>
        [DataMember(Name = "Product_Id", IsRequired = true, Order = 0)]
        public string Product_Id {
            get;
            set;
        }

        [DataMember(Name = "Product_Name", IsRequired = true, Order = 1)]
        public string Product_Name {
            get;
            set;
        }
    }
}
