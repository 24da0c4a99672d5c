using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Configuration;
using System.IO.Compression;
using System.Web;
using System.IO;

namespace PelroRio.WebSSO.V47
{
    public static class UtilClasses
    {
        /// <summary>
        /// Creates a base64-encoded SAMLRequest parameter, DEFLATE compressed (raw, without zlib wrapping)
        /// when the WebSSO_DeflateSAMLRequestStream setting is YES.
        /// This parameter can be used when performing HTTP-Redirect Binding.
        /// </summary>
        /// <param name="authnRequest">The SAML Authentication Request as String</param>
        /// <returns>base64-encoded request parameter</returns>
        public static string EncodeSamlAuthnRequest(string authnRequest)
        {
            try
            {
                // compression
                string DeflateSAMLRequest = System.Configuration.ConfigurationManager.AppSettings.Get("WebSSO_DeflateSAMLRequestStream").ToString();

                var bytes = Encoding.UTF8.GetBytes(authnRequest);
                string encoded = "";
                // Any value other than YES after trimming and upper-casing, such as "yes " or "Y",
                // sends the request uncompressed. A missing setting makes Get return null and
                // ToString throw.
                if (DeflateSAMLRequest.Trim().ToUpper() == "YES")
                {
                    using (MemoryStream compressed = new MemoryStream())
                    {
                        // The deflate stream must be disposed before reading the buffer, because
                        // disposing flushes the final compressed block; reading inside this block
                        // would give truncated output.
                        using (var ds = new DeflateStream(compressed, CompressionMode.Compress))
                        {
                            ds.Write(bytes, 0, bytes.Length);
                        }

                        // MemoryStream.ToArray still works after the stream is closed, which the
                        // inner using has done by now.
                        encoded = Convert.ToBase64String(compressed.ToArray());
                    }
                }
                else
                {
                    encoded = Convert.ToBase64String(bytes.ToArray());
                }

                return encoded;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Decodes a URL-encoded, base64-encoded, DEFLATE compressed SAML message
        /// </summary>
        /// <param name="encodedAuthnRequest">The encoded response</param>
        /// <returns>decompressed message as String</returns>
        public static string DecodeSamlAuthnRequest(string encodedAuthnRequest)
        {
            var encoding = Encoding.UTF8;

            // UrlDecode runs before base64 decoding, so '+' in an unescaped value becomes a space
            // and FromBase64String fails. This happens outside the try block.
            Byte[] responseBytes = Convert.FromBase64String(HttpUtility.UrlDecode(encodedAuthnRequest));

            try
            {
                // Decompression
                using (var outputStream = new MemoryStream())
                {
                    using (var inputStream = new MemoryStream(responseBytes))
                    using (var decompressionStream = new DeflateStream(inputStream,
                            CompressionMode.Decompress))
                    {
                        // The second argument is only the copy buffer size; output may be longer
                        // than the input. Empty input throws here because CopyTo's buffer size
                        // must be positive.
                        decompressionStream.CopyTo(outputStream, responseBytes.Length);
                        decompressionStream.Close();
                    }

                    // The decompressed bytes are read as UTF-8 with no byte-order-mark check.
                    return encoding.GetString(outputStream.ToArray());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
