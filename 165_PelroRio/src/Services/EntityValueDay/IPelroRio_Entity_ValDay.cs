namespace PelroRio.Services.EntityValueDay
{
    using PelroRio.DataContracts.EntityMapping.FX;
    using System.ServiceModel;

    /// <summary>
    /// This shares operation names with IPelroRio_Entity_Tenor, so a client must pick the right
    /// endpoint, since the names alone cannot tell the two apart.
    /// </summary>
    [ServiceContract]
    public interface IPelroRio_Entity_ValDay
    {
        [OperationContract(Name = "DB_Get_Entity_Data")]
         EntityValueDays[] DB_Get_Entity_Data(string Entityname, string CSV_MappedEntities);

        [OperationContract(Name = "DB_Get_Value_Days_Data")]
         EntityValueDays[] DB_Get_Value_Days_Data(string I_Entity_Id);

        [OperationContract(Name = "Is_Duplicate")]
         bool Is_Duplicate(string I_Entity_Id, string ValDay);

        /// <summary>
        /// The member id comes before the IP address here. That is the reverse of the order in
        /// DB_Delete_ValDay.
        /// </summary>
        [OperationContract(Name = "DB_Insert_ValDay")]
         bool DB_Insert_ValDay(long intET_Id, int VD_Id, string mem_Id, string ip_address);

        [OperationContract(Name = "DB_Delete_ValDay")]
         bool DB_Delete_ValDay(string strUserID, string _VD_Mem_Id, string ip_address);
    }
}
