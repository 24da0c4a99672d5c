namespace PelroRio.DataContracts.PelroRio_Mapping
{
    using System.Runtime.Serialization;

    #region Types

    /// <summary> Login RM Mapping List </summary>
    [DataContract]
    public class DC_Read_0_Login_RM_Mapping
    {
        /// <summary>Returns and Sets value of LoginID</summary>
        [DataMember(Name = "LoginID", Order = 1)]
        public string LoginID { get; set; }

    }

    #endregion
}
