/*
 * Obscures strings by shifting character codes and embeds an expiry date inside an app id. Encrypt
 * builds the reversed input followed by the input, then shifts the first half by subKey and the
 * second half by the input length. Decrypt keeps only the second half and shifts it back by half
 * the encrypted length, which equals the original length. The fields are overwritten on every
 * call.
 */
using System;
using System.Text;
using Microsoft.VisualBasic;

namespace PelroRio.SVCLib.Core.Cryptography
{
    public class PELRORIO_ENCRYPT_DECRYPT
    {
        private int Key;
        private int subKey;
        private string subChar;

        public string Decrypt(string inputStr)
        {
            // Encrypted text is twice the original length, so half of it restores the shift:
            // "cbcd" gives Key 2.
            Key = (int)Math.Round(Strings.Len(inputStr) / 2d);

            string Output;
            // Mid is 1-based; this takes the second half, which holds the original shifted by Key.
            // For "cbcd" it yields "cd", which becomes "ab".
            StringBuilder tempText = new StringBuilder(Strings.Mid(inputStr, (int)Math.Round((Strings.Len(inputStr) / 2d) + 1), Strings.Len(inputStr)));

            for (int I = 1; I <= tempText.Length; I++)
            {
                subChar = tempText.ToString(I - 1, 1);
                tempText[I - 1] = Strings.ChrW(Strings.AscW(subChar) - Key);
            }

            // Undoes the marker Encrypt uses for blank input, so whitespace-only input comes back
            // as an empty string.
            if (tempText.ToString() == "$S")
            {
                tempText.Clear();
            }
            Output = tempText.ToString();
            return Output;
        }

        public string Encrypt(string inputStr)
        {
            if (Strings.Len(Strings.Trim(inputStr)) < 1)
            {
                inputStr = "$S";
            }

            string Output;
            // Encrypt("ab") starts from "baab"; Key is 2 and subKey 1, giving "cb" + "cd" =
            // "cbcd".
            StringBuilder tempText = new StringBuilder(Strings.StrReverse(inputStr) + inputStr);
            setEncryptKey(inputStr);

            for (int I = 1; I <= tempText.Length; I++)
            {
                subChar = tempText.ToString(I - 1, 1);
                // Positions up to half the length are the reversed copy, which Decrypt discards.
                if (I <= (tempText.Length / 2d))
                {
                    tempText[I - 1] = Strings.ChrW(Strings.AscW(subChar) + subKey);
                }
                else
                {
                    tempText[I - 1] = Strings.ChrW(Strings.AscW(subChar) + Key);
                }
            }

            Output = tempText.ToString();
            return Output;
        }

        /// <summary>
        /// Math.Round rounds halves to even: length 3 gives Round(1.5)=2, so subKey 3; length 5
        /// gives Round(2.5)=2, so subKey also 3.
        /// </summary>
        private void setEncryptKey(string iStr)
        {
            Key = Strings.Len(iStr);

            if (Strings.Len(iStr) % 2 != 0)
            {
                subKey = (int)Math.Round(Strings.Len(iStr) / 2d) + 1;
            }
            else
            {
                subKey = (int)Math.Round(Strings.Len(iStr) / 2d);
            }
        }

        /// <summary>
        /// Splits AppId after its rounded half and inserts the trimmed date: "ABCD" with "X" gives
        /// "ABXCD".
        /// </summary>
        public string ExpiryDateText(string AppId, string AppExpiryDate)
        {
            int i = (int)Math.Round(Math.Round(Strings.Len(AppId) / 2d));
            string E = Strings.Left(AppId, i);
            E = E + Strings.Trim(AppExpiryDate);
            E = E + Strings.Mid(AppId, i + 1, Strings.Len(AppId));
            return E;
        }

        /// <summary>
        /// Uses the same split point as ExpiryDateText and reads 11 characters, so it returns the
        /// whole date only when that date is 11 characters long.
        /// </summary>
        public string ExtractDate(string ExpiryDateText, string AppId)
        {
            return Strings.Mid(ExpiryDateText, (int)Math.Round(Math.Round(Strings.Len(AppId) / 2d) + 1), 11);
        }
    }
}
