/*
 * Nests the DealerSetUpMode enum in a plain class that has no contract attributes. The enum's
 * DataContract Name fixes its wire name regardless of the enclosing class, and each value
 * serializes by its member name.
 */
using System.Runtime.Serialization;
using System.ServiceModel.Web;
namespace PelroRio.DataContracts
{
    namespace PelroRio_Dealer_DataContract
    {
        public class PelroRio_DealerDetail
        {
            [DataContract(Name = "DealerSetUpMode")]
            public enum DealerSetUpMode
            {
                [EnumMember()]
                selall,
                [EnumMember()]
                selGroup,
                [EnumMember()]
                selDealer

            }
        }
    }
}
