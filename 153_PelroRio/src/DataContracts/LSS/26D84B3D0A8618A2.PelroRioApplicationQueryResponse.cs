/*
 * Returns the registration details of one application: its ID, name, path, registration date, a
 * miscellaneous field, a runtime version string and a menu header caption. DataContractSerializer
 * writes members without an explicit Order alphabetically, so the element order on the wire does
 * not follow the order in this file.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{

    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/PelroRioApplicationQueryResponse/")]
    public class PelroRioApplicationQueryResponse
    {
        public PelroRioApplicationQueryResponse() { }

    #region Properties

        private string _ApplicationID;
        [DataMember()]
        public string ApplicationID
        {
            get { return _ApplicationID; }
            set { _ApplicationID = value; }
        }

        private string _ApplicationName;
        [DataMember()]
        public string ApplicationName
        {
            get { return _ApplicationName; }
            set { _ApplicationName = value; }
        }

        private string _ApplicationPath;
        [DataMember()]
        public string ApplicationPath
        {
            get { return _ApplicationPath; }
            set { _ApplicationPath = value; }
        }

        /// <summary>
        /// A DateTime value type, so an omitted value deserializes as DateTime.MinValue rather than
        /// null.
        /// </summary>
        private DateTime _RegistrationDate;
        [DataMember()]
        public DateTime RegistrationDate
        {
            get { return _RegistrationDate; }
            set { _RegistrationDate = value; }
        }

        private string _AppMisc1;
        [DataMember()]
        public string AppMisc1
        {
            get { return _AppMisc1; }
            set { _AppMisc1 = value; }
        }

        /// <summary>
        /// Stored as free text; nothing in this class checks its format.
        /// </summary>
        private string _AppDnetVersion;
        [DataMember()]
        public string AppDnetVersion
        {
            get { return _AppDnetVersion; }
            set { _AppDnetVersion = value; }
        }

        private string _ApplicationMenuHeaderCaption;
        [DataMember()]
        public string ApplicationMenuHeaderCaption
        {
            get { return _ApplicationMenuHeaderCaption; }
            set { _ApplicationMenuHeaderCaption = value; }
        }

        #endregion
    }

}
