/*
 * Holds one KYC question and its answer. With no Order set, members serialize alphabetically:
 * Answer, Question, Question_NO.
 */
using System.Runtime.Serialization;


namespace PelroRio.Services.CustomerHoldingReport.DataContract
{
    [DataContract]
    public class DC_KYCFeedbackdetails
    {
        [DataMember]
        public string Question_NO { get; set; }
        [DataMember]
        public string Question { get; set; }
        [DataMember]
        public string Answer { get; set; }
    }
}
