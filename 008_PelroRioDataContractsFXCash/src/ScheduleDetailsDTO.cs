/*
 * Represents one row of a deal's schedule: identifiers, window dates, point, rate and balance
 * figures, audit fields, flags, and paired customer and cover figures. Its 50 members carry Orders
 * 1 to 50 in declaration order, so the wire order matches the source.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.FXCash
{
    [DataContract(Namespace = "http://PelroRio/DataContracts/09/MAR/2018/ScheduleDetailsDTO")]
    public class ScheduleDetailsDTO
    {
        /// <summary>
        /// The three long keys read 0 when unset, so a 0 cannot be told apart from a missing value.
        /// </summary>
        [DataMember(Order = 1)]
        public  long DFD_ID { get; set; }

        [DataMember(Order = 2)]
        public long DFD_Deal_No { get; set; }

        [DataMember(Order = 3)]
        public long DFD_Sub_Deal_No { get; set; }

        /// <summary>
        /// Nullable dates serialize as nil when unset instead of DateTime.MinValue, so an absent
        /// date can be told apart from a real one.
        /// </summary>
        [DataMember(Order = 4)]
        public DateTime? DFD_WindowStartDate { get; set; }

        [DataMember(Order = 5)]
        public DateTime? DFD_WindowEndDate { get; set; }

        /// <summary>
        /// From here to Order 21, figures such as points, rates, amounts and balances are strings.
        /// They keep whatever precision and formatting the sender used and must be parsed before
        /// any arithmetic.
        /// </summary>
        [DataMember(Order = 6)]
        public string DFD_Mkt_Pts_Start { get; set; }

        [DataMember(Order = 7)]
        public string DFD_Mkt_Pts_End { get; set; }

        [DataMember(Order = 8)]
        public string DFD_Swap_Margin { get; set; }

        [DataMember(Order = 9)]
        public string DFD_Method { get; set; }

        [DataMember(Order = 10)]
        public string DFD_UDF_Points { get; set; }

        [DataMember(Order = 11)]
        public string DFD_Cust_Pts_Start { get; set; }

        [DataMember(Order = 12)]
        public string DFD_Cust_Pts_End { get; set; }

        [DataMember(Order = 13)]
        public string DFD_Deal_Rate { get; set; }

        [DataMember(Order = 14)]
        public string DFD_Sett_Mode { get; set; }

        [DataMember(Order = 15)]
        public string DFD_Opening_Balance { get; set; }

        [DataMember(Order = 16)]
        public string DFD_Closing_Balance { get; set; }

        [DataMember(Order = 17)]
        public string DFD_Takeup_Amount { get; set; }

        [DataMember(Order = 18)]
        public DateTime? DFD_Takeup_Date { get; set; }

        [DataMember(Order = 19)]
        public DateTime? DFD_Value_Date { get; set; }

        [DataMember(Order = 20)]
        public string DFD_Rate_Used { get; set; }

        [DataMember(Order = 21)]
        public string DFD_Transaction_Amt2 { get; set; }

        /// <summary>
        /// Take-up, amendment and setup each pair a nullable timestamp ending in _At with a string
        /// ending in _By.
        /// </summary>
        [DataMember(Order = 22)]
        public DateTime? DFD_Takeup_At { get; set; }

        [DataMember(Order = 23)]
        public string DFD_Takeup_By { get; set; }

        [DataMember(Order = 24)]
        public DateTime? DFD_Amended_At { get; set; }

        [DataMember(Order = 25)]
        public string DFD_Amended_By { get; set; }

        /// <summary>
        /// These char flags are not nullable; an unset one holds '\0' rather than a letter.
        /// </summary>
        [DataMember(Order = 26)]
        public char DFD_Active_YN { get; set; }

        [DataMember(Order = 27)]
        public char DFD_Final_YN { get; set; }

        [DataMember(Order = 28)]
        public DateTime? DFD_Setup_At { get; set; }

        [DataMember(Order = 29)]
        public string DFD_Setup_By { get; set; }

        [DataMember(Order = 30)]
        public string DFD_Remark { get; set; }

        [DataMember(Order = 31)]
        public string Trans_Ref { get; set; }

        /// <summary>
        /// Days and period are longs here, while ScheduleTableDTO.Days is an int.
        /// </summary>
        [DataMember(Order = 32)]
        public long DFD_Days { get; set; }

        [DataMember(Order = 33)]
        public long DFD_Period { get; set; }

        [DataMember(Order = 34)]
        public  string DFD_Customer { get; set; }

        [DataMember(Order = 35)]
        public  string DFD_Cover { get; set; }

        /// <summary>
        /// From Order 36 to 49, each figure comes as a pair: the customer value at an even Order
        /// and the cover value at the next odd one. These are binary floating-point doubles, unlike
        /// the string figures at Orders 6 to 21.
        /// </summary>
        [DataMember(Order = 36)]
        public  double DFD_Customer_All_in_points { get; set; }

        [DataMember(Order = 37)]
        public  double DFD_Cover_All_in_points { get; set; }

        [DataMember(Order = 38)]
        public  double DFD_Customer_Ladder_points { get; set; }

        [DataMember(Order = 39)]
        public  double DFD_Cover_Ladder_points { get; set; }

        [DataMember(Order = 40)]
        public  double DFD_Customer_Per_Day_points { get; set; }

        [DataMember(Order = 41)]
        public  double DFD_Cover_Per_Day_points { get; set; }

        [DataMember(Order = 42)]
        public  double DFD_Customer_TT_Start_Rate { get; set; }

        [DataMember(Order = 43)]
        public  double DFD_Cover_TT_Start_Rate { get; set; }

        [DataMember(Order = 44)]
        public  double DFD_Customer_TT_End_Rate { get; set; }

        [DataMember(Order = 45)]
        public  double DFD_Cover_TT_End_Rate { get; set; }

        [DataMember(Order = 46)]
        public  double DFD_Customer_SB_Start_Rate { get; set; }

        [DataMember(Order = 47)]
        public  double DFD_Cover_SB_Start_Rate { get; set; }

        [DataMember(Order = 48)]
        public  double DFD_Customer_SB_End_Rate { get; set; }

        [DataMember(Order = 49)]
        public  double DFD_Cover_SB_End_Rate { get; set; }

        /// <summary>
        /// This is the last member; a new member needs Order 51 or above to keep the existing
        /// sequence intact.
        /// </summary>
        [DataMember(Order = 50)]
        public  char DFD_ReferenceFlag { get; set; }
    }
}
