/*
 * Implements the ITWRR_MWRR service contract as a thin pass-through layer: every operation
 * forwards its arguments unchanged to a new DB_TWRR_MWRR and returns that result as is.
 * DC_TWRR_MWRR is the data contract that the date-range query returns, holding three string values
 * per element. The class has no fields, so nothing is shared between calls, and operations may be
 * invoked in any order.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using PelroRio.NDLib.Core;
using PelroRio.SVCLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;

namespace PelroRio.Services.TWRR_MWRR
{
    /// <summary>
    /// Only members marked DataMember are serialized, so these three string properties are the
    /// whole payload a client receives for each element.
    /// </summary>
    [DataContract]
    public class DC_TWRR_MWRR
    {
        [DataMember]
        public String TWRR { get; set; }
        [DataMember]
        public String MWRR { get; set; }
        [DataMember]
        public String TWRRA { get; set; }
    }

    /// <summary>
    /// Each operation creates its own DB_TWRR_MWRR, delegates to it, and rethrows any failure as
    /// PelroRioServiceException so clients always receive a service fault.
    /// </summary>
    public class TWRR_MWRR : ITWRR_MWRR
    {
        /// <summary>
        /// Both arguments go to DB_TWRR_MWRR unchanged, and no validation or null check happens at
        /// this layer.
        /// </summary>
        public String DB_GET_TWRR(String strCustID, String strAnnYN)
        {
            DB_TWRR_MWRR objTWRRMWRR = new DB_TWRR_MWRR();
            try
            {
                return objTWRRMWRR.DB_GET_TWRR(strCustID, strAnnYN);
            }
            catch (System.Exception ex)
            {
                // Any exception, whatever its type, reaches the client as a
                // PelroRioServiceException built around the caught one.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // The finally block runs after the return value has been computed, so clearing the
                // local never alters the result or suppresses the throw above.
                objTWRRMWRR = null;
            }
        }
        public String DB_GET_MWRR(String strCustID)
        {
            DB_TWRR_MWRR objTWRRMWRR = new DB_TWRR_MWRR();
            try
            {
                return objTWRRMWRR.DB_GET_MWRR(strCustID);
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objTWRRMWRR = null;
            }
        }
        /// <summary>
        /// The bool comes straight from DB_TWRR_MWRR, and a thrown error is reported as a fault
        /// rather than turned into false.
        /// </summary>
        public bool insert_calculated_TWRRMWRR()
        {
            DB_TWRR_MWRR objTWRRMWRR = new DB_TWRR_MWRR();
            try
            {
                return objTWRRMWRR.insert_calculated_TWRRMWRR();

            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objTWRRMWRR = null;
            }
        }

        public bool insert_calculated_TWRRMWRR_Facility()
        {
            DB_TWRR_MWRR objTWRRMWRR = new DB_TWRR_MWRR();
            try
            {
                return objTWRRMWRR.insert_calculated_TWRRMWRR_Facility();

            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objTWRRMWRR = null;
            }
        }

        /// <summary>
        /// Same pattern as the other insert operations; only the DB_TWRR_MWRR method being called
        /// differs.
        /// </summary>
        public bool insert_calculated_TWRRMWRRMonthly()
        {
            DB_TWRR_MWRR objTWRRMWRR = new DB_TWRR_MWRR();
            try
            {
                return objTWRRMWRR.insert_calculated_TWRRMWRRMonthly();

            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objTWRRMWRR = null;
            }
        }

        public bool insert_calculated_TWRRMWRR_FacilityMonthly()
        {
            DB_TWRR_MWRR objTWRRMWRR = new DB_TWRR_MWRR();
            try
            {
                return objTWRRMWRR.insert_calculated_TWRRMWRR_FacilityMonthly();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objTWRRMWRR = null;
            }
        }
        public DC_TWRR_MWRR[] DB_GET_NewCallingConvention_TWRMWR(String CustomerId,String Portfolio, String FromDate, String ToDate)
        {
            DB_TWRR_MWRR objTWRRMWRR = new DB_TWRR_MWRR();
            try
            {
                // ToList forces full enumeration inside the try, so errors raised while reading a
                // lazily produced sequence are still wrapped; ToArray then gives the array type
                // that the contract declares.
                return objTWRRMWRR.DB_GET_NewCallingConvention_TWRMWR(CustomerId, Portfolio, FromDate, ToDate).ToList<DC_TWRR_MWRR>().ToArray();
            }
            catch (System.Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objTWRRMWRR = null;
            }
        }
    }
}
