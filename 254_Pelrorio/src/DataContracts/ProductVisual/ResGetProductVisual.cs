/*
 * Carries one template's identifier, code, name and visual as four strings, serialized in the
 * order fixed by each DataMember Order value.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.ProductVisual
{
    [DataContract]
    public class ResGetProductVisual
    {
        [DataMember(Order = 1)]
        public string Template_Id { get; set; }

        [DataMember(Order = 2)]
        public string Template_Code { get; set; }

        [DataMember(Order = 3)]
        public string Template_Name { get; set; }

        [DataMember(Order = 4)]
        public string Visual { get; set; }
    }
}
