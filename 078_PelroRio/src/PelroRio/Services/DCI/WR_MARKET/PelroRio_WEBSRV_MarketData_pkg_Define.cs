/*
 * Client-side proxy for a remote SOAP market-data service: volatility and deposit-rate timestamps,
 * spread rules, holiday checks, principal-protection pricing, customer yield, server date, FX rate
 * and delta from volatility. Every operation has the same three parts. A blocking method sends its
 * arguments through Invoke and unpacks the returned object array, with the return value at index 0
 * and then each ref parameter in declaration order. Two Async overloads start the same request
 * through InvokeAsync with a lazily created callback delegate that is kept in a field and reused.
 * A private completion handler wraps the outcome in an operation-specific event args object and
 * raises the matching Completed event, so callers must subscribe before starting an async call or
 * the result is lost.
 */
namespace PelroRio.Services.DCI.WR_MARKET
{
	using System.Xml.Serialization;
	using System.Web.Services.Protocols;
	using System.Web.Services;
	using System.ComponentModel;

    public partial class PELRORIO_WEBSRV_MarketData : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The action URI, namespaces, literal use and wrapped parameter style must match the
        /// service exactly. With wrapped literal, each parameter name becomes an XML element name
        /// in the request, so renaming a parameter here changes the message the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetVolUpdatedTimeStamp", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetVolUpdatedTimeStamp(string sDepoCcy, string sAltCcy, bool isGoodOrderYN, string cfg_VolatilitySurfaceModel, ref string Return_VolUpdatedAt) {
            // Invoke finds this method's SOAP metadata by the string name, so the string must stay
            // identical to the method name. The array is matched to the parameters by position, so
            // it must follow the signature order. Return_VolUpdatedAt is sent with its current
            // value because ref parameters travel both ways.
            object[] results = this.Invoke("GetVolUpdatedTimeStamp", new object[] {
                        sDepoCcy,
                        sAltCcy,
                        isGoodOrderYN,
                        cfg_VolatilitySurfaceModel,
                        Return_VolUpdatedAt});
            // The only ref parameter comes back at index 1, right after the return value at index
            // 0. A reference-type cast of a null element gives null rather than throwing.
            Return_VolUpdatedAt = ((string)(results[1]));
            // The return value sits at index 0. It is handed back as deserialized, and the caller
            // decides what counts as success.
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState. Here Return_VolUpdatedAt is a plain value that is only sent.
        /// The updated timestamp reaches the caller only through the completed event args.
        /// </summary>
        public void GetVolUpdatedTimeStampAsync(string sDepoCcy, string sAltCcy, bool isGoodOrderYN, string cfg_VolatilitySurfaceModel, string Return_VolUpdatedAt) {
            this.GetVolUpdatedTimeStampAsync(sDepoCcy, sAltCcy, isGoodOrderYN, cfg_VolatilitySurfaceModel, Return_VolUpdatedAt, null);
        }
        
