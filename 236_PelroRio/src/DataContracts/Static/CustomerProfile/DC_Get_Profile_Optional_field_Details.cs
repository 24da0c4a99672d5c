/*
 * Carries up to ten optional document entries as fixed numbered pairs, each a Doc_Type_Id_n with
 * its Doc_Type_No_n, rather than as a list. Unused slots stay null, and there is no slot for an
 * eleventh entry.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerProfile
{
    [DataContract()]
    public class DC_Get_Profile_Optional_field_Details
    {
        /// <summary>
        /// An Id and its No belong together only by their shared number, so code that fills or
        /// reads slots must use the same n for both.
        /// </summary>
        [DataMember()]
        public String Doc_Type_Id_1 { get; set; }
        [DataMember()]
        public String Doc_Type_No_1 { get; set; }
        [DataMember()]
        public String Doc_Type_Id_2 { get; set; }
        [DataMember()]
        public String Doc_Type_No_2 { get; set; }
        [DataMember()]
        public String Doc_Type_Id_3 { get; set; }
        [DataMember()]
        public String Doc_Type_No_3 { get; set; }
        [DataMember()]
        public String Doc_Type_Id_4 { get; set; }
        [DataMember()]
        public String Doc_Type_No_4 { get; set; }
        [DataMember()]
        public String Doc_Type_Id_5 { get; set; }
        [DataMember()]
        public String Doc_Type_No_5 { get; set; }
        [DataMember()]
        public String Doc_Type_Id_6 { get; set; }
        [DataMember()]
        public String Doc_Type_No_6 { get; set; }
        [DataMember()]
        public String Doc_Type_Id_7 { get; set; }
        [DataMember()]
        public String Doc_Type_No_7 { get; set; }
        [DataMember()]
        public String Doc_Type_Id_8 { get; set; }
        [DataMember()]
        public String Doc_Type_No_8 { get; set; }
        [DataMember()]
        public String Doc_Type_Id_9 { get; set; }
        [DataMember()]
        public String Doc_Type_No_9 { get; set; }
        /// <summary>
        /// On the wire, alphabetical ordering writes Doc_Type_Id_10 between Doc_Type_Id_1 and
        /// Doc_Type_Id_2.
        /// </summary>
        [DataMember()]
        public String Doc_Type_Id_10 { get; set; }
        [DataMember()]
        public String Doc_Type_No_10 { get; set; }
    }
}
