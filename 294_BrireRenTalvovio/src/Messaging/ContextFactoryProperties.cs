using System;
using BrireRen.Talvovio.Utils.Types;

namespace BrireRen.Talvovio.Messaging {
    /// <summary>
    /// Defines the Context Factory properties.
    /// </summary>
    /// <remarks>
    /// These properties affect the overall operation of the Messaging API.
    /// </remarks>
    [Serializable]
    public class ContextFactoryProperties : BaseProperties {
        /// <summary>
        /// Initializes a new instance of the <see cref="ContextFactoryProperties">ContextFactoryProperties</see> class. 
        /// The instance is initialized with the default values.
        /// </summary>
        public ContextFactoryProperties() {
            // The log level is a plain field, not a stored property, so it is left out of ToString
            // and of the property-driven copy.
            m_talvoVioLogLevel = DefaultTalvoVioSDKLogLevel;

            // Setting the following to null will use the default CSDK values
            SetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_0.ToString(), null);
            // A null stored value makes each getter below return its built-in default instead of
            // the stored one.
            SetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_1.ToString(), null);
            SetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_2.ToString(), null);
            SetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_3.ToString(), null);
            SetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_4.ToString(), null);
            SetPropertyValue(CSDKPROPERTY.GLOBAL_MAXPOOLMEM.ToString(), null);
        }

        #region CSDK Property Mapping

        /// <summary>
        /// The default level is Emergency, the least verbose; callers must raise TalvoVioLogLevel
        /// to see more.
        /// </summary>
        private const SolLogLevel DefaultTalvoVioSDKLogLevel = SolLogLevel.Emergency;

        #region CSDK Local Properties

        internal enum CSDKPROPERTY {
            GLOBAL_DBQUANTA_SIZE_0,
            GLOBAL_DBQUANTA_SIZE_1,
            GLOBAL_DBQUANTA_SIZE_2,
            GLOBAL_DBQUANTA_SIZE_3,
            GLOBAL_DBQUANTA_SIZE_4,
            GLOBAL_MAXPOOLMEM
        }
        #endregion

        #endregion

        /// <summary>
        /// Defines the set of Context Factory properties that can be modified by the user.
        /// </summary>
        internal enum PROPERTY {
            /// <summary>
            /// Packet memory block (quanta) size 0
            /// </summary>
            DBQuantaSize_0 = CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_0,
            /// <summary>
            /// Packet memory block (quanta) size 1
            /// </summary>
            DBQuantaSize_1 = CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_1,
            /// <summary>
            /// Packet memory block (quanta) size 2
            /// </summary>
            DBQuantaSize_2 = CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_2,
            /// <summary>
            /// Packet memory block (quanta) size 3
            /// </summary>
            DBQuantaSize_3 = CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_3,
            /// <summary>
            /// Packet memory block (quanta) size 4
            /// </summary>
            DBQuantaSize_4 = CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_4,
            /// <summary>
            /// Packet memory pool maximum size for dynamically allocated packets
            /// </summary>
            MaxPoolMemory = CSDKPROPERTY.GLOBAL_MAXPOOLMEM
        };

        private SolLogLevel m_talvoVioLogLevel;
        // delegate that will receive log messages
        private OnSolLogInfo m_delegate;
        private string m_solLoggerFactory = null;

        /// <summary>
        /// Creates a copy of this object, including the log delegate.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public override object Clone() {
            // The log delegate lives in a plain field outside the property store, so it is copied
            // across by hand. The copy shares the same delegate instance.
            ContextFactoryProperties copy = (ContextFactoryProperties)base.Clone();
            copy.LogDelegate = LogDelegate;
            return copy;
        }

        /// <summary>
        /// A simple log handler that just writes the log to the .NET Console.Error.
        /// </summary>
        private static void WriteToConsoleError(SolLogInfo info) {
            // A null log entry is skipped rather than printed as an empty line.
            if (info != null) { 
                Console.Error.WriteLine(info);
            }
        }

        /// <summary>
        /// Convenience method to cause LogDelegate to use WriteToConsoleError above.
        /// </summary>
        public void LogToConsoleError() {
            // This replaces any delegate already assigned.
            LogDelegate = new OnSolLogInfo(WriteToConsoleError);
        }

        /// <summary>
        /// Gets or sets the delegate to receive log events from the TalvoVio.
        /// </summary>
        public OnSolLogInfo LogDelegate {
            get { return m_delegate; }
            set { m_delegate = value; }
        }

        /// <summary>
        /// Internal use only.
        /// </summary>
        internal String LoggerFactoryClassName {
            get { return m_solLoggerFactory; }
            set { m_solLoggerFactory = value; }
        }

        /// <summary>
        /// Gets or sets the log level for the TalvoVio to be used in <see cref="OnSolLogInfo"/>.
        /// </summary>
        public SolLogLevel TalvoVioLogLevel {
            get { return m_talvoVioLogLevel; }
            set { m_talvoVioLogLevel = value; }
        }

        //
        // DbQuantaSize_0 get/set methods
        //

        /// <summary>
        /// Packet memory block (quanta) size 0
        /// </summary>
        public long DBQuantaSize_0 {
            // Default value is 10240, bytes
            get {
                object boxed = GetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_0.ToString());
                // The stored value must be a boxed long; an int boxed under this key would make
                // the cast throw InvalidCastException.
                return boxed != null ? (long)boxed : 10240;
            }
            set {
                // Zero and negative sizes are rejected. Null can only be restored through the
                // constructor, which brings the getter's default back.
                if (value <= 0) {
                    throw new ArgumentOutOfRangeException("value", "DBQuantaSize_0 must be > 0");
                }
                SetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_0.ToString(), value);
            }
        }

        //
        // DbQuantaSize_1 get/set methods
        //

        /// <summary>
        /// Packet memory block (quanta) size 1
        /// </summary>
        public long DBQuantaSize_1 {
            // Default value is 32768, bytes
            get {
                object boxed = GetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_1.ToString());
                return boxed != null ? (long)boxed : 32768;
            }
            set {
                if (value <= 0) {
                    throw new ArgumentOutOfRangeException("value", "DBQuantaSize_1 must be > 0");
                }
                SetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_1.ToString(), value);
            }
        }

        //
        // DbQuantaSize_2 get/set methods
        //

        /// <summary>
        /// Packet memory block (quanta) size 2
        /// </summary>
        public long DBQuantaSize_2 {
            // Default value is 65536, bytes
            get {
                object boxed = GetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_2.ToString());
                return boxed != null ? (long)boxed : 65536;
            }
            set {
                if (value <= 0) {
                    throw new ArgumentOutOfRangeException("value", "DBQuantaSize_2 must be > 0");
                }
                SetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_2.ToString(), value);
            }
        }

        //
        // DbQuantaSize_3 get/set methods
        //

        /// <summary>
        /// Packet memory block (quanta) size 3
        /// </summary>
        public long DBQuantaSize_3 {
            // Default value is 262144, bytes
            get {
                object boxed = GetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_3.ToString());
                return boxed != null ? (long)boxed : 262144;
            }
            set {
                if (value <= 0) {
                    throw new ArgumentOutOfRangeException("value", "DBQuantaSize_3 must be > 0");
                }
                SetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_3.ToString(), value);
            }
        }

        //
        // DbQuantaSize_4 get/set methods
        //

        /// <summary>
        /// Packet memory block (quanta) size 4
        /// </summary>
        public long DBQuantaSize_4 {
            // Default value is 1048576, bytes
            get {
                object boxed = GetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_4.ToString());
                return boxed != null ? (long)boxed : 1048576;
            }
            set {
                if (value <= 0) {
                    throw new ArgumentOutOfRangeException("value", "DBQuantaSize_4 must be > 0");
                }
                SetPropertyValue(CSDKPROPERTY.GLOBAL_DBQUANTA_SIZE_4.ToString(), value);
            }
        }

        //
        // maxPoolMem get/set methods
        //

        /// <summary>
        /// Packet memory pool maximum size for dynamically allocated packets
        /// </summary>
        public long MaxPoolMemory {
            // default 1GByte
            get {
                object boxed = GetPropertyValue(CSDKPROPERTY.GLOBAL_MAXPOOLMEM.ToString());
                // 1073741824 bytes = 1024 × 1024 × 1024, that is 1 GiB.
                return boxed != null ? (long)boxed : 1073741824;
            }
            set {
                if (value <= 0) {
                    throw new ArgumentOutOfRangeException("value", "MaxPoolMemory must be > 0");
                }
                SetPropertyValue(CSDKPROPERTY.GLOBAL_MAXPOOLMEM.ToString(), value);
            }
        }

        #region ISerializable & Clone Members

        /// <summary>
        /// Creates a String representation of this object.
        /// </summary>
        /// <returns>A String representation of this object.</returns>
        public override string ToString() {
            // PROPERTY is internal here, but ToString still lists these memory settings.
            return Utilities.ToString(this, typeof(PROPERTY));
        }
        #endregion
    }
}
