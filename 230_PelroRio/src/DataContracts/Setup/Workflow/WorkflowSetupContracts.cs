/*
 * Declares WCF data contracts for workflow setup: access-control rows, button, queue, product and
 * right-click records, and a queue import row. Each class holds only auto-properties marked
 * DataMember, with no logic, validation or constructor, so an instance carries exactly what was
 * set and every unset member keeps its type default (null for strings, 0 for numbers, '\0' for the
 * char). No DataMember sets Name, Order or IsRequired, so DataContractSerializer uses each
 * property name as written for its element, orders elements by ordinal name, and accepts messages
 * that omit any member. No class refers to another; related records are linked only through the id
 * values they hold. Several related classes differ in member types or spelling, so values move
 * between them only by explicit copying and conversion.
 */
using System.ServiceModel;
using System.Runtime.Serialization;


namespace PelroRio.DataContracts.Setup.Workflow
{
    /// <summary>
    /// Every member is a string, including the ids and both limits, so no numeric content is parsed
    /// or range-checked during serialization; "1000" and a non-numeric string pass through alike.
    /// SecondAccessDetail types SAC_ID and SAC_Access_Type_ID as long and names its limits
    /// SAC_Lower_limit and SAC_Upper_limit. XML element names are case-sensitive, so the two
    /// classes do not map onto each other by name.
    /// </summary>
    [DataContract]
    public class SecondAccessControl
    {
        /// <summary>
        /// The contract namespace comes from the CLR namespace and the contract name from the class
        /// name, so renaming or moving this class changes what clients must send.
        /// </summary>
        [DataMember]
        public string SAC_ID
        {
            get;
            set;
        }

        [DataMember]
        public string SAC_WTID
        {
            get;
            set;
        }

        [DataMember]
        public string SAC_RCAID
        {
            get;
            set;
        }

        [DataMember]
        public string SAC_Access_Type_ID
        {
            get;
            set;
        }

        [DataMember]
        public string SAC_Login_Group
        {
            get;
            set;
        }

        [DataMember]
        public string SAC_CreatedBy
        {
            get;
            set;
        }

        /// <summary>
        /// The lower and upper limits are separate strings with no rule between them here, so a
        /// lower value above the upper one serializes without complaint.
        /// </summary>
        [DataMember]
        public string SAC_Lower_Limit
        {
            get;
            set;
        }

        [DataMember]
        public string SAC_Upper_Limit
        {
            get;
            set;
        }

        /// <summary>
        /// Currency and branch are free text with no format or length declared on the member.
        /// </summary>
        [DataMember]
        public string SAC_Currency
        {
            get;
            set;
        }

        [DataMember]
        public string SAC_Branch
        {
            get;
            set;
        }
    }

    /// <summary>
    /// AT_ID is a long, so it reads 0 when unset or when the element is missing from an incoming
    /// message, while every string member reads null. AT_Checker_id is a string here but a long in
    /// AccessDetail and AccessDetail_Checker, so copying between them needs explicit conversion,
    /// and long.Parse throws on empty or non-numeric text.
    /// </summary>
    [DataContract]
    public class AccessType
    {
        [DataMember]
        public long AT_ID
        {
            get;
            set;
        }

        [DataMember]
        public string AT_Code
        {
            get;
            set;
        }

        [DataMember]
        public string AT_LongName
        {
            get;
            set;
        }

        [DataMember]
        public string AT_CreatedBy
        {
            get;
            set;
        }

        [DataMember]
        public string AT_Checker_id
        {
            get;
            set;
        }

        /// <summary>
        /// The _YN and action values are unchecked strings; any text the sender writes is kept as
        /// is.
        /// </summary>
        [DataMember]
        public string AT_Verified_YN
        {
            get;
            set;
        }

