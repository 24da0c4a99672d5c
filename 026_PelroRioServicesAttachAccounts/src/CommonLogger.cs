/*
 * Builds the service logger from the LOG section of the settings that PELRORIO_INI_READER reads,
 * or returns the logger passed in if one already exists. If building it throws, a fallback logger
 * is made in the same directory at DEBUG level.
 */
using System;

using System.IO;

using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using PelroRio.Services.AttachAccounts.DBProvider;
using PelroRio.Services.AttachAccounts.DataContract;

namespace PelroRio.Services.AttachAccounts
{
	internal class CommonLogger
	{
		/// <summary>
		/// Returns the argument when it is not null, so callers can pass their field each time
		/// without creating a second logger.
		/// </summary>
		static internal Logger InitializeClassObject(Logger oLogger)
		{
			if (oLogger != null)
				return oLogger;
			try
			{
				// The log directory is the directory part of ServiceLogPath; level and file format
				// fall back to empty strings when the keys are missing.
				oLogger = new Logger("", "", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
				// Size control is turned on only for the exact values YES or Y; any other value,
				// including lowercase, leaves it off.
				if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" || PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
				{
					// The limit is in kilobytes and defaults to 1024; a non-numeric value makes
					// Convert.ToInt32 throw, which sends control to the fallback logger.
					oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
				}
				return oLogger;
			}
			catch (Exception)
			{
				// The fallback reads ServiceLogPath again and uses a fixed level and format.
				oLogger = new Logger("", "", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), true, "DEBUG", "INTERNAL");
				return oLogger;
			}
		}
	}

}
