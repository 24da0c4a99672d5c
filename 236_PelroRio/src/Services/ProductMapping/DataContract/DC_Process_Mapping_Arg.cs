/*
 * Carries a process configuration string, customer and user ids, a bool active flag and a server
 * date passed as a string. All five members are IsRequired.
 */
namespace PelroRio.Services.ProductMapping.DataContract
{
    using System.Runtime.Serialization;

    /// <summary>dbo.SP_Process_Mapping product mapping data contract.</summary>
    [DataContract()]
   public class DC_Process_Mapping_Arg
   {
      [DataMember(Name = "Process_Config", IsRequired = true, Order = 0)]
      public string       Process_Config {get; set;}

      [DataMember(Name = "CustomerID", IsRequired = true, Order = 1)]
      public string       CustomerID {get; set;}

      [DataMember(Name = "bCP_Active_YN", IsRequired = true, Order = 2)]
      public bool         bCP_Active_YN {get; set; }

      [DataMember(Name = "UserID", IsRequired = true, Order = 3)]
      public string       UserID {get; set;}

      /// <summary>
      /// A string, not DateTime, so its format is whatever the sender supplies and any parsing is
      /// up to its reader.
      /// </summary>
      [DataMember(Name = "GlobalServerDate", IsRequired = true, Order = 4)]
      public string GlobalServerDate {get; set;}
   }
}
