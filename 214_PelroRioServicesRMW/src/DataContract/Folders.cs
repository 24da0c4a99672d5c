/*
 * Pairs a folder name/type entry with a request that asks for folders by entity and login id, both
 * carried as strings.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW.DataContract
{
    [DataContract]
    public class FolderInfo
    {
        [DataMember]
        public String Folder_Name_Type { get; set; }
    }

    [DataContract]
    public class Get_FoldersAPIRequest
    {
        [DataMember]
        public string EntityID { get; set; }

        [DataMember]
        public string LoginID { get; set; }
    }
}
