/*
 * Builds short random passwords from a cryptographic random source. A random eight-digit number is
 * split in half. Each of the first four digits becomes a random letter shifted by the digit's
 * value, and zeros become the letter O. Then '@' and the last four digits follow, so digits 3051
 * and 2874 give something like GOiG@2874.
 */
using System;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.BO.LSSLIB
{
    internal class PelroRioPasswordGenerator : IPasswordGenerator
    {
        private System.Security.Cryptography.RandomNumberGenerator oRnd;

        internal PelroRioPasswordGenerator()
        {
            oRnd = System.Security.Cryptography.RandomNumberGenerator.Create();
        }

        /// <summary>
        /// The result lies in [minValue, maxValue), so NextInt(1, 4) gives 1, 2 or 3, taken from a
        /// random 32-bit value modulo the width.
        /// </summary>
        private int NextInt(int minValue, int maxValue)
        {
            byte[] bytes = new byte[4];
            oRnd.GetBytes(bytes);
            return minValue + (int)(BitConverter.ToUInt32(bytes, 0) % (uint)(maxValue - minValue));
        }

        /// <summary>
        /// Dividing the top 53 bits of a random 64-bit value by 2^53 gives a fraction in [0, 1).
        /// </summary>
        private double NextDouble()
        {
            byte[] bytes = new byte[8];
            oRnd.GetBytes(bytes);
            return (BitConverter.ToUInt64(bytes, 0) >> 11) / (double)(1UL << 53);
        }

        internal string Generate()
        {
            string strPassword = string.Empty;
            string strMixedRandomArray;
            string strUnitStringArray;
            int[] iLowerCase = new int[] { 65, 97, 65, 97 };
            int[] iUpperCase = new int[] { 81, 113, 81, 113 };
            int iRndTemp = 0;
            StringBuilder p = default(StringBuilder);

            try
            {
                // Because 1 + 9 × fraction lies in [1, 10), the rounded product is at least
                // 10,000,000 and its first digit is never zero.
                strMixedRandomArray = ((long)Math.Round((1 + 9 * NextDouble()) * Math.Pow(10, 7))).ToString().PadRight(8, '0');
                strUnitStringArray = strMixedRandomArray.Substring(0, 4);
                strMixedRandomArray = strMixedRandomArray.Substring(4, 4);
                strUnitStringArray = strUnitStringArray.Replace("0", "O");
                p = new StringBuilder();

                // Index 0 or 2 picks base codes 65–80 and index 1 picks 97–112, so adding a digit
                // from 1 to 9 gives B–Y or b–y. For example, '3' with base 68 becomes 71, which is
                // 'G'.
                iRndTemp = NextInt(1, 4) - 1;
                p.Append(Interaction.IIf(Versioned.IsNumeric(strUnitStringArray[0]), Strings.Chr((NextInt(iLowerCase[iRndTemp], iUpperCase[iRndTemp]) + Conversion.Val(strUnitStringArray[0]))), strUnitStringArray[0]));

                iRndTemp = NextInt(1, 4) - 1;
                p.Append(Interaction.IIf(Versioned.IsNumeric(strUnitStringArray[1]), Strings.Chr((NextInt(iLowerCase[iRndTemp], iUpperCase[iRndTemp]) + Conversion.Val(strUnitStringArray[1]))), strUnitStringArray[1]));

                iRndTemp = NextInt(1, 4) - 1;
                p.Append(Interaction.IIf(Versioned.IsNumeric(strUnitStringArray[2]), Strings.Chr((NextInt(iLowerCase[iRndTemp], iUpperCase[iRndTemp]) + Conversion.Val(strUnitStringArray[2]))), strUnitStringArray[2]));

                iRndTemp = NextInt(1, 4) - 1;
                p.Append(Interaction.IIf(Versioned.IsNumeric(strUnitStringArray[3]), Strings.Chr((NextInt(iLowerCase[iRndTemp], iUpperCase[iRndTemp]) + Conversion.Val(strUnitStringArray[3]))), strUnitStringArray[3]));

                p.Append("@");
                p.Append(strMixedRandomArray);

                strPassword = p.ToString();

            }
            catch (System.Exception exc)
            {
                throw;
            }

            return strPassword;
        }

        string IPasswordGenerator.Generate()
        {
            return this.Generate();
        }
    }
}
