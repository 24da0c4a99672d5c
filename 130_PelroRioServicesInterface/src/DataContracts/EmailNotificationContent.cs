/*
 * Groups data shapes for the email path: an internal holder of deal numbers, event, template and
 * leg description for one notification, and two public data contracts, one returning an error
 * response with a message and one returning an image id and path with a message. None of them has
 * behavior; each property stores and returns what was assigned, so null or empty strings pass
 * through unchecked.
 */
namespace PelroRio.Services.Interface.DataContracts
{
    namespace EMAIL
    {
        #region "Email Notification Content"

        /// <summary>
        /// Internal and without serialization attributes, so it is used only inside this assembly;
        /// each property simply wraps the private field declared above it.
        /// </summary>
        internal class EmailNotificationContent
        {
            string strDFX_Deal_No;
            string strT24RefID;
            string strLeg_Deal_No;
            string strEvent_Code;
            string strTemplate_Code;
            string strLeg_Description;

            public string DFX_Deal_No
            {
                get { return strDFX_Deal_No; }
                set { strDFX_Deal_No = value; }
            }

            public string T24RefID
            {
                get { return strT24RefID; }
                set { strT24RefID = value; }
            }

            public string Leg_Deal_No
            {
                get { return strLeg_Deal_No; }
                set { strLeg_Deal_No = value; }
            }

            public string Event_Code
            {
                get { return strEvent_Code; }
                set { strEvent_Code = value; }
            }

            public string Template_Code
            {
                get { return strTemplate_Code; }
                set { strTemplate_Code = value; }
            }

            public string Leg_Description
            {
                get { return strLeg_Description; }
                set { strLeg_Description = value; }
            }
        }

        #endregion "Email Notification Content"

        #region Error Detail Class

        #region "Error Response Data contract"

        [System.Runtime.Serialization.DataContract(Namespace = "http://PelroRio.com/DataContracts/ErrorDetailsDC")]
        public class ErrorDetailsDC
        {
            /// <summary>
            /// No Order is given, so DataContractSerializer writes members in ordinal name order:
            /// ErrMsg (uppercase E) comes before oErrorResponse (lowercase o).
            /// </summary>
            [System.Runtime.Serialization.DataMember]
            public ErrorResponse oErrorResponse { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string ErrMsg { get; set; }
        }

        #endregion "Error Response Data contract"

        #region "MailImageDetailsDC"
        [System.Runtime.Serialization.DataContract(Namespace = "http://PelroRio.com/DataContracts/MailImageDetailsDC")]
        public class MailImageDetailsDC
        {
            [System.Runtime.Serialization.DataMember]
            public string imageID { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string imagePath { get; set; }
            [System.Runtime.Serialization.DataMember]
            public string ErrMsg { get; set; }
        }
        #endregion "MailImageDetailsDC"
        #endregion Error Detail Class
    }
}
