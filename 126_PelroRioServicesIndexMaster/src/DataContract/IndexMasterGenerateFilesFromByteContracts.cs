/*
 * Declares the minimal row shapes returned when uploaded file bytes become index records: a code,
 * a date and a double value for masters, or a date and a string value for history.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.IndexMaster.DataContract
{
    [DataContract]
    public class IndMasterImportContracts
    {
        [DataMember]
        public System.DateTime IM_Fixing_Date_Time { get; set; }

        [DataMember]
        public double IM_Fixing_Current { get; set; }

        [DataMember]
        public string IM_Index_Code { get; set; }

    }


    [DataContract]
    public class IndexHistoryImportContracts
    {
        [DataMember]
        public System.DateTime IH_Fixing_Date { get; set; }

        [DataMember]
        public string IH_Fixing_Value { get; set; }


    }
}
