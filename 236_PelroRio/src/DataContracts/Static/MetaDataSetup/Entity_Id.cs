/*
 * Wraps a string array, intEntity_Id; a null array and an empty array stay distinct through
 * serialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.MetaDataSetup
{
    [DataContract]
    public class Entity_Id
    {
        [DataMember]
        public string[] intEntity_Id
        {
            get;
            set;
        }
    }
}
