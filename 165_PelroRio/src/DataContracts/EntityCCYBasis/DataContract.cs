/*
 * Defines ECB, a data contract built on public fields with integer basis values and ids, and a
 * two-value Add/Edit mode enum.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.EntityCCYBasis
{
    [DataContract]
    public class ECB
    {
        [DataMember]
        public string ENTITY;
        [DataMember]
        public string CCY;
        /// <summary>
        /// These int fields hold 0 when they are not set.
        /// </summary>
        [DataMember]
        public int BASIS;
        [DataMember]
        public int LEAPYEAR_BASIS;
        [DataMember]
        public int ENTITY_ID;
        [DataMember]
        public int CCY_ID;
        [DataMember]
        public int EntCcy_Id;
   }
    
    [DataContract]
    public enum Mode
    {
        [EnumMember]
        Add,
        [EnumMember]
        Edit,
    }
}
