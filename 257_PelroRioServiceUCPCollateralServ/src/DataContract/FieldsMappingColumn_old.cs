/*
 * Defines a flat WCF data contract with 65 members. The service contract accepts it as a single
 * record in Insert_Field_Mapping and returns it as an array from GetGridData. Every member has an
 * explicit DataMember Order running from 1 to 65 with no gaps, so the serializer writes and reads
 * members in that fixed sequence rather than alphabetically. Only three members are int; all the
 * others, including amounts, rates, dates and numeric slots, are strings, so any parsing or
 * validation happens outside this type.
 */
namespace PelroRio.Service.UCPCollateralService.DataContract
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// No member sets IsRequired, so every member is optional on deserialization, and a missing
    /// element leaves an int at 0 and a string at null.
    /// </summary>
    [DataContract]
    public class FieldsMappingColumn_old
    {
        /// <summary>
        /// Integer identifier, so a value absent from the incoming message cannot be told apart
        /// from an explicit 0.
        /// </summary>
        [DataMember(Order = 1)]
        public int UEM_ID { get; set; }

        [DataMember(Order = 2)]
        public int UEM_Template_ID { get; set; }

        [DataMember(Order = 3)]
        public string UEM_Scheme { get; set; }

        [DataMember(Order = 4)]
        public string UEM_Template { get; set; }

        /// <summary>
        /// Like the two ids above, this is an int, so it cannot hold null and is 0 when absent.
        /// </summary>
        [DataMember(Order = 5)]
        public int UEM_Sub_Template_ID { get; set; }

        [DataMember(Order = 6)]
        public string UEM_Product { get; set; }

        [DataMember(Order = 7)]
        public string UEM_Link_No { get; set; }

        [DataMember(Order = 8)]
        public string UEM_Deal_ID { get; set; }
        
        [DataMember(Order = 9)]
        public string AccNo { get; set; }

        [DataMember(Order = 10)]
        public string Customer_ID { get; set; }

        [DataMember(Order = 11)]
        public string SysCode { get; set; }

        [DataMember(Order = 12)]
        public string Type { get; set; }

        [DataMember(Order = 13)]
        public string Master_id { get; set; }

        [DataMember(Order = 14)]
        public string Code { get; set; }

        [DataMember(Order = 15)]
        public string Reference { get; set; }

        [DataMember(Order = 16)]
        public string Currency { get; set; }

        /// <summary>
        /// Amount is a string, so the contract accepts any text, including empty or non-numeric
        /// values; the same holds for ExchRate and HKDEqvAmt below.
        /// </summary>
        [DataMember(Order = 17)]
        public string Amount { get; set; }

        [DataMember(Order = 18)]
        public string Desc { get; set; }

        [DataMember(Order = 19)]
        public string ExchRate { get; set; }

        [DataMember(Order = 20)]
        public string HKDEqvAmt { get; set; }

        [DataMember(Order = 21)]
        public string Facility_Type { get; set; }

        [DataMember(Order = 22)]
        public string LiquidYN { get; set; }

        [DataMember(Order = 23)]
        public string Package_Number { get; set; }

        /// <summary>
        /// Four generic date slots, held as strings with no format fixed by this contract.
        /// </summary>
        [DataMember(Order = 24)]
        public string Date1 { get; set; }

        [DataMember(Order = 25)]
        public string Date2 { get; set; }

        [DataMember(Order = 26)]
        public string Date3 { get; set; }

        [DataMember(Order = 27)]
        public string Date4 { get; set; }

        /// <summary>
        /// Ten numeric slots, Num1 to Num10, take orders 28 to 37 and are also typed as string.
        /// </summary>
        [DataMember(Order = 28)]
        public string Num1 { get; set; }

        [DataMember(Order = 29)]
        public string Num2 { get; set; }

        [DataMember(Order = 30)]
        public string Num3 { get; set; }

        [DataMember(Order = 31)]
        public string Num4 { get; set; }

        [DataMember(Order = 32)]
        public string Num5 { get; set; }

        [DataMember(Order = 33)]
        public string Num6 { get; set; }

        [DataMember(Order = 34)]
        public string Num7 { get; set; }

        [DataMember(Order = 35)]
        public string Num8 { get; set; }

        [DataMember(Order = 36)]
        public string Num9 { get; set; }

        [DataMember(Order = 37)]
        public string Num10 { get; set; }

        /// <summary>
        /// Ten character slots, Char1 to Char10, follow the numeric ones at orders 38 to 47.
        /// </summary>
        [DataMember(Order = 38)]
        public string Char1 { get; set; }

        [DataMember(Order = 39)]
        public string Char2 { get; set; }

        [DataMember(Order = 40)]
        public string Char3 { get; set; }

        [DataMember(Order = 41)]
        public string Char4 { get; set; }

        [DataMember(Order = 42)]
        public string Char5 { get; set; }

        [DataMember(Order = 43)]
        public string Char6 { get; set; }

        [DataMember(Order = 44)]
        public string Char7 { get; set; }

        [DataMember(Order = 45)]
        public string Char8 { get; set; }

        [DataMember(Order = 46)]
        public string Char9 { get; set; }

        [DataMember(Order = 47)]
        public string Char10 { get; set; }

        /// <summary>
        /// From order 48 onward the members carry EXP_ prefixes, apart from COL_SSIAccountNo at 63,
        /// and all of them remain strings.
        /// </summary>
        [DataMember(Order = 48)]
        public string EXP_IM { get; set; }

        [DataMember(Order = 49)]
        public string EXP_MM { get; set; }

        [DataMember(Order = 50)]
        public string EXP_CM { get; set; }

        [DataMember(Order = 51)]
        public string EXP_Initial_FCY { get; set; }

        [DataMember(Order = 52)]
        public string EXP_Initial_HKD { get; set; }

        [DataMember(Order = 53)]
        public string EXP_Maintenance_FCY { get; set; }

        [DataMember(Order = 54)]
        public string EXP_Maintenance_HKD { get; set; }

        [DataMember(Order = 55)]
        public string EXP_Close_FCY { get; set; }

        [DataMember(Order = 56)]
        public string EXP_Close_HKD { get; set; }

        [DataMember(Order = 57)]
        public string EXP_RemainingTenor { get; set; }

        [DataMember(Order = 58)]
        public string EXP_RemainingNotional { get; set; }

        [DataMember(Order = 59)]
        public string EXP_MTMCurrency { get; set; }

        [DataMember(Order = 60)]
        public string EXP_MTMAmount { get; set; }

        [DataMember(Order = 61)]
        public string EXP_MTMRevaluationTime { get; set; }

        [DataMember(Order = 62)]
        public string EXP_ProductIdentifier { get; set; }

        /// <summary>
        /// Sits at order 63 between EXP_ members; moving or renumbering it changes the member
        /// sequence that both ends expect.
        /// </summary>
        [DataMember(Order = 63)]
        public string COL_SSIAccountNo { get; set; }

        /// <summary>
        /// Orders 64 and 65 are the last in use, so an appended member would take Order 66 to leave
        /// the existing sequence unchanged.
        /// </summary>
        [DataMember(Order = 64)]
        public string EXP_ExternalRef1 { get; set; }

        [DataMember(Order = 65)]
        public string EXP_ExternalRef2 { get; set; }


    }
}
