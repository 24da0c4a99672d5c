/*
 * Defines UDFData, a data contract of seven required members: an Int32 ID plus the strings Code,
 * Type, Misc1, DecimalAmount, DecimalRate and CustomSort, so even the amount and rate travel as
 * text.
 */
using System;
using System.Runtime.Serialization;

using SVCLibCom = PelroRio.SVCLib.Core.Com;
namespace PelroRio.Services.ExecuteFunctions
{
    [DataContract()]
    
    public class UDFData
    {
        [DataMember(Order = 1, IsRequired = true)]
        public Int32 ID { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public String Code { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public String Type { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public String Misc1 { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public String DecimalAmount { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public String DecimalRate { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public String CustomSort { get; set; }
    }
}
