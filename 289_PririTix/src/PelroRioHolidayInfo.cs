/*
 * Holds the result of a holiday lookup as four string fields, exposed through data-contract
 * properties so the object can be serialized. The date code fills it in and then reads HolidayYN,
 * where "Y" marks a holiday.
 */
using System;
using System.Runtime.Serialization;


[DataContract(Name = "PelroRioHolidayInfo")]
    public class PelroRioHolidayInfo : Object
    {
        #region private variables
        private string _HolidayYN;
        

        private string _HolidayName;
        

        private string _HolidayCcy;
       

        private string _YES_No;
        
        #endregion

        #region Properties
        /// <summary>
        /// CheckHoliday sets this to "N" before any lookup. Only the exact string "Y" is treated as
        /// a holiday, so any other value counts as a working day.
        /// </summary>
        [DataMember]
        public string HolidayYN
        {
            get { return this._HolidayYN; }

            set { _HolidayYN = value; }
        }
        [DataMember]
        public string HolidayName
        {
            get { return this._HolidayName; }

            set { _HolidayName = value; }
        }
        [DataMember]
        public string HolidayCcy
        {
            get { return this._HolidayCcy; }

            set { _HolidayCcy = value; }
        }
        [DataMember]
        public string YES_No
        {
            get { return this._YES_No; }

            set { _YES_No = value; }
        }
        #endregion
        
    }
