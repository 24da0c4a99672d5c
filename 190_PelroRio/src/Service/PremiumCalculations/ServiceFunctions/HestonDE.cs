/*
 * Calibrates the five parameters of a Heston stochastic-volatility model (kappa, theta, sigma, v0,
 * rho, in that order everywhere) to a grid of Black-Scholes target prices built from either FX
 * delta-quoted or equity strike-quoted volatility data. HestonCalibiration loads the surface
 * through DatabaseFunctions and turns it into strikes and targets. It then runs a
 * differential-evolution search over a random population, refines the best member with
 * Nelder_Mead, and stores the resulting string. Every candidate is scored by HestonObjFun, which
 * precomputes characteristic-function terms per quadrature node and maturity and prices each grid
 * point by weighted summation. The static flags digital and callsnputs switch the target and model
 * payoffs together, and static counters are shared by all instances and calls.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Numerics;


namespace PelroRio.Service.PremiumCalculations.ServiceFunctions
{
    public class HestonDE
    {
        public string logfilePath;
        /// <summary>
        /// When true, BSPrice targets and model prices both become Strike times a discounted
        /// probability, and HestonObjFun uses the single-term characteristic function. Being
        /// static, changing it affects every instance at once.
        /// </summary>
        public static bool digital = false;
        /// <summary>
        /// When true, any grid point with Strike above spot is priced as a put in BSPrice and in
        /// both quadrature pricers, and every other point as a call. When false, all points are
        /// calls. Target and model follow the same rule, so each error compares the same payoff.
        /// </summary>
        public static bool callsnputs = true;
        /// <summary>
        /// Index into the four node/weight lists packed in HestonCalibiration. HestonObjFun passes
        /// this static value on, so pricing reads list 3, the pair held in Abscissas and Weights.
        /// </summary>
        public static int Abscissa2use = 3;
        public Logger objLog;
        /// <summary>
        /// Incremented on every objective evaluation made through fevalSingleNM or fevalNelderMead.
        /// It is static, so the count keeps growing across calls and instances.
        /// </summary>
        public static int counterNM = 0;
        public static int maxfev = 25000;
        public static int noOfDims = 5;
        /// <summary>
        /// Evaluated once at type initialisation from noOfDims, giving 5 * 200 = 1000 Nelder-Mead
        /// iterations. Reassigning noOfDims later does not change it.
        /// </summary>
        public static int maxIterationNelderMead = noOfDims * 200;
        /// <summary>
        /// Sized at type initialisation to maxfev * 9 = 225000 doubles.
        /// </summary>
        public static double[] constrPar = new double[maxfev * 9];
        /// <summary>
        /// Set by fevalNelderMead: reset to 0 after a vertex meets the constraints, otherwise
        /// increased by one. It therefore holds the current run of consecutive out-of-constraint
        /// vertices, shared across instances.
        /// </summary>
        public static int breachcount = 0;
        private string _finalResult;

        /// <summary>
        /// Single generator behind RandomNum and RandomNorm. Every draw takes the lock on sync,
        /// because a Random instance is not built for concurrent calls.
        /// </summary>
        private static readonly Random U = new Random();
        private static readonly object sync = new object();
        /// <summary>
        /// Receives the stack trace when Logger construction fails in the constructor.
        /// </summary>
        StringBuilder strb = new StringBuilder();
        private bool compilerLog = true;
        /// <summary>
        /// Directory used by writeDebugLog; it is created on first write if missing.
        /// </summary>
        string _logfilePath = "C:/PELRORIO_SOA/PelroRioServiceLogs";
        public HestonDE()
        {
            try
            {
                // The logger directory is the parent directory of the LOG/ServiceLogPath entry
                // read from the INI file. Any failure here is caught and recorded in strb rather
                // than propagated, which leaves objLog null.
                objLog = new Logger("", "PRICING", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
            }
            catch (Exception ex)
            {
                strb.Append("Error in path : " + ex.StackTrace);
            }
        }
        /// <summary>
        /// NG is the number of generations and NP the population size. NP must be at least 4,
        /// because each trial picks three distinct members other than the current one, and the
        /// picking loop cannot finish otherwise. CR is the crossover probability compared against
        /// uniform draws, and F scales the difference vector. Returns the Nelder-Mead string: five
        /// parameters followed by their objective value.
        /// </summary>
        public string HestonCalibiration(int NG, int NP, double CR, double F, string StartValues, string AssetList, double S, double rf, double q, int ObjFun, string dayBasis, string FX_Equity)
        {
            try
            {
                HestonMonteCarloClass objHestonClass = new HestonMonteCarloClass();

                // S, StartValues and ObjFun are overwritten with fixed values, so the caller's
                // arguments for them have no effect. With S = 100, equity strikes below become
                // percentages of spot.
                S = 100.00;
                StartValues = "1.5,0.005,0.2,0.005,-0.5";
                writeDebugLog(DateTime.Now.ToString());
                // Hi and Lo bound each parameter in the order kappa, theta, sigma, v0, rho. The DE
                // stage keeps members strictly inside these bounds, while the Nelder-Mead checks
                // also accept the bound values themselves.
                string Hi = "20,2,2,2,0.999";
                string Lo = "0.001,0.001,0.001,0.001,-0.999";

                // FX strikes are defined by these deltas in percent. Divided by 100 they feed
                // Delta2Strike, where negative entries are inverted at 1 + Delta: -25 becomes
                // -0.25 and is inverted at probability 0.75.
                string paramEquity = "-10.0,-25.0,50.0,25.0,10.0";

                // ObjFun 3 selects absolute percentage differences in HestonObjFun. trap = 1
                // selects the reformulated branch in getF.
                ObjFun = 3;
                int trap = 1;

                string Abscissas = "0.04449,0.23453,0.57688,1.07245,1.72241,2.52834,3.49221,4.61646,5.90396,7.35813,8.98295,10.78300,12.76370,14.93136,17.29141,19.85856,22.62697,25.62952,28.87257,32.31925,36.13707,40.12562,44.48295,49.30764,54.21883,59.99925,65.90335,72.72158,80.17618,88.73772,98.82927,111.75141";

                string Weights = "0.11418711,0.26606522,0.41879314,0.57253285,0.72764879,0.88453672,1.04361888,1.20534927,1.37022134,1.53877726,1.71161935,1.88942406,2.07295934,2.26310663,2.46088907,2.66750813,2.88439209,3.11326133,3.35621769,3.61586986,3.89551304,4.19939410,4.53311498,4.90427029,5.32350097,5.80633321,6.37661467,7.07352658,7.96769351,9.20504033,11.16301309,15.39018042";

                string Laguerre128_points = "0.01438614699541966946,0.075803612023357124643,0.18631410205718717371,0.34596918099142909081,0.5548109375809155096,0.81289128411566884504,1.12027383500754014857,1.47703432992382706972,1.8832608263423947058,2.33905384964603417184,2.84452654275535906652,3.39980482744571194429,4.005027581758652017465,4.6603468355689084595,5.365927985585117014884,6.121950030804019789061,6.92860582937617305502,7.78610237786251743434,8.6946611139221679892,9.65451824355508072781,10.66592509412167555053,11.72914849447222507162,12.84447118364103057157,14.01219224969427464896,15.23262760046669784302,16.50611046808198959419,17.83299194932638742984,19.2136415841360666849,20.64844797466834951965,22.13781944765670440655,23.68218476300237610017,25.28199387183404153878,26.93771872757426494355,28.6498541538912921711,30.4189187737909429196,32.2454560045206658423,34.13003512342151647129,36.0732524103799732262,38.07573237310709319105,40.13812906211554576323,42.26112748298479417841,44.44544511431180607748,46.69183354065153941912,49.00108021077243695603,51.37401033270399452136,53.8114889183556604383,56.31442299196170823769,58.88376397828209029371,61.5205102883961426468,64.225710123101560167,67.0004645164193115968,69.8459306445583742864,72.7633254289745862563,75.7539294659399361927,78.8190913194114721995,81.9602322190601240044,85.1788512112189001997,88.4765308173946112217,91.8549432630493089312,95.3158573488317206071,98.8611460476135277169,102.4927949239165609634,106.2129114880468162055,110.0237356160309169604,113.9276511889716237111,117.9271991325732268357,122.025092070441621077,126.2242308447503875748,130.5277232067994132656,134.9389050402274075772,139.4613645542401567648,144.0989699772127241581,148.8559013977582494611,153.7366875479730306111,158.7462485117131044339,163.8899455825872328316,169.1736398100030245805,174.6037611823766267145,180.1873909402456961947,185.9323602396669714316,191.8473693722483291247,197.9421331021432574061,204.2275595670305077208,210.7159728615769433707,217.4213932720014810961,224.3598947888746081454,231.5500680251724842188,239.013629751314924468,246.7762409672484904573,254.868629257047430279,263.3281684691578931098,272.2011700240925368259,281.5463282838973887992,291.4401336163771072607,301.9858552516391536658,313.3295340040755243412,325.691263437026520002,339.4351019234496165352,355.2613118885341324725,374.9841128343426787049";
                string Weights128 = "0.03691993931454799388,0.08595134572592135414,0.135076347286164061381,0.18424069956500730764,0.23345144614128042173,0.28271984378164452167,0.33205787836021689684,0.38147778529045204778,0.4309919593063252144,0.48061294177471056237,0.53035342845405970598,0.580226284010330321332,0.63024455934702059952,0.68042151046961384158,0.7307706184501494199,0.781305610360941494962,0.83204048116806161709,0.88298951663000683595,0.93416731727546209064,0.98558882355173663771,1.03726934224870702305,1.08922457431477065947,1.14147064419276526085,1.19402413081576064363,1.24690210041551573765,1.30012214131052376576,1.3537024008562004064,1.40766162475714887766,1.46201919896081676326,1.51679519437351903811,1.57201041466404978256,1.62768644744729267957,1.68384571917076918104,1.7405115540613948851,1.79770823752838185465,1.85546108446184368636,1.91379651291594613787,1.97274212372123051027,2.03232678663398894965,2.09258073370242274113,2.15353566061109276363,2.21522483685843270335,2.27768322572867332656,2.34094761514158333505,2.40505676060352910278,2.470051541644530031759,2.53597513331185433503,2.6028731945055784434,2.6707940751905912135,2.739789044808971949,2.8099125445539948248,2.881222466561266527598,2.95378046353468113376,3.02765229286837076392,3.1029081999670272287,3.1796233462259930503,3.25787828803419159211,3.3377595142380357776,3.419360050791192654,3.5027801428613428801,3.588128026531003529,3.6755208044910610525,3.765085442879406033,3.856959909786280103,3.9512944800911229608,4.0482532364178323227,4.1480158023633278003,4.250779352118108237,4.3567609506193888102,4.4662002910728123141,4.5793629128737134861,4.6965440037720381601,4.8180729170850368744,4.944318569978877906,5.0756959352577231859,5.2126739008686592813,5.355784854381250651,5.505636462605158404,5.6629262718420661714,5.8284599707478626268,6.003174463730803805,6.188167341849450252,6.3847349787783325792,6.594422431373789659,6.819089767862676119,7.061001685002510824854,7.322950834095845009,7.6084310939560134731,7.921886848188608453,8.269081506624966265,8.657659858973927208,9.098038894522925819,9.604883556865494612,10.1996888715856386588,10.915617522724017676,11.807398502721247712,12.974134150910812392,14.621581064451786593,17.284739648085900132,23.171552338471030618";

                string Laguerre64_points = "0.01438614699541966946,0.075803612023357124643,0.18631410205718717371,0.34596918099142909081,0.5548109375809155096,0.81289128411566884504,1.12027383500754014857,1.47703432992382706972,1.8832608263423947058,2.33905384964603417184,2.84452654275535906652,3.39980482744571194429,4.005027581758652017465,4.6603468355689084595,5.365927985585117014884,6.121950030804019789061,6.92860582937617305502,7.78610237786251743434,8.6946611139221679892,9.65451824355508072781,10.66592509412167555053,11.72914849447222507162,12.84447118364103057157,14.01219224969427464896,15.23262760046669784302,16.50611046808198959419,17.83299194932638742984,19.2136415841360666849,20.64844797466834951965,22.13781944765670440655,23.68218476300237610017,25.28199387183404153878,26.93771872757426494355,28.6498541538912921711,30.4189187737909429196,32.2454560045206658423,34.13003512342151647129,36.0732524103799732262,38.07573237310709319105,40.13812906211554576323,42.26112748298479417841,44.44544511431180607748,46.69183354065153941912,49.00108021077243695603,51.37401033270399452136,53.8114889183556604383,56.31442299196170823769,58.88376397828209029371,61.5205102883961426468,64.225710123101560167,67.0004645164193115968,69.8459306445583742864,72.7633254289745862563,75.7539294659399361927,78.8190913194114721995,81.9602322190601240044,85.1788512112189001997,88.4765308173946112217,91.8549432630493089312,95.3158573488317206071,98.8611460476135277169,102.4927949239165609634,106.2129114880468162055,110.0237356160309169604";
                string Weights64 = "0.03691993931454799388,0.08595134572592135414,0.135076347286164061381,0.18424069956500730764,0.23345144614128042173,0.28271984378164452167,0.33205787836021689684,0.38147778529045204778,0.4309919593063252144,0.48061294177471056237,0.53035342845405970598,0.580226284010330321332,0.63024455934702059952,0.68042151046961384158,0.7307706184501494199,0.781305610360941494962,0.83204048116806161709,0.88298951663000683595,0.93416731727546209064,0.98558882355173663771,1.03726934224870702305,1.08922457431477065947,1.14147064419276526085,1.19402413081576064363,1.24690210041551573765,1.30012214131052376576,1.3537024008562004064,1.40766162475714887766,1.46201919896081676326,1.51679519437351903811,1.57201041466404978256,1.62768644744729267957,1.68384571917076918104,1.7405115540613948851,1.79770823752838185465,1.85546108446184368636,1.91379651291594613787,1.97274212372123051027,2.03232678663398894965,2.09258073370242274113,2.15353566061109276363,2.21522483685843270335,2.27768322572867332656,2.34094761514158333505,2.40505676060352910278,2.470051541644530031759,2.53597513331185433503,2.6028731945055784434,2.6707940751905912135,2.739789044808971949,2.8099125445539948248,2.881222466561266527598,2.95378046353468113376,3.02765229286837076392,3.1029081999670272287,3.1796233462259930503,3.25787828803419159211,3.3377595142380357776,3.419360050791192654,3.5027801428613428801,3.588128026531003529,3.6755208044910610525,3.765085442879406033,3.856959909786280103";

                string Laguerre32_points = "0.01438614699541966946,0.075803612023357124643,0.18631410205718717371,0.34596918099142909081,0.5548109375809155096,0.81289128411566884504,1.12027383500754014857,1.47703432992382706972,1.8832608263423947058,2.33905384964603417184,2.84452654275535906652,3.39980482744571194429,4.005027581758652017465,4.6603468355689084595,5.365927985585117014884,6.121950030804019789061,6.92860582937617305502,7.78610237786251743434,8.6946611139221679892,9.65451824355508072781,10.66592509412167555053,11.72914849447222507162,12.84447118364103057157,14.01219224969427464896,15.23262760046669784302,16.50611046808198959419,17.83299194932638742984,19.2136415841360666849,20.64844797466834951965,22.13781944765670440655,23.68218476300237610017,25.28199387183404153878";
                string Weights32 = "0.03691993931454799388,0.08595134572592135414,0.135076347286164061381,0.18424069956500730764,0.23345144614128042173,0.28271984378164452167,0.33205787836021689684,0.38147778529045204778,0.4309919593063252144,0.48061294177471056237,0.53035342845405970598,0.580226284010330321332,0.63024455934702059952,0.68042151046961384158,0.7307706184501494199,0.781305610360941494962,0.83204048116806161709,0.88298951663000683595,0.93416731727546209064,0.98558882355173663771,1.03726934224870702305,1.08922457431477065947,1.14147064419276526085,1.19402413081576064363,1.24690210041551573765,1.30012214131052376576,1.3537024008562004064,1.40766162475714887766,1.46201919896081676326,1.51679519437351903811,1.57201041466404978256,1.62768644744729267957";

                // The four node lists and their weights are packed so that one index selects a
                // matching pair. The pricers read node m and weight m from the same index, so each
                // pair must stay aligned in count and order.
                string[] AbscissasNWeightTxt = new string[4];
                string[] WeightsTxt = new string[4];

                AbscissasNWeightTxt[0] = Laguerre32_points;
                AbscissasNWeightTxt[1] = Laguerre64_points;
                AbscissasNWeightTxt[2] = Laguerre128_points;
                AbscissasNWeightTxt[3] = Abscissas;
                WeightsTxt[0] = Weights32;
                WeightsTxt[1] = Weights64;
                WeightsTxt[2] = Weights128;
                WeightsTxt[3] = Weights;

                // Volparam[strike, maturity] holds volatilities as decimals, Strikes holds the
                // matching strike levels, and StrikesinExcel the Black-Scholes targets.
                // qcurvetxtvalues is passed in the rate position and Tcurvetxtvalues in the
                // dividend position of BSPrice and Delta2Strike, with one entry per maturity.
                double[,] Volparam;
                double[,] Strikes;
                double[] Tcurvetxtvalues;
                double[] qcurvetxtvalues;
                double[,] StrikesinExcel;
                string TimeInYearsDupire;

                string MarketPriceEquityCalibration = "";
                string TimeInYears = "";

                DatabaseFunctions objDB = new DatabaseFunctions();

                Random random = new Random();
                int i;
                int CheckValue;

                if (FX_Equity.ToUpper() == "FX")
                {
                    DataTable dtvalues = objDB.VolData(AssetList);
                    List<double> listMatDays = new List<double>();
                    int count = 0;
                    int i1 = 0;
                    // The first pass keeps only maturities strictly between 25 and 400 days and
                    // appends days / dayBasis to TimeInYears; for example, 91 days with dayBasis
                    // 365 gives about 0.2493. The trailing comma is removed afterwards, which
                    // needs at least one kept maturity.
                    while (i1 < dtvalues.Rows.Count)
                    {
                        if (Convert.ToDouble(dtvalues.Rows[i1]["Maturity"]) > 25 && Convert.ToDouble(dtvalues.Rows[i1]["Maturity"]) < 400.00)
                        {
                            listMatDays.Add(Convert.ToDouble(dtvalues.Rows[i1]["Maturity"]));
                            TimeInYears += (listMatDays[count] / Convert.ToDouble(dayBasis)).ToString() + ",";
                            count++;
                            i1++;
                        }
                        else
                        {
                            i1++;
                        }
                    }
                    TimeInYears = TimeInYears.Remove(TimeInYears.Length - 1);

                    Volparam = new double[5, listMatDays.Count];
                    count = 0;
                    i1 = 0;

                    // The second pass walks the table again and fills one column per kept
                    // maturity, matching rows by equal day count in table order. Each row yields
                    // five vols, ATM alone or ATM plus one of the s10DP, s25DP, s25DC, s10DC
                    // columns, converted from percent: ATM 10.5 with s25DC 0.3 gives 0.108.
                    while (count < listMatDays.Count)
                    {

                        if (listMatDays[count] == Convert.ToDouble(dtvalues.Rows[i1]["Maturity"]))
                        {
                            Volparam[0, count] = (Convert.ToDouble(dtvalues.Rows[i1]["s10DP"]) + Convert.ToDouble(dtvalues.Rows[i1]["ATM"])) / 100;
                            Volparam[1, count] = (Convert.ToDouble(dtvalues.Rows[i1]["s25DP"]) + Convert.ToDouble(dtvalues.Rows[i1]["ATM"])) / 100;
                            Volparam[2, count] = (Convert.ToDouble(dtvalues.Rows[i1]["ATM"])) / 100;
                            Volparam[3, count] = (Convert.ToDouble(dtvalues.Rows[i1]["s25DC"]) + Convert.ToDouble(dtvalues.Rows[i1]["ATM"])) / 100;
                            Volparam[4, count] = (Convert.ToDouble(dtvalues.Rows[i1]["s10DC"]) + Convert.ToDouble(dtvalues.Rows[i1]["ATM"])) / 100;
                            count++;
                            i1++;
                        }

                        else
                        {
                            i1++;
                        }
                    }

                    string curveRateDays = "";
                    string curveRateValues = "";
                    // Curve days and values come back as comma strings through the ref arguments
                    // and are parsed to arrays. The strike loop indexes them by maturity, so each
                    // must have at least as many entries as there are maturities.
                    objDB.IrDataFetch(AssetList, listMatDays, ref curveRateDays, ref curveRateValues);

                    // Only sized here; the FX entries are filled by Delta2Strike in the pricing
                    // loop below.
                    Strikes = new double[paramEquity.Split(',').Length, TimeInYears.Split(',').Length];


                    Tcurvetxtvalues = curveRateDays.Split(',').Select(Convert.ToDouble).ToArray();
                    qcurvetxtvalues = curveRateValues.Split(',').Select(Convert.ToDouble).ToArray();
                }
                else
                {
                    DataTable DTEquityVols = objDB.GetVolPillarsFromCommonData();
                    // The loop stops at Count - 2 and skips row 0, so the first and last pillar
                    // rows are ignored. Each remaining Data_Value is read as a percentage of S;
                    // Data_Value 90 with S = 100 gives strike 90.
                    for (int p = 0; p < DTEquityVols.Rows.Count - 1; p++)
                    {
                        if (p != 0)
                        {
                            if (p == 1)
                            {
                                MarketPriceEquityCalibration = (Convert.ToDouble(DTEquityVols.Rows[p]["Data_Value"]) * S / 100).ToString();
                            }
                            else
                            {
                                MarketPriceEquityCalibration = MarketPriceEquityCalibration + "," + (Convert.ToDouble(DTEquityVols.Rows[p]["Data_Value"]) * S / 100).ToString();
                            }
                        }
                    }



                    // Maturities are requested with the fixed argument "240". TimeInYears holds
                    // year fractions for pricing, while TimeInYearsDupire keeps the raw day counts
                    // passed back to the vol query.
                    DataTable DTEquityMaturities = objDB.GetMaturities_ForDupire(AssetList, "240");
                    TimeInYears = "";
                    TimeInYearsDupire = "";
                    foreach (DataRow DR in DTEquityMaturities.Rows)
                    {
                        TimeInYears = TimeInYears + (Convert.ToDouble(DR["MaturityDays"]) / Convert.ToDouble(dayBasis)).ToString() + ",";
                        TimeInYearsDupire = TimeInYearsDupire + DR["MaturityDays"].ToString() + ",";
                    }
                    TimeInYears = TimeInYears.TrimEnd(',');                    
                    TimeInYearsDupire = TimeInYearsDupire.TrimEnd(',');


                    Volparam = new double[MarketPriceEquityCalibration.Split(',').Length, TimeInYears.Split(',').Length];



                    DataTable DTEquityVolOnly = null;
                    DTEquityVolOnly = objDB.GetEQVolFromDB_ForDupire12Point(AssetList, TimeInYearsDupire);

                    // After MaturityDays is removed, columns 1 to Count - 2 of each row are read
                    // as the vol for strike k - 1. Column order must therefore follow the pillar
                    // order used to build MarketPriceEquityCalibration.
                    DTEquityVolOnly.Columns.Remove("MaturityDays");

                    Strikes = new double[MarketPriceEquityCalibration.Split(',').Length, TimeInYears.Split(',').Length];
                    Tcurvetxtvalues = new double[TimeInYears.Split(',').Length];
                    qcurvetxtvalues = new double[TimeInYears.Split(',').Length];
                    for (int j = 0; j < DTEquityVolOnly.Rows.Count; j++)
                    {
                        for (int k = 1; k < DTEquityVolOnly.Columns.Count - 1; k++)
                        {
                            Volparam[k - 1, j] = Convert.ToDouble(DTEquityVolOnly.Rows[j][k]);
                            Strikes[k - 1, j] = Convert.ToDouble(MarketPriceEquityCalibration.Split(',')[k - 1]);
                        }
                        // Equity curves are flat: every maturity gets q in Tcurvetxtvalues
                        // (dividend position) and rf in qcurvetxtvalues (rate position).
                        Tcurvetxtvalues[j] = q;
                        qcurvetxtvalues[j] = rf;
                    }

                }

                                       
                 // Each grid point gets a Black-Scholes price from its own vol as the calibration
                 // target. For FX the strike is first derived from the delta, so strike and target
                 // share the same vol, rates and maturity.
                 StrikesinExcel = new double[Volparam.GetLength(0), Volparam.GetLength(1)];


                for (int j = 0; j < Volparam.GetLength(0); j++)
                {
                    for (int k = 0; k < Volparam.GetLength(1); k++)
                    {
                        if (FX_Equity.ToUpper() == "FX")
                        {
                            Strikes[j, k] = Delta2Strike(S, qcurvetxtvalues[k], Tcurvetxtvalues[k],
                               Convert.ToDouble(TimeInYears.Split(',')[k]), Volparam[j, k], Convert.ToDouble(paramEquity.Split(',')[j]) / 100);
                        }

                        StrikesinExcel[j, k] = BSPrice(Volparam[j, k], S, Strikes[j, k], Convert.ToDouble(TimeInYears.Split(',')[k]),
                             qcurvetxtvalues[k], Tcurvetxtvalues[k]);
                    }
                }




                // X0 holds the population column-wise as X0[parameter, member]. Each component is
                // start value times (1 + help), with help uniform in [-0.7, 0.7), redrawn until
                // strictly inside (Lo, Hi); kappa 1.5 lands in [0.45, 2.55). The -1 seed fails the
                // bound test for all five parameters, so each redraw loop runs at least once.
                double[,] X0 = new double[5, NP];
                double sigsetpercent = 0.7; // re-set this value to algebraically guarantee absence of negative variances
                for (int j = 0; j < NP; j++)
                {
                    for (int k = 0; k < 5; k++)
                    {
                        X0[k, j] = -1; // to pass if-then-else check by first feval
                        while (Convert.ToDouble(Lo.Split(',')[k]) >= X0[k, j] || X0[k, j] >= Convert.ToDouble(Hi.Split(',')[k]))
                        {
                            double help = 2.0 * (sigsetpercent * random.NextDouble()) - sigsetpercent;
                            X0[k, j] = Convert.ToDouble(StartValues.Split(',')[k]) * (1.0 + help);
                        }
                    }
                }




                // initalize random number array outside of DE loop to save time
                // (should have the same effect as separate initalization inside the DE loop)
                double[,,] vv = new double[5, NP, NG];
                // Indexed [parameter, member, generation]. One draw per component, member and
                // generation decides crossover, and that draw is reused unchanged if the trial for
                // that member has to be redrawn.
                for (int k = 0; k < 5; k++)
                {
                    for (int j = 0; j < NP; j++)
                    {
                        for (int g1 = 0; g1 < NG; g1++)
                        {
                            vv[k, j, g1] = random.NextDouble();
                        }
                    }
                }

                double[] x = new double[5];

                // Each generation visits every member in order and updates X0 in place. Members
                // later in the same generation can therefore already draw on vectors improved
                // earlier in it.
                for (i = 0; i < NG; i++)// more inner loop over each toute de force
                {
                    for (int j = 0; j < NP; j++)// inner loop over each row of the vector
                    {
                        for (int k = 0; k < 5; k++)
                        {
                            x[k] = X0[k, j];
                        }
                        double[] y = new double[] { -1, -1, -1, -1, -1 }; // to pass if-then-else check by first feval
                        
                        // The -1 seeds in y fall outside (Lo, Hi) for every parameter, so
                        // CheckValue starts at 0 and the trial loop always runs at least once.
                        CheckValue = 0;
                        for (int k = 0; k < 5; k++)
                        {
                            if (Convert.ToDouble(Lo.Split(',')[k]) < y[k] && y[k] < Convert.ToDouble(Hi.Split(',')[k]))
                            {
                                CheckValue++;
                            }
                        }

                        // repeat random scan until random param set for all components lie within hi/lo boundaries
                        while (CheckValue < 5)
                        { // 5 is the number of paramset x components
                            int[] ind = new int[] { -1, -1, -1 }; // required to pass while-loop first run
                            int picked = 0;
                            while (picked < 3)
                            // select 3 index randomly but not the j-th value
                            { // pick only three randomly to have CR and F independent from "number of x components"
                                // random.Next(NP) never returns -1, so the -1 seeds in ind never
                                // block a real index. The three picks end up distinct from each
                                // other and from j.
                                int indp1 = random.Next(NP);
                                if ((indp1 != j) && (!ind.Contains(indp1)))
                                {
                                    ind[picked] = indp1;
                                    picked++;
                                }
                            }
                            double[] x1 = new double[5];
                            double[] x2 = new double[5];
                            double[] x3 = new double[5];

                            for (int k = 0; k < 5; k++)
                            {
                                x1[k] = X0[k, ind[0]];
                                x2[k] = X0[k, ind[1]];
                                x3[k] = X0[k, ind[2]];
                            }

                            // l forces one component to come from the mutant, so the trial differs
                            // from x even when every vv draw exceeds CR. The mutant value is x1 +
                            // F*(x2 - x3); for example, 1.0 + 0.5*(2.0 - 1.6) = 1.2.
                            int l = random.Next(5);

                            for (int k = 0; k < 5; k++) // Very important for results
                            { // cycle through each component of row[j]+1 of matrix X0+1
                                if ((vv[k, j, i] <= CR) || (k == l))
                                { // k-th value is always inherited, see "l=randi"
                                    y[k] = x1[k] + F * (x2[k] - x3[k]);
                                }
                                else
                                {
                                    y[k] = x[k];
                                }
                            }
                            // Components are counted only when strictly inside the bounds. If any
                            // falls outside, the whole trial is rebuilt with new indices and a new
                            // l but the same vv draws.
                            CheckValue = 0;

                            for (int k = 0; k < 5; k++)
                            {
                                if (Convert.ToDouble(Lo.Split(',')[k]) < y[k] && y[k] < Convert.ToDouble(Hi.Split(',')[k]))
                                {
                                    CheckValue++;
                                }
                            }
                        }

                        // according to "x0(inherited from j)" and random param set "y(transformation)"
                        // Select Better Value x or y according to their objective function value
                       
                        double xfeval = HestonObjFun(x, S, qcurvetxtvalues, Tcurvetxtvalues, Strikes, TimeInYears, AbscissasNWeightTxt, WeightsTxt, trap, ObjFun, StrikesinExcel);
                       
                        // Greedy selection: the trial replaces member j only when its objective is
                        // strictly lower, and ties keep the current member. Each step costs two
                        // full objective evaluations.
                        if (HestonObjFun(y, S, qcurvetxtvalues, Tcurvetxtvalues, Strikes, TimeInYears, AbscissasNWeightTxt, WeightsTxt, trap, ObjFun, StrikesinExcel)
                            < xfeval)
                        {
                            for (int k = 0; k < 5; k++)
                            {
                                X0[k, j] = y[k];
                            }
                        }
                    }// inner loop over each row (j+1) (j=0 to NP)
                }

                // All members are rescored after the last generation. Min and IndexOf then select
                // the first member holding the lowest value.
                double[] Xbest = new double[5];
                double[] FxSWarm = new double[NP];
                for (int j = 0; j < NP; j++)
                {
                    for (int k = 0; k < 5; k++)
                    {
                        Xbest[k] = X0[k, j]; // reassign
                    }
                    FxSWarm[j] = HestonObjFun(Xbest, S, qcurvetxtvalues, Tcurvetxtvalues, Strikes, TimeInYears, AbscissasNWeightTxt, WeightsTxt, trap, ObjFun, StrikesinExcel);

                }
                double FxBest = FxSWarm.Min(); // Obtain min value for Feasable parameterset
                int Pos = (FxSWarm.ToList()).IndexOf(FxBest); // Minimum value for obj_fun

                // Serialises the winning member in parameter order as the comma string Nelder_Mead
                // parses.
                string X0Best1 = "";


                for (int k = 0; k < 5; k++)
                {

                    if (k == 0)
                    {
                        X0Best1 = X0[k, Pos].ToString();
                    }
                    else
                    {
                        X0Best1 = X0Best1 + "," + X0[k, Pos].ToString();
                    }
                }



                // Nelder-Mead starts from the DE winner and returns six comma-separated values,
                // the five parameters plus their objective. This six-value string is what is
                // stored and returned.
                X0Best1 = Nelder_Mead(X0Best1, 5, TimeInYears, Strikes, S,
                    qcurvetxtvalues, Tcurvetxtvalues, AbscissasNWeightTxt, WeightsTxt, trap, ObjFun,
                    StrikesinExcel, Hi, Lo);


                if (FX_Equity.ToUpper() == "FX")
                {
                    // The FX insert reports success through its bool, which is only logged. The
                    // equity insert's result is not checked.
                    if (objDB.InsertFXHestonParams(AssetList, X0Best1, "DE"))
                    {
                        objLog.LogInformationMessage("inserted sucessfully in table FX_HestonParams ");
                    }
                    else
                    {
                        objLog.LogInformationMessage("error while inserting in table FX_HestonParams ");
                    }
                }
                else
                {
                    objDB.InserEquityHestonParams(AssetList, X0Best1, "DE");

                }



                return X0Best1;
            }
            catch (Exception err)
            {
                // Any failure is logged and rethrown to the caller.
                objLog.LogInformationMessage("HestonCalibration function fails to execute ");
                throw err;
            }
            finally { }

        }
        /// <summary>
        /// Inverts a Black-Scholes delta to a strike around the forward Spot*exp((rf - q)*T):
        /// Strike = forward / exp((N^-1 - sigma*sqrt(T)/2)*sigma*sqrt(T)). Example with rf = q,
        /// Spot 100, T 1, sigma 0.1: Delta 0.25 gives N^-1 about -0.674 and strike about 107.5,
        /// while Delta -0.25 inverts 0.75 and gives about 93.9. NormalCDFInverse throws outside (0,
        /// 1), so Delta must be non-zero and strictly between -1 and 1.
        /// </summary>
        public double Delta2Strike(double Spot, double rf, double q, double T, double sigma, double Delta)
        {

            double sqrtT = Math.Sqrt(T);

            double scaledPriceRatio = Spot * Math.Exp((rf - q) * T);
            double Strike;
            double d1_Or_minus_d2;

            if (Delta >= 0)
            {
                d1_Or_minus_d2 = NormalCDFInverse(Delta);
                Strike = scaledPriceRatio / Math.Exp(((d1_Or_minus_d2 - 0.5 * sigma * sqrtT) * sigma * sqrtT));
            }
            else
            {
                d1_Or_minus_d2 = NormalCDFInverse(1.0 + Delta);
                Strike = scaledPriceRatio / Math.Exp(((d1_Or_minus_d2 - 0.5 * sigma * sqrtT) * sigma * sqrtT));
            }

            return Strike;
        }
        /// <summary>
        /// Evaluates one characteristic-function term divided by i*phi, without the strike factor:
        /// exp(C + D*v0 + i*phi*ln S)/(i*phi), with C built in fx and D in fy. d, g and the two
        /// factors Num1/Den1 arrive precomputed per node, and the strike is applied later as
        /// exp(-i*phi*ln K). trap == 0 uses g and exp(d*tau); any other trap uses 1/g, exp(-d*tau)
        /// and Den1, an algebraically equal form that keeps the complex logarithm on a continuous
        /// branch as tau grows. phi must be non-zero.
        /// </summary>
        public static Complex getF(double r, double q, double tau, double a, double sigma,
                                   double v0, double x0, double phi, int trap,
                                   Complex d, Complex g, Complex phitaui,
                                   Complex Num1, Complex Den1)
        {
 

            Complex i, f1, f2, f3, f4, f5, f6, f7, f8, f9, fv, fx, fy;
            i = new Complex(0, 1);
            if (trap == 0)
            {

                f1 = Complex.Exp(Complex.Multiply(d, tau));
                f2 = Complex.Multiply(g, f1);

                f3 = Complex.Subtract(1.0, f2);
                f4 = Complex.Subtract(1.0, g);
                f5 = Complex.Divide(f3, f4);
                f6 = Complex.Multiply(Convert.ToDouble(r - q), phitaui);
                f7 = Complex.Multiply(tau, Num1);
                f8 = Complex.Multiply(2, Complex.Log(f5));
                f9 = Complex.Subtract(f7, f8);

                fv = Complex.Multiply(a / (sigma * sigma), f9);
                fx = Complex.Add(f6, fv);

                f1 = Complex.Divide(Num1,
                    new Complex(sigma * sigma, 0));

                f2 = Complex.Exp(Complex.Multiply(d, tau));
                f3 = Complex.Subtract(1.0, f2);
                f4 = Complex.Multiply(f2, g);
                f5 = Complex.Subtract(1.0, f4);
                f6 = Complex.Divide(f3, f5);
                fy = Complex.Multiply(f1, f6);

            }
            else
            {

                Complex N2 = Complex.Divide(1.0, g);
                Complex N3 = Complex.Multiply(-1, d);

                f1 = Complex.Exp(Complex.Multiply(N3, tau));
                f2 = Complex.Multiply(N2, f1);

                f3 = Complex.Subtract(1.0, f2);
                f4 = Complex.Subtract(1.0, N2);
                f5 = Complex.Divide(f3, f4);
                f6 = Complex.Multiply(Convert.ToDouble(r - q), phitaui);
                f7 = Complex.Multiply(tau, Den1);
                f8 = Complex.Multiply(2, Complex.Log(f5));
                f9 = Complex.Subtract(f7, f8);

                fv = Complex.Multiply(a / (sigma * sigma), f9);
                fx = Complex.Add(f6, fv);

                f1 = Complex.Divide(Den1,
                    new Complex(sigma * sigma, 0));

                f2 = Complex.Exp(Complex.Multiply(N3, tau));
                f3 = Complex.Subtract(1.0, f2);
                f4 = Complex.Multiply(f2, N2);
                f5 = Complex.Subtract(1.0, f4);
                f6 = Complex.Divide(f3, f5);
                fy = Complex.Multiply(f1, f6);

            }
            Complex fs = Complex.Multiply(fy, v0);

            Complex fw = Complex.Multiply(phi * x0, i);

            Complex fl = Complex.Add(fx, fs);
            Complex fk = Complex.Add(fl, fw);

            Complex fm = Complex.Exp(fk);
            Complex fo = Complex.Divide(fm,
                                Complex.Multiply(i, phi));


            return fo;

        }
        /// <summary>
        /// Computes the characteristic function terms of both probabilities
        /// for every abscissa and maturity.
        /// </summary>
        public static Complex[,,] getCharateristicFunc(double[] Params, double S, double[] rf, double[] q, string T, string[] Abscissas,
                                   string[] Weights, int trap, int Abscissa2use)
        {


            // The result is [node, maturity, term]. Term 0 uses u = 0.5 and b = kappa - rho*sigma;
            // term 1 uses u = -0.5 and b = kappa. The first dimension is sized from list 2 while
            // the loop walks list Abscissa2use, so the selected list must not be longer than list
            // 2.
            Complex[,,] CharateristicFunc = new Complex[Abscissas[2].Split(',').Length, T.Split(',').Length, 2];

            double kappa = Params[0];
            double theta = Params[1];
            double sigma = Params[2];
            double v0 = Params[3];
            double rho = Params[4];

            double x0 = Math.Log(S);
            double a = kappa * theta;
            double umax = 0.5;
            double b;
            double u;

            b = kappa - rho * sigma * 1.0;
            u = -0.5;

            double phitai = kappa;
            Complex muj, r1, r2, r3, r4, beta, beta2, d, r5, r6, g, Num1, Den1;

            for (int i = 0; i < Abscissas[Abscissa2use].Split(',').Length; i++)
            {
                double phi = Convert.ToDouble(Abscissas[Abscissa2use].Split(',')[i]);

                // For each node phi, d = sqrt((rho*sigma*i*phi - b)^2 - sigma^2*(2*u*i*phi -
                // phi^2)), and g = (b - rho*sigma*i*phi + d)/(b - rho*sigma*i*phi - d). These
                // values depend on phi but not on tau, so they are built once per node and reused
                // for every maturity.
                muj = Complex.Multiply(rho * sigma, new Complex(0, phi));
                r1 = new Complex(0, 2.0 * (umax) * phi);
                r2 = Complex.Subtract(r1, phi * phi);
                r3 = Complex.Multiply(sigma * sigma, r2);
                r4 = Complex.Pow((Complex.Subtract(muj, b)), 2);
                beta = Complex.Subtract(r4, r3);

                r1 = new Complex(0, 2.0 * (u) * phi);
                r2 = Complex.Subtract(r1, phi * phi);
                r3 = Complex.Multiply(sigma * sigma, r2);
                r4 = Complex.Pow((Complex.Subtract(muj, phitai)), 2);
                beta2 = Complex.Subtract(r4, r3);

                d = Complex.Pow(beta, 0.5);
                r3 = Complex.Add(b, d);
                Num1 = Complex.Subtract(r3, muj);
                r3 = Complex.Subtract(b, d);
                Den1 = Complex.Subtract(r3, muj);
                r6 = Complex.Divide(Num1, Den1);

                d = Complex.Pow(beta2, 0.5);
                r3 = Complex.Add(phitai, d);
                r5 = Complex.Subtract(r3, muj);
                r3 = Complex.Subtract(phitai, d);
                r4 = Complex.Subtract(r3, muj);
                g = Complex.Divide(r5, r4);

                for (int j = 0; j < T.Split(',').Length; j++)
                {
                    double tau = Convert.ToDouble(T.Split(',')[j]);

                    Complex phitaui = new Complex(0, phi * tau);

                    // Term 0 gets the d built from beta, recomputed here by the same square root,
                    // plus its ratio and the Num1/Den1 factors. Term 1 below gets the beta2
                    // counterparts.
                    CharateristicFunc[i, j, 0] = getF(rf[j], q[j], tau, a, sigma,
                                            v0, x0, phi, trap,
                                            Complex.Pow(beta, 0.5), r6, phitaui, Num1, Den1);



                    CharateristicFunc[i, j, 1] = getF(rf[j], q[j], tau, a, sigma,
                                            v0, x0, phi, trap,
                                            Complex.Pow(beta2, 0.5), g, phitaui, r5, r4);
                }
            }
            return CharateristicFunc;
        }

        public static Complex[,] getCharateristicFuncDigital(double[] Params, double S, double[] rf, double[] q, string T, string[] Abscissas,
                                   string[] Weights, int trap, int Abscissa2use)
        {


            // Builds only the u = -0.5, b = kappa term of getCharateristicFunc, as a [node,
            // maturity] array, because the digital pricer needs a single probability.
            Complex[,] CharateristicFunc = new Complex[Abscissas[Abscissa2use].Split(',').Length, T.Split(',').Length];

            double kappa = Params[0];
            double theta = Params[1];
            double sigma = Params[2];
            double v0 = Params[3];
            double rho = Params[4];

            double x0 = Math.Log(S);
            double a = kappa * theta;

            double u = -0.5;
            double phitai = kappa;

            Complex muj, r1, r2, r3, r4, beta;
            Complex d, r5, r6;

            for (int i = 0; i < Abscissas[Abscissa2use].Split(',').Length; i++)
            {
                double phi = Convert.ToDouble(Abscissas[Abscissa2use].Split(',')[i]);

                muj = Complex.Multiply(rho * sigma, new Complex(0, phi));
                r1 = new Complex(0, 2.0 * (u) * phi);
                r2 = Complex.Subtract(r1, phi * phi);
                r3 = Complex.Multiply(sigma * sigma, r2);
                r4 = Complex.Pow((Complex.Subtract(muj, phitai)), 2);
                beta = Complex.Subtract(r4, r3);

                d = Complex.Pow(beta, 0.5);
                r3 = Complex.Add(phitai, d);
                r5 = Complex.Subtract(r3, muj);
                r3 = Complex.Subtract(phitai, d);
                r4 = Complex.Subtract(r3, muj);
                r6 = Complex.Divide(r5, r4);


                for (int j = 0; j < T.Split(',').Length; j++)
                {
                    double tau = Convert.ToDouble(T.Split(',')[j]);

                    Complex phitaui = new Complex(0, phi * tau);

                    CharateristicFunc[i, j] = getF(rf[j], q[j], tau, a, sigma,
                                            v0, x0, phi, trap,
                                            Complex.Pow(beta, 0.5), r6, phitaui, r5, r4);

                }
            }
            return CharateristicFunc;
        }
        /// <summary>
        /// Objective function of the calibration: compares model prices with market prices
        /// over all strikes and maturities.
        /// </summary>
        public  double HestonObjFun(double[] Params, double S, double[] rf, double[] q, double[,] K, string T, string[] Abscissas,
                           string[] Weights, int trap, int ObjFun, double[,] MktPrice)
        {

            int nStrikes = K.GetLength(0);
            int nMat = K.GetLength(1);
            int i, j;

            double[,] ObjFunValue = new double[nStrikes, nMat];
            double Strike, VegaBSright, HestonPiceValue;

            // Both arrays are allocated, but only the one matching digital is filled. The terms do
            // not depend on strike, so one call covers the whole grid, and each strike only adds
            // exp(-i*phi*ln K) inside the pricer.
            Complex[,] digitalpnum = new Complex[Abscissas[Abscissa2use].Split(',').Length, T.Split(',').Length];

            Complex[,,] Pnum = new Complex[Abscissas[Abscissa2use].Split(',').Length, T.Split(',').Length, 2];
            if (digital)
            {
                digitalpnum = getCharateristicFuncDigital(Params, S, rf, q, T, Abscissas, Weights, trap, Abscissa2use);



            }
            else
            {
                Pnum = getCharateristicFunc(Params, S, rf, q, T, Abscissas, Weights, trap, Abscissa2use);
            }
            

            double sterr = 0;

            for (i = 0; i < nStrikes; i++)
            {
                for (j = 0; j < nMat; j++)
                {
                    Strike = K[i, j];
                    double TTM = Convert.ToDouble(T.Split(',')[j]);
                    VegaBSright = MktPrice[i, j];

                    if (digital)
                    {
                        HestonPiceValue = HestonPriceGaussLaguerreDigital(Params, TTM, Strike, S, rf[j], q[j], Abscissas,
                            Weights, j, digitalpnum, Abscissa2use);
                    }
                    else
                    {
                        HestonPiceValue = HestonPriceGaussLaguerre(Params, TTM, Strike, S, rf[j], q[j], Abscissas,
                            Weights, j, Pnum, Abscissa2use);
                    }

                    // Example with target 5.0 and model 4.8: mode 1 adds 0.04, mode 2 adds 0.008,
                    // mode 3 adds 0.04. A zero target makes modes 2 and 3 divide by zero. Any
                    // other ObjFun adds nothing, so admissible parameters score 0.
                    if (ObjFun == 1)
                    {
                        // squared differences
                        ObjFunValue[i, j] = (VegaBSright - HestonPiceValue) * (VegaBSright - HestonPiceValue);
                        sterr = sterr + ObjFunValue[i, j];
                    }
                    else if (ObjFun == 2)
                    {
                        // squared percentage differences
                        ObjFunValue[i, j] = (VegaBSright - HestonPiceValue) * (VegaBSright - HestonPiceValue) / VegaBSright;
                        sterr = sterr + ObjFunValue[i, j];
                    }
                    else if (ObjFun == 3)
                    {
                        // absolute percentage differences
                        ObjFunValue[i, j] = Math.Abs(VegaBSright - HestonPiceValue) / VegaBSright;
                        sterr = sterr + ObjFunValue[i, j];
                    }

                }//END looop TTM

            } // END looop strikes
            double kappa = Params[0];
            double theta = Params[1];
            double sigma = Params[2];
            double v0 = Params[3];
            double rho = Params[4];
            // Returns 1E100 in place of the mean error when kappa, theta, sigma or v0 is at most
            // 0.0005, or |rho| is at least 0.9995; all prices are still computed first. Otherwise
            // it returns the sum over the number of grid points, so a total of 0.6 over 5 strikes
            // and 6 maturities gives 0.02.
            double epsilon = 0.0005;
            // private function to deal with parameter values that are out of bound because N-M is not constraint optimization algo
            if ((kappa <= epsilon) ||
               (theta <= epsilon) ||
               (sigma <= epsilon) ||
               (v0 <= epsilon) ||
               (Math.Abs(rho) >= 1.0 - epsilon))
            {
                return 1E100;
            }
            else
            {
                return sterr / (nMat * nStrikes);
            }

        }
        /// <summary>
        /// Prices an option by Gauss-Laguerre quadrature of the precomputed characteristic function.
        /// </summary>
        public double HestonPriceGaussLaguerre(double[] Params, double T, double Strike, double S, double r, double q,
                                       string[] Abscissas, string[] Weights, int T_index, Complex[,,] CharateristicFunc, int Abscissa2use)

        {
            Complex i = new Complex(0, 1);

            // Each probability is 0.5 + (1/pi) times the sum over nodes of weight times the real
            // part of the stored term times exp(-i*phi*ln K). T_index selects the maturity column
            // of the precomputed array.
            int n = Weights[Abscissa2use].Split(',').Length;

            double phi;
            double weight;
            double[] p1 = new double[n];
            double[] p2 = new double[n];


            for (int m = 0; m < n; m++)
            {
                phi = Convert.ToDouble(Abscissas[Abscissa2use].Split(',')[m]);
                weight = Convert.ToDouble(Weights[Abscissa2use].Split(',')[m]);

                Complex t1, t2;
                Complex u = Complex.Multiply(-1.0 * Math.Log(Strike) * phi, i);
                t1 = Complex.Multiply(CharateristicFunc[m, T_index, 0],
                    Complex.Exp(u));
                t2 = Complex.Multiply(CharateristicFunc[m, T_index, 1],
                   Complex.Exp(u));
                p1[m] = Convert.ToDouble(t1.Real) * weight;
                p2[m] = Convert.ToDouble(t2.Real) * weight;

            }

            double P1sum = p1.Sum();
            double P2sum = p2.Sum();

            double P1 = 0.5 + (1 / Math.PI) * P1sum;
            double P2 = 0.5 + (1 / Math.PI) * P2sum;

            // The probabilities are clamped into (0, 1), so quadrature error cannot produce a
            // negative or above-one probability.
            if (P1 >= 1)
            {
                P1 = 0.9999999999;
            }

            if (P1 <= 0)
            {
                P1 = 0.0000000001;
            }

            if (P2 >= 1)
            {
                P2 = 0.9999999999;
            }

            if (P2 <= 0)
            {
                P2 = 0.0000000001;
            }

            // Strike above spot with callsnputs gives the put K*e^(-rT)*(1 - P2) - S*e^(-qT)*(1 -
            // P1). Otherwise it gives the call S*e^(-qT)*P1 - K*e^(-rT)*P2. BSPrice applies the
            // same split.
            if (callsnputs == true && Strike > S)
            {
                return Strike * Math.Exp(-1 * r * T) * (1 - P2) - S * Math.Exp(-1 * q * T) * (1 - P1);
            }
            else
            {
                return S * Math.Exp(-1 * q * T) * P1 - Strike * Math.Exp(-1 * r * T) * P2;
            }
        }

        public static double HestonPriceGaussLaguerreDigital(double[] Params, double T, double Strike, double S, double r, double q,
                               string[] Abscissas, string[] Weights, int T_index, Complex[,] CharateristicFunc, int Abscissa2use)
        {
            // Uses the single term from getCharateristicFuncDigital and pays Strike times the
            // discounted probability, or its complement on the put side. This mirrors the digital
            // branch of BSPrice, which uses N(d2) and N(-d2).
            int n = Weights[Abscissa2use].Split(',').Length;

            Complex i = new Complex(0, 1);

            double phi;
            double weight;
            double[] p1 = new double[n];


            for (int m = 0; m < n; m++)
            {

                phi = Convert.ToDouble(Abscissas[Abscissa2use].Split(',')[m]);
                weight = Convert.ToDouble(Weights[Abscissa2use].Split(',')[m]);

                Complex t1;
                Complex u = Complex.Multiply(-1.0 * Math.Log(Strike) * phi, i);
                t1 = Complex.Multiply(CharateristicFunc[m, T_index],
                    Complex.Exp(u));

                p1[m] = Convert.ToDouble(t1.Real) * weight;

            }

            double P1sum = p1.Sum();

            double P1 = 0.5 + (1 / Math.PI) * P1sum;

            if (P1 >= 1)
            {
                P1 = 0.9999999999;
            }

            if (P1 <= 0)
            {
                P1 = 0.0000000001;
            }

            if (callsnputs == true && Strike > S)
            {
                return Strike * Math.Exp(-1 * r * T) * (1 - P1);
            }
            else
            {
                return Strike * Math.Exp(-1 * r * T) * P1;
            }
        }

        /// <summary>
        /// Computes one integrand value for a single node without precomputation. Pnum 1 uses u =
        /// 0.5 and b = kappa - rho*sigma; any other value uses u = -0.5 and b = kappa. It follows
        /// the same trap choice as getF and returns the real part of exp(-i*phi*ln K)*f/(i*phi).
        /// </summary>
        public double HestonProb(double phi, double[] Params, double tau, double Strike, double S, double r, double q,
                         int Pnum, int trap)
        {
            double kappa = Params[0];
            double theta = Params[1];
            double sigma = Params[2];
            double v0 = Params[3];
            double rho = Params[4];

            double x0 = Math.Log(S);
            double a = kappa * theta;

            double b;
            double u;
            if (Pnum == 1)
            {
                u = 0.5;
                b = kappa - rho * sigma;
            }
            else
            {
                u = -0.5;
                b = kappa;
            }

            Complex i = new Complex(0, 1), muj, r1, r2, r3, r4, rad, Num1, Den1;
            Complex phitaui = new Complex(0, phi * tau);

            muj = Complex.Multiply(rho * sigma, Complex.Multiply(i, phi));
            r1 = new Complex(0, 2.0 * (u) * phi);
            r2 = Complex.Subtract(r1, phi * phi);
            r3 = Complex.Multiply((sigma * sigma), r2);
            r4 = Complex.Pow((Complex.Subtract(muj, b)), 2);

            rad = Complex.Pow(Complex.Subtract(r4, r3), 0.5);
            r3 = Complex.Add(b, rad);
            Num1 = Complex.Subtract(r3, muj);
            r3 = Complex.Subtract(b, rad);
            Den1 = Complex.Subtract(r3, muj);
            Complex g = Complex.Divide(Num1, Den1);

            Complex df, f1, f2, f3, f4, f5, f6, f7, f8, N1, fv, fx, fy,
               N2;
            if (trap == 0)
            {

                df = Complex.Exp(Complex.Multiply(rad, tau));
                f1 = Complex.Multiply(g, df);

                f2 = Complex.Subtract(1, f1);
                f3 = Complex.Subtract(1, g);
                f4 = Complex.Divide(f2, f3);
                f5 = Complex.Multiply(Convert.ToDouble(r - q), phitaui);
                f6 = Complex.Multiply(tau, Num1);
                f7 = Complex.Multiply(2, Complex.Log(f4));
                f8 = Complex.Subtract(f6, f7);
                fv = Complex.Multiply((a / (sigma * sigma)), f8);
                fx = Complex.Add(f5, fv);

                f1 = Complex.Divide(Num1, new Complex(sigma * sigma, 0));

                df = Complex.Exp(Complex.Multiply(rad, tau));
                f2 = Complex.Subtract(1, df);
                f3 = Complex.Multiply(df, g);
                f4 = Complex.Subtract(1, f3);
                f5 = Complex.Divide(f2, f4);
                fy = Complex.Multiply(f1, f5);
            }
            else
            {

                N1 = Complex.Divide(1, g);
                N2 = Complex.Multiply(-1, rad);

                df = Complex.Exp(Complex.Multiply(N2, tau));
                f1 = Complex.Multiply(N1, df);

                f2 = Complex.Subtract(1, f1);
                f3 = Complex.Subtract(1, N1);
                f4 = Complex.Divide(f2, f3);
                f5 = Complex.Multiply(Convert.ToDouble(r - q), phitaui);
                f6 = Complex.Multiply(tau, Den1);
                f7 = Complex.Multiply(2, Complex.Log(f4));
                f8 = Complex.Subtract(f6, f7);
                fv = Complex.Multiply((a / (sigma * sigma)), f8);
                fx = Complex.Add(f5, fv);

                f1 = Complex.Divide(Den1, new Complex(sigma * sigma, 0));

                df = Complex.Exp(Complex.Multiply(N2, tau));
                f2 = Complex.Subtract(1, df);
                f3 = Complex.Multiply(df, N1);
                f4 = Complex.Subtract(1, f3);
                f5 = Complex.Divide(f2, f4);
                fy = Complex.Multiply(f1, f5);
            }

            Complex f_s = Complex.Multiply(fy, (v0));

            Complex fw = Complex.Multiply(phi * x0, i);

            Complex f_l = Complex.Add(fx, f_s);
            Complex f_k = Complex.Add(f_l, fw);

            Complex f_m = Complex.Exp(f_k);

            Complex int1 = Complex.Divide(Complex.Multiply(Complex.Exp(Complex.Multiply(-1.0
                * Math.Log(Strike) * phi, i)), f_m), Complex.Multiply(i, phi));

            return Convert.ToDouble(int1.Real);
        }
        /// <summary>
        /// Black-Scholes with continuous dividend Dividend. Example: sigma 0.2, Spot = Strike =
        /// 100, time 1, zero rates give d1 = 0.1 and d2 = -0.1, and a call of 100*(0.5398 -
        /// 0.4602), about 7.97. sigma or time of zero divides by zero in d1.
        /// </summary>
        public double BSPrice(double sigma, double Spot, double Strike, double time, double RiskFreeRate, double Dividend)
        {
            {
                double sigmaSq = sigma * sigma;
                double d1 = (Math.Log(Spot / Strike) + (RiskFreeRate - Dividend + sigmaSq / 2) * time) / (sigma * Math.Sqrt(time));
                double d2 = d1 - sigma * Math.Sqrt(time);

                if (digital)
                {
                    if (callsnputs && Strike > Spot)
                    {
                        return Strike * Math.Exp(-1 * RiskFreeRate * time) * CND(-d2);
                    }
                    else
                    {
                        return Strike * Math.Exp(-1 * RiskFreeRate * time) * CND(d2);
                    }
                }
                else
                {
                    if (callsnputs == true && Strike > Spot)
                    {
                        return Strike * Math.Exp(-1 * RiskFreeRate * time) * CND(-d2) - Spot * Math.Exp(-1 * Dividend * time) * CND(-d1);
                    }
                    else
                    {
                        return Spot * Math.Exp(-1 * Dividend * time) * CND(d1) - Strike * Math.Exp(-1 * RiskFreeRate * time) * CND(d2);
                    }
                }
            }
        }
        /// <summary>
        /// Polynomial approximation of the standard normal CDF in t = 1/(1 + 0.2316419*|d|). For d
        /// &gt;= 0 it returns 1 minus the polynomial times the normal density. For d &lt; 0 it
        /// returns that tail term, since N(d) = 1 - N(|d|). d = 0.1 gives about 0.5398.
        /// </summary>
        public static double CND(double d)
        {
            if (d >= 0)
            {
                return 1.0 - (1.330274429 * Math.Pow((1.0 / (1.0 + 0.2316419 * Math.Abs(d))), 5.0) - 1.821255978 * Math.Pow((1.0 / (1.0 + 0.2316419 * Math.Abs(d))), 4.0) + 1.781477937 * Math.Pow((1.0 / (1.0 + 0.2316419 * Math.Abs(d))), 3.0) - 0.356563782 * Math.Pow((1.0 / (1.0 + 0.2316419 * Math.Abs(d))), 2.0) + 0.319381530 * ((1.0 / (1.0 + 0.2316419 * Math.Abs(d))))) / Math.Sqrt(2 * Math.PI) * Math.Exp(-0.5 * d * d);
            }
            else
            {
                return 1.0 - (1.0 - (1.330274429 * Math.Pow((1.0 / (1.0 + 0.2316419 * Math.Abs(d))), 5.0) - 1.821255978 * Math.Pow((1.0 / (1.0 + 0.2316419 * Math.Abs(d))), 4.0) + 1.781477937 * Math.Pow((1.0 / (1.0 + 0.2316419 * Math.Abs(d))), 3.0) - 0.356563782 * Math.Pow((1.0 / (1.0 + 0.2316419 * Math.Abs(d))), 2.0) + 0.319381530 * ((1.0 / (1.0 + 0.2316419 * Math.Abs(d))))) / Math.Sqrt(2 * Math.PI) * Math.Exp(-0.5 * d * d));
            }
        }

        /// <summary>
        /// Normal CDF through an approximation of erf: x is scaled by 1/sqrt(2), erf(|x|) is
        /// approximated, the sign is restored, and 0.5*(1 + erf) is returned. At x = 0 the five
        /// coefficients sum to about 1, so y is about 0 and the result about 0.5.
        /// </summary>
        public double Phi(double x)
        {
            // constants
            double a1 = 0.254829592;
            double a2 = -0.284496736;
            double a3 = 1.421413741;
            double a4 = -1.453152027;
            double a5 = 1.061405429;
            double p = 0.3275911;

            // Save the sign of x
            int sign = 1;
            if (x < 0)
                sign = -1;
            x = Math.Abs(x) / Math.Sqrt(2.0);

            // A&S formula 7.1.26
            double t = 1.0 / (1.0 + p * x);
            double y = 1.0 - (((((a5 * t + a4) * t) + a3) * t + a2) * t + a1) * t * Math.Exp(-x * x);

            return 0.5 * (1.0 + sign * y);
        }


        /// <summary>
        /// Refines a comma-separated start point by Nelder-Mead over noOfDims + 1 vertices. vMatrix
        /// holds the vertices as rows; fMatrix column 0 holds their objective values and column 1
        /// their row numbers. After every sort, vMatrix is reordered so that row 0 is the best
        /// vertex and row noOfDims the worst. Out-of-constraint trial points score 1.0e+10 instead
        /// of being evaluated.
        /// </summary>
        public string Nelder_Mead(string x, int noOfDims, string Mats, double[,] Strikes, double S,
            double[] rf, double[] q, string[] Abscissas, string[] Weights, int trap, int ObjFun,
           double[,] MktPrice, string Hi, string Lo)
        {
            double[] X0 = new double[5];
            X0 = Array.ConvertAll(x.Split(','), double.Parse);

            double[] sumv = new double[noOfDims];

            double[] xbar = new double[noOfDims];
            double[] xebar = new double[noOfDims];
            double[] xcbar = new double[noOfDims];
            double[] xhbar = new double[noOfDims];

            double alpha = 1.0; // reflection parameter
            double gamma = 2.0; // expansion parameter
            double rhok = 0.5; // contraction parameter
            double sigma = 0.5; // shrink parameter
            double[,] vMatrix = new double[noOfDims + 1, noOfDims];
            double[,] fMatrix = new double[noOfDims + 1, 2];

            double xfeval = 0;
            double fbarf = 0;
            double xefeval = 0;
            double xcfeval = 0;
            double xhfeval = 0;

            double p3 = 0.05,// perturbatation of the initial guess (5% default here)
                p4 = 0.00025;// size of the initial simplex (distance between vertices)

            for (int j = 0; j < noOfDims; j++)
            {
                vMatrix[0, j] = X0[j];
            }

            // Column 1 starts as the row number, so sorting fMatrix records where each value came
            // from.
            for (int i = 0; i <= noOfDims; i++)
            {
                fMatrix[i, 1] = i;
            }
            fMatrix[0, 0] = fevalNelderMead(vMatrix, 0, S, rf, q, Strikes, Mats, Abscissas, Weights, trap, ObjFun,
                MktPrice, Hi, Lo);

            // Each extra vertex scales every non-zero component by a factor in [0.95, 1.05): 0.2
            // becomes a value in [0.19, 0.21). Zero components become a value in [-0.00025,
            // 0.00025).
            for (int i = 0; i < noOfDims; i++)
            {
                for (int k = 0; k < noOfDims; k++)
                {
                    if (X0[k] != 0)
                    {
                        vMatrix[i + 1, k] = (1.0 + p3 * ((RandomNum(0, 2)) - 1.0)) * X0[k];
                    }
                    else
                    {
                        vMatrix[i + 1, k] = (p4 * ((RandomNum(0, 2)) - 1.0));
                    }
                }
                fMatrix[i + 1, 0] = fevalNelderMead(vMatrix, i + 1, S, rf, q, Strikes, Mats, Abscissas, Weights, trap,
                    ObjFun, MktPrice, Hi, Lo);
            }

            // Sorts values with their row numbers, then copies vertices into that order through
            // v1. Copying straight into vMatrix would overwrite rows before they are read.
            sort_by_marks(ref fMatrix);

            double[,] v1 = new double[noOfDims + 1, noOfDims];
            for (int i = 0; i < (noOfDims + 1); i++)
            {

                for (int k = 0; k < noOfDims; k++)
                {
                    v1[i, k] = vMatrix[Convert.ToInt32(fMatrix[i, 1]), k];
                }

            }

            for (int i = 0; i < noOfDims + 1; i++)
            {

                for (int k = 0; k < noOfDims; k++)
                {
                    vMatrix[i, k] = v1[i, k];
                }

            }



            int itercount = 1;
            double check, fhf, fef;
            // Runs until the worst-minus-best spread is at most 1.0E-07 or the iteration cap is
            // reached. The fixed indices 4 and 5 for second-worst and worst assume noOfDims is 5.
            while (itercount < maxIterationNelderMead && fMatrix[5, 0] - fMatrix[0, 0] > 1.0E-07)
            {
                check = fMatrix[0, 0];
                fhf = fMatrix[4, 0];
                fef = fMatrix[5, 0];


                // xbar is the centroid of every vertex except the worst, and xebar its reflection
                // away from the worst. fMatrix row numbers are reset to 0..noOfDims because
                // vMatrix is already in sorted order.
                for (int i = 0; i < noOfDims; i++)
                {
                    sumv[i] = 0;

                    for (int j = 0; j < noOfDims; j++)
                    {
                        sumv[i] = vMatrix[j, i] + sumv[i];
                    }

                    xbar[i] = sumv[i] / noOfDims;
                    xebar[i] = xbar[i] + alpha * (xbar[i] - vMatrix[noOfDims, i]);
                    fMatrix[i, 1] = i;
                }
                fMatrix[noOfDims, 1] = noOfDims;

                // The reflected point is evaluated only if it passes bounds and the Feller test;
                // otherwise it scores 1.0e+10.
                if (constraintsin(xebar, Hi, Lo))
                {
                    xefeval = fevalSingleNM(xebar, S, rf, q, Strikes, Mats, Abscissas, Weights, trap, ObjFun,
                    MktPrice);
                }
                else
                {
                    xefeval = 1.0e+10;
                }
                fbarf = 0;


                // A reflection no better than the best but better than the second-worst is
                // accepted. xbar is reused from here on to hold the accepted point.
                if (xefeval >= check && xefeval < fhf)
                {
                    for (int i = 0; i < noOfDims; i++)
                    {

                        xbar[i] = xebar[i];
                    }
                    xfeval = xefeval;
                }
                else if (xefeval < check)
                {
                    // When the reflection beats the best, the expansion xbar + 2*(xebar - xbar) is
                    // tried, and the better of the two is kept.
                    for (int i = 0; i < noOfDims; i++)
                    {
                        xcbar[i] = xbar[i] + gamma * (xebar[i] - xbar[i]);
                    }
                    if (constraintsin(xcbar, Hi, Lo))
                    {
                        xcfeval = fevalSingleNM(xcbar, S, rf, q, Strikes, Mats, Abscissas, Weights, trap, ObjFun,
                        MktPrice);
                    }
                    else
                    {
                        xcfeval = 1.0e+10;
                    }

                    if (xcfeval < xefeval)
                    {
                        for (int i = 0; i < noOfDims; i++)
                        {

                            xbar[i] = xcbar[i];
                        }
                        xfeval = xcfeval;
                    }
                    else
                    {
                        for (int i = 0; i < noOfDims; i++)
                        {

                            xbar[i] = xebar[i];
                        }
                        xfeval = xefeval;

                    }
                }
                else if (xefeval >= fhf)
                {
                    // The reflection lies between the second-worst and the worst. The outside
                    // contraction xbar + 0.5*(xebar - xbar) is kept if it is no worse than the
                    // reflection; otherwise fbarf requests a shrink.
                    if (xefeval >= fhf && xefeval < fef)
                    {
                        for (int i = 0; i < noOfDims; i++)
                        {
                            xcbar[i] = xbar[i] + rhok * (xebar[i] - xbar[i]);
                        }
                        if (constraintsin(xcbar, Hi, Lo))
                        {
                            xcfeval = fevalSingleNM(xcbar, S, rf, q, Strikes, Mats, Abscissas, Weights, trap, ObjFun,
                            MktPrice);
                        }
                        else
                        {
                            xcfeval = 1.0e+10;
                        }
                        if (xcfeval <= xefeval)
                        {
                            for (int i = 0; i < noOfDims; i++)
                            {

                                xbar[i] = xcbar[i];
                            }

                            xfeval = xcfeval;
                        }
                        else
                        {
                            fbarf = 1.0;

                        }
                    }
                    else
                    {
                        // The reflection is no better than the worst. The inside contraction
                        // halfway from the centroid toward the worst is kept if it does not exceed
                        // the worst value; otherwise a shrink is requested.
                        for (int i = 0; i < noOfDims; i++)
                        {
                            xhbar[i] = xbar[i] - rhok * (xbar[i] - vMatrix[noOfDims, i]);
                        }
                        if (constraintsin(xhbar, Hi, Lo))
                        {
                            xhfeval = fevalSingleNM(xhbar, S, rf, q, Strikes, Mats, Abscissas, Weights, trap, ObjFun,
                           MktPrice);
                        }
                        else
                        {
                            xhfeval = 1.0e+10;
                        }

                        if (xhfeval <= fMatrix[noOfDims, 0])
                        {
                            for (int i = 0; i < noOfDims; i++)
                            {
                                xbar[i] = xhbar[i];
                            }
                            xfeval = xhfeval;
                        }
                        else
                        {
                            fbarf = 1.0;

                        }
                    }


                }
                if (fbarf == 1.0)
                {
                    // Shrink moves every vertex halfway toward row 0, the best, and re-evaluates
                    // it. These evaluations go through fevalNelderMead, which updates breachcount
                    // rather than rejecting the point.
                    for (int j = 1; j <= noOfDims; j++)
                    {
                        for (int i = 0; i < noOfDims; i++)
                        {

                            vMatrix[j, i] = vMatrix[0, i] + sigma * (vMatrix[j, i] - vMatrix[0, i]);
                        }
                        fMatrix[j, 0] = fevalNelderMead(vMatrix, j, S, rf, q, Strikes, Mats, Abscissas, Weights, trap,
                 ObjFun, MktPrice, Hi, Lo);
                    }
                }
                else
                {
                    // Without a shrink, the accepted point replaces the worst vertex, and its
                    // value is stored in the worst slot before re-sorting.
                    for (int i = 0; i < noOfDims; i++)
                    {

                        vMatrix[noOfDims, i] = xbar[i];
                    }

                    fMatrix[noOfDims, 0] = xfeval;
                }
                sort_by_marks(ref fMatrix);

                // Reorders vertices to match the sorted values, through a copy for the same reason
                // as v1.
                double[,] v2 = new double[noOfDims + 1, noOfDims];
                for (int i = 0; i < (noOfDims + 1); i++)
                {

                    for (int k = 0; k < noOfDims; k++)
                    {
                        v2[i, k] = vMatrix[Convert.ToInt32(fMatrix[i, 1]), k];
                    }

                }

                for (int i = 0; i < noOfDims + 1; i++)
                {

                    for (int k = 0; k < noOfDims; k++)
                    {
                        vMatrix[i, k] = v2[i, k];
                    }

                }



                itercount = itercount + 1;

            }
            // Returns the best vertex followed by its objective, recomputed here, as a six-field
            // comma string. ToString uses the current culture.
            String Params = "";
            double[] x1 = new double[noOfDims];
            for (int k = 0; k < noOfDims; k++)
            {
                x1[k] = vMatrix[0, k];
                if (k == 0)
                {
                    Params = x1[k].ToString();
                }
                else
                {
                    Params = Params + "," + x1[k].ToString();
                }
            }
            xfeval = fevalSingleNM(x1, S, rf, q, Strikes, Mats, Abscissas, Weights, trap, ObjFun, MktPrice);

            return Params + "," + xfeval.ToString();

        }
        /// <summary>
        /// Scores a single point and counts the call in counterNM. Feasibility is checked by the
        /// caller.
        /// </summary>
        public double fevalSingleNM(double[] x, double S, double[] rf, double[] q, double[,] K, string T, string[] Abscissas,
                           string[] Weights, int trap, int ObjFun, double[,] MktPrice)
        {
            double fNM;
            fNM = HestonObjFun(x, S, rf, q, K, T, Abscissas, Weights, trap, ObjFun, MktPrice);
            counterNM = counterNM + 1;
            return fNM;
        }
        /// <summary>
        /// True only if every component lies within [Lo, Hi] and 2*kappa*theta - sigma^2 &gt;= 0,
        /// the Feller condition on the variance process. kappa 2, theta 0.04, sigma 0.3 passes
        /// (0.16 - 0.09 = 0.07), while sigma 0.5 fails (0.16 - 0.25 &lt; 0). Reads the first
        /// noOfDims entries of x.
        /// </summary>
        public static bool constraintsin(double[] x, string Hi, string Lo)
        {

            bool result1 = true;

            for (int j = 0; j < noOfDims; j++)
            {
                if ((x[j] < Convert.ToDouble(Lo.Split(',')[j])) ||
                       (x[j] > Convert.ToDouble(Hi.Split(',')[j])))
                {
                    result1 = false;
                }
            }

            if (2.0 * x[0] * x[1] - Math.Pow(x[2], 2.0) >= 0 & result1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Tuple comparison sorts by value first and then by row number, so equal values keep the
        /// lower row first. It sorts exactly noOfDims + 1 rows.
        /// </summary>
        public static void sort_by_marks(ref double[,] data)
        {
            // Create and fill the array
            Tuple<double, double>[] tuples = new Tuple<double, double>[noOfDims + 1];
            for (int i = 0; i < noOfDims + 1; i++)
                tuples[i] = Tuple.Create(data[i, 0], data[i, 1]);

            // Now sort
            Array.Sort(tuples);

            // Copy back
            for (int i = 0; i < noOfDims + 1; i++)
            {
                data[i, 0] = tuples[i].Item1; //vals
                data[i, 1] = tuples[i].Item2; //rownum
            }
        }
        /// <summary>
        /// Scores row l of the vertex matrix whether or not it is feasible. It only tracks
        /// consecutive breaches in breachcount and counts the call in counterNM.
        /// </summary>
        public double fevalNelderMead(double[,] x1, int l, double S, double[] rf, double[] q, double[,] K, string T,
            string[] Abscissas, string[] Weights, int trap, int ObjFun, double[,] MktPrice, string Hi, string Lo)
        {
            double[] x = new double[noOfDims];

            for (int j = 0; j < noOfDims; j++)
            {
                x[j] = x1[l, j];
            }

            double fNM = HestonObjFun(x, S, rf, q, K, T, Abscissas, Weights, trap, ObjFun, MktPrice);
            if (constraints(x1, l, Hi, Lo))
            {
                breachcount = 0;
            }
            else
            {
                breachcount = breachcount + 1;
            }
            counterNM = counterNM + 1;
            return fNM;

        }

        /// <summary>
        /// Same test as constraintsin, applied to row pos of a matrix: inclusive bounds plus
        /// 2*kappa*theta - sigma^2 &gt;= 0.
        /// </summary>
        public static bool constraints(double[,] x, int pos, string Hi, string Lo)
        {

            bool result1 = true;

            for (int j = 0; j < noOfDims; j++)
            {
                if ((x[pos, j] < Convert.ToDouble(Lo.Split(',')[j])) ||
                       (x[pos, j] > Convert.ToDouble(Hi.Split(',')[j])))
                {
                    result1 = false;
                }
            }

            if (2.0 * x[pos, 0] * x[pos, 1] - Math.Pow(x[pos, 2], 2.0) >= 0 & result1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// u and v come from RandomNum, which can return exactly 0 for u.
        /// </summary>
        public static double RandomNorm()
        {
            double u = RandomNum(0, 1);
            double v = RandomNum(0, 1);

            return Math.Sqrt(-2.0 * Math.Log(u)) * Math.Sin(2.0 * Math.PI * v); // Box-Muller transform
        }

        /// <summary>
        /// Returns a + (b - a)*n/10^9 with n uniform in [0, 10^9), so results lie in [a, b) on a
        /// grid of step (b - a)/10^9. RandomNum(0, 2) - 1.0 gives the [-1, 1) spread used for the
        /// simplex.
        /// </summary>
        public static double RandomNum(double a, double b)
        {
            int p = 1000000000;// 10^9
            lock (sync)
            {
                return a + (b - a) * (U.Next(0, p)) / p;
            }
        }


        /// <summary>
        /// Creates the log directory if missing, then appends a line with date, time and text to a
        /// fixed file name under it.
        /// </summary>
        private void writeDebugLog(string text)
        {
            if (System.IO.Directory.Exists(_logfilePath) == false)
            {
                System.IO.Directory.CreateDirectory(_logfilePath);
            }
            string consoleText = System.Environment.NewLine + DateTime.Now.ToShortDateString() + "\t" + DateTime.Now.ToString("hh:mm:ss.ffffff") +
                                    " " + text + System.Environment.NewLine;

            File.AppendAllText(_logfilePath + "\\\\" + "CsharpMonteCarlo_DebugLogUsreID" + ".txt", consoleText);
        }


        /*
       * The RationalApproximation procedure is described in Section 26.2.23 of Abramowitz and Stegun.  Formula 26.2.23 is approximate 
       * for 0 < p < 0.5 with absolute error less than 4.5 * 10^-4. The relative error is more important than the absolute error 
       * for small p, so formula 26.2.23 is used instead of 26.2.22, which is more accurate but provides absolute error 
       * less than 3 * 10^-4.
       */
        public double RationalApproximation(double t)
        {
            // Abramowitz and Stegun formula 26.2.23.
            // The absolute value of the error should be less than 4.5 e-4.
            double[] c = { 2.515517, 0.802853, 0.010328 };
            double[] d = { 1.432788, 0.189269, 0.001308 };
            // Evaluates t minus a ratio of two polynomials in Horner form. t = 2.146, the value
            // for p = 0.9, gives about 1.2818.
            return t - ((c[2] * t + c[1]) * t + c[0]) /
                       (((d[2] * t + d[1]) * t + d[0]) * t + 1.0);
        }

        /// <summary>
        /// Throws for p outside (0, 1). Otherwise t = sqrt(-2*ln(min(p, 1 - p))) and the sign
        /// follows which side of 0.5 p lies on. p = 0.9 gives t about 2.146 and returns about
        /// 1.2818, close to the exact 1.2816.
        /// </summary>
        public double NormalCDFInverse(double p)
        {
            if (p <= 0 || p >= 1) // invalid input argument
            {
                throw new ArgumentOutOfRangeException(string.Format("Invalid input argument: {0}.", p));
            }

            if (p < 0.5)
            {
                // F^-1(p) = - G^-1(p)
                return -RationalApproximation(Math.Sqrt(-2.0 * Math.Log(p)));
            }
            else
            {
                // F^-1(p) = G^-1(1-p)
                return RationalApproximation(Math.Sqrt(-2.0 * Math.Log(1.0 - p)));
            }
        }

    }

}
