/*
 * Loads a list of codes and descriptions for a CVP box from the PELRORIO_CVP_DATA stored procedure
 * and turns it into sorted code/value pairs. CVPDataService.GetData builds a filter string from
 * the request and asks a new CVPBoxDataProvider for a data view. It then sorts that view and
 * projects each row into a pair. The provider learns the names of its display and value columns
 * from output parameters of the same procedure call. DisplayMember, ValueMember and
 * AddTextToDataView are therefore only meaningful after GetData has run on that instance. Provider
 * errors propagate unchanged to the service, which wraps them in a PelroRioServiceException logged
 * to disk file.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data;


using PelroRio.DataContracts.CVP;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.Enums.CVP;

namespace PelroRio.Services.CVP
{
	/// <summary>
	/// Fetch the Data for CFIneo CVP Box.
	/// </summary>
	internal class CVPBoxDataProvider
	{

		private string _displayMember;
		private string _valueMember;


		public CVPBoxDataProvider()
		{
		}

		internal string DisplayMember
		{
			get { return _displayMember; }
		}

		internal string ValueMember
		{
			get { return _valueMember; }
		}

		/// <summary>
		/// Runs PELRORIO_CVP_DATA with the list type as a string and returns the default view of a
		/// table named after that type, recording which columns hold display text and code.
		/// </summary>
		private DataView GetData(CVPType eCVPType, string sFilterClause)
		{
			string spCVPData;
			IDataParameter[] inputParams = new IDataParameter[11];

			DataSet ds = new DataSet();
			IFINIQDBAccess DBAccessObj = null;
			IDbCommand dbCmd;
			try
			{
				spCVPData = "PELRORIO_CVP_DATA";
				// The table is created up front under the type name, so FillDataSet can fill it by
				// that name and the return statement can look it up with the same key.
				ds.Tables.Add(eCVPType.ToString());
				DBAccessObj = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
				dbCmd = DBAccessObj.GetDBCommand(spCVPData);
				dbCmd.CommandType = CommandType.StoredProcedure;

				inputParams[0] = DBAccessObj.GetINParameter("@prmCVPType", eCVPType.ToString(), DbType.String);
				inputParams[1] = DBAccessObj.GetINParameter("@prmFILTER", sFilterClause, DbType.String);
				inputParams[2] = DBAccessObj.GetOUTParameter("@prmDM", 50, DbType.String);
				inputParams[3] = DBAccessObj.GetOUTParameter("@prmVM", 50, DbType.String);

				inputParams[4] = DBAccessObj.GetINParameter("@prmDefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
				inputParams[5] = DBAccessObj.GetINParameter("@prmDCDDBName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
				inputParams[6] = DBAccessObj.GetINParameter("@prmCustomerDBName", PELRORIO_DBN.Instance().CustomerDbName, DbType.String);
				inputParams[7] = DBAccessObj.GetINParameter("@prmCommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
				inputParams[8] = DBAccessObj.GetINParameter("@prmRatesDBName", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
				DBAccessObj.FillDataSet(ds, dbCmd, inputParams, eCVPType.ToString());
				// The output parameters are read only after FillDataSet has executed the command,
				// because that is when the procedure assigns them.
				_displayMember = Conversions.ToString(inputParams[2].Value).Trim();
				_valueMember = Conversions.ToString(inputParams[3].Value).Trim();
				return ds.Tables[eCVPType.ToString()].DefaultView;
			}
			catch (System.Exception ex)
			{
				throw;
			}
			finally
			{
				DBAccessObj = null;
			}
		}
		/// <summary>
		/// Appends a row with the given description and code unless a row with that display text
		/// already exists, and does nothing for a null view. For example, adding "ALL" with code 0
		/// to an empty table leaves exactly one row.
		/// </summary>
		internal void AddTextToDataView(DataView dv, String Description, int Code)
		{
			if (!(Information.IsNothing(dv)))
			{
				// Select searches the underlying table rather than the view, so a row hidden by
				// the view's RowFilter still counts as a duplicate.
				var drFound = dv.Table.Select(_displayMember + " = '" + Description + "'");
				if (Information.IsNothing(drFound) || drFound.Length <= 0)
				{
					var dr = dv.Table.NewRow();
					dr[_displayMember] = Description;
					dr[_valueMember] = Code;
					dv.Table.Rows.Add(dr);
				}
			}
		}

		/// <summary>
		/// When the flag is set and the query returned no rows, the view comes back holding a
		/// single ALL row with code 0. This means callers never receive an empty list in that mode.
		/// </summary>
		internal DataView GetDataViewForCVPBox(CVPType UsedAs, string FilterString, bool AddALLToListIfNoDataFound)
		{
			DataView dvu = GetData(UsedAs, FilterString);
			if (!(Information.IsNothing(dvu)))
			{
				if (AddALLToListIfNoDataFound)
				{
					if ((dvu.Count <= 0))
					{
						dvu.Table.Clear();
						AddTextToDataView(dvu, "ALL", 0);
					}
				}
			}
			return dvu;
		}
	}

	public class CVPDataService : ICVPDataService
	{
		public CVPDataService()
		{
		}

		/// <summary>
		/// Fetching the common Control like CVP Box, Language Box, Control it Self values
		/// </summary>
		public CVPResponse GetData(CVPRequest Request)
		{
			CVPResponse functionReturnValue = null;
			try
			{
				CVPBoxDataProvider objCVP = new CVPBoxDataProvider();
				string sFilterString;
				// A missing filter reaches the procedure as an empty string rather than null.
				if (!(Information.IsNothing(Request.Filter)))
				{
					sFilterString = Request.Filter.FilterString();
				}
				else
				{
					sFilterString = string.Empty;
				}
				var dvCVP = objCVP.GetDataViewForCVPBox(Request.TypeOfCVP, sFilterString, Request.AddALLToListIfNoDataFound);
				string sSortBy;
				// Any sort type other than DescriptionAsc sorts by code. Both orders are ascending
				// and follow the column's data type.
				if ((Request.SortBy == CVPSortType.DescriptionAsc))
				{
					sSortBy = objCVP.DisplayMember + " ASC ";
				}
				else
				{
					sSortBy = objCVP.ValueMember + " ASC ";
				}
				dvCVP.Sort = sSortBy;
				// Each row, in the order set by Sort, becomes a CVPair whose Code comes from the
				// value column and whose Value comes from the display column. Both are converted
				// to strings.
				functionReturnValue = new CVPResponse() { CVPData = dvCVP.Cast<object>().Select(dr => (DataRowView)dr).Select(dr => new CVPair() { Code = Conversions.ToString(dr[objCVP.ValueMember]), Value = Conversions.ToString(dr[objCVP.DisplayMember]) }).ToArray() };
			}
			catch (System.Exception ex)
			{
				throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
			}
			return functionReturnValue;
		}

	}


}
