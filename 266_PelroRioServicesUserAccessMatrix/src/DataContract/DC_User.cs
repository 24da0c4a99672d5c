/*
 * Carries a login's L_Id together with its group U_Id, one pair per row, to clients.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.UserAccessMatrix.DataContract
{
    [DataContract]
    class DC_User
    {
        [DataMember]
        public String U_Id { get; set; }
        [DataMember]
        public String L_Id { get; set; }
    }
}
