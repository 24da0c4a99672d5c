/*
 * Holds the details of one application launch and records them through a stored procedure. The
 * constructor takes the caller's values and stamps the launch time, and the properties can be
 * changed before saving. Save_Application_Launch_Details reads the properties into database
 * parameters and runs the procedure on the common database. It returns either success or error,
 * based only on the procedure call's boolean result.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;

namespace PelroRio.BO.LSSLIB
{
	internal class Application_Launch_Details
	{
		private string sALD_ID;
		private string sALD_App_Id;
		private string sALD_App_Group;
		private string sALD_App_User;
		private string sALD_Launch_Time;
		private string sALD_Host;
		private string sALD_IP;
		private string sALD_Created_At;
		private string sALD_Created_By;
		private string sExecutable_Name;
		private int _NumberOfInstances;

		/// <summary>
		/// The launch time is taken when the object is built, not when it is saved, so a delay
		/// before saving is not reflected in the stored time. Only ApplicationID is trimmed.
		/// ALD_ID, ALD_Created_At and ALD_Created_By are not set here and stay null unless assigned
		/// later.
		/// </summary>
		internal Application_Launch_Details(string ApplicationID, string ExecutableName, string HostName, string HostIP, string UserID, string UserGroupID, int NoOfInstances)
		{
			ALD_App_User = UserID;
			ALD_App_Group = UserGroupID;
			ALD_App_Id = Strings.Trim(ApplicationID);
			ALD_Launch_Time = Core_Date.PelroRioCurrentDateTime();
			ALD_Host = HostName;
			ALD_IP = HostIP;
			sExecutable_Name = ExecutableName;
			NumberOfInstances = NoOfInstances;
		}

		internal string ALD_ID
		{
			get
			{
				return sALD_ID;
			}
			set
			{
				sALD_ID = value;
			}
		}

		internal string ALD_IP
		{
			get
			{
				return sALD_IP;
			}
			set
			{
				sALD_IP = value;
			}
		}

		internal string ALD_App_Id
		{
			get
			{
				return sALD_App_Id;
			}
			set
			{
				sALD_App_Id = value;
			}
		}

		internal string ALD_App_Group
		{
			get
			{
				return sALD_App_Group;
			}
			set
			{
				sALD_App_Group = value;
			}
		}

		internal string ALD_App_User
		{
			get
			{
				return sALD_App_User;
			}
			set
			{
				sALD_App_User = value;
			}
		}

		internal string ALD_Launch_Time
		{
			get
			{
				return sALD_Launch_Time;
			}
			set
			{
				sALD_Launch_Time = value;
			}
		}

		internal string ALD_Host
		{
			get
			{
				return sALD_Host;
			}
			set
			{
				sALD_Host = value;
			}
		}

		internal string ALD_Created_At
		{
			get
			{
				return sALD_Created_At;
			}
			set
			{
				sALD_Created_At = value;
			}
		}

		internal string ALD_Created_By
		{
			get
			{
				return sALD_Created_By;
			}
			set
			{
				sALD_Created_By = value;
			}
		}

		internal string Executable_Name
		{
			get
			{
				return sExecutable_Name;
			}
			set
			{
				sExecutable_Name = value;
			}
		}

		internal int NumberOfInstances
		{
			get
			{
				return _NumberOfInstances;
			}
			set
			{
				_NumberOfInstances = value;
			}
		}

		internal Database_Transaction_Response Save_Application_Launch_Details()
		{
			Database_Transaction_Response response;
			IDbDataParameter[] parameters = new IDbDataParameter[10];
			try
			{
				IFINIQDBAccess iFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				parameters[0] = iFINIQDBAccess.GetINParameter("@ALD_App_ID", ALD_App_Id, DbType.String);
				parameters[1] = iFINIQDBAccess.GetINParameter("@ALD_App_Group", ALD_App_Group, DbType.String);
				parameters[2] = iFINIQDBAccess.GetINParameter("@ALD_App_User", ALD_App_User, DbType.String);
				parameters[3] = iFINIQDBAccess.GetINParameter("@ALD_Launch_Time", ALD_Launch_Time, DbType.String);
				parameters[4] = iFINIQDBAccess.GetINParameter("@ALD_Host", ALD_Host, DbType.String);
				parameters[5] = iFINIQDBAccess.GetINParameter("@ALD_IP", ALD_IP, DbType.String);
				// Every parameter is typed DbType.String, so the instance count is converted to
				// text; for example, 3 is sent as "3".
				parameters[6] = iFINIQDBAccess.GetINParameter("@ALD_Instance", Conversions.ToString(NumberOfInstances), DbType.String);
				// @ErrNo and @ErrMsg are output parameters, but their values are never read back
				// after the call.
				parameters[7] = iFINIQDBAccess.GetOUTParameter("@ErrNo", Conversions.ToInteger("100"), DbType.String);
				parameters[8] = iFINIQDBAccess.GetOUTParameter("@ErrMsg", Conversions.ToInteger("1000"), DbType.String);
				// Only the boolean returned by ExecuteStoredProc decides between Db_Successful and
				// Db_Error. An exception escapes to the caller instead of becoming Db_Error.
				if (iFINIQDBAccess.ExecuteStoredProc("usp_Record_Application_Launch_Details", parameters))
				{
					response = Database_Transaction_Response.Db_Successful;
				}
				else
				{
					response = Database_Transaction_Response.Db_Error;
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				parameters = null;
			}

			return response;
		}
	}
}
