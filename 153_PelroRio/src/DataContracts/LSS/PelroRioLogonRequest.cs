/*
 * Carries a logon attempt as a WCF message contract: the user ID and password, details about the
 * client machine, and the application type. Each value is held in a private field behind a
 * [MessageBodyMember] property. The explicit Order values fix the sequence of body elements, and
 * the attribute requires the binding to sign and encrypt the whole message.
 */
using PelroRio.DataContracts.Enums.Com;
using System.ServiceModel;

namespace PelroRio.DataContracts.LSS
{
    /// <summary>
    /// EncryptAndSign makes WCF require a binding that can sign and encrypt this message; with a
    /// binding that cannot, WCF throws instead of sending the message unprotected. WrapperNamespace
    /// sets the namespace of the wrapper element, which both sides must agree on.
    /// </summary>
    [MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioLogonRequest/", ProtectionLevel = System.Net.Security.ProtectionLevel.EncryptAndSign)]
    public class PelroRioLogonRequest
    {
        private string _InputUserID;
        private string _InputPassword;
        private string _LSSClientMachineIP;
        /// <summary>
        /// The port number has no range check; if omitted, it arrives as 0.
        /// </summary>
        private int _LSSClientPortNumber;
        private string _LSSClientMachineName;
        private string _ClientMachineOSName;
        private string _LSSApplicationStartupPath;
        /// <summary>
        /// If this field is never set, it holds the enum's zero value, whichever member that is.
        /// </summary>
        private PelroRioApplicationType _LSSApplicationType;

        public PelroRioLogonRequest()
        {

        }

        /// <summary>
        /// Order numbers 1 through 8 set the sequence of body elements on the wire. A new member
        /// needs its own Order value, and renumbering existing members changes the message layout
        /// that peers expect.
        /// </summary>
        [MessageBodyMember(Order = 1)]
        public string InputUserID
        {
            get
            {
                return _InputUserID;
            }
            set
            {
                _InputUserID = value;
            }
        }

        [MessageBodyMember(Order = 2)]
        public string InputPassword
        {
            get
            {
                return _InputPassword;
            }
            set
            {
                _InputPassword = value;
            }
        }

        [MessageBodyMember(Order = 3)]
        public string LSSClientMachineIP
        {
            get
            {
                return _LSSClientMachineIP;
            }
            set
            {
                _LSSClientMachineIP = value;
            }
        }

        [MessageBodyMember(Order = 4)]
        public int LSSClientPortNumber
        {
            get
            {
                return _LSSClientPortNumber;
            }
            set
            {
                _LSSClientPortNumber = value;
            }
        }

        [MessageBodyMember(Order = 5)]
        public string LSSClientMachineName
        {
            get
            {
                return _LSSClientMachineName;
            }
            set
            {
                _LSSClientMachineName = value;
            }
        }

        [MessageBodyMember(Order = 6)]
        public string ClientMachineOSName
        {
            get
            {
                return _ClientMachineOSName;
            }
            set
            {
                _ClientMachineOSName = value;
            }
        }

        [MessageBodyMember(Order = 7)]
        public string LSSApplicationStartupPath
        {
            get
            {
                return _LSSApplicationStartupPath;
            }
            set
            {
                _LSSApplicationStartupPath = value;
            }
        }

        [MessageBodyMember(Order = 8)]
        public PelroRioApplicationType LSSApplicationType
        {
            get
            {
                return _LSSApplicationType;
            }
            set
            {
                _LSSApplicationType = value;
            }
        }
    }
}
