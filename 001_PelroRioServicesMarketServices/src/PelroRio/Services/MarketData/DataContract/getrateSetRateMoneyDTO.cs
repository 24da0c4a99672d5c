/*
 * Declares the data contracts for entity rate sets, quoted days, currency money spreads and
 * money-market rate rows. Each type sets its own explicit XML namespace, so a client binds only
 * with that exact string. None of the DataMember attributes set IsRequired or Order. Elements are
 * therefore written alphabetically by name, and an element missing from an incoming message leaves
 * its property at its default: null for strings, 0 for numbers.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketData.DataContract
{
    /// <summary>
    /// RateSet_Id is a long here, while dtEntrateDTO carries rateset_id as a string.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/09/Feb/2016/getGetEntityRateDetailsDTO/")]
    public class getGetEntityRateDetailsDTO
    {
        [DataMember]public long RateSet_Id { get; set; }
        [DataMember]public string RateSet_Name { get; set; }
    }

    [DataContract(Namespace = "http://PelroRio/DataContracts/09/Feb/2016/getGetGetQuotedDaysDTO/")]
    public class getQuotedDaysDTO
    {
        [DataMember]public string Data_Value { get; set; }
    }

    /// <summary>
    /// Text form of a money-rate row: every value except UpdatedAt is a string, so numbers such as
    /// MoneyYield arrive unparsed.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/09/Feb/2016/getCcyPair_SpreadsDTO/")]
    public class getCcyPair_SpreadsDTO
    {
        [DataMember]public string Currency { get; set; }
        [DataMember]public string MoneyId { get; set; }
        [DataMember]public string CurrencyId { get; set; }
        [DataMember]public string TenorDays {get;set;}
        [DataMember]public string Soft_Maturity { get; set; }
        [DataMember]public string MoneyYield { get; set; }
        [DataMember]public string MoneySpread { get; set; }
        [DataMember]public string MoneyDate { get; set; }
        [DataMember]public string MoneyTime { get; set; }
        [DataMember]public string CurrencyMnemonic { get; set; }
        [DataMember]public string UpdatedBy { get; set; }
        [DataMember]public DateTime UpdatedAt { get; set; }
        [DataMember]public string RMY_Entity_Name { get; set; }
        [DataMember]public string RMY_Entity_ID { get; set; }
        [DataMember]public string LoanRate { get; set; }
    }


    /// <summary>
    /// Typed form of a money-rate row: IDs are long and maturity, yield, spread and loan rate are
    /// double, yet UpdatedAt is a string, the reverse of getCcyPair_SpreadsDTO. Mapping between the
    /// two needs parsing in both directions.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/10/Feb/2016/getrateSetRateMoneyDTO/")]
    public class getrateSetRateMoneyDTO
    {
        [DataMember]public long RMY_Entity_ID { get; set; }

        [DataMember]public string RMY_Entity_Name { get; set; }

        [DataMember]public long MoneyID { get; set; }

        [DataMember]public long CurrencyID { get; set; }

        [DataMember]public double MoneyMaturity { get; set; }

        [DataMember]public double MoneyYield { get; set; }

        [DataMember]public double MoneySpread { get; set; }

        [DataMember]public string MoneyDate { get; set; }

        [DataMember]public string MoneyTime { get; set; }

        [DataMember]public string CurrencyMnemonic { get; set; }
        [DataMember]public string Soft_Maturity { get; set; }
        [DataMember]public double LoanRate { get; set; }
        [DataMember]public string UpdatedBy { get; set; }
        [DataMember]public string UpdatedAt { get; set; }
        /// <summary>
        /// Spread and DepoRate are strings kept alongside the double MoneySpread, and each is
        /// serialized as its own element.
        /// </summary>
        [DataMember]public string Spread { get; set; }
        [DataMember]public string DepoRate { get; set; }
        

    }

    /// <summary>
    /// Code here and CODE in BRT_DB_AssetDefCcyDTO are different XML elements, because XML names
    /// are case-sensitive.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/10/Feb/2016/AssetDefCcyDTO/")]
    public class AssetDefCcyDTO
    {
        [DataMember]public long ID { get; set; }
        [DataMember]public string Code { get; set; }
    }

    /// <summary>
    /// Adds Data_Type to the Data_Value of getQuotedDaysDTO, so each value travels with its type.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/10/Feb/2016/GetQuotedDaysNDTO/")]
    public class GetQuotedDaysNDTO
    {
        [DataMember]public string Data_Type { get; set; }

        [DataMember] public string Data_Value { get; set; }
    }
}
