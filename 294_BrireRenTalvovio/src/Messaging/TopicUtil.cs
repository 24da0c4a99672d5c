using System;


namespace BrireRen.Talvovio.Messaging {

    //Utility class for checking for valid Topic in Local Session.
	internal class TopicUtil
	{
        public static String GetP2PInboxTopic(String baseTopic) {
            // Example: a base of "a/b" gives "a/b/#".
            return baseTopic + "/#";
        }

        public static String GetP2PInboxSubscription(String baseTopic) {
            // Example: a base of "a/b" gives "a/b/>".
            return baseTopic + "/>";
        }

        /// <summary>
        /// This utility method supports client API calls to validate input topics.
        /// The validation is character-based rather than string-based.
        /// </summary>
        /// <param name="topicName"></param>
        /// <returns>null if the topic is valid, otherwise a description of the problem</returns>
        public static String ValidateTopic(String topicName) {

            if (topicName == null) {
                return "Topic cannot be null.";
            }
            int count = topicName.Length;

            if (count == 0) {
                return "Topic must have at least 1 character.";
            }
            // The limit counts UTF-16 chars, so 250 chars is allowed and 251 is rejected.
            if (count > 250) {
                return "Topic can have at most 250 chracters.";
            }

            // Walk through every character in the topic name.
            for (int idx = 0; idx < count; idx++) {
                char c = topicName[idx];
                if (c == '/') {
                    // A slash at the start, at the end, or straight after another slash makes an
                    // empty level. For example "a//b", "/a" and "a/" are all rejected.
                    if (idx == 0 || idx == count - 1 || topicName[idx - 1] == '/') {
                        return "Topic has empty level.";
                    }
                    continue;
                }

                if (c == '*') {
                    if (idx < count - 1) {
                        if (topicName[idx + 1] != '/') {
                            return "Topic has illegal wildcard.";
                        }
                    }
                    continue;
                }
            }
            return null;
        }

        /// <summary>
        /// This utility method supports client API calls to validate that input topic is wildcarded.
        /// </summary>
        /// <param name="topicName"></param>
        /// <returns>true if wildcard is detected otherwise false</returns>
        public static bool isWildcarded(String topicName) {
            // Any partially wilcard is wildcarded.
            String gtStr = ">";
            // A null topic throws here; unlike ValidateTopic, this method does not check for null.
            if (topicName.Equals(gtStr)) {
                return true;
            }

            int count = topicName.Length;
            // count > 2 means a bare "/>" does not count through this check. For example "a/>"
            // does match.
            if (count > 2 && topicName[count - 2] == '/' && topicName[count - 1] == '>') {
                return true;
            }

            // Any '*' anywhere makes the topic wildcarded, including inside a level.
            if (topicName.IndexOf('*', 0) != -1) {
                return true;
            }
            return false;
        }

        // This method is for back-compatibility, and is used for PubSub Topic
        public static String ValidateTopicLength(String topicName) {
            // This checks only null and length (1 to 250); no per-character check is done.
            if (topicName == null) {
                return "Topic cannot be null.";
            }
            int c = topicName.Length;
            if (c == 0) {
                return "Topic must have at least 1 character.";
            }
            if (c > 250) {
                return "Topic can have at most 250 chracters.";
            }
            return null;
        }

		public TopicUtil()
		{
		}
	}
}
