/*
 * Adds no members to LSSJobRequest, so it carries only the inherited audit info and three codes;
 * only its type tells it apart.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSSJob
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSSJob/23/AUG/2016/DormantCheckJobRequest/")]
    public class DormantCheckJobRequest : LSSJobRequest
    {

        public DormantCheckJobRequest() : base()
        {
            //* base class *//
        }
    }
}
