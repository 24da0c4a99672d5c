/*
 * Data contract of two integer IDs and two strings, written in the order TEMPLATE_ID,
 * TEMPLATE_CODE, NOTE_MASTER_ID, PRODUCT_NAME. It matches DC_Get_Product member for member in
 * names, wire names and Orders.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    [DataContract]
    public class DC_Get_Temp_Code
    {
        /// <summary>
        /// The int members must be present when deserializing because of IsRequired. When an
        /// instance is built in code without setting them, they default to 0.
        /// </summary>
        [DataMember(Name = "TEMPLATE_ID", IsRequired = true, Order = 0)]
        public int TEMPLATE_ID { get; set; }

        [DataMember(Name = "TEMPLATE_CODE", IsRequired = true, Order = 1)]
        public string TEMPLATE_CODE { get; set; }
        
        [DataMember(Name = "NOTE_MASTER_ID", IsRequired = true, Order = 2)]
        public int NOTE_MASTER_ID { get; set; }

        [DataMember(Name = "PRODUCT_NAME", IsRequired = true, Order = 3)]
        public string PRODUCT_NAME { get; set; }
    }
}
