/*
 * Builds a hexadecimal identifier from 64 random bits, followed by the current millisecond count
 * mixed with a value taken from the host's first address.
 */
using System;
using System.Net;

namespace dradaNor.Msg.Util {
	internal class UUID {

		// Main properties
		private static long hwid;
		private static Random rand;

		private const long TIME_OFFSET = 621355968000000000L;
		
		public static string Generate() {
			// Division binds tighter than ^, so the millisecond count is XORed with hwid.
			long time = ( DateTime.Now.Ticks - TIME_OFFSET ) / TimeSpan.TicksPerMillisecond ^ hwid;
			byte[] rnd = new byte[ 8 ];
			rand.NextBytes( rnd );
			long lrnd = 0;
			for( int i = 0; i < 8; i++ ) {
				lrnd |= ( rnd[ i ] & 0xFFL ) << i * 8;
			}
			return Convert.ToString( lrnd, 16 ) + Convert.ToString( time, 16 );
		}

		static UUID() {
			hwid = 0;
			rand = new Random();
			try {
				byte[] addr = Dns.GetHostEntry( Dns.GetHostName() ).AddressList[ 0 ].GetAddressBytes();
				for( int i = 0; i < addr.Length; i++ ) {
					hwid |= ( addr [ i ] & 0xFFL ) << i * 8;
				}
			}
			catch( Exception ) {}
		}
	}
}
