/*
 * Contract for a positional SDT stream: fields are added and read without names, so which field
 * each getter or GetNext returns depends on a position the container keeps between calls, which
 * Rewind from ISDTContainer moves back to the start.
 */
namespace BrireRen.Talvovio.Messaging.SDT
{
    using System;

    public interface IStreamContainer : ISDTContainer, IDisposable
    {
        ISDTField GetNext();

        #region Add methods

        /// <summary>
        /// Each Add has a Get of the same .NET type: AddInt8 and GetInt8 use short, the UInt16 pair
        /// int, and the UInt32 pair Int64, which spans the whole unsigned 32-bit range.
        /// </summary>
        void AddBool(bool value);

        void AddUInt8(byte value);

        void AddInt8(short value);

        void AddUInt16(int value);

        void AddInt16(short value);

        void AddUInt32(Int64 value);

        void AddInt32(Int32 value);

        void AddInt64(Int64 value);

        void AddUInt64(Int64 value);

        void AddChar(Char value);

        void AddFloat(float value);

        void AddDouble(double value);

        void AddString(String value);

        void AddDestination(IDestination destination);

        void AddByteArray(byte[] values);

        void AddNull();

        void AddSmfMsg(ISmfMessage message);

        void AddUnknownField(IUnknownSDTField field);

        #endregion

        #region Get methods

        bool GetBool();

        byte GetUInt8();

        short GetInt8();

        int GetUInt16();

        short GetInt16();

        Int64 GetUInt32();

        Int32 GetInt32();

        Int64 GetInt64();

        Int64 GetUInt64();

        Char GetChar();

        float GetFloat();

        double GetDouble();

        String GetString();

        IDestination GetDestination();

        byte[] GetByteArray();

        void GetNull();

        ISmfMessage GetSmfMsg();

        IMapContainer GetMap();

        IStreamContainer GetStream();

        #endregion

        IMapContainer CreateMap();

        IStreamContainer CreateStream();

        /// <summary>
        /// Attaches an existing container, while CreateMap and CreateStream return new ones.
        /// </summary>
        void AddSDTContainer(ISDTContainer container);
    }

}
