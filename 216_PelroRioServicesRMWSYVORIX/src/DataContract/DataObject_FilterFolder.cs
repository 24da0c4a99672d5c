/*
 * Two data contracts: a saved filter, which is a name plus a content string, and a folder name.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class GetSavedFilters
    {
        [DataMember]
        public string GF_Filter_Name { get; set; }
        /// <summary>
        /// The property name, spelling included, becomes the XML element name, so renaming it
        /// changes the wire format.
        /// </summary>
        [DataMember]
        public string GF_Filter_Cotent { get; set; }
    }

    [DataContract]
    public class GetFolders
    {
        [DataMember]
        public string PF_Folder_Name { get; set; }
    }
}
