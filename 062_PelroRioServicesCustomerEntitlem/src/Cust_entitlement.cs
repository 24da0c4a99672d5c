/*
 * Data shapes passed in and out of the customer entitlement service. There are two response shapes
 * that carry a request id, booking center, error flag and message, user id and customer codes,
 * plus an officer record and a data-contract row type for staged customer data. None of them holds
 * logic: each member is either a plain get/set over a backing field or a public field.
 */
using Microsoft.SqlServer.Server;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO.Packaging;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.PeerResolvers;
using System.ServiceModel.Security;
using System.Web.Security;
using System.Web.Script.Serialization;
using System.Xml.Serialization;

using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;




namespace PelroRio.Services.CustomerEntitlementService
{
    /// <summary>
    /// Response whose customer codes are a growable List. It matches Cust_entitlement_Single member
    /// for member except for that collection type, so code that fills one can fill the other by
    /// converting with ToList or ToArray.
    /// </summary>
    public class Cust_entitlement
    {
        public string responseID
        { get { return strresponseID; } set { strresponseID = value; } }
        public string bookingCenter
        { get { return strbookingCenter; } set { strbookingCenter = value; } }
        public bool hasError
        { get { return blnhasError; } set { blnhasError = value; } }
        /// <summary>
        /// Typed as object, so any value, including a nested structure, can be stored here, and
        /// readers must check its runtime type before use.
        /// </summary>
        public object errorMessage
        { get { return objerrorMessage; } set { objerrorMessage = value; } }
        public string userID
        { get { return struserID; } set { struserID = value; } }
        public List<string> customerCodeList
        { get { return strcustomerCodeList; } set { strcustomerCodeList = value; } }

        private string strresponseID;
        private string strbookingCenter;
        private bool blnhasError;
        private object objerrorMessage;
        private string struserID;
        private List<string> strcustomerCodeList;
    }

    /// <summary>
    /// Fixed-size array counterpart of Cust_entitlement; like the List there, the array is null
    /// until assigned.
    /// </summary>
    public class Cust_entitlement_Single
    {
        public string responseID
        { get { return strresponseID; } set { strresponseID = value; } }
        public string bookingCenter
        { get { return strbookingCenter; } set { strbookingCenter = value; } }
        public bool hasError
        { get { return blnhasError; } set { blnhasError = value; } }
        public object errorMessage
        { get { return objerrorMessage; } set { objerrorMessage = value; } }
        public string userID
        { get { return struserID; } set { struserID = value; } }
        public string[] customerCodeList
        { get { return strcustomerCodeList; } set { strcustomerCodeList = value; } }

        private string strresponseID;
        private string strbookingCenter;
        private bool blnhasError;
        private object objerrorMessage;
        private string struserID;
        private string[] strcustomerCodeList;
    }

    /// <summary>
    /// Public string fields rather than properties, with no initial values, so any field not set
    /// reads as null.
    /// </summary>
    public class Cust_entitlement_RMdata_Single
    {
        public string rmOfficerCode;
        public string rmOfficerName;
        public string rmOfficerLocation;
        public string status;
    }

    /// <summary>
    /// Only members marked DataMember take part in DataContract serialization, so a new field must
    /// carry the attribute to cross the service boundary.
    /// </summary>
    [DataContract]
    public class udtTEMPCUSTOMERDC
    {
        [DataMember]
        public double Sr_No;
        [DataMember]
        public string CIFNO;
        [DataMember]
        public string Entity;        
        [DataMember]
        public string Officer_Code;
        [DataMember]
        public string RMName;
        [DataMember]
        public string RM_Location;        
        /// <summary>
        /// The outcome fields from here on are strings, not booleans, so their values are whatever
        /// text the producer writes into them.
        /// </summary>
        [DataMember]
        public string CustomerInsertUpdate;
        [DataMember]
        public string Cust_Creation_Failed;
        [DataMember]
        public string Book_Creation_Failed;
        [DataMember]
        public string CIFnotPresent;
        [DataMember]
        public string CustomerNotPresent;
        [DataMember]
        public string CustomerAlreadyExist;
        [DataMember]
        public string RM_LOCATION_NOT_PRESENT;
        [DataMember]
        public string Login_External_ID;
    }
}
