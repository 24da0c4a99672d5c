
/*
 * Declares three value-type records that hold acknowledgement and fixing data as public, mutable
 * fields, with no behaviour of their own. Because they are structs, assigning or passing one
 * copies it, so changes made to a copy don't reach the original.
 */
namespace PelroRio.Services.InterfaceImport
{
	/// <summary>
	/// Every field is a string, so a default instance holds null in each, and date-like values such
	/// as ProcessingDateTime are kept as text.
	/// </summary>
	public struct Body_Acknowledgement
    {
        public string PELRORIORef;
        public string MessageSuccessful;
        public string LegDealIDSuffix;
        public string SourceSystem;
        
        public string TradeID1;
        public string TradeID2;
        public string TradeID3;
        public string ProcessingReference;
        public string ProcessingMessage;
        public string ProcessingDateTime;
        public string ErrorType;
        public string ErrorClass;
        public string Operation;
        public string DownloadKey;
        public string Result;
        public string Status;
        public string PackageID;
        /// <summary>
        /// C# is case-sensitive, so this is a separate field from ProcessingReference and the two
        /// hold separate values.
        /// </summary>
        public string Processingreference;

        public string OperationType;
        public string TradeType;
        public string ObjectNature;
        public string CounterpartyChange;
        public string Message;
        public string Deal_No;
    }

   
    /// <summary>
    /// All ten fields are strings, so each is null in a default instance.
    /// </summary>
    public struct DealManagerBody_Acknowledgement
    {
        public string origin;
        public string product;
        public string operationType;
        public string id;
        public string timestamp;
        public string strategy;
        public string status;      
        public string code;
        public string murexNb;
        public string errorDetail;
    }

    public struct FXO_Fixing_Structure
    {
        public string PartyReference_Href_1;
        public string TradeID_1;
        public string PartyReference_Href_2;
        public string TradeID_2;
        public string TradeDate;
        public string BuyerPartyReference;
        public string SellingPartyReference;
        public string ExpiryDate;
        public string ExpiryTime;
        public string BusinessCenter;
        public string ExerciseStyle;
        public string PayerPartyReference;
        public string ReceiverPartyReference;
        public string Currency;
        public string Amount;
        public string PremiumSettlementDate;
        public string PremiumValue;
        public string PremiumQuoteBasis;
        public string ValueDate;
        public string StrikeQuoteBasis;
        public string PartyId_1;
        public string PartyId_2;
        public string Deal_No;
        public string Deal_Reason;
        /// <summary>
        /// IsError defaults to false, so a default instance reads as not in error until it is set,
        /// and Error_Reason stays null unless assigned.
        /// </summary>
        public bool IsError;
        public string Error_Reason;
    }
}
