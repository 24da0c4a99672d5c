/*
 * Service layer for FX cash pricer field metadata. FxCashPricerContracts carries one metadata row,
 * and FxCashPricer implements IFxCashPricer by passing each call straight to DB_FxCashPricer and
 * returning its result. Any exception from the data layer is wrapped in a PelroRioServiceException
 * built from the original, so callers see a single exception type.
 */
using System;
using System.Data;
using System.Runtime.Serialization;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.Service.FxCashPricer.DB_Provider;

namespace PelroRio.Service.FxCashPricer
{
    /// <summary>
    /// Every field is a string, including ID, EntityID and UpdatedAt, matching the string
    /// parameters the data layer binds.
    /// </summary>
    public class FxCashPricerContracts
    {
        [DataMember(Order = 1)]
        public string ID { get; set; }
        [DataMember(Order = 2)]
        public string FieldName { get; set; }
        [DataMember(Order = 3)]
        public string Mode { get; set; }
        [DataMember(Order = 4)]
        public string ForeColor { get; set; }
        [DataMember(Order = 5)]
        public string BackColor { get; set; }
        [DataMember(Order = 6)]
        public string EntityID { get; set; }
        [DataMember(Order = 7)]
        public string VisibleYN { get; set; }
        [DataMember(Order = 8)]
        public string ReadOnlyYN { get; set; }
        [DataMember(Order = 9)]
        public string DisplayText { get; set; }
        [DataMember(Order = 10)]
        public string FontWeight { get; set; }
        [DataMember(Order = 11)]
        public string FontSize { get; set; }
        [DataMember(Order = 12)]
        public string FontName { get; set; }
        [DataMember(Order = 13)]
        public string UpdatedAt { get; set; }
        [DataMember(Order = 14)]
        public string UpdatedBy { get; set; }
        /// <summary>
        /// Records matches the column name that the listing query adds with COUNT(1) OVER (), which
        /// is the total of matching rows before paging.
        /// </summary>
        [DataMember(Order = 15)]
        public string Records { get; set; }
        [DataMember(Order = 16)]
        public string MandatoryOptionYN { get; set; }

    }

    public class FxCashPricer : IFxCashPricer
    {
        DB_FxCashPricer oDB;
        public FxCashPricer()
        {
            // Each service instance gets one data-layer object, created here directly rather than
            // through DB_FxCashPricer.GetInstance.
            oDB = new DB_FxCashPricer();
        }

        public FxCashPricerContracts[] GetFxCashPricerDetail(long EntityId, string Mode, int PageNumber, int PageSize, string SearchText)
        {
            try
            {
                DataTable dT = null;

                // Mode, paging and search values pass through unchanged; the data layer handles
                // "ALL" and zero page values.
                dT = oDB.DB_FXCASHPricerMetaDATADetail(EntityId, Mode, PageNumber, PageSize, SearchText);
                // A null table from the data layer throws here and reaches the caller as a
                // PelroRioServiceException.
                return dT.ToList<FxCashPricerContracts>().ToArray();
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
        public bool Insert_UpdateFXCashPricer(FxCashPricerContracts FxCashPricerContracts)
        {
            try
            {
                // True means the statement reported success. Whether an insert or an update ran
                // depends on whether a row with this ID already exists.
                return oDB.DB_Insert_UpdateFXCashPricer(FxCashPricerContracts);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public bool DeleteFXCashPricerDetail(string ID)
        {
            try
            {
                return oDB.DB_DeleteFXCashPricerDetail(ID);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        public bool CheckDuplicateRecords(string FieldName, string Mode, Int64 EntityID, string ID)
        {
            try
            {
                // True means no conflicting row exists, so the caller may save; the method name
                // describes the check, not the meaning of its result.
                return oDB.DB_CheckDuplicateRecords(FieldName, Mode, EntityID, ID);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }
    }
}
