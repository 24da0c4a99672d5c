namespace PelroRio.Services.ScheduleService
{
    /**<MonthName> - Define the Months*/
    public enum MonthName
    {
        /// <summary>
        /// Quarterly futures months.
        /// </summary>
        March = 3, Jun = 6, Sep = 9, Dec = 12
    }
    /**<IsHoliday> - Define the 
     * 0 - "Not Holiday"
     * 1 - "Holiday"*/
    public enum IsHoliday
    {
        /// <summary>
        /// Holiday is 1.
        /// </summary>
        NoHoliday = 0, Holiday
    }
}
