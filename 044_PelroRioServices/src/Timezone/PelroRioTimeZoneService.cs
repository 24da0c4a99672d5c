/*
 * Fills a new PelroRioTimeZoneInfo with an entity's business date and date-time. It passes both as
 * strings to PelroRioBusinessDate.GetBusinessDate and parses what that call writes back. Failures
 * are rethrown as PelroRioServiceException with the DISKFILE destination.
 */
using System;
using System.Web;
using PelroRio.DataContracts.Timezone;
using PelroRio.SVCLib.Core.Timezone;
using PelroRio.SVCLib.Core.Com;

namespace PelroRio.Services.Timezone
{
    public class PelroRioTimeZoneService : IPelroRioTimeZoneService
    {
        public PelroRioTimeZoneInfo GetBusinessDate(int EntityID)
        {
            try
            {
                PelroRioTimeZoneInfo TimezoneInfo = new PelroRioTimeZoneInfo();
                // The ref parameters are strings, so the object's current dates are turned into
                // text first; these are the values GetBusinessDate receives.
                string BusinessDateStr = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(TimezoneInfo.BusinessDate);
                string BusinessDateTimeStr = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(TimezoneInfo.BusinessDateTime);

                PelroRioBusinessDate.GetBusinessDate(EntityID, ref BusinessDateStr, ref BusinessDateTimeStr);
                // Conversions.ToDate throws on text it cannot read as a date, and the catch below
                // wraps that error.
                TimezoneInfo.BusinessDateTime = Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(BusinessDateTimeStr);
                TimezoneInfo.BusinessDate = Microsoft.VisualBasic.CompilerServices.Conversions.ToDate(BusinessDateStr);
                return TimezoneInfo;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex, LogDestination.DISKFILE);
            }
        }
    }
}
