using System;
using System.Text;

namespace dradaNor.Msg.Transport
{
	/// <summary>
	/// Transport utilities class holds misc. transport helper methods.
	/// </summary>
	/// <remarks>
	/// As a general rule, "marshal" methods write to a destination buffer.
	/// If the destination buffer is null, then they just return the number
	/// of bytes written without writing anything.  "Unmarshall" routines
	/// return just the value.
	/// </remarks>
	internal class TransportUtils
	{
		/// <summary>
		/// Constant for hex chars in lower and upper case.
		/// </summary>
		protected internal const string hexChars = "0123456789ABCDEF0123456789abcdef";
		
		private const long BITS_YEAR	= 0x0FFF000000000000L; // 12 bits
		private const long BITS_MONTH	= 0x00000F0000000000L; // 4 bits
		private const long BITS_DAY	= 0x0000001F00000000L; // 5 bits
		private const int SHIFT_YEAR	= 48;
		private const int SHIFT_MONTH	= 40;
		private const int SHIFT_DAY	= 32;
	    
		private const long BITS_FLAG	= 0x0000000080000000L; // 1 bits
		private const long BITS_UTC	= 0x0000000020000000L; // 1 bits                          
		private const long BITS_HOUR	= 0x000000001F000000L; // 5 bits
		private const long BITS_MIN	= 0x00000000003F0000L; // 6 bits
		private const long BITS_SEC	= 0x000000000000FC00L; // 6 bits
		private const long BITS_MSEC	= 0x00000000000003FFL; // 10 bits
		private const int SHIFT_HOUR	= 24;
		private const int SHIFT_MIN	= 16;
		private const int SHIFT_SEC	= 10;
		private const int SHIFT_MSEC	= 0;

		/// <summary>
		/// Writes a 16-bit number to a buffer.
		/// </summary>
		///<param name="dest">Destination buffer</param>
		///<param name="offset">Placement in buffer</param>
		///<param name="value">Value to write</param>
		///<returns>Updated destination index</returns>
		internal static int marshalShort(byte[] dest, int offset, short value)
		{
			dest[offset++]=(byte)((value>>8) & 0xFF);
			dest[offset++]=(byte)((value)    & 0xFF);
			return offset;
		}

		/// <summary>
		/// Writes an array of shorts to a destination buffer.
		/// </summary>
		///<param name="data">Destination buffer</param>
		///<param name="offset">Placement in destination buffer</param>
		///<param name="value">Value to write</param>
		///<returns>Updated offset in destination buffer.</returns>
		internal static int marshalShortArray(byte[] data, int offset,
											  short[] value)
		{
			if (data == null)
			{
				return offset + round4(value.Length*2);
			}
			else
			{
				for (int i=0;i < value.Length;i++)
				{
					offset = TransportUtils.marshalShort(data,offset,
														 value[i]);
				}
				// Pad the resulting array to alignment boundary.
				offset = pad4(data,offset);
				return offset;
			}
		}

		/// <summary>
		/// Writes a 32 bit number to a buffer.
		/// </summary>
		///<param name="dest">Destination buffer.</param>
		///<param name="offset">Location within the buffer.</param>
		///<param name="value">The value of the integer.</param>
		///<returns>Updated destination index</returns>
		internal static int marshalInt(byte[] dest, int offset, int value)
		{
			// Marshal the value.
			dest[offset++] = (byte)((value >> 24) & 0xFF);
			dest[offset++] = (byte)((value >> 16) & 0xFF);
			dest[offset++] = (byte)((value >> 8)  & 0xFF);
			dest[offset++] = (byte)((value)       & 0xFF);
			return offset;
		}

		/// <summary>
		/// Writes a 64-bit integer to a buffer.
		/// </summary>
		///<param name="dest">Destination buffer.</param>
		///<param name="offset">Placement within the destination buffer.</param>
		///<param name="value">Value of the integer.</param>
		///<returns>Updated destination index</returns>
		internal static int marshalLong(byte[] dest, int offset, long value)
		{
			dest[offset++]=(byte)((value >> 56) & 0xFF);
			dest[offset++]=(byte)((value >> 48) & 0xFF);
			dest[offset++]=(byte)((value >> 40) & 0xFF);
			dest[offset++]=(byte)((value >> 32) & 0xFF);
			dest[offset++]=(byte)((value >> 24) & 0xFF);
			dest[offset++]=(byte)((value >> 16) & 0xFF);
			dest[offset++]=(byte)((value >> 8)  & 0xFF);
			dest[offset++]=(byte)((value)       & 0xFF);
			return offset;
		}

