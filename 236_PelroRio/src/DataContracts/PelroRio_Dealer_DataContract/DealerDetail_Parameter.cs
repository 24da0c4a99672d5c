#region Directives
using System.Runtime.Serialization;
#endregion
namespace PelroRio.DataContracts.PelroRio_Dealer_DataContract
{
    #region Types
    /// <summary>
    /// Holds the value the Dealer administration table data for DataContract.
    /// </summary>
    [DataContract(Name = "DealerDetail_Parameter")]
    public class DealerDetail_Parameter
    {
        /// <summary>
        /// Returns and Sets value of Id
        /// </summary>
        [DataMember(Name = "Id", Order = 1)]
        public long Id
        {
            // No member is required; missing value-type fields arrive as 0 and strings as null.
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of DealerName
        /// </summary>
        [DataMember(Name = "DealerName", Order = 2)]
        public string DealerName
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Phone_No
        /// </summary>
        [DataMember(Name = "Phone_No", Order = 3)]
        public string Phone_No
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Active
        /// </summary>
        [DataMember(Name = "Active", Order = 4)]
        public string Active
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Dealer_Type
        /// </summary>
        [DataMember(Name = "Dealer_Type", Order = 5)]
        public string Dealer_Type
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Book_Name
        /// </summary>
        [DataMember(Name = "Book_Name", Order = 6)]
        public string Book_Name
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of LongName
        /// </summary>
        [DataMember(Name = "LongName", Order = 7)]
        public string LongName
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Address_Branch
        /// </summary>
        [DataMember(Name = "Address_Branch", Order = 8)]
        public string Address_Branch
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Fax_No
        /// </summary>
        [DataMember(Name = "Fax_No", Order = 9)]
        public string Fax_No
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Email
        /// </summary>
        [DataMember(Name = "Email", Order = 10)]
        public string Email
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Staff_Id
        /// </summary>
        [DataMember(Name = "Staff_Id", Order = 11)]
        public string Staff_Id
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Mobile_No
        /// </summary>
        [DataMember(Name = "Mobile_No", Order = 12)]
        public string Mobile_No
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Sales_Id
        /// </summary>
        [DataMember(Name = "Sales_Id", Order = 13)]
        public string Sales_Id
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of RM_Class_ID
        /// </summary>
        [DataMember(Name = "RM_Class_ID", Order = 14)]
        public string RM_Class_ID
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Target_Profit_Frequency
        /// </summary>
        [DataMember(Name = "Target_Profit_Frequency", Order = 15)]
        public string Target_Profit_Frequency
        {
            // Target_Profit_Frequency is a string here while Target_Profit_Value and the RM group
            // frequency are long, so values moved between these contracts need conversion.
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Target_Profit_Value
        /// </summary>
        [DataMember(Name = "Target_Profit_Value", Order = 16)]
        public long Target_Profit_Value
        {
            // A missing Target_Profit_Value deserializes as 0, not as absent.
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Misc9
        /// </summary>
        [DataMember(Name = "Misc9", Order = 17)]
        public string Misc9
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Rel_Manager_Name
        /// </summary>
        [DataMember(Name = "Rel_Manager_Name", Order = 18)]
        public string Rel_Manager_Name
        {
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of Treasury_Dashborad_YN
        /// </summary>
        [DataMember(Name = "Treasury_Dashborad_YN", Order = 19)]
        public string Treasury_Dashborad_YN
        {
            // The element name spelling is part of the wire contract; changing it breaks existing
            // clients.
            get;
            set;
        }

        /// <summary>
        /// Returns and Sets value of DealerSegment
        /// </summary>
        [DataMember(Name = "DealerSegment", Order = 20)]
        public string DealerSegment
        {
            get;
            set;
        }
    }
    #endregion
}
