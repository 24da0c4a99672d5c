using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.CreditIndexDefination
{
    ///<summary>
    /// Defines the getting data from database having structure  
    ///</summary>
    [DataContract()]
    public class GetCreditIndexDefination
    {
        /// <summary>
        /// data contract of id
        /// </summary>
        [DataMember()]
        public Int32 id { get; set; }
        /// <summary>
        /// data contract of assetDefID
        /// </summary>
        [DataMember()]
        public Int32 assetDefID { get; set; }
        /// <summary>
        /// data contract of underlyings
        /// </summary>
        [DataMember()]
        public string underlyings { get; set; }
        /// <summary>
        /// data contract of numberOfComponent
        /// </summary>
        [DataMember()]
        public Int32 numberOfComponent { get; set; }
        /// <summary>
        /// data contract of defaults
        /// </summary>
        [DataMember()]
        public Int32 defaults { get; set; }
        /// <summary>
        /// data contract of defaultAttach
        /// </summary>
        [DataMember()]
        public Int32 defaultAttach { get; set; }
        /// <summary>
        /// data contract of minAttach
        /// </summary>
        [DataMember()]
        public Int32 minAttach { get; set; }
        /// <summary>
        /// data contract of maxAttach
        /// </summary>
        [DataMember()]
        public Int32 maxAttach { get; set; }
        /// <summary>
        /// data contract of defaultDetach
        /// </summary>
        [DataMember()]
        public Int32 defaultDetach { get; set; }
        /// <summary>
        /// data contract of minDetach
        /// </summary>
        [DataMember()]
        public Int32 minDetach { get; set; }
        /// <summary>
        /// data contract of maxDetach
        /// </summary>
        [DataMember()]
        public Int32 maxDetach { get; set; }
        /// <summary>
        /// data contract of openTimeEurope
        /// </summary>
        [DataMember()]
        public string openTimeEurope { get; set; }
        /// <summary>
        /// data contract of closeTimeEurope
        /// </summary>
        [DataMember()]
        public string closeTimeEurope { get; set; }
        /// <summary>
        /// The misc fields carry no fixed meaning in this contract; they are passed through as the
        /// stored procedure returns them.
        /// </summary>
        [DataMember()]
        public string misc1 { get; set; }
        [DataMember()]
        public string misc2 { get; set; }
        [DataMember()]
        public string misc3 { get; set; }
        [DataMember()]
        public string misc4 { get; set; }
        /// <summary>
        /// The audit fields are filled from the result of usp_Get_All_Credit_Index_Defination, not
        /// by clients.
        /// </summary>
        [DataMember()]
        public DateTime createdAt { get; set; }
        [DataMember()]
        public string createdBy { get; set; }
        [DataMember()]
        public DateTime updatedAt { get; set; }
        [DataMember()]
        public string updatedBy { get; set; }
        /// <summary>
        /// minWidth is declared last here but sits between maxDetach and updatedBy in the update
        /// contract, so the two types do not share a member order.
        /// </summary>
        [DataMember()]
        public Int32 minWidth { get; set; }
    }
}
namespace PelroRio.Services.CreditIndexDefination
{
    ///<summary>
    /// Defines the update table saving to database having structure  
    ///</summary>
    [DataContract()]
    public class UDT_Update_Credit_Index_Definition
    {
        /// <summary>
        /// Each array of this type is turned into a DataTable and sent as a table-valued parameter.
        /// SQL Server matches those columns by position, so the column order the table gets must
        /// follow the table type.
        /// </summary>
        [DataMember()]
        public Int32 id { get; set; }
        [DataMember()]
        public Int32 assetDefID { get; set; }
        /// <summary>
        /// Named noOfComponent here but numberOfComponent in GetCreditIndexDefination, so a value
        /// read from one type is not picked up by the other automatically.
        /// </summary>
        [DataMember()]
        public Int32 noOfComponent { get; set; }
        [DataMember()]
        public string underlyings { get; set; }
        [DataMember()]
        public Int32 defaults { get; set; }
        [DataMember()]
        public Int32 defaultAttach { get; set; }
        [DataMember()]
        public Int32 minAttach { get; set; }
        [DataMember()]
        public Int32 maxAttach { get; set; }
        [DataMember()]
        public Int32 defaultDetach { get; set; }
        [DataMember()]
        public Int32 minDetach { get; set; }
        [DataMember()]
        public Int32 maxDetach { get; set; }
        [DataMember()]
        public Int32 minWidth { get; set; }
        [DataMember()]
        public string updatedBy { get; set; }
        /// <summary>
        /// closeTime and openTime have no Europe suffix, unlike the read contract.
        /// </summary>
        [DataMember()]
        public string closeTime { get; set; }
        [DataMember()]
        public string openTime { get; set; }

    }
}
namespace PelroRio.Services.CreditIndexDefination
{
    ///<summary>
    /// Defines the getting the underlyings based on the instrument type 
    ///</summary>
    [DataContract()]
    public class DCGetUnderlyings
    {

