/*
 * Holds one audit record of thirteen serialized values: an int ID, two DateTime stamps (CreatedAt
 * and SessionTime) and ten strings covering user, object, key, session, database, application and
 * login details. Each property only passes through to its private field, so the class does no
 * validation or conversion. With no Order on any DataMember, the serializer writes members in
 * alphabetical name order rather than declaration order.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContract.LSS.Reports
{
    [DataContract]
    public class AuditReport
    {
        #region Fields

        /// <summary>
        /// An unset ID stays 0, so a real ID of 0 looks the same as a missing one.
        /// </summary>
        private int _ID;
        private string _User;
        /// <summary>
        /// CreatedAt and SessionTime are non-nullable DateTime fields, so an unset date is still
        /// emitted, as DateTime.MinValue, and is never omitted.
        /// </summary>
        private DateTime _CreatedAt;
        private string _ObjectName;
        private string _KeyValue;
        private DateTime _SessionTime;
        /// <summary>
        /// SessionIP, SessionOS and the strings after them are free text; nothing here checks their
        /// format, and they may be null.
        /// </summary>
        private string _SessionIP;
        private string _SessionOS;
        private string _DatabaseType;
        private string _AppMode;
        private string _AppPath;
        private string _LoginName;
        private string _GroupID;

        #endregion

        #region Properties
        
        /// <summary>
        /// Serialized order runs AppMode, AppPath, CreatedAt, DatabaseType, GroupID, ID, KeyValue,
        /// LoginName, ObjectName, SessionIP, SessionOS, SessionTime, User, so adding a member moves
        /// it into that sequence.
        /// </summary>
        [DataMember]
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        [DataMember]
        public string User
        {
            get { return _User; }
            set { _User = value; }
        }
        [DataMember]
        public DateTime CreatedAt
        {
            get { return _CreatedAt; }
            set { _CreatedAt = value; }
        }
        [DataMember]
        public string ObjectName
        {
            get { return _ObjectName; }
            set { _ObjectName = value; }
        }
        [DataMember]
        public string KeyValue
        {
            get { return _KeyValue; }
            set { _KeyValue = value; }
        }
        [DataMember]
        public DateTime SessionTime
        {
            get { return _SessionTime; }
            set { _SessionTime = value; }
        }
        [DataMember]
        public string SessionIP
        {
            get { return _SessionIP; }
            set { _SessionIP = value; }
        }
        [DataMember]
        public string SessionOS
        {
            get { return _SessionOS; }
            set { _SessionOS = value; }
        }
        [DataMember]
        public string DatabaseType
        {
            get { return _DatabaseType; }
            set { _DatabaseType = value; }
        }
        [DataMember]
        public string AppMode
        {
            get { return _AppMode; }
            set { _AppMode = value; }
        }
        [DataMember]
        public string AppPath
        {
            get { return _AppPath; }
            set { _AppPath = value; }
        }
        [DataMember]
        public string LoginName
        {
            get { return _LoginName; }
            set { _LoginName = value; }
        }
        [DataMember]
        public string GroupID
        {
            get { return _GroupID; }
            set { _GroupID = value; }
        }
        #endregion
    }
}
