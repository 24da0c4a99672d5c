namespace dradaNor.Msg
{
	/// <summary>
	/// Delivery mode of a message
	/// </summary>
	public enum DeliveryMode
	{
		/// <summary>
		/// The message is not persisted by the broker
		/// </summary>
		NonPersistent = 1,
		/// <summary>
		/// The message is persisted by the broker
		/// </summary>
		Persistent = 2
	}
}
