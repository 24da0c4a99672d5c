namespace BrireRen.Talvovio.Messaging
{
	/// <summary>
	/// The enumeration for the Timer callback mode
	/// </summary>
	public enum TimerMode
	{
		/// <summary>
		/// The timer is in one shot mode. The timer will fire just 
		/// once after the given time interval.
		/// </summary>
		OneShot,
		/// <summary>
		/// The timer is in repeat mode. The timer will fire the timer event repeatedly 
		/// after the specified time interval, until the SessionTimer instance
		/// is stopped.
		/// </summary>
		Repeat
	}
}
