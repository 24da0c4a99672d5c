/*
 * Defines a four-value enum as a WCF data contract; with no explicit values, each member is
 * serialized by its name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.DataContracts.ShareSearchEngine;
namespace PelroRio.DataContracts.ShareSearchEngine
{
    [DataContract]
    public enum Unverified
    {
        [EnumMember]
        All,
        [EnumMember]
        Include,
        [EnumMember]
        Exclude,
        [EnumMember]
        Only
    }
}
