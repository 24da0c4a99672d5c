/*
 * ReadFieldDetails groups field, custom tab, grid, dropdown and basket column data into one
 * response, and Dropdowns is the fieldname and value pair used as the element of its Dropdowns
 * array.
 */
using System.Runtime.Serialization;
using PelroRio.Service.BasketEntry.DataContracts;
namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class ReadFieldDetails
    {
        [DataMember(Order = 1, IsRequired = true)]
        public FieldDetails[] UDFFields { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public FieldDetails[] CustomTab { get; set; }

        /// <summary>
        /// CustGrid is a jagged array: each outer element is its own array of
        /// CustGridDynamicColumnDetails, and inner arrays can differ in length, for example one
        /// with two columns next to one with one.
        /// </summary>
        [DataMember(Order = 3, IsRequired = true)]
        public CustGridDynamicColumnDetails[][] CustGrid { get; set; }

      

        /// <summary>
        /// The property has the same name as the Dropdowns class, which is its element type, so
        /// each entry is one fieldname and value pair.
        /// </summary>
        [DataMember(Order = 4, IsRequired = true)]
        public Dropdowns[] Dropdowns { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public BasketEntryUIColumns[] oBaksetArray { get; set; }
    }
   [DataContract]
    public class Dropdowns
    {
        [DataMember(Order=1, IsRequired = true)]
        
        public string fieldname { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string value { get; set; }

    
    }
}
