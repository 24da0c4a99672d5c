/*
 * Exposes collateral-mapping operations as service calls, each forwarding to one DB_UCPCollateral
 * method and returning its result in data-contract form. Read operations get a DataTable from the
 * provider and convert its rows to a typed array with the ToList extension. When no rows come back
 * they return null instead of an empty array. Write and delete operations return the provider's
 * bool as is, and the array-based mapping insert first turns its input into a DataTable. The only
 * state is the provider built by the constructor and shared by every operation on the instance.
 */
using PelroRio.Service.UCPCollateralService.DataContract;
using System;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using PelroRio.Service.UCPCollateralService.DB_Provider;
namespace PelroRio.Service.UCPCollateralService
{
    /// <summary>
    /// WCF service implementation of IUCPCollateral; every operation delegates to DB_UCPCollateral
    /// and rethrows any failure wrapped in PelroRioServiceException.
    /// </summary>
    public class UCPCollateral : IUCPCollateral
    {
        /// <summary>
        /// Data-access object used by every operation; only the constructor assigns it, so all
        /// calls on one service instance go through the same provider.
        /// </summary>
        DB_UCPCollateral oDB;
        public UCPCollateral()
        {
            oDB = new DB_UCPCollateral();
        }
        /// <summary>
        /// All six arguments pass through unchanged, so flags such as IsCollateralExposure and
        /// strSimulationMode reach the provider as strings with no parsing or validation here.
        /// </summary>
        public bool Insert_ExposureDeals(string strNoteDealID, string strTemplateID, string IsCollateralExposure, string strUserID, string IsColEXPRecordExists, string strSimulationMode)
        {
            try
            {
                return oDB.DB_Insert_ExposureDeals(strNoteDealID, strTemplateID, IsCollateralExposure, strUserID, IsColEXPRecordExists, strSimulationMode);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        public MappingData[] GetMappingdata()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.DB_Fill_Grid();
                // Callers must treat null as the empty result, because zero rows yield null rather
                // than a zero-length array; every array-returning operation below follows the same
                // rule.
                if (dt.Rows.Count > 0)
                    return dt.ToList<MappingData>().ToArray();
                return null;
            }
            catch (Exception ex)
            {
                // This wrap also covers a null table from the provider, because reading Rows on
                // null throws NullReferenceException inside the try.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        public CollateralExposure Get_CollateralExposure(string strTemplateID)
        {
            try
            {
                // Puts the single value from the provider into a contract object, so the operation
                // returns a data-contract type rather than the raw value.
                CollateralExposure obj = new CollateralExposure();
                obj.isCollateralExposure = oDB.DB_Get_CollateralExposure(strTemplateID);
                return obj;
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        public ProductClassData[] GetProductClass()
        {
            DataTable dt = new DataTable();
            try
            {
                dt = oDB.DB_GetProductClass();
                if (dt.Rows.Count > 0)
                    return dt.ToList<ProductClassData>().ToArray();
                return null;
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        public SchemeData[] Get_SchemeData(string moduleID)
        {
            try { 
                DataTable dt = new DataTable();
                dt = oDB.DB_Scheme_Column(moduleID);
                if (dt.Rows.Count > 0)
                    return dt.ToList<SchemeData>().ToArray();
                return null;
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        public TemplateData[] Get_TemplateData(string schemeCode)
        {
            try
            {
                DataTable dt = new DataTable();
                dt = oDB.DB_Fill_Template(schemeCode);
                if (dt.Rows.Count > 0)
                    return dt.ToList<TemplateData>().ToArray();
                return null;
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Sends one FieldsMappingColumn_old record per call, whereas Insert_Field_Mapping_SP sends
        /// a whole array in one call.
        /// </summary>
        public bool Insert_Field_Mapping(FieldsMappingColumn_old SaveAliasMasterData)
        {
            try
            {
                return oDB.DB_Insert_Field_Mapping(SaveAliasMasterData);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        public bool Insert_Field_Mapping_SP(FieldsMappingColumn[] SaveAliasMasterData)
        {
            try
            {
                DataTable dtFeildMapping = new DataTable();
                // Converts the whole array into one DataTable, so the batch reaches the provider
                // in a single call instead of one call per element.
                dtFeildMapping = SaveAliasMasterData.ToDataTable<FieldsMappingColumn>();
                return oDB.DB_Insert_Field_Mapping_SP(dtFeildMapping);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        public FieldsMappingColumn_old[] GetGridData()
        {
            DataTable dt = new DataTable();
            try
            {
               dt = oDB.DB_GetGridData();
                if (dt.Rows.Count > 0)
                    return dt.ToList<FieldsMappingColumn_old>().ToArray();
                return null;
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        public ColumnName[] GetColumnData(string strTableName)
        {
            DataTable dt = new DataTable();
            try
            {
                // The caller-supplied table name goes straight to the provider with no check here.
                dt = oDB.DB_GetColumnData(strTableName);
                if (dt.Rows.Count > 0)
                    return dt.ToList<ColumnName>().ToArray();
                return null;
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        public bool Delete_Mappig_Record(string templateID)
        {
            try
            {
                return oDB.DB_Delete_Mappig_Record(templateID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Despite the DB_ prefix this is a service operation, and it returns the provider's string
        /// unchanged.
        /// </summary>
        public string DB_Get_GroupId(string CustomerID)
        {
            try
            {
                return oDB.DB_Get_GroupId(CustomerID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        public TemplateData[] Get_AllTemplateData()
        {
            try
            {
                DataTable dt = new DataTable();
                // Uses the same provider query as Get_TemplateData but passes an empty scheme code
                // instead of a caller-supplied one, so DB_Fill_Template decides which rows that
                // returns.
                dt = oDB.DB_Fill_Template("");
                if (dt.Rows.Count > 0)
                    return dt.ToList<TemplateData>().ToArray();
                return null;
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
    }
}
