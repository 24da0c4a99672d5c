/*
 * Pairs a field name with its display name; both members are marked required and ordered with
 * Field_Name first.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    public class TabListData
    {
        [DataMember(IsRequired = true, Order = 1)]
        public String Field_Name { get; set; }
        [DataMember(IsRequired = true, Order = 2)]
        public String Display_Name { get; set; }
    }
}