        [DataMember]
        public string AT_Action
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Its fifteen members match AccessDetail_Checker one for one in name and type, so both classes
    /// serialize to the same set of elements and differ only in the contract name taken from the
    /// class name.
    /// </summary>
    [DataContract]
    public class AccessDetail
    {
        /// <summary>
        /// Declaration order does not set element order; members are written in ordinal name order,
        /// so every AT_ member is written before RowId.
        /// </summary>
        [DataMember]
        public long RowId
        {
            get;
            set;
        }

        [DataMember]
        public long AT_id
        {
            get;
            set;
        }

        [DataMember]
        public string AT_Code
        {
            get;
            set;
        }

        [DataMember]
        public string AT_LongName
        {
            get;
            set;
        }
        
        [DataMember]
        public string AT_CreatedBy
        {
            get;
            set;
        }

        /// <summary>
        /// The member name goes on the wire exactly as spelled, so a client that uses any other
        /// spelling leaves this value null after deserialization.
        /// </summary>
        [DataMember]
        public string AT_CretedAt
        {
            get;
            set;
        }

        /// <summary>
        /// As a long, a missing or unset checker id reads 0, which a receiver cannot tell apart
        /// from an explicit 0.
        /// </summary>
        [DataMember]
        public long AT_Checker_id
        {
            get;
            set;
        }
        [DataMember]
        public string AT_Verified_YN
        {
            get;
            set;
        }
        /// <summary>
        /// Timestamps are strings, so serialization imposes no date format; the text is whatever
        /// the sender wrote.
        /// </summary>
        [DataMember]
        public string AT_Verified_At
        {
            get;
            set;
        }
        [DataMember]
        public string AT_Verified_By
        {
            get;
            set;
        }
        /// <summary>
        /// The verified and rejected flags and their _At and _By values are independent strings, so
        /// nothing here stops a record from carrying both flags or a flag without its time.
        /// </summary>
        [DataMember]
        public string AT_Rejected_YN
        {
            get;
            set;
        }
        [DataMember]
        public string AT_Rejected_At
        {
            get;
            set;
        }
        [DataMember]
        public string AT_Rejected_By
        {
            get;
            set;
        }
        [DataMember]
        public string AT_Requested_By
        {
            get;
            set;
        }
        [DataMember]
        public string AT_Action
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Declares the same fifteen members as AccessDetail. A member edit to one class does not
    /// change the other, so keeping their shapes equal takes an edit to both.
    /// </summary>
    [DataContract]
    public class AccessDetail_Checker
    {
        [DataMember]
        public long RowId
        {
            get;
            set;
        }
        [DataMember]
        public long AT_id
        {
            get;
            set;
        }
        [DataMember]
        public string AT_Code
        {
            get;
            set;
        }
        [DataMember]
        public string AT_LongName
        {
            get;
            set;
        }

        [DataMember]
        public string AT_CreatedBy
        {
            get;
            set;
        }
        [DataMember]
        public string AT_CretedAt
        {
            get;
            set;
        }
        [DataMember]
        public long AT_Checker_id
        {
            get;
            set;
        }

        [DataMember]
        public string AT_Verified_YN
        {
            get;
            set;
        }

        [DataMember]
        public string AT_Verified_At
        {
            get;
            set;
        }
        [DataMember]
        public string AT_Verified_By
        {
            get;
            set;
        }
        [DataMember]
        public string AT_Rejected_YN
        {
            get;
            set;
        }
        [DataMember]
        public string AT_Rejected_At
        {
            get;
            set;
        }
        [DataMember]
        public string AT_Rejected_By
        {
            get;
            set;
        }
        [DataMember]
        public string AT_Requested_By
        {
            get;
            set;
        }
        [DataMember]
        public string AT_Action
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Mixes long ids (FAC_ID, FAC_Access_Type_ID, FAC_Checker_id), an int FAC_WTM_id, and string
    /// timestamps, flags and names. The numeric members read 0 when omitted and the strings read
    /// null.
    /// </summary>
    [DataContract]
    public class FirstAccessDetail
    {
        [DataMember]
        public long RowId
        {
            get;
            set;
        }

