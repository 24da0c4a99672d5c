/*
 * Defines the WCF service contract for order reporting and the data contracts it exchanges.
 * Clients call Get_OrderDetails with a product, an entity and a string date range to receive order
 * rows plus a generation timestamp through an out parameter. They look up reference data through
 * the template, entity-code and setting queries. sendEmail passes key-value content with an entity
 * id, user name, file timestamp text and entity name. The remaining settings, error and mail-image
 * classes are plain data holders defined alongside the contract.
 */
using PelroRio.ServicesMIFID.OrderManagement.DataContract;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.ServicesMIFID.OrderManagement
{
    /// <summary>
    /// Only members marked OperationContract are exposed; every method here has one, so all five
    /// are callable by clients.
    /// </summary>
    [ServiceContract]
    public interface IOrderManagement
    {
        /// <summary>
        /// The out DateTime travels back in the reply message next to the returned array, so
        /// clients receive both from one call; the from, to and DateDiff values arrive as unparsed
        /// strings whose format the implementation decides.
        /// </summary>
        [OperationContract]
        OrderDetails[] Get_OrderDetails(string strProduct, string strEntityID, string fromdate, string todate, string DateDiff, out DateTime FileGenerated);

        [OperationContract]
        TemplateDetails[] Get_TemplateDetails(string strEvent, string strTemplate, string strEntityID);

        [OperationContract]
        EntityCode[] Get_DB_EntityCode(string entityID);

        [OperationContract]
        SettingName[] Get_DB_CSVPath(string Setting_Name);

        /// <summary>
        /// Declared without IsOneWay, so it is request-reply: the caller blocks until the send
        /// finishes and sees any fault even though nothing is returned.
        /// </summary>
        [OperationContract]

        void sendEmail(List<KeyValuePair<string, string>> content, long home_entity_id, String UserName, String FileGenerated, string entity_name);
    }
}

namespace PelroRio.ServicesMIFID.OrderManagement.DataContract
{
    /// <summary>
    /// Returned in arrays by Get_TemplateDetails and carries only a product code.
    /// </summary>
    [DataContract]
    public class TemplateDetails
    {
        [DataMember]
        public string Product_Code { get; set; }

    }

    /// <summary>
    /// Returned by Get_DB_CSVPath, pairing a setting's name with its default value.
    /// </summary>
    [DataContract]
    public class SettingName
    {
        [DataMember]
        public string Setting_Name { get; set; }

        [DataMember]
        public string Default_Value { get; set; }
    }

    /// <summary>
    /// Serialized by member name rather than number, so renaming a member changes the wire value,
    /// while reordering only shifts the underlying numbers (SUCCESSFUL 0, UNSUCCESSFUL 1, ERROR 2).
    /// </summary>
    public enum ErrorResponse
    {
        SUCCESSFUL,
        UNSUCCESSFUL,
        ERROR

    }

    public class ErrorDetailsDC
    {
        [DataMember]
        public ErrorResponse oErrorResponse { get; set; }

        [DataMember]
        public string ErrMsg { get; set; }
    }

    public class Config_Data
    {
        [DataMember]
        public string EQC_MIFIDOrderManagement_FromEmailID { get; set; }

        [DataMember]
        public string EQC_MIFIDOrderManagement_ToEmailID { get; set; }

        [DataMember]
        public string EQC_MIFIDOrderManagement_CCEmailID { get; set; }

        [DataMember]
        public string EQC_MIFIDOrderManagement_EmailSubject { get; set; }

        [DataMember]
        public string EQC_MIFIDOrderManagement_EmailBody { get; set; }        
    }

    public class PelroRio_Email_Settings
    {
        [DataMember]
        public string Outgoing_Mail_Server_Name { get; set; }

        [DataMember]
        public string Outgoing_Mail_Server_Port { get; set; }

        [DataMember]
        public string Default_Mail_Sender_Address { get; set; }

        [DataMember]
        public string Display_Name { get; set; }

        [DataMember]
        public string Default_Mail_Sender_Password { get; set; }

        [DataMember]
        public string Default_Mail_To_Address { get; set; }

        [DataMember]
        public string Default_Mail_Cc_Address { get; set; }

        [DataMember]
        public bool SSL_Enabled { get; set; }

        [DataMember]
        public string Email_Subject { get; set; }

        [DataMember]
        public bool IsAttachement { get; set; }
    }    

    public class INTMAP_Settings
    {
        [DataMember]
        public int Entity_Id { get; set; }

        [DataMember]
        public string Entity_Code { get; set; }

        [DataMember]
        public string Entity_Name { get; set; }

        [DataMember]
        public PelroRio_Email_Settings PelroRio_Email_Settings { get; set; }

        [DataMember]
        public bool IsValid { get; set; }

        [DataMember]
        public string File_Sent_By { get; set; }

        [DataMember]
        public string File_Sent_To { get; set; }

        [DataMember]
        public string Source_File_Extension { get; set; }

        [DataMember]
        public string Output_File_Extension { get; set; }

        [DataMember]
        public string Local_Folder_Name { get; set; }

        [DataMember]
        public string Local_File_Name { get; set; }

        [DataMember]
        public string Source_File_Path { get; set; }

        [DataMember]
        public string Output_Directory_Path { get; set; }

        [DataMember]
        public string Archive_Path { get; set; }

        [DataMember]
        public string Log_File_Path { get; set; }

        [DataMember]
        public string GUI_YN { get; set; }

        [DataMember]
        public string sourceFileContent { get; set; }        
    }

    public class MailImageDetailsDC
    {
        [DataMember]
        public string imageID { get; set; }

        [DataMember]
        public string imagePath { get; set; }

        [DataMember]
        public string ErrMsg { get; set; }
    }
}