        /// <summary>
        /// The base class tracks outstanding calls by userState. A distinct non-null value is
        /// needed to tell concurrent calls apart or to cancel one.
        /// </summary>
        public void GetVolUpdatedTimeStampAsync(string sDepoCcy, string sAltCcy, bool isGoodOrderYN, string cfg_VolatilitySurfaceModel, string Return_VolUpdatedAt, object userState) {
            // The callback is created on the first async call and reused for every later one, so
            // only one delegate per operation is ever allocated.
            if ((this.GetVolUpdatedTimeStampOperationCompleted == null)) {
                this.GetVolUpdatedTimeStampOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVolUpdatedTimeStampOperationCompleted);
            }
            // Returns at once. When the response or an error arrives, the base class posts the
            // callback to the synchronization context that was current when this call started,
            // which in a UI app is normally the UI thread.
            this.InvokeAsync("GetVolUpdatedTimeStamp", new object[] {
                        sDepoCcy,
                        sAltCcy,
                        isGoodOrderYN,
                        cfg_VolatilitySurfaceModel,
                        Return_VolUpdatedAt}, this.GetVolUpdatedTimeStampOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completion posted by InvokeAsync and turns it into the public event.
        /// </summary>
        private void OnGetVolUpdatedTimeStampOperationCompleted(object arg) {
            // With no subscriber, the response is dropped, and so is any Error or cancellation,
            // without an exception.
            if ((this.GetVolUpdatedTimeStampCompleted != null)) {
                // The cast holds because InvokeAsync always delivers its outcome as
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is handed on, still in server order (return value first,
                // then the ref values), together with Error, Cancelled and the caller's userState.
                this.GetVolUpdatedTimeStampCompleted(this, new GetVolUpdatedTimeStampCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This operation differs from the V2 one only by also sending
        /// DCDDEN_CaptureExceptionsByProduct and ProductCode. The server tells them apart by the
        /// action and the wrapper element names.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSpecialSpreadDCD_StaffBased", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double GetSpecialSpreadDCD_StaffBased(string EnableMultiEntity, string I_vntEntity_Id, string strEnableAdvancedSpreadRulesFeature, ref QECapture deal, ref double SalesSpread, string strCfgStaffYN, string strStaffYN, bool DCDDEN_CaptureExceptionsByProduct, string ProductCode, ref double MinSpreadPct, ref double MaxSpreadPct, ref double MaxDealNotional, ref double MinDealNotional, ref double MinSpreadAmt, ref double MaxSpreadAmt, ref string sRemarks) {
            // All sixteen parameters are sent, including the current values of the nine ref ones.
            // Their order in the array must match the signature, because Invoke pairs values with
            // parameters by position.
            object[] results = this.Invoke("GetSpecialSpreadDCD_StaffBased", new object[] {
                        EnableMultiEntity,
                        I_vntEntity_Id,
                        strEnableAdvancedSpreadRulesFeature,
                        deal,
                        SalesSpread,
                        strCfgStaffYN,
                        strStaffYN,
                        DCDDEN_CaptureExceptionsByProduct,
                        ProductCode,
                        MinSpreadPct,
                        MaxSpreadPct,
                        MaxDealNotional,
                        MinDealNotional,
                        MinSpreadAmt,
                        MaxSpreadAmt,
                        sRemarks});
            // Only the ref parameters come back, in signature order. deal is 1, SalesSpread 2,
            // MinSpreadPct 3, MaxSpreadPct 4, MaxDealNotional 5, MinDealNotional 6, MinSpreadAmt
            // 7, MaxSpreadAmt 8, sRemarks 9. The plain inputs are skipped, so sixteen arguments
            // yield ten results.
            deal = ((QECapture)(results[1]));
            // Unboxing to double needs the element to be a boxed double. Any other type, such as a
            // float, would throw InvalidCastException.
            SalesSpread = ((double)(results[2]));
            MinSpreadPct = ((double)(results[3]));
            MaxSpreadPct = ((double)(results[4]));
            MaxDealNotional = ((double)(results[5]));
            MinDealNotional = ((double)(results[6]));
            MinSpreadAmt = ((double)(results[7]));
            MaxSpreadAmt = ((double)(results[8]));
            // The caller's sRemarks is overwritten with whatever the server returned, including
            // null.
            sRemarks = ((string)(results[9]));
            // The return value is read last. The order of these reads doesn't matter, since every
            // slot is independent.
            return ((double)(results[0]));
        }
        
        /// <summary>
        /// The ref values from the blocking method are plain here, so the caller's variables are
        /// never updated. The new values are only in the completed event's results.
        /// </summary>
        public void GetSpecialSpreadDCD_StaffBasedAsync(string EnableMultiEntity, string I_vntEntity_Id, string strEnableAdvancedSpreadRulesFeature, QECapture deal, double SalesSpread, string strCfgStaffYN, string strStaffYN, bool DCDDEN_CaptureExceptionsByProduct, string ProductCode, double MinSpreadPct, double MaxSpreadPct, double MaxDealNotional, double MinDealNotional, double MinSpreadAmt, double MaxSpreadAmt, string sRemarks) {
            this.GetSpecialSpreadDCD_StaffBasedAsync(EnableMultiEntity, I_vntEntity_Id, strEnableAdvancedSpreadRulesFeature, deal, SalesSpread, strCfgStaffYN, strStaffYN, DCDDEN_CaptureExceptionsByProduct, ProductCode, MinSpreadPct, MaxSpreadPct, MaxDealNotional, MinDealNotional, MinSpreadAmt, MaxSpreadAmt, sRemarks, null);
        }
        
        /// <summary>
        /// Uses the same argument order as the blocking call. A mismatch would bind values to the
        /// wrong parameters on the server.
        /// </summary>
        public void GetSpecialSpreadDCD_StaffBasedAsync(string EnableMultiEntity, string I_vntEntity_Id, string strEnableAdvancedSpreadRulesFeature, QECapture deal, double SalesSpread, string strCfgStaffYN, string strStaffYN, bool DCDDEN_CaptureExceptionsByProduct, string ProductCode, double MinSpreadPct, double MaxSpreadPct, double MaxDealNotional, double MinDealNotional, double MinSpreadAmt, double MaxSpreadAmt, string sRemarks, object userState) {
            // The delegate is created lazily here, just as for the other operations, so repeated
            // calls reuse one instance.
            if ((this.GetSpecialSpreadDCD_StaffBasedOperationCompleted == null)) {
                this.GetSpecialSpreadDCD_StaffBasedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSpecialSpreadDCD_StaffBasedOperationCompleted);
            }
            // The nine ref-style values are still sent as inputs, because the server expects them
            // in the request.
            this.InvokeAsync("GetSpecialSpreadDCD_StaffBased", new object[] {
                        EnableMultiEntity,
                        I_vntEntity_Id,
                        strEnableAdvancedSpreadRulesFeature,
                        deal,
                        SalesSpread,
                        strCfgStaffYN,
                        strStaffYN,
                        DCDDEN_CaptureExceptionsByProduct,
                        ProductCode,
                        MinSpreadPct,
                        MaxSpreadPct,
                        MaxDealNotional,
                        MinDealNotional,
                        MinSpreadAmt,
                        MaxSpreadAmt,
                        sRemarks}, this.GetSpecialSpreadDCD_StaffBasedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured synchronization context. Subscribers must check Error and Cancelled
        /// on the event args before trusting the results.
        /// </summary>
        private void OnGetSpecialSpreadDCD_StaffBasedOperationCompleted(object arg) {
            // With no subscriber, the spread results and any failure are dropped silently.
            if ((this.GetSpecialSpreadDCD_StaffBasedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results keeps the order of the blocking call: return value at 0, deal at 1,
                // sRemarks at 9.
                this.GetSpecialSpreadDCD_StaffBasedCompleted(this, new GetSpecialSpreadDCD_StaffBasedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This version has no DCDDEN_CaptureExceptionsByProduct or ProductCode. The server binds
        /// it through its own action and wrapper names, separate from the non-V2 operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSpecialSpreadDCD_StaffBased_V2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double GetSpecialSpreadDCD_StaffBased_V2(string EnableMultiEntity, string I_vntEntity_Id, string strEnableAdvancedSpreadRulesFeature, ref QECapture deal, ref double SalesSpread, string strCfgStaffYN, string strStaffYN, ref double MinSpreadPct, ref double MaxSpreadPct, ref double MaxDealNotional, ref double MinDealNotional, ref double MinSpreadAmt, ref double MaxSpreadAmt, ref string sRemarks) {
            // Fourteen values are sent in signature order. The ref values go out with whatever the
            // caller put in them.
            object[] results = this.Invoke("GetSpecialSpreadDCD_StaffBased_V2", new object[] {
                        EnableMultiEntity,
                        I_vntEntity_Id,
                        strEnableAdvancedSpreadRulesFeature,
                        deal,
                        SalesSpread,
                        strCfgStaffYN,
                        strStaffYN,
                        MinSpreadPct,
                        MaxSpreadPct,
                        MaxDealNotional,
                        MinDealNotional,
                        MinSpreadAmt,
                        MaxSpreadAmt,
                        sRemarks});
            // The two missing parameters were plain inputs, so the ref indices match the non-V2
            // operation: deal at 1 through sRemarks at 9.
            deal = ((QECapture)(results[1]));
            SalesSpread = ((double)(results[2]));
            MinSpreadPct = ((double)(results[3]));
            MaxSpreadPct = ((double)(results[4]));
            MaxDealNotional = ((double)(results[5]));
            MinDealNotional = ((double)(results[6]));
            MinSpreadAmt = ((double)(results[7]));
            MaxSpreadAmt = ((double)(results[8]));
            // A null remark from the server gives a null sRemarks without an exception.
            sRemarks = ((string)(results[9]));
            // The return value is at index 0.
            return ((double)(results[0]));
        }
        
        /// <summary>
        /// Only sends the values. The ref parameters of the blocking method are not updated on this
        /// path.
        /// </summary>
        public void GetSpecialSpreadDCD_StaffBased_V2Async(string EnableMultiEntity, string I_vntEntity_Id, string strEnableAdvancedSpreadRulesFeature, QECapture deal, double SalesSpread, string strCfgStaffYN, string strStaffYN, double MinSpreadPct, double MaxSpreadPct, double MaxDealNotional, double MinDealNotional, double MinSpreadAmt, double MaxSpreadAmt, string sRemarks) {
            this.GetSpecialSpreadDCD_StaffBased_V2Async(EnableMultiEntity, I_vntEntity_Id, strEnableAdvancedSpreadRulesFeature, deal, SalesSpread, strCfgStaffYN, strStaffYN, MinSpreadPct, MaxSpreadPct, MaxDealNotional, MinDealNotional, MinSpreadAmt, MaxSpreadAmt, sRemarks, null);
        }
        
        /// <summary>
        /// Apart from the operation name and callback field, this is built the same way as the
        /// non-V2 async start, so both can run at once without sharing a delegate.
        /// </summary>
        public void GetSpecialSpreadDCD_StaffBased_V2Async(string EnableMultiEntity, string I_vntEntity_Id, string strEnableAdvancedSpreadRulesFeature, QECapture deal, double SalesSpread, string strCfgStaffYN, string strStaffYN, double MinSpreadPct, double MaxSpreadPct, double MaxDealNotional, double MinDealNotional, double MinSpreadAmt, double MaxSpreadAmt, string sRemarks, object userState) {
            if ((this.GetSpecialSpreadDCD_StaffBased_V2OperationCompleted == null)) {
                this.GetSpecialSpreadDCD_StaffBased_V2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSpecialSpreadDCD_StaffBased_V2OperationCompleted);
            }
            this.InvokeAsync("GetSpecialSpreadDCD_StaffBased_V2", new object[] {
                        EnableMultiEntity,
                        I_vntEntity_Id,
                        strEnableAdvancedSpreadRulesFeature,
                        deal,
                        SalesSpread,
                        strCfgStaffYN,
                        strStaffYN,
                        MinSpreadPct,
                        MaxSpreadPct,
                        MaxDealNotional,
                        MinDealNotional,
                        MinSpreadAmt,
                        MaxSpreadAmt,
                        sRemarks}, this.GetSpecialSpreadDCD_StaffBased_V2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetSpecialSpreadDCD_StaffBased_V2Completed only if it has handlers. Otherwise the
        /// outcome, including errors, is discarded.
        /// </summary>
        private void OnGetSpecialSpreadDCD_StaffBased_V2OperationCompleted(object arg) {
            if ((this.GetSpecialSpreadDCD_StaffBased_V2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The ten-element Results array is passed on unchanged, along with Error,
                // Cancelled and UserState.
                this.GetSpecialSpreadDCD_StaffBased_V2Completed(this, new GetSpecialSpreadDCD_StaffBased_V2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a bool and fills three ref strings. strHolidayCcysCSV goes out as one string,
        /// exactly as given.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Check_Holiday", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Check_Holiday(string strInputDate, string strHolidayCcysCSV, ref string strHolidayYN, ref string strHolidayName, ref string strHolidayCcy) {
            // The three ref strings are sent with their current values, so callers may pass null
            // or empty initial values.
            object[] results = this.Invoke("Check_Holiday", new object[] {
                        strInputDate,
                        strHolidayCcysCSV,
                        strHolidayYN,
                        strHolidayName,
                        strHolidayCcy});
            // The ref strings come back at indices 1, 2 and 3 in signature order: strHolidayYN,
            // strHolidayName, strHolidayCcy.
            strHolidayYN = ((string)(results[1]));
            strHolidayName = ((string)(results[2]));
            strHolidayCcy = ((string)(results[3]));
            // Unboxing to bool needs a boxed bool at index 0.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The three output strings are only inputs on this path. Their updated values come back
        /// only through Check_HolidayCompleted.
        /// </summary>
        public void Check_HolidayAsync(string strInputDate, string strHolidayCcysCSV, string strHolidayYN, string strHolidayName, string strHolidayCcy) {
            this.Check_HolidayAsync(strInputDate, strHolidayCcysCSV, strHolidayYN, strHolidayName, strHolidayCcy, null);
        }
        
        public void Check_HolidayAsync(string strInputDate, string strHolidayCcysCSV, string strHolidayYN, string strHolidayName, string strHolidayCcy, object userState) {
            // The callback is created once and reused for every later holiday check.
            if ((this.Check_HolidayOperationCompleted == null)) {
                this.Check_HolidayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheck_HolidayOperationCompleted);
            }
            this.InvokeAsync("Check_Holiday", new object[] {
                        strInputDate,
                        strHolidayCcysCSV,
                        strHolidayYN,
                        strHolidayName,
                        strHolidayCcy}, this.Check_HolidayOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no Check_HolidayCompleted subscriber, the holiday result and any Error are lost.
        /// </summary>
        private void OnCheck_HolidayOperationCompleted(object arg) {
            if ((this.Check_HolidayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Check_HolidayCompleted(this, new Check_HolidayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Twenty-one parameters. UseExternalFarStrike is a plain input even though it comes after
        /// the six ref outputs. All of them are sent in declaration order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_DCD_With_Principal_Protection", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PELRORIO_WEBMTD_DCD_With_Principal_Protection(double SpotRate, double StrikeRate, double IR1, double IR2, double T_day, double yearBasis, double bidvol, double askvol, double FD, double principal, string DCDon, string protectionOn, double percent_protection, double minProtectionPrem, ref double O_Percent_Protection, ref double O_Strike_Far, ref double O_Prem_Strike, ref double O_Prem_Strike_Far, ref double O_Yield_Without_Protection, ref double O_Yield, string UseExternalFarStrike) {
            // The array order must mirror the signature exactly, including UseExternalFarStrike in
            // the final slot.
            object[] results = this.Invoke("PELRORIO_WEBMTD_DCD_With_Principal_Protection", new object[] {
                        SpotRate,
                        StrikeRate,
                        IR1,
                        IR2,
                        T_day,
                        yearBasis,
                        bidvol,
                        askvol,
                        FD,
                        principal,
                        DCDon,
                        protectionOn,
                        percent_protection,
                        minProtectionPrem,
                        O_Percent_Protection,
                        O_Strike_Far,
                        O_Prem_Strike,
                        O_Prem_Strike_Far,
                        O_Yield_Without_Protection,
                        O_Yield,
                        UseExternalFarStrike});
            // The six ref doubles return at indices 1 to 6: O_Percent_Protection 1, O_Strike_Far
            // 2, O_Prem_Strike 3, O_Prem_Strike_Far 4, O_Yield_Without_Protection 5, O_Yield 6.
            // UseExternalFarStrike has no result slot because it is not ref.
            O_Percent_Protection = ((double)(results[1]));
            O_Strike_Far = ((double)(results[2]));
            O_Prem_Strike = ((double)(results[3]));
            O_Prem_Strike_Far = ((double)(results[4]));
            O_Yield_Without_Protection = ((double)(results[5]));
            O_Yield = ((double)(results[6]));
            // The return value at index 0 must be a boxed double, or the unbox throws.
            return ((double)(results[0]));
        }
        
        /// <summary>
        /// The six outputs are plain doubles here. Any value works because they are only sent, and
        /// the computed ones arrive through the completed event.
        /// </summary>
        public void PELRORIO_WEBMTD_DCD_With_Principal_ProtectionAsync(double SpotRate, double StrikeRate, double IR1, double IR2, double T_day, double yearBasis, double bidvol, double askvol, double FD, double principal, string DCDon, string protectionOn, double percent_protection, double minProtectionPrem, double O_Percent_Protection, double O_Strike_Far, double O_Prem_Strike, double O_Prem_Strike_Far, double O_Yield_Without_Protection, double O_Yield, string UseExternalFarStrike) {
            this.PELRORIO_WEBMTD_DCD_With_Principal_ProtectionAsync(SpotRate, StrikeRate, IR1, IR2, T_day, yearBasis, bidvol, askvol, FD, principal, DCDon, protectionOn, percent_protection, minProtectionPrem, O_Percent_Protection, O_Strike_Far, O_Prem_Strike, O_Prem_Strike_Far, O_Yield_Without_Protection, O_Yield, UseExternalFarStrike, null);
        }
        
        public void PELRORIO_WEBMTD_DCD_With_Principal_ProtectionAsync(double SpotRate, double StrikeRate, double IR1, double IR2, double T_day, double yearBasis, double bidvol, double askvol, double FD, double principal, string DCDon, string protectionOn, double percent_protection, double minProtectionPrem, double O_Percent_Protection, double O_Strike_Far, double O_Prem_Strike, double O_Prem_Strike_Far, double O_Yield_Without_Protection, double O_Yield, string UseExternalFarStrike, object userState) {
            // The delegate is lazily created and then shared by all later async calls of this
            // operation.
            if ((this.PELRORIO_WEBMTD_DCD_With_Principal_ProtectionOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_DCD_With_Principal_ProtectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_DCD_With_Principal_ProtectionOperationCompleted);
            }
            // Sends all twenty-one values in signature order, just as the blocking call does.
            this.InvokeAsync("PELRORIO_WEBMTD_DCD_With_Principal_Protection", new object[] {
                        SpotRate,
                        StrikeRate,
                        IR1,
                        IR2,
                        T_day,
                        yearBasis,
                        bidvol,
                        askvol,
                        FD,
                        principal,
                        DCDon,
                        protectionOn,
                        percent_protection,
                        minProtectionPrem,
                        O_Percent_Protection,
                        O_Strike_Far,
                        O_Prem_Strike,
                        O_Prem_Strike_Far,
                        O_Yield_Without_Protection,
                        O_Yield,
                        UseExternalFarStrike}, this.PELRORIO_WEBMTD_DCD_With_Principal_ProtectionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Subscribers read the seven-element Results, return value plus six outputs, through the
        /// event args. Without a subscriber, nothing is delivered.
        /// </summary>
        private void OnPELRORIO_WEBMTD_DCD_With_Principal_ProtectionOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_DCD_With_Principal_ProtectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_DCD_With_Principal_ProtectionCompleted(this, new PELRORIO_WEBMTD_DCD_With_Principal_ProtectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Nine plain inputs are followed by four ref outputs: P, EnhancedAnnualizedPremium,
        /// CustomerYield and TotalYield.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/PELRORIO_WEBMTD_getCustomerYieldForDCDWithPP", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double PELRORIO_WEBMTD_getCustomerYieldForDCDWithPP(string DCDOn, double S0, double O_Prem_Strike, double O_Prem_Strike_Far, double MMSpread, double RMMargin, double FDRate, double PremSpread, double T_year, ref double P, ref double EnhancedAnnualizedPremium, ref double CustomerYield, ref double TotalYield) {
            // The four ref values are sent with their current contents after the nine inputs, in
            // signature order.
            object[] results = this.Invoke("PELRORIO_WEBMTD_getCustomerYieldForDCDWithPP", new object[] {
                        DCDOn,
                        S0,
                        O_Prem_Strike,
                        O_Prem_Strike_Far,
                        MMSpread,
                        RMMargin,
                        FDRate,
                        PremSpread,
                        T_year,
                        P,
                        EnhancedAnnualizedPremium,
                        CustomerYield,
                        TotalYield});
            // The ref outputs return at indices 1 to 4: P 1, EnhancedAnnualizedPremium 2,
            // CustomerYield 3, TotalYield 4.
            P = ((double)(results[1]));
            EnhancedAnnualizedPremium = ((double)(results[2]));
            CustomerYield = ((double)(results[3]));
            TotalYield = ((double)(results[4]));
            // The return value is at index 0.
            return ((double)(results[0]));
        }
        
        /// <summary>
        /// The four output doubles are plain inputs here. Their computed values are only available
        /// from the completed event.
        /// </summary>
        public void PELRORIO_WEBMTD_getCustomerYieldForDCDWithPPAsync(string DCDOn, double S0, double O_Prem_Strike, double O_Prem_Strike_Far, double MMSpread, double RMMargin, double FDRate, double PremSpread, double T_year, double P, double EnhancedAnnualizedPremium, double CustomerYield, double TotalYield) {
            this.PELRORIO_WEBMTD_getCustomerYieldForDCDWithPPAsync(DCDOn, S0, O_Prem_Strike, O_Prem_Strike_Far, MMSpread, RMMargin, FDRate, PremSpread, T_year, P, EnhancedAnnualizedPremium, CustomerYield, TotalYield, null);
        }
        
        public void PELRORIO_WEBMTD_getCustomerYieldForDCDWithPPAsync(string DCDOn, double S0, double O_Prem_Strike, double O_Prem_Strike_Far, double MMSpread, double RMMargin, double FDRate, double PremSpread, double T_year, double P, double EnhancedAnnualizedPremium, double CustomerYield, double TotalYield, object userState) {
            // One callback delegate is created lazily and reused for every async yield request.
            if ((this.PELRORIO_WEBMTD_getCustomerYieldForDCDWithPPOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_getCustomerYieldForDCDWithPPOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_getCustomerYieldForDCDWithPPOperationCompleted);
            }
            this.InvokeAsync("PELRORIO_WEBMTD_getCustomerYieldForDCDWithPP", new object[] {
                        DCDOn,
                        S0,
                        O_Prem_Strike,
                        O_Prem_Strike_Far,
                        MMSpread,
                        RMMargin,
                        FDRate,
                        PremSpread,
                        T_year,
                        P,
                        EnhancedAnnualizedPremium,
                        CustomerYield,
                        TotalYield}, this.PELRORIO_WEBMTD_getCustomerYieldForDCDWithPPOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscriber, the yield figures and any Error are dropped silently.
        /// </summary>
        private void OnPELRORIO_WEBMTD_getCustomerYieldForDCDWithPPOperationCompleted(object arg) {
            if ((this.PELRORIO_WEBMTD_getCustomerYieldForDCDWithPPCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PELRORIO_WEBMTD_getCustomerYieldForDCDWithPPCompleted(this, new PELRORIO_WEBMTD_getCustomerYieldForDCDWithPPCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no inputs apart from the ref ServerDate, which is sent with its current value and
        /// replaced by the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Get_Latest_Server_Date", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response Get_Latest_Server_Date(ref string ServerDate) {
            // Even a single parameter goes in an object array, because Invoke always takes the
            // full parameter list by position.
            object[] results = this.Invoke("Get_Latest_Server_Date", new object[] {
                        ServerDate});
            // ServerDate comes back at index 1 as a string. A null element gives null.
            ServerDate = ((string)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// ServerDate is only sent here. The server's date comes back only through
        /// Get_Latest_Server_DateCompleted.
        /// </summary>
        public void Get_Latest_Server_DateAsync(string ServerDate) {
            this.Get_Latest_Server_DateAsync(ServerDate, null);
        }
        
        public void Get_Latest_Server_DateAsync(string ServerDate, object userState) {
            // The callback is created the first time and reused afterwards.
            if ((this.Get_Latest_Server_DateOperationCompleted == null)) {
                this.Get_Latest_Server_DateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGet_Latest_Server_DateOperationCompleted);
            }
            this.InvokeAsync("Get_Latest_Server_Date", new object[] {
                        ServerDate}, this.Get_Latest_Server_DateOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no Get_Latest_Server_DateCompleted subscriber, the date and any Error are
        /// discarded.
        /// </summary>
        private void OnGet_Latest_Server_DateOperationCompleted(object arg) {
            if ((this.Get_Latest_Server_DateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Get_Latest_Server_DateCompleted(this, new Get_Latest_Server_DateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends two plain strings and the ref timestamp. The server's timestamp replaces
        /// Return_FDRateUpdatedAt.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetFDRateUpdatedTimeStamp", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Database_Transaction_Response GetFDRateUpdatedTimeStamp(string sDepoCcy, string sRateSetName, ref string Return_FDRateUpdatedAt) {
            // Values go in signature order, with the ref timestamp last.
            object[] results = this.Invoke("GetFDRateUpdatedTimeStamp", new object[] {
                        sDepoCcy,
                        sRateSetName,
                        Return_FDRateUpdatedAt});
            // The single ref parameter comes back at index 1.
            Return_FDRateUpdatedAt = ((string)(results[1]));
            return ((Database_Transaction_Response)(results[0]));
        }
        
        /// <summary>
        /// The timestamp argument is only sent. The refreshed value arrives only through
        /// GetFDRateUpdatedTimeStampCompleted.
        /// </summary>
        public void GetFDRateUpdatedTimeStampAsync(string sDepoCcy, string sRateSetName, string Return_FDRateUpdatedAt) {
            this.GetFDRateUpdatedTimeStampAsync(sDepoCcy, sRateSetName, Return_FDRateUpdatedAt, null);
        }
        
        public void GetFDRateUpdatedTimeStampAsync(string sDepoCcy, string sRateSetName, string Return_FDRateUpdatedAt, object userState) {
            // The delegate is created lazily and shared by every later call of this operation.
            if ((this.GetFDRateUpdatedTimeStampOperationCompleted == null)) {
                this.GetFDRateUpdatedTimeStampOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFDRateUpdatedTimeStampOperationCompleted);
            }
            this.InvokeAsync("GetFDRateUpdatedTimeStamp", new object[] {
                        sDepoCcy,
                        sRateSetName,
                        Return_FDRateUpdatedAt}, this.GetFDRateUpdatedTimeStampOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a subscriber, the timestamp and any Error are discarded.
        /// </summary>
        private void OnGetFDRateUpdatedTimeStampOperationCompleted(object arg) {
            if ((this.GetFDRateUpdatedTimeStampCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFDRateUpdatedTimeStampCompleted(this, new GetFDRateUpdatedTimeStampCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no ref parameters. ManualEntryOnOff and hwnd go out as plain integers.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DB_Get_FXRate", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double DB_Get_FXRate(string I_strCcy1, string I_strCcy2, int ManualEntryOnOff, int hwnd) {
            // The four values are sent in signature order.
            object[] results = this.Invoke("DB_Get_FXRate", new object[] {
                        I_strCcy1,
                        I_strCcy2,
                        ManualEntryOnOff,
                        hwnd});
            // With no ref parameters, the response holds only the return value at index 0.
            return ((double)(results[0]));
        }
        
        /// <summary>
        /// Uses a null userState, so several of these calls can run at once without being told
        /// apart.
        /// </summary>
        public void DB_Get_FXRateAsync(string I_strCcy1, string I_strCcy2, int ManualEntryOnOff, int hwnd) {
            this.DB_Get_FXRateAsync(I_strCcy1, I_strCcy2, ManualEntryOnOff, hwnd, null);
        }
        
        public void DB_Get_FXRateAsync(string I_strCcy1, string I_strCcy2, int ManualEntryOnOff, int hwnd, object userState) {
            // The callback is created once and reused afterwards.
            if ((this.DB_Get_FXRateOperationCompleted == null)) {
                this.DB_Get_FXRateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDB_Get_FXRateOperationCompleted);
            }
            this.InvokeAsync("DB_Get_FXRate", new object[] {
                        I_strCcy1,
                        I_strCcy2,
                        ManualEntryOnOff,
                        hwnd}, this.DB_Get_FXRateOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no subscriber, the rate and any Error are lost.
        /// </summary>
        private void OnDB_Get_FXRateOperationCompleted(object arg) {
            if ((this.DB_Get_FXRateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DB_Get_FXRateCompleted(this, new DB_Get_FXRateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Here isGoodOrderYN and DCDDEN_UseExpiryDaysForDeltaCalculation are strings, while the
        /// two backward-compatibility flags are bools. These types set the XML the server receives,
        /// so they cannot be swapped. In GetVolUpdatedTimeStamp, isGoodOrderYN is a bool.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CalculateDeltaFromVol_V2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public double CalculateDeltaFromVol_V2(string isGoodOrderYN, double SpotRate, double StrikeRate, double IR1, double IR2, double ForwardDays, double ExpiryDays, double DepoYearBasis, double AltYearBasis, double Vol, bool DCDDEN_BackwardCompatibilityEnabled, bool DCDDEN_BackwardCompatibilityForDeltaCalc, string DCDDEN_UseExpiryDaysForDeltaCalculation) {
            // Thirteen plain inputs are sent in signature order.
            object[] results = this.Invoke("CalculateDeltaFromVol_V2", new object[] {
                        isGoodOrderYN,
                        SpotRate,
                        StrikeRate,
                        IR1,
                        IR2,
                        ForwardDays,
                        ExpiryDays,
                        DepoYearBasis,
                        AltYearBasis,
                        Vol,
                        DCDDEN_BackwardCompatibilityEnabled,
                        DCDDEN_BackwardCompatibilityForDeltaCalc,
                        DCDDEN_UseExpiryDaysForDeltaCalculation});
            // With no ref parameters, only index 0 exists. It must be a boxed double.
            return ((double)(results[0]));
        }
        
        /// <summary>
        /// Forwards all thirteen values with a null userState.
        /// </summary>
        public void CalculateDeltaFromVol_V2Async(string isGoodOrderYN, double SpotRate, double StrikeRate, double IR1, double IR2, double ForwardDays, double ExpiryDays, double DepoYearBasis, double AltYearBasis, double Vol, bool DCDDEN_BackwardCompatibilityEnabled, bool DCDDEN_BackwardCompatibilityForDeltaCalc, string DCDDEN_UseExpiryDaysForDeltaCalculation) {
            this.CalculateDeltaFromVol_V2Async(isGoodOrderYN, SpotRate, StrikeRate, IR1, IR2, ForwardDays, ExpiryDays, DepoYearBasis, AltYearBasis, Vol, DCDDEN_BackwardCompatibilityEnabled, DCDDEN_BackwardCompatibilityForDeltaCalc, DCDDEN_UseExpiryDaysForDeltaCalculation, null);
        }
        
        public void CalculateDeltaFromVol_V2Async(string isGoodOrderYN, double SpotRate, double StrikeRate, double IR1, double IR2, double ForwardDays, double ExpiryDays, double DepoYearBasis, double AltYearBasis, double Vol, bool DCDDEN_BackwardCompatibilityEnabled, bool DCDDEN_BackwardCompatibilityForDeltaCalc, string DCDDEN_UseExpiryDaysForDeltaCalculation, object userState) {
            // The delegate is created on the first async delta request and reused afterwards.
            if ((this.CalculateDeltaFromVol_V2OperationCompleted == null)) {
                this.CalculateDeltaFromVol_V2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalculateDeltaFromVol_V2OperationCompleted);
            }
            // Sends the same thirteen values, in the same order, as the blocking call.
            this.InvokeAsync("CalculateDeltaFromVol_V2", new object[] {
                        isGoodOrderYN,
                        SpotRate,
                        StrikeRate,
                        IR1,
                        IR2,
                        ForwardDays,
                        ExpiryDays,
                        DepoYearBasis,
                        AltYearBasis,
                        Vol,
                        DCDDEN_BackwardCompatibilityEnabled,
                        DCDDEN_BackwardCompatibilityForDeltaCalc,
                        DCDDEN_UseExpiryDaysForDeltaCalculation}, this.CalculateDeltaFromVol_V2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CalculateDeltaFromVol_V2Completed only when it has handlers. Otherwise the delta
        /// and any Error are dropped.
        /// </summary>
        private void OnCalculateDeltaFromVol_V2OperationCompleted(object arg) {
            if ((this.CalculateDeltaFromVol_V2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results has a single element, the delta, passed on with Error, Cancelled and
                // UserState.
                this.CalculateDeltaFromVol_V2Completed(this, new CalculateDeltaFromVol_V2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
