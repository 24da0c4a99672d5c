/*
 * Declares the WCF data contracts the service returns. DataContract carries template schedule
 * rows, and SchemeCodes carries scheme and template name lists. Frequency carries frequency codes,
 * and FrequencySource carries the name pairs returned by both the frequency source and the date
 * mapping lookups. DataMember Order fixes the order in which DataContractSerializer writes the
 * members.
 */
using System.Runtime.Serialization;

namespace PelroRio.Service.TemplateScheduleMaster
{
    [DataContract()]
    public class DataContract
    {
        [DataMember(Order = 1)]
        public string TSM_Template_Name
        {
            get;
            set;
        }

        [DataMember(Order = 2)]
        public long TSM_Id
        {
            get;
            set;
        }
        
        [DataMember(Order = 3)]
        public long TSM_Template_ID
        {
            get;
            set;
        }

        [DataMember(Order = 4)]
        public string TSM_ScheduleCode
        {
            get;
            set;
        }


        [DataMember(Order = 5)]
        public string TSM_Frequency
        {
            get;
            set;
        }

        /// <summary>
        /// Order jumps from 5 to 8 here. The serializer only sorts members by Order, so the gap
        /// leaves no empty slot in the message.
        /// </summary>
        [DataMember(Order = 8)]
        public string TSM_Active_YN
        {
            get;
            set;
        }

        /// <summary>
        /// Declared as long here, although the insert and update operations take Entity_Id as a
        /// string; ResetLag below is handled the same way.
        /// </summary>
        [DataMember(Order = 9)]
        public long TSM_Entity_Id
        {
            get;
            set;
        }

        [DataMember(Order = 10)]
        public string TSM_Frequency_Source
        {
            get;
            set;
        }

        [DataMember(Order = 11)]
        public string TSM_FixingDate_Mapping
        {
            get;
            set;
        }

        [DataMember(Order = 12)]
        public string TSM_SettlementDate_Mapping
        {
            get;
            set;
        }

        [DataMember(Order = 13)]
        public string TSM_User_Facing_event
        {
            get;
            set;
        }

        [DataMember(Order = 14)]
        public string TSM_Transaction_Code
        {
            get;
            set;
        }

        [DataMember(Order = 15)]
        public string TSM_SettlementCurrency
        {
            get;
            set;
        }

        [DataMember(Order = 16)]
        public string TSM_IntermediateCurrency
        {
            get;
            set;
        }

        [DataMember(Order = 17)]
        public long TSM_ResetLag
        {
            get;
            set;
        }

        [DataMember(Order = 18)]
        public string TSM_ScheduleConfig
        {
            get;
            set;
        }

        [DataMember(Order = 19)]
        public string TSM_DayBasis
        {
            get;
            set;
        }

        /// <summary>
        /// Timestamps are declared as strings, so the contract itself applies no date parsing or
        /// formatting.
        /// </summary>
        [DataMember(Order = 20)]
        public string TSM_Created_At
        {
            get;
            set;
        }

        [DataMember(Order = 21)]
        public string TSM_Created_By
        {
            get;
            set;
        }

        [DataMember(Order = 22)]
        public string TSM_Updated_At
        {
            get;
            set;
        }

        [DataMember(Order = 23)]
        public string TSM_Updated_By
        {
            get;
            set;
        }

        [DataMember(Order = 24)]
        public string TSM_Misc1
        {
            get;
            set;
        }

        [DataMember(Order = 25)]
        public string TSM_Misc2
        {
            get;
            set;
        }

        [DataMember(Order = 26)]
        public string TSM_Misc3
        {
            get;
            set;
        }

        [DataMember(Order = 27)]
        public string DateVisibilityYN
        {
            get;
            set;
        }

    }

    /// <summary>
    /// Shared by two lookups: the getSchemeCodes query selects only a Scheme_Name column, and the
    /// getTemplateName query selects only a Template_Name column. Each query therefore supplies a
    /// column for just one of the two properties.
    /// </summary>
    [DataContract()]
    public class SchemeCodes
    {
        [DataMember(Order = 1)]
        public string Scheme_Name
        {
            get;
            set;
        }
        [DataMember(Order = 2)]
        public string Template_Name
        {
            get;
            set;
        }
    }

    [DataContract()]
    public class Frequency
    {
        [DataMember(Order = 1)]
        public string Frequency_Name
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Returned by both getFrequencySourceDisplayNames and getDateMapping in the service, so the
    /// two stored procedures' results are read into the same pair of names.
    /// </summary>
    [DataContract()]
    public class FrequencySource
    {
        [DataMember(Order = 1)]
        public string Field_Display_Name
        {
            get;
            set;
        }

        [DataMember(Order = 2)]
        public string Field_Name
        {
            get;
            set;
        }
    }
}
