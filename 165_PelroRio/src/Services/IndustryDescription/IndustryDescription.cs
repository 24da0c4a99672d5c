/*
 * Serves industry description data by sending each call to a DB_IndustryDescription provider that
 * is created together with the service instance. Every provider call also receives the EXEmode
 * string unchanged. The read returns IndustryData mapped from the provider's table, or null when
 * that table is null or empty. Insert, update, delete and the duplicate check each return the
 * provider's bool unchanged. Any exception is rethrown as a FaultException carrying the innermost
 * exception's message.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.DB_Provider.IndustryDescription;
using PelroRio.DataContracts.IndustryDescription;
using System.ServiceModel;


namespace PelroRio.Services.IndustryDescription
{

    public class IndustryDescription : IFX_IndustryDescription
    {
        /// <summary>
        /// Field initializer, so each service instance gets its own provider, used by all five
        /// methods.
        /// </summary>
        DB_IndustryDescription oDBIndustryDescription = new DB_IndustryDescription();

        /// <summary>
        /// Fetches industries for EntityID in the given EXEmode; returns null, not an empty array,
        /// when the table is null or has zero rows.
        /// </summary>
        public IndustryData[] GetindustryData(string EntityID, string EXEmode)
        {
            DataTable dt = new DataTable();

            try
            {
                dt = oDBIndustryDescription.DB_GetIndustryData(EntityID, EXEmode);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<IndustryData>().ToArray();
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
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }

        }

        /// <summary>
        /// The if/else returns exactly the provider's bool, so true here means only that the
        /// provider reported success.
        /// </summary>
        public bool InsertIndustryData(IndustryData IndReq, string EXEmode)
        {
            try
            {
                if (oDBIndustryDescription.DB_InsertIndustryDescription(IndReq, EXEmode))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Same pass-through of the provider's bool as the insert, for an update of IndReq.
        /// </summary>
        public bool UpdateIndustryDescription(IndustryData IndReq, string EXEmode)
        {
            try
            {
                if (oDBIndustryDescription.DB_UpdateIndustryDescription(IndReq, EXEmode))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Deletes by code within EntityID; the result is the provider's bool unchanged.
        /// </summary>
        public bool deleteIndustryData(string code,string EntityID, string EXEmode)
        {
            try
            {
                if (oDBIndustryDescription.DB_DeleteIndustryDescription(code, EntityID,EXEmode))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }

        /// <summary>
        /// Returns true exactly when the provider's duplicate check returns true for this code and
        /// entity.
        /// </summary>
        public bool chkDuplicateIndustries (string code, string EntityID, string EXEmode)
        {
            try
            {
                if (oDBIndustryDescription.DB_chkDuplicates(code, EntityID, EXEmode))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                throw new FaultException(ex.GetBaseException().Message);
            }
        }
    }
}
