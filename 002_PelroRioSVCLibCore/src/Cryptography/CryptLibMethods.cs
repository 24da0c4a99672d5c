/*
 * Converts text and byte arrays to and from Base64, turning text into UTF-16 (Encoding.Unicode)
 * bytes first. The "If" variants read the Backend/SaveEncodedCipher setting on every call and
 * either apply the Base64 step or pass the value through unchanged. A value written under one
 * setting must therefore be read back under the same setting.
 */
using System;
using System.Text;

namespace PelroRio.SVCLib.Core.Cryptography
{
    public class CryptLibMethods
    {
        public static string EncodeString(string TextToEncode)
        {
            return System.Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(TextToEncode));
        }
        public static string EncodeBytes(byte[] BytesToEncode)
        {
            return System.Convert.ToBase64String((BytesToEncode));
        }
        /// <summary>
        /// The setting counts as on only when its trimmed value starts with an uppercase "Y"; an
        /// empty or missing value yields false.
        /// </summary>
        static bool SaveEncodedCipher()
        {
            return PelroRio.SVCLib.Core.Util.PELRORIO_INI_READER.Instance().Read("Backend", "SaveEncodedCipher", "").Trim().StartsWith("Y");
        }
        public static string EncodeStringIf(string TextToEncode)
        {
            string Ret;
            if (SaveEncodedCipher())
            {
                Ret = EncodeString(TextToEncode);
            }
            else
            {
                Ret = TextToEncode;
            }
            return Ret;
        }
        public static string EncodeBytesIf(byte[] BytesToEncode)
        {
            string Ret;
            if (SaveEncodedCipher())
            {
                Ret = EncodeBytes(BytesToEncode);
            }
            else
            {
                // With the setting off, the bytes are read back as UTF-16 text, so an odd byte
                // count ends in a replacement character.
                Ret =  System.Text.Encoding.Unicode.GetString(BytesToEncode);
            }
            return Ret;
        }
        public static string DecodeString(string TextToDecode)
        {
            // Inverse of EncodeString; input that is not valid Base64 makes
            // Convert.FromBase64String throw FormatException.
            return System.Text.Encoding.Unicode.GetString((System.Convert.FromBase64String(TextToDecode)));
        }
        public static string DecodeStringIf(string TextToDecode)
        {
            string Ret;
            if (SaveEncodedCipher())
            {
                Ret = DecodeString(TextToDecode);
            }
            else
            {
                Ret = TextToDecode;
            }
            return Ret;
        }
    }
}
