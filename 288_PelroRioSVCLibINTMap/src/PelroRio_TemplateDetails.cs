/*
 * Reads template-to-document mapping rows from the common database so callers can find an export
 * channel and the entities mapped to a template, event and product. GetTemplateDetails builds a
 * parameterised SELECT whose tables, columns and filters grow when a non-blank event code is
 * given. GetExportChannelId runs that query and takes the channel from the first row.
 * CSVListOfMappedEntitiesFor runs a separate DISTINCT join through MappedEntitiesFor and flattens
 * the entity IDs into a comma-separated string. Each method records any exception through
 * ProjectData and throws it again, so failures reach the caller.
 */
using System.Text;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core;
using System.Collections.Generic;
using System;

namespace PelroRio.SVCLib.INTMap
{
	
	public class PelroRio_TemplateDetails
	{
		
		public PelroRio_TemplateDetails()
		{
		}
		
		/// <summary>
		/// Returns active mappings for one entity, ordered by entity ID. EventCode must not be null
		/// because it is trimmed before comparison.
		/// </summary>
		public DataTable GetTemplateDetails(string ProductCode, string TemplateCode, long EntityID, string EventCode = "", IFINIQDBAccess ODBAccess = null)
		{
			DataTable GetTemplateDetailsRet = default(DataTable);
			StringBuilder sb = new StringBuilder();
			try {
				sb.Append(" SELECT ");
				sb.AppendLine("       ").Append("FTDP_Export_Channel_ID, Product_Code, TELVODEX_Template_Code, FTDP_Entity_ID");
				// CompareString with text comparison treats blank or whitespace-only EventCode as
				// absent. In that case the event column, the event table, the two event conditions
				// and the @Event_Code parameter are all left out. These four checks must agree so
				// the SQL and its parameters stay matched.
				if (Operators.CompareString(EventCode.Trim(), "", true) != 0) {
					sb.AppendLine("       ").Append(", TELVODEX_Event_Code");
				}
				sb.Append(" FROM");
				sb.Append("           ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TELVODEX_Template_master FT WITH(NOLOCK), ");
				sb.Append("           ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TELVODEX_Template_Document_Map FD WITH(NOLOCK), ");
				if (Operators.CompareString(EventCode.Trim(), "", true) != 0) {
					sb.Append("           ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TELVODEX_Event_Master FEM WITH(NOLOCK), ");
				}
				sb.Append("           ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC WITH(NOLOCK)");
				sb.Append("           ").Append(" WHERE");
				// The tables are listed with commas, so these WHERE conditions act as the joins.
				// FT links to FD here, and PC links through FTDP_Product_ID further down.
				sb.Append("           ").Append("FT.TELVODEX_Template_Id = FD.FTDP_Template_ID");
				sb.Append("           ").Append("AND PC.Product_Code = @Product_Code");
				sb.Append("           ").Append("AND TELVODEX_Template_Code = @Template_Code");
				if (Operators.CompareString(EventCode.Trim(), "", true) != 0) {
					sb.Append("           ").Append("AND FEM.TELVODEX_Event_Code = @Event_Code");
					sb.Append("           ").Append("AND FEM.TELVODEX_Event_ID = FD.FTDP_Event_ID ");
				}
				// The entity ID goes straight into the IN list rather than through a parameter. It
				// is a long, so the list holds exactly one number, for example "in (7)".
				sb.Append("           ").Append("AND FD.FTDP_Entity_ID in (").Append(EntityID).Append(") ");
				sb.Append("           ").Append("AND FTDP_Active_YN = 'Y' ");
				sb.Append("           ").Append("AND PC.Product_Id = FTDP_Product_ID ");
				sb.Append(" ORDER BY FTDP_Entity_ID");
				
				IFINIQDBAccess dbAccess = ODBAccess;
				// With no accessor passed in, a fresh one for DBN.CommonDBName is used.
				if (dbAccess == null)
					dbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				List<IDbDataParameter> dbParams = new List<IDbDataParameter>();
				dbParams.Add(dbAccess.GetINParameter("@Product_Code", ProductCode, DbType.String));
				dbParams.Add(dbAccess.GetINParameter("@Template_Code", TemplateCode, DbType.String));
				if (Operators.CompareString(EventCode.Trim(), "", true) != 0) {
					dbParams.Add(dbAccess.GetINParameter("@Event_Code", EventCode, DbType.String));
				}
				
				// The parameter list holds two entries, or three when an event code is present,
				// matching the placeholders added above.
				GetTemplateDetailsRet = dbAccess.GetDataTable(sb.ToString(), dbParams.ToArray());
			} catch (Exception exc) {
				ProjectData.SetProjectError(exc);
				Exception ex = exc;
				throw ex;
			} finally {
				sb = null;
			}
			return GetTemplateDetailsRet;
		}
		/// <summary>
		/// Returns FTDP_Export_Channel_ID from the first matching row. When several rows match, the
		/// others are ignored.
		/// </summary>
		public string GetExportChannelId(string ProductCode, string TemplateCode, long EntityID, string EventCode, IFINIQDBAccess ODBAccess = null)
		{
			string GetExportChannelIdRet = default(string);
			try {
				DataTable TemplateDetailTable = default(DataTable);
				
				TemplateDetailTable= GetTemplateDetails(ProductCode, TemplateCode, EntityID, EventCode, ODBAccess);
				// A null or empty result becomes an ArgumentException that lists all four inputs.
				// The catch below throws it on to the caller.
				if (Information.IsNothing(TemplateDetailTable) || TemplateDetailTable.Rows.Count <= 0) {
					throw new ArgumentException(string.Format("No active templates defined with TemplateCode='{0}', ProductCode='{1}', EventCode='{2}', EntityID='{3}' ", TemplateCode, ProductCode, EventCode, EntityID));
				}
				GetExportChannelIdRet = DB_Com_Methods.Get_Record_Value(TemplateDetailTable.Rows[0], "FTDP_Export_Channel_ID");
			} catch (Exception exc) {
				ProjectData.SetProjectError(exc);
				Exception ex = exc;
				throw ex;
			}
			return GetExportChannelIdRet;
		}
		/// <summary>
		/// Turns the entity IDs from MappedEntitiesFor into one string. For example, rows 12, NULL
		/// and 40 give "12,40". No rows give an empty string.
		/// </summary>
		public string CSVListOfMappedEntitiesFor(string TemplateCode, string EventCode, string ProductCode)
		{
			string CSVListOfMappedEntitiesForRet = default(string);
			List<string> retVal = default(List<string>);
			DataTable dt = default(DataTable);
			try {
				retVal = new List<string>();
				dt = MappedEntitiesFor(TemplateCode, EventCode, ProductCode);
				var rows = dt.Rows;
				foreach (DataRow rw in rows) {
					// Rows whose first column is NULL are skipped, so no empty items appear
					// between commas.
					if (!(Information.IsNothing(rw) || rw.IsNull(0))) {
						retVal.Add(Conversions.ToString(rw[0]));
					}
				}

				CSVListOfMappedEntitiesForRet = string.Join(",", retVal.ToArray());
			} catch (Exception exc) {
				ProjectData.SetProjectError(exc);
				Exception ex = exc;
				throw ex;
			} finally {
				dt = null;
				retVal = null;
			}
			return CSVListOfMappedEntitiesForRet;
		}
		
