/*
 * Describes one column of a customer grid mapping: its id, display and field names, type, five
 * _Clmn values, mandatory, read-only, visible and active flags, sequence and width, default value,
 * format, copy options, audit fields and spare Misc and Feature slots. Only UCGM_Id (long) and the
 * column sequence and width (int) are numeric; every other value, including the created and
 * updated times, is a string. No DataContract attribute is applied, so the serializer treats the
 * type as plain and picks its public read/write properties rather than the DataMember markers.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    public class UCP_Customer_Grid_Mapping
    {

        /// <summary>
        /// The id is a long, so an unset id serializes as 0; nothing distinguishes a missing id
        /// from a zero one.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long UCGM_Id
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Display_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Type
        {
            get;
            set;
        }
        /// <summary>
        /// The five _Clmn members are independent strings; this type neither requires nor links
        /// them, so any subset may be null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_NoteDeal_Clmn
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_NoteMaster_Clmn
        {
            get;
            set;
        }
        /// <summary>
        /// Mandatory, read-only, active and visible states are kept as strings rather than bool, so
        /// the type accepts any text or null; interpreting them is left to callers.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_MandatoryYN
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_ReadOnlyYN
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Cpy_UDF_Field
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Active_YN
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_ColumnType
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Misc2
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Misc3
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Misc4
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Misc5
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_CreatedBy
        {
            get;
            set;
        }
        /// <summary>
        /// Created and updated times are strings here, so no date format is enforced and no
        /// DateTime default applies.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_CreatedAt
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_VisibleYN
        {
            get;
            set;
        }
        /// <summary>
        /// The prefix is UCG_ rather than UCGM_; the property name is the serialized name, so
        /// matching code must use it exactly as spelled.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCG_Grid_Type
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Sourcing_Link
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Field_Name
        {
            get;
            set;
        }
        /// <summary>
        /// This is an int with no bounds check; an unset sequence serializes as 0, and duplicates
        /// across columns are not prevented here.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UCGM_Column_Sequence
        {
            get;
            set;
        }
        /// <summary>
        /// Width is also an int that defaults to 0 when not set, and negative values are accepted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int UCGM_Column_Width
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Default_value
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Template_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_NoteOrders_Clmn
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_NoteAccount_Clmn
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_NoteDealsMisc_Clmn
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Feature1
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Feature2
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_DealDetailsFieldProperties
        {
            get;
            set;
        }
        /// <summary>
        /// DDVisibility, DDMandatory and DDReadOnly have no UCGM_ prefix and sit beside
        /// UCGM_VisibleYN, UCGM_MandatoryYN and UCGM_ReadOnlyYN; this type keeps the two sets
        /// independent and never syncs them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DDVisibility
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DDMandatory
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DDReadOnly
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_UpdatedAt
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_UpdatedBy
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Format
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_Free_Format_Tag
        {
            get;
            set;
        }
        /// <summary>
        /// Keep the spelling as is: the property name is the serialized name, and any change alters
        /// the element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_OperationsLikeNotinal
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_CopyForUnwind
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_CopyForAddOn
        {
            get;
            set;
        }
        /// <summary>
        /// Like the other flags, this is carried as a string with no restriction on its value.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UCGM_FLAG_CSV
        {
            get;
            set;
        }
    }
}
