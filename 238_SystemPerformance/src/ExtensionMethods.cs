/*
 * Turns a byte count into a short readable string by choosing a power-of-1024 unit and printing
 * the scaled value with at most one decimal.
 */
using System;
using System.Linq;

    internal static class ExtensionMethods
    {
        public static string ToFileSize(this double value)
        {
            //taken from https://stackoverflow.com/questions/14488796/does-net-provide-an-easy-way-convert-bytes-to-kb-mb-gb-etc

            string[] suffixes = { "bytes", "KB", "MB", "GB", "TB", "PB", "EB", "ZB", "YB" };
            for (int i = 0; i < suffixes.Length; i++)
            {
                // The first unit whose next step is at least the value is chosen. For 1536, the
                // i=0 test (1536 <= 1024) fails and i=1 passes, giving 1.5 and "1.5 KB". Exactly
                // 1024 stays at i=0 and prints "1,024 bytes".
                if (value <= (Math.Pow(1024, i + 1)))
                {
                    return ThreeNonZeroDegits(value / Math.Pow(1024, i)) + " " + suffixes[i];
                }

            }

            return ThreeNonZeroDegits(value / Math.Pow(1024, suffixes.Length - 1)) +
                   " " + suffixes[suffixes.Length - 1];

        }

        private static String ThreeNonZeroDegits(double value)
        {
            // Values of 100 and above print as whole numbers with a group separator. Smaller
            // values keep one decimal.
            if (value >= 100)
            {
                //  No digits after the decimal.
                return value.ToString("0,0");
            }
            else if (value >= 10)
            {
                //  One digit after the decimal.
                return value.ToString("0.0");
            }
            else
            {
                //  One digit after the decimal.
                return value.ToString("0.0");
            }
        }
    }