		/// <summary>
		/// Writes a string as 16-bit characters.
		/// </summary>
		///<param name="data">Destination buffer</param>
		///<param name="offset">Placement within the destination buffer</param>
		///<param name="value">Value of the string</param>
		///<returns>Updated offset in destination buffer</returns>
		internal static int marshalString16(byte[] data, int offset, string value)
		{
			if(data == null)
				return offset + value.Length * 2;

			int length = value.Length;
			for (int i=0;i < length;i++)
			{
				short s = (short)value[i];
				data[offset++] =(byte)(s >> 8) ;
				data[offset++] = (byte)s;
			}
			return offset;	
		}

		/// <summary>
		/// Special marshalling used for compatibility with Java and C++.
		/// any wide values (greater than 256) are turned into escaped
		/// ascii representations.
		/// </summary>
		///<param name="data">Destination buffer</param>
		///<param name="offset">Placement within the destination buffer</param>
		///<param name="value">Value of the string</param>
		///<returns>Updated offset in destination buffer</returns>
		internal static int marshalString16AsA(byte[] data, int offset, string value)
		{
			short s;
			int length = value.Length;
			for (int i=0;i < length;i++)
			{
				s=(short)value[i];
				
				if ((s & 0xFF00) != 0)
				{
					// We need to write \uXXXX if this is a high character.
					if(data != null)
					{				
						data[offset++] = (byte)'\\';
						data[offset++] = (byte)'u';
						data[offset++] = TransportUtils.hexDigits[(s>>12) & 0x0F];
						data[offset++] = TransportUtils.hexDigits[(s>>8) & 0x0F];
						data[offset++] = TransportUtils.hexDigits[(s>>4) & 0x0F];
						data[offset++] = TransportUtils.hexDigits[s & 0x0F];
					}
					else
					{
						offset+=6;
					}
				}
                else if (value[i] == '\\' && ((i+1)<length) && value[i+1] == 'u')
                {
                    // we need to write \\u if we encounter a \u in the string.
					if(data != null)
					{
						data[offset++] = (byte)'\\';
						data[offset++] = (byte)'u';
						data[offset++] = (byte)'\\';
						data[offset++] = (byte)'u';
					}
					else
					{
						offset += 4;
					}

                    // increment i, since we we effectively encoded i+1 right now.
                    i++;
                }
                else
				{
					// Just write the raw ascii value.
					if (data != null)
					{				
						data[offset++]= (byte)(s & 0xFF);
					}
					else
					{
						offset++;
					}
				}		
			}
			return offset;	
		}
	    
		/// <summary>
		/// Decodes a 16-bit short from raw data.
		/// </summary>
		///<param name="data">Byte array.</param>
		///<param name="offset">Offset where short begins.</param>
		///<returns>A 16-bit short.</returns>
		protected internal static short unmarshalShort(byte[] data,int offset)
		{
			return (short)((data[offset++] << 8) | (data[offset++] & 0x0FF));
		}

		/// <summary>
		/// Decodes a 32-bit integer from raw data.
		/// </summary>
		///<param name="data">Byte array.</param>
		///<param name="offset">Offset where short begins.</param>
		///<returns>A 32-bit int.</returns>
		protected internal static int unmarshalInt(byte[] data,int offset)
		{
			return  (data[offset++] <<24) | 
				((data[offset++] <<16) & 0x00FF0000) |
				((data[offset++] << 8) & 0x0000FF00) | 
				((data[offset++]     ) & 0x000000FF);
			
		}

