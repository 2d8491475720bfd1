/*
 * Declares managed entry points into a native library named SmartGlass, using P/Invoke. The
 * entries are grouped into classes that hold only static extern members and whose names mirror the
 * native function prefixes. Every native object appears on the managed side as an opaque IntPtr
 * handle. Some calls create handles (GetDefault, GetCurrentReading, GetAt, the sensor and surface
 * accessors), property-style calls take a handle as their first self argument, and each group has
 * a Dispose entry that takes a handle. Asynchronous work and events report through UnityAOT
 * callback types plus a caller-chosen userData pointer, and each event registration returns an
 * Int64 token that the matching UnRegister call consumes.
 */
using System;
using System.Runtime.InteropServices;

namespace SmartGlass
{
    /// <summary>
    /// Binds the inclinometer entries. GetDefault takes no handle and returns one; every other
    /// member takes a handle as self. GetCurrentReading returns a second handle, which is read
    /// through InclinometerReadingPlugin and has its own Dispose, so the sensor handle and each
    /// reading handle are released through different entries.
    /// </summary>
    public class InclinometerPlugin
    {
        /// <summary>
        /// MinimumReportInterval and ReportInterval both return UInt32, the type SetReportInterval
        /// accepts. A value read from either can therefore go straight to the setter without
        /// conversion. The signatures do not state the unit.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 Inclinometer_MinimumReportInterval(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 Inclinometer_ReportInterval(IntPtr self);

        /// <summary>
        /// Returns void, so the binding gives no success signal. Calling ReportInterval afterwards
        /// is the only way, through these entries, to see the interval the native side now reports.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void Inclinometer_SetReportInterval(IntPtr self, UInt32 val);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void Inclinometer_Dispose(IntPtr self);

        /// <summary>
        /// Each call yields its own reading handle, which is paired with
        /// InclinometerReading_Dispose rather than Inclinometer_Dispose.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Inclinometer_GetCurrentReading(IntPtr self);

        /// <summary>
        /// This is the only inclinometer entry without a self parameter. The marshaller passes the
        /// returned IntPtr through unchecked, so any IntPtr.Zero check is left to the caller before
        /// the handle reaches the other entries.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Inclinometer_GetDefault();
    }

    /// <summary>
    /// Takes reading handles from Inclinometer_GetCurrentReading. Pitch, roll and yaw are three
    /// separate native calls on the same handle, so reading all three angles costs three
    /// transitions into native code. Yaw is declared after Timestamp, but the order of declaration
    /// does not affect calling.
    /// </summary>
    public class InclinometerReadingPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern float InclinometerReading_PitchDegrees(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern float InclinometerReading_RollDegrees(IntPtr self);

        /// <summary>
        /// The timestamp is UInt64 here and in every other reading group, so all sensors give the
        /// same managed timestamp type. The binding does not state the unit or epoch.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt64 InclinometerReading_Timestamp(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern float InclinometerReading_YawDegrees(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void InclinometerReading_Dispose(IntPtr self);
    }

