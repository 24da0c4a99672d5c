using System;

namespace PelroRio.Services.Maths
{
    /// <summary>
    /// Barrier options on a Cox-Ross-Rubinstein binomial tree, the barriers watched at every step
    /// (American barrier style), exercise at expiry. Every pricer takes the spot, the foreign rate
    /// rf and the domestic rate rd and the vol in percent (4 means 0.04) and the tenor in years, as
    /// the caller's Black-Scholes pricers take it (the year basis is not needed). The drift is
    /// rd - rf and values are discounted at rd. Names: U/D = up/down,
    /// AO/AI = out/in, DKO/DKI = double knock-out/in, KIKO = alive once the knock-in barrier is
    /// touched unless the knock-out barrier is touched (RKIKO: the same with the barriers on the
    /// other sides of spot), C/P = call/put.
    /// </summary>
    public class BinomialOptionPricingClass
    {
        public int Steps = 1000;

        public double UAOC_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double barrier, double yearBasis)
        { return Price(true, spot, rf, rd, vol, tenor, strike, barrier, 0, 0, 0); }
        public double UAIC_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double barrier, double yearBasis)
        { return Price(true, spot, rf, rd, vol, tenor, strike, 0, 0, barrier, 0); }
        public double DAOC_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double barrier, double yearBasis)
        { return Price(true, spot, rf, rd, vol, tenor, strike, 0, barrier, 0, 0); }
        public double DAIC_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double barrier, double yearBasis)
        { return Price(true, spot, rf, rd, vol, tenor, strike, 0, 0, 0, barrier); }
        public double UAOP_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double barrier, double yearBasis)
        { return Price(false, spot, rf, rd, vol, tenor, strike, barrier, 0, 0, 0); }
        public double UAIP_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double barrier, double yearBasis)
        { return Price(false, spot, rf, rd, vol, tenor, strike, 0, 0, barrier, 0); }
        public double DAOP_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double barrier, double yearBasis)
        { return Price(false, spot, rf, rd, vol, tenor, strike, 0, barrier, 0, 0); }
        public double DAIP_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double barrier, double yearBasis)
        { return Price(false, spot, rf, rd, vol, tenor, strike, 0, 0, 0, barrier); }

        // Double knock: the two barriers are the upper and the lower one, in either order.
        public double DKOC_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double KObarrier, double KIbarrier, double yearBasis)
        { return Price(true, spot, rf, rd, vol, tenor, strike, Math.Max(KObarrier, KIbarrier), Math.Min(KObarrier, KIbarrier), 0, 0); }
        public double DKIC_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double KObarrier, double KIbarrier, double yearBasis)
        { return Price(true, spot, rf, rd, vol, tenor, strike, 0, 0, Math.Max(KObarrier, KIbarrier), Math.Min(KObarrier, KIbarrier)); }
        public double DKOP_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double KObarrier, double KIbarrier, double yearBasis)
        { return Price(false, spot, rf, rd, vol, tenor, strike, Math.Max(KObarrier, KIbarrier), Math.Min(KObarrier, KIbarrier), 0, 0); }
        public double DKIP_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double KObarrier, double KIbarrier, double yearBasis)
        { return Price(false, spot, rf, rd, vol, tenor, strike, 0, 0, Math.Max(KObarrier, KIbarrier), Math.Min(KObarrier, KIbarrier)); }

        public double KIKOC_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double KObarrier, double KIbarrier, double yearBasis)
        { return KIKO(true, spot, rf, rd, vol, tenor, strike, KObarrier, KIbarrier); }
        public double RKIKOC_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double KObarrier, double KIbarrier, double yearBasis)
        { return KIKO(true, spot, rf, rd, vol, tenor, strike, KObarrier, KIbarrier); }
        public double KIKOP_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double KObarrier, double KIbarrier, double yearBasis)
        { return KIKO(false, spot, rf, rd, vol, tenor, strike, KObarrier, KIbarrier); }
        public double RKIKOP_Binomial(double spot, double rf, double rd, double vol, double tenor, double strike, double KObarrier, double KIbarrier, double yearBasis)
        { return KIKO(false, spot, rf, rd, vol, tenor, strike, KObarrier, KIbarrier); }

        // A barrier above spot watches the up side, one below the down side.
        private double KIKO(bool call, double spot, double rf, double rd, double vol, double tenor, double strike, double KObarrier, double KIbarrier)
        {
            return Price(call, spot, rf, rd, vol, tenor, strike,
                KObarrier > spot ? KObarrier : 0, KObarrier < spot ? KObarrier : 0,
                KIbarrier > spot ? KIbarrier : 0, KIbarrier < spot ? KIbarrier : 0);
        }

        /// <summary>
        /// The tree. A barrier of 0 is absent. koUp/koDown knock the option out when a node is at
        /// or beyond them; kiUp/kiDown knock it in. With a knock-in barrier two trees are rolled
        /// back together: the knocked-in option (knock-out barriers only) and the not yet knocked-in
        /// one, which takes the knocked-in value at the nodes beyond a knock-in barrier.
        /// </summary>
        private double Price(bool call, double spot, double rf, double rd, double vol, double tenor, double strike,
                             double koUp, double koDown, double kiUp, double kiDown)
        {
            double T = tenor;
            double r = rd / 100.0, q = rf / 100.0, sigma = vol / 100.0;
            int N = Steps;
            double dt = T / N;
            double u = Math.Exp(sigma * Math.Sqrt(dt)), d = 1 / u;
            double p = (Math.Exp((r - q) * dt) - d) / (u - d);
            double disc = Math.Exp(-r * dt);
            bool hasKI = kiUp > 0 || kiDown > 0;

            double[] vin = new double[N + 1];
            double[] vnot = new double[N + 1];
            for (int j = 0; j <= N; j++)
            {
                double s = spot * Math.Pow(u, 2 * j - N);
                vin[j] = Beyond(s, koUp, koDown) ? 0 : Math.Max(call ? s - strike : strike - s, 0);
                vnot[j] = Beyond(s, kiUp, kiDown) ? vin[j] : 0;
            }
            for (int i = N - 1; i >= 0; i--)
            {
                for (int j = 0; j <= i; j++)
                {
                    double s = spot * Math.Pow(u, 2 * j - i);
                    bool ko = Beyond(s, koUp, koDown);
                    vin[j] = ko ? 0 : disc * (p * vin[j + 1] + (1 - p) * vin[j]);
                    if (hasKI)
                        vnot[j] = ko ? 0 : Beyond(s, kiUp, kiDown) ? vin[j] : disc * (p * vnot[j + 1] + (1 - p) * vnot[j]);
                }
            }
            return hasKI ? vnot[0] : vin[0];
        }

        // True when the node s is at or beyond one of the barriers.
        private static bool Beyond(double s, double up, double down)
        {
            return (up > 0 && s >= up) || (down > 0 && s <= down);
        }
    }
}
