using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelroRio.Services.UCPCTL.Common;

namespace PelroRio.Services.UCPCTL
{
    // The custom tab, customer grid, intersection and unload steps that the save and migration
    // paths call, in the form (amend mode, transitive) of InvokeFunction and
    // InvokeIntersectionFieldMapping; the _Angular members are their other form.
    public partial class UCP_UCPCTL : IUCP_UCPCTL
    {
        /// <summary>
        /// A number with thousands separators and the given count of decimal places, e.g.
        /// 1234.5 with "2" gives "1,234.50".
        /// </summary>
        private string GetFormatedValue(double dValue, string sDecimalPlaces)
        {
            return dValue.ToString("N" + Convert.ToInt32(sDecimalPlaces));
        }

        /// <summary>
        /// A numeric value for the UDF at iCol: a numeric SourcingLink gives its decimal places,
        /// as for the UDF defaults; otherwise the value is returned as it is.
        /// </summary>
        private string FormatValues(int iCol, string sValue)
        {
            if (IsNumeric(oFieldDetails[iCol].SourcingLink))
            {
                return string.Format("{0:F" + Convert.ToInt32(oFieldDetails[iCol].SourcingLink) + "}", Convert.ToDecimal(sValue.Replace(",", "")));
            }
            return sValue;
        }

