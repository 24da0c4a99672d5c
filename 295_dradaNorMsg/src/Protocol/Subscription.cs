namespace dradaNor.Msg.Protocol
{
	/// <summary>A consumer's subscription on the broker: the event type it takes and its filter.</summary>
	internal class Subscription
	{
		public Subscription(string name, string filter)
		{
			Name = name;
			Filter = filter;
		}

		public string Name { get; private set; }

		public string Filter { get; private set; }
	}
}
