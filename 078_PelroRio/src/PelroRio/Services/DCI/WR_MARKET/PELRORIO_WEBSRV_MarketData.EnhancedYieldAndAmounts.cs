/*
 * A SOAP client for the market data web service, covering volatility, enhanced yield, interest
 * amount, alternate currency amount and special spread operations. Each blocking method packs its
 * arguments into an object array in declared order and calls Invoke. It then unpacks the returned
 * array: slot 0 is the return value, and later slots refill the ref parameters in order. The async
 * methods pass the same array to InvokeAsync with a per-operation SendOrPostCallback, which is
 * created once and reused. When a call finishes, the matching On...OperationCompleted handler
 * wraps the result in typed event args and raises the completed event, but only if a handler is
 * attached.
 */
namespace PelroRio.Services.DCI.WR_MARKET {
    public partial class PELRORIO_WEBSRV_MarketData : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts the volatility call without blocking. The service gets the arguments by position,
        /// so this array must keep the order the service expects. userState comes back unchanged in
        /// the completed event args, so a caller can match replies to requests and can pass it to
        /// CancelAsync.
        /// </summary>
        public void PELRORIO_WEBMTD_GetVolatilityAsync(string CcyPair, string OptionType, double Strike, double Spot, double Basis1, double Basis2, double OptionDays, int ForwardDays, string VolatilitySurfaceModel, string VolSourceMode, string UserId, string strMsg, object userState) {
            // The callback delegate is built on the first async call and kept in the field, so
            // every later call of this operation reuses the same instance.
            if ((this.PELRORIO_WEBMTD_GetVolatilityOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetVolatilityOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetVolatilityOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_WEBMTD_GetVolatility", new object[] {
                        CcyPair,
                        OptionType,
                        Strike,
                        Spot,
                        Basis1,
                        Basis2,
                        OptionDays,
                        ForwardDays,
                        VolatilitySurfaceModel,
                        VolSourceMode,
                        UserId,
                        strMsg}, this.PELRORIO_WEBMTD_GetVolatilityOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the async call completes. If nothing is subscribed, the result, including any
        /// error, is dropped without notice. Otherwise Results, Error, Cancelled and UserState are
        /// passed unchanged into the typed args, so callers should check Error and Cancelled before
        /// reading results.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetVolatilityOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetVolatilityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetVolatilityCompleted(this, new PELRORIO_WEBMTD_GetVolatilityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The Wrapped, Literal style turns each C# parameter name into an XML element name in the
        /// request. Renaming a parameter here changes the message on the wire and can break the
        /// service match.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetEnhancedYield", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PELRORIO_WEBMTD_GetEnhancedYield(double S0, double X, double FwdDays, double OptionDays, double DepositDays, double Basis1, double Basis2, double Vol, double IR1, double IR2, double PremiumSpread, double BoardRate, double MMSpread, double RMMargin, string CPFlag, string PremSpreadBasedOn, string OptionPremBasedOn, ref double P, ref double PremiumAnnualised, ref double TotalYield, ref double CustomerYield) {
            // The ref values P, PremiumAnnualised, TotalYield and CustomerYield are sent with
            // their current contents as well as being read back from the reply.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetEnhancedYield", new object[] {
                        S0,
                        X,
                        FwdDays,
                        OptionDays,
                        DepositDays,
                        Basis1,
                        Basis2,
                        Vol,
                        IR1,
                        IR2,
                        PremiumSpread,
                        BoardRate,
                        MMSpread,
                        RMMargin,
                        CPFlag,
                        PremSpreadBasedOn,
                        OptionPremBasedOn,
                        P,
                        PremiumAnnualised,
                        TotalYield,
                        CustomerYield});
            // Slot 0 holds the return value, and slots 1 to 4 map to the ref parameters in
            // declared order. Reordering or adding ref parameters means changing these indexes.
            // Each unboxing cast throws if its slot does not hold a double.
            P = ((double)(results[1]));
            PremiumAnnualised = ((double)(results[2]));
            TotalYield = ((double)(results[3]));
            CustomerYield = ((double)(results[4]));
            return ((double)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState. In the async form the four trailing
        /// values are plain inputs, and the computed yields arrive only through the completed event
        /// args.
        /// </summary>
        public void PELRORIO_WEBMTD_GetEnhancedYieldAsync(double S0, double X, double FwdDays, double OptionDays, double DepositDays, double Basis1, double Basis2, double Vol, double IR1, double IR2, double PremiumSpread, double BoardRate, double MMSpread, double RMMargin, string CPFlag, string PremSpreadBasedOn, string OptionPremBasedOn, double P, double PremiumAnnualised, double TotalYield, double CustomerYield) {
            this.PELRORIO_WEBMTD_GetEnhancedYieldAsync(S0, X, FwdDays, OptionDays, DepositDays, Basis1, Basis2, Vol, IR1, IR2, PremiumSpread, BoardRate, MMSpread, RMMargin, CPFlag, PremSpreadBasedOn, OptionPremBasedOn, P, PremiumAnnualised, TotalYield, CustomerYield, null);
        }
        
        /// <summary>
        /// Same pattern as the volatility call. All 21 values go out positionally, and completion
        /// goes to OnPELRORIO_WEBMTD_GetEnhancedYieldOperationCompleted through the cached
        /// callback.
        /// </summary>
        public void PELRORIO_WEBMTD_GetEnhancedYieldAsync(double S0, double X, double FwdDays, double OptionDays, double DepositDays, double Basis1, double Basis2, double Vol, double IR1, double IR2, double PremiumSpread, double BoardRate, double MMSpread, double RMMargin, string CPFlag, string PremSpreadBasedOn, string OptionPremBasedOn, double P, double PremiumAnnualised, double TotalYield, double CustomerYield, object userState) {
            if ((this.PELRORIO_WEBMTD_GetEnhancedYieldOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetEnhancedYieldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetEnhancedYieldOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_WEBMTD_GetEnhancedYield", new object[] {
                        S0,
                        X,
                        FwdDays,
                        OptionDays,
                        DepositDays,
                        Basis1,
                        Basis2,
                        Vol,
                        IR1,
                        IR2,
                        PremiumSpread,
                        BoardRate,
                        MMSpread,
                        RMMargin,
                        CPFlag,
                        PremSpreadBasedOn,
                        OptionPremBasedOn,
                        P,
                        PremiumAnnualised,
                        TotalYield,
                        CustomerYield}, this.PELRORIO_WEBMTD_GetEnhancedYieldOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the raw Results array to the typed args, so the return value and the four ref
        /// outputs keep the same slot layout as the blocking form: yield at 0, then P,
        /// PremiumAnnualised, TotalYield and CustomerYield.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetEnhancedYieldOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetEnhancedYieldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_GetEnhancedYieldCompleted(this, new PELRORIO_WEBMTD_GetEnhancedYieldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The interest calculation runs on the service side. This method only ships the principal,
        /// annual percent rate, day count, year basis and rounding settings, and reads back both
        /// interest figures.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_CLSFUN_CalculateAmounts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PELRORIO_CLSFUN_CalculateAmounts(double Investment_Amount, double Interest_Rate_Percent_PA, long Deposit_Days, int Currency_Year_Basis, string Rounding_Method, int Rounding_Decimals, ref double Non_Rounded_Interest_Amount, ref double Rounded_Interest_Amount) {
            // Deposit_Days is a long and Currency_Year_Basis an int, so the request carries them
            // as integer elements, unlike the double fields around them.
            object[] results = this.Invoke("PELRORIO_CLSFUN_CalculateAmounts", new object[] {
                        Investment_Amount,
                        Interest_Rate_Percent_PA,
                        Deposit_Days,
                        Currency_Year_Basis,
                        Rounding_Method,
                        Rounding_Decimals,
                        Non_Rounded_Interest_Amount,
                        Rounded_Interest_Amount});
            // Slot 1 is the unrounded interest and slot 2 the rounded interest, matching the order
            // of the ref parameters. Slot 0 is returned below.
            Non_Rounded_Interest_Amount = ((double)(results[1]));
            Rounded_Interest_Amount = ((double)(results[2]));
            return ((double)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload. The two interest values passed here are only sent as inputs,
        /// and results come back through the completed event.
        /// </summary>
        public void PELRORIO_CLSFUN_CalculateAmountsAsync(double Investment_Amount, double Interest_Rate_Percent_PA, long Deposit_Days, int Currency_Year_Basis, string Rounding_Method, int Rounding_Decimals, double Non_Rounded_Interest_Amount, double Rounded_Interest_Amount) {
            this.PELRORIO_CLSFUN_CalculateAmountsAsync(Investment_Amount, Interest_Rate_Percent_PA, Deposit_Days, Currency_Year_Basis, Rounding_Method, Rounding_Decimals, Non_Rounded_Interest_Amount, Rounded_Interest_Amount, null);
        }
        
        /// <summary>
        /// Starts the amount calculation asynchronously, creating the completion callback on first
        /// use.
        /// </summary>
        public void PELRORIO_CLSFUN_CalculateAmountsAsync(double Investment_Amount, double Interest_Rate_Percent_PA, long Deposit_Days, int Currency_Year_Basis, string Rounding_Method, int Rounding_Decimals, double Non_Rounded_Interest_Amount, double Rounded_Interest_Amount, object userState) {
            if ((this.PELRORIO_CLSFUN_CalculateAmountsOperationCompleted == null)) {
                this.PELRORIO_CLSFUN_CalculateAmountsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_CLSFUN_CalculateAmountsOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_CLSFUN_CalculateAmounts", new object[] {
                        Investment_Amount,
                        Interest_Rate_Percent_PA,
                        Deposit_Days,
                        Currency_Year_Basis,
                        Rounding_Method,
                        Rounding_Decimals,
                        Non_Rounded_Interest_Amount,
                        Rounded_Interest_Amount}, this.PELRORIO_CLSFUN_CalculateAmountsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the amounts completed event only if a handler is attached. The args keep slot 0
        /// as the return value and slots 1 and 2 as the unrounded and rounded interest.
        /// </summary>
        private void OnPELRORIO_CLSFUN_CalculateAmountsOperationCompleted(object arg) {
            if ((this.PELRORIO_CLSFUN_CalculateAmountsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_CLSFUN_CalculateAmountsCompleted(this, new PELRORIO_CLSFUN_CalculateAmountsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Converts an investment amount using CPFlag, Strike_Rate and an integer rounding setting.
        /// Only one value comes back through ref.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_CLSFUN_CalculateAmounts_AltCcy", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PELRORIO_CLSFUN_CalculateAmounts_AltCcy(double Investment_Amount, string CPFlag, double Strike_Rate, int Alt_Ccy_Rounding_Amount, ref double Alt_Investment_Amount) {
            object[] results = this.Invoke("PELRORIO_CLSFUN_CalculateAmounts_AltCcy", new object[] {
                        Investment_Amount,
                        CPFlag,
                        Strike_Rate,
                        Alt_Ccy_Rounding_Amount,
                        Alt_Investment_Amount});
            // Slot 1 refills Alt_Investment_Amount, and slot 0 is the method's return value.
            Alt_Investment_Amount = ((double)(results[1]));
            return ((double)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload. Alt_Investment_Amount is only an input here, and the converted
        /// amount is read from the completed event args.
        /// </summary>
        public void PELRORIO_CLSFUN_CalculateAmounts_AltCcyAsync(double Investment_Amount, string CPFlag, double Strike_Rate, int Alt_Ccy_Rounding_Amount, double Alt_Investment_Amount) {
            this.PELRORIO_CLSFUN_CalculateAmounts_AltCcyAsync(Investment_Amount, CPFlag, Strike_Rate, Alt_Ccy_Rounding_Amount, Alt_Investment_Amount, null);
        }
        
        /// <summary>
        /// Async form of the alternate currency call, reusing the cached completion callback after
        /// the first call.
        /// </summary>
        public void PELRORIO_CLSFUN_CalculateAmounts_AltCcyAsync(double Investment_Amount, string CPFlag, double Strike_Rate, int Alt_Ccy_Rounding_Amount, double Alt_Investment_Amount, object userState) {
            if ((this.PELRORIO_CLSFUN_CalculateAmounts_AltCcyOperationCompleted == null)) {
                this.PELRORIO_CLSFUN_CalculateAmounts_AltCcyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_CLSFUN_CalculateAmounts_AltCcyOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_CLSFUN_CalculateAmounts_AltCcy", new object[] {
                        Investment_Amount,
                        CPFlag,
                        Strike_Rate,
                        Alt_Ccy_Rounding_Amount,
                        Alt_Investment_Amount}, this.PELRORIO_CLSFUN_CalculateAmounts_AltCcyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards completion to any subscriber. With no subscriber, the result and any error are
        /// discarded.
        /// </summary>
        private void OnPELRORIO_CLSFUN_CalculateAmounts_AltCcyOperationCompleted(object arg) {
            if ((this.PELRORIO_CLSFUN_CalculateAmounts_AltCcyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_CLSFUN_CalculateAmounts_AltCcyCompleted(this, new PELRORIO_CLSFUN_CalculateAmounts_AltCcyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The deal travels by ref together with seven spread and notional limits and a remarks
        /// string. After the call, deal refers to the QECapture built from the response, not to the
        /// object the caller passed in.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSpecialSpreadDCD", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double GetSpecialSpreadDCD(string EnableMultiEntity, string I_vntEntity_Id, string strEnableAdvancedSpreadRulesFeature, ref QECapture deal, ref double SalesSpread, ref double MinSpreadPct, ref double MaxSpreadPct, ref double MaxDealNotional, ref double MinDealNotional, ref double MinSpreadAmt, ref double MaxSpreadAmt, ref string sRemarks) {
            // All nine ref values go out with their current contents, so the service sees whatever
            // the caller left in them.
            object[] results = this.Invoke("GetSpecialSpreadDCD", new object[] {
                        EnableMultiEntity,
                        I_vntEntity_Id,
                        strEnableAdvancedSpreadRulesFeature,
                        deal,
                        SalesSpread,
                        MinSpreadPct,
                        MaxSpreadPct,
                        MaxDealNotional,
                        MinDealNotional,
                        MinSpreadAmt,
                        MaxSpreadAmt,
                        sRemarks});
            // Slots 1 to 9 map to deal, SalesSpread, MinSpreadPct, MaxSpreadPct, MaxDealNotional,
            // MinDealNotional, MinSpreadAmt, MaxSpreadAmt and sRemarks, in that order. The
            // QECapture and string casts yield null for an absent element, while the double
            // unboxing casts throw if their slot is null.
            deal = ((QECapture)(results[1]));
            SalesSpread = ((double)(results[2]));
            MinSpreadPct = ((double)(results[3]));
            MaxSpreadPct = ((double)(results[4]));
            MaxDealNotional = ((double)(results[5]));
            MinDealNotional = ((double)(results[6]));
            MinSpreadAmt = ((double)(results[7]));
            MaxSpreadAmt = ((double)(results[8]));
            sRemarks = ((string)(results[9]));
            // Slot 0 is the special spread returned to the caller.
            return ((double)(results[0]));
        }
        
        /// <summary>
        /// Null userState overload. The deal and limit values are sent as inputs only, and the
        /// caller's objects are not updated.
        /// </summary>
        public void GetSpecialSpreadDCDAsync(string EnableMultiEntity, string I_vntEntity_Id, string strEnableAdvancedSpreadRulesFeature, QECapture deal, double SalesSpread, double MinSpreadPct, double MaxSpreadPct, double MaxDealNotional, double MinDealNotional, double MinSpreadAmt, double MaxSpreadAmt, string sRemarks) {
            this.GetSpecialSpreadDCDAsync(EnableMultiEntity, I_vntEntity_Id, strEnableAdvancedSpreadRulesFeature, deal, SalesSpread, MinSpreadPct, MaxSpreadPct, MaxDealNotional, MinDealNotional, MinSpreadAmt, MaxSpreadAmt, sRemarks, null);
        }
        
        /// <summary>
        /// Async spread call, using the same 12-element argument layout as the blocking form.
        /// </summary>
        public void GetSpecialSpreadDCDAsync(string EnableMultiEntity, string I_vntEntity_Id, string strEnableAdvancedSpreadRulesFeature, QECapture deal, double SalesSpread, double MinSpreadPct, double MaxSpreadPct, double MaxDealNotional, double MinDealNotional, double MinSpreadAmt, double MaxSpreadAmt, string sRemarks, object userState) {
            if ((this.GetSpecialSpreadDCDOperationCompleted == null)) {
                this.GetSpecialSpreadDCDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSpecialSpreadDCDOperationCompleted);
            }
            this.InvokeAsync("GetSpecialSpreadDCD", new object[] {
                        EnableMultiEntity,
                        I_vntEntity_Id,
                        strEnableAdvancedSpreadRulesFeature,
                        deal,
                        SalesSpread,
                        MinSpreadPct,
                        MaxSpreadPct,
                        MaxDealNotional,
                        MinDealNotional,
                        MinSpreadAmt,
                        MaxSpreadAmt,
                        sRemarks}, this.GetSpecialSpreadDCDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the spread completed event if it is subscribed. The updated deal and limits come
        /// only through the typed args.
        /// </summary>
        private void OnGetSpecialSpreadDCDOperationCompleted(object arg) {
            if ((this.GetSpecialSpreadDCDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSpecialSpreadDCDCompleted(this, new GetSpecialSpreadDCDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Cancels the pending async call that was started with this userState. Its completed event
        /// then fires with Cancelled set.
        /// </summary>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            // A null or empty URL returns false before the Uri constructor, which would otherwise
            // throw on these inputs.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // Any other non-absolute or malformed string makes this constructor throw
            // UriFormatException instead of returning false.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
