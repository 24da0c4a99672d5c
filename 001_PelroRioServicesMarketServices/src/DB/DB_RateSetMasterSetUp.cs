using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.MarketServices.DB
{
    /// <summary>
    /// Data access for the FX rate set master (FX_RateSet_Master of the common database) and the lookups of its
    /// setup screen, as Market.HolidayAndRatesetMaster.cs's rate set operations call it. It was not in the code: written from those
    /// callers, the rate set contracts (DCFXRateSetMaster, DCRateSetMaster) and the columns that the other
    /// parts' SQL reads from the table. The lookups come from Common_Data by the data type that the operation names.
    /// </summary>
    internal class DB_RateSetMasterSetUp
    {
        private const string Columns = "FXRateSet_Id,FXRateSet_DisplayName,FXRateSet_Name,RateType,TRDS_Code,CustomerType,FXActiveYN,Min_Amount,Max_Amount,"
            + "Edit_Flag_NEBW,Approval_Needed_YN,Published_or_Live_Rates,IS_Child_Rateset,Denomination_Currency,RFQ_YN,FXRateSet_THRSTP,ParentRatesetName,"
            + "Cust_seg_type_group,Stickyness,FX_Transaction_Type,FXCreatedBy,FXCreatedAt,FXUpdatedBy,FXUpdatedAt,FXDeactivatedBy,FXDeactivatedAt";

        private IFINIQDBAccess oConn;

        internal static DB_RateSetMasterSetUp GetInstance()
        {
            return new DB_RateSetMasterSetUp();
        }

        private string Table
        {
            get { return PELRORIO_DBN.Instance().CommonDBName + "..FX_RateSet_Master "; }
        }

        private IFINIQDBAccess Conn
        {
            get { return oConn ?? (oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName)); }
        }

        /// <summary>
        /// The rate sets, one when RSID names one. I_str1 and I_str2 are passed by the service but nothing
        /// says what they select, so they select nothing.
        /// </summary>
        internal DataTable DB_Get_FX_Rateset_Master_Data(string I_str1, string I_str2, string RSID)
        {
            var parameters = new List<IDbDataParameter>();
            StringBuilder sql = new StringBuilder("SELECT " + Columns + " FROM " + Table + DB_Com_Methods.WNLC());
            if (!string.IsNullOrWhiteSpace(RSID))
            {
                sql.Append(" WHERE FXRateSet_Id = @RSID");
                parameters.Add(Conn.GetINParameter("@RSID", RSID.Trim(), DbType.String));
            }
            sql.Append(" ORDER BY FXRateSet_Name");
            return Conn.GetDataTable(sql.ToString(), parameters.ToArray());
        }

        internal DataTable DB_Get_FX_Rateset_Master_Common_Data()
        {
            return CommonData("FX_Rateset_Master");
        }

        /// <summary>The FX currencies: the active FX assets of AssetDef.</summary>
        internal DataTable DB_Get_Currency()
        {
            return DB_PelroRioCalenderFunction.GetInstance().DB_FillCurrency();
        }

        /// <summary>The active rate sets, name (Code) and id (Value).</summary>
        internal DataTable DB_Get_FX_Rateset_Master()
        {
            return Conn.GetDataTable("SELECT FXRateSet_Name AS Code, FXRateSet_Id AS Value FROM " + Table + DB_Com_Methods.WNLC()
                + " WHERE FXActiveYN = 'Y' ORDER BY FXRateSet_Name");
        }

        internal DataTable DB_Get_Customer_Segment()
        {
            return CommonData("Customer_Segment");
        }

        internal DataTable DB_Get_TransactionType()
        {
            return CommonData("FX_Transaction_Type");
        }

        internal DataTable DB_Get_Rate_Type()
        {
            return CommonData("Rate_Type");
        }

        internal DataTable DB_Get_TRDS_Code()
        {
            return CommonData("TRDS_Code");
        }

        /// <summary>True when a rate set of the customer segment has an amount range that overlaps I_strMin to I_strMax.</summary>
        internal bool DB_Get_FX_Rateset_Master_Min_Max(string I_strMin, string I_strMax, string I_CustSegType)
        {
            return Exists("CustomerType = @Other AND CONVERT(float, Min_Amount) <= CONVERT(float, @Max) AND CONVERT(float, Max_Amount) >= CONVERT(float, @Min)",
                I_strMin, I_strMax, I_CustSegType);
        }

        /// <summary>True when another rate set than I_RatesetID has the same amount range.</summary>
        internal bool DB_Chk_Dubli_Min_Max(string I_strMin, string I_strMax, string I_RatesetID)
        {
            return Exists("FXRateSet_Id <> @Other AND CONVERT(float, Min_Amount) = CONVERT(float, @Min) AND CONVERT(float, Max_Amount) = CONVERT(float, @Max)",
                I_strMin, I_strMax, I_RatesetID);
        }

        /// <summary>
        /// Saves the rate sets in one transaction: a row with an id is updated, one without is inserted (the
        /// database numbers it). False, with nothing saved, when a statement fails.
        /// </summary>
        internal bool DB_Save_FX_Rateset_Master(DataContract.DCRateSetMaster[] I_UdtFX_Rateset_Master, string strUserID, string StrCurrentHostIPAddress)
        {
            Conn.BeginTransaction(OnErrorAction.RollBack);
            try
            {
                foreach (DataContract.DCRateSetMaster r in I_UdtFX_Rateset_Master)
                {
                    bool isNew = string.IsNullOrWhiteSpace(r.FXRateSet_Id) || r.FXRateSet_Id.Trim() == "0";
                    var values = new List<KeyValuePair<string, string>>
                    {
                        new KeyValuePair<string, string>("FXRateSet_Name", r.FXRateSet_Name),
                        new KeyValuePair<string, string>("FXRateSet_DisplayName", r.FXRateSet_DisplayName),
                        new KeyValuePair<string, string>("RateType", r.RateType),
                        new KeyValuePair<string, string>("TRDS_Code", r.TRDS_Code),
                        new KeyValuePair<string, string>("CustomerType", r.CustomerType),
                        new KeyValuePair<string, string>("FXActiveYN", r.FXActiveYN),
                        new KeyValuePair<string, string>("Min_Amount", r.FXMIN),
                        new KeyValuePair<string, string>("Max_Amount", r.FXMAX),
                        new KeyValuePair<string, string>("Edit_Flag_NEBW", r.FXEdit_Flag_NEBW),
                        new KeyValuePair<string, string>("Approval_Needed_YN", r.FXApproval_Needed_YN),
                        new KeyValuePair<string, string>("Published_or_Live_Rates", r.FXPublished_or_Live_Rates),
                        new KeyValuePair<string, string>("IS_Child_Rateset", r.FXChild),
                        new KeyValuePair<string, string>("ParentRatesetName", r.FXParent),
                        new KeyValuePair<string, string>("RFQ_YN", r.RFQYN),
                        new KeyValuePair<string, string>("Denomination_Currency", r.DenominationCurrency),
                        new KeyValuePair<string, string>("FXRateSet_THRSTP", r.ThresholdCheckYN),
                        new KeyValuePair<string, string>("Cust_seg_type_group", r.FXCustSeg),
                        new KeyValuePair<string, string>("Stickyness", r.FXStickyness),
                        new KeyValuePair<string, string>("TTS_or_Fwd", r.FXTTS_or_Fwd),
                        new KeyValuePair<string, string>("FX_Transaction_Type", r.FXTT_Type),
                        new KeyValuePair<string, string>(isNew ? "FXCreatedBy" : "FXUpdatedBy", strUserID)
                    };
                    var parameters = new List<IDbDataParameter>();
                    var names = new List<string>();
                    foreach (KeyValuePair<string, string> v in values)
                    {
                        names.Add(v.Key);
                        parameters.Add(Conn.GetINParameter("@" + v.Key, v.Value ?? "", DbType.String));
                    }
                    string sql;
                    if (isNew)
                    {
                        sql = "INSERT INTO " + Table + "(" + string.Join(",", names) + ",FXCreatedAt) VALUES (@" + string.Join(",@", names) + ",GETDATE())";
                    }
                    else
                    {
                        sql = "UPDATE " + Table + "SET " + string.Join(",", names.ConvertAll(n => n + "=@" + n)) + ",FXUpdatedAt=GETDATE() WHERE FXRateSet_Id=@FXRateSet_Id";
                        parameters.Add(Conn.GetINParameter("@FXRateSet_Id", r.FXRateSet_Id.Trim(), DbType.String));
                    }
                    if (!Conn.ExecuteSQL(sql, parameters.ToArray()))
                    {
                        Conn.RollBackTransaction(true);
                        return false;
                    }
                }
                Conn.CommitTransaction(OnErrorAction.RollBack, true);
                return true;
            }
            catch (Exception)
            {
                Conn.RollBackTransaction(true);
                throw;
            }
        }

        /// <summary>True when another rate set than Rate_ID has the name RateSetName (161's ChkDuplicate).</summary>
        internal bool DB_CHKDuplicate(string RateSetName, string Rate_ID)
        {
            return Exists("FXRateSet_Name = @Min AND FXRateSet_Id <> @Other", RateSetName, null, Rate_ID);
        }

        internal bool DB_Delete_FX_Rateset_Master(string I_FXRateset_Id, string strUserID, string StrCurrentHostIPAddress)
        {
            return Conn.ExecuteSQL("DELETE FROM " + Table + "WHERE FXRateSet_Id = @FXRateSet_Id",
                new[] { Conn.GetINParameter("@FXRateSet_Id", I_FXRateset_Id, DbType.String) });
        }

        private DataTable CommonData(string dataType)
        {
            return Conn.GetDataTable("SELECT Data_Value AS Code, Data_Value AS Value FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data "
                + DB_Com_Methods.WNLC() + " WHERE Data_Type = @Data_Type ORDER BY Data_Value",
                new[] { Conn.GetINParameter("@Data_Type", dataType, DbType.String) });
        }

        private bool Exists(string condition, string min, string max, string other)
        {
            DataTable dt = Conn.GetDataTable("SELECT COUNT(*) FROM " + Table + DB_Com_Methods.WNLC() + " WHERE " + condition, new[]
            {
                Conn.GetINParameter("@Min", min, DbType.String),
                Conn.GetINParameter("@Max", max, DbType.String),
                Conn.GetINParameter("@Other", other ?? "", DbType.String)
            });
            return dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) > 0;
        }
    }
}
