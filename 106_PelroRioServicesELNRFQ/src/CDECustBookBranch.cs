/*
 * Declares a serializable data contract that carries one book name as text.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELNRFQ
{
    [DataContract]
    public class CDECustBookBranch
    {
        [DataMember]
        public string BookName
        {
            get;
            set;
        }
    }
}
