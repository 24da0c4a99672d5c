/*
 * Data contract holding one distinct menu header caption from DB_Get_MenuHeader_Caption.
 */
using System.Runtime.Serialization;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.ApplicationAccess.DataContract
{
    [DataContract]
   public class MenuHeader
    {


       [DataMember]
       public string App_MenuHeader_Caption { get; set; }
      
       
  
    }
}
