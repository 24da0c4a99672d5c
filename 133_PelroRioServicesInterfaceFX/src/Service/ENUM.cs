/*
 * Declares three enums: get or put connection, one-way or two-way communication, and message-id or
 * correlation-id mapping.
 */
namespace PelroRio.Services.InterfaceFX.Service
{
    public enum OpenCon
    {
        GETMESSAGE,
        PUTMESSAGE
    }

    public enum CommunicationMode
    {
        ONEWAY,
        TWOWAY
    }

    public enum MQMethod
    {
        MessageID_To_CorrelationID,
        CorrelationID_To_CorrelationID
    }
}
