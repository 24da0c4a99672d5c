/*
 * Data contract for one login row, holding the u_id and L_Id columns selected by
 * DB_Get_Login_User_Details.
 */
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.ApplicationAccess.DataContract
{
    [DataContract]
   public class UserDetails
    {


        [DataMember]
        public string u_id { get; set; }

        [DataMember]
        public string L_Id { get; set; }

     
        
    }
}
