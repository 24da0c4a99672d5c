using System;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.CompilerServices.Operators;
using static Microsoft.VisualBasic.Strings;
using static Microsoft.VisualBasic.CompilerServices.ObjectFlowControl;
using static Microsoft.VisualBasic.CompilerServices.Conversions;
using static Microsoft.VisualBasic.Information;
using static Microsoft.VisualBasic.CompilerServices.ProjectData;
using System.Data;
using System.Linq;
using System.IO;

namespace PelroRio.SVCLib.Core.Util
{

	/// <summary>
	/// This class provides all INI read and write functionalities related to XML based INI File.
	/// </summary>
	internal class RWINIXMLFile : IRWINIFile
	{

	/// <summary>
	/// DataSet.ReadXml turns each section element into a table and each setting element into a
	/// column of that table.
	/// </summary>
	private DataSet dsINIXMLData;

	internal RWINIXMLFile(string INIXMLFilePath)
	{
		dsINIXMLData = new DataSet();
		if (File.Exists(INIXMLFilePath))
		{
			dsINIXMLData.ReadXml(INIXMLFilePath);
		}
		else
		{
			// A missing file is an error here rather than a source of defaults.
			throw new FileNotFoundException(INIXMLFilePath);
		}
	}

		/// <summary>
		/// Method that Gets a String from the XML based INI File
		/// </summary>
		/// <param name="SectionName">The Section name</param>
		/// <param name="SettingName">The Setting Name</param>
		/// <param name="Default">The Default Setting value</param>
		/// <returns>The Setting value</returns>
		/// <remarks>In case of Invalid SectionName or SettingName, The Default value is returned.</remarks>
		internal string GetString(string SectionName, string SettingName, string Default)
		{
			return GetSettingValue(SectionName, SettingName, Default);
		}

		/// <summary>
		/// Implements IRWINIFile.GetString.
		/// </summary>	
		string IRWINIFile.GetString(string SectionName, string SettingName, string Default)
		{
			return this.GetString(SectionName, SettingName, Default);
		}

		private string GetSettingValue(string SectionName, string SettingName, string Default)
		{
			// A null default becomes empty, so a missing setting never comes back as null.
			if (IsNothing(Default))
			{
				Default = string.Empty;
			}
			string ReturnValue;
			DataTable oSettingTable = dsINIXMLData.Tables[SectionName];
			// Only the first row of a section is read; repeated section elements are ignored. A
			// missing section, an empty section or a missing column all yield Default.
			if (!IsNothing(oSettingTable) && oSettingTable.Rows.Count > 0 && oSettingTable.Columns.Contains(SettingName))
			{
				// An element that is present but null also yields Default.
				if (!oSettingTable.Rows[0].IsNull(SettingName))
				{
					ReturnValue = Conversions.ToString(oSettingTable.Rows[0][SettingName]);
				}
				else
				{
					ReturnValue = Default;
				}
			}
			else
			{
				ReturnValue = Default;
			}
			return ReturnValue;
		}


	}
}
