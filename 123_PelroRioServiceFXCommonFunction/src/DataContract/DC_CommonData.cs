/*
 * Wraps one string, Data_Value, as the only member of a transfer object.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction.DataContract
{
    public class DC_CommonData
    {
        [DataMember(Order = 1)]
        public String Data_Value { get; set; }
    }
}
