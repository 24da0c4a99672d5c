/*
 * Carries the inputs of a holiday or working-day query: entity, start date, tenor in days,
 * currency pair, and the bank currencies and option flags that go with it.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.DealEntry.FX
{
    [DataContract]
    public class HolidayReq
    {
        [DataMember]
        public long EntityID
        {
            get;
            set;
        }
        [DataMember]
        public DateTime StartDate
        {
            get;
            set;
        }
        [DataMember]
        public int TenorDays
        {
            get;
            set;
        }
        [DataMember]
        public bool CheckWorkingDays
        {
            get;
            set;
        }
        [DataMember]
        public string CcyPair
        {
            get;
            set;
        }
        [DataMember]
        public string IntermediateCcys_CSV
        {
            get;
            set;
        }
        [DataMember]
        public string BankBaseCurrency
        {
            get;
            set;
        }
        [DataMember]
        public string BankGlobalCurrency
        {
            get;
            set;
        }
        /// <summary>
        /// CheckBankGlobalCcyHoliday and UseONTNLogic are strings rather than bool, so the contract
        /// does not limit their values; sender and receiver must agree on how they are encoded.
        /// </summary>
        [DataMember]
        public string CheckBankGlobalCcyHoliday
        {
            get;
            set;
        }
        [DataMember]
        public string UseONTNLogic
        {
            get;
            set;
        }
    }
}
