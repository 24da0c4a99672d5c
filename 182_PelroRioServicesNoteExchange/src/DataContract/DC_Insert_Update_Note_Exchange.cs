/*
 * Carries one exchange for DB_Insert_Update_Note_Exchange to insert or update, with I_InsUpdFlag
 * choosing the statement: "I" for INSERT, "U" for UPDATE. I_SI is stored as Exchange_Name and, for
 * updates, is also the key that selects which rows change. I_LI becomes Long_Name. Every member is
 * IsRequired for deserialization.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.NoteExchange.DataContract
{
    /// <summary>
    /// Class that holds the details of Insert_Update_Note_Exchange.
    /// </summary>
        [DataContract]
        public class DC_Insert_Update_Note_Exchange
        {
            [DataMember(Order = 0, IsRequired = true, Name ="I_SI")]
            public string I_SI { get; set; }
            
            [DataMember(Order = 1, IsRequired = true, Name ="I_LI")]
            public string I_LI { get; set; }

            [DataMember(Order = 2, IsRequired = true, Name = "I_Template_Id")]
            public int I_Template_Id { get; set; }

            /// <summary>
            /// Appended to the SQL unquoted, through double.ToString, as TransactionFee.
            /// </summary>
            [DataMember(Order = 3, IsRequired = true, Name = "I_Fee")]
            public double I_Fee { get; set; }

            [DataMember(Order = 4, IsRequired = true, Name = "I_CCY")]
            public string I_CCY { get; set; }
            
            [DataMember(Order = 5, IsRequired = true, Name ="I_Asset_Extension")]
            public string I_Asset_Extension { get; set; }
        
            [DataMember(Order = 6, IsRequired = true, Name ="Product_Line_Code")]
            public string Product_Line_Code { get; set; }
        
            [DataMember(Order = 7, IsRequired = true, Name = "Misc1")]
            public string Misc1 { get; set; }
       
            [DataMember(Order = 8, IsRequired = true, Name = "Misc2")]
            public string Misc2 { get; set; }
        
            [DataMember(Order = 9, IsRequired = true, Name = "Misc3")]
            public string Misc3 { get; set; }
        
            [DataMember(Order = 10, IsRequired = true, Name = "Misc4")]
            public string Misc4 { get; set; }
        
            [DataMember(Order = 11, IsRequired = true, Name = "Misc5")]
            public string Misc5 { get; set; }

            /// <summary>
            /// Compared case-sensitively; any value other than "I" or "U" causes the element to be
            /// skipped without error.
            /// </summary>
            [DataMember(Order = 12, IsRequired = true, Name = "I_InsUpdFlag")]
            public string I_InsUpdFlag { get; set; }
            
            [DataMember(Order = 13, IsRequired = true, Name = "Template_Name")]
            public string Template_Name { get; set; }

            /// <summary>
            /// Written as a quoted string literal in both the insert and the update statements.
            /// </summary>
            [DataMember(Order = 14, IsRequired = true, Name = "SettlementDays")]
            public string SettlementDays { get; set; }

            [DataMember(Order = 15, IsRequired = true, Name = "IsActiveYN")]
            public string IsActiveYN { get; set; }
        }
}
