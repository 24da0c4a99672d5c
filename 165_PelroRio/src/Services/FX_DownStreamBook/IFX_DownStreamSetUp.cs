/*
 * Declares a WCF contract for counterparty currency-pair records and time-interval settings. Save
 * and update take one CounterParty_Parameter and return a string, and the batch form takes an
 * array. The fill operations return arrays keyed by entity id, or by a member and a base currency.
 */
namespace PelroRio.Services.FX_DownStreamBook
{
    using PelroRio.DataContract.FXDownStreamSetUp;
    using System.ServiceModel;

    [ServiceContract]
    public interface IFX_DownStreamSetUp
    {
        [OperationContract(Name = "Save_CounterParty_CurrencyPair_Record")]
        string Save_CounterParty_CurrencyPair_Record(CounterParty_Parameter oCounterParty_Parameter);

        [OperationContract(Name = "Update_CounterParty_CurrencyPair_Record")]
        string Update_CounterParty_CurrencyPair_Record(CounterParty_Parameter oCounterParty_Parameter);

        [OperationContract(Name = "Fill_CurrencyPair")]
        CurrencyTable[] Fill_CurrencyPair(string RiskMember, string BankBaseCurrency);

        [OperationContract(Name = "Fill_CurrencyPair_GridData")]
        FXCounterparty_Table[] Fill_CurrencyPair_GridData(long EntityID);

        /// <summary>
        /// Saving and filling intervals take an EntityID, while Delete_In_TimeInterval identifies
        /// rows by the interval string alone.
        /// </summary>
        [OperationContract(Name = "Save_TimeInterval")]
        bool Save_TimeInterval(string Time_Interval,long EntityID);

        [OperationContract(Name = "fill_TimeInterval")]
        TimeInterval_Table[] fill_TimeInterval(long EntityID);

        [OperationContract(Name = "Delete_In_TimeInterval")]
        bool Delete_In_TimeInterval(string Time_Interval);

        [OperationContract(Name = "Save_Specified_Time")]
        bool Save_Specified_Time(string SpecifiedTime);

        [OperationContract(Name = "Insert_Update_CurrencyPair_Record")]
        string Insert_Update_CurrencyPair_Record(CounterParty_Parameter[] oCounterParty_Parameter);
    }
}
