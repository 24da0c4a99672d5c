namespace dradaNor.Msg.Selector
{
	/// <summary>
	/// Turns a JMS message selector into the broker's filter. No selector gives no filter. The JMS
	/// selector parser (the grammar behind JmsSelectorParserConstants and Node) is not in the code, so a
	/// selector is refused as one that cannot be read, rather than let every message through.
	/// </summary>
	internal class JmsSelector
	{
		public static string JmsSelectorToBrokerFilter(string messageSelector)
		{
			if (messageSelector == null || messageSelector.Trim().Length == 0)
			{
				return null;
			}
			throw new InvalidSelectorException("InvalidSelectorException.Syntax", new object[] { messageSelector });
		}
	}
}
