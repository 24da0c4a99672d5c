/*
 * Part of a SOAP client proxy for a market-data service, built on the inherited
 * SoapHttpClientProtocol. For each remote operation a blocking method passes its arguments to
 * Invoke and unpacks the object array that comes back. That array holds the service's return value
 * at index 0, then each ref parameter in declaration order, with input-only parameters left out.
 * Every operation except the last also has two Async overloads: they send the same arguments,
 * create one cached SendOrPostCallback, and deliver results only through a Completed event. Values
 * the service sends back never reach the caller's variables on the async path. The only state
 * these calls share is the cached callback fields and the events.
 */
namespace PelroRio.Services.DCI.WR_MARKET
{
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    public partial class PELRORIO_WEBSRV_MarketData : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// In the callbacks below, a completion event is raised only if it has a subscriber when
        /// the call finishes. Attach handlers before starting the matching Async call, or the
        /// outcome is lost.
        /// </summary>
        public event PELRORIO_WEBMTD_GetEntityDetailsCompletedEventHandler PELRORIO_WEBMTD_GetEntityDetailsCompleted;
        
        /// <summary>
        /// The V2 and unsuffixed asset-details operations have separate events, so a handler
        /// attached to one does not receive anything raised on the other.
        /// </summary>
        public event PELRORIO_WEBMTD_GetAssetDetails_V2CompletedEventHandler PELRORIO_WEBMTD_GetAssetDetails_V2Completed;

        public event PELRORIO_WEBMTD_GetAssetDetailsCompletedEventHandler PELRORIO_WEBMTD_GetAssetDetailsCompleted;
        
        public event PELRORIO_WEBMTD_GetBusinessDateCompletedEventHandler PELRORIO_WEBMTD_GetBusinessDateCompleted;
        
        public event PELRORIO_WEBMTD_GetCalculatedDatesCompletedEventHandler PELRORIO_WEBMTD_GetCalculatedDatesCompleted;
        
        public event PELRORIO_WEBMTD_GetPairBidAskRateCompletedEventHandler PELRORIO_WEBMTD_GetPairBidAskRateCompleted;
        
        /// <summary>
        /// The plain and spot-factor pair bid/ask operations also have separate events; a caller
        /// using both must subscribe to each.
        /// </summary>
        public event PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactorCompletedEventHandler PELRORIO_WEBMTD_GetPairBidAskRateWithSpotFactorCompleted;
        
        public event PELRORIO_WEBMTD_GetPairMidRateCompletedEventHandler PELRORIO_WEBMTD_GetPairMidRateCompleted;
        
        public event PELRORIO_WEBMTD_GetMaturityCompletedEventHandler PELRORIO_WEBMTD_GetMaturityCompleted;
        
        public event PELRORIO_WEBMTD_DepoToSwapPointsCompletedEventHandler PELRORIO_WEBMTD_DepoToSwapPointsCompleted;
        
        public event PELRORIO_WEBMTD_GetVolatilityCompletedEventHandler PELRORIO_WEBMTD_GetVolatilityCompleted;
        
        public event PELRORIO_WEBMTD_GetEnhancedYieldCompletedEventHandler PELRORIO_WEBMTD_GetEnhancedYieldCompleted;
        
        public event PELRORIO_CLSFUN_CalculateAmountsCompletedEventHandler PELRORIO_CLSFUN_CalculateAmountsCompleted;
        
        public event PELRORIO_CLSFUN_CalculateAmounts_AltCcyCompletedEventHandler PELRORIO_CLSFUN_CalculateAmounts_AltCcyCompleted;
        
        public event GetSpecialSpreadDCDCompletedEventHandler GetSpecialSpreadDCDCompleted;
        
