using System;
using System.Security.Cryptography;
using System.Text;

namespace PelroRio.Services.ELNRFQ.DB_Provider
{
    #region SUIHolder

    internal class IVGenerator : IDisposable
    {

        private byte[] iv = new byte[1];

        #region IDisposable Support
        // To detect redundant calls
        private bool disposedValue = false;


        /// <summary>
        /// #VERYIMP#
        /// <br></br>
        /// Builds the IV from the Key.
        /// The Key is padded on the right with F up to the IV length,
        /// its ASCII bytes are base 64 encoded, and the first IVLength
        /// ASCII bytes of that encoding become the IV.
        /// A length of zero or less falls back to 16.
        /// </summary>
        /// <param name="Key">Key Field</param>
        /// <param name="IVLength">IV Length</param>
        internal IVGenerator(string Key, Int32 IVLength)
        {
            try
            {
                if (!(IVLength > 0))
                    IVLength = 16;
                iv = new byte[IVLength];
                string sNewKey = Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(Key.PadRight(IVLength, 'F')));
                Array.Copy(System.Text.Encoding.ASCII.GetBytes(sNewKey), iv, IVLength);
            }
            catch (Exception err)
            {
                throw err;
            }
            finally
            {
                //Nothing To Do
            }
        }

        /// <summary>
        /// #VERYIMP#
        /// <br></br>
        /// Builds a 16 byte IV from the Key.
        /// </summary>
        /// <param name="Key"></param>
        internal IVGenerator(string Key) : this(Key, 16)
        {
        }


        internal byte[] GetIV()
        {
            return iv;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    iv = null;
                }
            }
            this.disposedValue = true;
        }

        #region " IDisposable Support "
        // Put cleanup code in Dispose(bool disposing) above.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #endregion

    }
    #endregion
}
