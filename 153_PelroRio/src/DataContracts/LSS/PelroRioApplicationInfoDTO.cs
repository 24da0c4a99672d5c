/*
 * Describes one application as a WCF data contract. Twenty private fields are each exposed
 * unchanged through a [DataMember] property, so the serializer moves every value as it is between
 * service and client. The class holds no logic: dates, versions, limits and flags travel in
 * whatever form the filling code chose. Any value the sender leaves out reaches the reader as its
 * type default (null, 0, false or DateTime.MinValue).
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    /// <summary>
    /// Changing this Namespace string changes the XML namespace on the wire and breaks peers built
    /// against the old one. With no Order values, members are written alphabetically, from
    /// AllowAppAccess to RegisterationDate.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioApplicationInfoDTO/")]
    public class PelroRioApplicationInfoDTO
    {
        private string _AppId;
        private string _AppName;
        private string _AppPath;
        private string _AppHelp;
        /// <summary>
        /// The only DateTime member; if it is never set, it travels as DateTime.MinValue, and
        /// readers must not take that for a real registration time.
        /// </summary>
        private DateTime _RegisterationDate;
        private string _CreatedBy;
        private string _AppVersion;
        /// <summary>
        /// Unlike RegisterationDate, the expiry date is a string, so its format and parsing are
        /// left entirely to the code on each side and nothing here checks it.
        /// </summary>
        private string _AppExpiryDate;
        /// <summary>
        /// These ints have no range check: a value that is unset or omitted arrives as 0, and
        /// negative values pass through unchanged.
        /// </summary>
        private int _AppWarningDays;
        private int _AppMaxCopies;
        private string _AppPassword;
        /// <summary>
        /// The two Misc strings are given no meaning in this class; they hold whatever the filling
        /// code puts in.
        /// </summary>
        private string _AppMisc1;
        private string _AppMisc2;
        /// <summary>
        /// AppNo is a number separate from the string AppId, and this class does nothing to keep
        /// the two consistent.
        /// </summary>
        private int _AppNo;
        private string _AppDNETVersion;
        /// <summary>
        /// The two access flags are independent bools; if the sender omits one, it deserializes as
        /// false whatever the sender meant.
        /// </summary>
        private bool _AllowAppAccess;
        /// <summary>
        /// An unset menu order is 0, so records that never set it all share the same value.
        /// </summary>
        private int _AppMenuOrder;
        private bool _NeedsManualClosing;
        private string _AppMenuHeaderCaption;
        private bool _AllowAppMenuAccess;

        /// <summary>
        /// Not called when DataContractSerializer builds a received instance, so defaults placed
        /// here would not reach deserialized objects.
        /// </summary>
        public PelroRioApplicationInfoDTO()
        {

        }

        [DataMember]
        public string AppId
        {
            get
            {
                return _AppId;
            }
            set
            {
                _AppId = value;
            }
        }

        [DataMember]
        public string AppName
        {
            get
            {
                return _AppName;
            }
            set
            {
                _AppName = value;
            }
        }

        [DataMember]
        public string AppPath
        {
            get
            {
                return _AppPath;
            }
            set
            {
                _AppPath = value;
            }
        }

        [DataMember]
        public string AppHelp
        {
            get
            {
                return _AppHelp;
            }
            set
            {
                _AppHelp = value;
            }
        }

        /// <summary>
        /// The property name is the XML element name, so renaming RegisterationDate changes the
        /// wire format unless [DataMember(Name = ...)] keeps the current name.
        /// </summary>
        [DataMember]
        public DateTime RegisterationDate
        {
            get
            {
                return _RegisterationDate;
            }
            set
            {
                _RegisterationDate = value;
            }
        }

        [DataMember]
        public string CreatedBy
        {
            get
            {
                return _CreatedBy;
            }
            set
            {
                _CreatedBy = value;
            }
        }

        [DataMember]
        public string AppVersion
        {
            get
            {
                return _AppVersion;
            }
            set
            {
                _AppVersion = value;
            }
        }

        [DataMember]
        public string AppExpiryDate
        {
            get
            {
                return _AppExpiryDate;
            }
            set
            {
                _AppExpiryDate = value;
            }
        }

        [DataMember]
        public int AppWarningDays
        {
            get
            {
                return _AppWarningDays;
            }
            set
            {
                _AppWarningDays = value;
            }
        }

        [DataMember]
        public int AppMaxCopies
        {
            get
            {
                return _AppMaxCopies;
            }
            set
            {
                _AppMaxCopies = value;
            }
        }

        [DataMember]
        public string AppPassword
        {
            get
            {
                return _AppPassword;
            }
            set
            {
                _AppPassword = value;
            }
        }

        [DataMember]
        public string AppMisc1
        {
            get
            {
                return _AppMisc1;
            }
            set
            {
                _AppMisc1 = value;
            }
        }

        [DataMember]
        public string AppMisc2
        {
            get
            {
                return _AppMisc2;
            }
            set
            {
                _AppMisc2 = value;
            }
        }

        [DataMember]
        public int AppNo
        {
            get
            {
                return _AppNo;
            }
            set
            {
                _AppNo = value;
            }
        }

        [DataMember]
        public string AppDNETVersion
        {
            get
            {
                return _AppDNETVersion;
            }
            set
            {
                _AppDNETVersion = value;
            }
        }

        [DataMember]
        public bool AllowAppAccess
        {
            get
            {
                return _AllowAppAccess;
            }
            set
            {
                _AllowAppAccess = value;
            }
        }

        [DataMember]
        public int AppMenuOrder
        {
            get
            {
                return _AppMenuOrder;
            }
            set
            {
                _AppMenuOrder = value;
            }
        }

        [DataMember]
        public bool NeedsManualClosing
        {
            get
            {
                return _NeedsManualClosing;
            }
            set
            {
                _NeedsManualClosing = value;
            }
        }

        [DataMember]
        public string AppMenuHeaderCaption
        {
            get
            {
                return _AppMenuHeaderCaption;
            }
            set
            {
                _AppMenuHeaderCaption = value;
            }
        }

        [DataMember]
        public bool AllowAppMenuAccess
        {
            get
            {
                return _AllowAppMenuAccess;
            }
            set
            {
                _AllowAppMenuAccess = value;
            }
        }
    }
}
