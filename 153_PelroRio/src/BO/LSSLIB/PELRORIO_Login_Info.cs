using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.BO.LSSLIB
{

	/// <summary>
	/// Holds one login's record from the Login or NewLogin table. Every field starts empty, false
	/// or zero, so a failed or empty read leaves those defaults in place rather than nulls.
	/// </summary>
	internal class PELRORIO_Login_Info
	{
		internal string p_L_Id;			//Login ID
		internal string p_L_Status;		// will be E-Enabled D-Disabled N-New Login
		internal string p_U_Id;			// User Id
		internal string p_Password;		//Encrypted Password
		internal bool p_Select_Access;	//Login has Select Access
		internal bool p_Insert_Access;	//Login has Insert Access
		internal bool p_Update_Access;	//Login has Update Access
		internal bool p_Delete_Access;	//Login has Delete Access
		internal string p_IP_Address;	//Restricted Login for this IP Address
		internal string p_Host;			//Restricted Login for this Host Name
		internal bool p_Printer;		// can Login have Access to Printer
		internal bool p_Active;			// Current Login Status Enable-True or Disable -False
		internal string p_L_Password_ChangeDate;	// Password change Date
		internal string p_L_Password_ExpiryDate;  // Password Expiry Date
		internal long p_EnityID;		//Login's Entity ID
		internal string p_Misc1;		//Miscellaneous info
		internal string p_Misc2;		//Miscellaneous
		internal string p_Misc3;		//Miscellaneous
		internal string p_Misc4;		//Miscellaneous
		internal string p_ExternalID;
		internal string p_PrimaryEmailAddress;
		internal string p_SecondaryEmailAddress;
		internal string p_PrimaryPhone;
		internal string p_SecondaryPhone;
		internal string p_LogonHoursBitmap;
		internal string p_L_Status_Reason;
		internal string p_L_Login_ADDomain;
		internal string LoginRole;
		internal bool p_AutoCreateRM;
		internal string p_DepartmentName;
		internal string p_Region;
		internal bool p_MFARequired;


		//initialize all variables
		internal PELRORIO_Login_Info()
		{
			p_L_Id = string.Empty;
			p_L_Status = string.Empty;
			p_U_Id = string.Empty;
			p_Password =string.Empty ;
			p_Select_Access= false ;
			p_Insert_Access= false ;
			p_Update_Access= false ;
			p_Delete_Access= false ;
			p_IP_Address= string.Empty ;
			p_Host= string.Empty ;
			p_Printer= false ;
			p_Active= false ;
			p_L_Password_ChangeDate= string.Empty ;
			p_L_Password_ExpiryDate= string.Empty ;
			p_EnityID= 0;
			p_Misc1 = string.Empty;
			p_Misc2 = string.Empty;
			p_Misc3= string.Empty ;
			p_Misc4= string.Empty ;
			p_ExternalID= string.Empty ;
			p_PrimaryEmailAddress= string.Empty ;
			p_SecondaryEmailAddress= string.Empty ;
			p_PrimaryPhone= string.Empty ;
			p_SecondaryPhone= string.Empty ;
			p_LogonHoursBitmap= string.Empty ;
			p_L_Status_Reason= string.Empty ;
			p_L_Login_ADDomain= string.Empty ;
			LoginRole = string.Empty;
			p_AutoCreateRM = false;
			p_DepartmentName= string.Empty ;
			p_Region= string.Empty ;
			p_MFARequired= false ;
		}// End Sub New

		//constructor with LoginID;
		internal PELRORIO_Login_Info(string LoginID)
			: this()
		{
			try
			{
				// The query unions NewLogin and Login. UNION drops rows that are identical in both
				// tables, but if the two rows differ, two rows come back with the same L_Id and
				// the sort does not fix which is first. Only row 0 is read. Errors here are
				// rethrown, unlike the other constructors.
				DataTable oData = Read_AllLoginsInfo(LoginID);
				if (oData != null && oData.Rows.Count > 0)
				{
					p_L_Id = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(oData.Rows[0], "L_Id");
					p_ExternalID = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(oData.Rows[0], "External_ID");
					p_PrimaryEmailAddress = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(oData.Rows[0], "Primary_Email_Address");
					p_SecondaryEmailAddress = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(oData.Rows[0], "Secondary_Email_Address");
					p_PrimaryPhone = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(oData.Rows[0], "Primary_Phone_Number");
					p_SecondaryPhone = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(oData.Rows[0], "Secondary_Phone_Number");
					p_L_Login_ADDomain = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(oData.Rows[0], "Login_AD_Domain");
					// Lower-case "host" and "Login_AD_Domain" match the aliases set in
					// Read_AllLoginsInfo, not the table column names.
					p_Host = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(oData.Rows[0], "host");
				}
			}
			catch (Exception)
			{
				throw;
			}
		}//End Sub New

		/// <summary>
		/// The column list is read from the same table the row comes from, so every column that
		/// table has is copied. "E" reads Login, "N" reads NewLogin. Any other status, a null
		/// status or any error leaves the defaults and returns normally.
		/// </summary>
		internal PELRORIO_Login_Info(string LoginID, String LoginStatus)
			: this()
		{
			ArrayList oLoginColumns=null;

			try
			{
				// Trim and ToUpper make " e" and "n" match. "D" and other values read nothing.
				switch (LoginStatus.Trim().ToUpper())
				{
					case "E":
						DataTable oDataAuthUsers = Read_AuthorizedLoginInfo(LoginID,ref oLoginColumns);
						if (!(oDataAuthUsers == null || oLoginColumns == null)  )
						{
							if (oDataAuthUsers.Rows.Count > 0 && oLoginColumns.Count > 0)
							{
								PopulateLoginInfo(oDataAuthUsers.Rows[0], oLoginColumns);
							}
						}
						break;
					case "N":
						DataTable oDataNonAuthUsers = Read_UnAuthorizedLoginInfo(LoginID,ref oLoginColumns);
						if (!(oDataNonAuthUsers == null || oLoginColumns == null))
						{

							if (oDataNonAuthUsers.Rows.Count > 0 && oLoginColumns.Count > 0)
							{
								PopulateLoginInfo(oDataNonAuthUsers.Rows[0], oLoginColumns);
							}
						}
						break;
				}
				return;
			}
			catch (Exception)
			{
				return;
			}
			finally
			{
				oLoginColumns = null;
			}
		}//End Sub Login Info

		//constructor with LoginID and Login Status , These two parameters will define where to read the Login Info
		internal PELRORIO_Login_Info(string LoginID, String LoginStatus, ArrayList TableColumnList)
			: this()
		{
			try
			{
				switch (LoginStatus.Trim().ToUpper())
				{
					//Can read Login Info base on Login Status "E"
					case "E":
						// Only columns that are both in the row and in TableColumnList are copied,
						// so the caller's list acts as a filter. A name in the list but not in the
						// row throws, and the catch below returns with the fields set so far.
						DataTable oData = Read_AuthorizedLoginInfo(LoginID);
						if (!(oData == null || TableColumnList == null))
						{
							if (oData.Rows.Count > 0 && TableColumnList.Count > 0)
							{
								PopulateLoginInfo(oData.Rows[0], TableColumnList);
							}
						}
						break;
					case "N":
						DataTable oDatax = Read_UnAuthorizedLoginInfo(LoginID);
						if (!(oDatax == null || TableColumnList == null))
						{
							if (oDatax.Rows.Count > 0 && TableColumnList.Count > 0)
							{
								PopulateLoginInfo(oDatax.Rows[0], TableColumnList);
							}
						}
						break;
				}
				return;
			}
			catch (Exception)
			{
				return;
			}
		}// End Sub Login Info

		/// <summary>
		/// Order matters here. NL_Entity_Id is checked after Login_Entity_Id and NL_Login_ADDomain
		/// after L_Login_ADDomain, so a NewLogin row's value wins when both names are listed.
		/// Conversions.ToBoolean and ToLong throw on DBNull or non-numeric text; fields before the
		/// failing one stay set and later ones keep their defaults. MFARequired is parsed with
		/// TryParse, so any text other than true or false gives false.
		/// </summary>
		private void PopulateLoginInfo(DataRow dR, ArrayList oLoginColNames) 
		{
			try
			{
                //if there is a field in the Table Login with name L_ID and is defined in TableColumn List then
                if (oLoginColNames.Contains("L_Id" ))
					p_L_Id = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "L_Id");
				//if there is a field in the Table Login with name L_Status and is defined in TableColumn List then
				if (oLoginColNames.Contains("L_Status" ))
					p_L_Status = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "L_Status");
				//if there is a field in the Table Login with name U_ID and is defined in TableColumn List then
				if (oLoginColNames.Contains("U_Id" ))
					p_U_Id = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "U_Id");
				//if there is a field in the Table Login with name Password and is defined in TableColumn List then
				if (oLoginColNames.Contains("Password_1" ))
					p_Password = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "Password_1");
				//if there is a field in the Table Login with name Select_Access and is defined in TableColumn List then
				if (oLoginColNames.Contains("Select_Access" ))
					p_Select_Access = Conversions.ToBoolean(dR["Select_Access"]);
				//if there is a field in the Table Login with name Insert_Access and is defined in TableColumn List then
				if (oLoginColNames.Contains("Insert_Access" ))
					p_Insert_Access = Conversions.ToBoolean(dR["Insert_Access"]);
				//if there is a field in the Table Login with name Update_Access and is defined in TableColumn List then
				if (oLoginColNames.Contains("Update_Access" ))
					p_Update_Access = Conversions.ToBoolean(dR["Update_Access"]);
				//if there is a field in the Table Login with name Delete_Access and is defined in TableColumn List then
				if (oLoginColNames.Contains("Delete_Access" ))
					p_Delete_Access = Conversions.ToBoolean(dR["Delete_Access"]);
				//if there is a field in the Table Login with name IP_Address and is defined in TableColumn List then
				if (oLoginColNames.Contains("IP_Address" ))
					p_IP_Address = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "IP_Address");
				//if there is a field in the Table Login with name Host and is defined in TableColumn List then
				if (oLoginColNames.Contains("Host" ))
					p_Host = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "Host");
				//if there is a field in the Table Login with name Printer and is defined in TableColumn List then
				if (oLoginColNames.Contains("Printer" ))
					p_Printer = Conversions.ToBoolean(dR["Printer"]);
				//if there is a field in the Table Login with name Active and is defined in TableColumn List then
				if (oLoginColNames.Contains("Active" ))
					p_Active = Conversions.ToBoolean(dR["Active"]);
				//if there is a field in the Table Login with name L_Password_Changed and is defined in TableColumn List then
				if (oLoginColNames.Contains("L_Password_Changed" ))
					p_L_Password_ChangeDate = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "L_Password_Changed");
				//if there is a field in the Table Login with name L_Password_Expiry and is defined in TableColumn List then
				if (oLoginColNames.Contains("L_Password_Expiry" ))
					p_L_Password_ExpiryDate = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "L_Password_Expiry");
				//if there is a field in the Table Login with name Login_Entity_ID and is defined in TableColumn List then
				if (oLoginColNames.Contains("Login_Entity_Id" ))
					p_EnityID = Conversions.ToLong(PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "Login_Entity_Id"));
				//if there is a field in the Table Login with name NL_Entity_ID  and is defined in TableColumn List then
				if (oLoginColNames.Contains("NL_Entity_Id" ))
					p_EnityID = Conversions.ToLong(PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "NL_Entity_Id"));
				//if there is a field in the Table Login with name Misc1 and is defined in TableColumn List then
				if (oLoginColNames.Contains("Misc1" ))
					p_Misc1 = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "Misc1");
				//if there is a field in the Table Login with name Misc2 and is defined in TableColumn List then
				if (oLoginColNames.Contains("Misc2" ))
					p_Misc2 = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "Misc2");
				//if there is a field in the Table Login with name Misc3 and is defined in TableColumn List then
				if (oLoginColNames.Contains("Misc3" ))
					p_Misc3 = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "Misc3");
				//if there is a field in the Table Login with name Misc4 and is defined in TableColumn List then
				if (oLoginColNames.Contains("Misc4" ))
					p_Misc4 = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "Misc4");
				//if there is a field in the Table Login with name External_ID and is defined in TableColumn List then
				if (oLoginColNames.Contains("External_ID" ))
					p_ExternalID = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "External_ID");
				//if there is a field in the Table Login with name Primary_Email_Address and is defined in TableColumn List then
				if (oLoginColNames.Contains("Primary_Email_Address" ))
					p_PrimaryEmailAddress = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "Primary_Email_Address");
				//if there is a field in the Table Login with name Secondary_Email_Address and is defined in TableColumn List then
				if (oLoginColNames.Contains("Secondary_Email_Address" ))
					p_SecondaryEmailAddress = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "Secondary_Email_Address");
				//if there is a field in the Table Login with name Primary_Phone_Number and is defined in TableColumn List then
				if (oLoginColNames.Contains("Primary_Phone_Number" ))
					p_PrimaryPhone = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "Primary_Phone_Number");
				//if there is a field in the Table Login with name Secondary_Phone_Number and is defined in TableColumn List then
				if (oLoginColNames.Contains("Secondary_Phone_Number" ))
					p_SecondaryPhone = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "Secondary_Phone_Number");
				//if there is a field in the Table Login with name L_Status_Reason and is defined in TableColumn List then
				if (oLoginColNames.Contains("L_Status_Reason" ))
					p_L_Status_Reason = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "L_Status_Reason");
				//if there is a field in the Table Login with name L_Login_ADDomain and is defined in TableColumn List then
				if (oLoginColNames.Contains("L_Login_ADDomain" ))
					p_L_Login_ADDomain = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "L_Login_ADDomain");
				//if there is a field in the Table Login with name NL_Login_ADDomain and is defined in TableColumn List then
				if (oLoginColNames.Contains("NL_Login_ADDomain" ))
					p_L_Login_ADDomain = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "NL_Login_ADDomain");
				//if there is a field in the Table Login with name AutoCreateRM and is defined in TableColumn List then
				if (oLoginColNames.Contains("AutoCreateRM" ))
					p_AutoCreateRM= PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Bool_Record_Value(dR, "AutoCreateRM");
				//if there is a field in the Table Login with name DeptName and is defined in TableColumn List then
				if (oLoginColNames.Contains("DeptName" ))
					p_DepartmentName = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "DeptName");
				//if there is a field in the Table Login with name Region and is defined in TableColumn List then
				if (oLoginColNames.Contains("Region" ))
					p_Region = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "Region");
				//if there is a field in the Table Login with name MFARequired and is defined in TableColumn List then
				if (oLoginColNames.Contains("MFARequired" ))
					Boolean.TryParse(PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dR, "MFARequired"), out p_MFARequired);
				return;
			}
			catch (Exception)
			{
				// Errors end population silently; callers cannot tell a partial fill from a full
				// one.
				return;
			}
		}//Populate Login Info
		/// <summary>
		/// Returns the table's column names through oLoginColumns as well as the row, so the caller
		/// copies exactly the columns the table has. On any error it returns null, and
		/// oLoginColumns may already be set.
		/// </summary>
		private DataTable ReadData(string TableName, string LoginID, ref ArrayList oLoginColumns) 
		{
			IFINIQDBAccess DBAccessor=null;
			//Created the PELRORIO DB Access Object
			try
			{
				DBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

				oLoginColumns = DBAccessor.GetColumnNames(TableName);
				// If GetData returned null, the cast gives null and callers check for it.
				return (DataTable)GetData(TableName, LoginID , DBAccessor);
			}
			catch (Exception)
			{
				return null;
			}
			finally
			{
				DBAccessor = null;
			}
		}
		/// <summary>
		/// TableName is placed into the SQL text directly; within this class it is only ever
		/// "Login" or "NewLogin". The login ID goes in as a parameter.
		/// </summary>
		private object GetData(string TableName, string LoginID, IFINIQDBAccess DBAccessor)
		{
			string sQuery = "";
			try
			{
				//Create the Query to Read Login Info
				sQuery += " SELECT *" + " FROM " + TableName + " WITH(NOLOCK)" + " WHERE L_ID = @LoginID";
				List<System.Data.IDbDataParameter> PraramList = new List<System.Data.IDbDataParameter>();
				PraramList.Add(DBAccessor.GetINParameter("@LoginID", LoginID, DbType.String));
				//Return the Login Data
                return DBAccessor.GetDataTable(sQuery, PraramList.ToArray());
			}
			catch (Exception)
			{
				// Query errors give null, which every caller treats as no row.
				return null;
			}
		}//Function Read Data

		//Read the Login Info from Database , the Login Info is in Login or NewLogin table, so will just call it accordingly
		private DataTable ReadData(string TableName, string LoginID)
		{
			IFINIQDBAccess DBAccessor = null;
			try
			{
				DBAccessor = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
				return (DataTable)GetData(TableName , LoginID , DBAccessor );
			}
			catch (Exception)
			{
				return null;
			}
			finally
			{
				DBAccessor = null;
			}
		}//Read Data

		//Reads login info from NewLogin table
		private DataTable Read_UnAuthorizedLoginInfo(string LoginID, ref ArrayList oLoginColumns)
		{
            try
			{
				return ReadData("NewLogin", LoginID ,ref oLoginColumns );
			}
			catch (Exception)
			{
				return null;
			}
		}
		//Reads login info from Login table
		private DataTable Read_AuthorizedLoginInfo(string LoginID, ref ArrayList oLoginColumns)
		{
			try
			{
				return ReadData("Login", LoginID ,ref oLoginColumns );
			}
			catch (Exception)
			{
				return null;
			}
		}
		private DataTable Read_AuthorizedLoginInfo(string LoginID)
		{
			try
			{
				return ReadData("Login", LoginID);
			}
			catch (Exception)
			{
				return null;
			}
		}
		private DataTable Read_UnAuthorizedLoginInfo(string LoginID)
		{
			try
			{
				return ReadData("NewLogin", LoginID);
			}
			catch (Exception)
			{
				return null;
			}
		}
		/// <summary>
		/// Reads contact fields, AD domain and host for a login from whichever of NewLogin or Login
		/// holds it.
		/// </summary>
		private DataTable Read_AllLoginsInfo(string LoginID)
		{
            StringBuilder sQuery = new StringBuilder();
            StringBuilder sQueryN = new StringBuilder();
            StringBuilder sQueryComb = null;
            List<System.Data.IDbDataParameter> PraramList = null;

            try
			{

                IFINIQDBAccess oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                PraramList = new List<System.Data.IDbDataParameter>();
                PraramList.Add(oDBAccess.GetINParameter("@LoginID", LoginID, DbType.String));

                // Both halves test the Login table's columns, so both SELECT lists have the same
                // columns in the same order, as UNION requires.
                ArrayList LoginColumn = oDBAccess.GetColumnNames("Login");//Get the table column from the table "Login"

				LoginID = PelroRio.NDLib.Core.Com.Core_String.QuotedString(LoginID);
				sQueryN.Append(" ");

				//this query string reads the login details from the NewLogin table.
				sQueryN.Append(" SELECT L_ID ");
				if (LoginColumn.Contains("External_ID"))
				{
					sQueryN.Append(", External_ID");
				}
				if (LoginColumn.Contains("Primary_Email_Address"))
				{
					sQueryN.Append(",Primary_Email_Address");
				}
				if (LoginColumn.Contains("Secondary_Email_Address"))
				{
					sQueryN.Append(",Secondary_Email_Address");
				}
				if (LoginColumn.Contains("Primary_Phone_Number"))
				{					
					sQueryN.Append(",Primary_Phone_Number");
				}
				if (LoginColumn.Contains("Secondary_Phone_Number"))
				{
					sQueryN.Append(",Secondary_Phone_Number ");
				}
				if (LoginColumn.Contains("L_Login_ADDomain"))
				{
					// NewLogin stores the domain as NL_Login_ADDomain. The alias gives both halves
					// one column name.
					sQueryN.Append(", NL.NL_Login_ADDomain AS Login_AD_Domain ");
				}
				if (LoginColumn.Contains("Host"))
				{
					sQueryN.Append(", NL.host AS host ");
				}
				sQueryN.Append(" FROM NewLogin AS NL WITH(NOLOCK) ");
				sQueryN.Append(" WHERE NL.L_Id = @LoginID ");
				
				sQuery.Append(" ");

                //this query string reads the login details from the Login table.
                sQuery.Append(" SELECT L_ID ");
				if (LoginColumn.Contains("External_ID"))
				{
					sQuery.Append(", External_ID");
				}
				if (LoginColumn.Contains("Primary_Email_Address"))
				{
					sQuery.Append(",Primary_Email_Address");
				}
				if (LoginColumn.Contains("Secondary_Email_Address"))
				{
				    sQuery.Append(",Secondary_Email_Address");
				}
				if (LoginColumn.Contains("Primary_Phone_Number"))
				{					
					sQuery.Append(",Primary_Phone_Number");
				}
				if (LoginColumn.Contains("Secondary_Phone_Number"))
				{
					sQuery.Append(",Secondary_Phone_Number ");
				}
				if (LoginColumn.Contains("L_Login_ADDomain"))
				{
					sQuery.Append(",L.L_Login_ADDomain AS Login_AD_Domain ");
				}
				if (LoginColumn.Contains("Host"))
				{
					sQuery.Append(",L.host AS host ");
				}
				sQuery.Append(" FROM [Login] AS L WITH(NOLOCK) ");
				sQuery.Append(" WHERE L.L_Id = @LoginID ");

                //this combines both queries to read the login from the Login or NewLogin table.
                sQueryComb = new StringBuilder();
                sQueryComb.Append(" SELECT * FROM ( ");
                sQueryComb.Append(sQueryN.ToString());
                sQueryComb.Append(" UNION ");
                sQueryComb.Append(sQuery.ToString());
                // The outer SELECT * wraps the union so that one ORDER BY applies to the combined
                // rows.
                sQueryComb.Append(" ) TBL ORDER BY L_Id ");

                // Get the Specific Login
                return SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName).GetDataTable(sQueryComb.ToString(), PraramList.ToArray());
            }
            catch (Exception)
			{
				throw;
			}
			finally
			{
                PraramList = null;
                sQuery = null;
                sQueryN = null;
                sQueryComb = null;
            }
		}
		//Check if login is Disabled
		internal bool Is_LoginDisabled()
		{
			//If login is disable return true else return false
			if (p_L_Status == "D")
				return true;
			else
				return false;
		}//Function Is_LoginDisable
		/// <summary>
		/// string.Compare(x, "") &lt;= 0 is true for both null and empty, so a blank change date
		/// counts as first use. Any status starting with N, in either case, also counts.
		/// </summary>
		internal bool Is_FirstTime_Login() 
		{
			// if Active is new  or Password changed date is empty then set to First time login
			if ((p_L_Status.ToUpper().StartsWith( "N"))| (string.Compare(p_L_Password_ChangeDate, "") <= 0))
				return true;
			else
				return false;
		}//Function Is_First_Time_Login
		/// <summary>
		/// "DEFAULT" or blank PasswordExpiryLogic decrypts the stored expiry date and compares it
		/// with the local clock. "DYNAMIC" decrypts the change date, adds LSS_PARAM ExpiryDays and
		/// compares it with the database server's clock. For example, a password changed on day D
		/// with ExpiryDays 90 expires at D+90. Any other setting, a blank or undecryptable date, or
		/// any error gives false.
		/// </summary>
		internal bool Is_Password_Expired() 
		{
			//If the password has expired then return true else return false
            DateTime dCurrenttoCheck = default(System.DateTime);
			string tExpiryDate;
			PelroRio.SVCLib.Core.Cryptography.PELRORIO_ENCRYPT_DECRYPT oEncryption;
			string sExpLogic;

			try
			{
                oEncryption = new PelroRio.SVCLib.Core.Cryptography.PELRORIO_ENCRYPT_DECRYPT();

				tExpiryDate = "";
				sExpLogic = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PasswordExpiryLogic", 0, "Backend");


				if ((Strings.UCase(sExpLogic) == "DEFAULT") | (Strings.Trim(sExpLogic) == ""))
				{
					if (Strings.Len(Strings.Trim(p_L_Password_ExpiryDate)) > 0)
					{
						tExpiryDate = PelroRio.NDLib.Core.Com.Core_String.RemoveEscapeCharacter(oEncryption.Decrypt(p_L_Password_ExpiryDate));
						dCurrenttoCheck = DateAndTime.Now;
					}
				}
				else if (string.Compare(Strings.UCase(sExpLogic), "DYNAMIC") == 0)
				{
					if (Strings.Len(Strings.Trim(p_L_Password_ChangeDate)) > 0)
					{
						tExpiryDate = PelroRio.NDLib.Core.Com.Core_String.RemoveEscapeCharacter(oEncryption.Decrypt(p_L_Password_ChangeDate));
						if (Information.IsDate(tExpiryDate))
						{
							// The derived expiry is formatted back to a string, so both branches
							// reach the checks below with tExpiryDate as text.
							tExpiryDate = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(DateAndTime.DateAdd("d",  LSS_PARAM.Instance().ExpiryDays , Conversions.ToDate(tExpiryDate)));
							dCurrenttoCheck = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName).GetServerDateTime();
						}
					}
				}
				//set the misc1 with original value coming from database, don't set it with new value.
				if (Information.IsDate(tExpiryDate))
				{
					p_Misc1 = PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(Conversions.ToDate(tExpiryDate));
				}
				// The comparison is strictly greater and uses today's date without time. The
				// password still counts as valid on the expiry day itself and expires from the
				// next day on.
				if ((tExpiryDate) != string.Empty && Information.IsDate(tExpiryDate) && dCurrenttoCheck.Date > Conversions.ToDate(tExpiryDate))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				oEncryption = null;
			}
		}
		//check if password is expired in n days , if expired send notification to user
		internal bool NotifyPasswordExpiry(ref string sMsg, ref bool bAskUser)
		{

			string interval;
			string tResult;

			try
			{
				// Obtain the value from configuration table for 'PasswordNotificationInterval" key
				interval = PelroRio.SVCLib.Core.LSS.PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("PasswordNotificationInterval", 0, "");
				if (string.IsNullOrEmpty(interval))
					interval = "0";

				// A blank or zero PasswordNotificationInterval turns notices off. Val reads only
				// leading digits, so text that is not a number also gives 0.
				if (Conversion.Val(interval.Trim()) == 0)
					return false;

				if (p_Misc1 == "")
				{
					return false;
				}

				// Counts whole days from the server's today to the expiry date in p_Misc1. For
				// example, with an expiry three days ahead, tResult is "3".
				tResult = Convert.ToString(DateAndTime.DateDiff("d", PelroRio.NDLib.Core.Com.Core_Date.PelroRioDate(PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName).GetServerDateTime()), Conversions.ToDate(p_Misc1)));

				// With interval 7, a value from 1 to 7 warns. A value of 1 says "1 day", and 3
				// says "3 day(s)". A value of 8 or more returns false with no message.
				if (Conversion.Val(tResult) > 0 & Conversion.Val(tResult) <= Conversion.Val(interval.Trim()))
				{
					sMsg = Convert.ToString("Your password will expire in " + tResult + Interaction.IIf(Conversion.Val(tResult) == 1, " day", " day(s)") + "\r\n" + "Do you want to change password?");
					bAskUser = true;
					return true;
				}
				else if (Conversion.Val(tResult) == 0)
				{
					sMsg = "Your password expires today , Do you want to change the password?";
					bAskUser = true;
					return true;
				}
				else if (Conversion.Val(tResult) < 0)
				{
					sMsg = "Your password has expired, Please change the password!";
					bAskUser = false;
					return true;
				}
				return false;
			}
			catch (Exception)
			{
				return false;
			}

		}

		/// <summary>
		/// To check whether the given user has the given role
		/// </summary>
		internal bool IsInRole(PelroRioRoles UserRole, IFINIQDBAccess oDBAccess)
		{
            StringBuilder sbQuery = new StringBuilder();
            try
            {
				// LoginRole caches the role. Only the first call with an empty role queries the
				// database, and later calls reuse the stored value.
				if (string.Compare(LoginRole, "")<= 0)
				{
					// The role is looked up by p_U_Id in both Users and NewUser in the common
					// database. UNION returns one row when both tables hold the same role.
					sbQuery.Append(" SELECT ROLE FROM ").Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName).Append("..Users U ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC()).Append(" WHERE U.U_ID = @GroupID");
					sbQuery.Append(" UNION ");
					sbQuery.Append(" SELECT ROLE FROM ").Append(PelroRio.SVCLib.Core.DB.PELRORIO_DBN.Instance().CommonDBName).Append("..NewUser NU ").Append(PelroRio.SVCLib.Core.DB.DB_Com_Methods.WNLC()).Append(" WHERE NU.NU_ID = @GroupID");
					// A null accessor is replaced with a new one for the PELRORIO database.
					if (oDBAccess == null)
						oDBAccess = SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);

                    DataTable dt;
                    List<System.Data.IDbDataParameter> PraramList = new List<System.Data.IDbDataParameter>();
                    PraramList.Add(oDBAccess.GetINParameter("@GroupID", p_U_Id, DbType.String));

                    dt = oDBAccess.GetDataTable(sbQuery.ToString(), PraramList.ToArray());
                    PraramList = null;
                    // If no user row is found, Rows[0] throws and the catch returns false.
                    // LoginRole then stays empty, so the next call queries again.
                    LoginRole = PelroRio.SVCLib.Core.DB.DB_Com_Methods.Get_Record_Value(dt.Rows[0], "ROLE");
                }
                // Enum.Parse is case-sensitive here. A stored role that does not name a
                // PelroRioRoles member throws, which returns false.
                return Enum.Parse(typeof(PelroRioRoles), LoginRole).Equals(UserRole);

            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
