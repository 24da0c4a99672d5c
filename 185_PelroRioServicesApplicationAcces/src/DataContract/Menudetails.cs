/*
 * Data contract for one application entry under a menu header, with its 'Y'/'N' access flag. The
 * query behind DB_Get_Menu_SubDetails selects no U_Id or L_Id column.
 */
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.ApplicationAccess.DataContract
{
    [DataContract]
   public class Menudetails
    {


        [DataMember]
        public string APP_NAME { get; set; }

        [DataMember]
        public string Application_Access { get; set; }

        [DataMember]
        public string App_Id { get; set; }

        [DataMember]
        public string U_Id { get; set; }

        [DataMember]
        public string L_Id{ get; set; }



    }
}
