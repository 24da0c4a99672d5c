/*
 * Pairs an entity id with an entity name, both strings, as opt-in data members; the empty
 * constructor is not run when a DataContractSerializer deserializes the type.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ucp_layoutoverridemapping_EntityDetails
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entity_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Entity_Name
        {
            get;
            set;
        }

        public ucp_layoutoverridemapping_EntityDetails()
        {
        }
    }

}
