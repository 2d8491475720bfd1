// The companion side of the stand-in of the native SmartGlass library (SmartGlass.c beside this
// file): the tests and the example call it to play the phone or tablet. Not part of the library.
using System;
using System.Runtime.InteropServices;

namespace SmartGlass.Stubs
{
    // The orders are those of SmartGlass.c.
    public enum CompanionSurface { None, Html, TextEntry }

    public enum CompanionSensor { Accelerometer, Compass, Gyrometer, Inclinometer, LightSensor, OrientationSensor }

    public enum CompanionTouch { Press, Move, Release }

    public enum CompanionText { Text, Prompt, InputScope, Language, FlowDirection }

    public enum CompanionNumber { MaxLength, Options, SelectionStart, SelectionLength }

    public static class Companion
    {
        private const string Lib = "SmartGlass";

        /// <summary>
        /// Disconnects every device.
        /// </summary>
        [DllImport(Lib, EntryPoint = "Companion_Reset")]
        public static extern void Reset();

        [DllImport(Lib, EntryPoint = "Companion_Connect", CharSet = CharSet.Unicode)]
        public static extern void Connect(string id, string displayName, int userId, string userXuid, uint dpiX, uint dpiY);

        [DllImport(Lib, EntryPoint = "Companion_ShownSurface", CharSet = CharSet.Unicode)]
        public static extern CompanionSurface ShownSurface(string id);

        /// <summary>
        /// The last message that the console submitted to the device's HTML surface.
        /// </summary>
        public static string LastMessage(string id)
        {
            return Marshal.PtrToStringUni(Companion_LastMessage(id));
        }

        /// <summary>
        /// A message from the device's HTML app to the console.
        /// </summary>
        [DllImport(Lib, EntryPoint = "Companion_SendMessage", CharSet = CharSet.Unicode)]
        public static extern void SendMessage(string id, string message);

        /// <summary>
        /// x, y and z in the order of the reading's accessors; unused ones are ignored.
        /// </summary>
        [DllImport(Lib, EntryPoint = "Companion_SetReading", CharSet = CharSet.Unicode)]
        public static extern void SetReading(string id, CompanionSensor sensor, double x, double y, double z);

        [DllImport(Lib, EntryPoint = "Companion_Touch", CharSet = CharSet.Unicode)]
        public static extern void Touch(string id, CompanionTouch touch, uint pointerId, float x, float y);

        /// <summary>
        /// What the console set on the device's text-entry surface.
        /// </summary>
        public static string TextEntryString(string id, CompanionText field)
        {
            return Marshal.PtrToStringUni(Companion_TextEntryString(id, field));
        }

        [DllImport(Lib, EntryPoint = "Companion_TextEntryNumber", CharSet = CharSet.Unicode)]
        public static extern uint TextEntryNumber(string id, CompanionNumber field);

        [DllImport(Lib, EntryPoint = "Companion_Type", CharSet = CharSet.Unicode)]
        public static extern void Type(string id, string text);

        /// <summary>
        /// Submits or cancels text entry with a TextEntryResult value.
        /// </summary>
        [DllImport(Lib, EntryPoint = "Companion_FinishTextEntry", CharSet = CharSet.Unicode)]
        public static extern void FinishTextEntry(string id, uint result);

        [DllImport(Lib, EntryPoint = "Companion_StreamSend", CharSet = CharSet.Unicode)]
        public static extern void StreamSend(string id, byte[] data, int length);

        /// <summary>
        /// Takes up to capacity of the bytes that the console wrote; returns how many.
        /// </summary>
        [DllImport(Lib, EntryPoint = "Companion_StreamReceive", CharSet = CharSet.Unicode)]
        public static extern int StreamReceive(string id, byte[] buffer, int capacity);

        [DllImport(Lib, CharSet = CharSet.Unicode)]
        private static extern IntPtr Companion_LastMessage(string id);

        [DllImport(Lib, CharSet = CharSet.Unicode)]
        private static extern IntPtr Companion_TextEntryString(string id, CompanionText field);
    }
}
