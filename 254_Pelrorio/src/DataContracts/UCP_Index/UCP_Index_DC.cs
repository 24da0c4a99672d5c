/*
 * Defines the contracts for index data: a summary row, a single default-fixing value, two
 * history-row shapes, a typed history row and a date-range request. The same kinds of value appear
 * in different types: fixing dates and values are strings in DC_UCP_IndexHistory and DC_UCP_Date,
 * but DateTime and double in DC_UCP_IndHis. Callers therefore parse or format whenever they move
 * data between these shapes. No class holds logic.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace PelroRio.DataContracts.UCP_Index
{
    [DataContract]
    public class DC_UCP_Index
    {
        [DataMember(Order = 1)]
        public string IM_Index_Code { get; set; }
        [DataMember(Order = 2)]
        public string IM_Default_Fixing { get; set; }
        /// <summary>
        /// IH_Updated_At is text here but a DateTime in DC_UCP_IndHis, so copying between the two
        /// needs an explicit parse.
        /// </summary>
        [DataMember(Order = 3)]
        public string IH_Updated_At { get; set; }
        [DataMember(Order = 4)]
        public string IM_ID { get; set; }
    }
    [DataContract]
    public class DC_UCP_IndexMaster
    {
        [DataMember(Order = 1)]
        public string IM_Default_Fixing { get; set; }
    }
    [DataContract]
    public class DC_UCP_IndexHistory
    {
        [DataMember(Order = 1)]
        public int ID { get; set; }
        [DataMember(Order = 2)]
        public string IM_ID { get; set; }
        [DataMember(Order = 3)]
        public string FixingDate { get; set; }
        [DataMember(Order = 4)]
        public string FixingValue { get; set; }
        [DataMember(Order = 5)]
        public string Dateflag { get; set; }
    }
    [DataContract]
    public class DC_UCP_Date
    {
        [DataMember(Order = 1)]
        public string IH_ID { get; set; }
        [DataMember(Order = 2)]
        public DateTime IH_Fixing_Date { get; set; }
        [DataMember(Order = 3)]
        public string IH_Fixing_Value { get; set; }
        [DataMember(Order = 4)]
        public string FIXING_DATE { get; set; }
        [DataMember(Order = 5)]
        public string Dateflag { get; set; }
    }
    [DataContract]
    public class DC_UCP_IndHis
    {
        [DataMember(Order = 1)]
        public string IH_ID { get; set; }
        [DataMember(Order = 2)]
        public DateTime FIXING_DATE { get; set; }
        [DataMember(Order = 3)]
        public double IH_Fixing_Value { get; set; }
        [DataMember(Order = 4)]
        public DateTime IH_Updated_At { get; set; }
        [DataMember(Order = 5)]
        public string IH_Updated_By { get; set; }
        [DataMember(Order = 6)]
        public string Del { get; set; }
    }
    [DataContract]
    public class UCP_Index_DateRequest
    {
        [DataMember(Order = 1)]
        public bool Dateflag { get; set; }
        [DataMember(Order = 2)]
        public string lstIndex { get; set; }
        [DataMember(Order = 3)]
        public DateTime dtpindexfromdate { get; set; }
        [DataMember(Order = 4)]
        public DateTime dtpindextodate { get; set; }
    }
}