        [DataMember]
        public long FAC_ID
        {
            get;
            set;
        }

        /// <summary>
        /// An int holds at most 2,147,483,647, unlike the long ids beside it, and the similarly
        /// named SAC_WTM_Id in SecondAccessDetail is a string, so values copied across need
        /// conversion both ways.
        /// </summary>
        [DataMember]
        public int FAC_WTM_id
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Login_Group
        {
            get;
            set;
        }

        [DataMember]
        public long FAC_Access_Type_ID
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Created_At
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Created_By
        {
            get;
            set;
        }
        [DataMember]
        public long FAC_Checker_id
        {
            get;
            set;
        }

        /// <summary>
        /// Verified, rejected and deleted each have a _YN flag plus _At and _By strings. All nine
        /// are independent members with no rule tying them together.
        /// </summary>
        [DataMember]
        public string FAC_Verified_YN
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Verified_At
        {
            get;
            set;
        }
        [DataMember]
        public string FAC_Verified_By
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Rejected_YN
        {
            get;
            set;
        }
        [DataMember]
        public string FAC_Rejected_At
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Rejected_By
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Deleted_YN
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Deleted_At
        {
            get;
            set;
        }
        [DataMember]
        public string FAC_Deleted_By
        {
            get;
            set;
        }
        [DataMember]
        public string FAC_Requested_By
        {
            get;
            set;
        }

        /// <summary>
        /// Action is free text; nothing in the type limits it to a fixed set of values.
        /// </summary>
        [DataMember]
        public string FAC_Action
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Repeats every FirstAccessDetail member with the same name and type and adds AT_CODE, so its
    /// element set is that of FirstAccessDetail plus one.
    /// </summary>
    [DataContract]
    public class FirstAccessDetail_Checker
    {
        [DataMember]
        public long RowId
        {
            get;
            set;
        }

        [DataMember]
        public long FAC_ID
        {
            get;
            set;
        }

        [DataMember]
        public int FAC_WTM_id
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Login_Group
        {
            get;
            set;
        }

        [DataMember]
        public long FAC_Access_Type_ID
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Created_At
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Created_By
        {
            get;
            set;
        }
        [DataMember]
        public long FAC_Checker_id
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Verified_YN
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Verified_At
        {
            get;
            set;
        }
        [DataMember]
        public string FAC_Verified_By
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Rejected_YN
        {
            get;
            set;
        }
        [DataMember]
        public string FAC_Rejected_At
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Rejected_By
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Deleted_YN
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Deleted_At
        {
            get;
            set;
        }
        [DataMember]
        public string FAC_Deleted_By
        {
            get;
            set;
        }
        [DataMember]
        public string FAC_Requested_By
        {
            get;
            set;
        }

        [DataMember]
        public string FAC_Action
        {
            get;
            set;
        }

        /// <summary>
        /// Spelled in capitals, unlike AT_Code in AccessDetail and AccessDetail_Checker; element
        /// names are case-sensitive, so these are different elements on the wire.
        /// </summary>
        [DataMember]
        public string AT_CODE
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Types RowId, SAC_ID, SAC_RCA_id and SAC_Access_Type_ID as long, and SAC_WTM_Id, the limits,
    /// currency and branch as strings. Unlike FirstAccessDetail, it carries no verified, rejected,
    /// deleted or requested members.
    /// </summary>
    [DataContract]
    public class SecondAccessDetail
    {
         [DataMember]
        public long RowId
        {
            get;
            set;
        }

         [DataMember]
         public long SAC_ID
        {
            get;
            set;
        }

         [DataMember]
         public long SAC_RCA_id
         {
             get;
             set;
         }

         [DataMember]
         public string SAC_Login_Group
         {
             get;
             set;
         }

         [DataMember]
         public long SAC_Access_Type_ID
         {
             get;
             set;
         }

