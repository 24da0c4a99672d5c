/*
 * Carries one exchange row in the service's array results. Its members mirror the columns selected
 * by DB_Fill_Exchange_SN, including the template name from the joined Template_Master table.
 * Read_DocTemplate and Find_Duplicate return this type as well. Every member is marked IsRequired,
 * so deserializing a message that lacks one of them fails.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.NoteExchange.DataContract
{
    /// <summary>
    /// Class that holds the details of Fill_Exchange_SN.
    /// </summary>
    [DataContract]
    public class DC_Fill_Exchange_SN
    {
        [DataMember(Order = 0, IsRequired = true, Name ="Exchange_Name")]
        public string Exchange_Name { get; set; }
        
        [DataMember(Order = 1, IsRequired = true, Name ="Long_Name")]
        public string Long_Name { get; set; }

        [DataMember(Order = 2, IsRequired = true, Name = "CCY")]
        public string CCY { get; set; }

        /// <summary>
        /// TransactionFee and Template_Id are long here, whereas DC_Insert_Update_Note_Exchange
        /// sends the fee as double and the id as int.
        /// </summary>
        [DataMember(Order = 3, IsRequired = true, Name = "TransactionFee")]
        public long TransactionFee { get; set; }

        [DataMember(Order = 4, IsRequired = true, Name ="Template_Name")]
        public string Template_Name { get; set; }

        [DataMember(Order = 5, IsRequired = true, Name ="Template_Id")]
        public long Template_Id { get; set; }
        
        [DataMember(Order = 6, IsRequired = true, Name ="Asset_Extension")]
        public string Asset_Extension { get; set; }
        
        [DataMember(Order = 7, IsRequired = true, Name ="Product_Line_Code")]
        public string Product_Line_Code { get; set; }
        
        [DataMember(Order = 8, IsRequired = true, Name = "Misc1")]
        public string Misc1 { get; set; }
       
        [DataMember(Order = 9, IsRequired = true, Name = "Misc2")]
        public string Misc2 { get; set; }
        
        [DataMember(Order = 10, IsRequired = true, Name = "Misc3")]
        public string Misc3 { get; set; }
        
        [DataMember(Order = 11, IsRequired = true, Name = "Misc4")]
        public string Misc4 { get; set; }
        
        [DataMember(Order = 12, IsRequired = true, Name = "Misc5")]
        public string Misc5 { get; set; }
        
        [DataMember(Order = 13, IsRequired = true, Name = "SettlementDays")]
        public string SettlementDays { get; set; }

        /// <summary>
        /// Shares Order 13 with SettlementDays. DataContractSerializer sorts members of equal Order
        /// alphabetically, so IsActiveYN is written before SettlementDays.
        /// </summary>
        [DataMember(Order = 13, IsRequired = true, Name = "IsActiveYN")]
        public string IsActiveYN { get; set; }

    }
}
