/*
 * A service layer that passes each call to one DB_PuposeCode_Setup instance and converts between
 * DataTables and contract arrays. Reads map table rows with the ToList extension and give null
 * instead of an empty array. The save call turns the incoming array into a DataTable with
 * ToDataTable before handing it over. Exceptions are rethrown as FaultException with the innermost
 * message. A FaultException built from a message alone, as the data layer throws, has no inner
 * exception, so its message passes through unchanged.
 */
using PelroRio.DataContracts.PurposeCode;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using System;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.PurposeCode_Setup
{
    public class FX_PurposeCode_Setup : IFX_PurposeCode_Setup
    {
        /// <summary>
        /// Created once in the constructor and reused by every call, so the data layer's shared
        /// fields live as long as this service object.
        /// </summary>
        private DB_PuposeCode_Setup oDB;

        public FX_PurposeCode_Setup()
        {
            oDB = new DB_PuposeCode_Setup();
        }

        
        public LimitPurpose_Data[] Get_LimitPurpose()
        {
            try
            {
                DataTable addCommonges = oDB.DB_Get_LimitPurpose();
                // Null and zero-row results both come back as null, so callers must check for null
                // rather than for an empty array.
                if (addCommonges != null)
                {
                    if (addCommonges.Rows.Count > 0)
                    {
                        return (addCommonges.ToList<LimitPurpose_Data>()).ToArray();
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
            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }
        }

        public PurposeCode_Data[] Get_PurposeCodeData()
        {
            try
            {
                DataTable dt = oDB.DB_Get_PurposeCodeData();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return (dt.ToList<PurposeCode_Data>()).ToArray();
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
            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }

        }

        public Boolean Save_PuposeCodeDetails(PurposeCode_Data[] objSavedata, string UserID)
        {
            try
            {
                DataTable dtsavedetails = new DataTable();
                // The table built here must carry the column names DB_Save_PuposeCodeDetails reads
                // by name, such as Purpose_Code and Buy_sell_Purpose. The call returns true when
                // at least one row was saved.
                dtsavedetails = objSavedata.ToDataTable<PurposeCode_Data>();               
                if (oDB.DB_Save_PuposeCodeDetails(dtsavedetails, UserID))
                {
                    return (true);
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }
        }

        public bool Delete_PurposeCodeDetails(string oDeletelist)
        {
            try
            {
                // One statement covers every id in the list, so a single true or false answers for
                // all of them at once.
                if (oDB.DB_Delete_PurposeCodeDetails(oDeletelist))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new System.ServiceModel.FaultException(ex.GetBaseException().Message);
            }
        }

        public TakeupTemplate_Data[] Get_TakeupTemplate()
        {
            try
            {
                DataTable dt = oDB.Get_TakeupTemplate();
                // An empty result gives null, as in the other read methods.
                if (dt.Rows.Count > 0)
                {
                    return (dt.ToList<TakeupTemplate_Data>()).ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex) { throw new System.ServiceModel.FaultException(ex.GetBaseException().Message); }

        }
    }
}
