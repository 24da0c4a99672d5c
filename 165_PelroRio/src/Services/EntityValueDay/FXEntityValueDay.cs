/*
 * Exposes the entity value-day operations of IPelroRio_Entity_ValDay by forwarding each call to
 * one PelroRio_Entity_ValDay_DB instance. The two query methods turn the returned DataTable into
 * an EntityValueDays array through the ToList extension. Every method converts any exception into
 * a FaultException that carries only the innermost exception's message, so callers receive a
 * service fault rather than the raw error.
 */
using System;
using System.ServiceModel;
using System.Data;

using PelroRio.NDLib.Core.ExtendedMethods;

using PelroRio.Services.EntityValueDay.DB_Provider;

namespace PelroRio.Services.EntityValueDay
{
    public class FXEntityValueDay : IPelroRio_Entity_ValDay
    {
        /// <summary>
        /// Created once in the constructor and shared by every call made on this instance.
        /// </summary>
        PelroRio_Entity_ValDay_DB ODB;

        #region Constructor
        public FXEntityValueDay()
        {
            ODB = new PelroRio_Entity_ValDay_DB();
        }
        #endregion

        #region IPelroRio_Entity_ValDay


      DataContracts.EntityMapping.FX.EntityValueDays[] IPelroRio_Entity_ValDay.DB_Get_Entity_Data(string Entityname, string CSV_MappedEntities)
        {
            DataTable _Dt = null;

            try
            {
                _Dt = ODB.DB_Get_Entity_Data(Entityname,CSV_MappedEntities);

                // A null table and an empty table both yield null, never an empty array, so
                // callers must check for null before using the result.
                if (_Dt != null)
                {
                    if (_Dt.Rows.Count > 0)
                    {
                        return _Dt.ToList<DataContracts.EntityMapping.FX.EntityValueDays>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the deepest cause, so only that
                // message reaches the client, not the text of any wrapping exception.
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        DataContracts.EntityMapping.FX.EntityValueDays[] IPelroRio_Entity_ValDay.DB_Get_Value_Days_Data(string I_Entity_Id)
        {
            DataTable _Dt = null;

            try
            {
                _Dt = ODB.DB_Get_Value_Days_Data(I_Entity_Id);

                if (_Dt != null)
                {
                    if (_Dt.Rows.Count > 0)
                    {
                        return _Dt.ToList<DataContracts.EntityMapping.FX.EntityValueDays>().ToArray();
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

        /// <summary>
        /// Returns the provider's answer unchanged; a provider failure surfaces as a fault rather
        /// than as a false result.
        /// </summary>
        bool IPelroRio_Entity_ValDay.Is_Duplicate(string I_Entity_Id, string ValDay)
        {
            try
            {
                return ODB.Is_Duplicate(I_Entity_Id, ValDay);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        bool IPelroRio_Entity_ValDay.DB_Insert_ValDay(long intET_Id, int VD_Id, string mem_Id, string ip_address)
        {
            try
            {
                return ODB.DB_Insert_ValDay(intET_Id, VD_Id, mem_Id, ip_address);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        bool IPelroRio_Entity_ValDay.DB_Delete_ValDay(string strUserID, string _VD_Mem_Id, string ip_address)
        {
            try
            {
                return ODB.DB_Delete_ValDay(strUserID, _VD_Mem_Id, ip_address);
            }
            catch (Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
        #endregion
    }
}
