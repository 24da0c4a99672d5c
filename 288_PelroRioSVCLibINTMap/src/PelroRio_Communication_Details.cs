/*
 * Base class that fetches a template's delivery mapping from the common database and exposes its
 * columns as properties. Derived constructors call GetTemplateMappingDetails and store the result
 * in dtTemplateDetail. Each property then reads a named column from the first row of that table,
 * so the table must be set before any property is read. Property getters do not throw: an
 * exception becomes an empty string, or false for the Y/N flags. Columns FTDP_Field7 to
 * FTDP_Field10 and the descriptive columns are shared by all channels, while each derived class
 * interprets FTDP_Field1 to FTDP_Field6 and PortNo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.SVCLib.INTMap
{
	public abstract class PelroRio_Communication_Details
	{
		/// <summary>
		/// Holds the mapping rows returned by GetTemplateMappingDetails, filled by derived
		/// constructors; the properties read only Rows[0].
		/// </summary>
		protected DataTable dtTemplateDetail;

		protected PelroRio_Communication_Details()
		{
		}

		/// <summary>
		/// Each channel decides which column holds its port, so the base class leaves this
		/// abstract.
		/// </summary>
		public abstract string PortNo {
			get;
		}
		public string LogFilePath
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					// Log, archive and local file locations use the generic columns FTDP_Field7 to
					// FTDP_Field10, shared by every channel.
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field10");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}
		public string ConditionYN
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Condition_YN");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}

		public string ConditionType
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Condition_Type");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}

		public string ConditionValue
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Condition_Value");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}
		/// <summary>
		/// Extensions and document paths are returned exactly as stored; nothing here adds a dot or
		/// checks that a path exists.
		/// </summary>
		public string SourceFileExtension
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Source_File_extension");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}

		public string OutPutFileExtension
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Output_File_extension");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}

		public string OutPutDocumentPath
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_OutPut_Document_Path");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}
		public string HBTemplateDocumentPath
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_HB_Template_Document_Path");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}
		public string HBApplicableYN
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_HB_Applicable_YN");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}
		public string TemplateDocumentPath
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Template_Document_Path");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}
		public string SentBy
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Sent_By");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}
		public string SentTo
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Sent_To");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}

		public string ArchiveFilePath
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field9");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}

		public bool EnableDebugLog
		{
			get
			{
				bool functionReturnValue = false;
				try
				{
					// Case-insensitive Y/N test on the first non-blank character: " yes" becomes
					// "YES" and gives true, while "N" or an empty value gives false. Any exception
					// while reading also gives false.
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Debug_YN").Trim().ToUpper().StartsWith("Y");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = false;
				}
				return functionReturnValue;
			}
		}

		/// <summary>
		/// Looks up template master rows on a newly created common database accessor. Any failure,
		/// including the no-rows ArgumentException from the overload, is caught and reported as
		/// null.
		/// </summary>
		protected DataTable GetTemplatesByTemplateCode(string TemplateCode)
		{
			DataTable functionReturnValue = null;
			IFINIQDBAccess DBAccessor = null;
			try
			{
                DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				functionReturnValue = GetTemplatesByTemplateCode(TemplateCode, DBAccessor);
			}
			catch (Exception ex)
			{
				functionReturnValue = null;
			}
			finally
			{
				DBAccessor = null;
			}
			return functionReturnValue;
		}

		protected DataTable GetTemplatesByTemplateCode(string TemplateCode, IFINIQDBAccess DBAccessor)
		{
			DataTable functionReturnValue = null;
			StringBuilder sbSQL = null;
			try
			{
				sbSQL = new StringBuilder();
				sbSQL.Append(" Select * ");
				sbSQL.Append(" From ");
                // The table name is qualified with the common database name in the database..table
                // form, followed by whatever DB_Com_Methods.WNLC() supplies.
                sbSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_master FT ").Append(DB_Com_Methods.WNLC());
				sbSQL.Append(" WHERE ");
				sbSQL.Append(" FT.TELVODEX_Template_Code = @TELVODEX_Template_Code ");

				DataTable dt = default(DataTable);
                IFINIQDBAccess DBA = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				List<IDbDataParameter> lstParams = new List<IDbDataParameter>();

				// The code is bound as a parameter rather than concatenated into the SQL text.
				lstParams.Add(DBA.GetINParameter("@TELVODEX_Template_Code", TemplateCode, DbType.String));

                dt = DBA.GetDataTable(sbSQL.ToString(), lstParams.ToArray());
				DBA = null;
				// A null table or zero rows becomes an ArgumentException, which the catch below
				// rethrows, so this overload never returns an empty table.
				if (Information.IsNothing(dt) || dt.Rows.Count <= 0)
				{
					throw new ArgumentException(string.Format("No active templates defined with TemplateCode='{0}'", TemplateCode));
				}
				functionReturnValue = dt;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				sbSQL = null;
			}
			return functionReturnValue;
		}



		/// <summary>
		/// Mapping lookup without an event: delegates with an empty event code. Unlike the overload
		/// below, it returns null instead of throwing when nothing matches or the query fails.
		/// </summary>
		protected virtual DataTable GetTemplateMappingDetails(string FTDPExportChannelID, string TemplateCode, int EntityID, string ProductCode, IFINIQDBAccess DBAccessor = null)
		{
			DataTable functionReturnValue = null;
			try
			{
				functionReturnValue = GetTemplateMappingDetails(FTDPExportChannelID, TemplateCode, EntityID, ProductCode, "", DBAccessor);
			}
			catch (Exception ex)
			{
				functionReturnValue = null;
			}
			return functionReturnValue;
		}

		/// <summary>
		/// Builds and runs the mapping query, joining template master, document map and product
		/// class, plus event master when EventCode is not blank. It filters on entity, template
		/// code, export channel ("FTP" or "MQSERIES" from the derived classes), product code and
		/// FTDP_Active_YN = 'Y'. It returns only the FD columns and throws ArgumentException when
		/// no row matches.
		/// </summary>
		protected virtual DataTable GetTemplateMappingDetails(string FTDPExportChannelID, string TemplateCode, int EntityID, string ProductCode, string EventCode, IFINIQDBAccess DBAccessor = null)
		{
			DataTable functionReturnValue = null;
			StringBuilder sbSQL = null;
			bool DBCreated = false;
			DataTable dt = null;
			try
			{
				sbSQL = new StringBuilder();
				sbSQL.Append(" Select FD.* ").Append("\r\n");
				sbSQL.Append(" From ").Append("\r\n");
                // Every FROM entry except the last ends in a comma, so the optional event table
                // can be inserted before Product_Class without breaking the list. With an event
                // the list is FT, FD, FEM, PC; without one it is FT, FD, PC.
                sbSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_master FT ").Append(DB_Com_Methods.WNLC()).Append(", ").Append("\r\n");
                sbSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Template_Document_Map FD ").Append(DB_Com_Methods.WNLC()).Append(", ").Append("\r\n");
                // The same blank test guards the table, its WHERE conditions and its parameter, so
                // all three must change together or the SQL names an alias or parameter that is
                // not declared. A null EventCode throws at Trim.
                if (Strings.StrComp(EventCode.Trim(), "", Constants.vbTextCompare) != 0)
				{
                    sbSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..TELVODEX_Event_Master FEM ").Append(DB_Com_Methods.WNLC()).Append(", ").Append("\r\n");
				}
                sbSQL.Append(PELRORIO_DBN.Instance().CommonDBName + "..Product_Class PC ").Append(DB_Com_Methods.WNLC()).Append("\r\n");
				sbSQL.Append(" WHERE ").Append("\r\n");
				sbSQL.Append(" FT.TELVODEX_Template_Id = FD.FTDP_Template_ID ");
				sbSQL.Append(" AND FD.FTDP_Entity_ID = @FTDP_Entity_ID ");
				sbSQL.Append(" AND TELVODEX_Template_Code = @TELVODEX_Template_Code");
				sbSQL.Append(" AND FTDP_Export_Channel_ID = @FTDP_Export_Channel_ID");
				sbSQL.Append(" AND FTDP_Active_YN = 'Y' ");
				sbSQL.Append(" AND PC.Product_Id = FTDP_Product_ID ");
				sbSQL.Append(" AND Product_Code = @Product_Code");
				if (Strings.StrComp(EventCode.Trim(), "", Constants.vbTextCompare) != 0)
				{
					sbSQL.Append(" AND FEM.TELVODEX_Event_Code = @TELVODEX_Event_Code");
					sbSQL.Append(" AND FEM.TELVODEX_Event_ID = FD.FTDP_Event_ID ");
				}
				sbSQL.Append(" ORDER BY FTDP_Entity_ID ");

				// A caller may pass its own accessor to share one across calls. Otherwise one is
				// created for the common database, and DBCreated records that so the finally block
				// clears only an accessor made here.
				if (Information.IsNothing(DBAccessor))
				{
                    DBAccessor = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
					DBCreated = true;
				}

				List<System.Data.IDbDataParameter> lstParams = new List<System.Data.IDbDataParameter>();
				lstParams.Add(DBAccessor.GetIntParameter("@FTDP_Entity_ID", EntityID));
				lstParams.Add(DBAccessor.GetINParameter("@TELVODEX_Template_Code", TemplateCode, System.Data.DbType.String));
				lstParams.Add(DBAccessor.GetINParameter("@FTDP_Export_Channel_ID", FTDPExportChannelID, System.Data.DbType.String));
				lstParams.Add(DBAccessor.GetINParameter("@Product_Code", ProductCode, System.Data.DbType.String));
				if (Strings.StrComp(EventCode.Trim(), "", Constants.vbTextCompare) != 0)
				{
					lstParams.Add(DBAccessor.GetINParameter("@TELVODEX_Event_Code", EventCode, System.Data.DbType.String));
				}
				dt = DBAccessor.GetDataTable(sbSQL.ToString(), lstParams.ToArray());

				// The message lists every filter value, and the derived constructors surface it
				// unchanged to their callers.
				if (Information.IsNothing(dt) || dt.Rows.Count <= 0)
				{
					throw new ArgumentException(string.Format("No active templates defined with TemplateCode='{0}', ProductCode='{1}', EventCode='{2}', EntityID='{3}' and FTDPExportChannelID='{4}'", TemplateCode, ProductCode, EventCode, EntityID, FTDPExportChannelID));
				}
				functionReturnValue = dt;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				if (DBCreated)
				{
					DBAccessor = null;
				}
				sbSQL = null;
			}
			return functionReturnValue;
		}

		public string LocalFolderName
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field7");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}


		public string LocalFileName
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Field8");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}


		public bool GUIModeIsOn
		{
			get
			{
				bool functionReturnValue = false;
				try
				{
					// Same Y/N rule as EnableDebugLog: true only when the trimmed, upper-cased
					// value starts with Y, and false on any exception.
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_GUI_YN").Trim().ToUpper().StartsWith("Y");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = false;
				}
				return functionReturnValue;
			}
		}

		public string EventDescription
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Event_Description");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}
		public string InterfaceMessageType
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "FTDP_Message_Type");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = "";
				}
				return functionReturnValue;
			}
		}


		public string ReferenceLookup
		{
			get
			{
				string functionReturnValue = null;
				try
				{
					// A failed read gives string.Empty, equal to the "" the other getters return,
					// so callers can test every string property the same way.
					functionReturnValue = DB_Com_Methods.Get_Record_Value(dtTemplateDetail.Rows[0], "UCP_Reference_Template");
					return functionReturnValue;
				}
				catch (Exception ex)
				{
					functionReturnValue = string.Empty;
				}
				return functionReturnValue;
			}
		}

	}
}
