/*
 * Loads each master account holder field, plus the given entity's screen settings, from the common
 * database as one DataTable.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB  ;

namespace PelroRio.Services.Static.CustomerProfile.DB_Provider
{
	internal partial class DB_CustomerProfile
	{
		#region[Account Holder Details]

		internal DataTable DB_Get_Account_Holder_Definition_Details(string EntityID)
		{
			IFINIQDBAccess objFINIQDBAccess = null;
			// strSQL is a class field, so a fresh builder keeps text from earlier queries out of
			// this one.
			strSQL = new StringBuilder();

			try
			{
				objFINIQDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				IDbDataParameter[] arrParam = new IDbDataParameter[1];
				arrParam[0] = objFINIQDBAccess.GetINParameter("@EntityID", EntityID, DbType.String);


				strSQL.AppendLine(" SELECT CAM_DB_Field_Name,CAM_Default_Screen_Label,CAD_Screen_Label,CAD_Field_Length_On_Screen,CAD_FOrmat,CAD_Bitmap ");
				strSQL.AppendLine(" FROM Account_Holder_Definition_Master AHM WITH(NOLOCK) LEFT OUTER JOIN Account_Holder_Definition_Details AHD WITH(NOLOCK)  ");
				// Filtering on the entity in the join, not in a WHERE, keeps master fields that
				// lack this entity's details, with null CAD_ columns.
				strSQL.AppendLine("  ON CAM_Id = CAD_CAM_Id  AND CAD_Entity_Id = @EntityID ");
				return objFINIQDBAccess.GetDataTable(strSQL.ToString(), arrParam);
			}
			catch (Exception e)
			{
				throw e;
			}

		}

		#endregion

	}

}
