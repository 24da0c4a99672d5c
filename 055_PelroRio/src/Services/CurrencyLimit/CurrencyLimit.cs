/*
 * Exposes currency-limit operations as a service contract by handing each call to one
 * DB_CurrencyLimit instance and reshaping what it returns. Grid, archive and audit queries come
 * back as DataTables and are turned into DTO arrays through the ToList extension. Save, delete,
 * verify, reject and duplicate checks pass their boolean straight through, and the base-currency
 * lookup passes its string. Every method catches any exception and rethrows it as a FaultException
 * that carries only the innermost exception's message.
 */
namespace PelroRio.Services.CurrencyLimit
{

    #region using directives

    using Finiqsvc = PelroRio.Services;
    using PELRORIO = PelroRio.Services;
    using dc = PelroRio.Services.CurrencyLimit;
    using dccommon = PelroRio.Services.Common;
    using ogc = System.Collections.Generic;
    
    using ops = System.ServiceModel.OperationContractAttribute;
    using sc = System.ComponentModel;
    using sca = System.ComponentModel.DesignerAttribute;
    using scl = System.ComponentModel.EditorAttribute;
    using scm = System.ComponentModel.TypeConverterAttribute;
    using sqg = System.Linq;
    using ssm = System.ServiceModel;
    using ssms = System.ServiceModel.ServiceHostingEnvironment;
    using ssr = System.Runtime.Serialization;
    using ssrj = System.Runtime.Serialization.Json;
    using sx = System.Xml;
    using sxs = System.Xml.Serialization;
    using PelroRio.DataContracts.CurrencyLimit;
    using PelroRio.NDLib.Core.ExtendedMethods;
    using System.Data;
    using System;
    using PelroRio.Services.CurrencyLimit.DB_Provider;


    #endregion using directives
    /// <summary>
    /// Most operations are explicit interface implementations, so they can only be reached through
    /// an ICurrencyLimit reference. GetBankBaseCurrency is public and can also be called on the
    /// class itself.
    /// </summary>
    public class CurrencyLimit : ICurrencyLimit
    {
        /// <summary>
        /// The provider is created with the service object and reused by all of its calls. It takes
        /// a fresh database accessor inside each query, so nothing connection-related is held here
        /// between calls.
        /// </summary>
        DB_CurrencyLimit oDB = new DB_CurrencyLimit();
        DataGridCurrencyLimit_DTO[] ICurrencyLimit.DisplayGridData(string EntityID, string strmode)
        {
            try
            {


                DataTable dt = oDB.DisplayGridData(EntityID, strmode);
                // The table's columns carry the display aliases set in
                // DB_CurrencyLimit.DisplayGridData, and that is what this conversion receives.
                return dt.ToList<DataGridCurrencyLimit_DTO>().ToArray();

            }

            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception, so the
                // client sees the root error text, such as the SQL message. The stack trace stays
                // on the server because only the message is copied into the fault.
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }


        }

        /// <summary>
        /// The provider reads only strAddQueue[0]. A null or empty array fails with an exception
        /// inside the provider, which arrives here and is returned as a fault.
        /// </summary>
        bool ICurrencyLimit.DeleteCurrencyLimit(string ip_address, CurrencyLimitSave[] strAddQueue)
        {
            try
            {
                return oDB.DeleteCurrencyLimit(ip_address, strAddQueue);


            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }


        }

        bool ICurrencyLimit.InsertUpdateCurrencylimit(string ip_address, CurrencyLimitSave[] strAddQueue)
        {
            try
            {

                return oDB.InsertUpdateCurrencylimit(ip_address, strAddQueue);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }

        }

        public string GetBankBaseCurrency(string UserID) 
        {
            try
            {
                return oDB.DB_GetBankBaseCurrency(UserID);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// True means some other limit row already uses this currency. The provider query explains
        /// how an empty ID widens the check.
        /// </summary>
        bool ICurrencyLimit.CheckDuplicate(string Currency, string ID) 
        {
            try
            {
               return oDB.CheckDuplicate(Currency, ID);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        DataGridResultDetails[] ICurrencyLimit.DisplayGridData_Archive(string EntityID)
        {
            try
            {               
                DataTable dt = oDB.DisplayGridData_Archive(EntityID);
                return dt.ToList<DataGridResultDetails>().ToArray();

            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Unlike the grid methods, this returns null rather than an array when the provider gives
        /// no table or a table with zero rows, so callers must check for null before using the
        /// result.
        /// </summary>
        CurrencyLimitLog_DTO[] ICurrencyLimit.Currencylimit_Rpt(long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag)
        {
            DataTable dt = null;
            try
            {

                dt = new DataTable("dtCurrencyLimitRpt");
                dt = oDB.DB_Currencylimit_Rpt(I_lngEntity, I_strLogin, I_From_Date, I_To_Date, I_blnDateFlag, I_blnInsertFlag, I_blnDeleteFlag, I_blnUpdateOldFlag, I_blnUpdateNewFlag);
                if (dt!=null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<CurrencyLimitLog_DTO>().ToArray();

                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Verify and reject both forward the whole array, but the provider reads only its first
        /// element. The provider's true or false comes from whether the procedure reported any
        /// affected rows.
        /// </summary>
        bool ICurrencyLimit.verify_Data(CurrencyLimitSave[] strAddQueue)
        {
            try
            {
                return oDB.DB_verify_Data(strAddQueue);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        bool ICurrencyLimit.Reject_Data(CurrencyLimitSave[] strAddQueue)
        {
            try
            {
                return oDB.DB_Reject_Data(strAddQueue);
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
