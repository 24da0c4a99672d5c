using System;
using System.Data;
using System.ServiceModel;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core;
using PelroRio.DataContracts.EntityMaster;
using PelroRio.Services.Rateset.DB_Provider;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.Rateset
{
    //Start Class
    public class Pelrorio_Rateset : IPelrorio_Rateset
    {
        /// <summary>
        /// WCF service for rate sets. Every method delegates to the rate set database provider and
        /// rethrows failures as a FaultException that carries only the innermost exception's
        /// message.
        /// </summary>
        PelroRio_RateSetDB ODB;
        /// <summary>
        /// Constructor
        /// </summary>
        public Pelrorio_Rateset()
        {
            ODB = new PelroRio_RateSetDB();
        }
        /// <summary>
        /// To Get All Records Of RateSet Master
        /// </summary>
        /// <returns>PelroRio.DataContracts.EntityMaster.RatesetMaster_GetData[]</returns>
        public RatesetMaster_GetData[] Get_All_RateSet_Data()
        {
            DataTable dtRateset = null;
            try
            {
                dtRateset = ODB.Get_All_RateSet_Data();
                return dtRateset.ToList<RatesetMaster_GetData>().ToArray();
            }
            catch (Exception ex)
            {
                // Only the base exception's message is sent to the client. The stack trace and
                // wrapping messages are dropped.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// To Check Duplicate Record
        /// </summary>
        /// <param name="I_RateSet">Rateset master object</param>
        /// <returns>Bool</returns>
        public bool Is_Duplicate(RatesetMaster_Get_Properties I_RateSet)
        {
            try
            {
                return ODB.Is_Duplicate(I_RateSet);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Insert New RateSet Record
        /// </summary>
        /// <param name="I_RateSet">Rateset master object</param>
        /// <returns>Bool</returns>
        public bool Insert_RateSet_Data(RatesetMaster_Get_Properties I_RateSet,string ip_address)
        {
            try
            {
                return ODB.Insert_RateSet_Data(I_RateSet, ip_address);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        /// <summary>
        /// To Update RateSet Record
        /// </summary>
        /// <param name="I_RateSet">Rateset master object</param>
        /// <returns>Bool</returns>
        public bool Update_RateSet_Data(RatesetMaster_Get_Properties I_RateSet, string ip_address)
        {
            try
            {
                return ODB.Update_RateSet_Data(I_RateSet, ip_address);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// To Delete RateSet Record
        /// </summary>
        /// <param name="I_RateSet">Rateset master object</param>
        /// <returns>Bool</returns>
        public bool Delete_RateSet_Data(RatesetMaster_Get_Properties I_RateSet,string ip_address)
        {
            try
            {
                return ODB.Delete_RateSet_Data(I_RateSet,ip_address);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        // Functions related to RateSet Definition

        /// <summary>
        /// Gets the user defined rateset records
        /// </summary>
        /// <returns>Rateset records, or null when none are found</returns>
        public RateSet_Columns[] DB_GetRateSet_Records()
        {
            DataTable dtRateSetCols = null;
            try
            {
                dtRateSetCols = ODB.DB_GetRateSet_Records();
                if (dtRateSetCols != null && dtRateSetCols.Rows.Count > 0)
                {
                    return dtRateSetCols.ToList<RateSet_Columns>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
            
        }

        /// <summary>
        /// Removes RateSet entries in all tables
        /// </summary>
        /// <param name="RateSetID">Rateset Name</param>
        /// <returns>True or False</returns>
        public bool RemoveRateSetInfo(string RateSetID)
        {
            try
            {
                return ODB.RemoveRateSetInfo(RateSetID);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Gets Rateset Columns
        /// </summary>
        /// <returns>ratesetdata</returns>
        public RateSet_Columns[] GetRateSetInfo()
        {
            DataTable dtRateSetColumns = null;
            try
            {
                // A null table and an empty table both give null to the caller.
                dtRateSetColumns = ODB.GetRateSetInfo();
                if (dtRateSetColumns != null)
                {
                    if (dtRateSetColumns.Rows.Count > 0)
                    {
                        return dtRateSetColumns.ToList<RateSet_Columns>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
    //End Class
}
