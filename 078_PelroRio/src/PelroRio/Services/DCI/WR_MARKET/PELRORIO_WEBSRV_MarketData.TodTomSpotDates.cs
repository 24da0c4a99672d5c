/*
 * Sends requests to a remote SOAP market-data service and hands the replies back to callers. One
 * operation carries a long set of volatility, rate and option-pricing arrays together with an
 * adjusted-spot flag, and the others take a currency pair and a date string, sending back either
 * one date string or a holiday bool. Each operation has a blocking method that passes its
 * arguments in declaration order to Invoke and copies every ref value back out of the returned
 * object array. Each also has Async overloads that send through InvokeAsync and raise a Completed
 * event. The only state the methods share is one completion callback per operation, created on its
 * first asynchronous call and reused afterwards.
 */
#pragma warning disable 1591

namespace PelroRio.Services.DCI.WR_MARKET {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    public partial class PELRORIO_WEBSRV_MarketData : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRate(string VolType, string TSDFlag, string CcyPair, string CPFlag, string BSFlag, string SDFlag, ref double[] SDValue, double ExpiryDays, double S0, ref double[] IR1, ref double[] IR2, double CcyBasis1, double CcyBasis2, string Vol_InterpolationMethod, string IR_InterpolationMethod, string ActivateFlag, ref double[] FixingDays, ref double[] ForwardDays, double StrikeCount, ref double[] TdCall, ref double[] TFdCall, ref double[] ATM, ref double[] TFdPut, ref double[] TdPut, string BidAsk_ATMVol_Spread, ref double[] O_MidVol, ref double[] O_BidVol, ref double[] O_AskVol, ref double[] O_MidPrem, ref double[] O_BidPrem, ref double[] O_AskPrem, ref double[] Raw_Delta, ref double[] Market_Delta, ref double[] Gamma, ref double[] Vega, string PremCcy, string DeltaCcy, ref double PremCcy_Position, ref double DeltaCcy_Position, ref double[] DailyVol, ref double[] PeriodVol, string DBUser, string DBPassword, string DBType, string APUser, string APPassword, string APMode, string APPath, string SSTime, string SSIP, string SSOS, string ID_1, string ID_2, string ID_3_StalenessCheck, ref double Misc1, ref double Misc2, ref double Rate_Interpolation_Basis, string DCD_INI_PATH, string LOG_PATH, ref double[] adjSpot, ref double[] todToSpot, bool sCalCulateAdjustedSpotRate) {
            // Invoke matches the array to the method's parameters by position, so the array must
            // list all sixty-two arguments in exactly the order they are declared. A reordered
            // entry would be sent under another parameter's name. Ref arrays go out with their
            // current contents, so they act as inputs as well as outputs.
            object[] results = this.Invoke("PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRate", new object[] {
                        VolType,
                        TSDFlag,
                        CcyPair,
                        CPFlag,
                        BSFlag,
                        SDFlag,
                        SDValue,
                        ExpiryDays,
                        S0,
                        IR1,
                        IR2,
                        CcyBasis1,
                        CcyBasis2,
                        Vol_InterpolationMethod,
                        IR_InterpolationMethod,
                        ActivateFlag,
                        FixingDays,
                        ForwardDays,
                        StrikeCount,
                        TdCall,
                        TFdCall,
                        ATM,
                        TFdPut,
                        TdPut,
                        BidAsk_ATMVol_Spread,
                        O_MidVol,
                        O_BidVol,
                        O_AskVol,
                        O_MidPrem,
                        O_BidPrem,
                        O_AskPrem,
                        Raw_Delta,
                        Market_Delta,
                        Gamma,
                        Vega,
                        PremCcy,
                        DeltaCcy,
                        PremCcy_Position,
                        DeltaCcy_Position,
                        DailyVol,
                        PeriodVol,
                        DBUser,
                        DBPassword,
                        DBType,
                        APUser,
                        APPassword,
                        APMode,
                        APPath,
                        SSTime,
                        SSIP,
                        SSOS,
                        ID_1,
                        ID_2,
                        ID_3_StalenessCheck,
                        Misc1,
                        Misc2,
                        Rate_Interpolation_Basis,
                        DCD_INI_PATH,
                        LOG_PATH,
                        adjSpot,
                        todToSpot,
                        sCalCulateAdjustedSpotRate});
            // The results array holds the int return value at index 0, followed by the 29 ref
            // parameters in declaration order. By-value parameters are not echoed back. For
            // example, SDValue is the first ref parameter, so it sits at index 1 and not 0.
            SDValue = ((double[])(results[1]));
            IR1 = ((double[])(results[2]));
            IR2 = ((double[])(results[3]));
            FixingDays = ((double[])(results[4]));
            ForwardDays = ((double[])(results[5]));
            // TdCall, TFdCall, ATM, TFdPut and TdPut are ref parameters six to ten in the
            // signature, which puts them at indexes 6 to 10 once the return slot is counted.
            TdCall = ((double[])(results[6]));
            TFdCall = ((double[])(results[7]));
            ATM = ((double[])(results[8]));
            TFdPut = ((double[])(results[9]));
            TdPut = ((double[])(results[10]));
            // These six output arrays sit between BidAsk_ATMVol_Spread and Raw_Delta. Being by
            // value, BidAsk_ATMVol_Spread takes no slot, so O_MidVol follows TdPut directly at
            // index 11.
            O_MidVol = ((double[])(results[11]));
            O_BidVol = ((double[])(results[12]));
            O_AskVol = ((double[])(results[13]));
            O_MidPrem = ((double[])(results[14]));
            O_BidPrem = ((double[])(results[15]));
            O_AskPrem = ((double[])(results[16]));
            // Raw_Delta, Market_Delta, Gamma and Vega are ref parameters 17 to 20. For example,
            // Vega is the twentieth ref parameter, so it is read from results[20].
            Raw_Delta = ((double[])(results[17]));
            Market_Delta = ((double[])(results[18]));
            Gamma = ((double[])(results[19]));
            Vega = ((double[])(results[20]));
            // Unlike the array casts, these two unbox to double. A null entry would throw
            // NullReferenceException, and an entry boxed as another numeric type would throw
            // InvalidCastException. A null array entry simply comes back as null.
            PremCcy_Position = ((double)(results[21]));
            DeltaCcy_Position = ((double)(results[22]));
            // DailyVol and PeriodVol follow the two position values. The many string inputs after
            // them, from DBUser to LOG_PATH, are by value and take no slots.
            DailyVol = ((double[])(results[23]));
            PeriodVol = ((double[])(results[24]));
            // Misc1, Misc2 and Rate_Interpolation_Basis are scalar ref doubles, so they carry the
            // same unboxing rule as the position values: a null entry throws instead of yielding
            // zero.
            Misc1 = ((double)(results[25]));
            Misc2 = ((double)(results[26]));
            Rate_Interpolation_Basis = ((double)(results[27]));
            // adjSpot and todToSpot are the last two ref parameters. The trailing bool
            // sCalCulateAdjustedSpotRate is by value and has no slot, so indexes stop at 29.
            adjSpot = ((double[])(results[28]));
            todToSpot = ((double[])(results[29]));
            // The int status is read last, after every ref argument has been assigned. A caller
            // therefore sees updated arrays even if it ignores the code. Its meaning is set by the
            // service.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRateAsync(string VolType, string TSDFlag, string CcyPair, string CPFlag, string BSFlag, string SDFlag, double[] SDValue, double ExpiryDays, double S0, double[] IR1, double[] IR2, double CcyBasis1, double CcyBasis2, string Vol_InterpolationMethod, string IR_InterpolationMethod, string ActivateFlag, double[] FixingDays, double[] ForwardDays, double StrikeCount, double[] TdCall, double[] TFdCall, double[] ATM, double[] TFdPut, double[] TdPut, string BidAsk_ATMVol_Spread, double[] O_MidVol, double[] O_BidVol, double[] O_AskVol, double[] O_MidPrem, double[] O_BidPrem, double[] O_AskPrem, double[] Raw_Delta, double[] Market_Delta, double[] Gamma, double[] Vega, string PremCcy, string DeltaCcy, double PremCcy_Position, double DeltaCcy_Position, double[] DailyVol, double[] PeriodVol, string DBUser, string DBPassword, string DBType, string APUser, string APPassword, string APMode, string APPath, string SSTime, string SSIP, string SSOS, string ID_1, string ID_2, string ID_3_StalenessCheck, double Misc1, double Misc2, double Rate_Interpolation_Basis, string DCD_INI_PATH, string LOG_PATH, double[] adjSpot, double[] todToSpot, bool sCalCulateAdjustedSpotRate) {
            // Forwards with a null userState. The arrays here are plain values, not ref, so the
            // caller's own variables are not reassigned. The updated values reach subscribers only
            // through the Results array in the event arguments.
            this.PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRateAsync(VolType, TSDFlag, CcyPair, CPFlag, BSFlag, SDFlag, SDValue, ExpiryDays, S0, IR1, IR2, CcyBasis1, CcyBasis2, Vol_InterpolationMethod, IR_InterpolationMethod, ActivateFlag, FixingDays, ForwardDays, StrikeCount, TdCall, TFdCall, ATM, TFdPut, TdPut, BidAsk_ATMVol_Spread, O_MidVol, O_BidVol, O_AskVol, O_MidPrem, O_BidPrem, O_AskPrem, Raw_Delta, Market_Delta, Gamma, Vega, PremCcy, DeltaCcy, PremCcy_Position, DeltaCcy_Position, DailyVol, PeriodVol, DBUser, DBPassword, DBType, APUser, APPassword, APMode, APPath, SSTime, SSIP, SSOS, ID_1, ID_2, ID_3_StalenessCheck, Misc1, Misc2, Rate_Interpolation_Basis, DCD_INI_PATH, LOG_PATH, adjSpot, todToSpot, sCalCulateAdjustedSpotRate, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRateAsync(string VolType, string TSDFlag, string CcyPair, string CPFlag, string BSFlag, string SDFlag, double[] SDValue, double ExpiryDays, double S0, double[] IR1, double[] IR2, double CcyBasis1, double CcyBasis2, string Vol_InterpolationMethod, string IR_InterpolationMethod, string ActivateFlag, double[] FixingDays, double[] ForwardDays, double StrikeCount, double[] TdCall, double[] TFdCall, double[] ATM, double[] TFdPut, double[] TdPut, string BidAsk_ATMVol_Spread, double[] O_MidVol, double[] O_BidVol, double[] O_AskVol, double[] O_MidPrem, double[] O_BidPrem, double[] O_AskPrem, double[] Raw_Delta, double[] Market_Delta, double[] Gamma, double[] Vega, string PremCcy, string DeltaCcy, double PremCcy_Position, double DeltaCcy_Position, double[] DailyVol, double[] PeriodVol, string DBUser, string DBPassword, string DBType, string APUser, string APPassword, string APMode, string APPath, string SSTime, string SSIP, string SSOS, string ID_1, string ID_2, string ID_3_StalenessCheck, double Misc1, double Misc2, double Rate_Interpolation_Basis, string DCD_INI_PATH, string LOG_PATH, double[] adjSpot, double[] todToSpot, bool sCalCulateAdjustedSpotRate, object userState) {
            // The callback delegate is built on the first asynchronous call and cached in a field.
            // Later calls, including ones still running, all share the same instance.
            if ((this.PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRateOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRateOperationCompleted);
            }
            // Returns without waiting for the reply. The argument order must match the synchronous
            // method, because the completion arguments expose the same positional Results array:
            // return code at 0, then the 29 ref values.
            this.InvokeAsync("PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRate", new object[] {
                        VolType,
                        TSDFlag,
                        CcyPair,
                        CPFlag,
                        BSFlag,
                        SDFlag,
                        SDValue,
                        ExpiryDays,
                        S0,
                        IR1,
                        IR2,
                        CcyBasis1,
                        CcyBasis2,
                        Vol_InterpolationMethod,
                        IR_InterpolationMethod,
                        ActivateFlag,
                        FixingDays,
                        ForwardDays,
                        StrikeCount,
                        TdCall,
                        TFdCall,
                        ATM,
                        TFdPut,
                        TdPut,
                        BidAsk_ATMVol_Spread,
                        O_MidVol,
                        O_BidVol,
                        O_AskVol,
                        O_MidPrem,
                        O_BidPrem,
                        O_AskPrem,
                        Raw_Delta,
                        Market_Delta,
                        Gamma,
                        Vega,
                        PremCcy,
                        DeltaCcy,
                        PremCcy_Position,
                        DeltaCcy_Position,
                        DailyVol,
                        PeriodVol,
                        DBUser,
                        DBPassword,
                        DBType,
                        APUser,
                        APPassword,
                        APMode,
                        APPath,
                        SSTime,
                        SSIP,
                        SSOS,
                        ID_1,
                        ID_2,
                        ID_3_StalenessCheck,
                        Misc1,
                        Misc2,
                        Rate_Interpolation_Basis,
                        DCD_INI_PATH,
                        LOG_PATH,
                        adjSpot,
                        todToSpot,
                        sCalCulateAdjustedSpotRate}, this.PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the background request ends, whether it succeeded, failed or was cancelled.
        /// Failures arrive as the Error value rather than as a thrown exception.
        /// </summary>
        private void OnPELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRateOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRateCompleted != null)) {
                // The cast holds because InvokeAsync hands this callback an
                // InvokeCompletedEventArgs carrying the raw results array, the error, the
                // cancelled flag and the caller's userState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is passed unchanged, so the typed event arguments must read it with the
                // same index layout as the synchronous method. Subscribers should check Error and
                // Cancelled before reading values.
                this.PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRateCompleted(this, new PELRORIO_WEBMTD_GetMarketRates_FromVolQuery_AdjustedSpotRateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_Calc_Tod_To_Tom", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PELRORIO_WEBMTD_Calc_Tod_To_Tom(string Ccy1, string Ccy2, string strTodaysDate, ref string I_strTomorrowDate, string I_CheckHolidayYN, string I_Dir) {
            // I_strTomorrowDate is ref, so whatever the caller holds is sent as an input element
            // and then replaced by the reply. Argument order follows the declaration: currencies,
            // today's date, the ref date, the holiday flag and the direction.
            object[] results = this.Invoke("PELRORIO_WEBMTD_Calc_Tod_To_Tom", new object[] {
                        Ccy1,
                        Ccy2,
                        strTodaysDate,
                        I_strTomorrowDate,
                        I_CheckHolidayYN,
                        I_Dir});
            // The method is void, so there is no return slot: index 0 is the first and only ref
            // value. A null entry passes through the string cast as null and overwrites the
            // caller's date.
            I_strTomorrowDate = ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Calc_Tod_To_TomAsync(string Ccy1, string Ccy2, string strTodaysDate, string I_strTomorrowDate, string I_CheckHolidayYN, string I_Dir) {
            // Uses a null userState. The tomorrow-date argument is by value here, so the result is
            // delivered only through PELRORIO_WEBMTD_Calc_Tod_To_TomCompleted and never written
            // back to the caller's variable.
            this.PELRORIO_WEBMTD_Calc_Tod_To_TomAsync(Ccy1, Ccy2, strTodaysDate, I_strTomorrowDate, I_CheckHolidayYN, I_Dir, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Calc_Tod_To_TomAsync(string Ccy1, string Ccy2, string strTodaysDate, string I_strTomorrowDate, string I_CheckHolidayYN, string I_Dir, object userState) {
            // Creates the callback on first use and caches it, so repeated asynchronous calls do
            // not allocate a new delegate each time.
            if ((this.PELRORIO_WEBMTD_Calc_Tod_To_TomOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_Calc_Tod_To_TomOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_Calc_Tod_To_TomOperationCompleted);
            }
            // Sends the same six values in the same order as the blocking call, so the completion
            // Results array has the new tomorrow date at index 0.
            this.InvokeAsync("PELRORIO_WEBMTD_Calc_Tod_To_Tom", new object[] {
                        Ccy1,
                        Ccy2,
                        strTodaysDate,
                        I_strTomorrowDate,
                        I_CheckHolidayYN,
                        I_Dir}, this.PELRORIO_WEBMTD_Calc_Tod_To_TomOperationCompleted, userState);
        }
        
        /// <summary>
        /// This raises PELRORIO_WEBMTD_Calc_Tod_To_TomCompleted only if someone has subscribed;
        /// otherwise the result is discarded.
        /// </summary>
        private void OnPELRORIO_WEBMTD_Calc_Tod_To_TomOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_Calc_Tod_To_TomCompleted != null)) {
                // InvokeAsync always supplies InvokeCompletedEventArgs to this callback, so the
                // cast matches what is posted here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are copied as they are, so a handler must check them before
                // reading the date, which would otherwise be missing.
                this.PELRORIO_WEBMTD_Calc_Tod_To_TomCompleted(this, new PELRORIO_WEBMTD_Calc_Tod_To_TomCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_CheckHoliday", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool PELRORIO_WEBMTD_CheckHoliday(string Ccy1, string Ccy2, string I_strCurDate, string I_CheckHolidayYN, string Fixingdate) {
            // None of the five parameters is ref. Fixingdate is a plain input, and the date
            // strings are passed through untouched.
            object[] results = this.Invoke("PELRORIO_WEBMTD_CheckHoliday", new object[] {
                        Ccy1,
                        Ccy2,
                        I_strCurDate,
                        I_CheckHolidayYN,
                        Fixingdate});
            // With no ref parameters, the bool return is the only entry and sits at index 0.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_CheckHolidayAsync(string Ccy1, string Ccy2, string I_strCurDate, string I_CheckHolidayYN, string Fixingdate) {
            // Passes null as userState and keeps the same argument order as the blocking method.
            this.PELRORIO_WEBMTD_CheckHolidayAsync(Ccy1, Ccy2, I_strCurDate, I_CheckHolidayYN, Fixingdate, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_CheckHolidayAsync(string Ccy1, string Ccy2, string I_strCurDate, string I_CheckHolidayYN, string Fixingdate, object userState) {
            // The callback is built once per client instance and shared by every later
            // asynchronous holiday check.
            if ((this.PELRORIO_WEBMTD_CheckHolidayOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_CheckHolidayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_CheckHolidayOperationCompleted);
            }
            // Returns at once. The bool outcome appears at index 0 of the Results handed to the
            // completion callback.
            this.InvokeAsync("PELRORIO_WEBMTD_CheckHoliday", new object[] {
                        Ccy1,
                        Ccy2,
                        I_strCurDate,
                        I_CheckHolidayYN,
                        Fixingdate}, this.PELRORIO_WEBMTD_CheckHolidayOperationCompleted, userState);
        }
        
        /// <summary>
        /// The holiday result reaches callers only through PELRORIO_WEBMTD_CheckHolidayCompleted,
        /// and only when that event has handlers.
        /// </summary>
        private void OnPELRORIO_WEBMTD_CheckHolidayOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_CheckHolidayCompleted != null)) {
                // The callback argument is the InvokeCompletedEventArgs built by InvokeAsync, so
                // the cast matches what is posted.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The bool sits in Results at index 0. A handler reading it should first rule out
                // Error and Cancelled.
                this.PELRORIO_WEBMTD_CheckHolidayCompleted(this, new PELRORIO_WEBMTD_CheckHolidayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_Calc_Tod_To_Spot", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PELRORIO_WEBMTD_Calc_Tod_To_Spot(string Ccy1, string Ccy2, string strTodaysDate, ref string I_strSpotDate, string I_CheckHolidayYN, string I_Dir) {
            // Has the same shape as the tomorrow-date call: today's date goes in by value, and the
            // ref spot date is both sent and replaced.
            object[] results = this.Invoke("PELRORIO_WEBMTD_Calc_Tod_To_Spot", new object[] {
                        Ccy1,
                        Ccy2,
                        strTodaysDate,
                        I_strSpotDate,
                        I_CheckHolidayYN,
                        I_Dir});
            // This void method has no return slot, so index 0 holds the new spot date. Whatever
            // value the caller passed in is overwritten, even when the reply is null.
            I_strSpotDate = ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Calc_Tod_To_SpotAsync(string Ccy1, string Ccy2, string strTodaysDate, string I_strSpotDate, string I_CheckHolidayYN, string I_Dir) {
            // Sends with a null userState. Because the spot date is by value here, the caller's
            // variable keeps its old value.
            this.PELRORIO_WEBMTD_Calc_Tod_To_SpotAsync(Ccy1, Ccy2, strTodaysDate, I_strSpotDate, I_CheckHolidayYN, I_Dir, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Calc_Tod_To_SpotAsync(string Ccy1, string Ccy2, string strTodaysDate, string I_strSpotDate, string I_CheckHolidayYN, string I_Dir, object userState) {
            // Caches the callback on first use, so concurrent asynchronous spot calls share one
            // delegate.
            if ((this.PELRORIO_WEBMTD_Calc_Tod_To_SpotOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_Calc_Tod_To_SpotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_Calc_Tod_To_SpotOperationCompleted);
            }
            // Returns immediately. The completion arguments carry the spot date at index 0 of
            // Results.
            this.InvokeAsync("PELRORIO_WEBMTD_Calc_Tod_To_Spot", new object[] {
                        Ccy1,
                        Ccy2,
                        strTodaysDate,
                        I_strSpotDate,
                        I_CheckHolidayYN,
                        I_Dir}, this.PELRORIO_WEBMTD_Calc_Tod_To_SpotOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises PELRORIO_WEBMTD_Calc_Tod_To_SpotCompleted only when handlers are attached. With
        /// no subscriber, the computed spot date is not kept anywhere.
        /// </summary>
        private void OnPELRORIO_WEBMTD_Calc_Tod_To_SpotOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_Calc_Tod_To_SpotCompleted != null)) {
                // Casts to the InvokeCompletedEventArgs type that InvokeAsync supplies to this
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_Calc_Tod_To_SpotCompleted(this, new PELRORIO_WEBMTD_Calc_Tod_To_SpotCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_Calc_Tom_To_Spot", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PELRORIO_WEBMTD_Calc_Tom_To_Spot(string Ccy1, string Ccy2, string strTomDate, ref string I_strSpotDate, string I_CheckHolidayYN, string I_Dir) {
            // The starting date is strTomDate rather than today's date. Otherwise the parameter
            // list and positional order match the today-to-spot call.
            object[] results = this.Invoke("PELRORIO_WEBMTD_Calc_Tom_To_Spot", new object[] {
                        Ccy1,
                        Ccy2,
                        strTomDate,
                        I_strSpotDate,
                        I_CheckHolidayYN,
                        I_Dir});
            // Index 0 is the first ref value, since the method is void. It replaces the caller's
            // I_strSpotDate.
            I_strSpotDate = ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Calc_Tom_To_SpotAsync(string Ccy1, string Ccy2, string strTomDate, string I_strSpotDate, string I_CheckHolidayYN, string I_Dir) {
            // Passes null as userState. The result reaches the caller only through the completion
            // event.
            this.PELRORIO_WEBMTD_Calc_Tom_To_SpotAsync(Ccy1, Ccy2, strTomDate, I_strSpotDate, I_CheckHolidayYN, I_Dir, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Calc_Tom_To_SpotAsync(string Ccy1, string Ccy2, string strTomDate, string I_strSpotDate, string I_CheckHolidayYN, string I_Dir, object userState) {
            // Builds the callback only when the field is still null, then reuses it for every
            // later call.
            if ((this.PELRORIO_WEBMTD_Calc_Tom_To_SpotOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_Calc_Tom_To_SpotOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_Calc_Tom_To_SpotOperationCompleted);
            }
            // Sends the arguments in declaration order, so the spot date returns at index 0 of the
            // completion Results.
            this.InvokeAsync("PELRORIO_WEBMTD_Calc_Tom_To_Spot", new object[] {
                        Ccy1,
                        Ccy2,
                        strTomDate,
                        I_strSpotDate,
                        I_CheckHolidayYN,
                        I_Dir}, this.PELRORIO_WEBMTD_Calc_Tom_To_SpotOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the result silently when PELRORIO_WEBMTD_Calc_Tom_To_SpotCompleted has no
        /// subscribers.
        /// </summary>
        private void OnPELRORIO_WEBMTD_Calc_Tom_To_SpotOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_Calc_Tom_To_SpotCompleted != null)) {
                // InvokeAsync posts InvokeCompletedEventArgs to this callback, which makes the
                // cast valid.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_Calc_Tom_To_SpotCompleted(this, new PELRORIO_WEBMTD_Calc_Tom_To_SpotCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_Check_Maturity_Date", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PELRORIO_WEBMTD_Check_Maturity_Date(string Ccy1, string Ccy2, ref string strMaturityDate, string I_Dir, string I_CheckHolidayYN) {
            // The order here is I_Dir before I_CheckHolidayYN, the reverse of the other date
            // calls. Since Invoke matches arguments by position, this array must follow this
            // method's own declaration. Copying the order from a neighbour would send the flag and
            // the direction under each other's names.
            object[] results = this.Invoke("PELRORIO_WEBMTD_Check_Maturity_Date", new object[] {
                        Ccy1,
                        Ccy2,
                        strMaturityDate,
                        I_Dir,
                        I_CheckHolidayYN});
            // strMaturityDate is both the input and the output. The caller's maturity date is
            // replaced by the reply at index 0, so a copy is needed if the original value still
            // matters.
            strMaturityDate = ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Check_Maturity_DateAsync(string Ccy1, string Ccy2, string strMaturityDate, string I_Dir, string I_CheckHolidayYN) {
            // Forwards with a null userState. The maturity date is by value here, so the caller's
            // variable is never changed.
            this.PELRORIO_WEBMTD_Check_Maturity_DateAsync(Ccy1, Ccy2, strMaturityDate, I_Dir, I_CheckHolidayYN, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Check_Maturity_DateAsync(string Ccy1, string Ccy2, string strMaturityDate, string I_Dir, string I_CheckHolidayYN, object userState) {
            // Creates the shared completion callback on the first asynchronous call only.
            if ((this.PELRORIO_WEBMTD_Check_Maturity_DateOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_Check_Maturity_DateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_Check_Maturity_DateOperationCompleted);
            }
            // Keeps I_Dir ahead of I_CheckHolidayYN, matching the declaration. The adjusted
            // maturity date arrives at index 0 of the completion Results.
            this.InvokeAsync("PELRORIO_WEBMTD_Check_Maturity_Date", new object[] {
                        Ccy1,
                        Ccy2,
                        strMaturityDate,
                        I_Dir,
                        I_CheckHolidayYN}, this.PELRORIO_WEBMTD_Check_Maturity_DateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outcome only when PELRORIO_WEBMTD_Check_Maturity_DateCompleted has
        /// handlers.
        /// </summary>
        private void OnPELRORIO_WEBMTD_Check_Maturity_DateOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_Check_Maturity_DateCompleted != null)) {
                // The posted argument is the InvokeCompletedEventArgs built by InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_Check_Maturity_DateCompleted(this, new PELRORIO_WEBMTD_Check_Maturity_DateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCAD", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCAD(string Ccy1, string Ccy2, string strTodaysDate, ref string I_strTomorrowDate) {
            // Takes only the currency pair and the two dates, with no holiday flag and no
            // direction. It is a separate operation and cannot be swapped with the six-argument
            // tomorrow-date call.
            object[] results = this.Invoke("PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCAD", new object[] {
                        Ccy1,
                        Ccy2,
                        strTodaysDate,
                        I_strTomorrowDate});
            // The single ref value comes back at index 0 and replaces the caller's
            // I_strTomorrowDate.
            I_strTomorrowDate = ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADAsync(string Ccy1, string Ccy2, string strTodaysDate, string I_strTomorrowDate) {
            // Passes null as userState. The resulting date is available only through
            // PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADCompleted.
            this.PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADAsync(Ccy1, Ccy2, strTodaysDate, I_strTomorrowDate, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADAsync(string Ccy1, string Ccy2, string strTodaysDate, string I_strTomorrowDate, object userState) {
            // Builds this operation's callback on the first call and reuses it afterwards.
            if ((this.PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADOperationCompleted);
            }
            // Sends the four values in declaration order and returns without waiting.
            this.InvokeAsync("PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCAD", new object[] {
                        Ccy1,
                        Ccy2,
                        strTodaysDate,
                        I_strTomorrowDate}, this.PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADCompleted only when it has handlers.
        /// Otherwise the reply is discarded.
        /// </summary>
        private void OnPELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState pass through unchanged. The tomorrow date is at
                // index 0 of Results.
                this.PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADCompleted(this, new PELRORIO_WEBMTD_Calc_Tod_To_Tom_USDCADCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_Calc_Mat_To_Fixing", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PELRORIO_WEBMTD_Calc_Mat_To_Fixing(string Ccy1, string Ccy2, string strMatDate, ref string I_strFixingDate, string I_CheckHolidayYN, string I_Dir) {
            // Works backward from strMatDate: that maturity date is the input, and the ref
            // I_strFixingDate is sent and then replaced. The order matches the other six-argument
            // date calls.
            object[] results = this.Invoke("PELRORIO_WEBMTD_Calc_Mat_To_Fixing", new object[] {
                        Ccy1,
                        Ccy2,
                        strMatDate,
                        I_strFixingDate,
                        I_CheckHolidayYN,
                        I_Dir});
            // The method is void, so index 0 is the new fixing date, written over the caller's
            // value.
            I_strFixingDate = ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Calc_Mat_To_FixingAsync(string Ccy1, string Ccy2, string strMatDate, string I_strFixingDate, string I_CheckHolidayYN, string I_Dir) {
            // Forwards with a null userState. The fixing-date argument is by value, so the
            // caller's variable stays unchanged.
            this.PELRORIO_WEBMTD_Calc_Mat_To_FixingAsync(Ccy1, Ccy2, strMatDate, I_strFixingDate, I_CheckHolidayYN, I_Dir, null);
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Calc_Mat_To_FixingAsync(string Ccy1, string Ccy2, string strMatDate, string I_strFixingDate, string I_CheckHolidayYN, string I_Dir, object userState) {
            // Caches the callback on first use for every later asynchronous fixing-date call.
            if ((this.PELRORIO_WEBMTD_Calc_Mat_To_FixingOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_Calc_Mat_To_FixingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_Calc_Mat_To_FixingOperationCompleted);
            }
            // Returns immediately. The fixing date comes back at index 0 of the completion
            // Results.
            this.InvokeAsync("PELRORIO_WEBMTD_Calc_Mat_To_Fixing", new object[] {
                        Ccy1,
                        Ccy2,
                        strMatDate,
                        I_strFixingDate,
                        I_CheckHolidayYN,
                        I_Dir}, this.PELRORIO_WEBMTD_Calc_Mat_To_FixingOperationCompleted, userState);
        }
        
        /// <summary>
        /// The fixing date from an asynchronous call is available only through
        /// PELRORIO_WEBMTD_Calc_Mat_To_FixingCompleted, when it has subscribers.
        /// </summary>
        private void OnPELRORIO_WEBMTD_Calc_Mat_To_FixingOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_Calc_Mat_To_FixingCompleted != null)) {
                // InvokeAsync supplies InvokeCompletedEventArgs to this callback, so the cast
                // matches.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers must check Error and Cancelled before reading the fixing date from
                // Results.
                this.PELRORIO_WEBMTD_Calc_Mat_To_FixingCompleted(this, new PELRORIO_WEBMTD_Calc_Mat_To_FixingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDate(string Ccy1, string Ccy2, string strYesDate, ref string I_strFixingDate, string I_CheckHolidayYN, string I_Dir) {
            // Starts from strYesDate instead of a maturity date. The ref I_strFixingDate is sent
            // as input and then replaced by the reply.
            object[] results = this.Invoke("PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDate", new object[] {
                        Ccy1,
                        Ccy2,
                        strYesDate,
                        I_strFixingDate,
                        I_CheckHolidayYN,
                        I_Dir});
            // Index 0 holds the only ref value, because the method has no return value. It
            // overwrites the caller's fixing date.
            I_strFixingDate = ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateAsync(string Ccy1, string Ccy2, string strYesDate, string I_strFixingDate, string I_CheckHolidayYN, string I_Dir) {
            // Forwards to the overload that takes a userState, passing null. The fixing date is by
            // value here, so the result comes back through the completion arguments rather than
            // the caller's variable.
            this.PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateAsync(Ccy1, Ccy2, strYesDate, I_strFixingDate, I_CheckHolidayYN, I_Dir, null);
        }
    }
}

#pragma warning restore 1591
