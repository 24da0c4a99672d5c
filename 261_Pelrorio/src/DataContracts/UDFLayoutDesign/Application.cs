/*
 * Carries a single string value, sequence, as a data contract member that is serialized under that
 * exact property name.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Application
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string sequence
        {
            get;
            set;
        }
    }
}
