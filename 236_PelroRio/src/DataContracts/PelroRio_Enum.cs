/*
 * Repeats InsertUpdateOption under PelroRio_Dealer_DataContract with the same contract name. Its
 * CLR-derived default contract namespace differs, so the two enums stay distinct types.
 */
using System.Runtime.Serialization;
using System.ServiceModel.Web;
namespace PelroRio.DataContracts
{
    namespace PelroRio_Dealer_DataContract
    {
        public class PelroRio_Enum
        {
            [DataContract(Name = "InsertUpdateOption")]
            public enum InsertUpdateOption
            {
                [EnumMember()]
                optInsert,
                [EnumMember()]
                optUpdate,
                [EnumMember()]
                optDelete
            }
        }
    }
}
