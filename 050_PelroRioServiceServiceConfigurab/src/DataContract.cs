/*
 * Defines the WCF data contracts returned by the list, dictionary and column operations. Each
 * property name matches a column produced by the corresponding query in DB_ConfigurableFIX, and
 * the service layer turns every DataTable row into one of these objects. Order fixes the member
 * sequence when serialized.
 */
using System.Runtime.Serialization;
 
namespace PelroRio.Service.Service_ConfigurableFIX
{
    [DataContract]
    public class DropDownSessionCode
    {
        /// <summary>
        /// SD_ID is the value that the other list operations take as their long ID argument.
        /// </summary>
        [DataMember(Order = 1)] public long SD_ID { get; set; }
        [DataMember(Order = 2)] public string SD_SessionCode { get; set; }
    }


    [DataContract]
    public class DropDownProductType
    {
       [DataMember(Order = 1)] public string MD_ProductType { get; set; }
    }


    [DataContract]
    public class DropDownMessageType
    {
        [DataMember(Order = 1)] public string MD_MessageType { get; set; }
    }


    [DataContract]
    public class DropDownMessageSubType
    {
        [DataMember(Order = 1)] public string MD_Event { get; set; }
    }


    [DataContract]
    public class DropDownDirection
    {
        [DataMember(Order = 1)] public string MD_Direction { get; set; }
    }

    /// <summary>
    /// Holds one row of the message-and-tag join, so several instances can carry the same MD_
    /// values, one per tag.
    /// </summary>
    [DataContract]
    public class DataDictionary
    {
       [DataMember(Order = 1)] public string MD_originalDataDictionary { get; set; }
       [DataMember(Order = 2)] public string MD_modifiedDataDictionary { get; set; }
       [DataMember(Order = 3)] public string MD_SourceXSD { get; set; }
       [DataMember(Order = 4)] public string MD_SourceDatadictionary { get; set; }
       /// <summary>
       /// Comes from the LEFT JOIN, so its source column is null for a message with no tags.
       /// </summary>
       [DataMember(Order = 5)] public long TD_TagNo { get; set; }
       [DataMember(Order = 6)] public string TD_OriginalXSD { get; set; }
       [DataMember(Order = 7)] public string TD_TagName { get; set; }
       [DataMember(Order = 8)] public string TD_ModifiedXSD { get; set; }
    }

    
    [DataContract]
    public class ColumnNames
    {
        [DataMember(Order = 1)] public string Column { get; set; }
    }

}
