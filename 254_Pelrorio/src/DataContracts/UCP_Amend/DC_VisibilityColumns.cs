/*
 * Carries a single field name, one per visible column.
 */
using PelroRio.NDLib.Core;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_Amend
{
    [DataContract]
    public class DC_VisibilityColumns
    {
        [DataMember(Order = 1)]
        public string UDM_FieldName { set; get; }
    }
}
