/*
 * Reads and writes group rows through DB_EDTRTS, mapping DataTable results to ucp_get_group_data
 * arrays. Each method stores a fresh DB_EDTRTS in the shared oDB field before calling it and sets
 * the field to null in its finally block, so the instance the constructor makes is replaced before
 * it is ever used. Exceptions are rethrown as they are, not wrapped in PelroRioServiceException.
 */
using System;
using System.Linq;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.PelriVo
{
    public class EDTRTS : IEDTRTS
    {
        /// <summary>
        /// Holds only the data-layer object for the call in progress; once any method has finished,
        /// the field is null until the next call sets it.
        /// </summary>
        DB_EDTRTS oDB;

        public EDTRTS()
        {
            oDB = new DB_EDTRTS();
        }
        /// <summary>
        /// Passes strtemplateId and strGroup straight to the data layer; a zero-row table still
        /// maps to an array, and null is returned only for a null table.
        /// </summary>
        public ucp_get_group_data[] Get_Edit_Rights_Data(string strtemplateId,string strGroup)
        {
            DataTable dtGetEditRightsFieldNames = new DataTable();
            Array arrGetEditRightsFieldNames = null;

            try
            {
                oDB = new DB_EDTRTS();
                dtGetEditRightsFieldNames = oDB.DB_Get_Edit_Rights_Data(strtemplateId, strGroup);

                if (dtGetEditRightsFieldNames != null)
                {
                    if (dtGetEditRightsFieldNames.Rows.Count >= 0)
                    {
                        arrGetEditRightsFieldNames = dtGetEditRightsFieldNames.ToList<ucp_get_group_data>().ToArray();
                        return (ucp_get_group_data[])arrGetEditRightsFieldNames;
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
            catch (Exception ex) { throw ex; }
            finally { oDB = null;  dtGetEditRightsFieldNames = null; arrGetEditRightsFieldNames = null; }

        }

        /// <summary>
        /// Sends the whole array to the data layer in one call and returns its flag.
        /// </summary>
        public bool Add_Group(ucp_get_group_data[] objUCP_AddGroup)
        {
            DataTable dtGetEditRightsFieldNames = new DataTable();

            try
            {
                oDB = new DB_EDTRTS();
                    return oDB.Add_Group(objUCP_AddGroup);
            }
            catch (Exception e) { throw e; }
            finally { oDB = null; dtGetEditRightsFieldNames = null; }
        }

        /// <summary>
        /// Takes no filter and reads every row DB_Get_Group returns, mapped to the same record type
        /// as Get_Edit_Rights_Data.
        /// </summary>
        public ucp_get_group_data[] get_group()
        {
            DataTable dtGetEditRightsFieldNames = new DataTable();
            Array arrGetEditRightsFieldNames = null;

            try
            {
                oDB = new DB_EDTRTS();
                dtGetEditRightsFieldNames = oDB.DB_Get_Group();

                if (dtGetEditRightsFieldNames != null)
                {
                    if (dtGetEditRightsFieldNames.Rows.Count >= 0)
                    {
                        arrGetEditRightsFieldNames = dtGetEditRightsFieldNames.ToList<ucp_get_group_data>().ToArray();
                        return (ucp_get_group_data[])arrGetEditRightsFieldNames;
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
            catch (Exception e) { throw e; }
            finally { oDB = null; dtGetEditRightsFieldNames = null; arrGetEditRightsFieldNames = null; }
        }

        /// <summary>
        /// Deletes by ER_ID and returns the data layer's flag; the finally block clears oDB whether
        /// the delete succeeds or throws.
        /// </summary>
        public bool Delete_UDFER(string ER_ID)
        {
            try
            {
                oDB = new DB_EDTRTS();
                return oDB.DB_Delete_UDFER(ER_ID);
               
            }
            catch (Exception e) { throw e; }
            finally { oDB = null;  }
        }
    }
}
