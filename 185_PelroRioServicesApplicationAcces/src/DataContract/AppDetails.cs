/*
 * Data contract carrying an application id and one access value, as returned by
 * DB_Get_Details_loginpagegroup.
 */
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.ApplicationAccess.DataContract
{
    [DataContract]
   public class AppDetails
    {


        [DataMember]
        public string App_ID { get; set; }

        [DataMember]
        public string Application_Access { get; set; }

     
        
    }
}
