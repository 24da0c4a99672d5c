using System;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.CompilerServices.Operators;
using static Microsoft.VisualBasic.Strings;
using static Microsoft.VisualBasic.CompilerServices.ObjectFlowControl;
using static Microsoft.VisualBasic.Information;
using static Microsoft.VisualBasic.CompilerServices.Conversions;
using static Microsoft.VisualBasic.CompilerServices.ProjectData;
using System.Collections;
using System.IO;
using System.Threading;
using System.Data;
using System.Linq;

namespace PelroRio.SVCLib.Core.Util
{

	//**************************************************************************************
	//	This singleton class reads the PELRORIO INI.
	//**************************************************************************************
	public class PELRORIO_INI_READER
	{
		private IRWINIFile oINIRW;
		private string _FINIQINIPATH;
	private string _FINIQIMAGEPATH;
		private string _FINIQCONFIGINIPATH;
		private string _FINIQDATFOLDERPATH;
		private static PELRORIO_INI_READER _instance;
		private Hashtable ht;
		private INISource eINISrc;
		
		private PELRORIO_INI_READER() {
			// The source must be set before InitializeINIPaths, because the paths it fills depend
			// on it.
			eINISrc = INISource.INIXML;
			InitializeINIPaths();
			if (eINISrc == INISource.INIXML)
			{
				// The XML reader loads the whole file here and throws FileNotFoundException if it
				// is missing, so the first Instance() call fails in that case.
				oINIRW = new RWINIXMLFile(FINIQINIPATH);
			}
			else
			{
				oINIRW = new RWINIFile(FINIQINIPATH);
			}
			ht = new Hashtable();
		}


		private void InitializeINIPaths()
		{
			switch (eINISrc)
			{
				case INISource.Default:
					{
						// Paths are built from the application base directory; "\\..\\dat" is the
						// dat folder one level above it.
						_FINIQINIPATH = AppDomain.CurrentDomain.BaseDirectory + "\\..\\dat\\DCD_INI.ini";
						_FINIQIMAGEPATH = AppDomain.CurrentDomain.BaseDirectory;
						_FINIQCONFIGINIPATH = AppDomain.CurrentDomain.BaseDirectory + "\\..\\dat\\Config.ini";
						_FINIQDATFOLDERPATH = AppDomain.CurrentDomain.BaseDirectory + "\\..\\dat\\";
						break;
					}

				case INISource.HardCoded:
					{
						_FINIQINIPATH = "C:\\Pelrorio\\dat\\DCD_INI.ini";
						_FINIQIMAGEPATH = "C:\\pelrorio\\bin\\";
						_FINIQCONFIGINIPATH = "C:\\pelrorio\\dat\\Config.ini";
						_FINIQDATFOLDERPATH = "C:\\Pelrorio\\dat\\";
						break;
					}

				case INISource.INIXML:
					{
						_FINIQINIPATH = AppDomain.CurrentDomain.BaseDirectory + "\\PelroRio_INI_XML.xml";
						_FINIQIMAGEPATH = AppDomain.CurrentDomain.BaseDirectory;
						// The XML source has no separate config INI, so this path is empty.
						_FINIQCONFIGINIPATH = string.Empty;
						_FINIQDATFOLDERPATH = AppDomain.CurrentDomain.BaseDirectory + "\\..\\dat\\";
						break;
					}
				case INISource.Database:
					{
						break;
					}
			}
		}



		/// <summary>
		/// Underlying metod that Reads a String from the INI
		/// </summary>
		/// <param name="SectionName">The Section Name</param>
		/// <param name="SettingName">The Setting Name</param>
		/// <param name="Default">The Default Value</param>
		/// <returns>The Setting Value</returns>
		private string GetINIData(string SectionName, string SettingName, string Default)
		{
			try
			{
				return oINIRW.GetString(SectionName, SettingName, Default);
			}
			catch (Exception ex)
			{
				SetProjectError(ex);
				Exception oEx = ex;
				// Every read failure is rethrown under one message, with the original error kept
				// as the inner exception.
				throw new Exception("INI File Read Error!.", oEx);
			}

		}

		/// <summary>
		/// Was a Setting Remembered?
		/// </summary>
		/// <param name="HashKey">Section & Setting Hashkey</param>
		/// <returns>true / false</returns>
		private bool IsRemembered(string HashKey)
		{
			return ht.ContainsKey(HashKey);
		}

		/// <summary>
		/// Gets the Remembered Setting Value
		/// </summary>
		/// <param name="HashKey">Section & Setting Hashkey</param>
		/// <returns>Setting Value</returns>
		private string RememberedValue(string HashKey)
		{
			return Conversions.ToString(ht[HashKey]);
		}

