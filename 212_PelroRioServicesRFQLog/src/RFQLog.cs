/*
 * Serves RFQ log queries by passing each request's arguments unchanged to one shared DB_RFQLog
 * provider and copying the result into an array. The queries cover the long and short log data,
 * their config variants, RM names, login IDs and the product list. Nothing is validated, filtered
 * or reordered here. Any error from Get_DCDRfqLog_Long_Data_SP propagates as it is, while the
 * other methods wrap the caught exception in PelroRioServiceException.
 */
using System;
using System.Data;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.RFQLog.DataContract;
using PelroRio.Services.RFQLog.DB_Provider;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.RFQLog
{

    public class RFQLog : IRFQLog
    {
        /// <summary>
        /// Created once per RFQLog instance and used by every method, so all queries made through
        /// one instance share this provider. Because the field is public, code outside the class
        /// can swap it before calls are made.
        /// </summary>
        public DB_RFQLog ObjDB_Provider = new DB_RFQLog();

        /// <summary>
        /// This Method used to getting the data from the database.
        /// </summary>
        public DC_RfqLog_Long_DataOutput[] DB_Get_DCDRfqLog_Long_Data_SP(DC_RfqLog_Long_Data objinputRfqLog_Long_Data)
        {
            var DCDALCA = new System.Data.DataTable();
            try
            {
                // Failures here are rethrown as they are, so callers get the provider's own
                // exception type rather than PelroRioServiceException.
                return ObjDB_Provider.Get_DCDRfqLog_Long_Data_SP(objinputRfqLog_Long_Data).ToList<DC_RfqLog_Long_DataOutput>().ToArray();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// To Get the Enetered Data From DataBase
        /// </summary>
        public DC_RMName[] DB_Get_RMName(string strEnableMultiEntity, string strEntity, string strUserID, bool strchkAllRM)
        {
            var DCDALCA = new System.Data.DataTable();
            try
            {
                // The flag and the three strings go to the provider unchanged; any handling of
                // empty or null values happens there.
                return ObjDB_Provider.DB_Get_RMName(strEnableMultiEntity, strEntity, strUserID, strchkAllRM).ToList<DC_RMName>().ToArray();
            }
            catch (Exception ex)
            {
                // Any failure, including one from the database layer, reaches the caller as
                // PelroRioServiceException, with the original exception passed in.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// To Get the Enetered Data From DataBase
        /// </summary>
        public DC_LoginID[] DB_Get_LoginID(string strEnableMultiEntity, string strEntityID)
        {
            var DCDALCA = new System.Data.DataTable();
            try
            {
                return ObjDB_Provider.DB_Get_LoginID(strEnableMultiEntity, strEntityID).ToList<DC_LoginID>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Unlike Get_DCDRfqLog_Short_Data, this config query takes no deal number. Its login ID
        /// comes after strEntity rather than after I_Record_Status. Every argument is a string, so
        /// passing them in the wrong order still compiles.
        /// </summary>
        public DC_DCDRfqLog_Short_Data_config[] Get_DCDRfqLog_Short_Data_config(string I_strRM, string I_Record_Status, string I_FromDate, string I_ToDate, string strEntity, string strloginid, string strGlobalServerDate,string strProductID)
        {
            var DCDALCA = new System.Data.DataTable();
            try
            {
                // The dates arrive as strings and are not parsed here, so any format rules are
                // left to the provider.
                return ObjDB_Provider.Get_DCDRfqLog_Short_Data_config(I_strRM, I_Record_Status, I_FromDate, I_ToDate, strEntity, strloginid, strGlobalServerDate,strProductID).ToList<DC_DCDRfqLog_Short_Data_config>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Adds I_LoginID and strDealNo to the short config filters. The arguments reach the
        /// provider in exactly the order of this signature.
        /// </summary>
        public DC_DCDRfqLog_Short_Data[] Get_DCDRfqLog_Short_Data(string I_strRM, string I_Record_Status, string I_LoginID, string I_FromDate, string I_ToDate, string strEntity, string strGlobalServerDate, string strDealNo, string strProductID)
        {
            var DCDALCA = new System.Data.DataTable();
            try
            {
                return ObjDB_Provider.Get_DCDRfqLog_Short_Data(I_strRM, I_Record_Status, I_LoginID, I_FromDate, I_ToDate, strEntity, strGlobalServerDate, strDealNo, strProductID).ToList<DC_DCDRfqLog_Short_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Mirrors Get_DCDRfqLog_Short_Data_config for long data, with the login ID again placed
        /// after strEntity.
        /// </summary>
        public DC_DCDRfqLog_Long_Data_config[] Get_DCDRfqLog_Long_Data_config(string I_strRM, string I_Record_Status, string I_FromDate, string I_ToDate, string strEntity, string strLoginID, string strGlobalServerDate,string strProductID)
        {
            var DCDALCA = new System.Data.DataTable();
            try
            {
                return ObjDB_Provider.Get_DCDRfqLog_Long_Data_config(I_strRM, I_Record_Status, I_FromDate, I_ToDate, strEntity, strLoginID, strGlobalServerDate,strProductID).ToList<DC_DCDRfqLog_Long_Data_config>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Long-data counterpart of Get_DCDRfqLog_Short_Data, taking the same nine arguments in the
        /// same order.
        /// </summary>
        public DC_DCDRfqLog_Long_Data[] Get_DCDRfqLog_Long_Data(string I_strRM, string I_Record_Status, string I_LoginID, string I_FromDate, string I_ToDate, string strEntity, string strGlobalServerDate, string strDealNo,string strProductID)
        {
            var DCDALCA = new System.Data.DataTable();
            try
            {
                return ObjDB_Provider.Get_DCDRfqLog_Long_Data(I_strRM, I_Record_Status, I_LoginID, I_FromDate, I_ToDate, strEntity, strGlobalServerDate, strDealNo, strProductID).ToList<DC_DCDRfqLog_Long_Data>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Takes no filters, so the provider's DB_Get_ProductList alone decides which products are
        /// returned.
        /// </summary>
        public DC_ProductList[] Get_ProductList()
        {
			var DCDALCA = new System.Data.DataTable();
			try
            {
				return ObjDB_Provider.DB_Get_ProductList().ToList<DC_ProductList>().ToArray();
			}
			catch (Exception ex)
            {
				throw new PelroRioServiceException(ex);
			}
		}
    }
}
