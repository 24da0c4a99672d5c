/*
 * Gathers version strings for the managed assembly and the native library when constructed, and
 * stores them in fields. Each field starts as "-". The build date comes from the file's
 * LegalTrademarks when the assembly file can be read, or otherwise from the
 * AssemblyTrademarkAttribute. If neither gives a date, _FileVersion is set to "unknown". Native
 * version, build date and variant come from MAdapter.GetVersionInfo, with "n/a" when the native
 * call fails.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

using BrireRen.Talvovio.Messaging.Impl;

using BrireRen.Talvovio.Messaging.Native.Interop;
using BrireRen.Talvovio.Utils.Logger;

namespace BrireRen.Talvovio.Messaging.Native
{
    internal class SDKVersionImpl
    {
        private static ISolLogger logger = SolLogManager.GetCurrentClassSolLogger(typeof(SDKVersionImpl));

        internal String _AssemblyVersion = "-";
        internal String _FileVersion = "-";
        internal String _InformationalVersion = "-";
        internal String _BuildDate = "-";
        internal String _NativeVersion = "-";
        internal String _NativeBuildDate = "-";
        internal String _NativeVariant = "-";

        internal SDKVersionImpl()
        {
            _AssemblyVersion = "-";
            _FileVersion = "-";
            _BuildDate = "-";
            _NativeVersion = "-";
            _NativeBuildDate = "-";
            _NativeVariant = "-";

            // The assembly version is taken from the assembly that holds ContextFactory.
            Assembly assembly = Assembly.GetAssembly(typeof(ContextFactory));
            _AssemblyVersion = assembly.GetName().Version.ToString();

            String location = assembly.Location;

            try
            {
                bool trademarkValue = false;

                // Location can be empty, for example for an assembly loaded from bytes, so the
                // file is only read when a real path exists.
                if (!String.IsNullOrEmpty(location) && System.IO.File.Exists(location))
                {
                    FileVersionInfo fileVersionInfo =
                        FileVersionInfo.GetVersionInfo(location);
                    _FileVersion =
                        fileVersionInfo.FileVersion.ToString();
                    _InformationalVersion =
                        fileVersionInfo.ProductVersion.ToString();

                    trademarkValue =
                        SetBuildDate(fileVersionInfo.LegalTrademarks);
                }
                // Fallback source: the trademark attribute of the assembly that holds
                // SDKVersionImpl.
                if (trademarkValue == false)
                { 
                    object[] versionAttributes = typeof(SDKVersionImpl).Assembly.GetCustomAttributes(typeof(AssemblyTrademarkAttribute), true);
                    if (0 < versionAttributes.Length)
                    {
                        trademarkValue =
                            SetBuildDate(((AssemblyTrademarkAttribute)(versionAttributes[0])).Trademark);
                    }
                }
                if (trademarkValue == false)
                {
                    // Sends control to the catch below so the failure is logged. This also
                    // replaces any file version read above with "unknown".
                    throw new Exception("unable to read trademarks");
                }
            }
            catch (Exception e)
            {
                if (logger.IsInfoEnabled)
                {
                    logger.InfoException("Unable to get LegalTrademarks/Build Date from the assembly", e);
                }
                _FileVersion = "unknown";
            }

            try
            {
                VersionInfoStruct versionInfo = new VersionInfoStruct();
                // The native strings are decoded as ANSI. A non-OK code sets all three fields to
                // "n/a".
                if (ReturnCode.TALVOVIO_OK == MAdapter.GetVersionInfo(ref versionInfo))
                {
                    _NativeVersion = Marshal.PtrToStringAnsi(versionInfo.version);
                    _NativeBuildDate = Marshal.PtrToStringAnsi(versionInfo.dateTime);
                    _NativeVariant = Marshal.PtrToStringAnsi(versionInfo.variant);
                }
                else
                {
                    _NativeVersion = _NativeBuildDate = _NativeVariant = "n/a";
                }
            }
            catch (FatalErrorException fe)
            {
                _NativeVersion = _NativeBuildDate = _NativeVariant = "n/a";
                if (logger.IsErrorEnabled)
                {
                    logger.ErrorException("Unable to get API version", fe);
                }
            }
        }

        /// <summary>
        /// Parses the trademark as "yyyy/MM/dd HH:mm" in the en-US culture and writes it back as
        /// "MMM dd yyyy HH:mm:ss". The month number becomes its abbreviated name, and seconds are
        /// always ":00". A text that does not match returns false. A null text throws
        /// ArgumentNullException, which the constructor's catch handles.
        /// </summary>
        private bool SetBuildDate(String trademark)
        {
            try
            {
                CultureInfo ci = new CultureInfo("en-US");
                DateTime dt = DateTime.ParseExact(
                    trademark, "yyyy/MM/dd HH:mm", ci);
                String s = dt.ToString("MMM dd yyyy HH:mm:ss", ci);
                if (String.IsNullOrEmpty(s))
                {
                    return false;
                }
                _BuildDate = s;
                return true;
            }
            catch (System.FormatException)
            {
                return false;
            }
        }
    }
}