         [DataMember]
         public string SAC_Created_At
         {
             get;
             set;
         }

         [DataMember]
         public string SAC_Created_By
         {
             get;
             set;
         }

         [DataMember]
         public string SAC_WTM_Id
         {
             get;
             set;
         }

         /// <summary>
         /// The member name differs in case from SAC_Lower_Limit in SecondAccessControl, so a value
         /// sent under one name is not read into the other.
         /// </summary>
         [DataMember]
         public string SAC_Lower_limit
         {
             get;
             set;
         }

         [DataMember]
         public string SAC_Upper_limit
         {
             get;
             set;
         }

         [DataMember]
         public string SAC_Currency
         {
             get;
             set;
         }

         [DataMember]
         public string SAC_Branch
         {
             get;
             set;
         }
    }

    /// <summary>
    /// Holds two longs and two strings. In ordinal order they are written ID, RowId, U_Id, then
    /// U_iD_Mapped, because uppercase 'I' sorts before lowercase 'i' after the shared "U_".
    /// </summary>
    [DataContract]
    public class FourthAccessDetail
    {
         [DataMember]
        public long RowId
        {
            get;
            set;
        }

         [DataMember]
         public long ID
         {
             get;
             set;
         }

         [DataMember]
         public string U_Id
         {
             get;
             set;
         }

         /// <summary>
         /// U_Id and U_iD_Mapped are plain strings with no link enforced between them; either may
         /// be null independently.
         /// </summary>
         [DataMember]
         public string U_iD_Mapped
         {
             get;
             set;
         }

    }
    /// <summary>
    /// Every member is a string, including the ids and the display sequence. RightClickLabel holds
    /// QA_QM_ID, RCA_ID, QA_Display_Sequence and QA_ID as long, so values pass between the two
    /// classes only through explicit conversion.
    /// </summary>
    [DataContract]
    public class InsertRightClick
    {
        [DataMember]
        public string QA_QM_ID
        {
            get;
            set;
        }

        [DataMember]
        public string RCA_ID
        {
            get;
            set;
        }

        /// <summary>
        /// As text, the sequence compares ordinally, which puts "10" before "9"; RightClickLabel's
        /// long version orders 9 before 10.
        /// </summary>
        [DataMember]
        public string QA_Display_Sequence
        {
            get;
            set;
        }

        [DataMember]
        public string QA_ID
        {
            get;
            set;
        }

        [DataMember]
        public string QA_App_NAme
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Combines RCA_ and QA_ members in one flat record, all numeric except RCA_Label. RCA_ID and
    /// QA_RCA_ID are separate members, so nothing here keeps them equal, and each reads 0 when
    /// omitted.
    /// </summary>
    [DataContract]
    public class RightClickLabel
    {
        [DataMember]
        public long RCA_ID
        {
            get;
            set;
        }

        [DataMember]
        public string RCA_Label
        {
            get;
            set;
        }

        [DataMember]
        public long QA_ID
        {
            get;
            set;
        }

        [DataMember]
        public long QA_RCA_ID
        {
            get;
            set;
        }

        [DataMember]
        public long QA_Display_Sequence
        {
            get;
            set;
        }

        [DataMember]
        public long QA_QM_ID
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Product_Name and Internal_Product_Class are long, so they carry only whole numbers up to
    /// 9,223,372,036,854,775,807, while Product_Code, Created_By and Created_At are strings.
    /// </summary>
    [DataContract]
    public class ProductDetail
    {
        [DataMember]
        public long Product_Id
        {
            get;
            set;
        }

        [DataMember]
        public string Product_Code
        {
            get;
            set;
        }

        [DataMember]
        public long Product_Name
        {
            get;
            set;
        }

        [DataMember]
        public long Internal_Product_Class
        {
            get;
            set;
        }

