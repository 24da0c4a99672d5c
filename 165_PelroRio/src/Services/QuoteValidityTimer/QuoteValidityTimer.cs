/*
 * Manages quote validity timer settings by sending each call to a DB_QuoteValidityTimer provider
 * that is created with the service instance. The read side returns timer rows for an entity and
 * channel, and separately the list of FX product codes. Both reads return null rather than an
 * empty array when the provider's table is null or has no rows. Insert, update, delete and the
 * duplicate check each take a whole QuoteValidityTimerData and return the provider's bool. Every
 * method converts any exception into a FaultException carrying the innermost exception's message.
 */
using System;
using System.Data;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.DB_Provider.QuoteValidityTimer;
using PelroRio.DataContracts.QuoteValidityTimer;
using System.ServiceModel;




namespace PelroRio.Services.QuoteValidityTimer
{
    public class QuoteValidityTimer : IFXQuoteValidityTimer
    {
        /// <summary>
        /// Single provider per service instance, shared by all six methods.
        /// </summary>
        DB_QuoteValidityTimer oDBQuotevalidityTimer = new DB_QuoteValidityTimer();

        /// <summary>
        /// Filters timer rows by EntityID and Channel in the provider. A null table or zero rows
        /// give null, so callers must check for null before iterating.
        /// </summary>
        public QuoteValidityTimerData[] GetQuoteValidityTimerData(string EntityID, string Channel)
        {
            try
            {
                DataTable dt = new DataTable();

                dt = oDBQuotevalidityTimer.DB_GetQuoteTimerData(EntityID, Channel);
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<QuoteValidityTimerData>().ToArray();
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
        /// Returns the FX product codes mapped to FXProducts, with the same null-on-empty rule as
        /// the timer read.
        /// </summary>
        public FXProducts[] getFXProductCode()
        {
            try
            {
                DataTable dt = new DataTable();
                dt = oDBQuotevalidityTimer.DB_GetFxProductCode();
                if (dt != null)
                {
                    if (dt.Rows.Count > 0)
                    {
                        return dt.ToList<FXProducts>().ToArray();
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
        /// Hands the whole record to the provider; the if/else yields exactly the provider's bool.
        /// </summary>
        public bool InsertQuotValidityTimerData(QuoteValidityTimerData QVTData)
        {
            try
            {
                if (oDBQuotevalidityTimer.DB_insertQuoteValidityTimer(QVTData))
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
        /// Update counterpart of the insert, with the same bool pass-through and fault wrapping.
        /// </summary>
        public bool UpdateQuotValidityTimerData(QuoteValidityTimerData QVTData)
        {
            try
            {
                if (oDBQuotevalidityTimer.DB_UpdateQuoteValidityTimer(QVTData))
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
        /// Deletes based on the whole QVTData record rather than a key argument, returning the
        /// provider's bool.
        /// </summary>
        public bool DeleteQuoteValidityTime(QuoteValidityTimerData QVTData)
        {
            try
            {
                if (oDBQuotevalidityTimer.DB_DeleteQuoteValidityTime(QVTData))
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
        /// Returns true exactly when the provider's duplicate check returns true for this record.
        /// </summary>
        public bool chkDuplicateQuoteValidityTime(QuoteValidityTimerData QVTData)
        {
            try
            {
                if (oDBQuotevalidityTimer.DB_chkDuplicateQuoteValidityTime(QVTData))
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
