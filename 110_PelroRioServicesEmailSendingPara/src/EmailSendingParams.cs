/*
 * Declares serializable message shapes and one WCF service contract; there is no logic and no
 * shared state. Most classes have the same three string properties: TS_ID, then either
 * Note_Deal_Id or Note_Master_Id, then Template_Id. They differ only in class name, and a few
 * classes carry other fields. The classes sit in a nested DataContract namespace, which is why the
 * interface names its return type with the DataContract. prefix. The interface uses only
 * GetEmalNotificationStatus, as the element type of the array its one operation returns.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.EmailSendingParams
{
    #region contract classes

    namespace DataContract
    {
    /// <summary>
    /// The class is marked [DataContract], so the serializer writes only the members marked
    /// [DataMember], here all three. None has IsRequired or a default, so a member absent from the
    /// incoming message is left null after deserialization.
    /// </summary>
    [DataContract]
        public class GetSale_submit_purchase_order
        {
        [DataMember]
            public string TS_ID { get; set; }
        [DataMember]
            public string Note_Deal_Id { get; set; }
        [DataMember]
            public string Template_Id { get; set; }
        }

    [DataContract]
        public class GetPurchaseOrderCancelled
        {
        [DataMember]
            public string TS_ID { get; set; }
        [DataMember]
            public string Note_Deal_Id { get; set; }
        [DataMember]
            public string Template_Id { get; set; }
        }

    [DataContract]
        public class GetPurchaseOrderAcknowledged
        {
        [DataMember]
            public string TS_ID { get; set; }
        [DataMember]
            public string Note_Deal_Id { get; set; }
        [DataMember]
            public string Template_Id { get; set; }
        }

    [DataContract]
        public class GetPurchaseOrderApproved
        {
        [DataMember]
            public string TS_ID { get; set; }
        [DataMember]
            public string Note_Deal_Id { get; set; }
        [DataMember]
            public string Template_Id { get; set; }
        }

    /// <summary>
    /// This is the last class in the file that has [DataContract] on the class itself. The classes
    /// below carry [DataMember] on their properties but have no class-level attribute.
    /// </summary>
    [DataContract]
        public class GetPurchaseDealBooked
        {
        [DataMember]
            public string TS_ID { get; set; }
        [DataMember]
            public string Note_Deal_Id { get; set; }
        [DataMember]
            public string Template_Id { get; set; }
        }

        /// <summary>
        /// This has the same three-string shape but carries Note_Master_Id instead of Note_Deal_Id,
        /// as GetNewRFQ and GetDealInfo_RFQ_Product_Workflow also do. Code that fills one of these
        /// must set the master id, because there is no deal id member to fall back on.
        /// </summary>
        public class GetProductsInCatalogue
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Master_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        public class GetPurchaseDealCancelPending
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Deal_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        public class GetPurchaseDealCancelled
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Deal_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        public class GetRedeemQuoteRequested
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Deal_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        public class GetRedeemQuotePublished
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Deal_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        public class GetRedeemSubmitted
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Deal_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        public class GetRedeemAcknowledged
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Deal_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        public class GetRedeemApproved
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Deal_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        public class GetRedeemCompleted
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Deal_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        public class GetMaturedDeal
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Deal_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        public class GetRedeemRepriceRequest
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Deal_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        public class GetFixedDeal
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Deal_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        /// <summary>
        /// This holds a single string, qm_id, and has no TS_ID or Template_Id member, unlike the
        /// event-shaped classes around it.
        /// </summary>
        public class GetQmId
        {
            [DataMember]
            public string qm_id { get; set; }
        }

        /// <summary>
        /// Each instance is one setting row with an id, a name and a default value. All three are
        /// strings, so a numeric or flag default arrives as text and the reader has to parse it.
        /// </summary>
        public class GetEmailReadConfigAlways
        {
            [DataMember]
            public string setting_id { get; set; }

            [DataMember]
            public string setting_name { get; set; }

            [DataMember]
            public string default_value { get; set; }
        }

        public class GetNewRFQ
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Master_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        /// <summary>
        /// Every member sets Name explicitly. Each Name matches its property name except Id, which
        /// is written as "ID". IsRequired is true throughout, so a data contract deserializer
        /// rejects input that lacks any of the five.
        /// </summary>
        public class GetDealFlowMethod
        {
            [DataMember(Name = "ID", IsRequired = true, Order = 1)]
            public string Id { get; set; }

            [DataMember(Name = "Qm_Name", IsRequired = true, Order = 2)]
            public string Qm_Name { get; set; }

            /// <summary>
            /// WTM_Id, WTM_Code and QM_Id repeat the Order 2 given to Qm_Name. Data contract
            /// ordering breaks ties alphabetically by member name, so these four do not keep their
            /// declaration order among themselves.
            /// </summary>
            [DataMember(Name = "WTM_Id", IsRequired = true, Order = 2)]
            public string WTM_Id { get; set; }

            [DataMember(Name = "WTM_Code", IsRequired = true, Order = 2)]
            public string WTM_Code { get; set; }

            [DataMember(Name = "QM_Id", IsRequired = true, Order = 2)]
            public string QM_Id { get; set; }
        }

        /// <summary>
        /// This is the deal-keyed workflow record: TS_ID, Note_Deal_Id and Template_Id, all
        /// optional strings.
        /// </summary>
        public class GetDealInfo_Purchase_Workflow
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Deal_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        /// <summary>
        /// This is the master-keyed counterpart of the class above, carrying Note_Master_Id in
        /// place of Note_Deal_Id.
        /// </summary>
        public class GetDealInfo_RFQ_Product_Workflow
        {
            [DataMember]
            public string TS_ID { get; set; }
            [DataMember]
            public string Note_Master_Id { get; set; }
            [DataMember]
            public string Template_Id { get; set; }
        }

        /// <summary>
        /// Each instance is one notification row with 18 string members. Their Order values run
        /// from 1 to 18 with no gaps or repeats, and every member is IsRequired, so a deserializer
        /// rejects a row that lacks any of them.
        /// </summary>
        public class GetEmalNotificationStatus
        {
            /// <summary>
            /// Name is not set on any member of this class, so each wire name is the property name
            /// exactly as written. That includes the mixed casing, such as ens_action_name next to
            /// ENS_Subject. Renaming a property therefore changes the message.
            /// </summary>
            [DataMember(IsRequired = true, Order = 1)]
            public string ens_action_name { get; set; }

            [DataMember(IsRequired = true, Order = 2)]
            public string ens_deal_ref { get; set; }

            [DataMember(IsRequired = true, Order = 3)]
            public string ens_dealType { get; set; }

            [DataMember(IsRequired = true, Order = 4)]
            public string ens_email_status { get; set; }

            [DataMember(IsRequired = true, Order = 5)]
            public string ens_id { get; set; }

            [DataMember(IsRequired = true, Order = 6)]
            public string ENS_Subject { get; set; }

            [DataMember(IsRequired = true, Order = 7)]
            public string ens_Misc1 { get; set; }

            [DataMember(IsRequired = true, Order = 8)]
            public string ENS_Misc2 { get; set; }

            [DataMember(IsRequired = true, Order = 9)]
            public string ENS_Misc3 { get; set; }

            [DataMember(IsRequired = true, Order = 10)]
            public string ENS_Misc4 { get; set; }

            [DataMember(IsRequired = true, Order = 11)]
            public string ENS_Misc5 { get; set; }

            /// <summary>
            /// AttachmentFullPath has Order 12, which places it between ENS_Misc5 and ENS_Misc6.
            /// Order here follows declaration position rather than grouping the misc fields. Moving
            /// a property in source does not change its Order value; only editing the number does.
            /// </summary>
            [DataMember(IsRequired = true, Order = 12)]
            public string AttachmentFullPath { get; set; }

            [DataMember(IsRequired = true, Order = 13)]
            public string ENS_Misc6 { get; set; }

            [DataMember(IsRequired = true, Order = 14)]
            public string ENS_Misc7 { get; set; }

            /// <summary>
            /// The message body travels as a plain string at Order 15, among the misc fields.
            /// Nothing in this contract states whether it holds plain text or markup.
            /// </summary>
            [DataMember(IsRequired = true, Order = 15)]
            public string ENS_Email_Body { get; set; }

            [DataMember(IsRequired = true, Order = 16)]
            public string ENS_Misc8 { get; set; }

            [DataMember(IsRequired = true, Order = 17)]
            public string ENS_Misc9 { get; set; }

            [DataMember(IsRequired = true, Order = 18)]
            public string ENS_Misc10 { get; set; }
        }
    }
    #endregion
    #region service classes

    /// <summary>
    /// WCF exposes the members of this interface that are marked [OperationContract]. Here that is
    /// the single method, and it returns the notification rows declared above.
    /// </summary>
    [ServiceContract]
    public interface ISendEmailParams
    {
        /// <summary>
        /// Email_Limit_Counter is typed as a string, so any numeric value crosses the wire as text
        /// and the implementation must parse it. The result is an array of
        /// GetEmalNotificationStatus; the signature allows it to be empty or null, and callers
        /// should handle both.
        /// </summary>
        [OperationContract]
        DataContract.GetEmalNotificationStatus[] GetEmalNotificationStatus(string Email_Limit_Counter);
    }

    #endregion
}