        /// <summary>
        /// A char holds exactly one UTF-16 code unit, so a longer value cannot be carried. Unset,
        /// it is '\0', not a space or a letter.
        /// </summary>
        [DataMember]
        public char Customer_Include_Exclude
        {
            get;
            set;
        }

        [DataMember]
        public string Created_By
        {
            get;
            set;
        }

        [DataMember]
        public string Created_At
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Three long members and two strings. QB_Next_Step reads 0 when omitted, so a receiver cannot
    /// tell an omitted step from an explicit 0.
    /// </summary>
    [DataContract]
    public class Queue_Button_Detail
    {
        [DataMember]
        public long QB_ID
        {
            get;
            set;
        }

        [DataMember]
        public long QB_QM_ID
        {
            get;
            set;
        }

        [DataMember]
        public string QB_Button_Title
        {
            get;
            set;
        }

        /// <summary>
        /// Held as an unchecked string; this layer does not validate it.
        /// </summary>
        [DataMember]
        public string QB_Execute_SP
        {
            get;
            set;
        }

        [DataMember]
        public long QB_Next_Step
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Carries QBMEnabledYN and QBM_Enabled_YN, and also QBMQM_Id (string) and QBM_QM_ID (long).
    /// Each is its own element, so setting one leaves its twin null or 0, and a reader has to know
    /// which one the sender filled.
    /// </summary>
    [DataContract]
    public class ButtonDetail
    {
        [DataMember]
        public string WBID
        {
            get;
            set;
        }

        [DataMember]
        public string QBMEnabledYN
        {
            get;
            set;
        }

        [DataMember]
        public string QBMQM_Id
        {
            get;
            set;
        }

        [DataMember]
        public string Wb_Caption
        {
            get;
            set;
        }

        [DataMember]
        public string Wb_Active_YN
        {
            get;
            set;
        }

        [DataMember]
        public string QBM_Enabled_YN
        {
            get;
            set;
        }

        [DataMember]
        public long QBM_WB_ID
        {
            get;
            set;
        }

        [DataMember]
        public long QBM_QM_ID
        {
            get;
            set;
        }

        /// <summary>
        /// The success and fail queue ids are long here but string in ButtonMasterInput, so an
        /// empty string there has no direct long value here.
        /// </summary>
        [DataMember]
        public long QBM_Success_Queue_ID
        {
            get;
            set;
        }

        [DataMember]
        public long QBM_Fail_Queue_ID
        {
            get;
            set;
        }

        [DataMember]
        public string QBM_SP
        {
            get;
            set;
        }
        /// <summary>
        /// Three free-text members with no length declared on them; each is null when not sent.
        /// </summary>
        [DataMember]
        public string QBM_Text1
        {
            get;
            set;
        }

        [DataMember]
        public string QBM_Text2
        {
            get;
            set;
        }

        [DataMember]
        public string QBM_Text3
        {
            get;
            set;
        }

        [DataMember]
        public string QBM_Modified_By
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Every member name here also appears in ButtonDetail, but the two queue ids are strings here
    /// and longs there. ButtonDetail's WBID, Wb_ caption and active members, QBMQM_Id,
    /// QBM_Enabled_YN and QBM_Modified_By have no counterpart here.
    /// </summary>
    [DataContract]
    public class ButtonMasterInput
    {
        [DataMember]
        public string QBMEnabledYN
        {
            get;
            set;
        }

        /// <summary>
        /// As strings, these ids can be empty text, which a long cannot hold, so converting them to
        /// ButtonDetail's long members needs a rule for that case.
        /// </summary>
        [DataMember]
        public string QBM_Success_Queue_ID
        {
            get;
            set;
        }

        [DataMember]
        public string QBM_Fail_Queue_ID
        {
            get;
            set;
        }

        /// <summary>
        /// QBM_WB_ID and QBM_QM_ID are long here as in ButtonDetail, so these two copy across
        /// without conversion and read 0 when omitted.
        /// </summary>
        [DataMember]
        public long QBM_WB_ID
        {
            get;
            set;
        }

