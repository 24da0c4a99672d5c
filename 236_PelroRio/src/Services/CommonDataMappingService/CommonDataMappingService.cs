/*
 * Serves common-data mapping operations over WCF by passing each call to one database provider
 * object and shaping what it returns. The read methods take the DataTable the provider returns and
 * convert it with the ToList extension into an array of data-contract rows. They return null when
 * that table is null or has no rows. The insert and delete methods walk an array of main/mapped ID
 * pairs and make one provider call per pair. Every method catches any exception and rethrows it as
 * a FaultException that carries only the innermost exception's message, so a client sees a service
 * fault rather than the raw error.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.DataContract.CommonDataMapping;

namespace PelroRio.Services.CommonDataMappingService
{
    public class CommonDataMappingService : ICommonDataMappingService
    {
        /// <summary>
        /// A single provider instance is created along with the service object and is shared by
        /// every method in the class.
        /// </summary>
        DB_Provider.Common_Data_Mapping.DB_Common_Data_Mapping oDB_Common_Data_Mapping = new DB_Provider.Common_Data_Mapping.DB_Common_Data_Mapping();

        public DataType_Table[] Get_CommonData_DataType()
        {
            DataTable dtDt = null;
            try
            {
                dtDt = oDB_Common_Data_Mapping.DB_Get_DataType_From_CommonData();

                // A null table and a table with zero rows both end as null, so callers must test
                // for null and will never receive an empty array from this method.
                if (dtDt != null)
                {
                    if (dtDt.Rows.Count > 0)
                    {
                        return dtDt.ToList<DataType_Table>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception exp)
            {
                // GetBaseException follows the InnerException chain to the deepest exception, so a
                // wrapped database error reaches the client under its own message; only that
                // message goes into the fault.
                throw new FaultException(exp.GetBaseException().Message);
            }
        }

        public DataValue_Table[] Get_CommonData_DataValue(string DataType)
        {
            DataTable dtDt = null;
            try
            {
                // The DataType string goes to the provider unchanged; no check for null or empty
                // text is made here.
                dtDt = oDB_Common_Data_Mapping.DB_Get_CommonData_BasedOnDataType(DataType);

                if (dtDt != null)
                {
                    if (dtDt.Rows.Count > 0)
                    {
                        return dtDt.ToList<DataValue_Table>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Sends each main/mapped ID pair to the provider in array order and returns false at the
        /// first pair the provider reports as failed. This method does nothing to the pairs already
        /// sent before that point. An empty array returns false because the flag is set only after
        /// a successful insert. For example, three pairs that all succeed give true, and [ok, fail,
        /// ok] gives false after two calls.
        /// </summary>
        public bool Insert_DataType(CommonData_IDS[] oCommonData_IDS)
        {
            bool blnInvalid = false;
            try
            {
                // A null array throws here on Length, and the caller receives that error as a
                // FaultException.
                for (int iCount = 0; iCount < oCommonData_IDS.Length; iCount++)
                {
                    if (oDB_Common_Data_Mapping.Insert_CommonDataIDS_Into_CommonDataMapped(oCommonData_IDS[iCount].MainCommonData_ID, oCommonData_IDS[iCount].Mapped_CommonData_ID))
                    {
                        blnInvalid = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return blnInvalid;
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Looks up the rows mapped to one main common-data ID and converts them to the same
        /// DataValue_Table shape that Get_CommonData_DataValue returns.
        /// </summary>
        public DataValue_Table[] Get_Mapped_CommonDataIDs(string MainCommondataID)
        {
            try
            {
                DataTable dtMappedCommonDataIDS = null;

                dtMappedCommonDataIDS = oDB_Common_Data_Mapping.Get_CommonData_Mapped_Table(MainCommondataID);
                if (dtMappedCommonDataIDS != null)
                {
                    if (dtMappedCommonDataIDS.Rows.Count > 0)
                    {
                        return dtMappedCommonDataIDS.ToList<DataValue_Table>().ToArray();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }

        public bool Is_Mapping_Exist(string MainCommonDataID, string MappedCommonDataID)
        {
            try
            {
                if (oDB_Common_Data_Mapping.DB_Is_Mapping_Exist(MainCommonDataID, MappedCommonDataID))
                {
                    return true;
                }
                return false;
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Mirrors Insert_DataType for removal, with the same early exit on the first false result
        /// and the same false result for an empty array.
        /// </summary>
        public bool Delete_DataType(CommonData_IDS[] oCommonData_IDS)
        {
            bool blnInvalid = false;
            try
            {
                for (int iCount = 0; iCount < oCommonData_IDS.Length; iCount++)
                {
                    if (oDB_Common_Data_Mapping.DB_delete_CommonDataIDS_Into_CommonDataMapped(oCommonData_IDS[iCount].MainCommonData_ID, oCommonData_IDS[iCount].Mapped_CommonData_ID))
                    {
                        blnInvalid = true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return blnInvalid;
            }
            catch (Exception exp)
            {
                throw new FaultException(exp.GetBaseException().Message);
            }
        }
    }
}
