/*
 * Describes one grid column: name, display name, visible and editable flags, data type and
 * precision, all as strings.
 */
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_CorporateActionsWithChoice
{
    [DataContract]
    public class DC_CAWithChoice_Metadata
    {
        [DataMember(Order = 1)]
        public string column_Name { set; get; }

        [DataMember(Order = 2)]
        public string Column_Display_Name { set; get; }

        [DataMember(Order = 3)]
        public string visibleYN { set; get; }

        /// <summary>
        /// EditableYN, Datatype and Precision all have Order 4, so they are written sorted by name.
        /// </summary>
        [DataMember(Order = 4)]
        public string EditableYN { set; get; }

        [DataMember(Order = 4)]
        public string Datatype { set; get; }

        [DataMember(Order = 4)]
        public string Precision { set; get; }
    }
}