        [DataMember]
        public long QBM_QM_ID
        {
            get;
            set;
        }

        [DataMember]
        public string QBM_SP
        {
            get;
            set;
        }
        [DataMember]
        public string QBM_Text1
        {
            get;
            set;
        }

        [DataMember]
        public string QBM_Text2
        {
            get;
            set;
        }

        [DataMember]
        public string QBM_Text3
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A flat record of thirty-seven members: thirty-six strings and the double Time_Min. Its names
    /// use several styles (str prefix, QM_ prefix, none), and ordinal ordering writes every
    /// uppercase-led name, such as BackButtonEnable, QM_Priority and UpdatedBy, before any
    /// lowercase str member.
    /// </summary>
    [DataContract]
    public class AddQueueInput
    {
        [DataMember]
        public string strQId
        {
            get;
            set;
        }

        [DataMember]
        public string strQCode
        {
            get;
            set;
        }

        [DataMember]
        public string strQName
        {
            get;
            set;
        }

        /// <summary>
        /// Path, query and database-name values are plain strings, carried without any checking at
        /// this layer.
        /// </summary>
        [DataMember]
        public string strSQLPath
        {
            get;
            set;
        }

        [DataMember]
        public string strSchemeName
        {
            get;
            set;
        }

        [DataMember]
        public string strProductName
        {
            get;
            set;
        }

        [DataMember]
        public string strProcessQuery
        {
            get;
            set;
        }

        [DataMember]
        public string strGLAccount
        {
            get;
            set;
        }
        [DataMember]
        public string strSuccessQueue
        {
            get;
            set;
        }

        [DataMember]
        public string strFailQueue
        {
            get;
            set;
        }

        /// <summary>
        /// Flag-like members such as the _YN and Enable values are strings, so any text passes and
        /// an omitted one is null rather than a false or "N".
        /// </summary>
        [DataMember]
        public string strPendingYN
        {
            get;
            set;
        }

        [DataMember]
        public string strActiveProcessYN
        {
            get;
            set;
        }

        [DataMember]
        public string strQueueStatus
        {
            get;
            set;
        }

        [DataMember]
        public string strSuccessLinkLabelName
        {
            get;
            set;
        }

        [DataMember]
        public string strFailLinkLabelName
        {
            get;
            set;
        }

        [DataMember]
        public string strPermission
        {
            get;
            set;
        }

        /// <summary>
        /// UpdatedAt is a string like the other timestamps, so its format is set by the sender, not
        /// by serialization.
        /// </summary>
        [DataMember]
        public string UpdatedBy
        {
            get;
            set;
        }

        [DataMember]
        public string UpdatedAt
        {
            get;
            set;
        }

        [DataMember]
        public string strScreen_Caption
        {
            get;
            set;
        }

        [DataMember]
        public string strReadOnlyAccess
        {
            get;
            set;
        }

        [DataMember]
        public string strNextButtonCaption
        {
            get;
            set;
        }

        [DataMember]
        public string strBackButtonCaption
        {
            get;
            set;
        }

        [DataMember]
        public string strBackSPName
        {
            get;
            set;
        }

        [DataMember]
        public string strBackSuccessQ
        {
            get;
            set;
        }

        [DataMember]
        public string strBackFailQ
        {
            get;
            set;
        }

        [DataMember]
        public string ProcessButtonEnable
        {
            get;
            set;
        }

        [DataMember]
        public string BackButtonEnable
        {
            get;
            set;
        }

        [DataMember]
        public string SPDataBaseName
        {
            get;
            set;
        }

        [DataMember]
        public string QM_Select_Multiple_Tokens
        {
            get;
            set;
        }

        [DataMember]
        public string QM_Accept_Document_Changes
        {
            get;
            set;
        }

        [DataMember]
        public string QM_Auto_Docgen_YN
        {
            get;
            set;
        }

