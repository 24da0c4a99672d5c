/*
 * Holds one parent and child field pairing under a Scheme and Template as six string members
 * serialized in Order.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.DSN_Report
{
    [DataContract]
    public class Product_Recepie
    {
        [DataMember(Order = 1)]
        public string Scheme { get; set; }

        [DataMember(Order = 2)]
        public string Template { get; set; }

        [DataMember(Order = 3)]
        public string Recipe_Type { get; set; }

        /// <summary>
        /// Parent_Field and Child_Field are independent strings; nothing in this contract ties a
        /// child to an existing parent.
        /// </summary>
        [DataMember(Order = 4)]
        public string Parent_Field { get; set; }

        [DataMember(Order = 5)]
        public string Child_Field { get; set; }

        [DataMember(Order = 6)]
        public string Active_YN { get; set; }
    }
}
