/*
 * Contract for a name-keyed SDT map: typed fields are added, read and deleted by name, nested maps
 * and streams are created or attached under a name, and GetNext yields name and field pairs for
 * iteration with the inherited HasNext and Rewind.
 */
namespace BrireRen.Talvovio.Messaging.SDT
{
    using System;
    using System.Collections.Generic;

    public interface IMapContainer : ISDTContainer, IDisposable
    {
        void DeleteField(String name);

        ISDTField GetField(String name);

        KeyValuePair<String, ISDTField> GetNext();

        #region Add methods

        /// <summary>
        /// Each Add has a Get of the same .NET type, and these types can differ from the field
        /// names: AddInt8 takes short, AddUInt16 int, and AddUInt32 Int64, which spans the whole
        /// unsigned 32-bit range.
        /// </summary>
        void AddBool(String name, bool value);
        void AddUInt8(String name, byte value);
        void AddInt8(String name, short value);
        void AddUInt16(String name, int value);
        void AddInt16(String name, short value);
        void AddUInt32(String name, Int64 value);
        void AddInt32(String name, Int32 value);
        void AddInt64(String name, Int64 value);
        void AddUInt64(String name, Int64 value);
        void AddChar(String name, Char value);
        void AddFloat(String name, float value);
        void AddDouble(String name, double value);
        void AddString(String name, String value);
        void AddDestination(String name, IDestination destination);
        void AddByteArray(String name, byte[] values);
        void AddNull(String name);

        void AddSmfMsg(String name, ISmfMessage message);

        /// <summary>
        /// Takes an IUnknownSDTField and has no matching getter in this interface.
        /// </summary>
        void AddUnknownField(String name, IUnknownSDTField field);

        #endregion

        #region Get methods

        bool GetBool(String name);
        byte GetUInt8(String name);
        short GetInt8(String name);
        int GetUInt16(String name);
        short GetInt16(String name);
        Int64 GetUInt32(String name);
        Int32 GetInt32(String name);
        Int64 GetInt64(String name);
        Int64 GetUInt64(String name);
        Char GetChar(String name);
        float GetFloat(String name);
        double GetDouble(String name);
        String GetString(String name);
        IDestination GetDestination(String name);
        byte[] GetByteArray(String name);
        void GetNull(String name);

        ISmfMessage GetSmfMsg(String name);

        IMapContainer GetMap(String name);

        IStreamContainer GetStream(String name);

        #endregion

        IMapContainer CreateMap(String name);
        IStreamContainer CreateStream(String name);

        /// <summary>
        /// Attaches an existing container under a name, unlike CreateMap and CreateStream, which
        /// return a new one.
        /// </summary>
        void AddSDTContainer(String name, ISDTContainer container);
    }

}