		/// <summary>
		/// Remembers a Value
		/// </summary>
		/// <param name="HashKey">Section & Setting Hashkey</param>
		/// <param name="Value">Setting Value</param>
		private void Remember(string HashKey, string Value)
		{
			{
			// Only writers take the SyncRoot lock. Hashtable allows concurrent readers alongside a
			// single writer, so lookups go without it.
			object oLock = ht.SyncRoot;
			CheckForSyncLockOnValueType(oLock);
			bool TookLock = false;
			try
			{
				Monitor.Enter(oLock, ref TookLock);
				// If two threads miss on the same key, the first value stored wins and the second
				// is dropped.
				if (ht.ContainsKey(HashKey) == false)
				{
					ht.Add(HashKey, Value);
				}
			}
			finally
			{
				if (TookLock)
					Monitor.Exit(oLock);
			}
			}
		}


		//**************************************************************************************
		//	If no instance found, then create one.	
		//**************************************************************************************
		/// <summary>
		/// Gets the singleton instance
		/// </summary>
		/// <returns>Current instance</returns>
		public static PELRORIO_INI_READER Instance()
		{
			// The single reader is created on the first call and reused afterwards, until Dispose
			// clears it.
			if (IsNothing(_instance))
			{
				_instance = new PELRORIO_INI_READER();
			}
			return _instance;
		}

		//**************************************************************************************
		//	Reads specified setting
		//**************************************************************************************
		/// <summary>
		/// Reads a String from the INI
		/// </summary>
		/// <param name="SectionName">The Section Name</param>
		/// <param name="SettingName">The Setting Name</param>
		/// <param name="Default">The Default Value</param>
		/// <returns>The Setting Value</returns>
		public string Read(string SectionName, string SettingName, string Default = "")
		{
			// Section and setting are upper-cased and joined with no separator, so lookups ignore
			// case. ("AB","C") and ("A","BC") share one cache entry.
			string HashKey = SectionName.ToUpper() + SettingName.ToUpper();

			// A cached value is returned even if this call passes a different Default, so the
			// first caller's default wins for that key.
			if (IsRemembered(HashKey))
			{
				return RememberedValue(HashKey);
			}

			string sReturnValue = "";

			sReturnValue = GetINIData(SectionName, SettingName, Default);
			// A whitespace-only value counts as missing and is replaced by Default. Any other
			// value is returned untrimmed.
			if (CompareString(Trim(sReturnValue), "", false) <= 0)
			{
				// No data. Default value returned
				sReturnValue = Default;
			}
			// Defaults are cached too, so a missing setting is not looked up again until the cache
			// is cleared.
			Remember(HashKey, sReturnValue);
			return sReturnValue;

		}



		//**************************************************************************************
		//	Gets FINIQINIPATH property
		//**************************************************************************************
		/// <summary>
		/// The .INI path
		/// </summary>
		/// <returns>Returns Value</returns>
		public string FINIQINIPATH
		{
			get
			{
				return _FINIQINIPATH;
			}
		}

		//**************************************************************************************
		//	Gets FINIQIMAGEPATH Property
		//**************************************************************************************
		/// <summary>
		/// The Logo image File Path
		/// </summary>
		/// <returns>The Logo Image Folder path</returns>
		public string FINIQIMAGEPATH
		{
			get
			{
				return _FINIQIMAGEPATH;
			}

		}

		public string FINIQCONFIGINIPATH
		{
			get
			{
				return _FINIQCONFIGINIPATH;
			}
		}
		//***************************************************************************************
		//	Clears INI setting cache
		//***************************************************************************************
		/// <summary>
		/// Clears the INI Cache
		/// </summary>
		public void ClearINICache()
		{
			try
			{
				// Clearing only drops cached values. Later reads come from the DataSet already
				// loaded, not from a fresh read of the file.
				ht.Clear();
			}
			catch (Exception ex)
			{
				SetProjectError(ex);
				System.Exception ex2 = ex;
				ClearProjectError();
			}

		}

		/// <summary>
		/// Frees up all resources
		/// </summary>
		public void Dispose()
		{
			// Clearing _instance makes the next Instance() build a new reader, which re-reads the
			// file. This object cannot be used afterwards because ht is null.
			oINIRW = null;
			ht.Clear();
			ht = null;
			_instance = null;
		}

		//*************************************************************************************
		//	Gets FINIQDATFOLDERPATH Property
		//**************************************************************************************
		public object FINIQDATFOLDERPATH
		{
			get
			{
				return _FINIQDATFOLDERPATH;
			}
		}
	}
}
