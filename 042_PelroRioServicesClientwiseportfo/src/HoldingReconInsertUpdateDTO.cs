/*
 * Carries one holding reconciliation row as three required string members.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
   public class HoldingReconInsertUpdateDTO
    {
        /// <summary>
        /// IsRequired makes deserialization throw when a member is absent; Order puts ISIN first,
        /// where alphabetical order would lead with Available_Qty.
        /// </summary>
        [DataMember(Name ="ISIN",IsRequired = true,Order = 0)]
        public string ISIN { get; set; }
        [DataMember(Name = "Available_Qty", IsRequired = true,Order = 1)]
        public string Available_Qty { get; set; }
        [DataMember(Name = "IUDType", IsRequired = true,Order = 2)]
        public string IUDType { get; set; }
    }

}
