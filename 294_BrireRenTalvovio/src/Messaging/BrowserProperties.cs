using System;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging {
    /// <summary>
    /// Settable properties for QueueBrowser. 
    /// </summary>
    [Serializable]
    public class BrowserProperties  {
        /// <summary>
        /// Index of each property
        /// </summary>
        public enum PROPERTY {
            Selector,
            WaitTimeout,
            TransportWindowSize
        };

        private String m_selector;
        /// <summary>
        /// These defaults lie within the ranges the setters enforce: 10000 is at least 50, and 255
        /// is the upper bound of 1 to 255.
        /// </summary>
        private int m_waitTimeoutInMsecs = 10000;
        private int m_transportWindowSize = 255;
        /// <summary>
        /// Destination selector that identifies which destination from which to browse 
        /// messages in a given context.
        ///
        /// When specifying a selector, the syntax of each selector expression in the selector
        /// string must be in the form: NAME=VALUE. The NAME specifies a valid
        /// destination property and the VALUE is a string that is surrounded by single
        /// quotes.
        ///
        /// Only the '=' operator is supported and multiple properties are ANDed with
        /// each other.
        ///
        /// For example:  CURRENT_CACHED_MSGS='Z://my/router/1'.
        /// </summary>        
        public String Selector {
            get { return m_selector; }
            set { m_selector = value; }
        }

        /// <summary>
        ///  <para>Maximum amount of time in milliseconds to wait for new messages from the cache</para>
        ///  <para> Minimum is 50 milliseconds. The timer is reset every time a new message is received from the cache.</para>
        ///
        /// </summary>        
        public int WaitTimeout {
            get { return m_waitTimeoutInMsecs; }
            set {
                // Values below 50 are rejected; there is no upper limit below int.MaxValue.
                Utilities.CheckIntWithinRangeInclusive(value, 50, int.MaxValue, "BrowserProperties.WaitTimeout");
                m_waitTimeoutInMsecs = value;
            }
        }


        /// <summary>
        /// Window size when bulk transferring messages from the cache.
        /// </summary>        
        public int TransportWindowSize {
            get { return m_transportWindowSize; }
            set {
                // Both ends are accepted, so 1 and 255 are valid and the default already sits at
                // the maximum.
                Utilities.CheckIntWithinRangeInclusive(value, 1, 255, "BrowserProperties.TransportWindowSize");
                m_transportWindowSize = value;
            }        
        }

        /// <summary>
        /// Clone this object
        /// </summary>
        public Object Clone() {
            // The whole object is deep-copied, so the result can change without affecting this
            // instance; this relies on the class being marked Serializable.
            return Utilities.DeepCopy(this);
        }

        /// <summary>
        /// Override the object's ToString() method via reflection
        /// </summary>
        public override String ToString() {
            // The PROPERTY enum names which properties are printed, so a new property must be
            // added to it to appear here.
            return Utilities.ToString(this, typeof(PROPERTY));
        }


    }
}
