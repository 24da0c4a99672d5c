/*
 * Data contract of two required strings, TEM_LONGNAME and then TEM_PAYMENT_YN. Deserializing fails
 * if either element is missing, while a nil element yields null.
 */
using System.Runtime.Serialization;

namespace Pelrorio.Services.RuleEngineMaster.DataContract
{
    [DataContract]
    public class DC_Get_Action_Code_TEM
    {
        [DataMember(Name = "TEM_LONGNAME", IsRequired = true, Order = 0)]
        public string TEM_LONGNAME { get; set; }

        [DataMember(Name = "TEM_PAYMENT_YN", IsRequired = true, Order = 1)]
        public string TEM_PAYMENT_YN { get; set; }
    }
}
