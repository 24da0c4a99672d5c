/*
 * Groups the parameters of an interface request: application, template, product, home entity, a
 * string of mapped entity IDs, interface type, optional deal numbers and several option flags held
 * as short letter codes. DataContractSerializer writes members by their Order values, 1 through
 * 12. The first six are IsRequired, so deserializing input that lacks any of them fails, while the
 * last six may be absent.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace PelroRio.Services.InterfaceFX.DataContracts
{
    [DataContract(Namespace = "http://PelroRio.com/DataContracts/InterfaceParams")]
    public class InterfaceParams
    {

        // -- This is changed from App_ID to App_UID for the IFX upgrade  -- 30-03-2023 
        [DataMember(Order = 1, EmitDefaultValue = true, IsRequired = true, Name = "App_ID")]      // App_UID to App_ID 
        public string App_UID { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = true, IsRequired = true, Name = "Template_Code")]
        public string Template_Code { get; set; }

        [DataMember(Order = 3, EmitDefaultValue = true, IsRequired = true, Name = "Product_Code")]
        public string Product_Code { get; set; }

        /// <summary>
        /// Being an int with EmitDefaultValue true, a zero entity ID is still written out rather
        /// than omitted.
        /// </summary>
        [DataMember(Order = 4, EmitDefaultValue = true, IsRequired = true, Name = "Home_Entity_ID")]
        public int Home_Entity_ID { get; set; }

        [DataMember(Order = 5, EmitDefaultValue = true, IsRequired = true, Name = "CSVMappedEntityIDs")]
        public string CSVMappedEntityIDs { get; set; }

        [DataMember(Order = 6, EmitDefaultValue = true, IsRequired = true, Name = "InterfaceType")]
        public string InterfaceType { get; set; } //D-Document Generation , C-Confirmation 		 

        /// <summary>
        /// EmitDefaultValue false leaves a null list out of the output entirely; an empty list is
        /// not the default value, so it is still written.
        /// </summary>
        [DataMember(Order = 7, EmitDefaultValue = false, IsRequired = false, Name = "Deal_No")]
        public List<string> Deal_No { get; set; }

        [DataMember(Order = 8, EmitDefaultValue = true, IsRequired = false, Name = "Export_Pending_Flag")]
        public string Export_Pending_Flag { get; set; }

        [DataMember(Order = 9, EmitDefaultValue = true, IsRequired = false, Name = "Event_Code")]
        public string Event_Code { get; set; }

        [DataMember(Order = 10, EmitDefaultValue = true, IsRequired = false, Name = "Documnet_Generation_Type")]
        public string Documnet_Generation_Type { get; set; }   // E- Email, U - Upload , M -Mannual 

        [DataMember(Order = 11, EmitDefaultValue = true, IsRequired = false, Name = "Interval")]
        public string Interval { get; set; }   // M-Morning, A-Afternoon , E-Evening

        [DataMember(Order = 12, EmitDefaultValue = true, IsRequired = false, Name = "Interface_Method")]
        public string Interface_Method { get; set; }   // T- Train , W - Live  (trn,LIVE)


    }//end of class InterfaceParams

}
