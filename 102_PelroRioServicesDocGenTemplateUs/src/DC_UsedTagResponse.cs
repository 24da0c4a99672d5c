/*
 * Response contract grouping tag names into six lists by category. The members have no access
 * modifier and so are private, but DataContractSerializer still serialises them because they carry
 * DataMember.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PelroRio.Services.DocGen.TemplateUsedTags
{
    [DataContract]
    public class DC_UsedTagResponse
    {
        #region
        [DataMember]
        List<string> UDFTags { get; set; }

        [DataMember]
        List<string> NonUDFTags { get; set; }

        [DataMember]
        List<string> CustomTags { get; set; }

        [DataMember]
        List<string> Bookmark { get; set; }

        [DataMember]
        List<string> ContentBlock { get; set; }

        [DataMember]
        List<string> Others { get; set; }


        #endregion
    }
}
