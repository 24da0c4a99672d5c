using BrireRen.Talvovio.Utils.Logger;
using System;

namespace BrireRen.Talvovio.Messaging.Transport
{
    /// <summary>
    /// Utilities to manipulate binary objects and safely save them to ByteBuffers in byte network order
    /// </summary>
    internal class NetworkByteOrderNumberUtil
    {
        private static readonly String ERR_ARRAY_OVERFLOW = "Array Overflow (len={0}, index={1})";
        private static readonly String ERR_VALUE_OOB = "Value out of bounds ({0})";
        private static readonly String ERR_VALUE_INVALID = "Invalid input value ({0})";
        private static readonly String ERR_VALUE_NEGATIVE = "Invalid negative value ({0})";

        /// <summary>
        /// Largest unsigned values of 8, 16, 24 and 32 bits, used as the range limits of the
        /// writers below.
        /// </summary>
        internal static readonly int MAX_8BITS = 255;
        internal static readonly int MAX_16BITS = 65535;
        internal static readonly int MAX_24BITS = 16777215;
        internal static readonly long MAX_32BITS = 4294967295L;

        /// <summary>
        /// Breaks the given long value into 8 (big-endian) bytes and returns them in an array
        /// </summary>
        /// <param name="value">the long whose bytes are required</param>
        /// <returns>the bytes from the given long</returns>
        internal static byte[] intToEightByte(long value)
        {
            byte[] retVal = new byte[8];
            intToEightByte(value, retVal, 0);
            return retVal;
        }

        /// <summary>
        /// save the 8 byte representation of the long into the byte array at the specified offset
        /// </summary>
        /// <param name="value">the long to store into a byte buffer</param>
        /// <param name="dest">the byte array to store the 8 byte representation into</param>
        /// <param name="off">the offset to start the save into from the start of the byte array</param>
        internal static void intToEightByte(long value, byte[] dest, int off)
        {
            // The unsigned shift keeps high in 0..MAX_32BITS. A signed shift of a negative value
            // would give a negative high, which intToFourByte rejects.
            long high = (long)((ulong)value >> 32);
            long low = value & 0x00000000FFFFFFFFL;
            intToFourByte(high, dest, off);
            intToFourByte(low, dest, 4 + off);
        }

        /// <summary>
        /// return a copy of the first 8 bytes at the specified offset cast as an unsigned long value
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <param name="offset">the start offset from the start of the byte array</param>
        /// <returns>a non-negative long, in network byte order, from the buffer</returns>
        internal static long eightByteToUInt(byte[] value, int offset)
        {
            if (offset + 8 > value.Length)
            {
                throw new ArgumentOutOfRangeException(String.Format(ERR_ARRAY_OVERFLOW, value.Length, offset));
            }
            else
            {
                byte[] highBytes = new byte[] { value[offset], value[offset + 1], value[offset + 2], value[offset + 3] };
                byte[] lowBytes = new byte[] { value[offset + 4], value[offset + 5], value[offset + 6], value[offset + 7] };
                long high = fourByteToUInt(highBytes);
                long low = fourByteToUInt(lowBytes);
                // low is never negative, so the OR cannot sign-extend into the upper half.
                return ((high << 32) | low);
            }
        }

        /// <summary>
        /// return a copy of the first 8 bytes at the offset 0 cast as an unsigned long value
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <returns>a non-negative long, in network byte order, from the buffer</returns>
        internal static long eightByteToUInt(byte[] value)
        {
            return eightByteToUInt(value, 0);
        }

        /// <summary>
        /// Breaks the given long value into 4 (big-endian) bytes and returns them in an array
        /// </summary>
        /// <param name="value">the long whose bytes are required</param>
        /// <returns>the bytes from the given long</returns>
        internal static byte[] intToFourByte(long value)
        {
            byte[] retVal = new byte[4];
            intToFourByte(value, retVal, 0);
            return retVal;
        }

        /// <summary>
        /// save the 4 byte representation of the long into the byte array at the specific start offset
        /// </summary>
        /// <param name="value">the long to store</param>
        /// <param name="dest">the byte array to store the 4 byte representation</param>
        /// <param name="off">the offset to start the save into from the start of the byte array</param>
        internal static void intToFourByte(long value, byte[] dest, int off)
        {
            // Only 0..4294967295 fits; 4294967296 or any negative value throws.
            if (value < 0L || value > MAX_32BITS)
            {
                string detail = string.Format(ERR_VALUE_OOB, value);
                throw new ArgumentOutOfRangeException(detail);
            }
            // Example: 0x12345678 is written as 12 34 56 78.
            dest[off] = (byte)((value & 0xFF000000L) >> 24);
            dest[off + 1] = (byte)((value & 0x00FF0000L) >> 16);
            dest[off + 2] = (byte)((value & 0x0000FF00L) >> 8);
            dest[off + 3] = (byte)(value & 0x000000FFL);
        }

