/*
 * Data contract for one holiday entry: a date, a currency string, a name and a type string. The
 * date is a DateTime, so any time-of-day part travels with it.
 */
using System;

namespace PelroRio.DataContracts.DealEntry.FX
{
    [System.Runtime.Serialization.DataContractAttribute]
    public class CurrencyHolidays
    {
        [System.Runtime.Serialization.DataMember]
        public DateTime HolidayDate { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string HolidayCcy { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string HolidayName { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string HolidayType { get; set; }

    }
}
