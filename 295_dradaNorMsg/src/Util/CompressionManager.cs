/*
 * Compresses and restores byte arrays in memory with SharpZipLib's Deflate streams. Compress
 * builds a new Deflater from the current level on every call, so setting CompressionLevel affects
 * only later calls.
 */
using System.IO;

using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace dradaNor.Msg.Util {
	internal class CompressionManager {

		private int compressionLevel = MsgConfig.CompressionLevel;
		
		public CompressionManager() {}
		
		public int CompressionLevel {
			get{ return this.compressionLevel; }
			set{ this.compressionLevel = value; }
		}
		
		
		public byte[] Compress( byte[] input ) {
			byte[] returnValue ;
		
			MemoryStream outputStream = new MemoryStream();
			Deflater deflater = new Deflater( this.compressionLevel );
			DeflaterOutputStream deflater_os = new DeflaterOutputStream( outputStream, deflater );
			deflater_os.Write( input, 0, input.Length );
			// Close must come before ToArray because it finishes the deflate stream and writes its
			// final block. ToArray still works on a closed MemoryStream.
			deflater_os.Close();
			returnValue = outputStream.ToArray();
			return returnValue;
		}

		public byte[] Uncompress( byte[] input ) {
			MemoryStream baos = new MemoryStream();
			MemoryStream bais = new MemoryStream( input );
			InflaterInputStream iis = new InflaterInputStream( bais );
			byte[] content = new byte[ 1024 ];
			while( true ) {
				// Read returns 0 at the end of the data, which ends the loop. Each pass copies at
				// most 1024 bytes.
				int length = iis.Read( content, 0, content.Length );
				if( length < 1 )
					break;
				else
					baos.Write( content, 0, length );
			}
			iis.Close();
			return baos.ToArray();
		}

	}
}
