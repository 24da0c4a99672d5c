/*
 * Carries one record that ties a login to a group as a WCF data contract. DataContractSerializer
 * writes and reads it through nine [DataMember] properties, and each property passes its value
 * straight to or from a private field. No property checks, converts or links values, so every rule
 * about them lives in the code that fills or reads the record.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.LSS
{
    /// <summary>
    /// The Namespace string becomes the XML namespace of the serialized record, so client and
    /// service must use the same string; editing it breaks messages with peers built against the
    /// old one. With no Order values, the members are written in alphabetical order, from
    /// CSVOfMappedEntityIDs first to PreviousLogoutTime last.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/09/SEP/2015/ExternalLoginToPelroRioGroupMap/")]
    public class ExternalLoginToPelroRioGroupMap
    {
        private string _LoginID;
        private string _GroupID;
        private string _LoginRole;
        /// <summary>
        /// These are value types, so if the sender omits them they arrive as DateTime.MinValue
        /// rather than null.
        /// </summary>
        private DateTime _PreviousLoginTime;
        private DateTime _PreviousLogoutTime;
        /// <summary>
        /// Holds all the mapped entity IDs in one string, while HomeEntityID is a single int;
        /// nothing here splits, parses or checks this string.
        /// </summary>
        private string _CSVOfMappedEntityIDs;
        private int _HomeEntityID;
        private string _HomeEntityName;
        private string _ExternalUserID;

        /// <summary>
        /// DataContractSerializer creates received instances without running this constructor, so
        /// any setup added here applies only to objects built in code.
        /// </summary>
        public ExternalLoginToPelroRioGroupMap()
        {

        }

        [DataMember]
        public string LoginID
        {
            get
            {
                return _LoginID;
            }
            set
            {
                _LoginID = value;
            }
        }

        [DataMember]
        public string GroupID
        {
            get
            {
                return _GroupID;
            }
            set
            {
                _GroupID = value;
            }
        }

        [DataMember]
        public string LoginRole
        {
            get
            {
                return _LoginRole;
            }
            set
            {
                _LoginRole = value;
            }
        }

        [DataMember]
        public DateTime PreviousLoginTime
        {
            get
            {
                return _PreviousLoginTime;
            }
            set
            {
                _PreviousLoginTime = value;
            }
        }

        [DataMember]
        public DateTime PreviousLogoutTime
        {
            get
            {
                return _PreviousLogoutTime;
            }
            set
            {
                _PreviousLogoutTime = value;
            }
        }

        [DataMember]
        public string CSVOfMappedEntityIDs
        {
            get
            {
                return _CSVOfMappedEntityIDs;
            }
            set
            {
                _CSVOfMappedEntityIDs = value;
            }
        }

        [DataMember]
        public int HomeEntityID
        {
            get
            {
                return _HomeEntityID;
            }
            set
            {
                _HomeEntityID = value;
            }
        }

        [DataMember]
        public string HomeEntityName
        {
            get
            {
                return _HomeEntityName;
            }
            set
            {
                _HomeEntityName = value;
            }
        }

        [DataMember]
        public string ExternalUserID
        {
            get
            {
                return _ExternalUserID;
            }
            set
            {
                _ExternalUserID = value;
            }
        }
    }
}