		/// <summary>
		/// Selects distinct entity IDs mapped to the template, event and product. Inner joins drop
		/// mappings whose entity is missing from Entity_Master. Unlike GetTemplateDetails, it
		/// applies no FTDP_Active_YN condition.
		/// </summary>
		private DataTable MappedEntitiesFor(string TemplateCode, string EventCode, string ProductCode)
		{
			DataTable mappedEntitiesForRet = default(DataTable);
			StringBuilder sb = default(StringBuilder);
			// Only the first three slots receive parameters, one for each placeholder in the WHERE
			// clause.
			IDbDataParameter[] dbParams = new System.Data.IDbDataParameter[4];
			
			try {
				sb = new StringBuilder();
				var query = sb;
				query.Append(" SELECT ");
				query.Append(" DISTINCT FTDM.FTDP_Entity_ID [EntityID]");
				query.Append(" FROM ");
				query.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TELVODEX_Event_Master FEM ").Append(DB_Com_Methods.WNLC());
				query.Append(" INNER JOIN ");
				query.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TELVODEX_Template_Document_Map FTDM ").Append(DB_Com_Methods.WNLC());
				query.Append(" ON FEM.TELVODEX_Event_Id = FTDM.FTDP_Event_ID  ");
				query.Append(" INNER JOIN ");
				query.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..TELVODEX_Template_Master  FTM ").Append(DB_Com_Methods.WNLC());
				query.Append(" ON FTDM.FTDP_Template_ID = FTM.TELVODEX_Template_Id  ");
				query.Append(" INNER JOIN ");
				query.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Entity_Master EM ").Append(DB_Com_Methods.WNLC());
				query.Append(" ON FTDM.FTDP_Entity_ID = EM.entity_id ");
				query.Append(" INNER JOIN ");
				query.Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Product_Class PC ").Append(DB_Com_Methods.WNLC());
				query.Append(" ON FTDM.FTDP_Product_ID = PC.Product_Id ");
				query.Append(" WHERE ");
				// All three filters are required here. There is no blank-event branch as there is
				// in GetTemplateDetails.
				query.Append(" FTM.TELVODEX_Template_Code = @Template_Code ");
				query.Append(" AND FEM.TELVODEX_Event_Code = @Event_Code ");
				query.Append(" AND PC.Product_Code = @Product_Code ");
				// This always uses a new DBN.CommonDBName accessor. Callers cannot supply their own
				// here.
				IFINIQDBAccess odbAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				dbParams[0] = odbAccess.GetINParameter("@Template_Code", TemplateCode, DbType.String);
				dbParams[1] = odbAccess.GetINParameter("@Event_Code", EventCode, DbType.String);
				dbParams[2] = odbAccess.GetINParameter("@Product_Code", ProductCode, DbType.String);
				
				mappedEntitiesForRet = odbAccess.GetDataTable(sb.ToString(),dbParams);
			} catch (Exception exc) {
				ProjectData.SetProjectError(exc);
				Exception ex = exc;
				throw ex;
			} finally {
				sb = null;
				dbParams = null;
			}
			return mappedEntitiesForRet;
		}
	}

}
