/*
 * Response contract that groups ten arrays of row types into one object, with
 * ScheduleAndMutationFields as the row type of the last array. Every member is an array, and each
 * array is filled and read on its own. ScheduleAndMutationFields holds seven strings per row.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    /// <summary>
    /// Nothing here ties an entry in one array to an entry in another, so any link between rows of
    /// different arrays comes from values inside the rows themselves.
    /// </summary>
    public class DCMergedTemplateRelatedMappingResponse
    {
        [DataMember(Order = 1, IsRequired = true)]
        public FunctionData[] oFunctionData { get; set; }
        [DataMember(Order = 2, IsRequired = true)]
        public InterSectionMapping[] oInterSectionMapping { get; set; }
        [DataMember(Order = 3, IsRequired = true)]
        public InterSectionFieldsStaticData[] oInterSectionFieldsStaticData { get; set; }
        [DataMember(Order = 4, IsRequired = true)]
        public CustGridDynamicColumnDetails[] oCustGridDynamicColumnDetails { get; set; }
        [DataMember(Order = 5, IsRequired = true)]
        public CustomerGridProperties[] oCustomerGridProperties { get; set; }
        [DataMember(Order = 6, IsRequired = true)]
        public TemplateApplicationLayoutMapping[] oTemplateApplicationLayoutMapping { get; set; }
        [DataMember(Order = 7, IsRequired = true)]
        public CustomTabDetails[] oCustomTabDetails { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public ScheduleCSV[] oScheduleCSV { get; set; }
        /// <summary>
        /// Has the same element type as oFunctionData but is a separate property, so setting one
        /// leaves the other unchanged.
        /// </summary>
        [DataMember(Order = 9, IsRequired = true)]
        public FunctionData[] objFunctionData { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public ScheduleAndMutationFields[] ScheduleAndMutationFields { get; set; }
    }
    /// <summary>
    /// Every value is a string, including the isScheduleChanged and isMutationChanged flags and
    /// TSS_MutationFactor and TSS_MutationFloorLimit. Any parsing into numbers or booleans is left
    /// to the code that reads a row.
    /// </summary>
    public class ScheduleAndMutationFields
    {


        [DataMember(Order = 1, IsRequired = true)]
        public string TSM_ScheduleCode { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string TSM_Frequency_Source { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string TSS_UDF_FieldName { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string TSS_MutationFactor { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string TSS_MutationFloorLimit { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string isScheduleChanged { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public string isMutationChanged { get; set; }
    }
}