		/// <summary>
		/// Decodes a 64-bit integer from raw data.
		/// </summary>
		///<param name="data">Byte array.</param>
		///<param name="offset">Offset where long begins.</param>
		///<returns>A 64-bit integer.</returns>
		protected internal static long unmarshalLong(byte[] data,int offset)
		{
			return  (long)(((((ulong)data[offset++])<<56) & 0xFF00000000000000) |
				((((ulong)data[offset++])<<48) & 0x00FF000000000000) |
				((((ulong)data[offset++])<<40) & 0x0000FF0000000000) |
				((((ulong)data[offset++])<<32) & 0x000000FF00000000) |
				((((ulong)data[offset++])<<24) & 0x00000000FF000000) |
				((((ulong)data[offset++])<<16) & 0x0000000000FF0000) |
				((((ulong)data[offset++])<<8)  & 0x000000000000FF00)) | 
				(        data[offset++]       & 0x00000000000000FFL);
		}

		/// <summary>
		/// Decodes a float from integer data.
		/// </summary>
		///<param name="data">Byte array.</param>
		///<param name="offset">Offset where long begins.</param>
		///<returns>A float.</returns>
		protected internal static float unpackFloat(byte[] data,int offset)
		{
			return BitConverter.ToSingle(BitConverter.GetBytes(unmarshalInt(data,offset)),0);
		}

		/// <summary>
		/// Decodes a double from integer data.
		/// </summary>
		///<param name="data">Byte array.</param>
		///<param name="offset">Offset where long begins.</param>
		///<returns>A double.</returns>
		protected internal static double unpackDouble(byte[] data,int offset)
		{
			return BitConverter.Int64BitsToDouble(unmarshalLong(data,offset));
		}

		/// <summary>
		/// Extracts a 16-bit field string from a raw data byte array.
		/// </summary>
		///<param name="data">Byte array.</param>
		///<param name="offset">Offset of beginning of string.</param>
		///<param name="byteLength">Length of string in bytes.</param>
		///<returns>A string.</returns>
		protected internal static string unmarshalString16(byte[] data,int offset,int byteLength)
		{
			char[] str = new char[byteLength>>1];
			int stop = byteLength >> 1;
			for (int i=0;i < stop;i++)
			{
				str[i] = (char)(((data[offset++] & 0x0ff)<<8) | (data[offset++] & 0x0ff));
			}
			return new String(str);
		}

        /// <summary>
        /// Unmarshalles a string that was escaped (i.e. has encoded high chars as \u and \uHHHh)
        /// </summary>
        /// <param name="data">The buffer containing the cache</param>
        /// <param name="offset">the offset in data at with the buffer starts</param>
        /// <param name="byteLength">the number of bytes to read from the buffer. The byte length is always
        /// bigger or equal to the number of the output characters.</param>
        /// <returns>The decoded string.</returns>
        protected internal static string unmarshalString16FromA(byte[] data, int offset, int byteLength) 
		{
			StringBuilder str = new StringBuilder(byteLength);
			char c;
			short highSurrogate;
			for (int i=0;i < byteLength;i++)
			{
				// first unsigned-ize               
				c = (char)(data[offset+i] & 0xff);
				if (c == '\\') 
				{
					
					if ((i+3) < byteLength && data[offset+i+1] == (byte)'u' && data[(offset+i)+2] == (byte)'\\' && data[(offset+i)+3] == (byte)'u') 
					{
                        // c == '\\' && c+1 == 'u' && c + 2 == '\\' and c + 3 == 'u' ==> add \\u to the string buffer and continue.
                        str.Append('\\');
                        c = 'u';           
                        i += 3;
					}
                    else if (((i+1) < byteLength) && data[offset+i+1] == (byte)'u')										
					{
						// c == '\\' && c + 1 == 'u' ==> need to see if the next 4 chars form a escaped HHHH value
						i++;
									
						highSurrogate = 0;   // ignore > 4 hex digit escapes

						int x = hexChars.IndexOf((char)data[offset+i+1]);
						if ( i+1 < byteLength  && x >= 0 ) 
						{
							highSurrogate = (short)(x & 0xF);
							i++;
                            x = hexChars.IndexOf((char)data[offset+i+1]);
							if ( i+1 < byteLength && x >= 0 ) 
							{
								highSurrogate = (short)((highSurrogate << 4) +
															(x & 0xF));
								i++;
								x = hexChars.IndexOf((char)data[(offset+i)+1]);
								if (  i+1 < byteLength && x >= 0 ) 
								{
									highSurrogate = (short)((highSurrogate << 4) +
																(x & 0xF));
									i++;
									x = hexChars.IndexOf((char)data[(offset+i)+1]);
									if ( i+1 < byteLength && x >= 0 ) 
									{
										highSurrogate = (short)((highSurrogate << 4) +
																	(x & 0xF));
										i++;
									}
								}
							}
						}
						c = (char)highSurrogate;
					}					
					
				}

				str.Append(c);
			}
			offset+=byteLength;
			return new String(str.ToString().ToCharArray());
		}


