/*
 * Carries one configuration setting across the service boundary: its identifier, name, current
 * value, and who last updated it and when. Each is a string marked for data-contract
 * serialization.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace PelroRio.Services.MDICFGVW.DataContract {
    [DataContract()]
    public class CFGVIW_DB_Get_No_Of_Config_EntitySystemData
    {

		#region "Properties"

		[DataMember()]
        public string Setting_Id { get; set; }

		[DataMember()]
        public string Config_Name { get; set; }

		[DataMember()]
        public string Current_Value { get; set; }

		[DataMember()]
        public string Updated_By { get; set; }

		[DataMember()]
        public string Updated_At { get; set; }


		#endregion
		
    }
}
