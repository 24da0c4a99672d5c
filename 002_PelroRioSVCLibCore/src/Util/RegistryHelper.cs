using System;
using Microsoft.Win32;
using Microsoft.VisualBasic.CompilerServices;
using static Microsoft.VisualBasic.CompilerServices.Conversions;
using static Microsoft.VisualBasic.Information;
using static Microsoft.VisualBasic.CompilerServices.ProjectData;

namespace PelroRio.SVCLib.Core.Util
{
	/// <summary>
	/// Summary description for RegistryHelper.
	/// </summary>
	public class RegistryHelper
	{
		public RegistryHelper()
		{
		}


		/// <summary>
		/// Method that writes to a given Registry Path/Key
		/// </summary>
		/// <param name="RegHive">The RegistryHive Value</param>
		/// <param name="RegKey">The Registry Path</param>
		/// <param name="Key">The Value Name</param>
		/// <param name="Value">The value that is to be stored</param>
		public static bool Write(RegistryHive RegHive, string RegKey, string Key, object Value)
		{
			// The sub-key is opened for writing and never created. False means the hive or the
			// sub-key does not exist.
			RegistryKey rKey = default(RegistryKey);
			RegistryKey myKey = default(RegistryKey);

			try
			{
				rKey = RegistryKeyByHive(RegHive);
				if (rKey != null)
				{
					myKey = rKey.OpenSubKey(RegKey, true);
					if (!IsNothing(myKey))
					{
						myKey.SetValue(Key, Value);
						return true;
					}
				}
				return false;
			}
			catch (System.Exception ex)
			{
				SetProjectError(ex);
				System.Exception oEx = ex;
				throw oEx;
			}
			finally
			{
				if (!IsNothing(myKey))
				{
					myKey.Close();
				}

				if (!IsNothing(rKey))
				{
					rKey.Close();
				}
			}
		}


		/// <summary>
		/// Method that Reads value off a given Registry Path/Key
		/// </summary>
		/// <param name="RegHive">The RegistryHive Value</param>
		/// <param name="RegKey">The Registry Path</param>
		/// <param name="Key">The Value Name</param>
		public static string Read(RegistryHive RegHive, string RegKey, string Key)
		{
			RegistryKey rKey = default(RegistryKey);
			RegistryKey myKey = default(RegistryKey);
			object RetVal;
			try
			{
				rKey = RegistryKeyByHive(RegHive);
				if (!IsNothing(rKey))
				{
					myKey = rKey.OpenSubKey(RegKey);
					if (!IsNothing(myKey))
					{
						// The "" default makes a missing value name return empty. Non-string
						// values go through Conversions.ToString.
						RetVal = myKey.GetValue(Key, "");
						return Conversions.ToString(RetVal);
					}
				}
				// An empty result means the hive, the sub-key or the value is missing; the three
				// cases cannot be told apart.
				return "";
			}
			catch (System.Exception ex)
			{
				SetProjectError(ex);
				System.Exception oEx = ex;
				throw oEx;
			}
			finally
			{
				if (!IsNothing(myKey))
				{
					myKey.Close();
				}

				if (!IsNothing(rKey))
				{
					rKey.Close();
				}
			}
		}


		/// <summary>
		/// Method that writes to a given Registry Path/Key
		/// </summary>
		/// <param name="RegKey">The Registry Path</param>
		/// <param name="Key">The Value Name</param>
		/// <param name="Value">The value that is to be stored</param>
		public static void Write(string RegKey, string Key, object Value)
		{
			try
			{
				// RegKey must be a full path starting with the root name, such as
				// "HKEY_CURRENT_USER\\Software\\X". Registry.SetValue creates missing keys along
				// that path.
				Registry.SetValue(RegKey, Key, Value);
			}
			catch (System.Exception ex)
			{
				SetProjectError(ex);
				System.Exception oEx = ex;
				throw oEx;
			}
		}


