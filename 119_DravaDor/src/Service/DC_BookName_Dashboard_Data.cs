/*
 * Data contract carrying a single BookName string, given Order 1.
 */
using System.Runtime.Serialization;

namespace DravaDor.Service
{
    [DataContract]
    public class DC_BookName_Dashboard_Data
    {
        [DataMember(Order = 1)]
        public string BookName { get; set; }
    }
}
