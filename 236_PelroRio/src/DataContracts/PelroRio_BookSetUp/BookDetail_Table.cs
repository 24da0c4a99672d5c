/*
 * Flat record of one book's setup, carrying identity, contact, currency, cut-off time,
 * counterparty, location and target fields among many string slots, for exchange through
 * DataContractSerializer. Each DataMember fixes an element name and an Order from 1 to 45, and the
 * serializer writes elements in that order, so renumbering or inserting a member changes the
 * sequence callers parse. Only Id and Target_Value are long; every other field is a string.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.PelroRio_BookSetUp
{
   [DataContract(Name = "BookDetail_Table")]
   public class BookDetail_Table
   {

        /// <summary>
        /// As a non-nullable long, Id reads 0 when its element is absent, and that cannot be told
        /// apart from a real 0.
        /// </summary>
        [DataMember(Order = 1, Name = "Id")]
        public long Id { get; set; }

        [DataMember(Order = 2, Name = "Name")]
        public string Name { get; set; }

        [DataMember(Order = 3, Name = "Phone_No")]
        public string Phone_No { get; set; }

        /// <summary>
        /// Active is text rather than bool, so whatever values mark a book as active are decided
        /// outside this class.
        /// </summary>
        [DataMember(Order = 4, Name = "Active")]
        public string Active { get; set; }

        [DataMember(Order = 5, Name = "Type")]
        public string Type { get; set; }

        [DataMember(Order = 6, Name = "Base_Ccy")]
        public string Base_Ccy { get; set; }

        [DataMember(Order = 7, Name = "Account_Ccy")]
        public string Account_Ccy { get; set; }

        /// <summary>
        /// Cut-off time is a string, so any time parsing or validation happens outside this class.
        /// </summary>
        [DataMember(Order = 8, Name = "Cut_Off_Time")]
        public string Cut_Off_Time { get; set; }

        [DataMember(Order = 9, Name = "Owner")]
        public string Owner { get; set; }

        [DataMember(Order = 10, Name = "Option")]
        public string Option { get; set; }

        [DataMember(Order = 11, Name = "MM")]
        public string MM { get; set; }

        [DataMember(Order = 12, Name = "B2B_Margin")]
        public string B2B_Margin { get; set; }

        [DataMember(Order = 13, Name = "Residual")]
        public string Residual { get; set; }

        [DataMember(Order = 14, Name = "Notional")]
        public string Notional { get; set; }

        [DataMember(Order = 15, Name = "Interest")]
        public string Interest { get; set; }

        [DataMember(Order = 16, Name = "Premium")]
        public string Premium { get; set; }

        /// <summary>
        /// Renaming this property alone leaves the wire element Yeild unchanged, because the Name
        /// argument sets the element name.
        /// </summary>
        [DataMember(Order = 17, Name = "Yeild")]
        public string Yeild { get; set; }

        [DataMember(Order = 18, Name = "GLContingentAccount")]
        public string GLContingentAccount { get; set; }

        [DataMember(Order = 19, Name = "MTM")]
        public string MTM { get; set; }

        [DataMember(Order = 20, Name = "Accural")]
        public string Accural { get; set; }

        [DataMember(Order = 21, Name = "Margin")]
        public string Margin { get; set; }

        [DataMember(Order = 22, Name = "GL_Residual")]
        public string GL_Residual { get; set; }

        /// <summary>
        /// Misc1 to Misc5 are generic text slots with no meaning fixed here.
        /// </summary>
        [DataMember(Order = 23, Name = "Misc1")]
        public string Misc1 { get; set; }

        [DataMember(Order = 24, Name = "Misc2")]
        public string Misc2 { get; set; }

        [DataMember(Order = 25, Name = "Misc3")]
        public string Misc3 { get; set; }

        [DataMember(Order = 26, Name = "Misc4")]
        public string Misc4 { get; set; }

        [DataMember(Order = 27, Name = "Misc5")]
        public string Misc5 { get; set; }

        /// <summary>
        /// CPTY_ID, CPTY_ID1 and CPTY_ID2 are independent strings, and nothing here links them
        /// beyond their consecutive Orders 28 to 30.
        /// </summary>
        [DataMember(Order = 28, Name = "CPTY_ID")]
        public string CPTY_ID { get; set; }

        [DataMember(Order = 29, Name = "CPTY_ID1")]
        public string CPTY_ID1 { get; set; }

        [DataMember(Order = 30, Name = "CPTY_ID2")]
        public string CPTY_ID2 { get; set; }

        [DataMember(Order = 31, Name = "City_Name")]
        public string City_Name { get; set; }

        [DataMember(Order = 32, Name = "Location")]
        public string Location { get; set; }

        [DataMember(Order = 33, Name = "CTM_ID")]
        public string CTM_ID { get; set; }

        [DataMember(Order = 34, Name = "Target_Freq")]
        public string Target_Freq { get; set; }

        /// <summary>
        /// A missing Target_Value element leaves 0, while the string Target_Freq beside it would
        /// stay null.
        /// </summary>
        [DataMember(Order = 35, Name = "Target_Value")]
        public long Target_Value { get; set; }

        [DataMember(Order = 36, Name = "Main_BIC_Code")]
        public string Main_BIC_Code { get; set; }

        /// <summary>
        /// Fields ending in _YN are strings, not bools, so they hold whatever text the source
        /// supplies.
        /// </summary>
        [DataMember(Order = 37, Name = "BWE_Applicable_YN")]
        public string BWE_Applicable_YN { get; set; }

        [DataMember(Order = 38, Name = "Primary_Book_YN")]
        public string Primary_Book_YN { get; set; }

        [DataMember(Order = 39, Name = "MICR_Code")]
        public string MICR_Code { get; set; }

        [DataMember(Order = 40, Name = "External_Branch_Code")]
        public string External_Branch_Code { get; set; }

        [DataMember(Order = 41, Name = "Division_Code")]
        public string Division_Code { get; set; }

        [DataMember(Order = 42, Name = "Print_Static_IP")]
        public string Print_Static_IP { get; set; }

        [DataMember(Order = 43, Name = "Book_Email_Id")]
        public string Book_Email_Id { get; set; } 

        [DataMember(Order = 44, Name = "Cost_Center")]
        public string Cost_Center { get; set; }

        /// <summary>
        /// Counterparty, at Order 45, is written last, and a new member given Order 46 keeps every
        /// existing element in place.
        /// </summary>
        [DataMember(Order = 45, Name = "Counterparty")]
        public string Counterparty { get; set; }       
    }
}
