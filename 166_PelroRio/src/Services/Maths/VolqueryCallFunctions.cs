/*
 * Queries the VolQuery service for one strike's volatility and hands the result back through the
 * caller's arrays and ref parameters. The single method copies its inputs into a VolqueryRequest,
 * filling fixed values for fields the caller does not supply. It passes the request to a new
 * VolQuery instance and reads slot 0 of the bid, mid and ask volatility arrays and of the two rate
 * arrays in the response. Success or failure is reported as 1 or 0 rather than by throwing.
 */
using PelroRio.Services;
using PelroRio.Services.VolQuery;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// This class is used to provide methods that query volatilities through the VolQuery API.
    /// </summary>
    class VolqueryCallFunctions
    {
        /// <summary>
        /// Results come back through side effects: Bid_Vol[0], Mid_Vol[0] and Ask_Vol[0] are
        /// written, and IR1 and IR2 are replaced. The three volatility arrays must be non-null with
        /// at least one element. If they are not, the resulting exception makes the method return
        /// 0. Writes made before an exception are not undone, so Bid_Vol[0] can already hold a
        /// value when 0 is returned.
        /// </summary>
        public double PELRORIO_GET_VOL_FROM_STRIKE_v2(ref string CcyPair, ref string CPFlag, ref string TSDFlag, ref double Strike, ref double Expiry, ref double S0,
                                                     ref double IR1, ref double IR2, ref double CcyBasis1, ref double CcyBasis2, ref string VIM, ref string IRIM,
                                                     ref double FixingDay, ref double ForwardDay, double[] Bid_Vol, double[] Mid_Vol, double[] Ask_Vol, ref string AP_User,
                                                     ref string VolDllPath, ref double adjSpot, ref double todToSpot, string EntityID, string VolqueryMethodType
                                                    , double notional
                                                    , double USDNotional
                                                    , double adjustedSpread
                                                     )
        {
            try
            {

                // A fresh VolQuery is created on every call, so no service object is shared
                // between calls.
                PelroRio.Services.VolQuery.VolQuery vobj = new PelroRio.Services.VolQuery.VolQuery();

                // The volatility type is always "SMILE", whatever the caller passes.
                string inputVolType = "SMILE";
                string inputTSDFlag = "";
                string inputCcyPair;
                string inputCPFlag;
                string inputBCFlag;

                inputTSDFlag = TSDFlag;
                inputCcyPair = CcyPair;
                inputCPFlag = CPFlag;
                inputBCFlag = "";

                string inputSDFlag = "";

                // Each array holds ten slots, but only slot 0 of the SD value, fixing-day and
                // forward-day arrays is filled; the other slots stay zero. The IR1 and IR2 arrays
                // are sent as all zeros, because the IR1 and IR2 parameters are only written to,
                // never sent.
                double[] inputSDValue = new double[10];
                double inputExpiryDays;
                double inputSpot;
                double[] inputIR1 = new double[10];
                double[] inputIR2 = new double[10];
                double inputCcy1Basis = CcyBasis1;
                double inputCcy2Basis = CcyBasis2;
                string inputInterpolationMethod = "";
                inputInterpolationMethod = VIM;
                string inputIR_Interpolation_Method = "";
                string inputActivateFlag = "";
                double[] inputFixing_Days = new double[10];
                double[] inputForward_Days = new double[10];
                double inputStrikeCount;

                inputIR_Interpolation_Method = IRIM;
                inputActivateFlag = "YYYYYYYYYYYYYYNN";

                // The query is by strike, with the one strike in slot 0. A StrikeCount of 1
                // matches that single populated slot.
                inputSDFlag = "STRIKE";
                inputSDValue[0] = Strike;

                inputExpiryDays = Expiry;
                inputSpot = S0;

                inputFixing_Days[0] = FixingDay;
                inputForward_Days[0] = ForwardDay;
                inputStrikeCount = 1;

                string inputBidAsk_ATMVol_Spread = "";
                inputBidAsk_ATMVol_Spread = "DEFAULT";
                string AP_Mode = "";
                string AP_Path = "";
                string AP_Password = "";
                string SS_Time = "";
                string SS_IP = "";
                string SS_OS = "";
                string ID_1 = "";
                // The caller's EntityID travels in ID_2; ID_1 is empty and ID_3 is fixed to "NO".
                string ID_2 = ""; ID_2 = EntityID;
                string ID_3 = "NO";
                double inputMisc1 = 0;
                double[] inputMisc2 = new double[10];
                double Rate_Interpolation_Basis = 0;

                string LogFile = "";
                double TodToSpotDays = todToSpot;

                // The customer and bank buy/sell flags both get the same empty inputBCFlag. The
                // notional, USD notional and spread parameters go straight into the request
                // without change.
                PelroRio.DataContracts.VolQuery.VolqueryRequest client = new PelroRio.DataContracts.VolQuery.VolqueryRequest();
                client.inputVolType = inputVolType;
                client.inputTSDFlag = inputTSDFlag;
                client.inputCcyPair = inputCcyPair;
                client.inputCPFlag = inputCPFlag;
                client.bankBuySellFlag = inputBCFlag;
                client.inputCustBuySellFlag = inputBCFlag;
                client.inputSDFlag = inputSDFlag;
                client.inputSDValue = inputSDValue;
                client.inputExpiryDays = inputExpiryDays;
                client.inputSpot = inputSpot;
                client.inputIR1 = inputIR1;
                client.inputIR2 = inputIR2;
                client.inputCcy1Basis = inputCcy1Basis;
                client.inputCcy2Basis = inputCcy2Basis;
                client.inputInterpolationMethod = inputInterpolationMethod;
                client.inputIR_Interpolation_Method = inputIR_Interpolation_Method;
                client.inputActivateFlag = inputActivateFlag;
                client.inputFixing_Days = inputFixing_Days;
                client.inputForward_Days = inputForward_Days;
                client.StrikeCount = inputStrikeCount;
                client.inputBidAsk_ATMVol_Spread = inputBidAsk_ATMVol_Spread;
                client.AP_Mode = AP_Mode;
                client.AP_Path = AP_Path;
                client.AP_Password = AP_Password;
                client.AP_User = AP_User;
                client.SS_Time = SS_Time;
                client.SS_IP = SS_IP;
                client.SS_OS = SS_OS;
                client.ID_1 = ID_1;
                client.ID_2 = ID_2;
                client.ID_3 = ID_3;
                client.inputMisc1 = inputMisc1;
                client.inputMisc2 = inputMisc2;
                client.Rate_Interpolation_Basis = Rate_Interpolation_Basis;
                client.LogFile = LogFile;
                client.TodToSpotDays = TodToSpotDays;
                client.VolqueryMethodType = VolqueryMethodType;
                client.notional = notional;
                client.USDNotional = USDNotional;
                client.adjustedSpread = adjustedSpread;

                // Only index 0 of each output array is read, matching the single strike requested.
                // A response array with no elements throws, which leads to the return of 0.
                PelroRio.DataContracts.VolQuery.VolqueryResponse Results = vobj.PelroRio_VolQuery(client);
                Bid_Vol[0] = Results.Output_Bid_Vol_PC[0];
                Mid_Vol[0] = Results.Output_Mid_Vol_PC[0];
                Ask_Vol[0] = Results.Output_Ask_Vol_PC[0];

                // The ref rate inputs are overwritten with the first rates the response reports,
                // so the caller sees the rates the service used.
                IR1 = Results.inputIR1[0];
                IR2 = Results.inputIR2[0];

            }
            catch
            {
                // Any exception from building the request, calling the service or reading the
                // response returns 0, with no further detail.
                return 0;
            }
            // A return of 1 means all five outputs were written.
            return 1;

        }

    }
}
