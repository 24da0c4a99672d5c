/*
 * Holds five booleans, one for each column of a registration table, each saying whether that
 * column exists. The class has no logic and only carries these answers over the wire.
 */
using System.Runtime.Serialization;
namespace PelroRio.DataContracts.LSS
{
    [DataContractAttribute(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioColumnExistDataOfRegistrationTable/")]
    public class PelroRioColumnExistDataOfRegistrationTable
    {

        #region " PRIVATE DATA MEMBERS "
        /// <summary>
        /// Every flag defaults to false, so a member missing from the message reads as the column
        /// being absent rather than unknown.
        /// </summary>
        private bool _AppDNETVersionColumnExists;
        private bool _AllowAppAccessColumnExists;
        private bool _AppMenuOrderColumnExists;
        private bool _AppMenuHeaderCaptionColumnExists;
        private bool _AllowAppMenuAccessColumnExists;


        #endregion

        #region " PUBLIC PROPERTIES "

        /// <summary>
        /// Property names set the element names. With no Order given, the serialiser writes these
        /// members in alphabetical order, not in declaration order.
        /// </summary>
        [DataMemberAttribute]
        public bool AppDNETVersionColumnExists { get => _AppDNETVersionColumnExists; set => _AppDNETVersionColumnExists = value; }

        [DataMemberAttribute]
        public bool AllowAppAccessColumnExists { get => _AllowAppAccessColumnExists; set => _AllowAppAccessColumnExists = value; }
        [DataMemberAttribute]
        public bool AppMenuOrderColumnExists { get => _AppMenuOrderColumnExists; set => _AppMenuOrderColumnExists = value; }
        [DataMemberAttribute]
        public bool AppMenuHeaderCaptionColumnExists { get => _AppMenuHeaderCaptionColumnExists; set => _AppMenuHeaderCaptionColumnExists = value; }
        [DataMemberAttribute]
        public bool AllowAppMenuAccessColumnExists { get => _AllowAppMenuAccessColumnExists; set => _AllowAppMenuAccessColumnExists = value; }

        #endregion
    }
}