    /// <summary>
    /// Binds the compass entries with the same six-entry shape as the inclinometer group: two
    /// interval getters, an interval setter, Dispose, GetCurrentReading and a handle-free
    /// GetDefault. The handles flow the same way.
    /// </summary>
    public class CompassPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 Compass_MinimumReportInterval(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 Compass_ReportInterval(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void Compass_SetReportInterval(IntPtr self, UInt32 val);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void Compass_Dispose(IntPtr self);

        /// <summary>
        /// Returns a compass reading handle, which is read and released through
        /// CompassReadingPlugin.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Compass_GetCurrentReading(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Compass_GetDefault();
    }

    /// <summary>
    /// Reads compass reading handles. The heading comes back as double, unlike the float angles of
    /// the inclinometer reading, so code that mixes the two needs an explicit conversion.
    /// </summary>
    public class CompassReadingPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern double CompassReading_HeadingMagneticNorth(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt64 CompassReading_Timestamp(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void CompassReading_Dispose(IntPtr self);
    }

    /// <summary>
    /// Binds the light sensor entries with the same interval, reading, Dispose and GetDefault shape
    /// as the other sensor groups. SmartGlassSensorsPlugin declares no light sensor accessor, so in
    /// these bindings a light sensor handle comes only from LightSensor_GetDefault.
    /// </summary>
    public class LightSensorPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 LightSensor_MinimumReportInterval(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 LightSensor_ReportInterval(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void LightSensor_SetReportInterval(IntPtr self, UInt32 val);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void LightSensor_Dispose(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr LightSensor_GetCurrentReading(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr LightSensor_GetDefault();
    }

    /// <summary>
    /// Reads light sensor reading handles: illuminance as a float plus the shared UInt64 timestamp,
    /// each fetched by a separate call.
    /// </summary>
    public class LightSensorReadingPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern float LightSensorReading_IlluminanceInLux(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt64 LightSensorReading_Timestamp(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void LightSensorReading_Dispose(IntPtr self);
    }

    /// <summary>
    /// Binds the orientation sensor entries with the same six-entry shape as the other sensor
    /// groups.
    /// </summary>
    public class OrientationSensorPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 OrientationSensor_MinimumReportInterval(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 OrientationSensor_ReportInterval(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void OrientationSensor_SetReportInterval(IntPtr self, UInt32 val);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void OrientationSensor_Dispose(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr OrientationSensor_GetCurrentReading(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr OrientationSensor_GetDefault();
    }

    /// <summary>
    /// Declares only Timestamp and Dispose. Through these bindings, an orientation reading handle
    /// yields just its time value and then must be disposed.
    /// </summary>
    public class OrientationSensorReadingPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt64 OrientationSensorReading_Timestamp(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void OrientationSensorReading_Dispose(IntPtr self);
    }

    /// <summary>
    /// Binds the accelerometer entries with the same interval, reading, Dispose and GetDefault
    /// shape as the other sensor groups.
    /// </summary>
    public class AccelerometerPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 Accelerometer_MinimumReportInterval(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 Accelerometer_ReportInterval(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void Accelerometer_SetReportInterval(IntPtr self, UInt32 val);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void Accelerometer_Dispose(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Accelerometer_GetCurrentReading(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Accelerometer_GetDefault();
    }

    /// <summary>
    /// Returns the three acceleration axes as doubles from separate calls. A full X, Y, Z sample
    /// costs three native transitions on the same reading handle, followed by Timestamp and
    /// Dispose.
    /// </summary>
    public class AccelerometerReadingPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern double AccelerometerReading_AccelerationX(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern double AccelerometerReading_AccelerationY(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern double AccelerometerReading_AccelerationZ(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt64 AccelerometerReading_Timestamp(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void AccelerometerReading_Dispose(IntPtr self);
    }

    /// <summary>
    /// Binds the gyrometer entries with the same six-entry shape as the accelerometer group.
    /// </summary>
    public class GyrometerPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 Gyrometer_MinimumReportInterval(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 Gyrometer_ReportInterval(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void Gyrometer_SetReportInterval(IntPtr self, UInt32 val);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void Gyrometer_Dispose(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Gyrometer_GetCurrentReading(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr Gyrometer_GetDefault();
    }

    /// <summary>
    /// Returns angular velocity per axis as a double, one call per axis, on the handle from
    /// Gyrometer_GetCurrentReading.
    /// </summary>
    public class GyrometerReadingPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern double GyrometerReading_AngularVelocityX(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern double GyrometerReading_AngularVelocityY(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern double GyrometerReading_AngularVelocityZ(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt64 GyrometerReading_Timestamp(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void GyrometerReading_Dispose(IntPtr self);
    }

    /// <summary>
    /// Binds a native collection: Size gives the element count, GetAt returns one element as its
    /// own IntPtr handle, and Dispose takes the collection handle.
    /// </summary>
    public class SmartGlassDeviceCollectionPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassDeviceCollection_Dispose(IntPtr self);

        /// <summary>
        /// Size returns UInt32, the same type GetAt takes for idx, so an index loop bounded by Size
        /// needs no sign or width conversion.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 SmartGlassDeviceCollection_Size(IntPtr self);

        /// <summary>
        /// The element comes back as a separate handle from the collection's own handle.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassDeviceCollection_GetAt(IntPtr self, UInt32 idx);
    }

    /// <summary>
    /// Binds the device entries. Most members are accessors that take the device handle and return
    /// either raw IntPtr values or numbers. FindAllAsync and CreateFromIdAsync take no handle and
    /// report their results later through a callback. SetActiveSurfaceAsync takes the device and a
    /// surface as explicit arguments instead of a self parameter.
    /// </summary>
    public class SmartGlassDevicePlugin
    {
        /// <summary>
        /// AuxiliaryStream, HtmlSurface and TextEntrySurface return handles that are consumed by
        /// the matching SmartGlassAuxiliaryStreamPlugin, SmartGlassHtmlSurfacePlugin and
        /// SmartGlassTextEntrySurfacePlugin entries.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassDevice_AuxiliaryStream(IntPtr self);

        /// <summary>
        /// Returns IntPtr rather than string, so the runtime performs no conversion and frees
        /// nothing. The caller decides how to read whatever the pointer refers to. Id and UserXuid
        /// work the same way.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassDevice_DisplayName(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassDevice_HtmlSurface(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassDevice_Id(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassDevice_TextEntrySurface(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassDevice_Dispose(IntPtr self);

        /// <summary>
        /// UserId comes back as a plain int, while UserXuid is an IntPtr, so the two user values
        /// need different handling on the managed side.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern int SmartGlassDevice_UserId(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassDevice_UserXuid(IntPtr self);

        /// <summary>
        /// Horizontal and vertical DPI are separate calls, each returning UInt32.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 SmartGlassDevice_GetDpiX(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 SmartGlassDevice_GetDpiY(IntPtr self);

        /// <summary>
        /// The bool is the immediate result of starting the call and is default-marshalled as a
        /// 4-byte Win32 BOOL. The found result arrives later through the callback, and userData is
        /// handed to native code alongside it.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SmartGlassDevice_FindAllAsync(UnityAOT.ObjectResultCallback callback, IntPtr userData);

        /// <summary>
        /// The id is marshalled as a null-terminated UTF-16 copy that lives only for the duration
        /// of this call. A null string reaches native code as a null pointer.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SmartGlassDevice_CreateFromIdAsync([MarshalAs(UnmanagedType.LPWStr)] string id, UnityAOT.ObjectResultCallback callback, IntPtr userData);

        /// <summary>
        /// Both device and surface are raw handles passed through unchanged. Completion is reported
        /// through GenericActionCallback rather than the ObjectResultCallback used by the two
        /// lookup calls.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SmartGlassDevice_SetActiveSurfaceAsync(IntPtr device, IntPtr surface, UnityAOT.GenericActionCallback callback, IntPtr userData);
    }

    /// <summary>
    /// Binds the HTML surface entries: Id, a Sensors handle, a Visible flag, Dispose, and
    /// SubmitMessageAsync, which takes the surface explicitly rather than as self.
    /// </summary>
    public class SmartGlassHtmlSurfacePlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassHtmlSurface_Id(IntPtr self);

        /// <summary>
        /// Returns a handle whose accessors are declared in SmartGlassSensorsPlugin.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassHtmlSurface_Sensors(IntPtr self);

        /// <summary>
        /// Visible is returned as a raw int, not a bool, so turning it into a flag happens on the
        /// managed side.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern int SmartGlassHtmlSurface_Visible(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassHtmlSurface_Dispose(IntPtr self);

        /// <summary>
        /// The message is copied to a UTF-16 buffer that is valid only while this call runs. The
        /// returned bool is the start result, and completion comes later through the callback with
        /// userData.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SmartGlassHtmlSurface_SubmitMessageAsync(IntPtr surface, [MarshalAs(UnmanagedType.LPWStr)] string message, UnityAOT.GenericActionCallback callback, IntPtr userData);
    }

    /// <summary>
    /// Binds event-argument handles: Message returns a raw IntPtr, and Dispose takes the
    /// event-argument handle.
    /// </summary>
    public class SmartGlassMessageReceivedEventArgsPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassMessageReceivedEventArgs_Message(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassMessageReceivedEventArgs_Dispose(IntPtr self);
    }

    /// <summary>
    /// Binds four event kinds: message received, pointer moved, pointer pressed and pointer
    /// released. Each Register call takes a callback and userData and returns an Int64 token. The
    /// matching UnRegister call takes only that token and returns a marshalled bool. None of the
    /// registrations takes a surface handle.
    /// </summary>
    public class SmartGlassHtmlSurfaceCallbacksPlugin
    {
        /// <summary>
        /// Keep the returned Int64. It is the only argument the matching UnRegister entry accepts.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern Int64 SmartGlassHtmlSurfaceCallbacks_RegisterForSmartGlassMessageReceivedCallback(UnityAOT.ObjectResultCallback callback, IntPtr userData);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SmartGlassHtmlSurfaceCallbacks_UnRegisterForSmartGlassMessageReceivedCallback(Int64 eventHandler);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern Int64 SmartGlassHtmlSurfaceCallbacks_RegisterForPointerMovedCallback(UnityAOT.ObjectResultCallback callback, IntPtr userData);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SmartGlassHtmlSurfaceCallbacks_UnRegisterForPointerMovedCallback(Int64 eventHandler);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern Int64 SmartGlassHtmlSurfaceCallbacks_RegisterForPointerPressedCallback(UnityAOT.ObjectResultCallback callback, IntPtr userData);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SmartGlassHtmlSurfaceCallbacks_UnRegisterForPointerPressedCallback(Int64 eventHandler);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern Int64 SmartGlassHtmlSurfaceCallbacks_RegisterForPointerReleasedCallback(UnityAOT.ObjectResultCallback callback, IntPtr userData);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SmartGlassHtmlSurfaceCallbacks_UnRegisterForPointerReleasedCallback(Int64 eventHandler);
    }

    /// <summary>
    /// Binds a sensors handle to five accessors, one each for the accelerometer, compass,
    /// gyrometer, inclinometer and orientation sensor handles, plus Dispose for the container
    /// itself.
    /// </summary>
    public class SmartGlassSensorsPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassSensors_Accelerometer(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassSensors_Compass(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassSensors_Gyrometer(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassSensors_Inclinometer(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassSensors_OrientationSensor(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassSensors_Dispose(IntPtr self);
    }

    /// <summary>
    /// Binds the text entry surface entries. They are mostly getter and setter pairs, plus
    /// read-only Id, Result, Text and Visible, Dispose, and SetSelection.
    /// </summary>
    public class SmartGlassTextEntrySurfacePlugin
    {
        /// <summary>
        /// String-valued getters return IntPtr while their setters take a string marshalled as
        /// LPWStr. A value read from FlowDirection, InputScope, Language, Prompt or Text therefore
        /// has to be converted before it can be passed back to its setter.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassTextEntrySurface_FlowDirection(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassTextEntrySurface_SetFlowDirection(IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] string val);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassTextEntrySurface_Id(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassTextEntrySurface_InputScope(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassTextEntrySurface_SetInputScope(IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] string val);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassTextEntrySurface_Language(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassTextEntrySurface_SetLanguage(IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] string val);

        /// <summary>
        /// MaxLength is UInt32 in both directions, so the getter's result can be passed to
        /// SetMaxLength unchanged.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 SmartGlassTextEntrySurface_MaxLength(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassTextEntrySurface_SetMaxLength(IntPtr self, UInt32 val);

        /// <summary>
        /// Options is read and written as one UInt32 value. The binding does not name or separate
        /// any parts within it.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 SmartGlassTextEntrySurface_Options(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassTextEntrySurface_SetOptions(IntPtr self, UInt32 val);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassTextEntrySurface_Prompt(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassTextEntrySurface_SetPrompt(IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] string val);

        /// <summary>
        /// Result has a getter but no setter here and returns a UInt32.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 SmartGlassTextEntrySurface_Result(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr SmartGlassTextEntrySurface_Text(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassTextEntrySurface_SetText(IntPtr self, [MarshalAs(UnmanagedType.LPWStr)] string val);

        /// <summary>
        /// Visible is a raw int here too, matching the HTML surface binding.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern int SmartGlassTextEntrySurface_Visible(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassTextEntrySurface_Dispose(IntPtr self);

        /// <summary>
        /// Start and length are both UInt32, so negative values cannot be expressed through this
        /// signature.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassTextEntrySurface_SetSelection(IntPtr self, UInt32 start, UInt32 length);
    }

    /// <summary>
    /// Binds text-changed and text-entry-finished events with GenericBoolCallback. Each register
    /// call returns an Int64 token for unregistering.
    /// </summary>
    public class SmartGlassTextEntrySurfaceCallbacksPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern Int64 SmartGlassTextEntrySurfaceCallbacks_RegisterForSmartGlassTextEntryTextChangedCallback(UnityAOT.GenericBoolCallback callback, IntPtr userData);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SmartGlassTextEntrySurfaceCallbacks_UnRegisterForSmartGlassTextEntryTextChangedCallback(Int64 eventHandler);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern Int64 SmartGlassTextEntrySurfaceCallbacks_RegisterForSmartGlassTextEntryTextEntryFinishedCallback(UnityAOT.GenericBoolCallback callback, IntPtr userData);

        /// <summary>
        /// Unlike the other UnRegister entries, this one also takes a surface handle, so that
        /// handle must still be available when the caller unregisters.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SmartGlassTextEntrySurfaceCallbacks_UnRegisterForSmartGlassTextEntryTextEntryFinishedCallback(IntPtr surface, Int64 eventHandler);
    }

    /// <summary>
    /// Binds the auxiliary stream entries: Open, Close, Read, Write, and Dispose on the stream
    /// handle.
    /// </summary>
    public class SmartGlassAuxiliaryStreamPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassAuxiliaryStream_Open(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassAuxiliaryStream_Close(IntPtr self);

        /// <summary>
        /// The data buffer is a raw IntPtr, so the marshaller neither copies nor pins anything. The
        /// memory must stay valid for the call, for example memory from Marshal.AllocHGlobal or a
        /// pinned array. Length travels separately as an Int32, and the bool result is a 4-byte
        /// BOOL.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SmartGlassAuxiliaryStream_Read(IntPtr self, IntPtr data, Int32 length);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern bool SmartGlassAuxiliaryStream_Write(IntPtr self, IntPtr data, Int32 length);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassAuxiliaryStream_Dispose(IntPtr self);
    }

    /// <summary>
    /// Binds pointer-point handles: frame and pointer identifiers as UInt32, an int contact flag,
    /// float positions, a UInt64 timestamp, and Dispose.
    /// </summary>
    public class SmartGlassPointingPointWrapperPlugin
    {
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 SmartGlassPointingPointWrapper_FrameId(IntPtr self);

        /// <summary>
        /// IsInContact is a raw int rather than a bool, as with the surface Visible entries.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern int SmartGlassPointingPointWrapper_IsInContact(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 SmartGlassPointingPointWrapper_PointerId(IntPtr self);

        /// <summary>
        /// posX and posY are a separate pair from rawPosX and rawPosY. Each coordinate is its own
        /// native call, so one full point costs four calls.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern float SmartGlassPointingPointWrapper_posX(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern float SmartGlassPointingPointWrapper_posY(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern float SmartGlassPointingPointWrapper_rawPosX(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern float SmartGlassPointingPointWrapper_rawPosY(IntPtr self);

        /// <summary>
        /// The timestamp uses the same UInt64 type as every sensor reading timestamp.
        /// </summary>
        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt64 SmartGlassPointingPointWrapper_Timestamp(IntPtr self);

        [DllImport("SmartGlass", CallingConvention = CallingConvention.StdCall)]
        public static extern void SmartGlassPointingPointWrapper_Dispose(IntPtr self);
    }
}
