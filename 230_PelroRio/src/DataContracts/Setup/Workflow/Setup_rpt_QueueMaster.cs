/*
 * Holds one queue's setup as a flat set of auto-properties for DataContractSerializer, with no
 * logic of its own. Every member carries an explicit Name and an Order running from 1 to 53 in
 * declaration order. The serializer writes members by ascending Order, so declaration position
 * alone has no effect, and a member added mid-list needs an Order that places it there. Other ends
 * must match the Name strings, not the property spellings. Value-typed members cannot be null, so
 * an element missing from incoming data leaves 0, false or DateTime.MinValue.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Setup.Workflow
{
    /// <summary>
    /// Opts the class into explicit contracts, so a public property added without [DataMember] is
    /// not serialized.
    /// </summary>
    [DataContract]
    public class Setup_rpt_QueueMaster
    {

        #region Data Contracts

        /// <summary>
        /// With Order 1 the workflow type title is written first, ahead of QM_ID.
        /// </summary>
        [DataMember(Order = 1, Name = "WTM_Title")]
        public string WTM_Title { get; set; }

        [DataMember(Order = 2, Name = "QM_ID")]
        public int QM_ID { get; set; }

        [DataMember(Order = 3, Name = "QM_Code")]
        public string QM_Code { get; set; }

        [DataMember(Order = 4, Name = "QM_Name")]
        public string QM_Name { get; set; }

        [DataMember(Order = 5, Name = "QM_Date")]
        public DateTime QM_Date { get; set; }

        [DataMember(Order = 6, Name = "QM_Char")]
        public string QM_Char { get; set; }

        /// <summary>
        /// This is the only bool member. The members ending in YN are plain strings, so any text
        /// passes through them unchecked.
        /// </summary>
        [DataMember(Order = 7, Name = "QM_Boolean")]
        public bool QM_Boolean { get; set; }

        [DataMember(Order = 8, Name = "QM_Int")]
        public int QM_Int { get; set; }

        [DataMember(Order = 9, Name = "QM_Text")]
        public string QM_Text { get; set; }

        [DataMember(Order = 10, Name = "QM_Priority")]
        public int QM_Priority { get; set; }

        [DataMember(Order = 11, Name = "QM_Default_Queue_Type")]
        public string QM_Default_Queue_Type { get; set; }

        [DataMember(Order = 12, Name = "QM_Exceptional_Queue_Type")]
        public string QM_Exceptional_Queue_Type { get; set; }

        [DataMember(Order = 13, Name = "Scheme_Alias_Code")]
        public string Scheme_Alias_Code { get; set; }

        [DataMember(Order = 14, Name = "Qm_Product_Id")]
        public int Qm_Product_Id { get; set; }

        [DataMember(Order = 15, Name = "Qm_GL_Account_No")]
        public string Qm_GL_Account_No { get; set; }

        /// <summary>
        /// The success and fail targets are strings, while the back targets at Order 35 and 36 are
        /// ints, so values cannot be moved between them without conversion.
        /// </summary>
        [DataMember(Order = 16, Name = "Qm_Success_Queue")]
        public string Qm_Success_Queue { get; set; }

        [DataMember(Order = 17, Name = "Qm_Fail_Queue ")]
        public string Qm_Fail_Queue { get; set; }

        [DataMember(Order = 18, Name = "Qm_PendingYN")]
        public string Qm_PendingYN { get; set; }

        [DataMember(Order = 19, Name = "Qm_AutoProcessYN ")]
        public string Qm_AutoProcessYN { get; set; }

        [DataMember(Order = 20, Name = "QM_ProcessQuery")]
        public string QM_ProcessQuery { get; set; }

        [DataMember(Order = 21, Name = "QM_Queue_Status")]
        public string QM_Queue_Status { get; set; }

        [DataMember(Order = 22, Name = "QM_Success_Link_Label")]
        public string QM_Success_Link_Label { get; set; }

        [DataMember(Order = 23, Name = "QM_Failure_Link_Label")]
        public string QM_Failure_Link_Label { get; set; }

        [DataMember(Order = 24, Name = "QM_Permission")]
        public string QM_Permission { get; set; }

        /// <summary>
        /// The position values are float, so whole numbers round-trip exactly only up to 2^24
        /// (16,777,216).
        /// </summary>
        [DataMember(Order = 25, Name = "QM_PosX")]
        public float QM_PosX { get; set; }

        [DataMember(Order = 26, Name = "QM_PosY")]
        public float QM_PosY { get; set; }

        /// <summary>
        /// This member is serialized as QM_PrePosX because the Name argument, not the property's
        /// spelling, sets the element name. Renaming the property keeps the wire format, but
        /// editing Name changes it.
        /// </summary>
        [DataMember(Order = 27, Name = "QM_PrePosX")]
        public float QM_PrePOsX { get; set; }

        [DataMember(Order = 28, Name = "QM_PrePosY")]
        public float QM_PrePosY { get; set; }

        [DataMember(Order = 29, Name = "QM_Workflow_Type_ID")]
        public int QM_Workflow_Type_ID { get; set; }

        [DataMember(Order = 30, Name = "QM_Screen_Caption")]
        public string QM_Screen_Caption { get; set; }

        [DataMember(Order = 31, Name = "QM_Read_Only_YN")]
        public string QM_Read_Only_YN { get; set; }

        [DataMember(Order = 32, Name = "QM_Back_Button_Caption")]
        public string QM_Back_Button_Caption { get; set; }

        /// <summary>
        /// The same rule applies here: the element is QM_Next_Button_Caption.
        /// </summary>
        [DataMember(Order = 33, Name = "QM_Next_Button_Caption")]
        public string QM_Next_Button_Captin { get; set; }

        [DataMember(Order = 34, Name = "QM_Back_Query")]
        public string QM_Back_Query { get; set; }

        [DataMember(Order = 35, Name = "QM_Back_Success_Queue")]
        public int QM_Back_Success_Queue { get; set; }

        [DataMember(Order = 36, Name = "QM_Back_Fail_queue")]
        public int QM_Back_Fail_Queue { get; set; }

        [DataMember(Order = 37, Name = "QM_process_Button_Enabled_YN")]
        public string QM_Process_Button_Enabled_YN { get; set; }

        [DataMember(Order = 38, Name = "QM_Back_Button_Enabled_YN")]
        public string QM_Back_Button_Enabled_YN { get; set; }

        [DataMember(Order = 39, Name = "QM_Template_ID")]
        public int QM_Template_ID { get; set; }

        /// <summary>
        /// This member is typed int under the element QM_Template_Code, so non-numeric content in
        /// that element makes deserialization throw.
        /// </summary>
        [DataMember(Order = 40, Name = "QM_Template_Code")]
        public int QM_template_Code { get; set; }

        [DataMember(Order = 41, Name = "QM_SPDatabase_Name")]
        public string QM_SPDatabase_Name { get; set; }

        [DataMember(Order = 42, Name = "QM_Select_Multiple_Tokens")]
        public string QM_Select_Multiple_Tokens { get; set; }

        [DataMember(Order = 43, Name = "QM_Accept_Document_Changes")]
        public string QM_Accept_Document_changes { get; set; }

        [DataMember(Order = 44, Name = "QM_Auto_Docgen_Changes")]
        public string QM_Auto_Docgen_Changes { get; set; }

        [DataMember(Order = 45, Name = "QM_Auto_Docgen_YN")]
        public string QM_Auto_Docgen_YN { get; set; }

        [DataMember(Order = 46, Name = "QM_DisplayOnDashboard")]
        public string QM_DisplayOnDashboard { get; set; }

        [DataMember(Order = 47, Name = "QM_Visible_Tabs_Id")]
        public string QM_Visible_Tabs_Id { get; set; }

        [DataMember(Order = 48, Name = "QM_Visible_Tabs_Name")]
        public string QM_Visible_Tabs_Name { get; set; }

        [DataMember(Order = 49, Name = "QM_Field_Groups")]
        public string QM_Field_Groups { get; set; }

        [DataMember(Order = 50, Name = "QM_Display_YN")]
        public string QM_Display_YN { get; set; }

        /// <summary>
        /// The timeout is a float, so fractional minutes such as 1.5 can be represented.
        /// </summary>
        [DataMember(Order = 51, Name = "QM_Timeout_Min")]
        public float QM_Timeout_Min { get; set; }

        [DataMember(Order = 52, Name = "QM_Updated_By")]
        public string QM_Updated_By { get; set; }

        /// <summary>
        /// The element name is QM_Updated_At. Like QM_Date, it is a non-nullable DateTime, so an
        /// absent element reads as DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 53, Name = "QM_Updated_At")]
        public DateTime QM_updated_At { get; set; }

        #endregion

    }
}
