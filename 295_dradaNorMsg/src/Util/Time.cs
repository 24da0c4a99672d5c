using System;

namespace dradaNor.Msg.Util {
	
	internal class Time {

		// main properties
		
		private DateTime time;

		/// <summary>
		/// Constructor accepting number of milliseconds since 1970
		/// </summary>
		/// <param name="milliseconds">Number of milliseconds since 1970</param>
		public Time( long milliseconds ) {
			// The epoch is built with DateTimeKind.Unspecified, so the stored time is treated as
			// local by ToLocalTime; 1000 ms gives 1970-01-01 00:00:01.
			DateTime start = new DateTime( 1970, 1, 1, 0, 0, 0 );
			long lStart = start.Ticks;
			long lTime = milliseconds * TimeSpan.TicksPerMillisecond  + lStart;
			this.time = new DateTime( lTime );
		}
		
		public override string ToString() {
			return this.time.ToLocalTime().ToString();
		}

		/// <summary>
		/// Returns the number of milliseconds since 1970
		/// </summary>
		/// <returns></returns>
		public static long CurrentMillis() {
			DateTime start = new DateTime( 1970, 1, 1, 0, 0, 0 );
			// UtcNow minus the epoch gives UTC milliseconds; integer division drops
			// sub-millisecond ticks.
			DateTime now = DateTime.UtcNow;
			TimeSpan span = now - start;
			return span.Ticks / TimeSpan.TicksPerMillisecond;
		}

	}
}
