/*
 * Carries one U_Id group value per result row to clients.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.UserAccessMatrix.DataContract
{
    [DataContract]
    class DC_Group
    {
        [DataMember]
        public String U_Id { get; set; }
    }
}
