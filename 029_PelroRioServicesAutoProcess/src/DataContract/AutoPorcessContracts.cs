/*
 * Declares the records the auto-process service exchanges: queue, token, process metadata,
 * executable settings and button ids, each exposed as public get/set properties marked DataMember,
 * plus an empty AutoPorcessContracts class.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.AutoProcess.DataContract
{
    public class AutoPorcessContracts
    {
    }

    /// <summary>
    /// Property names match the aliases Id and spName that getQueueDetail selects from QueueMaster.
    /// </summary>
    [DataContract]
    public class QueueDetail
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public String spName { get; set; }
    }

    /// <summary>
    /// Properties mirror the four TokenInstance columns that getTradeTokenDetails selects; unlike
    /// QueueDetail, this class and ProcessMetaData carry no DataContract attribute.
    /// </summary>
    public class TokenDetails
    {
        [DataMember]
        public long TI_ID { get; set;}
        [DataMember]
        public String TI_Name { get; set;}
        [DataMember]
        public String TI_Workflow_type { get; set;}
        [DataMember]
        public String TI_DealNo { get; set;}
    }

    public class ProcessMetaData
    {
        [DataMember]
        public long QM_ID { get; set; }
        [DataMember]
        public string QM_Name { get; set; }
        [DataMember]
        public string QM_ProcessQuery { get; set; }
        [DataMember]
        public string QM_Workflow_Type_ID { get; set; }
        [DataMember]
        public string WTM_Code { get; set; }
        [DataMember]
        public string No_Of_Tokens { get; set; }
        [DataMember]
        public long CS_ID { get; set; }
        [DataMember]
        public string CS_SPName { get; set; }
    }

    /// <summary>
    /// Holds an executable name, thirteen string properties named first through thirteen, and two
    /// further string settings.
    /// </summary>
    [DataContract]
    public class ExeParam
    {
        [DataMember]
        public string EXE_Name { get; set; }
        [DataMember]
        public string first { get; set; }
        [DataMember]
        public string second { get; set; }
        [DataMember]
        public string third { get; set; }
        [DataMember]
        public string fourth { get; set; }
        [DataMember]
        public string fifth { get; set; }
        [DataMember]
        public string sixth { get; set; }
        [DataMember]
        public string seventh { get; set; }
        [DataMember]
        public string eight { get; set; }
        [DataMember]
        public string nine { get; set; }
        [DataMember]
        public string ten { get; set; }
        [DataMember]
        public string eleven { get; set; }
        [DataMember]
        public string twelve { get; set; }
        [DataMember]
        public string thirteen { get; set; }
        [DataMember]
        public string Requires_load_Click { get; set; }
        [DataMember]
        public string WaitForExeToexit { get; set; }

    }

    /// <summary>
    /// ButtonId matches the alias getQueueBackgroundActionButtonIds gives QBA_WB_ID, kept here as a
    /// string.
    /// </summary>
    [DataContract]
    public class ButtonIds
    {
        [DataMember]
        public string ButtonId { get; set; }
    }
}
