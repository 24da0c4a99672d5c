/*
 * Starts the remote PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDate operation asynchronously with a
 * caller-supplied state object, and reports its completion through an event. The start method sets
 * up one shared completion callback, then hands the six arguments to InvokeAsync. When the call
 * ends, the callback wraps the framework's results into the operation's typed event arguments and
 * raises the completed event.
 */
namespace PelroRio.Services.DCI.WR_MARKET {
    
    // The overload of PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateAsync with the user state, which the other one calls,
    // and its completion, in the generator's form: they were not in the code.
    public partial class PELRORIO_WEBSRV_MarketData {
        
        public void PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateAsync(string Ccy1, string Ccy2, string strYesDate, string I_strFixingDate, string I_CheckHolidayYN, string I_Dir, object userState) {
            // The callback is created on the first call and reused by every later call of this
            // operation.
            if ((this.PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateOperationCompleted == null)) {
                this.PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateOperationCompleted);
            }
            // The array order must match the service's parameter order, because the values are
            // sent by position.
            this.InvokeAsync("PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDate", new object[] {
                        Ccy1,
                        Ccy2,
                        strYesDate,
                        I_strFixingDate,
                        I_CheckHolidayYN,
                        I_Dir}, this.PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateOperationCompleted, userState);
        }
        
        private void OnPELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateOperationCompleted(object arg) {
            // When nothing is subscribed, the outcome, including any error, is dropped without
            // notice.
            if ((this.PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, error, cancellation flag and the caller's userState are passed on
                // unchanged, so a handler can tell concurrent calls apart by their state.
                this.PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateCompleted(this, new PELRORIO_WEBMTD_Calc_Yesterday_To_FixingDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
