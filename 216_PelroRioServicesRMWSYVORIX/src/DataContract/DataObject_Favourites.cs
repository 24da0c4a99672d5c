/*
 * Three small, independent data contracts: a like count tied to a login, combined visit and like
 * totals, and a like/dislike marker string.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.Services.RMW_SYVORIX.DataContract
{
    [DataContract]
    public class SelfLikes
    {
        /// <summary>
        /// This is nullable, so a missing count arrives as null rather than 0.
        /// </summary>
        [DataMember]
        public Nullable<long> Number_Of_Likes { get; set; }
        [DataMember]
        public string Login_ID { get; set; }

    }

    [DataContract]
    public class VisitLikesCount
    {
        /// <summary>
        /// Both totals are plain longs, so a missing element reads as 0 and looks the same as a
        /// real zero.
        /// </summary>
        [DataMember]
        public long Total_Visits { get; set; }
    
        [DataMember]
        public long Total_Likes { get; set; }
    }

    [DataContract]
    public class Check_AlreadyLiked_NotLiked_Products
    {
        [DataMember]
        public string Like_Dislike { get; set; }
    }
}
