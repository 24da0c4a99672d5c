/*
 * Carries only a template code string as a data contract, a lighter shape than UCPTemplateInfoDTO,
 * which also holds a numeric id.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.INTMAP.Setup
{
    /// <summary>
    /// Data Transfer Object for UCPTemplateDTO
    /// </summary>
    [DataContract(Namespace = "http://PelroRio.com/Services/INTMAP/Setup/UCPTemplate")]
    public class UCPTemplateDTO
    {
        [DataMember(Order = 0)]
        public string Template_Code { get; set; }


    }
}
