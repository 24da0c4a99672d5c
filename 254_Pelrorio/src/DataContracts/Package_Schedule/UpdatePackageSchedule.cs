/*
 * Carries an edit to one package schedule row: rule id and description, period, start, end and
 * settlement dates, and a business-day count. No member is IsRequired, so omitted elements keep
 * default values.
 */
using System;
using System.Runtime.Serialization;
using System.Web;

namespace PelroRio.DataContracts.Package_Schedule
{
    [DataContract]
    public class UpdatePackageSchedule
    {
        [DataMember(Order = 1)]
        public long Rule_Id { set; get; }
        [DataMember(Order = 2)]
        public string Rule_Description { set; get; }
         /// <summary>
         /// Period is a string here, while PackageSchedule carries it as a long.
         /// </summary>
         [DataMember(Order = 3)]
        public string Period { set; get; }
         [DataMember(Order = 4)]
        public DateTime Period_Start_Date { set; get; }
         [DataMember(Order = 5)]
        public DateTime Period_End_Date { set; get; }
         [DataMember(Order = 6)]
        public DateTime Settlement_Date { set; get; }
         [DataMember(Order = 7)]
        public string No_of_Bussiness_Days { set; get; }
    }
}
