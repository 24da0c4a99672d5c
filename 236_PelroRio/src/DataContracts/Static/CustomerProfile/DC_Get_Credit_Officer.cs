/*
 * Holds one officer row: an Int64 Officer_Id that reads 0 when absent, an Officer_Code string, and
 * the names in Eng_Name and Th_Name.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_Get_Credit_Officer
    {
        [DataMember()]
        public Int64 Officer_Id { get; set; }
        [DataMember()]
        public string Officer_Code { get; set; }
        [DataMember()]
        public string Eng_Name { get; set; }
        [DataMember()]
        public string Th_Name { get; set; }
    }
}