        /// <summary>
        /// The attribute fixes the SOAP action and the request and response namespaces, and selects
        /// literal, wrapped style. The request element wraps one child per parameter, named after
        /// the C# parameter, so renaming CurrencyPair, Days or RateType changes the XML the service
        /// receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetOtherInterestRates", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PELRORIO_WEBMTD_GetOtherInterestRates(string CurrencyPair, long Days, string RateType) {
            // Invoke looks up this method by the name string, serializes the arguments, blocks
            // until the response arrives, and throws on a SOAP fault or transport error. The
            // string must match the method name or the lookup fails.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetOtherInterestRates", new object[] {
                        CurrencyPair,
                        Days,
                        RateType});
            // With no ref parameters the response has a single slot, the return value at index 0,
            // unboxed here to double.
            return ((double)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState, so a handler cannot tell concurrent calls of this operation
        /// apart by their state.
        /// </summary>
        public void PELRORIO_WEBMTD_GetOtherInterestRatesAsync(string CurrencyPair, long Days, string RateType) {
            this.PELRORIO_WEBMTD_GetOtherInterestRatesAsync(CurrencyPair, Days, RateType, null);
        }
        
        /// <summary>
        /// The completion delegate is created lazily once and reused for every async call of this
        /// operation. Results arrive through the PELRORIO_WEBMTD_GetOtherInterestRatesCompleted
        /// event, not a return value.
        /// </summary>
        public void PELRORIO_WEBMTD_GetOtherInterestRatesAsync(string CurrencyPair, long Days, string RateType, object userState) {
            if ((this.PELRORIO_WEBMTD_GetOtherInterestRatesOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetOtherInterestRatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetOtherInterestRatesOperationCompleted);
            }
            // InvokeAsync returns at once. The callback later runs on the synchronization context
            // captured when this call started, for example a forms UI thread, so handlers can use
            // that thread's objects directly.
            this.InvokeAsync("PELRORIO_WEBMTD_GetOtherInterestRates", new object[] {
                        CurrencyPair,
                        Days,
                        RateType}, this.PELRORIO_WEBMTD_GetOtherInterestRatesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the async call ends, whether it succeeded, failed or was cancelled. The base
        /// class passes an InvokeCompletedEventArgs, so the cast on the next lines holds.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetOtherInterestRatesOperationCompleted(object arg) {
            // With no subscriber the outcome is discarded here, including any Error, so a failed
            // call leaves no trace.
            if ((this.PELRORIO_WEBMTD_GetOtherInterestRatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array is handed on unchanged. After an error or a cancellation
                // it holds no service values, so handlers should check Error and Cancelled before
                // reading it.
                this.PELRORIO_WEBMTD_GetOtherInterestRatesCompleted(this, new PELRORIO_WEBMTD_GetOtherInterestRatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same literal, wrapped binding. Here all seventeen parameter names, with their I_ and O_
        /// prefixes, become element names, so none can be renamed without changing the message.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_Get_FX_BidAsk_Rate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_Get_FX_BidAsk_Rate(string I_strCcy1, string I_strCcy2, string I_strEnableRateFeedDownTimeCheck, string I_strActionIfRateStale, ref string I_strAssetOrder, ref double O_dblBidRate, ref double O_dblAskRate, ref string O_strLCY_USD_Pair, ref string O_strRCY_USD_Pair, ref string O_dblLCY_USD_Rate, ref string O_dblRCY_USD_Rate, ref string O_strLCY_To_RCY_Divide_Multiply, ref string O_strRESULT_BID_ASK, ref string O_strLCY_USD_Position, ref string O_strRCY_USD_Position, ref string O_strIsFXRateStaleYN, ref string O_strFXRateDowntimeReason) {
            // All seventeen values go out in signature order, including the current contents of
            // the ref outputs, because Invoke maps array positions to parameters. The first four
            // are input-only and do not come back.
            object[] results = this.Invoke("PELRORIO_WEBMTD_Get_FX_BidAsk_Rate", new object[] {
                        I_strCcy1,
                        I_strCcy2,
                        I_strEnableRateFeedDownTimeCheck,
                        I_strActionIfRateStale,
                        I_strAssetOrder,
                        O_dblBidRate,
                        O_dblAskRate,
                        O_strLCY_USD_Pair,
                        O_strRCY_USD_Pair,
                        O_dblLCY_USD_Rate,
                        O_dblRCY_USD_Rate,
                        O_strLCY_To_RCY_Divide_Multiply,
                        O_strRESULT_BID_ASK,
                        O_strLCY_USD_Position,
                        O_strRCY_USD_Position,
                        O_strIsFXRateStaleYN,
                        O_strFXRateDowntimeReason});
            // I_strAssetOrder is fifth in the request but is the first ref parameter, so it is
            // read from index 1. The remaining ref values follow in declaration order, ending with
            // O_strFXRateDowntimeReason at 13.
            I_strAssetOrder = ((string)(results[1]));
            // Unboxing needs an exact boxed double, which the serializer produces because this
            // parameter is declared double.
            O_dblBidRate = ((double)(results[2]));
            O_dblAskRate = ((double)(results[3]));
            O_strLCY_USD_Pair = ((string)(results[4]));
            O_strRCY_USD_Pair = ((string)(results[5]));
            // The declared types decide these casts. results[6] and results[7] are strings here
            // while results[2] and results[3] are doubles, and changing a type on only one side
            // makes the cast throw InvalidCastException.
            O_dblLCY_USD_Rate = ((string)(results[6]));
            O_dblRCY_USD_Rate = ((string)(results[7]));
            O_strLCY_To_RCY_Divide_Multiply = ((string)(results[8]));
            O_strRESULT_BID_ASK = ((string)(results[9]));
            O_strLCY_USD_Position = ((string)(results[10]));
            O_strRCY_USD_Position = ((string)(results[11]));
            O_strIsFXRateStaleYN = ((string)(results[12]));
            O_strFXRateDowntimeReason = ((string)(results[13]));
            // The status object is read last but sits at index 0. Callers get the rate data from
            // the ref variables together with this response.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// The async form takes the ref outputs by value: they are sent, but the service's
        /// replacements arrive only in the completed event args, never in the caller's variables.
        /// </summary>
        public void PELRORIO_WEBMTD_Get_FX_BidAsk_RateAsync(string I_strCcy1, string I_strCcy2, string I_strEnableRateFeedDownTimeCheck, string I_strActionIfRateStale, string I_strAssetOrder, double O_dblBidRate, double O_dblAskRate, string O_strLCY_USD_Pair, string O_strRCY_USD_Pair, string O_dblLCY_USD_Rate, string O_dblRCY_USD_Rate, string O_strLCY_To_RCY_Divide_Multiply, string O_strRESULT_BID_ASK, string O_strLCY_USD_Position, string O_strRCY_USD_Position, string O_strIsFXRateStaleYN, string O_strFXRateDowntimeReason) {
            this.PELRORIO_WEBMTD_Get_FX_BidAsk_RateAsync(I_strCcy1, I_strCcy2, I_strEnableRateFeedDownTimeCheck, I_strActionIfRateStale, I_strAssetOrder, O_dblBidRate, O_dblAskRate, O_strLCY_USD_Pair, O_strRCY_USD_Pair, O_dblLCY_USD_Rate, O_dblRCY_USD_Rate, O_strLCY_To_RCY_Divide_Multiply, O_strRESULT_BID_ASK, O_strLCY_USD_Position, O_strRCY_USD_Position, O_strIsFXRateStaleYN, O_strFXRateDowntimeReason, null);
        }
        
        public void PELRORIO_WEBMTD_Get_FX_BidAsk_RateAsync(string I_strCcy1, string I_strCcy2, string I_strEnableRateFeedDownTimeCheck, string I_strActionIfRateStale, string I_strAssetOrder, double O_dblBidRate, double O_dblAskRate, string O_strLCY_USD_Pair, string O_strRCY_USD_Pair, string O_dblLCY_USD_Rate, string O_dblRCY_USD_Rate, string O_strLCY_To_RCY_Divide_Multiply, string O_strRESULT_BID_ASK, string O_strLCY_USD_Position, string O_strRCY_USD_Position, string O_strIsFXRateStaleYN, string O_strFXRateDowntimeReason, object userState) {
            if ((this.PELRORIO_WEBMTD_Get_FX_BidAsk_RateOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_Get_FX_BidAsk_RateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_Get_FX_BidAsk_RateOperationCompleted);
            }
            // Same seventeen-element order as the blocking call. The array the handler receives
            // has the same layout: return value first, then the thirteen ref values at 1 to 13.
            this.InvokeAsync("PELRORIO_WEBMTD_Get_FX_BidAsk_Rate", new object[] {
                        I_strCcy1,
                        I_strCcy2,
                        I_strEnableRateFeedDownTimeCheck,
                        I_strActionIfRateStale,
                        I_strAssetOrder,
                        O_dblBidRate,
                        O_dblAskRate,
                        O_strLCY_USD_Pair,
                        O_strRCY_USD_Pair,
                        O_dblLCY_USD_Rate,
                        O_dblRCY_USD_Rate,
                        O_strLCY_To_RCY_Divide_Multiply,
                        O_strRESULT_BID_ASK,
                        O_strLCY_USD_Position,
                        O_strRCY_USD_Position,
                        O_strIsFXRateStaleYN,
                        O_strFXRateDowntimeReason}, this.PELRORIO_WEBMTD_Get_FX_BidAsk_RateOperationCompleted, userState);
        }
        
        private void OnPELRORIO_WEBMTD_Get_FX_BidAsk_RateOperationCompleted(object arg) {
            // Skipped when no handler is attached, so the rates and any error are lost.
            if ((this.PELRORIO_WEBMTD_Get_FX_BidAsk_RateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_Get_FX_BidAsk_RateCompleted(this, new PELRORIO_WEBMTD_Get_FX_BidAsk_RateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds one ref value, O_SpotFactor, at the end. The other seventeen parameters keep the
        /// order of the plain bid/ask call, so the two share their result indices 0 to 13.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactor", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactor(string I_strCcy1, string I_strCcy2, string I_strEnableRateFeedDownTimeCheck, string I_strActionIfRateStale, ref string I_strAssetOrder, ref double O_dblBidRate, ref double O_dblAskRate, ref string O_strLCY_USD_Pair, ref string O_strRCY_USD_Pair, ref string O_dblLCY_USD_Rate, ref string O_dblRCY_USD_Rate, ref string O_strLCY_To_RCY_Divide_Multiply, ref string O_strRESULT_BID_ASK, ref string O_strLCY_USD_Position, ref string O_strRCY_USD_Position, ref string O_strIsFXRateStaleYN, ref string O_strFXRateDowntimeReason, ref double O_SpotFactor) {
            // Eighteen values are sent; O_SpotFactor goes out with whatever value the caller
            // holds.
            object[] results = this.Invoke("PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactor", new object[] {
                        I_strCcy1,
                        I_strCcy2,
                        I_strEnableRateFeedDownTimeCheck,
                        I_strActionIfRateStale,
                        I_strAssetOrder,
                        O_dblBidRate,
                        O_dblAskRate,
                        O_strLCY_USD_Pair,
                        O_strRCY_USD_Pair,
                        O_dblLCY_USD_Rate,
                        O_dblRCY_USD_Rate,
                        O_strLCY_To_RCY_Divide_Multiply,
                        O_strRESULT_BID_ASK,
                        O_strLCY_USD_Position,
                        O_strRCY_USD_Position,
                        O_strIsFXRateStaleYN,
                        O_strFXRateDowntimeReason,
                        O_SpotFactor});
            I_strAssetOrder = ((string)(results[1]));
            O_dblBidRate = ((double)(results[2]));
            O_dblAskRate = ((double)(results[3]));
            O_strLCY_USD_Pair = ((string)(results[4]));
            O_strRCY_USD_Pair = ((string)(results[5]));
            O_dblLCY_USD_Rate = ((string)(results[6]));
            O_dblRCY_USD_Rate = ((string)(results[7]));
            O_strLCY_To_RCY_Divide_Multiply = ((string)(results[8]));
            O_strRESULT_BID_ASK = ((string)(results[9]));
            O_strLCY_USD_Position = ((string)(results[10]));
            O_strRCY_USD_Position = ((string)(results[11]));
            O_strIsFXRateStaleYN = ((string)(results[12]));
            O_strFXRateDowntimeReason = ((string)(results[13]));
            // The added ref value follows the thirteen shared ones, at index 14. Inserting a
            // parameter earlier in the signature would shift every index from that point on.
            O_SpotFactor = ((double)(results[14]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// O_SpotFactor is only sent here. The factor the service computes is read from index 14 of
        /// the completed event's results.
        /// </summary>
        public void PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactorAsync(string I_strCcy1, string I_strCcy2, string I_strEnableRateFeedDownTimeCheck, string I_strActionIfRateStale, string I_strAssetOrder, double O_dblBidRate, double O_dblAskRate, string O_strLCY_USD_Pair, string O_strRCY_USD_Pair, string O_dblLCY_USD_Rate, string O_dblRCY_USD_Rate, string O_strLCY_To_RCY_Divide_Multiply, string O_strRESULT_BID_ASK, string O_strLCY_USD_Position, string O_strRCY_USD_Position, string O_strIsFXRateStaleYN, string O_strFXRateDowntimeReason, double O_SpotFactor) {
            this.PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactorAsync(I_strCcy1, I_strCcy2, I_strEnableRateFeedDownTimeCheck, I_strActionIfRateStale, I_strAssetOrder, O_dblBidRate, O_dblAskRate, O_strLCY_USD_Pair, O_strRCY_USD_Pair, O_dblLCY_USD_Rate, O_dblRCY_USD_Rate, O_strLCY_To_RCY_Divide_Multiply, O_strRESULT_BID_ASK, O_strLCY_USD_Position, O_strRCY_USD_Position, O_strIsFXRateStaleYN, O_strFXRateDowntimeReason, O_SpotFactor, null);
        }
        
        public void PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactorAsync(string I_strCcy1, string I_strCcy2, string I_strEnableRateFeedDownTimeCheck, string I_strActionIfRateStale, string I_strAssetOrder, double O_dblBidRate, double O_dblAskRate, string O_strLCY_USD_Pair, string O_strRCY_USD_Pair, string O_dblLCY_USD_Rate, string O_dblRCY_USD_Rate, string O_strLCY_To_RCY_Divide_Multiply, string O_strRESULT_BID_ASK, string O_strLCY_USD_Position, string O_strRCY_USD_Position, string O_strIsFXRateStaleYN, string O_strFXRateDowntimeReason, double O_SpotFactor, object userState) {
            if ((this.PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactorOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactorOperationCompleted);
            }
            // This operation has its own cached callback, separate from the plain bid/ask one, so
            // completions of the two operations are raised on different events.
            this.InvokeAsync("PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactor", new object[] {
                        I_strCcy1,
                        I_strCcy2,
                        I_strEnableRateFeedDownTimeCheck,
                        I_strActionIfRateStale,
                        I_strAssetOrder,
                        O_dblBidRate,
                        O_dblAskRate,
                        O_strLCY_USD_Pair,
                        O_strRCY_USD_Pair,
                        O_dblLCY_USD_Rate,
                        O_dblRCY_USD_Rate,
                        O_strLCY_To_RCY_Divide_Multiply,
                        O_strRESULT_BID_ASK,
                        O_strLCY_USD_Position,
                        O_strRCY_USD_Position,
                        O_strIsFXRateStaleYN,
                        O_strFXRateDowntimeReason,
                        O_SpotFactor}, this.PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactorOperationCompleted, userState);
        }
        
        private void OnPELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactorOperationCompleted(object arg) {
            // Raises the spot-factor event, never the plain bid/ask one, even though the result
            // layouts match up to index 13.
            if ((this.PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactorCompleted(this, new PELRORIO_WEBMTD_Get_FX_BidAsk_Rate_WithSpotFactorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// intOptDays sits between ref parameters but is input-only, so it takes no result slot.
        /// RollOverMode, I_strStDate, valuedays and strEntityID are input-only too.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_CLSFUN_GetAllDates", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PELRORIO_CLSFUN_GetAllDates(string strDealType, string strcurrencyPair, ref string strTodaysDate, ref string strValueDate, ref string strFixingDate, ref string strMaturityDate, ref System.Int32 intFwdDays, System.Int32 intOptDays, string RollOverMode, string I_strStDate, string valuedays, string strEntityID) {
            // Twelve values are sent in signature order. Only the four date strings and intFwdDays
            // are ref, so the response holds six entries: the string return value plus five.
            object[] results = this.Invoke("PELRORIO_CLSFUN_GetAllDates", new object[] {
                        strDealType,
                        strcurrencyPair,
                        strTodaysDate,
                        strValueDate,
                        strFixingDate,
                        strMaturityDate,
                        intFwdDays,
                        intOptDays,
                        RollOverMode,
                        I_strStDate,
                        valuedays,
                        strEntityID});
            // The four dates come back as strings in the order today, value, fixing, maturity.
            // Nothing is parsed here, so their format is whatever the service sends.
            strTodaysDate = ((string)(results[1]));
            strValueDate = ((string)(results[2]));
            strFixingDate = ((string)(results[3]));
            strMaturityDate = ((string)(results[4]));
            // intFwdDays is seventh in the request but fifth among the ref values, so it is read
            // from results[5]. The unboxing cast to int matches its System.Int32 declaration.
            intFwdDays = ((int)(results[5]));
            // The string return value is read from index 0 after the ref values have been copied.
            return ((string)(results[0]));
        }
        
        public void PELRORIO_CLSFUN_GetAllDatesAsync(string strDealType, string strcurrencyPair, string strTodaysDate, string strValueDate, string strFixingDate, string strMaturityDate, System.Int32 intFwdDays, System.Int32 intOptDays, string RollOverMode, string I_strStDate, string valuedays, string strEntityID) {
            this.PELRORIO_CLSFUN_GetAllDatesAsync(strDealType, strcurrencyPair, strTodaysDate, strValueDate, strFixingDate, strMaturityDate, intFwdDays, intOptDays, RollOverMode, I_strStDate, valuedays, strEntityID, null);
        }
        
        /// <summary>
        /// The dates and intFwdDays passed here are only sent. The service's values reach the
        /// caller as results[1] to results[5] in the completed event args.
        /// </summary>
        public void PELRORIO_CLSFUN_GetAllDatesAsync(string strDealType, string strcurrencyPair, string strTodaysDate, string strValueDate, string strFixingDate, string strMaturityDate, System.Int32 intFwdDays, System.Int32 intOptDays, string RollOverMode, string I_strStDate, string valuedays, string strEntityID, object userState) {
            if ((this.PELRORIO_CLSFUN_GetAllDatesOperationCompleted == null)) {
                this.PELRORIO_CLSFUN_GetAllDatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_CLSFUN_GetAllDatesOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_CLSFUN_GetAllDates", new object[] {
                        strDealType,
                        strcurrencyPair,
                        strTodaysDate,
                        strValueDate,
                        strFixingDate,
                        strMaturityDate,
                        intFwdDays,
                        intOptDays,
                        RollOverMode,
                        I_strStDate,
                        valuedays,
                        strEntityID}, this.PELRORIO_CLSFUN_GetAllDatesOperationCompleted, userState);
        }
        
        private void OnPELRORIO_CLSFUN_GetAllDatesOperationCompleted(object arg) {
            // Without a subscriber the computed dates are dropped.
            if ((this.PELRORIO_CLSFUN_GetAllDatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_CLSFUN_GetAllDatesCompleted(this, new PELRORIO_CLSFUN_GetAllDatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This is the only call here whose action name lacks the PELRORIO prefix. Renaming the
        /// method changes the SOAP action unless this attribute is kept.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsItGoodOrder", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsItGoodOrder(string I_strCcy1, string I_strCcy2) {
            // Two currency codes in, one boolean out. With no ref parameters the response has only
            // the return slot.
            object[] results = this.Invoke("IsItGoodOrder", new object[] {
                        I_strCcy1,
                        I_strCcy2});
            // The return value is unboxed to bool; no other data comes back from this call.
            return ((bool)(results[0]));
        }
        
        public void IsItGoodOrderAsync(string I_strCcy1, string I_strCcy2) {
            this.IsItGoodOrderAsync(I_strCcy1, I_strCcy2, null);
        }
        
        /// <summary>
        /// A non-null userState lets a handler match each completion to the call that started it
        /// when several run at once.
        /// </summary>
        public void IsItGoodOrderAsync(string I_strCcy1, string I_strCcy2, object userState) {
            if ((this.IsItGoodOrderOperationCompleted == null)) {
                this.IsItGoodOrderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsItGoodOrderOperationCompleted);
            }
            this.InvokeAsync("IsItGoodOrder", new object[] {
                        I_strCcy1,
                        I_strCcy2}, this.IsItGoodOrderOperationCompleted, userState);
        }
        
        private void OnIsItGoodOrderOperationCompleted(object arg) {
            // As with the other callbacks, the result is discarded when no handler is attached.
            if ((this.IsItGoodOrderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsItGoodOrderCompleted(this, new IsItGoodOrderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// CcyPair and EntityId are input-only, while dtProviders is ref, so the table is both sent
        /// and replaced.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetPriceProviders", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetPriceProviders(string CcyPair, long EntityId, ref System.Data.DataTable dtProviders) {
            // The current dtProviders table is serialized into the request along with the other
            // two values, so any rows already in it are sent as well.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetPriceProviders", new object[] {
                        CcyPair,
                        EntityId,
                        dtProviders});
            // The caller's variable is reassigned to the table read from the response rather than
            // filled in place. Other references to the table that was passed in keep their old
            // rows.
            dtProviders = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Here dtProviders is only sent. The returned table is at index 1 of the completed event's
        /// results.
        /// </summary>
        public void PELRORIO_WEBMTD_GetPriceProvidersAsync(string CcyPair, long EntityId, System.Data.DataTable dtProviders) {
            this.PELRORIO_WEBMTD_GetPriceProvidersAsync(CcyPair, EntityId, dtProviders, null);
        }
        
        public void PELRORIO_WEBMTD_GetPriceProvidersAsync(string CcyPair, long EntityId, System.Data.DataTable dtProviders, object userState) {
            if ((this.PELRORIO_WEBMTD_GetPriceProvidersOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetPriceProvidersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetPriceProvidersOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_WEBMTD_GetPriceProviders", new object[] {
                        CcyPair,
                        EntityId,
                        dtProviders}, this.PELRORIO_WEBMTD_GetPriceProvidersOperationCompleted, userState);
        }
        
        private void OnPELRORIO_WEBMTD_GetPriceProvidersOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetPriceProvidersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetPriceProvidersCompleted(this, new PELRORIO_WEBMTD_GetPriceProvidersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetPricerMetaData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response PELRORIO_WEBMTD_GetPricerMetaData(string Mode, ref System.Data.DataTable dtMetaData) {
            // Mode is input-only and dtMetaData is ref, so the response holds two entries: the
            // status at 0 and the table at 1.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetPricerMetaData", new object[] {
                        Mode,
                        dtMetaData});
            // As with the provider table, the variable now points at the deserialized table, and
            // the instance that was passed in is left as it was.
            dtMetaData = ((System.Data.DataTable)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        public void PELRORIO_WEBMTD_GetPricerMetaDataAsync(string Mode, System.Data.DataTable dtMetaData) {
            this.PELRORIO_WEBMTD_GetPricerMetaDataAsync(Mode, dtMetaData, null);
        }
        
        /// <summary>
        /// The table passed here goes out with the request, and the service's table comes back only
        /// through the completed event.
        /// </summary>
        public void PELRORIO_WEBMTD_GetPricerMetaDataAsync(string Mode, System.Data.DataTable dtMetaData, object userState) {
            if ((this.PELRORIO_WEBMTD_GetPricerMetaDataOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetPricerMetaDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetPricerMetaDataOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_WEBMTD_GetPricerMetaData", new object[] {
                        Mode,
                        dtMetaData}, this.PELRORIO_WEBMTD_GetPricerMetaDataOperationCompleted, userState);
        }
        
        private void OnPELRORIO_WEBMTD_GetPricerMetaDataOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetPricerMetaDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetPricerMetaDataCompleted(this, new PELRORIO_WEBMTD_GetPricerMetaDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Eleven parameters: the seven leading doubles and CallPutFlag are input-only, and the
        /// three arrays are ref, so each array is sent and then replaced.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_Premium_For_Digital_Options_EuroDigitalTouch_Forword", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double Get_Premium_For_Digital_Options_EuroDigitalTouch_Forword(double S, double T, double r, double B, double V, double noOfOpt, double opFunding, ref double[] Barrier, ref double[] eachPayout, ref double[] premArray, string CallPutFlag) {
            // The order must match the signature, with CallPutFlag last even though it follows the
            // arrays.
            object[] results = this.Invoke("Get_Premium_For_Digital_Options_EuroDigitalTouch_Forword", new object[] {
                        S,
                        T,
                        r,
                        B,
                        V,
                        noOfOpt,
                        opFunding,
                        Barrier,
                        eachPayout,
                        premArray,
                        CallPutFlag});
            // The three ref arrays occupy results[1] to results[3] in declaration order. Their
            // lengths are whatever the service returns, so code indexing them should not assume
            // the lengths it sent.
            Barrier = ((double[])(results[1]));
            eachPayout = ((double[])(results[2]));
            // premArray now refers to the returned array. Other references to the array passed in
            // still see the old elements.
            premArray = ((double[])(results[3]));
            // The scalar premium is the return value at index 0.
            return ((double)(results[0]));
        }
        
        public void Get_Premium_For_Digital_Options_EuroDigitalTouch_ForwordAsync(double S, double T, double r, double B, double V, double noOfOpt, double opFunding, double[] Barrier, double[] eachPayout, double[] premArray, string CallPutFlag) {
            this.Get_Premium_For_Digital_Options_EuroDigitalTouch_ForwordAsync(S, T, r, B, V, noOfOpt, opFunding, Barrier, eachPayout, premArray, CallPutFlag, null);
        }
        
        /// <summary>
        /// The async form sends the arrays' current contents. The returned arrays are available
        /// only through the completed event args, at Results[1] to Results[3].
        /// </summary>
        public void Get_Premium_For_Digital_Options_EuroDigitalTouch_ForwordAsync(double S, double T, double r, double B, double V, double noOfOpt, double opFunding, double[] Barrier, double[] eachPayout, double[] premArray, string CallPutFlag, object userState) {
            if ((this.Get_Premium_For_Digital_Options_EuroDigitalTouch_ForwordOperationCompleted == null)) {
                this.Get_Premium_For_Digital_Options_EuroDigitalTouch_ForwordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_Premium_For_Digital_Options_EuroDigitalTouch_ForwordOperationCompleted);
            }
            this.InvokeAsync("Get_Premium_For_Digital_Options_EuroDigitalTouch_Forword", new object[] {
                        S,
                        T,
                        r,
                        B,
                        V,
                        noOfOpt,
                        opFunding,
                        Barrier,
                        eachPayout,
                        premArray,
                        CallPutFlag}, this.Get_Premium_For_Digital_Options_EuroDigitalTouch_ForwordOperationCompleted, userState);
        }
        
        private void OnGet_Premium_For_Digital_Options_EuroDigitalTouch_ForwordOperationCompleted(object arg) {
            // Raised only with a subscriber present; otherwise the premium and the three arrays
            // are lost.
            if ((this.Get_Premium_For_Digital_Options_EuroDigitalTouch_ForwordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_Premium_For_Digital_Options_EuroDigitalTouch_ForwordCompleted(this, new Get_Premium_For_Digital_Options_EuroDigitalTouch_ForwordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Compared with the Forword call, this takes cumPayout and CalcPrem as extra inputs and
        /// has two ref arrays, not three; premArray is not a parameter here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_Premium_For_Digital_Options_EuroDigitalTouch_Reverse", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double Get_Premium_For_Digital_Options_EuroDigitalTouch_Reverse(double S, double T, double r, double B, double V, double noOfOpt, double cumPayout, double opFunding, double CalcPrem, ref double[] Barrier, ref double[] eachPayout, string CallPutFlag) {
            // Twelve values in signature order. Barrier and eachPayout are the only ref values, so
            // they come back at indices 1 and 2.
            object[] results = this.Invoke("Get_Premium_For_Digital_Options_EuroDigitalTouch_Reverse", new object[] {
                        S,
                        T,
                        r,
                        B,
                        V,
                        noOfOpt,
                        cumPayout,
                        opFunding,
                        CalcPrem,
                        Barrier,
                        eachPayout,
                        CallPutFlag});
            // Both arrays replace the caller's references, so earlier references keep the contents
            // that were sent.
            Barrier = ((double[])(results[1]));
            eachPayout = ((double[])(results[2]));
            // The double return value is read from index 0 after the arrays have been copied.
            return ((double)(results[0]));
        }
    }
}
