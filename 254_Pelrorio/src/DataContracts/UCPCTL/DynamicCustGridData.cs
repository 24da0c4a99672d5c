/*
 * Carries one Field_Name/Field_Value pair as text alongside customerID, LegCount and Note_deal_Id,
 * plus four strings ending in _Clmn, all as required data members ordered 1 to 9.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class DynamicCustGridData
    {
        /// <summary>
        /// customerID and Note_deal_Id differ in case from CustomerID and Note_Deal_Id in
        /// LegDetails, so the element names are not interchangeable on the wire.
        /// </summary>
        [DataMember(Order = 1, IsRequired = true)]
        public int customerID { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string LegCount { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string Note_deal_Id { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string Field_Name { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string Field_Value { get; set; }

        [DataMember(Order = 6, IsRequired = true)]
        public string NoteOrders_Clmn { get; set; }

        [DataMember(Order = 7, IsRequired = true)]
        public string NoteAccount_Clmn { get; set; }

        [DataMember(Order = 8, IsRequired = true)]
        public string NoteDealsMisc_Clmn { get; set; }

        [DataMember(Order = 9, IsRequired = true)]
        public string NoteMaster_Clmn { get; set; }

    }
}
