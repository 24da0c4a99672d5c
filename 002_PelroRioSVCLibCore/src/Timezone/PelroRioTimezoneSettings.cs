/*
 * Reads per-entity timezone and business-date rollover settings from the entity configuration
 * store, fetching each one lazily on the first get and caching it in a string field for later
 * gets. Each property queries PELRORIO_ENTITY_CONFIG with its own key and the entity ID given to
 * the constructor. Flag settings are cut to one upper-case letter and fall back to "N" when empty
 * or when the lookup throws. Text settings are upper-cased whole, have no fallback and let lookup
 * errors propagate.
 */
using System;
using static Microsoft.VisualBasic.CompilerServices.Operators;
using static Microsoft.VisualBasic.Strings;
using static Microsoft.VisualBasic.Interaction;
using static Microsoft.VisualBasic.CompilerServices.ProjectData;
using PelroRio.SVCLib.Core.LSS;

namespace PelroRio.SVCLib.Core.Timezone
{

public class PelroRioTimezoneSettings
{
	private string sUseStoredProcedureForTimezone;
	private string sEnableTimeZone;
	private string sAutoVerifyBusinessDateRollover;
	private string sSkipPlusOneMinusOneCheckForBusinessDate;
	private string sLogpathBusinessDateRollover;
	private string sAutoEmailBusinessDateRollover;
	private string sEmailFromBusinessDateRollover;
	private string sEmailToBusinessDateRollover;
	/// <summary>
	/// Entity whose settings are read; it is passed as the second argument of every configuration
	/// lookup.
	/// </summary>
	private long CurrentEntityID;

	/// <summary>
	/// All caches start empty, so the first get of each property always goes to the configuration
	/// store.
	/// </summary>
	public PelroRioTimezoneSettings(long EntityID)
	{
		CurrentEntityID = -1L;
		sUseStoredProcedureForTimezone = "";
		sEnableTimeZone = "";
		sAutoVerifyBusinessDateRollover = "";
		sSkipPlusOneMinusOneCheckForBusinessDate = "";
		sLogpathBusinessDateRollover = "";
		sAutoEmailBusinessDateRollover = "";
		sEmailFromBusinessDateRollover = "";
		sEmailToBusinessDateRollover = "";

		CurrentEntityID = EntityID;

	}

	public bool UseStoredProcedureForTimezone
	{
		get
		{
			try
			{
				// The field is empty only before the first successful read, so a cached letter
				// skips the lookup on later gets.
				if (CompareString(sUseStoredProcedureForTimezone, "", false) <= 0)
				{
					// Only the first character is kept, upper-cased: a stored "yes" becomes "Y"
					// and a stored "true" becomes "T".
					sUseStoredProcedureForTimezone = Mid(UCase(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("UseStoredProcedureForTimezone", CurrentEntityID, "")), 1, 1);
				}
				// A missing or empty setting becomes "N". This leaves the cache non-empty, so the
				// store is not queried again for this instance.
				if (CompareString(sUseStoredProcedureForTimezone, "", false) <= 0)
				{
					sUseStoredProcedureForTimezone = "N";
				}
			}
			catch (Exception ex)
			{
				// Any lookup failure is swallowed and the flag becomes "N". The VB error state set
				// here is cleared before the getter returns.
				SetProjectError(ex);
				Exception oEx = ex;
				sUseStoredProcedureForTimezone = "N";
				ClearProjectError();
			}

			// Only a cached "Y" yields true. A stored "true" is cached as "T" and returns false.
			return sUseStoredProcedureForTimezone.Trim().ToUpper().StartsWith("Y");
		}
	}

