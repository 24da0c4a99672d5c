/*
 * Carries one bool result as a data contract; if the member is absent it reads false.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_DB_Insert_Edit_AH
    {
        [DataMember()]
        public bool DB_Insert_Edit_AH { get; set; }
    }
}
