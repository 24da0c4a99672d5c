/*
 * Holds the first three pairs of Natural_Sort_Key and Sort_Key_AscDsc values. The workflow-code
 * master contracts use the same names and continue the series up to nine.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Service.MPG_Master
{
    public class DC_SortKeys
    {
        [DataMember]
        public string Natural_Sort_Key1
        { get; set; }

        [DataMember]
        public string Sort_Key_AscDsc1
        { get; set; }

        [DataMember]
        public string Natural_Sort_Key2
        { get; set; }

        [DataMember]
        public string Sort_Key_AscDsc2
        { get; set; }

        [DataMember]
        public string Natural_Sort_Key3
        { get; set; }

        [DataMember]
        public string Sort_Key_AscDsc3
        { get; set; }
    }
}
