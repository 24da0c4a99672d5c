/*
 * Groups two flags and nine text settings, mostly file paths and extensions plus a trade date,
 * into one contract in which every member is required.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract]
    public class DC_Global_Var
    {
        /// <summary>
        /// IsRequired makes deserialization throw when an element is absent. Name pins the element
        /// name, so renaming a property does not change the wire format.
        /// </summary>
        [DataMember(IsRequired = true, Name = "blnGUIMode", Order = 0)]
        public bool blnGUIMode { get; set; }

        /// <summary>
        /// Order jumps from 0 to 2, but only relative order affects output, so the gap changes
        /// nothing on the wire.
        /// </summary>
        [DataMember(IsRequired = true, Name = "blnDebugFlag", Order = 2)]
        public bool blnDebugFlag { get; set; }

        [DataMember(IsRequired = true, Name = "strOutPutFilePath", Order = 3)]
        public string strOutPutFilePath { get; set; }

        [DataMember(IsRequired = true, Name = "strTempLogFilePath", Order = 4)]
        public string strTempLogFilePath { get; set; }

        [DataMember(IsRequired = true, Name = "strOutPutFileExtension", Order = 5)]
        public string strOutPutFileExtension { get; set; }

        [DataMember(IsRequired = true, Name = "strSourceFilePath", Order = 6)]
        public string strSourceFilePath { get; set; }

        [DataMember(IsRequired = true, Name = "strSourceFileExtension", Order = 7)]
        public string strSourceFileExtension { get; set; }

        [DataMember(IsRequired = true, Name = "strArchiveFilePath", Order = 8)]
        public string strArchiveFilePath { get; set; }

        [DataMember(IsRequired = true, Name = "strTradeDate", Order = 9)]
        public string strTradeDate { get; set; }

        /// <summary>
        /// strChkFileExtension and strImportFilePath share Order 10, and ties are sorted by name,
        /// so strChkFileExtension is written first.
        /// </summary>
        [DataMember(IsRequired = true, Name = "strChkFileExtension", Order = 10)]
        public string strChkFileExtension { get; set; }

        [DataMember(IsRequired = true, Name = "strImportFilePath", Order = 10)]
        public string strImportFilePath { get; set; }
 
    }
}
