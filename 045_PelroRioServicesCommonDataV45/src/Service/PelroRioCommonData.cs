using System;
using System.ServiceModel;
using PelroRio.Services.CommonDataV45.ServiceContract;
using PelroRio.Services.CommonDataV45.DBProvider;
using PelroRio.Services.CommonDataV45.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;



namespace PelroRio.Services.CommonDataV45.Service
{
    /// <summary>
    /// WCF service over the shared Common_Data table. Every operation builds a fresh CommonDataDB
    /// and wraps any failure in a PelroRioServiceException whose message names the operation, so
    /// clients see which call failed.
    /// </summary>
    class PelroRioCommonData : IPelroRioCommonData
    {
        /// <summary>
        /// Shared field rather than a local, so concurrent calls on one service instance could
        /// overwrite each other's accessor; each method assigns it before use and clears it in
        /// finally.
        /// </summary>
        CommonDataDB objDB;

        #region Master Screen Functions
        /// <summary>
        /// Service method to fill datatype
        /// </summary>
        /// <returns></returns>
        public DataTypeDC[] Fill_DataType()
        {
            try
            {
                objDB = new CommonDataDB();
                // ToList<DataTypeDC>() is an extension from the imported ExtendedMethods namespace
                // mapping DataTable rows onto DataTypeDC; columns absent from the query leave
                // those members unset.
                return objDB.DB_Fill_DataType().ToList<DataTypeDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, "Error occured at Fill_DataType() Message:" + ex.Message);
            }
            finally
            {
                objDB = null;
            }
        }

        /// <summary>
        /// Service method to fill grid
        /// </summary>
        /// <param name="strdatatype"></param>
        /// <returns></returns>
        public DataTypeDC[] Fill_Grid(string strdatatype)
        {
            try
            {
                objDB = new CommonDataDB();
                // Rows come back ordered by Misc1, the long name column, as set in DB_Fill_Grid.
                return objDB.DB_Fill_Grid(strdatatype).ToList<DataTypeDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, "Error occured at Fill_Grid() Message:" + ex.Message);
            }
            finally
            {
                objDB = null;
            }
        }

        /// <summary>
        /// Service method to check duplicate records
        /// </summary>
        /// <param name="strDataType"></param>
        /// <param name="strDataValue"></param>
        /// <returns></returns>
        public Boolean CheckDuplicate_Records(string strDataType, string strDataValue)
        {
            try
            {
                objDB = new CommonDataDB();
                // True means at least one row already has this type and value; clients call this
                // before Insert_GridRecords, since the insert itself does no such check.
                return objDB.DB_CheckDuplicate_Records(strDataType, strDataValue);
            }
            catch (Exception Ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(Ex, "Error occured at CheckDuplicate_Records() Message:" + Ex.Message);
            }
            finally
            {
                objDB = null;
            }
        }

        /// <summary>
        /// Service method to Inser_GridRecords
        /// </summary>
        /// <param name="str_DataType"></param>
        /// <param name="str_DataValue"></param>
        /// <param name="str_LongName"></param>
        /// <param name="str_MiscInfo"></param>
        /// <returns></returns>
        public Boolean Insert_GridRecords(string str_DataType, string str_DataValue, string str_LongName, string str_MiscInfo)
        {
            try
            {
                objDB = new CommonDataDB();
                // The result is whatever ExecuteSQL reports for the insert; the type and value are
                // passed through unchanged, unlike in CheckDuplicate_Records.
                return objDB.DB_Insert_GridRecords(str_DataType, str_DataValue, str_LongName, str_MiscInfo);
            }
            catch (Exception Ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(Ex, "Error occured at Insert_GridRecords() Message:" + Ex.Message);
            }
            finally
            {
                objDB = null;
            }
        }

        /// <summary>
        /// Service method to find datatype
        /// </summary>
        /// <param name="strFind"></param>
        /// <returns></returns>
        public DataTypeDC[] Find_DataType(string strFind)
        {
            try
            {
                objDB = new CommonDataDB();
                // strFind is matched as a substring anywhere in the type name.
                return objDB.DB_Find_DataType(strFind).ToList<DataTypeDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(ex, "Error occured at Find_DataType() Message:" + ex.Message);
            }
            finally
            {
                objDB = null;
            }
        }

        /// <summary>
        /// Service method to Delete_Records
        /// </summary>
        /// <param name="strDataType"></param>
        /// <param name="strDataValue"></param>
        /// <returns></returns>
        public Boolean Delete_Records(string strDataType, string strDataValue)
        {
            try
            {
                objDB = new CommonDataDB();
                // Removes every row matching both type and value, so duplicates that slipped in
                // are all deleted together.
                return objDB.DB_Delete_Records(strDataType, strDataValue);
            }
            catch (Exception Ex)
            {
                throw new PelroRio.SVCLib.Core.Com.PelroRioServiceException(Ex, "Error occured at Delete_Records() Message:" + Ex.Message);
            }
            finally
            {
                objDB = null;
            }
        }
        #endregion
    }

}
