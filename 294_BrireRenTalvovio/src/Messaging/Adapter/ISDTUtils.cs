/*
 * Contract for moving text and SDT containers in and out of an IMessage; map and stream creation
 * comes in message-bound overloads taking initialSize and standalone ones taking bufferSize.
 */
namespace BrireRen.Talvovio.Messaging.Adapter
{
    using System;
    using SDT;

    internal interface ISDTUtils
    {
        String GetText(IMessage message);
        void SetText(IMessage message, String text);
        ISDTContainer GetContainer(IMessage message);
        IMapContainer CreateMap(IMessage message, int initialSize);
        IStreamContainer CreateStream(IMessage message, int initialSize);
        IStreamContainer CreateStream(int bufferSize);
        IMapContainer CreateMap(int bufferSize);
        void SetSDTContainer(IMessage msg, ISDTContainer container);
    }
}
