/*
 * Data contract for one share entry: a code, two long names and SCcy, all strings serialized under
 * their property names.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ELI_Flexi_Pricer
{
    [DataContract()]
 public   class ShareList_DTO
    {
        [DataMember()]
        public string Code { get; set; }
        [DataMember()]
        public string LongName { get; set; }
        [DataMember()]
        public string SCcy { get; set; }
        [DataMember()]
        public string LongNameBBG { get; set; }
    }
}
