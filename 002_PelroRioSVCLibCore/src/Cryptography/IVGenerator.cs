/*
 * Derives a fixed-length initialization vector from a key string alone, so the same key always
 * reproduces the same bytes for both encryption and decryption. Dispose only drops the reference
 * to the array.
 */
using System;
using System.Text;

namespace PelroRio.SVCLib.Core.Cryptography
{
    class IVGenerator : IDisposable
    {
        private byte[] iv = new byte[1];
        internal IVGenerator(string Key, int IVLength)
        {
            if(IVLength <= 0)
                IVLength = 16; 
            iv = new byte[IVLength]; // This is WEAK IV!
            // Worked example: key "abc" with length 16 is padded with 'F' to 16 characters (16
            // ASCII bytes), Base64 turns those into 24 characters, and the first 16 are copied;
            // Base64 output is never shorter than its input, so the copy always fits.
            string s = Convert.ToBase64String(Encoding.ASCII.GetBytes(Key.PadRight(IVLength, 'F')));
            Array.Copy(Encoding.ASCII.GetBytes(s), iv, IVLength );
        }
        internal IVGenerator(string Key) :this(Key, 16) { }
        internal byte[] GetIV()
        {
            return iv;
        }
        #region IDisposable Support
        private bool disposedValue = false;// To detect redundant calls

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // After disposal GetIV returns null, so callers must take the array before the
                    // using block ends.
                    iv = null;
                }
            }
            disposedValue = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
