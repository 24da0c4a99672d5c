/*
 * The class only hosts a nested insert, update or delete enum. That enum is referenced as
 * PelroRio_Enum.InsertUpdateOption and published under the contract name BookDetailSetUp.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
    public class PelroRio_Enum
    {
        [DataContract(Name = "BookDetailSetUp")]
        public enum InsertUpdateOption
        {
            [EnumMember]
            optInsert,
            [EnumMember]
            optUpdate,
            [EnumMember]
            optDelete
        }

    }
}
