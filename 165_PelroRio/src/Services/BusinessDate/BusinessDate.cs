/*
 * Implements IBusinessDate explicitly. The reads and the rollover-date update go to a
 * DB_BusinessDate helper, while writing the business date goes to
 * PelroRioBusinessDate.SetBusinessDate. Every exception is rethrown as a FaultException carrying
 * the innermost message.
 */
using PelroRio.DataContract.BusinessDate;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.BusinessDate.DB_Provider;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Timezone;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;

namespace PelroRio.Services.BusinessDate
{
    public class BusinessDate : IBusinessDate
    {
        private DB_BusinessDate oDB;

        /// <summary>
        /// A single DB_BusinessDate is created per service instance; that helper gets a new
        /// database accessor on each of its calls.
        /// </summary>
        public BusinessDate()
        {
            oDB = new DB_BusinessDate();
        }

        /// <summary>
        /// Maps the entity's trade-date rows to BusinessTradeDate, returning null when the table is
        /// null or empty.
        /// </summary>
        BusinessTradeDate[] IBusinessDate.GetBusinessDate(Int64 Entity_ID)
        {
            DataTable oDataTable = null;
            try
            {
                oDataTable = oDB.GetBusinessDate(Entity_ID);
                if (oDataTable != null)
                {
                    if (oDataTable.Rows.Count > 0)
                    {
                        return oDataTable.ToList<BusinessTradeDate>().ToArray();

                    }
                    else
                    {
                        return (null);
                    }
                }
                else
                {
                    return (null);
                }

            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// Returns today's update count as text, or null when the helper finds no result.
        /// </summary>
        string IBusinessDate.GetBusinessDateLogCount(Int64 Entity_ID)
        {
            try
            {
                return oDB.GetBusinesDateLogCount(Entity_ID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        bool IBusinessDate.UpdateNextLocalRolloverDate(Int64 Entity_ID, string NextLocalRollOverDate)
        {

            try
            {
                return oDB.UpdateNextLocalRollOverDate(Entity_ID, NextLocalRollOverDate);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
           
        }


        /// <summary>
        /// The entity id is passed as both of the first two arguments and the final argument is
        /// null. Only Db_Successful maps to true; DB_Unsuccessful and any other response give
        /// false.
        /// </summary>
        bool IBusinessDate.SetBusinessDate(long Entity_ID, string ApplicationMode, PelroRio_Trade_Date FTD)
        {
            Database_Transaction_Response oDatabase_Transaction_Response;
            try
            {
                oDatabase_Transaction_Response = PelroRioBusinessDate.SetBusinessDate(Entity_ID, Entity_ID, ApplicationMode,
                                                              FTD, null);
                switch (oDatabase_Transaction_Response)
                {
                    case Database_Transaction_Response.Db_Successful:
                        return (true);
                    case Database_Transaction_Response.DB_Unsuccessful:
                        return (false);
                    default:
                        return (false);
                }
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

    }

}
