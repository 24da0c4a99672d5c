namespace BrireRen.Talvovio.Messaging.Native.Interop
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 45.6.1.9/V9.13.1 (TALVOVIO_BUFINFO_BINARY_ATTACHMENT_PART, TALVOVIO_BUFINFO_TOPIC_PART,...
    /// </summary>
    internal enum BufInfoIndex : int
    {
        /// <summary>
        /// These values index the BufInfo array passed to the receive callbacks; each slot holds
        /// one part of the received message.
        /// </summary>
        TALVOVIO_BUFINFO_BINARY_ATTACHMENT_PART = 0,   //!< Identifies Buffer Info Index for address of binary attachment.
	    TALVOVIO_BUFINFO_TOPIC_PART = 1,	            //!< Identifies Buffer Info Index for address of topic String.
	    TALVOVIO_BUFINFO_CONSUMER_ID_PART = 2,	        //!< Identifies Buffer Info Index for address of consumer ID as a List, if applicable. @ref TALVOVIO_GROUP_CONSUMER
	    TALVOVIO_BUFINFO_USER_DATA_PART = 3,	        //!< Identifies Buffer Info Index for address of send/receive user data.
	    TALVOVIO_BUFINFO_XML_PART = 4,	                //!< Identifies Buffer Info Index for address of XML portion of message.
	    TALVOVIO_BUFINFO_CORRELATION_TAG_PART = 5,	    //!< Identifies Buffer Info Index for address of correlation tag.
	    TALVOVIO_BUFINFO_QUEUENAME_PART =6,			//!< Identifies Buffer Info Index for address of Queue name
        /// <summary>
        /// MAX_PARTS is the array length, not a part; the receive callback delegates use it as
        /// SizeConst, so adding a part means raising it.
        /// </summary>
        TALVOVIO_BUFINFO_MAX_PARTS = 7                 // An end marker
    }

}
