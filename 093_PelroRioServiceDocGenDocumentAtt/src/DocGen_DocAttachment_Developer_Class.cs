/*
 * Declares the data contracts the DocGen attachment service exchanges. They cover a request naming
 * a transaction, and responses carrying event lists, attached-document rows, stored files, deal
 * details and attachment counts. Four classes set an explicit contract Name and Namespace, which
 * fixes their wire identity apart from the CLR names. Several DataMember names also differ from
 * their property names. The classes hold only auto-properties and no logic.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.DocGen.DocumentAttachment
{
    #region  "   DataContract   "
    /// <summary>
    /// Holds a document type and its raw bytes, matching the DOC_TYPE and DGI_Image columns that
    /// GetAttachedFile selects.
    /// </summary>
    public class DC_AttachedFile
    {
        [DataMember(Name = "Doc_Type", IsRequired = true, Order = 1)]
        public string Doc_Type
        {
            get;
            set;
        }

        [DataMember(Name = "DGI_image", IsRequired = true, Order = 2)]
        public byte[] DGI_image
        {
            get;
            set;
        }
    }


    #region "   DocGenDocCount  "

    [DataContract]
    public class DocGenDocCount
    {
        /// <summary>
        /// Both members share Order 1, so the serializer falls back to alphabetical order between
        /// them: attachedCount, then queueName.
        /// </summary>
        [DataMember(Order = 1)]
        public string attachedCount { get; set; }
        [DataMember(Order = 1)]
        public string queueName { get; set; }

    }
    #endregion

    #region "   DC_DocGenEventDetails  "

    /// <summary>
    /// Its three members line up with the Event_Id, Event_Code and Event_Name columns that the
    /// event queries return.
    /// </summary>
    [DataContract(Name = "DC_DocGenEventDetails", Namespace = "PelroRio.Service.DocGen.DocumentAttachment")]
    public class DC_DocGenEventDetails
    {

        [DataMember(Order = 1)]
        public int Event_Id { get; set; }
        [DataMember(Order = 2)]
        public string Event_Code { get; set; }
        [DataMember(Order = 3)]
        public string Event_Name { get; set; }
    }

    #endregion

    #region DC_RequestDocumentAttachDetails

    [DataContract(Name = "DC_RequestDocumentAttachDetails", Namespace = "PelroRio.Service.DocGen.DocumentAttachment")]
    public class DC_RequestDocumentAttachDetails
    {
        [DataMember(Name = "TransactionType", IsRequired = true, Order = 1)]
        public string TransactionType { get; set; }
        [DataMember(Name = "TransactionId", IsRequired = true, Order = 2)]
        public string TransactionId { get; set; }
    }
    #endregion

    #region "   ResponseDocumentAttachDetails  "

    /// <summary>
    /// Its properties line up with the columns GetAttachedDocuments selects, including the
    /// formatted Inserted_At string and the constant View text.
    /// </summary>
    [DataContract(Name = "DC_ResponseAttachedDocuments", Namespace = "PelroRio.Service.DocGen.DocumentAttachment")]
    public class DC_ResponseAttachedDocuments
    {

        /// <summary>
        /// On the wire this member is named Serial_No, not SerialNo.
        /// </summary>
        [DataMember(Name = "Serial_No", IsRequired = true, Order = 1)]
        public int SerialNo { get; set; }

        [DataMember(Name = "Version", IsRequired = true, Order = 2)]
        public string Version { get; set; }

        [DataMember(Name = "Note_ref_id", IsRequired = true, Order = 3)]
        public string Note_ref_id { get; set; }

        [DataMember(Name = "Document_output_path", IsRequired = true, Order = 4)]
        public string Document_output_path { get; set; }

        [DataMember(Name = "Event_Name", IsRequired = true, Order = 5)]
        public string Event_Name { get; set; }

        [DataMember(Name = "View", IsRequired = true, Order = 6)]
        public string View { get; set; }

        [DataMember(Name = "Inserted_At", IsRequired = true, Order = 7)]
        public string Inserted_At { get; set; }

        [DataMember(Name = "Inserted_By", IsRequired = true, Order = 8)]
        public string Inserted_By { get; set; }

        [DataMember(Name = "DGT_ID", IsRequired = true, Order = 9)]
        public int DGT_ID { get; set; }

        [DataMember(Name = "DGI_ID", IsRequired = true, Order = 10)]
        public int DGI_ID { get; set; }
    }
    #endregion

    #region "   DC_ResponseDocumentAttachDetails  "

    [DataContract(Name = "DC_ResponseDocumentAttachDetails", Namespace = "PelroRio.Service.DocGen.DocumentAttachment")]
    public class DC_ResponseDocumentAttachDetails
    {
        /// <summary>
        /// Note_Master_Id travels as Product_Id and Note_Deal_Id travels as Deal_Id, so clients see
        /// those names rather than the property names.
        /// </summary>
        [DataMember(Name = "Product_Id", IsRequired = true, Order = 1)]
        public string Note_Master_Id { get; set; }

        [DataMember(Name = "Product_Name", IsRequired = true, Order = 2)]
        public string Product_Name { get; set; }

        [DataMember(Name = "Template_name", IsRequired = true, Order = 3)]
        public string Template_name { get; set; }

        [DataMember(Name = "Customer_Name", IsRequired = true, Order = 4)]
        public string CustomerName { get; set; }

        [DataMember(Name = "Deal_Id", IsRequired = true, Order = 5)]
        public string Note_Deal_Id { get; set; }
    }
    #endregion
    #endregion

    #region "Attached Tems Sheet Details"

    #region "Data "

    [DataContract()]
    public class AttachedTemsheetDetails
    {
        [DataMember(Order = 1)]
        public int SrNo { get; set; }
        [DataMember(Order = 2)]
        public string VersionDetails { get; set; }
        [DataMember(Order = 3)]
        public string AttachedBy { get; set; }
        [DataMember(Order = 4)]
        public string AttachedAt { get; set; }
        [DataMember(Order = 5)]
        public string View { get; set; }
        [DataMember(Order = 6)]
        public int DGT_ID { get; set; }
        [DataMember(Order = 7)]
        public string EventName { get; set; }
        [DataMember(Order = 8)]
        public string Document_Output_Path { get; set; }
        /// <summary>
        /// Event_Code has no Order, so the serializer writes it before all the ordered members.
        /// </summary>
        [DataMember()]
        public string Event_Code { get; set; }
    }

    #endregion "Data"
    #endregion "Attached Tems Sheet Details"

    #region "Data"

    [DataContract()]
    public class DocDealDetails
    {
        /// <summary>
        /// Template and ProductName match the column aliases that DBDealDetails returns.
        /// </summary>
        [DataMember(Order = 1)]
        public string Template { get; set; }

        [DataMember(Order = 2)]
        public string ProductName { get; set; }

        [DataMember(Order = 3)]
        public string CounterPartyName { get; set; }
    }
    #endregion "  data "
}
