/*
 * Carries a user name, login id and login time as strings, so the time gets no date parsing or
 * formatting.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.MDI.DataContract
{
    [DataContract]
    public class activeSessions
    {
        [DataMember]
        public string User_Name { get; set; }

        [DataMember]
        public string Login_Id { get; set; }

        [DataMember]
        public string Login_Time { get; set; }


    }
}
