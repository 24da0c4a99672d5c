/*
 * Defines a customer segment record as a data contract under the class name, with group fields,
 * the Misc1 to Misc11 text slots and audit stamps. It overlaps CustomerSegment_Parameter but
 * differs in shape. Here the dates are non-nullable DateTime and CS_Entity_Id is int.
 * Group_AIO_Account exists only here, and several members of that class are absent. With no Order
 * values, members are written in ordinal name order. So CS_Entity_Id precedes
 * Collateral_CalculationYN, and Misc10 and Misc11 precede Misc2.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.Customer_Group_Mapping
{
    [DataContract()]
    public class Customer_Segment_Data
    {  
        [DataMember()]
        public string Group_Name
        {
            get;
            set;
        }

        [DataMember()]
        public string Group_Code
        {
            get;
            set;
        }

        [DataMember()]
        public long Group_Id
        {
            get;
            set;
        }

        /// <summary>
        /// This date is non-nullable. When the element is absent, the value stays
        /// default(DateTime), 1 January of year 1, which cannot be told apart from a real date. The
        /// same holds for every DateTime member in this class.
        /// </summary>
        [DataMember()]
        public DateTime Valid_From
        {
            get;
            set;
        }

        [DataMember()]
        public DateTime Valid_Till
        {
            get;
            set;
        }

        [DataMember()]
        public string Group_Password
        {
            get;
            set;
        }

        [DataMember()]
        public string Group_Location
        {
            get;
            set;
        }

        [DataMember()]
        public string Group_Phone_No
        {
            get;
            set;
        }

        [DataMember()]
        public string Group_Fax_No
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc1
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc2
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc3
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc4
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc5
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc6
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc7
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc8
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc9
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc10
        {
            get;
            set;
        }

        [DataMember()]
        public string Misc11
        {
            get;
            set;
        }

        /// <summary>
        /// This id is an int, while CustomerSegment_Parameter carries it as long. An incoming value
        /// outside int range fails to deserialize into this member.
        /// </summary>
        [DataMember()]
        public int CS_Entity_Id
        {
            get;
            set;
        }

        [DataMember()]
        public string Collateral_CalculationYN
        {
            get;
            set;
        }

		/// <summary>
		/// Group_AIO_Account appears only in this contract. CustomerSegment_Parameter has no
		/// counterpart to copy it from or to.
		/// </summary>
		[DataMember()]
		public string Group_AIO_Account
		{
			get;
			set;
		}

        [DataMember()]
        public DateTime Created_At
        {
            get;
            set;
        }

        [DataMember()]
        public string Created_By
        {
            get;
            set;
        }

        [DataMember()]
        public DateTime Edited_At
        {
            get;
            set;
        }

        [DataMember()]
        public string Edited_By
        {
            get;
            set;
        }

        [DataMember()]
        public DateTime Verified_At
        {
            get;
            set;
        }

        [DataMember()]
        public string Verified_By
        {
            get;
            set;
        }

        [DataMember()]
        public DateTime Deleted_At
        {
            get;
            set;
        }

        [DataMember()]
        public string Deleted_By
        {
            get;
            set;
        }
    }
}
