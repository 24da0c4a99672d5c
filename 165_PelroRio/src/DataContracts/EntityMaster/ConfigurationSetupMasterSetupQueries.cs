/*
 * Describes configuration settings in three shapes: a setting definition, a typed value for one
 * setting, and a setting row joined with audit columns. Only [DataMember] properties are
 * serialized, each under its own name. The shapes disagree on types: Setting_Id is a string in
 * Config_Settings but an int in the other two. Created_At is likewise a DateTime in one and a
 * string in another. Moving data between them therefore needs parsing, which can fail on
 * non-numeric ids or unparseable dates.
 */
using System;
using System.Runtime.Serialization;
using PelroRio.DataContracts.EntityMaster;

namespace PelroRio.DataContracts.EntityMaster
{
    #region
    [DataContract]
    public class Config_Settings
    {
        [DataMember]
        public string Setting_Id { get; set; }
        [DataMember]
        public string Setting_Name { get; set; }
        [DataMember]
        public string Setting_Level { get; set; }
        [DataMember]
        public string Default_Value { get; set; }
        [DataMember]
        public string Setting_Section { get; set; }
        [DataMember]
        public DateTime Created_At { get; set; }
        [DataMember]
        public string Created_By { get; set; }
    }
    #endregion

    #region
    [DataContract]
    public class ConfigSetting_Master
    {
        [DataMember]
        public string Data_Type { get; set; }
        [DataMember]
        public string Data_Value { get; set; }
        [DataMember]
        public string Misc1 { get; set; }
        /// <summary>
        /// This is an int key for the setting the value belongs to. A string Setting_Id from
        /// Config_Settings, such as "12", must be parsed to match it.
        /// </summary>
        [DataMember]
        public int Setting_Id { get; set; }
    }
    #endregion

    #region
    [DataContract]
    public class ConfigSetting_Data
    {
        [DataMember]
        public int Setting_Id { get; set; }
        [DataMember]
        public string Setting_Name { get; set; }
        [DataMember]
        public string Default_Value { get; set; }
        [DataMember]
        public string Setting_Level { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public string Created_At { get; set; }
        [DataMember]
        public string Setting_Section { get; set; }
        /// <summary>
        /// The Audit_ members, IUDType, Old_New_Flag and Sequence_Id sit beside the setting columns
        /// in one flat object. A single instance therefore carries both the setting and one audit
        /// record about it.
        /// </summary>
        [DataMember]
        public int Audit_Id { get; set; }
        [DataMember]
        public string IUDType { get; set; }
        [DataMember]
        public string Old_New_Flag { get; set; }
        [DataMember]
        public string Audit_Action_By { get; set; }
        [DataMember]
        public string Audit_Action_At { get; set; }
        [DataMember]
        public int Sequence_Id { get; set; }
        [DataMember]
        public string Audit_Ip { get; set; }
        [DataMember]
        public string Audit_Misc1 { get; set; }
        [DataMember]
        public string Audit_Misc2 { get; set; }
        [DataMember]
        public string Audit_Misc3 { get; set; }
        [DataMember]
        public string Audit_Misc4 { get; set; }
        [DataMember]
        public string Audit_Misc5 { get; set; }
    }
    #endregion
}
