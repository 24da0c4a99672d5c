/*
 * Writes timestamped messages to the console, filtered by one process-wide level that is read from
 * configuration when the class is first used. Each public method compares its own level with the
 * shared field before any formatting. All output goes through WriteLine, so setting Level at
 * runtime widens or narrows what is printed.
 */
using System;
using System.Text;

namespace dradaNor.Msg.Util {
	
	internal class Log {

		/// <summary>
		/// current log level. 
		/// </summary>
		private static LogLevel level;
		
		/// <summary>
		/// accessor method for Log.level
		/// </summary>
		public static LogLevel Level {
			get { return Log.level; }
			set { Log.level = value; }
		}

		/// <summary>
		/// Static constructor, sets the default log level from the config file
		/// </summary>	
		static Log() {
			// Default
			string levelStr = MsgConfig.GetConfiguration( "LogLevel", LogLevel.Warning.ToString() );
		
			// Matching is exact and case-sensitive against the enum names. A missing or
			// unrecognized setting, such as "debug", falls through to Warning.
			if( LogLevel.Debug.ToString().Equals( levelStr ) ) {
				level = LogLevel.Debug;
			}
			else if( LogLevel.Error.ToString().Equals( levelStr ) ) {
				level = LogLevel.Error;
			}
			else if( LogLevel.Info.ToString().Equals( levelStr ) ) {
				level = LogLevel.Info;
			}
			else if( LogLevel.None.ToString().Equals( levelStr ) ) {
				level = LogLevel.None;
			}
			else {
				level = LogLevel.Warning;
			}
		}
		
		private Log() {}
		
		public static void Error( string message ) {
			// This check relies on LogLevel's numeric order: a message prints when the current
			// level is equal to or greater than the message's own level.
			if( level >= LogLevel.Error ) {
				Log.WriteLine( LogLevel.Error, message, null );
			}
		}
		
		public static void Error( string message, Object obj ) {
			if( level >= LogLevel.Error ) {
				Log.WriteLine( LogLevel.Error, message, obj );
			}
		}
		
		public static void Warning( string message ) {
			if( level >= LogLevel.Warning ) {
				Log.WriteLine( LogLevel.Warning, message, null );
			}
		}
		
		public static void Warning( string message, Object obj ) {
			if( level >= LogLevel.Warning ) {
				Log.WriteLine( LogLevel.Warning, message, obj );
			}
		}
		
		public static void Info( string message ) {
			if( level >= LogLevel.Info ) {
				Log.WriteLine( LogLevel.Info, message, null );
			}
		}
		
		public static void Info( string message, Object obj ) {
			if( level >= LogLevel.Info ) {
				Log.WriteLine( LogLevel.Info, message, obj );
			}
		}
		
		public static void Debug( string message ) {
			if( level >= LogLevel.Debug ) {
				Log.WriteLine( LogLevel.Debug, message, null );
			}
		}
		
		public static void Debug( string message, Object obj ) {
			if( level >= LogLevel.Debug ) {
				Log.WriteLine( LogLevel.Debug, message, obj );
			}
		}
		
		/// <summary>
		/// The level parameter hides the static field, so the label shows the message's level
		/// rather than the filter level. A non-null obj is appended on a new line as its ToString
		/// text.
		/// </summary>
		private static void WriteLine( LogLevel level, string message, Object obj ) {
			
			StringBuilder sb = new StringBuilder();
			sb.Append( DateTime.Now );
			sb.Append( " [" );
			sb.Append( level.ToString() );
			sb.Append( "] " );
			sb.Append( message );
			if( obj != null ) {
				sb.Append( '\n' );
				sb.Append( obj );
			}

			Console.WriteLine( sb.ToString() );
		}
	}
}
