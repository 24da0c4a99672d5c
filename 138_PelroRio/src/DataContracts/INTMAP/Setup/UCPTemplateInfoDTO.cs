/*
 * Pairs a template's numeric id with its code as a data contract; Template_ID is 0 when not set,
 * and Template_Code is null.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMAP.Setup
{
    /// <summary>
    /// Data Transfer Object for UCPTemplateInfoDTO
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/Services/INTMAP/Setup/UCPTemplateInfoDTO")]
    public class UCPTemplateInfoDTO
    {
        [DataMember(Order = 1)]
        public long Template_ID { get; set; }
        [DataMember(Order = 2)]
        public string Template_Code { get; set; }


    }
}
