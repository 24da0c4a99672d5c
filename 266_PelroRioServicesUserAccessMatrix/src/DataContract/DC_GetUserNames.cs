/*
 * Carries one L_Id login value per result row to clients.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.UserAccessMatrix.DataContract
{
    [DataContract]
    class DC_GetUserNames
    {
        [DataMember]
        public String L_Id { get; set; }
    }
}
