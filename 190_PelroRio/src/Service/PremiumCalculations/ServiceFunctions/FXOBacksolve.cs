/*
 * Prices an FX option by choosing a pricing routine from a barrier-style string and an option-type
 * string and returning that routine's premium. A "EUROPEAN" barrier type goes straight to the
 * Black-Scholes routine in vanna_volga_functions. An "AMERICAN" barrier type dispatches on the
 * option code to a binomial routine in American_Option_Pricing, or to the same Black-Scholes
 * routine for plain calls and puts. The Digital_Options instance is created but no branch calls
 * it.
 */
namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    using System;

    public class FXOBacksolve
    {
        /// <summary>
        /// OptionType1 is read only on the European path and OptionType only on the American path,
        /// so callers must fill the one that matches BarrierType.
        /// </summary>
        public double FXOptionBacksolve(string OptionType1, string OptionType, string BarrierType, double spot, double rd, double rf, double strike, double tenor, double vol,
                                          double barrier1, double barrier2, double yearbasis, string currencyside)
        {
            // Stays 0 and is returned as is when BarrierType is neither label or the American
            // option code matches no case, so a zero premium can mean "unrecognised input" as well
            // as a real zero price.
            double Premium = 0;

            vanna_volga_functions BSPricing = new vanna_volga_functions();
            American_Option_Pricing AP = new American_Option_Pricing();
            Digital_Options DP = new Digital_Options();

            // ToUpper makes the match case-insensitive; a null BarrierType or OptionType throws
            // NullReferenceException here or in the switch.
            if ((BarrierType.ToUpper() == "EUROPEAN"))
            {
                // On this path rd, rf and vol go through unscaled and currencyside is forwarded,
                // unlike the American vanilla cases, which scale by 100 and pass an empty
                // currencyside.
                Premium = BSPricing.CalculateBSPremium(OptionType1, spot, rd, rf, strike, tenor, vol, barrier1, barrier2, currencyside);                
            }

            else if ((BarrierType.ToUpper() == "AMERICAN"))
            {
                // Every binomial call converts its inputs the same way: rates and vol become
                // percentages and tenor is multiplied by yearbasis, e.g. rd 0.05, vol 0.10, tenor
                // 0.5, yearbasis 365 arrive as 5, 10 and 182.5, with yearbasis also passed
                // separately.
                switch (OptionType.ToUpper())
                {
                    case "UAOC":                        
                            // Single-barrier knock-out codes (ending in OC/OP after UA or DA) take
                            // barrier2 as their barrier.
                            Premium = AP.UAOC_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier2, yearbasis);                                               
                        break;

                    case "UAIC":                        
                            // Single-barrier knock-in codes take barrier1 instead, so callers must
                            // place the barrier level in the argument that matches the option
                            // code.
                            Premium = AP.UAIC_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier1, yearbasis);                                           
                        break;

                    case "DAOC":                        
                            Premium = AP.DAOC_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier2, yearbasis);                                             
                        break;

                    case "DAIC":                      
                            Premium = AP.DAIC_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier1, yearbasis);                                     
                        break;

                    case "UAOP":                     
                            Premium = AP.UAOP_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier2, yearbasis);                                              
                        break;

                    case "UAIP":                       
                            Premium = AP.UAIP_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier1, yearbasis);                                         
                        break;

                    case "DAOP":                      
                            Premium = AP.DAOP_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier2, yearbasis);                                          
                        break;

                    case "DAIP":                       
                            Premium = AP.DAIP_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier1, yearbasis);                                         
                        break;

                    case "DKOC":                      
                            // Double-barrier and KIKO codes receive both levels, always in the
                            // order barrier2 then barrier1.
                            Premium = AP.DKOC_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier2, barrier1, yearbasis);                                     
                        break;

                    case "DKIC":                        
                            Premium = AP.DKIC_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier2, barrier1, yearbasis);                                      
                        break;

                    case "DKOP":                       
                            Premium = AP.DKOP_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier2, barrier1, yearbasis);                                         
                        break;

                    case "DKIP":                        
                            Premium = AP.DKOP_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier2, barrier1, yearbasis);                                         
                        break;

                    case "KIKOC":                       
                            Premium = AP.KIKOC_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier2, barrier1, yearbasis);                                         
                        break;

                    case "RKIKOC":                       
                            Premium = AP.RKIKOC_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier2, barrier1, yearbasis);                                             
                        break;

                    case "KIKOP":                        
                            Premium = AP.KIKOP_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier2, barrier1, yearbasis);                                       
                        break;

                    case "RKIKOP":                        
                            Premium = AP.RKIKOP_Binomial(spot, rf * 100, rd * 100, vol * 100, tenor * yearbasis, strike, barrier2, barrier1, yearbasis);                                          
                        break;

                    // Vanilla calls and puts inside the American branch reuse the Black-Scholes
                    // routine with percentage rates and vol but tenor left in the caller's units,
                    // not multiplied by yearbasis.
                    case "VANILLA CALL":
                    case "VANILLACALL":
                    case "CALL":                        
                            Premium = BSPricing.CalculateBSPremium(OptionType, spot, rd * 100, rf * 100, strike, tenor, vol * 100, barrier1, barrier2, "");                                     
                        break;

                    case "VANILLA PUT":
                    case "VANILLAPUT":
                    case "PUT":                      
                            Premium = BSPricing.CalculateBSPremium(OptionType, spot, rd * 100, rf * 100, strike, tenor, vol * 100, barrier1, barrier2, "");
                        break;

                }

            }

            return Premium;
        }



    }
}