		/// <summary>
		/// Method that Reads value off a given Registry Path/Key
		/// </summary>
		/// <param name="RegKey">The Registry Path</param>
		/// <param name="Key">The Value Name</param>
		public static string Read(string RegKey, string Key)
		{

			try
			{
				object RetVal = null;
				// Registry.GetValue returns null when the key itself is missing, and returns the
				// "" default only when the value name is missing.
				RetVal = Registry.GetValue(RegKey, Key, "");
				return Conversions.ToString(RetVal);
			}
			catch (System.Exception ex)
			{
				SetProjectError(ex);
				System.Exception oEx = ex;
				throw oEx;
			}
		}


		/// <summary>
		/// Method thta creates a Registry Branch 
		/// </summary>
		/// <param name="RegHive">The RegistryHive Value</param>
		/// <param name="RegistryPath">The Path to Create</param>
		public static bool CreateRegistryPath(RegistryHive RegHive, string RegistryPath)
		{
			RegistryKey oKey = default(RegistryKey);
			RegistryKey myKey = default(RegistryKey);

			try
			{
				oKey = RegistryKeyByHive(RegHive);
				if (!IsNothing(oKey))
				{
					// The existence check opens the key read-only; the finally block closes that
					// handle.
					myKey = oKey.OpenSubKey(RegistryPath);
					if (IsNothing(myKey))
					{

						oKey.CreateSubKey(RegistryPath);
						return true;
					}
				}

				return false;
			}
			catch (System.Exception ex)
			{
				SetProjectError(ex);
				System.Exception oEx = ex;
				throw oEx;
			}
			finally
			{
				if (!IsNothing(myKey))
				{
					myKey.Close();
				}

				if (!IsNothing(oKey))
				{
					oKey.Close();
				}
			}
		}

		/// <summary>
		/// Method thta deletes a Registry Value 
		/// </summary>
		/// <param name="RegHive">The RegistryHive Value</param>
		/// <param name="RegKey">The Registry Path</param>
		/// <param name="Key">The Value Name to Delete</param>
		public static bool DeleteRegistryValue(RegistryHive RegHive, string RegKey, string Key)
		{
			RegistryKey rKey = default(RegistryKey);
			RegistryKey myKey = default(RegistryKey);

			try
			{
				rKey = RegistryKeyByHive(RegHive);
				if (!IsNothing(rKey))
				{
					// The key is opened writable because DeleteValue needs write access.
					myKey = rKey.OpenSubKey(RegKey, true);
					if (!IsNothing(myKey))
					{
						// This overload of DeleteValue throws ArgumentException when the value
						// name is absent. So a missing value raises an error, while a missing key
						// returns false.
						myKey.DeleteValue(Key);
						return true;
					}
				}
				return false;
			}
			catch (System.Exception ex)
			{
				SetProjectError(ex);
				System.Exception oEx = ex;
				throw oEx;
			}
			finally
			{
				if (!IsNothing(myKey))
				{
					myKey.Close();
				}

				if (!IsNothing(rKey))
				{
					rKey.Close();
				}
			}
		}


		/// <summary>
		/// Maps the enum to a predefined root key. Any other hive value throws
		/// NotSupportedException.
		/// </summary>
		private static RegistryKey RegistryKeyByHive(RegistryHive eRegHive)
		{

			try
			{
				switch (eRegHive)
				{
					case RegistryHive.ClassesRoot:
						{
							return Registry.ClassesRoot;
						}

					case RegistryHive.CurrentConfig:
						{
							return Registry.CurrentConfig;
						}

					case RegistryHive.CurrentUser:
						{
							return Registry.CurrentUser;
						}

					case RegistryHive.LocalMachine:
						{
							return Registry.LocalMachine;
						}

					case RegistryHive.PerformanceData:
						{
							return Registry.PerformanceData;
						}

					case RegistryHive.Users:
						{
							return Registry.Users;
						}

					default:
						{
							throw new NotSupportedException("Registry hive [" + eRegHive.ToString() + "] not supported.");
						}
				}
			}
			catch (System.Exception ex)
			{
				SetProjectError(ex);
				System.Exception oEx = ex;
				throw oEx;
			}
		}

	}

}
