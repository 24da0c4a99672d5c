/*
 * Flat data contract of strings holding customer, RM, portfolio, settlement account, currency,
 * amount and trade fields. RM_Name, Customer_Name, Customer_ID, Settlement_Amt, Total_Proceeds,
 * Order_LTV, RM_Employee_ID, TSM_Employee_Name and TSM_Employee_ID share both name and string type
 * with PelroRio_Bonds_Save_Order, so those copy directly, while the others differ in name or
 * casing and need explicit mapping.
 */
using System.Data.Sql;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace PelroRio.Services.Bonds.OrderEntry.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Staic_Data_bulk
    {
        [DataMember]
        public string RM_Name { get; set; }
        [DataMember]
        public string Customer_Name { get; set; }
        [DataMember]
        public string Portfolio_ID { get; set;}
        [DataMember]
        public string Cash_Settlement_AC_NO { get; set; }

        [DataMember]
        public string Cash_Settlement_AC_Type { get; set; }

        [DataMember]
        public string CCY { get; set; }

        /// <summary>
        /// A string, unlike Ind_Fx_Rate in PelroRio_Bonds_Save_Order, which is
        /// Nullable&lt;double&gt;; copying across needs parsing, and an empty value has no direct
        /// match there except null.
        /// </summary>
        [DataMember]
        public string FX_Rate { get; set; }
        [DataMember]
        public string Total_Proceeds { get; set; }

        [DataMember]
        public string Settlement_Amt { get; set; }

        [DataMember]
        public string Customer_ID { get; set; }

        /// <summary>
        /// Named Nominal_Amt here but Nominal_Amount in PelroRio_Bonds_Save_Order, so the
        /// serializer treats them as different elements.
        /// </summary>
        [DataMember]
        public string Nominal_Amt { get; set; }

        [DataMember]
        public string RM_Employee_ID { get; set; }

        [DataMember]
        public string TSM_Employee_Name { get; set; }
        
        [DataMember]
        public string TSM_Employee_ID { get; set; }

        /// <summary>
        /// Differs in name from TSOX_Partial_YN in PelroRio_Bonds_Save_Order, so it must be mapped
        /// explicitly.
        /// </summary>
        [DataMember]
        public string TSOX_PartialFill_YN { get; set; }

        [DataMember]
        public string Accrued_Interest { get; set; }

        [DataMember]
        public string Profit_PNL { get; set; }

        [DataMember]
        public string Units { get; set; }
        [DataMember]
        public string Order_LTV { get; set; }
        /// <summary>
        /// Lowercase t, whereas PelroRio_Bonds_Save_Order has Bond_Trade_Type; data contract names
        /// are case-sensitive, so these are distinct elements.
        /// </summary>
        [DataMember]
        public string Bond_Trade_type { get; set; }

    }
}
