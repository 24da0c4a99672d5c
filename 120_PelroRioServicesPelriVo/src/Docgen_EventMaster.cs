/*
 * Manages event master rows for a service contract. One read returns all rows as EventMasterData
 * records, and the update, insert and delete calls each hand their input to DB_Docgen_EventMaster
 * and return its flag. The data-layer object is built once in the constructor and shared by every
 * call, and every exception is wrapped in PelroRioServiceException.
 */
using System;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System.Data;
using System.ServiceModel;

namespace PelroRio.Services.PelriVo
{
    public class Docgen_EventMaster : IDocgen_EventMaster
    {
        DB_Docgen_EventMaster oDB;
        public Docgen_EventMaster()
        {
            oDB = new DB_Docgen_EventMaster();
        }

        public EventMasterData[] GetEventMasterData()
        {
            try
            {
                DataTable dtEventMasterData = oDB.DB_GetEventMasterData();

                if (dtEventMasterData != null)
                {
                    // A zero-row table passes the count test, so an array is returned even when no
                    // rows exist; null comes back only when the data layer returns a null table.
                    return dtEventMasterData.Rows.Count >= 0 ?  dtEventMasterData.ToList<EventMasterData>().ToArray() : null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {

                throw new PelroRioServiceException(e);
            }
        }

        public bool UpdateEventMasterData(EventMasterUpdateContract updateContract)
        {
            try
            {
                return oDB.DB_UpdateEventMasterData(updateContract);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// The insert takes the same contract type as the update, plus strUserId, which goes to the
        /// data layer unchanged.
        /// </summary>
        public bool InsertEventMasterData(EventMasterUpdateContract insertContract, string strUserId)
        {
            try
            {
                return oDB.DB_InsertEventMasterData(insertContract, strUserId);
            }
            catch(Exception e)
            {
               throw new PelroRioServiceException(e);
            }
        }

        /// <summary>
        /// strDeleteIds is passed through as one string, with no parsing or checks here.
        /// </summary>
        public bool DeleteEventMasterData(string strDeleteIds)
        {
            try
            {
                return oDB.DB_DeleteEventMasterData(strDeleteIds);
            }
            catch (Exception e)
            {
                throw new PelroRioServiceException(e);
            }
        }

    }
}
