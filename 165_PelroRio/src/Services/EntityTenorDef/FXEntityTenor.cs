/*
 * Exposes entity tenor operations as a service contract by passing each call to one
 * PelroRio_Entity_TenorDB instance made in the constructor. The three read methods turn the
 * returned DataTable into an array of the contract type through the ToList extension. They return
 * null for a null or empty table rather than an empty array. The duplicate check, insert and
 * delete return the provider's bool unchanged. In every method an exception is replaced by a
 * FaultException that carries only the innermost exception's message, so clients get no stack or
 * inner exception.
 */
using System;
using System.ServiceModel;
using System.Data;
using System.Linq;
using PelroRio.DataContracts.EntityMapping.FX;
using PelroRio.SVCLib.Core;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.EntityTenorDef.DB_Provider;

namespace PelroRio.Services.EntityTenorDef
{
    public class FXEntityTenor : IPelroRio_Entity_Tenor
    {
        /// <summary>
        /// Created once in the constructor and reused by every method of this instance.
        /// </summary>
        private PelroRio_Entity_TenorDB ODB;

        public FXEntityTenor() : base()
        {
            ODB = new PelroRio_Entity_TenorDB();
        }

        /// <summary>
        /// These members are explicit interface implementations, so they can be called only through
        /// IPelroRio_Entity_Tenor, not through an FXEntityTenor reference.
        /// </summary>
        EntityTenorDefinition[] IPelroRio_Entity_Tenor.DB_Get_Entity_Data(string strEntityName, string CSV_MappedEntities)
        {
            DataTable _Seq = null;

            try {
                _Seq = ODB.DB_Get_Entity_Data(strEntityName, CSV_MappedEntities);
                if (_Seq != null) {
                    if (_Seq.Rows.Count > 0) {
                        // ToList maps the table's rows onto EntityTenorDefinition objects. A
                        // result with no rows comes back as null, so clients must check for null,
                        // not for length zero.
                        return _Seq.ToList<EntityTenorDefinition>().ToArray();
                    }
                    return null;
                } else {
                    return null;
                }
            } catch (System.Exception Ex) {
                // GetBaseException walks down to the innermost exception, such as a database error
                // beneath a provider wrapper, and only its message reaches the client.
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        Get_Product_Data[] IPelroRio_Entity_Tenor.DB_Get_Product_Data()
        {
            DataTable _Seq = null;

            try {
                _Seq = ODB.DB_Get_Product_Data();
                if (_Seq != null) {
                    if (_Seq.Rows.Count > 0) {
                        return _Seq.ToList<Get_Product_Data>().ToArray();
                    }
                    return null;
                } else {
                    return null;
                }
            } catch (System.Exception Ex) {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        EntityTenorDefinition[] IPelroRio_Entity_Tenor.DB_Get_Tenor_Definition_Data(string I_Entity_Id, string Product_Id)
        {
            DataTable _Seq = null;

            try {
                _Seq = ODB.DB_Get_Tenor_Definition_Data(I_Entity_Id, Product_Id);
                if (_Seq != null) {
                    if (_Seq.Rows.Count > 0) {
                        return _Seq.ToList<EntityTenorDefinition>().ToArray();
                    }
                    return null;
                } else {
                    return null;
                }
            } catch (System.Exception Ex) {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        bool IPelroRio_Entity_Tenor.Is_Duplicate(string I_Entity_Id, string Tenor, string I_ProductId)
        {
            try {
                return ODB.Is_Duplicate(I_Entity_Id, Tenor, I_ProductId);
            } catch (System.Exception Ex) {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        bool IPelroRio_Entity_Tenor.DB_Insert_Tenor_Definiton(long intET_Id, int VD_Id, string ip_address, string _VD_Mem_Id, string I_ProductId)
        {
            try {
                return ODB.DB_Insert_Tenor_Definiton(intET_Id, VD_Id, ip_address, _VD_Mem_Id, I_ProductId);
            } catch (System.Exception Ex) {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }

        bool IPelroRio_Entity_Tenor.DB_Delete_Tenor_Definiton(string strUserID, string ip_address, string _VD_Mem_Id)
        {
            try {
                return ODB.DB_Delete_Tenor_Definiton(strUserID, ip_address, _VD_Mem_Id);
            } catch (System.Exception Ex) {
                throw new FaultException(Ex.GetBaseException().Message);
            }
        }
    }
}
