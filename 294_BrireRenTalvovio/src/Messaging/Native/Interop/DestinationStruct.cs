namespace BrireRen.Talvovio.Messaging.Native.Interop
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    /**
     * Defines destination types for #talvoVio_destination structures.
  
    typedef enum talvoVio_destinationType {
        TALVOVIO_NULL_DESTINATION      = -1,    //!< Null destination type, invalid.
        TALVOVIO_TOPIC_DESTINATION     = 0,     //!<  Topic destination type.
        TALVOVIO_QUEUE_DESTINATION,     //!<  Queue destination type.
        TALVOVIO_TEMP_TOPIC_DESTINATION,//!<  Temporary topic destination type 
        TALVOVIO_TEMP_QUEUE_DESTINATION //!<  Temporary queue destination type
        } talvoVio_destinationType_t;
    */
    internal enum DestType : int
    {
        /// <summary>
        /// Explicitly -1 so the remaining values line up with the native enum, starting at 0 for
        /// topics.
        /// </summary>
        NullDestination = -1,
        TopicDestination = 0,
        QueueDestination,
        TemporaryTopicDestination,
        TemporaryQueueDestination,

    }

    /// <summary>
    /// 43.40.6.3 talvoVio_destination
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct DestinationStruct {
        /// <summary>
        /// The int-backed enum keeps the native field size.
        /// </summary>
        public DestType destType;
        /// <summary>
        /// Pointer to the destination name string owned by the native side.
        /// </summary>
        public IntPtr dest;
    }
}