	public bool EnableTimeZone
	{
		get
		{
			try
			{
				if (CompareString(sEnableTimeZone, "", false) <= 0)
				{
					sEnableTimeZone = Mid(UCase(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableTimeZone", CurrentEntityID, "")), 1, 1);
				}
				if (CompareString(sEnableTimeZone, "", false) <= 0)
				{
					sEnableTimeZone = "N";
				}
			}
			catch (Exception ex)
			{
				SetProjectError(ex);
				Exception oEx = ex;
				sEnableTimeZone = "N";
				ClearProjectError();
			}
			return sEnableTimeZone.Trim().ToUpper().StartsWith("Y");
		}
	}

	public string AutoVerifyBusinessDateRollover
	{
		get
		{
			try
			{
				if (CompareString(sAutoVerifyBusinessDateRollover, "", false) <= 0)
				{
					sAutoVerifyBusinessDateRollover = Mid(UCase(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AutoVerifyBusinessDateRollover", CurrentEntityID, "")), 1, 1);
				}
				if (CompareString(sAutoVerifyBusinessDateRollover, "", false) <= 0)
				{
					sAutoVerifyBusinessDateRollover = "N";
				}
			}
			catch (Exception ex)
			{
				SetProjectError(ex);
				Exception oEx = ex;
				sAutoVerifyBusinessDateRollover = "N";
				ClearProjectError();
			}
			// Returns the one-letter code itself, "N" by default, so callers must compare the
			// string.
			return sAutoVerifyBusinessDateRollover;
		}
	}

	public string SkipPlusOneMinusOneCheckForBusinessDate
	{
		get
		{
			try
			{
				if (CompareString(sSkipPlusOneMinusOneCheckForBusinessDate, "", false) <= 0)
				{
					sSkipPlusOneMinusOneCheckForBusinessDate = Mid(UCase(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("SkipPlusOneMinusOneCheckForBusinessDate", CurrentEntityID, "")), 1, 1);
				}
				if (CompareString(sSkipPlusOneMinusOneCheckForBusinessDate, "", false) <= 0)
				{
					sSkipPlusOneMinusOneCheckForBusinessDate = "N";
				}
			}
			catch (Exception ex)
			{
				SetProjectError(ex);
				Exception oEx = ex;
				sSkipPlusOneMinusOneCheckForBusinessDate = "N";
				ClearProjectError();
			}
			return sSkipPlusOneMinusOneCheckForBusinessDate;
		}
	}


	public string LogpathBusinessDateRollover
	{
		get
		{
			// This getter has no try/catch and no default, so lookup exceptions reach the caller.
			// An empty result leaves the field empty, and every later get queries the store again.
			if (CompareString(sLogpathBusinessDateRollover, "", false) <= 0)
			{
				// The whole value is upper-cased, not cut to one letter.
				sLogpathBusinessDateRollover = UCase(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("LogpathBusinessDateRollover", CurrentEntityID, ""));
			}

			return sLogpathBusinessDateRollover;
		}
	}

	public string AutoEmailBusinessDateRollover
	{
		get
		{
			try
			{
				if (CompareString(sAutoEmailBusinessDateRollover, "", false) <= 0)
				{
					sAutoEmailBusinessDateRollover = Mid(UCase(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("AutoEmailBusinessDateRollover", CurrentEntityID, "")), 1, 1);
				}
				if (CompareString(sAutoEmailBusinessDateRollover, "", false) <= 0)
				{
					sAutoEmailBusinessDateRollover = "N";
				}
			}
			catch (Exception ex)
			{
				SetProjectError(ex);
				Exception oEx = ex;
				sAutoEmailBusinessDateRollover = "N";
				ClearProjectError();
			}
			return sAutoEmailBusinessDateRollover;
		}
	}

	public string EmailFromBusinessDateRollover
	{
		get
		{
			if (CompareString(sEmailFromBusinessDateRollover, "", false) <= 0)
			{
				// The sender address is upper-cased in full before caching.
				sEmailFromBusinessDateRollover = UCase(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EmailFromBusinessDateRollover", CurrentEntityID, ""));
			}
			return sEmailFromBusinessDateRollover;
		}
	}

	public string EmailToBusinessDateRollover
	{
		get
		{
			if (CompareString(sEmailToBusinessDateRollover, "", false) <= 0)
			{
				// The recipient value is upper-cased in full and cached only once it is non-empty.
				sEmailToBusinessDateRollover = UCase(PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EmailToBusinessDateRollover", CurrentEntityID, ""));
			}
			return sEmailToBusinessDateRollover;
		}
	}

}
}