        /// <summary>
        /// underlyingCode and underlyingID are the pair that CheckDuplicate takes.
        /// </summary>
        [DataMember()]
        public string underlyingCode { get; set; }
        [DataMember()]
        public Int32 underlyingID { get; set; }

    }
}
namespace PelroRio.Services.CreditIndexDefination
{
    ///<summary>
    ///CreditIndexDateDetails
    ///</summary>
    [DataContract()]
    public class CreditIndexDateDetails
    {
        /// <summary>
        /// The explicit Order values fix the serialized member order to this listing rather than
        /// alphabetical order. Keep them when adding members, because clients expect this sequence.
        /// </summary>
        [DataMember(Order = 0)]
        public string ID { get; set; }
        [DataMember(Order = 1)]
        public string Underlying { get; set; }
        [DataMember(Order = 2)]
        public string UnderlyingLongname { get; set; }
        [DataMember(Order = 3)]
        public string Tenor { get; set; }
        /// <summary>
        /// Note and the two swap dates are non-nullable, so a client that omits them sends
        /// default(DateTime).
        /// </summary>
        [DataMember(Order = 4)]
        public DateTime Note { get; set; }
        [DataMember(Order = 5)]
        public DateTime SwapDefault { get; set; }
        [DataMember(Order = 6)]
        public DateTime SwapMax { get; set; }
        [DataMember(Order = 7)]
        public DateTime Created_At { get; set; }
        [DataMember(Order = 8)]
        public string Created_By { get; set; }
        [DataMember(Order = 9)]
        public DateTime Updated_At { get; set; }
        [DataMember(Order = 10)]
        public string Updated_By { get; set; }

    }
}
namespace PelroRio.Services.CreditIndexDefination
{
    ///<summary>
    ///ImportDateDetails
    ///</summary>
    [DataContract()]
    public class ImportDateDetails
    {
        /// <summary>
        /// An import row names the underlying by its long name and carries no ID. The stored
        /// procedure resolves it and rejects a repeated index and tenor pair.
        /// </summary>
        [DataMember()]
        public string UnderlyingLongname { get; set; }
        [DataMember()]
        public string Tenor { get; set; }
        [DataMember()]
        public DateTime Note { get; set; }
        [DataMember()]
        public DateTime SwapDefault { get; set; }
        [DataMember()]
        public DateTime SwapMax { get; set; }

    }
}
namespace PelroRio.Services.CreditIndexDefination
{
    ///<summary>
    /// Defines the getting the underlyings based on the instrument type 
    ///</summary>
    [DataContract()]
    public class DCGetUnderlyings_DateDetails
    {
        /// <summary>
        /// Used by the date details screen, which needs the long name that ImportDateDetails is
        /// keyed on.
        /// </summary>
        [DataMember()]
        public string underlyingCode { get; set; }
        [DataMember()]
        public string underlyingLongname { get; set; }

    }
}
