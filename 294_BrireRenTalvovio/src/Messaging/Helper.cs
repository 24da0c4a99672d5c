using System;
using System.Text;
using BrireRen.Talvovio.Messaging.Impl;

namespace BrireRen.Talvovio.Messaging {
    /// <summary>
    /// Utility class
    /// </summary>
    public class Helper {
        /// <summary>
        /// Return a string with the specified prefix and a unique identifier.
        /// To guarantee uniqueness, the return value must have at least 15
        /// characters from the UUID portion.
        /// </summary>
        /// <param name="prefix"></param>
        public static string CreateUniqueName(string prefix) {
            var name = new StringBuilder();
            // A null, empty or whitespace-only prefix gives just the GUID, with no leading slash.
            if (prefix != null && !"".Equals(prefix.Trim())) {
                name.Append(prefix).Append("/");
            }
            // The default Guid format is 36 characters, for example "prefix/" followed by
            // xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx.
            name.Append(Guid.NewGuid().ToString());
            return name.ToString();
        }

        /// <summary>
        /// Utility class for managing Destinations.
        ///
        /// </summary>
        public static class Destination {
            /// <summary>
            /// The offset is 9, the length of "#P2P/QUE/", so Substring starts just after that
            /// prefix.
            /// </summary>
            private static readonly int TRM_DURABLEQUEUE_NAME_OFFSET = "#P2P/QUE/".Length;

            /// <summary>
            /// Provides <code>getEncodedName</code> for a Destination.
            /// </summary>
            /// <param name="destination"></param>
            public static String GetEncodedName(IDestination destination) {
                if (destination == null) {
                    throw new ArgumentNullException("destination");
                }
                // The encoded name is just the destination Name; no prefix is added here.
                return destination.Name;
            }

            /// <summary>
            /// Create a Queue from the provided encoded name. The encoded
            /// name is a Queue name that has been encoded by a previous
            /// call to <code>DestinationHelper.getEncodedName()</code>
            ///
            /// </summary>
            /// <param name="encodedQueueName"> a name that has been encoded by a call
            /// to <code>DestinationHelper.getEncodedName()</code>
            /// </param>
            /// <exception cref="ArgumentNullException"></exception>
            public static IQueue QueueFromEncodedName(String encodedQueueName) {
                if (encodedQueueName == null) {
                    throw new ArgumentNullException("encodedQueueName");
                }

                IQueue ret = null;
                // The temporary prefix is tested first. Both prefixes begin with "#P2P/Q", so
                // putting this test second would send temporary queues to the wrong branch.
                if (encodedQueueName.StartsWith("#P2P/QTMP")) {
                    ret = new TemporaryQueueImpl(encodedQueueName, true);
                } else if (encodedQueueName.StartsWith("#P2P/QUE")) {
                    // See if this is an encoded or simple durable queue
                    String simpleName = encodedQueueName.Substring(
                                        TRM_DURABLEQUEUE_NAME_OFFSET,
                                        encodedQueueName.Length - TRM_DURABLEQUEUE_NAME_OFFSET);
                    // A remainder that still contains a slash keeps the full encoded name;
                    // otherwise only the simple name after the prefix is used.
                    if (simpleName.Contains("/")) {
                        ret = new NonTemporaryQueueImpl(encodedQueueName, true);
                    } else {
                        ret = new NonTemporaryQueueImpl(simpleName, true);
                    }
                } else {
                    ret = new NonTemporaryQueueImpl(encodedQueueName, true);
                }

                return ret;
            }

            /// <summary>
            /// Create a Topic from the provided encoded name. The encoded
            /// name is a Topic name that has been encoded by a previous
            /// call to <code>DestinationHelper.getEncodedName()</code>
            ///
            /// </summary>
            /// <param name="encodedTopicName"> a name that has been encoded by a call
            /// to <code>DestinationHelper.getEncodedName()</code>
            /// </param>
            /// <exception cref="ArgumentNullException"></exception>
            public static ITopic TopicFromEncodedName(String encodedTopicName) {
                if (encodedTopicName == null) {
                    throw new ArgumentNullException("encodedTopicName");
                }

                // Any name that starts with a queue prefix is rejected as a topic.
                if (!encodedTopicName.StartsWith("#P2P/Q")) {
                    ITopic ret = null;
                    if (encodedTopicName.StartsWith("#P2P/TTMP")) {
                        ret = new TemporaryTopicImpl(encodedTopicName, true, false);
                    } else {
                        ret = new NonTemporaryTopicImpl(encodedTopicName, true, false);
                    }
                    return ret;
                } else {
                    throw new ArgumentOutOfRangeException("Illegal Topic: " + encodedTopicName);
                }
            }
        }
    }

}
