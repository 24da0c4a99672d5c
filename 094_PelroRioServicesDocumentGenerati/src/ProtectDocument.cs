/*
 * Builds a salted, iterated SHA-512 hash of a password and stores it with its salt and spin count
 * in a Word document's settings. A random salt is prefixed to the UTF-16 password bytes and hashed
 * once, then each round rehashes the previous hash plus a round counter.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace PelroRio.Services.DocumentGeneration
{
    /// <summary>
    /// Makes a Word document read-only, enforced by a password: the document settings' protection holds the password's
    /// salted SHA-512 hash (100000 rounds), as Word checks it before the document can be edited.
    /// </summary>
    internal class ProtectDocument
    {
        private readonly LogMessages OLogMessages;
        private readonly CommonVariables OCommonVariables;

        internal ProtectDocument(LogMessages PLogMessages, CommonVariables PCommonVariables)
        {
            OLogMessages = PLogMessages;
            OCommonVariables = PCommonVariables;
        }

        internal void ApplyDocumentProtection(WordprocessingDocument OWordprocessingDocument, string Password)
        {
            OLogMessages.DetailedDebugLog("Start : ApplyDocumentProtection");
            // One constant drives both the loop and the stored SpinCount, so the stored count
            // always matches the rounds run.
            const int SpinCount = 100000;
            // A new random salt on every call means the same password yields a different stored
            // hash each time.
            byte[] Salt = new byte[16];
            using (RNGCryptoServiceProvider Generator = new RNGCryptoServiceProvider())
                Generator.GetBytes(Salt);

            // Encoding.Unicode gives two bytes per character; a null password is hashed as empty,
            // so protection is still applied.
            byte[] PasswordBytes = Encoding.Unicode.GetBytes(Password ?? "");
            byte[] Buffer = new byte[Salt.Length + PasswordBytes.Length];
            System.Buffer.BlockCopy(Salt, 0, Buffer, 0, Salt.Length);
            System.Buffer.BlockCopy(PasswordBytes, 0, Buffer, Salt.Length, PasswordBytes.Length);
            byte[] Hash;
            using (SHA512 Sha = new SHA512Managed())
            {
                Hash = Sha.ComputeHash(Buffer);
                byte[] Round = new byte[Hash.Length + 4];
                for (int Iterator = 0; Iterator < SpinCount; Iterator++)
                {
                    System.Buffer.BlockCopy(Hash, 0, Round, 0, Hash.Length);
                    // The counter's four bytes follow in the machine's byte order; on a
                    // little-endian host round 1 appends 01 00 00 00.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Iterator), 0, Round, Hash.Length, 4);
                    Hash = Sha.ComputeHash(Round);
                }
            }

            DocumentSettingsPart SettingsPart = OWordprocessingDocument.MainDocumentPart.DocumentSettingsPart
                ?? OWordprocessingDocument.MainDocumentPart.AddNewPart<DocumentSettingsPart>();
            if (SettingsPart.Settings == null)
                SettingsPart.Settings = new Settings();
            // Clearing existing protection first keeps exactly one DocumentProtection element, so
            // an earlier password is replaced.
            SettingsPart.Settings.RemoveAllChildren<DocumentProtection>();
            SettingsPart.Settings.AddChild(new DocumentProtection()
            {
                Edit = DocumentProtectionValues.ReadOnly,
                Enforcement = true,
                AlgorithmName = "SHA-512",
                SpinCount = SpinCount,
                SaltValue = Convert.ToBase64String(Salt),
                HashValue = Convert.ToBase64String(Hash)
            });
            SettingsPart.Settings.Save();
            OLogMessages.DetailedDebugLog("End : ApplyDocumentProtection");
        }
    }
}
