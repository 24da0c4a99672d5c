/*
 * Declares InsertUpdateOption for the customer group contracts. Values travel as member names, so
 * renaming a member changes the wire text. Reordering members changes only the underlying numbers
 * 0 to 2.
 */
using System.Runtime.Serialization;
using System.ServiceModel.Web;
namespace PelroRio.DataContracts
{
    namespace PelroRio_Customer_Group
    {
        public class PelroRio_Enum
        {
            [DataContract(Name= "InsertUpdateOption")]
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
