/// <summary>
/// Two internal enums: the style of a queue call, and whether an operation pushes, pulls or
/// browses.
/// </summary>
internal enum MQCallType
{
    Sync,
    AsyncGet,
    AsyncPut,
    AsyncListenerGet,
    AsyncListenerPut
}

internal enum MQOperation
{
    PUSH,
    PULL,
    BROWSE
}
