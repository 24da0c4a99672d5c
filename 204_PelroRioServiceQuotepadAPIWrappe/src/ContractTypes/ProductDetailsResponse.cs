/*
 * Describes the outcome of a product or deal operation sent as XML: row and note identifiers,
 * order and deal numbers, status messages and a queue assignment. Strings marked nil-able
 * serialize as nil elements when null, while the int members are always written and read back as 0
 * when their element is absent.
 */
using System;
using System.Xml.Serialization;

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes
{
    #region ProductDetailsResponse
    [Serializable]
    [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [XmlRoot(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable = true)]
    public class ProductDetailsResponse
    {
        public int RowNumber { get; set; }

        public int NoteMasterID { get; set; }

        [XmlElement(IsNullable = true)]
        public string OrderNo { get; set; }

        [XmlElement(IsNullable = true)]
        public string DealNo { get; set; }

        [XmlElement(IsNullable = true)]
        public string WarningMessage { get; set; }

        /// <summary>
        /// Serialized as a wrapper element holding one FunctionExecutionResults element per item; a
        /// null array yields a nil wrapper element rather than no element at all.
        /// </summary>
        [XmlArray(IsNullable = true)]
        public FunctionExecutionResults[] WarningMessageArray { get; set; }

        [XmlElement(IsNullable = true)]
        public string ProductName { get; set; }

        [XmlElement(IsNullable = true)]
        public string SavingMessage { get; set; }

        [XmlElement(IsNullable = true)]
        public string TemplateSrNo { get; set; }

        [XmlElement(IsNullable = true)]
        public string AmendMessage { get; set; }

        [XmlElement(IsNullable = true)]
        public string QueueName { get; set; }

        public int QueueId { get; set; }

    }
    #endregion
}
