/*
 * Carries one salutation string as a data contract; if the member is absent it stays null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_GeT_salutation_Data
    {
        [DataMember()]
        public string AH_Salutation { get; set; }
    }
}