        [DataMember]
        public string QM_Priority
        {
            get;
            set;
        }

        [DataMember]
        public string QM_Default_Queue_Type
        {
            get;
            set;
        }

        /// <summary>
        /// The only non-string member. It reads 0.0 when missing, and a fractional value such as
        /// 1.5 is kept exactly as sent, with no rounding here.
        /// </summary>
        [DataMember]
        public double Time_Min
        {
            get;
            set;
        }

        [DataMember]
        public string QM_DisplayOnDashboard
        {
            get;
            set;
        }

        [DataMember]
        public string QM_Exceptional_Queue_Type
        {
            get;
            set;
        }

        [DataMember]
        public string QM_StopPushNotification
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Two strings, both null when absent; a single QUserGrp value travels per instance.
    /// </summary>
    [DataContract]
    public class QUsrGrpInput
    {
        [DataMember]
        public string Id
        {
            get;
            set;
        }

        [DataMember]
        public string QUserGrp
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Pairs a queue id with one allowed-queue id, both as strings, so an empty or absent value is
    /// passed on unchanged for the receiver to handle.
    /// </summary>
    [DataContract]
    public class Queue_Change_Status
    {
        [DataMember]
        public string Q_ID
        {
            get;
            set;
        }

        [DataMember]
        public string Q_AllowedQID
        {
            get;
            set;
        }
    }

    /// <summary>
    /// All twenty-two members are strings, so flags, titles and timestamps arrive as unparsed text.
    /// None of its names matches an AddQueueInput member, for example Auto_Docgen against
    /// QM_Auto_Docgen_YN, so moving a row between the two is a member-by-member copy.
    /// </summary>
    [DataContract]
    public class ImportFromExcel
    {
        [DataMember]
        public string Id
        {
            get;
            set;
        }

        [DataMember]
        public string Queue_Name
        {
            get;
            set;
        }

        [DataMember]
        public string Queue_Type
        {
            get;
            set;
        }

        [DataMember]
        public string Initial_Queue_Event
        {
            get;
            set;
        }

        [DataMember]
        public string Auto_Process
        {
            get;
            set;
        }

        [DataMember]
        public string Workflow_Type
        {
            get;
            set;
        }

        [DataMember]
        public string Process_Button_Enable
        {
            get;
            set;
        }

        [DataMember]
        public string Process_Button_Title
        {
            get;
            set;
        }

        [DataMember]
        public string Success_Link_Label
        {
            get;
            set;
        }

        [DataMember]
        public string Failure_Link_Label
        {
            get;
            set;
        }

        [DataMember]
        public string Process_Condition_SP_Name
        {
            get;
            set;
        }

        [DataMember]
        public string Back_SP_Name
        {
            get;
            set;
        }

        [DataMember]
        public string Back_Button_Enable
        {
            get;
            set;
        }

        [DataMember]
        public string Back_Button_Title
        {
            get;
            set;
        }

        [DataMember]
        public string Auto_Docgen
        {
            get;
            set;
        }

        [DataMember]
        public string Accept_Document_Changes
        {
            get;
            set;
        }

        [DataMember]
        public string Select_Multiple_Tokens
        {
            get;
            set;
        }

        [DataMember]
        public string Screen_Caption
        {
            get;
            set;
        }

        /// <summary>
        /// A single string member; this contract gives it no structure, so any grouping within the
        /// text is up to the code that reads it.
        /// </summary>
        [DataMember]
        public string Right_Click_Actions
        {
            get;
            set;
        }

        [DataMember]
        public string Read_Only_Access
        {
            get;
            set;
        }

        [DataMember]
        public string Updated_By
        {
            get;
            set;
        }
        /// <summary>
        /// Updated_At, with an underscore, and AddQueueInput's UpdatedAt are different element
        /// names, so neither class fills the other's member by name.
        /// </summary>
        [DataMember]
        public string Updated_At
        {
            get;
            set;
        }
    }
}
