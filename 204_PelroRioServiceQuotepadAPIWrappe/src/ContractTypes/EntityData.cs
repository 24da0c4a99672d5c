/*
 * Carries one entity's numeric ID and name as an XML contract type in the shared data-contract
 * namespace, so serialized elements must match that schema by property name.
 */
using System;
using System.Xml.Serialization;

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes
{
   [Serializable]
   [XmlType(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
   [XmlRoot(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable = true)]
    public class EntityData
    {
       // Properties
       public int Entity_ID { get; set; }

       [XmlElement(IsNullable = true)]
       public string Entity_Name { get; set; }
    }
}
