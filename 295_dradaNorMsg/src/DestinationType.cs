namespace dradaNor.Msg
{
	/// <summary>
	/// Kind of a destination
	/// </summary>
	public enum DestinationType
	{
		/// <summary>
		/// A queue
		/// </summary>
		Queue = 0,
		/// <summary>
		/// A topic
		/// </summary>
		Topic = 1,
		/// <summary>
		/// A temporary queue
		/// </summary>
		TemporaryQueue = 2,
		/// <summary>
		/// A temporary topic
		/// </summary>
		TemporaryTopic = 3
	}
}
