using System;
using System.IO;

namespace CsharpCMDMonteCarlo
{
    /// <summary>
    /// The program's start (not in the code; written for DESIGN's command-line program): prices by
    /// MonteCarloAntitheticCMDLineGreeks.getPremiumAntithetic and prints the premium.
    /// Arguments, in its order: seeded initialSpot startDay dayBasis rate dividendYield volatility totalTenor
    /// noOfUnderlyings correlation simulations, then the files holding the init, path and payoff expressions.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 14)
            {
                Console.Error.WriteLine("usage: CsharpCMDMonteCarlo seeded initialSpot startDay dayBasis rate dividendYield volatility totalTenor noOfUnderlyings correlation simulations initFile pathFile payoffFile");
                return 2;
            }
            var engine = new MonteCarloAntitheticCMDLineGreeks(Directory.GetCurrentDirectory());
            Console.WriteLine(engine.getPremiumAntithetic(Convert.ToBoolean(args[0]), args[1], args[2], args[3], args[4], args[5], args[6], args[7], args[8], args[9], args[10],
                File.ReadAllText(args[11]), File.ReadAllText(args[12]), File.ReadAllText(args[13])));
            return 0;
        }
    }
}
