/*
 * Pairs an account number with its SIRule string, as returned by Fill_AC_No_DropDown.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.AttachAccount.Class.DataContract
{
    [DataContract]
    public class DC_getAccountNos
    {

        [DataMember]
        public string AccountNo { get; set; }
        [DataMember]
        public string SIRule { get; set; }

    }

}
