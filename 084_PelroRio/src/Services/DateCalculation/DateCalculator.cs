/*
 * Serves date calculation by handing a HolidayReq to GlobalCommonMethods.GetCalculatedDate and
 * returning the HolidayInfo it produces, wrapping any exception in PelroRioServiceException.
 */
namespace PelroRio.Services.DateCalculation
{
    using PelroRio.Services.GlobalCommonMethods;

    using System;
    using PelroRio.Services.DealEntry.FX;
    using PelroRio.SVCLib.Core.Com;

    public class DateCalculator : IDateCalculator
    {
        #region //// DECLARE ////
        private GlobalCommonMethods GM;

        #endregion

        #region //// FUNCTION ////
        /// <summary>
        /// Object Creation
        /// </summary>
        public DateCalculator()
        {
            // One GlobalCommonMethods instance is created per calculator and reused for every
            // CalculateDate call.
            GM = new GlobalCommonMethods();
        }

        public HolidayInfo CalculateDate(HolidayReq HolidayReq)
        {
            try
            {
                HolidayInfo OutHolidayInfo = null;

                OutHolidayInfo = GM.GetCalculatedDate(HolidayReq);

                return OutHolidayInfo;
            }
            catch (Exception Ex)
            {
                throw new PelroRioServiceException(Ex);
            }
        }
        #endregion
    }
}
