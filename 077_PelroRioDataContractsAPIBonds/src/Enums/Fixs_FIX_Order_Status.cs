/*
 * Defines two enums for DataContractSerializer: an order status with explicit codes 0 to 11 and a
 * two-value spread type.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.APIBonds.Enums
{
    /// <summary>
    /// FI_Order_Status enumerated type. Public enum
    /// </summary>
    [DataContract]
    public enum FI_Order_Status
    {
        /// <summary>
        /// Each member has [EnumMember] with no Value set, so the serializer writes the member
        /// name, not its number, and renaming a member changes the serialized form.
        /// </summary>
        [EnumMember]
        New_Acknowledgement_of_order_received		=0,
        [EnumMember]
        Partially_Filled		                    =1,
        [EnumMember]
        Fully_Filled		                        =2,
        [EnumMember]
        Done_For_The_Day		                    =3,
        [EnumMember]
        Cancelled		                            =4,
        [EnumMember]
        Amended		                                =5,
        [EnumMember]
        Pending_Cancel		                        =6,
        [EnumMember]
        Rejected		                            =7,
        [EnumMember]
        Assigned_To_Dealer		                    =8,
        [EnumMember]
        Calculated                                  =9,
        [EnumMember]
        Expired		                                =10,
        /// <summary>
        /// Codes run from 0 to 11 with no gaps. A value added without [EnumMember] fails when it is
        /// serialized.
        /// </summary>
        [EnumMember]
        Pending_Amend		                        =11
    }

    /// <summary>
    /// FXCashSpreadType enumerated type. Public enum
    /// </summary>
    [DataContract]
    public enum FXCashSpreadType
    {
        /// <summary>
        /// The same rule applies here: the values are serialized as the exact names BANK and RM.
        /// </summary>
        [EnumMember]
        BANK=0,
        [EnumMember]
        RM=1
    }
}
