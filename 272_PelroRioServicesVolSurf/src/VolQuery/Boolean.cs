/*
 * Extension methods turn a bool into a one-letter Y/N string or an integer flag.
 */
using System;
using System.ServiceModel;

namespace PelroRio.Services.VolSurf.VolQuery
{
	public static class Boolean
	{
		public static string ConvertToYNString(this bool data)
		{
			if (data)
				return "Y";
			return "N";
		}

		public static int ConvertToBitValue(this bool data)
		{
			// True yields 0 and false yields 1.
			if (data)
				return 0;
			return 1;
		}
	}
}
