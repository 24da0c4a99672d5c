using PelroRio.SVCLib.Core;
using System;
using System.Configuration;
using System.Linq;

namespace PelroRio.Services.DocumentMerging.Configuration
{
	/// <summary>
	/// Class to read config data from db and return as ConfigDataList
	/// </summary>
	internal class ConfigData
	{
		#region App config Variables.

		/// <summary>
		/// Key names looked up in the per-entity settings; the lookup passes an empty string as its
		/// third argument.
		/// </summary>
		private readonly string DocgenTempDirectory = "Docgen_TempDirectory";
		private readonly string DocGenUseDocGenDbForDocumentTracking = "DocGen_UseDocGenDbForDocumentTracking";

		#endregion App config Variables.

		#region Enums
		/// <summary>
		/// Data type string of requested config keys
		/// </summary>
		private enum ConfigType
		{
			/// <summary>
			/// Reads a 'Yes' or 'No' as boolean values
			/// </summary>
			BooleanConfig,
			/// <summary>
			/// Reads as an 'Integer' value
			/// </summary>
			IntegerConfig,
			/// <summary>
			/// Reads as an Double/Decimal value
			/// </summary>
			DoubleConfig,
			/// <summary>
			/// Reads as a String.
			/// </summary>
			StringConfig
		}
		#endregion Enums

		#region Read configs
		/// <summary>
		/// Read database for all available configs
		/// </summary>
		/// <returns>Objects of all possible configs</returns>
		internal ConfigDataList ReadAllConfigs(int HomeEntityId)
		{
			try
			{
				// Each setting falls back to its default when the stored value is null, empty or
				// whitespace: the temp directory becomes C:\Temp and document tracking becomes
				// "Y", which reads as true.
				return new ConfigDataList
				{
					TempDirectory = Convert.ToString
					(
						GetFormattedConfigValues(ConfigType.StringConfig,
							SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocgenTempDirectory, HomeEntityId, ""), "C:\\Temp")
					),
					UseDocGenDbForDocumentTracking = Convert.ToBoolean
							(GetFormattedConfigValues(ConfigType.BooleanConfig, SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue(DocGenUseDocGenDbForDocumentTracking, HomeEntityId, ""), "Y"))
				};
			}
			catch (Exception e)
			{
				throw e;
			}
		}
		#endregion Read configs


		/// <summary>
		/// Returns the config value ensuring it's being passed in the correct format
		/// </summary>
		/// <param name="OConfigType">Required config format</param>
		/// <param name="ConfigValue">Returned config value from the db</param>
		/// <param name="DefaultValue">If required this value can be updated if the configvalue is null or empty</param>
		/// <returns>The formatted config value.</returns>
		private Object GetFormattedConfigValues(ConfigType OConfigType, Object ConfigValue, Object DefaultValue = null)
		{
			try
			{
				switch (OConfigType)
				{
					case ConfigType.BooleanConfig:
						return GetBooleaConfigValues(ConfigValue, DefaultValue);
					case ConfigType.StringConfig:
						// Whitespace-only text counts as missing, so a value of "   " is replaced
						// by the default rather than returned.
						if (ConfigValue == null || string.IsNullOrEmpty(ConfigValue.ToString()) || string.IsNullOrWhiteSpace(ConfigValue.ToString()))
						{
							// A blank default gives an empty string, never null, so
							// Convert.ToString in the caller always receives text.
							if (DefaultValue == null || string.IsNullOrEmpty(DefaultValue.ToString()) || string.IsNullOrWhiteSpace(DefaultValue.ToString()))
								return "";
							else
								return DefaultValue;

						}
						return ConfigValue;
					case ConfigType.IntegerConfig:
					case ConfigType.DoubleConfig:
						if (ConfigValue == null || string.IsNullOrEmpty(ConfigValue.ToString()) || string.IsNullOrWhiteSpace(ConfigValue.ToString()))
						{
							// A blank default gives the integer 0, boxed as object; a non-blank
							// default is returned as-is, not parsed to a number.
							if (DefaultValue == null || string.IsNullOrEmpty(DefaultValue.ToString()) || string.IsNullOrWhiteSpace(DefaultValue.ToString()))
								return 0;
							else
								return DefaultValue;
						}
						// The stored value is returned unchanged, so a non-numeric string still
						// comes back here and is not checked.
						return ConfigValue;
					default:
						return string.Empty;
				}

			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Convert the object to bool value
		/// </summary>
		/// <param name="ConfigValue">Actual value returned from database</param>
		/// <param name="DefaultValue">This can be updated if the configvalue is null or emprty</param>
		/// <returns></returns>
		private bool GetBooleaConfigValues(Object ConfigValue, object DefaultValue = null)
		{
			try
			{
				bool ReturnValue = false;
				if (ConfigValue == null || string.IsNullOrEmpty(ConfigValue.ToString()) || string.IsNullOrWhiteSpace(ConfigValue.ToString()))
				{
					// With no usable default, a missing value is treated as "N", so the setting
					// reads as false.
					if (DefaultValue == null || string.IsNullOrEmpty(DefaultValue.ToString()) || string.IsNullOrWhiteSpace(DefaultValue.ToString()))
						ConfigValue = "N";
					else
						ConfigValue = DefaultValue;
				}
				// Upper-casing and trimming make the match case-insensitive and ignore surrounding
				// spaces, so " yes " and "y" both read as true.
				ConfigValue = ConfigValue.ToString().ToUpper().Trim();
				// Only YES, Y, NO and N are recognised; any other text, such as "true" or "1",
				// falls through and leaves the result false.
				if (ConfigValue.ToString() == "YES" || ConfigValue.ToString() == "Y")
					ReturnValue = true;
				else if (ConfigValue.ToString() == "NO" || ConfigValue.ToString() == "N")
					ReturnValue = false;
				return ReturnValue;
			}
			catch (Exception e)
			{
				throw e;
			}
		}

	}

	/// <summary>
	/// Class to hold all configs value read from db for easy access.
	/// </summary>
	internal class ConfigDataList
	{
		/// <summary>
		/// To store Docgen Temp Directory path
		/// </summary>
		internal string TempDirectory
		{
			get;
			set;
		}

		/// <summary>
		/// To store DocGen_UseDocGenDbForDocumentTracking
		/// </summary>
		internal bool UseDocGenDbForDocumentTracking
		{
			get;
			set;
		}
	}
}
