/*
 * Carries two flags, both non-nullable bools, so an omitted flag deserializes as false.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerAccount
{
    [DataContract]
    public class RelationShipExistsDetails
    {
        [DataMember]
        public bool IsRelationShipExist { get; set; }
        [DataMember]
        public bool RelStatus { get; set; }

    }
}