        /// <summary>
        /// return a copy of the first 4 bytes cast as an unsigned int
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <param name="offset">the start offset from the start of the byte array</param>
        /// <returns>a non-negative integer, in network byte order, from the buffer</returns>
        internal static long fourByteToUInt(byte[] value, int offset)
        {
            if (offset + 4 > value.Length)
            {
                throw new ArgumentOutOfRangeException(String.Format(ERR_ARRAY_OVERFLOW, value.Length, offset));
            }
            else
            {
                UInt32 firstByte = 0x00;
                UInt32 secondByte = 0x00;
                UInt32 thirdByte = 0x00;
                UInt32 fourthByte = 0x00;
                firstByte = (0x000000FF & ((UInt32)value[offset]));
                secondByte = (0x000000FF & ((UInt32)value[offset + 1]));
                thirdByte = (0x000000FF & ((UInt32)value[offset + 2]));
                fourthByte = (0x000000FF & ((UInt32)value[offset + 3]));
                // The shifts are done in UInt32, so a leading byte of 0x80 or more stays positive:
                // FF FF FF FF gives 4294967295, not -1.
                return ((long)(firstByte << 24 | secondByte << 16 | thirdByte << 8 | fourthByte));
            }
        }

        /// <summary>
        /// return a copy of the first 4 bytes starting at the start offset of the byte array cast as an unsigned int
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <returns>a non-negative integer, in network byte order, from the buffer</returns>
        internal static long fourByteToUInt(byte[] value)
        {
            return fourByteToUInt(value, 0);
        }

        /// <summary>
        /// Breaks the given long value into 3 (big-endian) bytes and returns them in an array
        /// </summary>
        /// <param name="value">the long whose bytes are required</param>
        /// <returns>the bytes from the given long</returns>
        internal static byte[] intToThreeByte(long value)
        {
            if (value < 0L || value > MAX_24BITS)
            {
                throw new ArgumentOutOfRangeException(String.Format(ERR_VALUE_OOB, value));
            }
            byte[] retVal = new byte[3];
            intToThreeByte(value, retVal, 0);
            return retVal;
        }

        /// <summary>
        /// save the 3 byte representation of the long into the byte array at the specific start offset
        /// </summary>
        /// <param name="value">the long to store</param>
        /// <param name="buf">the byte array to store the 3 byte representation</param>
        /// <param name="offset">the offset to start the save into from the start of the byte array</param>
        internal static void intToThreeByte(long value, byte[] buf, int offset)
        {
            if (value < 0L || value > MAX_24BITS)
            {
                throw new ArgumentOutOfRangeException(String.Format(ERR_VALUE_OOB, value));
            }
            // Example: 0x010203 is written as 01 02 03.
            buf[offset] = (byte)((value & 0x00FF0000L) >> 16);
            buf[offset + 1] = (byte)((value & 0x0000FF00L) >> 8);
            buf[offset + 2] = (byte)((value & 0x000000FFL));
        }

        /// <summary>
        /// return a copy of the first 3 bytes cast as an unsigned int
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <param name="offset">the start offset from the start of the byte array</param>
        /// <returns>a non-negative integer, in network byte order, from the buffer</returns>
        internal static long threeByteToUInt(byte[] value, int offset)
        {
            if (offset + 3 > value.Length)
            {
                throw new ArgumentOutOfRangeException(String.Format(ERR_ARRAY_OVERFLOW, value.Length, offset));
            }
            else
            {
                int firstByte, secondByte, thirdByte;
                firstByte = secondByte = thirdByte = 0x00;
                firstByte = (0x000000FF & ((int)value[offset]));
                secondByte = (0x000000FF & ((int)value[offset + 1]));
                thirdByte = (0x000000FF & ((int)value[offset + 2]));
                // At most 24 bits are used, so int shifts cannot reach the sign bit.
                return ((long)(firstByte << 16 | secondByte << 8 | thirdByte));
            }
        }

        /// <summary>
        /// return a copy of the first 3 bytes starting at the start offset of the byte array cast as an unsigned int
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <returns>a non-negative integer, in network byte order, from the buffer</returns>
        internal static long threeByteToUInt(byte[] value)
        {
            return threeByteToUInt(value, 0);
        }

        /// <summary>
        /// Breaks the given long value into 2 (big-endian) bytes and returns them in an array
        /// </summary>
        /// <param name="value">the long whose bytes are required</param>
        /// <returns>the bytes from the given long</returns>
        internal static byte[] intToTwoByte(int value)
        {
            if (value < 0 || value > MAX_16BITS)
            {
                throw new ArgumentOutOfRangeException(String.Format(ERR_VALUE_OOB, value));
            }
            byte[] retVal = new byte[2];
            intToTwoByte(value, retVal, 0);
            return retVal;
        }

