/*
 * Loads the "HTTP POST" template mapping row for a template, entity, product and optional event
 * through the inherited GetTemplateMappingDetails. When that row carries a positive
 * FTDP_AuthType_ID, it then looks up authentication parameters in the common database's
 * Interface_Auth_Param_Def table. Whenever construction succeeds, AuthParams is set: it wraps a
 * null row when there is no template row or no positive auth type. Each connection property reads
 * a column of the first template row on every access and catches any failure. A failure returns an
 * empty string, or false for EnableAuthentication, so a missing template yields blanks rather than
 * exceptions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace PelroRio.SVCLib.INTMap
{
	public class FinIQHTTPPOSTTemplateDetails : PelroRio_Communication_Details
	{
		/// <summary>
		/// Holds the auth parameter rows fetched by GetAuthParamInfo; only the first row is used,
		/// and only when the auth type is positive.
		/// </summary>
		private DataTable dtAuthInfo;

		/// <summary>
		/// Built once in the constructor and exposed read-only through AuthParams.
		/// </summary>
		private AuthParamDef _AuthParams;
		/// <summary>
		/// Delegates with an empty event code, so both constructors share one load path.
		/// </summary>
		public FinIQHTTPPOSTTemplateDetails(string TemplateCode, int EntityID, string ProductCode) : this(TemplateCode, EntityID, ProductCode, "")
		{
		}

		public FinIQHTTPPOSTTemplateDetails(string TemplateCode, int EntityID, string ProductCode, string EventCode)
		{
			try
			{
				this.dtTemplateDetail = GetTemplateMappingDetails("HTTP POST", TemplateCode, EntityID, ProductCode, EventCode, null);
				if (this.dtTemplateDetail != null && this.dtTemplateDetail.Rows.Count > 0)
				{
					int AuthTypeID = 0;
					// TryParse leaves AuthTypeID at 0 when the column is empty or not numeric, for
					// example "abc", which sends control to the no-auth branch.
					int.TryParse(DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_AuthType_ID"), out AuthTypeID);
					if (AuthTypeID > 0)
					{
						this.dtAuthInfo = GetAuthParamInfo(AuthTypeID);
						// Assumes the auth type ID matches a row; if the lookup returns none,
						// Rows[0] throws and the exception leaves the constructor.
						this._AuthParams = new AuthParamDef(this.dtAuthInfo.Rows[0]);
					}
					else
					{
						this._AuthParams = new AuthParamDef(null);
					}
				}
				else
				{
					this._AuthParams = new AuthParamDef(null);
				}
			}
			catch (Exception ex)
			{
				// Records the exception in the Visual Basic project error state before rethrowing
				// it to the caller.
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				throw ex2;
			}
		}

		/// <summary>
		/// Returns every column of the Interface_Auth_Param_Def row whose IAPD_ID equals
		/// AuthTypeID. The query runs against the accessor for the common database.
		/// </summary>
		private DataTable GetAuthParamInfo(int AuthTypeID)
		{
			StringBuilder sbquery = null;
			try
			{
				sbquery = new StringBuilder();
				StringBuilder strfroetd = sbquery;
				strfroetd.Append("SELECT * FROM ");
				// Qualifies the table with the common database name using the "db..table" form, so
				// the query reaches it from the common-database accessor.
				strfroetd.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Interface_Auth_Param_Def ");
				// Inserts whatever DB_Com_Methods.WNLC returns between the table name and the
				// WHERE clause.
				strfroetd.Append(DB_Com_Methods.WNLC());
				strfroetd.Append(" WHERE IAPD_ID = @IAPD_ID");
				IFINIQDBAccess objinidb = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				List<IDbDataParameter> objlistp = new List<IDbDataParameter>();
				// The ID travels as an integer parameter bound to @IAPD_ID rather than being
				// concatenated into the SQL text.
				objlistp.Add(objinidb.GetIntParameter("@IAPD_ID", AuthTypeID));
				return objinidb.GetDataTable(sbquery.ToString(), objlistp.ToArray());
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				Exception ex2 = ex;
				throw ex2;
			}
			finally
			{
				sbquery = null;
			}
		}

		public AuthParamDef AuthParams
		{
			get
			{
				return this._AuthParams;
			}
		}

		public override string PortNo
		{
			get
			{
				// Overrides the base PortNo with an empty string, because this template type
				// supplies no port value.
				return string.Empty;
			}
		}

		public string ExportURL
		{
			get
			{
				string functionname;
				try
				{
					// Reads FTDP_Field1 from the first template row. If the table is null or has
					// no rows, the exception is caught and an empty string is returned.
					functionname = DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field1");
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					functionname = string.Empty;
					ProjectData.ClearProjectError();
				}

				return functionname;
			}
		}
		public string UserName
		{
			get
			{
				string functionname;
				try
				{
					functionname = DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field2");
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					functionname = string.Empty;
					ProjectData.ClearProjectError();
				}

				return functionname;
			}
		}
		public string UserPassword
		{
			get
			{
				string functionname;
				try
				{
					functionname = DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Field3");
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					functionname = string.Empty;
					ProjectData.ClearProjectError();
				}

				return functionname;
			}
		}
		public string FunctionType
		{
			get
			{
				string functionname;
				try
				{
					functionname = DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Object_Type");
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					functionname = string.Empty;
					ProjectData.ClearProjectError();
				}

				return functionname;
			}
		}
		public string FunctionSource
		{
			get
			{
				string functionname;
				try
				{
					functionname = DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Object_Name");
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					functionname = string.Empty;
					ProjectData.ClearProjectError();
				}

				return functionname;
			}
		}
		public string FunctionName
		{
			get
			{
				string functionname;
				try
				{
					functionname = DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Object_Value");
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					functionname = string.Empty;
					ProjectData.ClearProjectError();
				}

				return functionname;
			}
		}
		public bool EnableAuthentication
		{
			get
			{
				bool authenticationyn;
				try
				{
					// Trims and upper-cases the flag, then tests its first letter. " yes" gives
					// true, while "N", an empty value or a read failure gives false.
					authenticationyn = DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_Athentication_Applicable_YN").Trim().ToUpper().StartsWith("Y");
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					authenticationyn = false;
					ProjectData.ClearProjectError();
				}

				return authenticationyn;
			}
		}
		public string SSLClientCertificatePath
		{
			get
			{
				string funcsource;
				try
				{
					// Unlike the other string properties, this value is trimmed before being
					// returned.
					funcsource = DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_ClientCertificateFile").Trim();
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					funcsource = string.Empty;
					ProjectData.ClearProjectError();
				}

				return funcsource;
			}
		}

		public string ProxyServerIPAddress
		{
			get
			{
				string proxyserverip;
				try
				{
					// Comes from the FTDP_MQ_IP column and falls back to "" when the row cannot be
					// read.
					proxyserverip = DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_MQ_IP");
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					proxyserverip = "";
					ProjectData.ClearProjectError();
				}

				return proxyserverip;
			}
		}

		public string ProxyServerPortNumber
		{
			get
			{
				string proxyport;
				try
				{
					// Returned as the raw column string without parsing, so callers must convert
					// it to a number themselves.
					proxyport = DB_Com_Methods.Get_Record_Value(this.dtTemplateDetail.Rows[0], "FTDP_MQ_PORTID");
				}
				catch (Exception ex)
				{
					ProjectData.SetProjectError(ex);
					Exception ex2 = ex;
					proxyport = "";
					ProjectData.ClearProjectError();
				}

				return proxyport;
			}
		}
	}
}
