/*
 * Returns one action class name as a data contract; its empty public constructor runs only when
 * code creates an instance directly, not during data contract deserialization.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class UCP_DB_Get_ActionTypes
    {

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RM_Action_Class
        {
            get;
            set;
        }
        public UCP_DB_Get_ActionTypes()
        {
        }

    }



}
