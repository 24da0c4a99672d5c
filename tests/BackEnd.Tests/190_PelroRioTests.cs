using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>190_PelroRio: the CsharpCMDMonteCarlo program, run as its README command runs it.</summary>
    [Collection("BackEnd")]
    public class PremiumCalculationsTests
    {
        private readonly BackEndFixture _b;

        public PremiumCalculationsTests(BackEndFixture b)
        {
            _b = b;
        }

        [Fact]
        public void CsharpCMDMonteCarlo_PrintsTheAntitheticPremiumOfTheScripts()
        {
            string dir = Path.Combine(_b.DataFolder, "cmdmc");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "init.txt"), "double strike=100;");
            File.WriteAllText(Path.Combine(dir, "path.txt"), "");
            File.WriteAllText(Path.Combine(dir, "payoff.txt"), "premium = discounted(Math.Max(spot_sim[0]-strike,0), totalTenor, rateList[0], dayBasis);");
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CsharpCMDMonteCarlo.exe")
                + "\" true 100 1 365 0.05 0 0.2 365 1 1 4000 init.txt path.txt payoff.txt")
            { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
            using (var program = Process.Start(start))
            {
                string output = program.StandardOutput.ReadToEnd();
                program.WaitForExit();
                // A one-year at-the-money call, 20% vol, 5% rate: Black-Scholes gives 10.45.
                Assert.InRange(Convert.ToDouble(output.Trim(), System.Globalization.CultureInfo.InvariantCulture), 9.5, 11.5);
            }
        }
    }
}
