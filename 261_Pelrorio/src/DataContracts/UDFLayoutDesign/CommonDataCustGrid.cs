/*
 * Pairs a field's display name with its field name as a data contract; each member is serialized
 * under its property name, so renaming one changes the serialized element.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UDFLayoutDesign { 
    [System.Runtime.Serialization.DataContractAttribute()]
   public class CommonDataCustGrid
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field_Display_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field_Name
        {
            get;
            set;
        }

    }
}
