/// <summary>
/// Internal enum with two members, for getting and for putting.
/// </summary>
internal enum OpenConnection
{
    GetConnection,

    PutConnection
}
