/*
 * Carries a single field name as a data contract member, serialized as Field_Name.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class UCP_Get_ROH_Columns
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field_Name
        {
            get;
            set;
        }
    }
}
