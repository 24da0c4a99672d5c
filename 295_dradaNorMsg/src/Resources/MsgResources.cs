using System;
using System.Globalization;
using System.Resources;

namespace dradaNor.Msg.Resources
{
	/// <summary>
	/// Looks up the localized message text of a resource ID and fills in its arguments.
	/// The texts are read from the resource "dradaNor.Msg.Resources.MsgResources" of this
	/// assembly; an ID with no text there is shown as itself, followed by its arguments.
	/// </summary>
	internal static class MsgResources
	{
		private static readonly ResourceManager resources =
			new ResourceManager("dradaNor.Msg.Resources.MsgResources", typeof(MsgResources).Assembly);

		public static string GetLocalized(string resourceID, params object[] args)
		{
			return GetLocalized(CultureInfo.CurrentUICulture, resourceID, args);
		}

		public static string GetLocalized(CultureInfo locale, string resourceID, params object[] args)
		{
			string text = null;
			try
			{
				text = resources.GetString(resourceID, locale);
			}
			catch (MissingManifestResourceException)
			{
			}
			if (text == null)
			{
				if (args == null || args.Length == 0)
					return resourceID;
				string[] values = new string[args.Length];
				for (int i = 0; i < args.Length; i++)
					values[i] = Convert.ToString(args[i], locale);
				return resourceID + ": " + String.Join(", ", values);
			}
			return args == null ? text : String.Format(locale, text, args);
		}
	}
}