        /// <summary>
        /// Copies each UDF whose CustomTabReference names a custom tab column ("CT.Column" or
        /// "Column") into that column of every custom tab row: the UDF at iCol, or all with -1.
        /// </summary>
        private void InvokeCustomTabMapping(int iCol)
        {
            if (oFieldDetails == null || dtcustom == null)
            {
                return;
            }
            for (int i = (iCol == -1 ? 0 : iCol); i <= (iCol == -1 ? oFieldDetails.Length - 1 : iCol); i++)
            {
                string sColumn = (oFieldDetails[i].CustomTabReference ?? "").Trim().Replace("CT.", "");
                if (sColumn != "" && dtcustom.Columns.Contains(sColumn))
                {
                    foreach (DataRow dr in dtcustom.Rows)
                    {
                        dr[sColumn] = getFormattedValueCustomTab(sColumn, oFieldDetails[i].CurrentValue);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the functions kept for the Unload page cycle (Interface ones, MGRAMD ones in amend
        /// mode), in Priority order, for the product (row -1).
        /// </summary>
        private void InvokeUnloadFunctions(bool isAmendMode, bool isfunctionTransitive)
        {
            if (dtFunctionUnload == null || dtFunctionUnload.Rows.Count <= 0)
            {
                return;
            }
            DataRow[] drfunction = dtFunctionUnload.Select(isAmendMode ? "Function_Execution like '*MGRAMD*'" : "Function_Execution like '*Interface*'", "Priority");
            if (drfunction.Length > 0)
            {
                RunOrQueueFunctions(drfunction, -1, logobj, isAmendMode, isfunctionTransitive);
            }
        }

        /// <summary>
        /// Runs the customer grid (Market, Deal, Client) functions for a grid row, or for every
        /// row with -1: a CUSTOMER leg row runs the Client ones, any other the Market ones. "GRID"
        /// takes those whose CSV input lists ~CallingFieldName~, "" all of them.
        /// </summary>
        private void InvokeCustomerGridFunction(string CallingFieldType, string CallingFieldName, int iCallingRowIndex, MyLog objLog, bool isAmendMode, bool isfunctionTransitive)
        {
            if (dtFunctionDefinition == null || dtFunctionDefinition.Rows.Count <= 0 || (CallingFieldType.ToUpper() != "GRID" && CallingFieldType != ""))
            {
                return;
            }
            string strCondition = (isAmendMode ? "Function_Execution like '*MGRAMD*'" : "Function_Execution like '*Interface*'") +
                (CallingFieldType.ToUpper() == "GRID" ? " AND UFD_CSV_INPUT LIKE '*~" + CallingFieldName + "~*'" : "") +
                " AND FunctionMode in ('Market','Deal','Client') AND UFD_Function_Output_Form <> 'VISIBLE' AND UFD_Function_Output_Form <> 'READONLY' AND UFD_Function_Output_Form <> 'INVISIBLE' AND UFD_Function_Output_Form <> 'Hard Block'";
            for (int i = (iCallingRowIndex == -1 ? 0 : iCallingRowIndex); i <= (iCallingRowIndex == -1 ? dtCustCpty.Rows.Count - 1 : iCallingRowIndex); i++)
            {
                string sLeg = dtCustCpty.Rows[i]["clmnCustomerLeg"].ToString().ToUpper() == "CUSTOMER" ? "Client" : "Market";
                DataRow[] drfunction = dtFunctionDefinition.Select(strCondition + " AND FunctionMode LIKE '*" + sLeg + "*'", "Priority");
                if (drfunction.Length > 0)
                {
                    RunOrQueueFunctions(drfunction, i, objLog, isAmendMode, isfunctionTransitive);
                }
            }
        }

        /// <summary>
        /// Runs the functions now, or, when called transitively, queues them (once each, by
        /// UFD_ID) for the running ExecuteFunctionWithTransitivity loop, as InvokeFunction does.
        /// </summary>
        private void RunOrQueueFunctions(DataRow[] drfunction, int iCallingRowIndex, MyLog objLog, bool isAmendMode, bool isfunctionTransitive)
        {
            if (!isfunctionTransitive)
            {
                ExecuteFunctionWithTransitivity(drfunction, iCallingRowIndex, objLog, isAmendMode, false);
                return;
            }
            if (dtTransitiveFunctionDefinition.Rows.Count <= 0)
            {
                dtTransitiveFunctionDefinition = dtFunctionDefinition.Clone();
            }
            foreach (DataRow dr in drfunction)
            {
                DataRow drQueued = dtTransitiveFunctionDefinition.AsEnumerable().FirstOrDefault(c => c.Field<long>("UFD_ID").Equals(dr["UFD_ID"]));
                if (drQueued != null)
                {
                    dtTransitiveFunctionDefinition.Rows.Remove(drQueued);
                }
                dtTransitiveFunctionDefinition.ImportRow(dr);
            }
        }

        /// <summary>
        /// Applies intersection mappings. Outward: the UDF (UCP_Clone_Field) value goes into the
        /// grid column (Intersection_Field) of the calling row, or of every row with -1, where the
        /// row's leg is in DealDirection; a changed cell runs that column's grid functions.
        /// Inward (calling row only): the grid value goes into the UDF; a changed UDF runs its
        /// functions and outward mappings.
        /// </summary>
        private void SetIntersectionFieldValues(DataRow[] drAssignment, int iCallingRowIndex, MyLog logObj, bool isAmendMode, bool isfunctionTransitive)
        {
            foreach (DataRow drMap in drAssignment)
            {
                string sFieldName = drMap["UCP_Clone_Field"].ToString();
                string sGridField = drMap["Intersection_Field"].ToString();
                int index = Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToUpper() == sFieldName.ToUpper());
                if (index == -1 || !dtCustCpty.Columns.Contains(sGridField))
                {
                    continue;
                }
                bool bOutward = drMap["UCP_Field_Dir"].ToString().ToUpper() == "OUTWARD";
                if (!bOutward && iCallingRowIndex == -1)
                {
                    continue;
                }
                for (int i = (iCallingRowIndex == -1 ? 0 : iCallingRowIndex); i <= (iCallingRowIndex == -1 ? dtCustCpty.Rows.Count - 1 : iCallingRowIndex); i++)
                {
                    if (!drMap["DealDirection"].ToString().ToUpper().Contains(dtCustCpty.Rows[i]["clmnCustomerLeg"].ToString().ToUpper()))
                    {
                        continue;
                    }
                    string sGridValue = dtCustCpty.Rows[i][sGridField].ToString();
                    string sUDFValue = oFieldDetails[index].CurrentValue ?? "";
                    if (sGridValue.Replace(",", "") == sUDFValue.Replace(",", ""))
                    {
                        continue;
                    }
                    if (bOutward)
                    {
                        dtCustCpty.Rows[i][sGridField] = getFormatttedCustomerGridValues(sUDFValue.Trim(), sGridField, i);
                        InvokeCustomerGridFunction("GRID", sGridField, i, logObj, isAmendMode, isfunctionTransitive);
                    }
                    else
                    {
                        oFieldDetails[index].CurrentValue = sGridValue;
                        InvokeFunction("UDF", sFieldName, i, logObj, isAmendMode, isfunctionTransitive);
                        InvokeIntersectionFieldMapping("UDF", sFieldName, i, logObj, isAmendMode, isfunctionTransitive);
                    }
                }
            }
        }

        /// <summary>
        /// For the inward mappings with a clone sum: the UDF takes the sum of the grid column over
        /// the rows whose leg is in DealDirection; a changed UDF runs its functions.
        /// </summary>
        private void SumCustomerGridValues(DataRow[] drRows, int iCallingRowIndex, MyLog logObj, bool isAmendMode, bool isfunctionTransitive)
        {
            foreach (string sFieldName in SumCustomerGridValues(drRows))
            {
                InvokeFunction("UDF", sFieldName, iCallingRowIndex, logObj, isAmendMode, isfunctionTransitive);
            }
        }

        private void SumCustomerGridValues(DataRow[] drRows, int iCallingRowIndex, MyLog logObj)
        {
            foreach (string sFieldName in SumCustomerGridValues(drRows))
            {
                InvokeFunction_Angular("UDF", sFieldName, iCallingRowIndex, logObj);
            }
        }

        // Writes the sums and returns the UDFs whose value changed.
        private List<string> SumCustomerGridValues(DataRow[] drRows)
        {
            List<string> lstChanged = new List<string>();
            foreach (DataRow drMap in drRows)
            {
                string sFieldName = drMap["UCP_Clone_Field"].ToString();
                string sGridField = drMap["Intersection_Field"].ToString();
                int index = Array.FindIndex(oFieldDetails, x => x.FieldName != null && x.FieldName.ToUpper() == sFieldName.ToUpper());
                if (index == -1 || !dtCustCpty.Columns.Contains(sGridField))
                {
                    continue;
                }
                decimal dSum = 0;
                foreach (DataRow dr in dtCustCpty.Rows)
                {
                    string sValue = dr[sGridField].ToString().Replace(",", "");
                    if (drMap["DealDirection"].ToString().ToUpper().Contains(dr["clmnCustomerLeg"].ToString().ToUpper()) && IsNumeric(sValue))
                    {
                        dSum += Convert.ToDecimal(sValue);
                    }
                }
                string sSum = FormatValues(index, dSum.ToString());
                if (sSum.Replace(",", "") != (oFieldDetails[index].CurrentValue ?? "").Replace(",", ""))
                {
                    oFieldDetails[index].CurrentValue = sSum;
                    lstChanged.Add(sFieldName);
                }
            }
            return lstChanged;
        }
    }
}
