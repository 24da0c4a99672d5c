/*
 * Defines a WCF data contract that carries an XML text, an array of view names and a method name,
 * serialized in that fixed member order.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.ConfigurableFIXExpressions.DataContract
{
    [DataContract]
    public class DC_ConfigurableFIXExpressions
    {
        [DataMember(Order = 1)]
        public string XML { get; set; }
        [DataMember(Order = 2)]
        public string[] Views
        {
            get;
            set;
        }
        [DataMember(Order = 3)]
        public string Method
        {
            get;
            set;
        }
    }
}
