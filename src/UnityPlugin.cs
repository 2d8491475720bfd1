using System;
using System.Runtime.InteropServices;

namespace UnityPlugin
{
    public static class Utils
    {
        public delegate IntPtr NativeStringGetter();

        public delegate UInt64 NativeDateTimeGetter();

        /// <summary>
        /// Native strings are UTF-16 and stay native code's own; a zero pointer gives null.
        /// </summary>
        public static string MarshalString(NativeStringGetter getter)
        {
            IntPtr ptr = getter();
            return (ptr == IntPtr.Zero) ? null : Marshal.PtrToStringUni(ptr);
        }

        /// <summary>
        /// Asks native code only while the field is null.
        /// </summary>
        public static string MarshalCachedString(ref string field, NativeStringGetter getter)
        {
            if (field == null)
            {
                field = MarshalString(getter);
            }
            return field;
        }

        /// <summary>
        /// Native times are file times, 100-ns ticks since 1601-01-01 UTC, and are given in local
        /// time. Asks native code only while the field is unset.
        /// </summary>
        public static DateTime MarshalCachedDateTime(ref DateTime field, NativeDateTimeGetter getter)
        {
            if (field == default(DateTime))
            {
                field = DateTime.FromFileTime((long)getter());
            }
            return field;
        }

        public static string FormatException(Exception e)
        {
            return e.ToString();
        }
    }

    public static class SmartGlassLog
    {
        /// <summary>
        /// Writes an exception that a callback threw through the engine's log.
        /// </summary>
        public static void LogCallbackException(string message)
        {
            UnityEngine.Debug.LogError("SmartGlass callback exception: " + message);
        }
    }
}
