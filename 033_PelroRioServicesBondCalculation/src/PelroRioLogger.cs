/*
 * Writes timestamped log entries through a StreamWriter the caller supplies, and closes that
 * writer on Close.
 */
using System;
using System.IO;

namespace PelroRio.Services.BondCalculation
{
	public class PelroRioLogger
	{
		StreamWriter loggerInstance;

		public PelroRioLogger(StreamWriter _logFileInstance) { loggerInstance = _logFileInstance; }

		public void WriteLog(string logText) {
			// A bare newline is written without a timestamp, so it only ends the current entry.
			if (logText != loggerInstance.NewLine)
				loggerInstance.Write(LongDateTimeString() + " - " + logText);
			else
				loggerInstance.Write(logText);
		}

		private string LongDateTimeString()
		{
			DateTime Now = System.DateTime.Now;
			// Time parts are not zero-padded, so 09:05:03.007 prints as 9:5:3:7.
			return Now.ToLongDateString() + " " + Now.Hour.ToString() + ":" + Now.Minute.ToString() + ":" + Now.Second.ToString() + ":" + Now.Millisecond.ToString();
		}

		public void Close() { loggerInstance.Close(); }

		public Stream BaseStream() { return loggerInstance.BaseStream; }

		public string NewLine() { return loggerInstance.NewLine; }
	}
}
