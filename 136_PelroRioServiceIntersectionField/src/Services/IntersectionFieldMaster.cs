/*
 * Exposes the intersection field master operations as a WCF service and implements each one by
 * delegating to a DP_IntersectionFieldMaster created with the service instance. Read operations
 * turn the provider's DataTable into an array of the matching data contract through the ToList
 * extension, while the write and check operations return the provider's Boolean unchanged. Any
 * exception, including the provider's FaultException, is rethrown as NotImplementedException
 * carrying only the innermost message.
 */
using System;
using System.ServiceModel;
using PelroRio.Service.Intersection_Field_Master.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;

namespace PelroRio.Service.Intersection_Field_Master.Services
{
    /// <summary>
    /// Operations clients can call; their parameter and return types are the data contracts, so
    /// those contracts' member names and order form the message shape.
    /// </summary>
    [ServiceContract()]
    public interface I_IntersectionFieldMaster
    {
        [OperationContract]
        DC_GetInterSectionGridData[] DB_GetInterSectionGridData();

        [OperationContract]
        DC_GetInterSectionGrid_Misc2Data[] DB_GetInterSectionGrid_Misc2Data();

        [OperationContract]
        Boolean DB_Delete_IntersectionField(string strDisplayName);

        [OperationContract]
        Boolean DB_Insert_IntersectionFieldMaster(DC_Insert_IntersectionFieldMaster[] struct_Mapping);

        [OperationContract]
        Boolean Check_InterField(long ID);

        [OperationContract]
        DC_GetCommonDataValues[] DB_GetCommonDataValues(string sDataType);
    }

    public class IntersectionFieldMaster : I_IntersectionFieldMaster
    {
        /// <summary>
        /// One provider per service instance, so calls on the same instance share its builder and
        /// accessor fields.
        /// </summary>
        DB_Provider.DP_IntersectionFieldMaster oDB;

        private IntersectionFieldMaster()
        {
            oDB = new DB_Provider.DP_IntersectionFieldMaster();
        }

        public DC_GetInterSectionGridData[] DB_GetInterSectionGridData()
        {
            try
            {
                DataTable oDt = new DataTable();
                oDt = oDB.DB_GetInterSectionGridData();
                return oDt.ToList<DC_GetInterSectionGridData>().ToArray();
            }
            catch (Exception ex)
            {
                // When the provider failed, ex is the FaultException it threw from a message
                // alone, which has no inner exception, so GetBaseException returns it and the
                // database error text passes through.
                throw new NotImplementedException(ex.GetBaseException().Message);
            }
        }

        public DC_GetInterSectionGrid_Misc2Data[] DB_GetInterSectionGrid_Misc2Data()
        {
            try
            {
                DataTable oDt = new DataTable();
                oDt = oDB.DB_GetInterSectionGrid_Misc2Data();
                return oDt.ToList<DC_GetInterSectionGrid_Misc2Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new NotImplementedException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Passes the comma-separated ID list through unchanged; parsing happens in the provider.
        /// </summary>
        public Boolean DB_Delete_IntersectionField(string strDisplayName)
        {
            try
            {
                return oDB.DB_Delete_IntersectionField(strDisplayName);
            }
            catch (Exception ex)
            {
                throw new NotImplementedException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns false for an empty batch or when any item's statement fails.
        /// </summary>
        public Boolean DB_Insert_IntersectionFieldMaster(DC_Insert_IntersectionFieldMaster[] struct_Mapping)
        {
            try
            {
                return oDB.DB_Insert_IntersectionFieldMaster(struct_Mapping);
            }
            catch (Exception ex)
            {
                throw new NotImplementedException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Reports whether a row with this UCIF_ID exists, without changing data.
        /// </summary>
        public Boolean Check_InterField(long ID)
        {
            try
            {
                return oDB.Check_InterField(ID);
            }
            catch (Exception ex)
            {
                throw new NotImplementedException(ex.GetBaseException().Message);
            }
        }

        public DC_GetCommonDataValues[] DB_GetCommonDataValues(string sDataType)
        {
            DataTable oDt = new DataTable();

            try
            {
                oDt = oDB.DB_GetCommonDataValues(sDataType);
                return oDt.ToList<DC_GetCommonDataValues>().ToArray();
            }
            catch (Exception ex)
            {
                throw new NotImplementedException(ex.GetBaseException().Message);
            }
        }
    }
}
