/*
 * Serves the IPerCIFTradeLimit operations by delegating each one to DBPerCIFTradeLimit. Each
 * method creates a new database-layer object, calls the matching DB_ method, and turns a returned
 * DataTable into a PerCIFTradeLimitDC array with ToList and ToArray. Write operations return the
 * database layer's bool unchanged. Any exception is wrapped in PelroRioServiceException together
 * with a message that prefixes the original message with an operation label.
 */
using System;
using System.ServiceModel;

using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.PerCIFTradeLimitV45.ServiceContract;
using PelroRio.Services.PerCIFTradeLimitV45.DataContract;
using PelroRio.Services.PerCIFTradeLimitV45.DBProvider;

namespace PelroRio.Services.PerCIFTradeLimitV45.Service
{
    class PerCIFTradeLimitService : IPerCIFTradeLimit
    {
        /// <summary>
        /// Reassigned at the start of every operation, so no call depends on an earlier call's
        /// database-layer object.
        /// </summary>
        private DBPerCIFTradeLimit oDBMembersAccess;

        public PerCIFTradeLimitDC[] FillProduct()
        {
            try
            {
                oDBMembersAccess = new DBPerCIFTradeLimit();
                return oDBMembersAccess.DB_Fill_Product().ToList<PerCIFTradeLimitDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at FillProduct : " + ex.Message);
            }
        }
        /// <summary>
        /// Passes all arguments through unchanged; the database layer does the trimming and
        /// upper-casing of product codes and the "ALL" sub-product handling.
        /// </summary>
        public PerCIFTradeLimitDC[] FillGrid(string LoginID,string Product_Code, string Sub_Product_Code, string UserID, string Currency)
        {
            try
            {
                oDBMembersAccess = new DBPerCIFTradeLimit();
                return oDBMembersAccess.DB_FillGrid(LoginID,Product_Code,Sub_Product_Code,UserID,Currency).ToList<PerCIFTradeLimitDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at FillGrid : " + ex.Message);
            }
        }

        public PerCIFTradeLimitDC[] Fill_SubProduct(string Product)
        {
            try
            {
                oDBMembersAccess = new DBPerCIFTradeLimit();
                return oDBMembersAccess.DB_Fill_SubProduct(Product).ToList<PerCIFTradeLimitDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at Fill_SubProduct : " + ex.Message);
            }
        }

        public PerCIFTradeLimitDC[] getCcy()
        {
            try
            {
                oDBMembersAccess = new DBPerCIFTradeLimit();
                return oDBMembersAccess.DB_getCcy().ToList<PerCIFTradeLimitDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at getCcy : " + ex.Message);
            }
        }

        public PerCIFTradeLimitDC[] getUserList(string EntityID)
        {
            try
            {
                oDBMembersAccess = new DBPerCIFTradeLimit();
                return oDBMembersAccess.DB_getUserList(EntityID).ToList<PerCIFTradeLimitDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at getUserList : " + ex.Message);
            }
        }
        /// <summary>
        /// UserID "ALL" is handled in the database layer, which turns it into a query without a
        /// user filter.
        /// </summary>
        public PerCIFTradeLimitDC[] PopupFillGrid(string EntityID, string Product_Code, string Sub_Product_Code, string UserID)
        {
            try
            {
                oDBMembersAccess = new DBPerCIFTradeLimit();
                return oDBMembersAccess.DB_PopupFillGrid(EntityID, Product_Code, Sub_Product_Code, UserID).ToList<PerCIFTradeLimitDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at PopupFillGrid : " + ex.Message);
            }
        }
        /// <summary>
        /// Converts the caller's array to a DataTable with ToDataTable, because DB_SaveTradeLimit
        /// reads each element's U_ID from it when UserID is "ALL". A false result means a matching
        /// limit already existed and nothing was written.
        /// </summary>
        public bool SaveTradeLimit(string EntityID,string Product_Code, string Sub_Product_Code, string UserID, string Currency, string MinLimit, string Denom, string FXSpread, string LoginID,PerCIFTradeLimitDC[] dtAllUserList)
        {
            try
            {
                oDBMembersAccess = new DBPerCIFTradeLimit();
                return oDBMembersAccess.DB_SaveTradeLimit(EntityID,Product_Code, Sub_Product_Code, UserID, Currency, MinLimit, Denom, FXSpread, LoginID, dtAllUserList.ToDataTable<PerCIFTradeLimitDC>());
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at SaveTradeLimit : " + ex.Message);
            }
        }
        /// <summary>
        /// Commas in MinLimit and Denom are removed in the database layer. The bool comes from
        /// ExecuteSQL there, and no check is made that the ID exists.
        /// </summary>
        public bool UpdateTradeLimit(string ID, string LoginID ,string MinLimit, string Denom, string FXSpread)
        {
            try
            {
                oDBMembersAccess = new DBPerCIFTradeLimit();
                return oDBMembersAccess.DB_UpdateTradeLimit(ID, LoginID, MinLimit,Denom,FXSpread);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at UpdateTradeLimit : " + ex.Message);
            }
        }
        /// <summary>
        /// Deletes by ID only; the entity or login of the caller plays no part in which row is
        /// removed.
        /// </summary>
        public bool DeleteTradeLimit(string ID)
        {
            try
            {
                oDBMembersAccess = new DBPerCIFTradeLimit();
                return oDBMembersAccess.DB_DeleteTradeLimit(ID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at DeleteTradeLimit : " + ex.Message);
            }
        }

        /// <summary>
        /// Returns one element per entity that LoginID belongs to, with only Entity set from the
        /// query's alias.
        /// </summary>
        public PerCIFTradeLimitDC[] getEntity(string LoginID)
        {
            try
            {
                oDBMembersAccess = new DBPerCIFTradeLimit();
                return oDBMembersAccess.DB_getEntity(LoginID).ToList<PerCIFTradeLimitDC>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at getCcy : " + ex.Message);
            }
        }
        /// <summary>
        /// LoginName is passed through as the entity name that DB_getEntityID matches against
        /// Entity_Name.
        /// </summary>
        public string getEntityID(string LoginName)
        {
            try
            {
                oDBMembersAccess = new DBPerCIFTradeLimit();
                return oDBMembersAccess.DB_getEntityID(LoginName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, "Error occurred at getCcy : " + ex.Message);
            }
        }
    }
}
