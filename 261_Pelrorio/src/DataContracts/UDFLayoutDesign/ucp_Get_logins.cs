/*
 * Pairs a Code string with an ID string as a data contract; both serialize under those exact
 * property names, and either may be null.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ucp_Get_logins
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ID
        {
            get;
            set;
        }

    }

}
