/*
 * Pairs a book name with a login id. Both are strings, and BookName is serialized before
 * LBM_LoginId.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    [DataContract(Name = "Login_Book_detail")]
    public class Login_Book_detail
    {
        [DataMember(Order = 1, Name = "BookName")]
        public string BookName { get; set; }

        [DataMember(Order = 2,Name = "LBM_LoginId")]
        public string LBM_LoginId { get; set; }
    }
}
