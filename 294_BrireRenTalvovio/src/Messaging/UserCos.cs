namespace BrireRen.Talvovio.Messaging
{
    /// <summary>
    /// 76.1.3.3/V8.24.2 (TALVOVIO_COS_1, TALVOVIO_COS_2, TALVOVIO_COS_3)
    /// </summary>
    public enum UserCos
    {
        /// <summary>
        /// Values are implicit, zero-based and in order, so Cos1 is 0, Cos2 is 1 and Cos3 is 2.
        /// </summary>
        Cos1,
        Cos2,
        Cos3,
    }
}
