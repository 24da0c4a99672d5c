/*
 * Exposes scheme-master operations by forwarding each call to one DB_UCPSchemeMaster, created in
 * the constructor and kept for the object's lifetime. Every method reuses that single field, so
 * one UCP_SchemeMaster instance shares its data-layer object across all of its calls. The readers
 * map returned DataTables to contract arrays. The insert, delete and duplicate checks return the
 * data layer's bool as is.
 */
using System;
using Pelrorio.DataContracts.UCPSCMMST;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.DB_Provider.UCPSCMMST;
using System.Data;


namespace PelroRio.Services.UCPSCMMST
{
    public class UCP_SchemeMaster : IUCP_SchemeMaster
    {
        DB_UCPSchemeMaster oDB;

        public UCP_SchemeMaster()
        {
            oDB = new DB_UCPSchemeMaster();
        }


        public bool DB_Insert_SchemeCode_Data(Scheme_Master I_SchemeCode, string StrategyCode, string flowYN, bool offering)
        {
            try
            {
                return oDB.DB_Insert_SchemeCode_Data(I_SchemeCode, StrategyCode, flowYN, offering);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns null instead of an empty array when the product query yields no rows.
        /// Get_SchemeCode_Data does the same.
        /// </summary>
        public Product_Class[] FillProductname()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.FillProductname();
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<Product_Class>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool Check_Column_Exists(string I_ColumnName)
        {
            try
            {
                return oDB.DB_Check_Column_Exists(I_ColumnName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// An omitted value and where-condition arrive as empty strings rather than null.
        /// </summary>
        public bool Check_Duplicate(string I_TableName, string I_FieldName, string I_FieldValue = "", string I_WhereCondition = "")
        {
            try
            {
                return oDB.DB_Check_Duplicate(I_TableName, I_FieldName, I_FieldValue, I_WhereCondition);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ActiveYN is a bool here while flowYN stays a string. All four arguments pass through
        /// unchanged.
        /// </summary>
        public Scheme_Codes[] Get_SchemeCode_Data(string strScheme, bool ActiveYN, string strategyCode, string flowYN)
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.DB_Get_SchemeCode_Data(strScheme, ActiveYN, strategyCode, flowYN);
                if (dt.Rows.Count > 0)
                {
                    return dt.ToList<Scheme_Codes>().ToArray();
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Arguments are forwarded in the same order. I_strExistingActiveYN defaults to an empty
        /// string when it is left out.
        /// </summary>
        public bool DB_Delete_SchemeCode_Data(string flowYN, bool offering, Scheme_Master I_SchemeCode, string I_SelectedRows, string I_Tag, string UserID, string I_strExistingActiveYN = "")
        
        {
            try
            {
                return oDB.DB_Delete_SchemeCode_Data(flowYN, offering, I_SchemeCode, I_SelectedRows, I_Tag, UserID, I_strExistingActiveYN);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Unlike the other methods here, failures are wrapped in PelroRioServiceException instead
        /// of being rethrown as is.
        /// </summary>
        public bool CheckDuplicateRecord(string SchemeAlise)
        {
            try
            {
                return oDB.DB_CheckDuplicateRecord(SchemeAlise);
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
    }
}
