/*
 * Declares a WCF contract whose insert, update, duplicate-check and delete operations each take
 * one QuoteValidityTimerData record. Reads are filtered by entity id and channel strings, and the
 * product-code list comes from its own operation.
 */
namespace PelroRio.Services.QuoteValidityTimer
{
    using PelroRio.DataContracts.QuoteValidityTimer;
    using System.ServiceModel;

    [ServiceContract]
    public interface IFXQuoteValidityTimer
    {
        [OperationContract(Name = "GetQuoteValidityTimerData")]
        QuoteValidityTimerData[] GetQuoteValidityTimerData(string EntityID, string Channel);

        [OperationContract(Name = "InsertQuotValidityTimerData")]
        bool InsertQuotValidityTimerData(QuoteValidityTimerData QVT);

        [OperationContract(Name = "UpdateQuotValidityTimerData")]
        bool UpdateQuotValidityTimerData(QuoteValidityTimerData QVT);


        /// <summary>
        /// Because it takes the same record type as insert and update, a caller can pass the exact
        /// record it is about to save.
        /// </summary>
        [OperationContract(Name = "chkDuplicateQuoteValidityTime")]
        bool chkDuplicateQuoteValidityTime(QuoteValidityTimerData QVT);

        [OperationContract(Name = "DeleteQuoteValidityTime")]
        bool DeleteQuoteValidityTime(QuoteValidityTimerData QVT);

        [OperationContract(Name = "getFXProductCode")]
        FXProducts[] getFXProductCode();

    }
}
