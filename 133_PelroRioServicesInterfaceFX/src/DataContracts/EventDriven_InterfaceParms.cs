/*
 * Carries three strings: a login user ID, one deal number written as a single string rather than a
 * list, and an entity name, each tagged with DataMember order and required settings.
 */
using System;
using System.Runtime.Serialization;


namespace PelroRio.Services.InterfaceFX.DataContracts
{
    public class EventDriven_InterfaceParms
    {

        [DataMember(Order = 1, EmitDefaultValue = true, IsRequired = true, Name = "LoginUserID")]
        public string LoginUserID { get; set; }

        [DataMember(Order = 7, EmitDefaultValue = false, IsRequired = false, Name = "Deals_No")]
        public string Deals_No { get; set; }     //Single deal in the form of a string

        //Entity , Backoffice 
        [DataMember(Order = 1, EmitDefaultValue = true, IsRequired = true, Name = "Entity_Name")]
        public string Entity_Name { get; set; }


    }
}
