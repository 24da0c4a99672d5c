/*
 * Carries one App_Misc1 menu-group value per result row to service clients.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.UserAccessMatrix.DataContract
{
    [DataContract]
    class DC_GetGroup
    {
        [DataMember]
        public String App_Misc1 { get; set; }
    }
}