		/// <summary>
		/// Extracts an 8-bit field string from raw data.
		/// </summary>
		///<param name="data">Byte array.</param>
		///<param name="offset">Offset of beginning of string.</param>
		///<param name="byteLength">Length of string in bytes.</param>
		///<returns>A string.</returns>
		protected internal static string unmarshalString8(byte[] data,int offset,int byteLength)
		{
			char[] str = new char[byteLength];
			
			int stop=str.Length;
			for (int i=0;i < stop;i++)
			{
				short x=(short)(data[offset]);
				++offset;
				
				str[i] = (char)((x & 0x0ff));
			}
			return new String(str,0,str.Length);
		}

		/// <summary>
		/// Rounds up to the next multiple of 4.
		/// </summary>
		///<param name="x">Number to round.</param>
		///<returns>The rounded number.</returns>
		internal static int round4(int x)
		{
			return ((x+3)>>2)<<2;
		}

		/// <summary>
		/// Pads data with 0's to alignment boundary.
		/// </summary>
		///<param name="data">Data</param>
		///<param name="offset">Offset</param>
		///<returns>Offset rounded up to the alignment boundary.</returns>
		internal static int pad4(byte[] data,int offset)
		{
			int rounded=round4(offset);
			if (data == null)
				return rounded;

			for (int i=offset;i < rounded;i++)
			{
				data[i]=0;
			}
			return rounded;
		}

		/// <summary>
		/// Converts "broker date" to java date.
		/// </summary>
		/// <remarks>
		/// When running in standard mode, the broker stores the time in
		/// message timestamps as a bitfield.  Since .NET uses
		/// "ticks" since 12:00am, January 1 0001 as its native time format,
		/// the bitfield needs to be converted prior to returning these values
		/// to a client.
		/// </remarks>
		///<param name="brokerDate">Time as stored in the broker.</param>
		///<returns>A C# time value.</returns>
		internal static long brokerDateToJmsDate(long brokerDate)
		{
			int year   = (int)((brokerDate & BITS_YEAR)  >> SHIFT_YEAR)  & 0xFFF;
			int month  = (int)((brokerDate & BITS_MONTH) >> SHIFT_MONTH) & 0xF;
			int day    = (int)((brokerDate & BITS_DAY)   >> SHIFT_DAY)   & 0x1F;
			int hour   = (int)((brokerDate & BITS_HOUR)  >> SHIFT_HOUR)  & 0x1F;
			int min    = (int)((brokerDate & BITS_MIN)   >> SHIFT_MIN)   & 0x3F;
			int sec    = (int)((brokerDate & BITS_SEC)   >> SHIFT_SEC)   & 0x3F;
			int msec   = (int)(brokerDate  & BITS_MSEC   & BITS_MSEC);

			bool utc    = (brokerDate & BITS_UTC)   != 0;

			try
			{
				DateTime date = (new DateTime(year,month,day,
						hour,min,sec,msec));
				if (utc)
					date = DateTime.SpecifyKind(date, DateTimeKind.Utc);
				return date.Ticks/10000; // DateTime ticks are 100 nanoseconds.  We store an mSec.
			}
			catch (Exception e)
			{
				return 0;
			}
		}
	
		
		/// <summary>
		///  Array of hex digits encoded as bytes.
		/// </summary>
		private static byte[] hexDigits = {0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36,
											  0x37, 0x38, 0x39, 0x61, 0x62, 0x63, 0x64,
											  0x65, 0x66};
	}
}
