/*
 * Defines the WCF data contracts that carry product-navigator results: product and template rows,
 * user access log entries and script version details. Each property is a DataMember, so each one
 * is serialized. The names in DC_ScriptInfo match the columns read from
 * UCP_ProductScripts_History, including the Modified_AT alias of the history query.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.ProductNavigator.DataContract
{
    [DataContract]
    public class DC_Product_template_Details
    {

        [DataMember]
        public string Product_Name { get; set; }
        [DataMember]
        public string Template { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string Template_Name { get; set; }
        [DataMember]
        public string Note_Master_ID { get; set; }
        /// <summary>
        /// Created_At is the only member that is not a string. As a DateTime value type it is
        /// serialized even when it was never set, and then it holds DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Created_At { get; set; }

    }
    [DataContract]
    public class User_Access_Logs
    {
        [DataMember]
        public string colorcode { get; set; }

        [DataMember]
        public string UAL_ID1 { get; set; }

        [DataMember]
        public string UAL_ID2 { get; set; }

        [DataMember]
        public string UAL_ID3 { get; set; }

        [DataMember]
        public string UAL_ID4 { get; set; }


        [DataMember]
        public string User_ID { get; set; }

        /// <summary>
        /// The action time is carried as a string, so any formatting is done before it is set.
        /// </summary>
        [DataMember]
        public string LastActionTime { get; set; }

        [DataMember]
        public string Modified_YN { get; set; }

        [DataMember]
        public string UAL_TemplateLockUnlock_Status { get; set; }

        [DataMember]
        public string UAL_TemplateLockedUnlocked_By { get; set; }

    }
    [DataContract]
    public class DC_ScriptInfo
    {
        [DataMember]
        public string Version_No { get; set; }
        /// <summary>
        /// A string, which matches the Modified_AT column that the history query has already
        /// formatted.
        /// </summary>
        [DataMember]
        public string Modified_AT { get; set; }
        [DataMember]
        public string ModifiedBY { get; set; }
        [DataMember]
        public string StaticData_Script { get; set; }
        [DataMember]
        public string AppTable_Script { get; set; }
        [DataMember]
        public string TemplateDetails_Script { get; set; }
        [DataMember]
        public string Functions_Script { get; set; }
        [DataMember]
        public string Script_OTP { get; set; }

        [DataMember]
        public string UAL_TemplateLockUnlock_Status { get; set; }

        [DataMember]
        public string UAL_TemplateLockedUnlocked_By { get; set; }
    }
}
