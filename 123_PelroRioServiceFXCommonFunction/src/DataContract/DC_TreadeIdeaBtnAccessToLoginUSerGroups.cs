/*
 * Carries a single string, Data_Value; its shape matches DC_CommonData, but it is a separate type.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Service.FXCommonFunction.DataContract
{
    public class DC_TreadeIdeaBtnAccessToLoginUSerGroups
    {
        [DataMember(Order = 1)]
        public String Data_Value { get; set; }
    }
}
