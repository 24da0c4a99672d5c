/*
 * Declares the WCF data contracts that the holiday service returns: entity, product and date-mode
 * lists, and the rows of the holiday grid. Every property is a string marked IsRequired, so
 * DataContractSerializer rejects a message that omits any member, and Order fixes the element
 * order on the wire. DC_ProductList, DC_DateMode and DC_FillGrid_Holiday use the column names that
 * DP_HolidaySetting selects.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.PricerHolidaySetting.DataContract
{
    /// <summary>
    /// Entity id and name pair, sent in that order (Order 0, then 1).
    /// </summary>
    [DataContract]
    public class DC_EntityList
    {
        [DataMember(Name = "ENTITY_ID", IsRequired = true, Order = 0)]
        public string ENTITY_ID { get; set; }
        [DataMember(Name = "ENTITY_NAME", IsRequired = true, Order = 1)]
        public string ENTITY_NAME { get; set; }
    }

    /// <summary>
    /// Matches the two columns that DB_Get_ProductList selects.
    /// </summary>
    [DataContract]
    public class DC_ProductList
    {
        [DataMember(Name = "Product_Id", IsRequired = true, Order = 0)]
        public string Product_Id { get; set; }
        [DataMember(Name = "Product_Name", IsRequired = true, Order = 1)]
        public string Product_Name { get; set; }
    }

    /// <summary>
    /// Carries only data_value; the upper-cased DataValue column that DB_DateMode also returns has
    /// no member here.
    /// </summary>
    [DataContract]
    public class DC_DateMode
    {
        [DataMember(Name = "data_value", IsRequired = true, Order = 0)]
        public string data_value { get; set; }
    }



    /// <summary>
    /// One grid row per holiday setting, filled from DB_Fill_Holiday's columns. That query selects
    /// no Created_At or Created_By column, and its left join can leave Product_Name and Product_Id
    /// null.
    /// </summary>
    [DataContract]
    public class DC_FillGrid_Holiday
    {

        [DataMember(Name = "DateMode", IsRequired = true, Order = 0)]
        public string DateMode { get; set; }
        [DataMember(Name = "Product_Name", IsRequired = true, Order = 1)]
        public string Product_Name { get; set; }
        [DataMember(Name = "DCY_HOL", IsRequired = true, Order = 2)]
        public string DCY_HOL { get; set; }
        [DataMember(Name = "ACY_HOL", IsRequired = true, Order = 3)]
        public string ACY_HOL { get; set; }
        [DataMember(Name = "LCY_HOL", IsRequired = true, Order = 4)]
        public string LCY_HOL { get; set; }
        [DataMember(Name = "GCY_HOL", IsRequired = true, Order = 5)]
        public string GCY_HOL { get; set; }
        [DataMember(Name = "DCD_HOL", IsRequired = true, Order = 6)]
        public string DCD_HOL { get; set; }
        [DataMember(Name = "Direction", IsRequired = true, Order = 7)]
        public string Direction { get; set; }
        [DataMember(Name = "LCY_WeekEnd_HOL", IsRequired = true, Order = 8)]
        public string LCY_WeekEnd_HOL { get; set; }
        [DataMember(Name = "WeekEnd_Direction", IsRequired = true, Order = 9)]
        public string WeekEnd_Direction { get; set; }
        [DataMember(Name = "HCY_HOL", IsRequired = true, Order = 10)]
        public string HCY_HOL { get; set; }
        [DataMember(Name = "USD_HOL", IsRequired = true, Order = 11)]
        public string USD_HOL { get; set; }
        [DataMember(Name = "GCY_IN_Deal_Pair_HOL", IsRequired = true, Order = 12)]
        public string GCY_IN_Deal_Pair_HOL { get; set; }
        [DataMember(Name = "Product_Id", IsRequired = true, Order = 13)]
        public string Product_Id { get; set; }
        [DataMember(Name = "DCY_NDF_HOL", IsRequired = true, Order = 14)]
        public string DCY_NDF_HOL { get; set; }
        [DataMember(Name = "ACY_NDF_HOL", IsRequired = true, Order = 15)]
        public string ACY_NDF_HOL { get; set; }
        /// <summary>
        /// Updated_At is carried as a string rather than as a date type.
        /// </summary>
        [DataMember(Name = "Updated_At", IsRequired = true, Order = 16)]
        public string Updated_At { get; set; }
        [DataMember(Name = "Updated_By", IsRequired = true, Order = 17)]
        public string Updated_By { get; set; }
        [DataMember(Name = "Created_At", IsRequired = true, Order = 18)]
        public string Created_At { get; set; }
        [DataMember(Name = "Created_By", IsRequired = true, Order = 19)]
        public string Created_By { get; set; }
    }
}
