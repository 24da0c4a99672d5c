/*
 * Defines the three data contracts of a concurrent-license usage report. A caller sends
 * PelroRioConcurrentLicenseUsageQuery with an entity, a date range, an application type and the
 * asking user. The reply is PelroRioConcurrentLicenseUsageResponse, which holds licensee details,
 * purchased and current counts, and an array of PelroRioConcurrentLicenseUsageMonitorData peak
 * records. Each class has its own DataContract namespace, which is part of the wire identity, so
 * changing any of them breaks existing clients.
 */
using System;
using System.Runtime.Serialization;
using PelroRio.DataContracts.Enums.Com;

namespace PelroRio.DataContracts.LSS
{
    /// <summary>
    /// Unset DateTime members default to DateTime.MinValue and are still serialized, so an empty
    /// query sends a MinValue range rather than omitting it.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/01/OCT/2018/PelroRioConcurrentLicenseUsageQuery/")]
    public class PelroRioConcurrentLicenseUsageQuery
    {
        private int _LicensedEntityID;
        private DateTime _UsageFromDate;
        private DateTime _UsageToDate;
        private PelroRioApplicationType _LSSApplicationType;
        private string _LoggedInUserID;

        public PelroRioConcurrentLicenseUsageQuery() { }

        /// <summary>
        /// A DataMember without a Name uses the property name as the element name, so renaming a
        /// property here changes the contract.
        /// </summary>
        [DataMember]
        public int LicensedEntityID { get { return _LicensedEntityID; } set { _LicensedEntityID = value; } }

        [DataMember]
        public DateTime UsageFromDate { get { return _UsageFromDate; } set { _UsageFromDate = value; } }

        [DataMember]
        public DateTime UsageToDate { get { return _UsageToDate; } set { _UsageToDate = value; } }

        [DataMember]
        public PelroRioApplicationType LSSApplicationType { get { return _LSSApplicationType; } set { _LSSApplicationType = value; } }

        [DataMember]
        public string LoggedInUserID { get { return _LoggedInUserID; } set { _LoggedInUserID = value; } }
    }

    /// <summary>
    /// PurchasedLicense is a string while CurrentlyUsedLicense is a long, so comparing purchased
    /// against used needs a conversion by whoever reads the response.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/01/OCT/2018/PelroRioConcurrentLicenseUsageResponse/")]
    public class PelroRioConcurrentLicenseUsageResponse
    {
        private string _Licensee;
        private string _EntityName;
        private string _LicenseType;
        private string _PurchasedLicense;
        private long _CurrentlyUsedLicense;
        /// <summary>
        /// Null until set; a null array is written as a nil element rather than an empty array, so
        /// readers should handle both null and zero elements.
        /// </summary>
        private PelroRioConcurrentLicenseUsageMonitorData[] _DailyPeakUsageData;

        public PelroRioConcurrentLicenseUsageResponse() { }

        [DataMember]
        public string Licensee { get { return _Licensee; } set { _Licensee = value; } }

        [DataMember]
        public string EntityName { get { return _EntityName; } set { _EntityName = value; } }

        [DataMember]
        public string LicenseType { get { return _LicenseType; } set { _LicenseType = value; ; } }

        [DataMember]
        public string PurchasedLicense { get { return _PurchasedLicense; } set { _PurchasedLicense = value; } }

        [DataMember]
        public long CurrentlyUsedLicense { get { return _CurrentlyUsedLicense; } set { _CurrentlyUsedLicense = value; } }

        [DataMember]
        public PelroRioConcurrentLicenseUsageMonitorData[] DailyPeakUsageData { get { return _DailyPeakUsageData; } set { _DailyPeakUsageData = value; } }
    }

    /// <summary>
    /// Each element describes one peak reading: when it occurred, how many licenses were in use,
    /// and the user, group, IP and license group tied to it.
    /// </summary>
    [DataContract(Namespace = "http://PelroRio/DataContracts/LSS/01/OCT/2018/PelroRioConcurrentLicenseUsageMonitorData/")]
    public class PelroRioConcurrentLicenseUsageMonitorData
    {
        private DateTime _PeakUsageDateTime;
        /// <summary>
        /// A long count to match CurrentlyUsedLicense on the response.
        /// </summary>
        private long _PeakLicenseCountUsed;
        private string _PeakLoggedInUserID;
        private string _PeakLoggedInGroupID;
        private string _PeakLoggedInUserIP;
        private string _LicenseGroup;

        public PelroRioConcurrentLicenseUsageMonitorData() { }

        [DataMember]
        public DateTime PeakUsageDateTime { get { return _PeakUsageDateTime; } set { _PeakUsageDateTime = value; } }

        [DataMember]
        public long PeakLicenseCountUsed { get { return _PeakLicenseCountUsed; } set { _PeakLicenseCountUsed = value; } }

        [DataMember]
        public string PeakLoggedInUserID { get { return _PeakLoggedInUserID; } set { _PeakLoggedInUserID = value; } }

        [DataMember]
        public string PeakLoggedInGroupID { get { return _PeakLoggedInGroupID; } set { _PeakLoggedInGroupID = value; } }

        [DataMember]
        public string PeakLoggedInUserIP { get { return _PeakLoggedInUserIP; } set { _PeakLoggedInUserIP = value; } }

        [DataMember]
        public string LicenseGroup { get { return _LicenseGroup; } set { _LicenseGroup = value; } }
    }
}
