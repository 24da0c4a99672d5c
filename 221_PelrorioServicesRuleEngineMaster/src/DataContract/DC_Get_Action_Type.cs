/*
 * Data contract of three required strings in the order TEM_LONGNAME, TEM_CODE, PAYMENT_YN. It
 * shares TEM_LONGNAME with DC_Get_Action_Code_TEM, but its payment member's wire name is
 * PAYMENT_YN, not TEM_PAYMENT_YN.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    [DataContract]
    public class DC_Get_Action_Type
    {
        [DataMember(Name = "TEM_LONGNAME", IsRequired = true, Order = 0)]
        public string TEM_LONGNAME { get; set; }

        [DataMember(Name = "TEM_CODE", IsRequired = true, Order = 1)]
        public string TEM_CODE { get; set; }

        [DataMember(Name = "PAYMENT_YN", IsRequired = true, Order = 2)]
        public string PAYMENT_YN { get; set; }
    }
}
