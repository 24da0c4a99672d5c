/*
 * Exposes task schedule records through a service contract: Fill_TaskScheduleDTO carries one
 * schedule row with every column held as a string, and PelroRioTaskSchedule answers the
 * IPelroRioTaskSchedule operations. Each operation passes its arguments unchanged to one shared
 * clsTaskScheduleDB instance and returns that object's result. No validation or conversion happens
 * here, so any rules on the values live in the storage class.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using SVCCommon = PelroRio.SVCLib.Core.Com;
using PelroRio.Services.TaskSchedule.ServiceContract;
using PelroRio.Services.TaskSchedule.DB_Provider;

namespace PelroRio.Services.TaskSchedule
{
    #region FillTaskScheduleDTO
    /// <summary>
    /// The namespace and member names form the serialized contract, so clients built against it
    /// must use the same namespace. Every member is IsRequired, so a message missing any of them
    /// fails deserialization.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/GetColumns/")]
    public class Fill_TaskScheduleDTO
    {
        /// <summary>
        /// Explicit Name values keep the serialized element name fixed even if the property is
        /// renamed. Order values set the element sequence in the serialized message.
        /// </summary>
        [DataMember(Name = "Sr_No", IsRequired = true, Order = 1)]
        public string Sr_No { get; set; }

        [DataMember(Name = "click", IsRequired = true, Order = 2)]
        public string click { get; set; }

        [DataMember(Name = "Task_Id", IsRequired = true, Order = 3)]
        public string Task_Id { get; set; }

        /// <summary>
        /// Members without Name are serialized under their property name, so renaming one of these
        /// properties changes the contract.
        /// </summary>
        [DataMember(IsRequired = true, Order = 4)]
        public string Task_Name { get; set; }

        [DataMember(IsRequired = true, Order = 5)]
        public string Source_Exe_Path { get; set; }

        [DataMember(IsRequired = true, Order = 6)]
        public string Start_Time { get; set; }

        [DataMember(IsRequired = true, Order = 7)]
        public string End_Time { get; set; }

        [DataMember(IsRequired = true, Order = 8)]
        public string WeekMask { get; set; }

        [DataMember(IsRequired = true, Order = 9)]
        public string Frequency_Seconds { get; set; }

        [DataMember(IsRequired = true, Order = 10)]
        public string Maximum_Instances { get; set; }

        [DataMember(IsRequired = true, Order = 11)]
        public string Force_Restart_YN { get; set; }

        [DataMember(IsRequired = true, Order = 12)]
        public string Force_Kill_YN { get; set; }

        [DataMember(IsRequired = true, Order = 13)]
        public string EOD_Kill_YN { get; set; }

        [DataMember(IsRequired = true, Order = 14)]
        public string Target_Exe_Path { get; set; }

        [DataMember(IsRequired = true, Order = 15)]
        public string Command_Line_Parameters { get; set; }

        [DataMember(IsRequired = true, Order = 16)]
        public string Created_By { get; set; }

        [DataMember(IsRequired = true, Order = 17)]
        public string Created_At { get; set; }
    }
    #endregion

    /// <summary>
    /// Each operation forwards to the storage class and wraps any exception in a
    /// PelroRioServiceException, so callers see a service fault instead of a raw storage error.
    /// </summary>
    public class PelroRioTaskSchedule : IPelroRioTaskSchedule
    {
        /// <summary>
        /// Created along with the service object and used by every operation of that instance.
        /// </summary>
        clsTaskScheduleDB objclsTskSch = new clsTaskScheduleDB();

        #region TaskSchedule
        /// <summary>
        /// Explicit interface implementation, so this is callable only through
        /// IPelroRioTaskSchedule, unlike the public methods below.
        /// </summary>
        Fill_TaskScheduleDTO[] IPelroRioTaskSchedule.FillTaskSchedule()
        {
            try { return this.objclsTskSch.DBFill_TaskSchedule(); }
            catch (Exception ex) { throw new SVCCommon.PelroRioServiceException(ex); }
        }
        /// <summary>
        /// Also explicit, like FillTaskSchedule. It returns the storage layer's array for the given
        /// name rather than a bool, so callers inspect the rows themselves.
        /// </summary>
        Fill_TaskScheduleDTO[] IPelroRioTaskSchedule.DB_Chk_Task_Name_Exists(string strTaskName)
        {
            try { return this.objclsTskSch.DB_Chk_Task_Name_Exists(strTaskName); }
            catch (Exception ex) { throw new SVCCommon.PelroRioServiceException(ex); }
        }
        /// <summary>
        /// DBFlag is passed through as given; only the storage method decides what it selects.
        /// </summary>
        public bool InserTaskSchedule(Fill_TaskScheduleDTO[] arrayobj, string DBFlag)
        {
            try { return this.objclsTskSch.DBInserTaskSchedule(arrayobj, DBFlag); }
            catch (Exception ex) { throw new SVCCommon.PelroRioServiceException(ex); }
        }
        public bool DeleteTaskSchedule(string ITaskId)
        {
            try { return this.objclsTskSch.DBDeleteTaskSchedule(ITaskId); }
            catch (Exception ex) { throw new SVCCommon.PelroRioServiceException(ex); }
        }
        public bool UpdateTaskSchedule(Fill_TaskScheduleDTO[] arrayobj)
        {
            try { return this.objclsTskSch.DBUpdateTaskSchedule(arrayobj); }
            catch (Exception ex) { throw new SVCCommon.PelroRioServiceException(ex); }
        }
        /// <summary>
        /// Both the name and Id go to storage unchanged. Unlike DB_Chk_Task_Name_Exists, this gives
        /// a single bool.
        /// </summary>
        public bool CheckDuplicate(string strTaskName,string Id)
        {
            try { return this.objclsTskSch.CheckDuplicate(strTaskName,Id); }
            catch (Exception ex) { throw new SVCCommon.PelroRioServiceException(ex); }
        }
        #endregion
    }
}
