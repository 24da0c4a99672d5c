/*
 * Describes one column for the deal amend screen as four strings: field name, display name, type
 * and format. None are required, so absent ones come back null.
 */
using PelroRio.NDLib.Core;
using System;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.UCP_Amend
{
    [DataContract]
    public class DC_GetColumnName_DealAmend
    {
        [DataMember(Order = 1)]
        public string FieldName { set; get; }

        [DataMember(Order = 2)]
        public string DisplayName { set; get; }

        [DataMember(Order = 3)]
        public string Type { set; get; }

        [DataMember(Order = 4)]
        public string Format { set; get; }

    }
}
