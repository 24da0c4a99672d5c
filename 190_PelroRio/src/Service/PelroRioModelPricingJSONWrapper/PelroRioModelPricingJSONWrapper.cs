/*
 * Exposes a pricing entry point that takes a request object, dispatches on its FunctionName and
 * returns a response object. Only the two barrier-calculator names are handled. Their request
 * fields go to PremiumCalculations.BarrierCalculatorForDemo, and the semicolon-separated string it
 * returns is split into seven response fields in order. Any other name returns the newly created
 * response without assigning any of its fields.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Data.OleDb;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Service.PremiumCalculations.ServiceFunctions;
using System.Numerics;

namespace PelroRio.Service.PelroRioModelPricingJSONWrapper
{
    /// <summary>
    /// Each wrapper instance creates one PremiumCalculations object in its field and reuses it for
    /// every call on that instance.
    /// </summary>
    public class PelroRioModelPricingJSONWrapper : IPelroRioModelPricingJSONWrapper
    {

        /// <summary>
        ///  Object initialized for premium calculations functions
        /// </summary>
        PelroRio.Service.PremiumCalculations.PremiumCalculations OBJPremiumCalculations = new PelroRio.Service.PremiumCalculations.PremiumCalculations();

        /// <summary>
        /// REQUEST AND RESPONSE SHARING FUNCTION :this function is
        /// maintained as portal can call a pricing function from a request
        /// and response sharing function.
        /// original PelroRio.DataContract.PremiumCalculations.RequestPremiumJSONWrapper to JSON passes to the functions
        /// response of the function is PremiumResponsePremiumJSONWrapperJSON passed to the portal in the return
        /// statement
        /// </summary>
        /// <param name="InputForPelroRioPremiuminJsonString"></param>
        /// <returns>PremiumResponsePremiumJSONWrapperJSON premiumVariables</returns>

        public PelroRio.DataContract.PremiumCalculations.ResponsePremiumJSONWrapper PelroRioPricingJSONWraperrFunction(PelroRio.DataContract.PremiumCalculations.RequestPremiumJSONWrapper InputForPelroRioPremiuminJsonString)   // This function is for probable premimum for portal 
        {

            PelroRio.DataContract.PremiumCalculations.ResponsePremiumJSONWrapper ResponceOutPut = new PelroRio.DataContract.PremiumCalculations.ResponsePremiumJSONWrapper();

            string premiumVariables = "";
            // FunctionName is upper-cased, so matching ignores case. A null FunctionName throws
            // NullReferenceException before any dispatch.
            string functionPremium = InputForPelroRioPremiuminJsonString.FunctionName.ToUpper();
            switch (functionPremium)
            {
                // Both spellings, with and without the space, reach the same call.
                case "BARRIER CALCULATOR":
                case "BARRIERCALCULATOR":
                    {
                        // The request fields pass through unchanged, in the order
                        // BarrierCalculatorForDemo takes them, ending with the two flag fields and
                        // the barrier list.
                        premiumVariables = OBJPremiumCalculations.BarrierCalculatorForDemo(
                                                                                InputForPelroRioPremiuminJsonString.SoftTenorCode, 		//Soft Tenor Code
                                                                                InputForPelroRioPremiuminJsonString.currentDate, 			//Current date
                                                                                InputForPelroRioPremiuminJsonString.assetPair, 		//Currency pair
                                                                                InputForPelroRioPremiuminJsonString.spot, 		//Spot
                                                                                InputForPelroRioPremiuminJsonString.strike, 	//Strike
                                                                                InputForPelroRioPremiuminJsonString.KIbarrier, 	//Barrier
                                                                                InputForPelroRioPremiuminJsonString.KObarrier, 		//Barrier
                                                                                InputForPelroRioPremiuminJsonString.Notional, 		//Deposit amount
                                                                                InputForPelroRioPremiuminJsonString.PricingModel, 		//Pricing model selection
                                                                                InputForPelroRioPremiuminJsonString.BuySell,             //Buy/Sell
                                                                                InputForPelroRioPremiuminJsonString.EntityID, 		//Entity
                                                                                InputForPelroRioPremiuminJsonString.yearBasis,//Year basis short term
                                                                                InputForPelroRioPremiuminJsonString.optiontype,         //Option type (Call/Put)
                                                                                InputForPelroRioPremiuminJsonString.investmentCurrency,         //Investment currency
                                                                                InputForPelroRioPremiuminJsonString.premiumccy,            //Premium currency
                                                                                InputForPelroRioPremiuminJsonString.BarrierStyle,     //Barrier Style ( European/Daily/Continuous )
                                                                                InputForPelroRioPremiuminJsonString.ForALNOVIA,
                                                                                InputForPelroRioPremiuminJsonString.TSDFlag,
                                                                                InputForPelroRioPremiuminJsonString.BarrierList

                                                                                );

                        // The result must hold at least seven ';'-separated parts: premium, ATM
                        // vol, IR1, IR2, delta, gamma and vega. Fewer parts throw
                        // IndexOutOfRangeException, and extra parts are ignored. Each line splits
                        // the whole string again, and each part is trimmed.
                        ResponceOutPut.OptionPremium = premiumVariables.ToString().Split(';')[0].Trim();
                        ResponceOutPut.ATMVol = premiumVariables.ToString().Split(';')[1].Trim();
                        ResponceOutPut.IR1 = premiumVariables.ToString().Split(';')[2].Trim();
                        ResponceOutPut.IR2 = premiumVariables.ToString().Split(';')[3].Trim();
                        ResponceOutPut.OptionDelta = premiumVariables.ToString().Split(';')[4].Trim();
                        ResponceOutPut.OptionGamma = premiumVariables.ToString().Split(';')[5].Trim();
                        ResponceOutPut.OptionVega = premiumVariables.ToString().Split(';')[6].Trim();
                    }
                        break;

            }


            // For an unmatched FunctionName, the response comes back as constructed, with none of
            // these fields assigned here.
            return ResponceOutPut;

        }
    }
}
