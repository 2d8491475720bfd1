// Does the host's part and no more: the stand-in's companion side plays two devices, and the
// library is called as an engine's script would call it.
using System;
using SmartGlass;
using SmartGlass.Stubs;
using UnityAOT;

Console.WriteLine("The devices below are played by the SmartGlass stand-in in stubs/, not real ones.");
// Both devices connect before any library call, so the search below finds them; the tablet
// connects first.
Companion.Connect("tablet-1", "Living room tablet", 7, "2533274790395904", 160, 160);
Companion.Connect("phone-2", "Phone", 8, "2533274790395905", 320, 320);
Companion.SetReading("tablet-1", CompanionSensor.Accelerometer, 0.02, -0.98, 0.11);

SmartGlassDevice tablet = null;
// The rest of the script reads tablet right after this call, so it relies on the callback having
// run before FindAllAsync returns; otherwise tablet would still be null at the next line.
SmartGlassDevice.FindAllAsync((devices, op) =>
{
    for (uint i = 0; i < devices.Size; i++)
    {
        SmartGlassDevice device = devices.GetAt(i);
        Console.WriteLine($"Found {device.DisplayName} ({device.Id}): user {device.UserId()}, xuid {device.UserXuid()}, {device.GetDpiX()}x{device.GetDpiY()} dpi");
        // Keeps the first device found, the tablet, rather than the last.
        tablet = tablet ?? device;
    }
});

SmartGlassHtmlSurface html = tablet.HtmlSurface;
GenericActionCallback shown = (result, userData) => Console.WriteLine($"Showing {html.Id}: visible {html.Visible}");
tablet.SetActiveSurfaceAsync(tablet, html.GetNativePtr(), shown, IntPtr.Zero);

SmartGlassHtmlSurface.SubmitMessageAsync(html, "level 2 unlocked", op => Console.WriteLine($"The companion received: {Companion.LastMessage(tablet.Id)}"));

ObjectResultCallback received = (result, lresult, userData) =>
{
    using (var args = new SmartGlassMessageReceivedEventArgs(lresult))
    {
        Console.WriteLine($"Message received: {args.Message}");
    }
};
// The companion's message is sent between registering and unregistering, so the callback prints
// it.
long token = SmartGlassHtmlSurfaceCallbacksPlugin.SmartGlassHtmlSurfaceCallbacks_RegisterForSmartGlassMessageReceivedCallback(received, IntPtr.Zero);
Companion.SendMessage(tablet.Id, "start level 2");
SmartGlassHtmlSurfaceCallbacksPlugin.SmartGlassHtmlSurfaceCallbacks_UnRegisterForSmartGlassMessageReceivedCallback(token);

AccelerometerReading reading = html.Sensors.Accelerometer.GetCurrentReading();
Console.WriteLine($"Accelerometer: {reading.AccelerationX}, {reading.AccelerationY}, {reading.AccelerationZ} at {reading.Timestamp}");
// Keeps both delegates reachable until here, past the calls that handed them to native code.
GC.KeepAlive(shown);
GC.KeepAlive(received);
