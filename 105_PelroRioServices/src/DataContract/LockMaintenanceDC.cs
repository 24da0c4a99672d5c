/*
 * Carries a lock status and the current holder of the lock as two string members of a WCF data
 * contract.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.DataContract
{
   [DataContract]
   public class LockMaintenanceDC
   {
       [DataMember]
       public string LockStatus { get; set; }

       [DataMember]
       public string CurrentLockBy { get; set; }
   }
}
