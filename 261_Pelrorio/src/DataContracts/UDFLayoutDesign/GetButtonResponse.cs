/*
 * Returns a button as a display name and field name pair; both are opt-in data members serialized
 * under their UCIF_ property names, which callers must match exactly.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class GetButtonResponse
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCIF_Display_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCIF_Field_Name
        {
            get;
            set;
        }
    }
}
