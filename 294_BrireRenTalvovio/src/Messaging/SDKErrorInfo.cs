using System;
using System.Text;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging
{
    /// <summary>
    /// Attribute to map return code into text.
    /// </summary>
    internal class Description : Attribute {
        public String Text;

        public Description(String text) {
            Text = text;
        }
    }

    // Class encapsulating an SDK error, which consists of three pieces

    /// <summary>
    /// The detailed SubError and Error information is returned from this
    /// structure.
    /// </summary>
    public class SDKErrorInfo {
        public readonly SDKErrorSubcode SubCode;

        public readonly int ResponseCode;

        public readonly String ErrorStr;

        /// <summary>
        /// The constructor is internal, so only this library builds error records; all fields are
        /// read-only afterwards.
        /// </summary>
        internal SDKErrorInfo(SDKErrorSubcode subCode,
            int responseCode,
            String errorStr) {

            SubCode = subCode;
            ErrorStr = errorStr;
            ResponseCode = responseCode;
        }

        public override String ToString() {
            // ErrorStr may be null, so the wrapped builder is used for appending.
            Utilities.SafeStringBuilder errorstr = new Utilities.SafeStringBuilder(new StringBuilder());
            errorstr.Append("(Subcode=").Append(SubCode.ToString()).Append(", Error string=");
            errorstr.Append(ErrorStr).Append(", Response code= ").Append((object)ResponseCode).Append(" )");
            return errorstr.ToString();
        }
    }
}