        /// <summary>
        /// save the 2 byte representation of the long into the byte array at the specific start offset
        /// </summary>
        /// <param name="value">the long to store</param>
        /// <param name="destination">the byte array to store the 2 byte representation</param>
        /// <param name="offset">the offset to start the save into from the start of the byte array</param>
        internal static void intToTwoByte(int value, byte[] destination, int offset)
        {
            if (value < 0 || value > MAX_16BITS)
            {
                throw new ArgumentOutOfRangeException(String.Format(ERR_VALUE_OOB, value));
            }
            // Example: 0x1234 is written as 12 34.
            destination[offset] = (byte)((value & 0x0000FF00) >> 8);
            destination[offset + 1] = (byte)(value & 0x000000FF);
        }

        /// <summary>
        /// return a copy of the first 2 bytes cast as an unsigned int
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <param name="offset">the start offset from the start of the byte array</param>
        /// <returns>a non-negative integer, in network byte order, from the buffer</returns>
        internal static long twoByteToUInt(byte[] value, int offset)
        {
            if (offset + 2 > value.Length)
            {
                throw new ArgumentOutOfRangeException(String.Format(ERR_ARRAY_OVERFLOW, value.Length, offset));
            }
            else
            {
                int firstByte = 0x00;
                int secondByte = 0x00;
                firstByte = (0x000000FF & ((int)value[offset]));
                secondByte = (0x000000FF & ((int)value[offset + 1]));
                return ((long)(firstByte << 8 | secondByte));
            }
        }

        /// <summary>
        /// return a copy of the first 2 bytes starting at the start offset of the byte array cast as an unsigned int
        /// </summary>
        /// <param name="value">the value to convert from</param>
        /// <returns>a non-negative integer, in network byte order, from the buffer</returns>
        internal static long twoByteToUInt(byte[] value)
        {
            return twoByteToUInt(value, 0);
        }

        /// <summary>
        /// Convert the given value to a single byte array
        /// </summary>
        /// <param name="value">the value to convert to a single byte</param>
        /// <returns>a single byte</returns>
        internal static byte intToOneByte(int value)
        {
            if (value < 0 || value > MAX_8BITS)
            {
                throw new ArgumentOutOfRangeException(String.Format(ERR_VALUE_OOB, value));
            }
            return (byte)(value & 0xFF);
        }

        /// <summary>
        /// Convert a single byte to a non-negative integer, in network byte order, from the buffer
        /// </summary>
        /// <param name="value">byte to convert from</param>
        /// <returns>a non-negative integer, in network byte order, from the buffer</returns>
        internal static long oneByteToUInt(byte value)
        {
            // Masking keeps the result in 0..255.
            return (0xFF & ((int)value));
        }

        /// <summary>
        /// val_length picks the reader. Lengths outside 1..4 return 0 without reading the array.
        /// </summary>
        internal static int oneTwoThreeFourByteToUInt(byte[] value, int val_length, int val_offset)
        {
            int swp = 0;

            switch (
                val_length)
            {
                case 1:
                    swp = (int)oneByteToUInt(value[val_offset]);
                    break;
                case 2:
                    swp = (int)twoByteToUInt(value, val_offset);
                    break;
                case 3:
                    swp = (int)threeByteToUInt(value, val_offset);
                    break;
                case 4:
                    swp = (int)fourByteToUInt(value, val_offset);
                    break;
                default:
                    break;
            }
            return swp;
        }

        /// <summary>
        /// The whole array is one number, so its length must be 1 to 4.
        /// </summary>
        internal static int oneTwoThreeFourByteToInt(byte[] value)
        {
            return oneTwoThreeFourByteToUInt(value, value.Length, 0);
        }

        /// <summary>
        /// Convert the number to the smallest array of bytes representation of the number.
        /// </summary>
        /// <param name="value">number to convert</param>
        /// <returns>Array of bytes in network byte order</returns>
        internal static byte[] intToOneTwoThreeFourByte(long value)
        {
            byte[] intPayload = new byte[0];

            if (value < 0)
            {
                throw new ArgumentOutOfRangeException(String.Format(ERR_VALUE_NEGATIVE, value));
            }
            else if (value <= NetworkByteOrderNumberUtil.MAX_8BITS)
            {
                intPayload = new byte[] { NetworkByteOrderNumberUtil.intToOneByte((Int32)value)};
            }
            else if (value <= NetworkByteOrderNumberUtil.MAX_16BITS)
            {
                intPayload = NetworkByteOrderNumberUtil.intToTwoByte((Int32)value);
            }
            else if (value <= NetworkByteOrderNumberUtil.MAX_24BITS)
            {
                intPayload = NetworkByteOrderNumberUtil.intToThreeByte(value);
            }
            else if (value <= NetworkByteOrderNumberUtil.MAX_32BITS)
            {
                intPayload = NetworkByteOrderNumberUtil.intToFourByte(value);
            }
            else
            {
                throw new ArgumentOutOfRangeException(String.Format(ERR_VALUE_INVALID, value));
            }

            return intPayload;
        }
    }
}
