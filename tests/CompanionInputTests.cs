/*
 * Drives the companion side of two connected devices and checks what the library then reports:
 * sensor readings and report intervals, default sensors, touches, text entry and the auxiliary
 * stream. The constructor resets and reconnects both devices through DeviceTests, so each test
 * starts from the same tablet and phone. Callback tests register delegates, make the companion
 * act, unregister, then act again to show nothing more arrives. Most tests end by passing their
 * wrappers to AssertDisposeReleasesOnce.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using SmartGlass.Stubs;
using UnityAOT;
using Xunit;

namespace SmartGlass.Tests
{
    /// <summary>
    /// What the companion gives the console through sensors, touches, text entry and the
    /// auxiliary stream.
    /// </summary>
    public class CompanionInputTests
    {
        public CompanionInputTests()
        {
            DeviceTests.ConnectTwoDevices();
        }

        [Fact]
        public void SensorsGiveCompanionReadings()
        {
            SmartGlassSensors sensors = DeviceTests.Open("tablet-1").HtmlSurface.Sensors;
            // No reading has been set for the tablet yet, so the first read is expected to give
            // null rather than a zeroed reading.
            Assert.Null(sensors.Accelerometer.GetCurrentReading());
            // The window opens a second before the readings are set and closes a second after they
            // are read, which allows for clock rounding while still catching a timestamp that is
            // unset or fixed.
            DateTime before = DateTime.Now.AddSeconds(-1);
            Companion.SetReading("tablet-1", CompanionSensor.Accelerometer, 0.5, -1, 9.75);
            Companion.SetReading("tablet-1", CompanionSensor.Compass, 270, 0, 0);
            Companion.SetReading("tablet-1", CompanionSensor.Gyrometer, 1, 2, 3);
            Companion.SetReading("tablet-1", CompanionSensor.Inclinometer, 10, 20, 30);
            Companion.SetReading("tablet-1", CompanionSensor.OrientationSensor, 0, 0, 0);

            AccelerometerReading acceleration = sensors.Accelerometer.GetCurrentReading();
            Assert.Equal(new[] { 0.5, -1, 9.75 }, new[] { acceleration.AccelerationX, acceleration.AccelerationY, acceleration.AccelerationZ });
            Assert.InRange(acceleration.Timestamp, before, DateTime.Now.AddSeconds(1));
            Assert.Equal(270, sensors.Compass.GetCurrentReading().HeadingMagneticNorth);
            GyrometerReading rotation = sensors.Gyrometer.GetCurrentReading();
            Assert.Equal(new[] { 1.0, 2, 3 }, new[] { rotation.AngularVelocityX, rotation.AngularVelocityY, rotation.AngularVelocityZ });
            InclinometerReading tilt = sensors.Inclinometer.GetCurrentReading();
            Assert.Equal(new[] { 10f, 20, 30 }, new[] { tilt.PitchDegrees, tilt.RollDegrees, tilt.YawDegrees });
            Assert.InRange(sensors.OrientationSensor.GetCurrentReading().Timestamp, before, DateTime.Now.AddSeconds(1));

            // The report interval is kept per sensor: setting the gyrometer's to 50 leaves the
            // compass at 0, and the gyrometer's minimum stays 16.
            sensors.Gyrometer.ReportInterval = 50;
            Assert.Equal(50u, sensors.Gyrometer.ReportInterval);
            Assert.Equal(0u, sensors.Compass.ReportInterval);
            Assert.Equal(16u, sensors.Gyrometer.MinimumReportInterval);

            AssertDisposeReleasesOnce(acceleration, sensors.Compass.GetCurrentReading(), rotation, tilt,
                sensors.OrientationSensor.GetCurrentReading(), sensors.Accelerometer, sensors.Compass,
                sensors.Gyrometer, sensors.Inclinometer, sensors.OrientationSensor, sensors);
        }

        /// <summary>
        /// After a Dispose the handle is zero, so a further Dispose, or the finalizer, releases
        /// nothing.
        /// </summary>
        private static void AssertDisposeReleasesOnce(params IDisposable[] wrappers)
        {
            foreach (IDisposable wrapper in wrappers)
            {
                wrapper.Dispose();
                Assert.Equal(IntPtr.Zero, ((IWrappedObject)wrapper).GetNativePtr());
                wrapper.Dispose();
            }
        }

        [Fact]
        public void DefaultSensorsAreTheFirstDevicesWhileOneIsConnected()
        {
            // The phone gets a different lux value so the assertion shows which device supplies
            // the default sensor: the tablet, connected first, gives 300, not the phone's 100.
            Companion.SetReading("phone-2", CompanionSensor.LightSensor, 100, 0, 0);
            Companion.SetReading("tablet-1", CompanionSensor.LightSensor, 300, 0, 0);

            LightSensor light = LightSensor.GetDefault();
            Assert.Equal(300f, light.GetCurrentReading().IlluminanceInLux);
            AssertDisposeReleasesOnce(light.GetCurrentReading(), light);
            Assert.NotNull(Accelerometer.GetDefault());
            Assert.NotNull(Compass.GetDefault());
            Assert.NotNull(Gyrometer.GetDefault());
            Assert.NotNull(Inclinometer.GetDefault());
            Assert.NotNull(OrientationSensor.GetDefault());

            // Reset disconnects every device, after which each GetDefault is expected to give null
            // rather than a sensor of a gone device.
            Companion.Reset();
            Assert.Null(Accelerometer.GetDefault());
            Assert.Null(Compass.GetDefault());
            Assert.Null(Gyrometer.GetDefault());
            Assert.Null(Inclinometer.GetDefault());
            Assert.Null(LightSensor.GetDefault());
            Assert.Null(OrientationSensor.GetDefault());
        }

        [Fact]
        public void TouchesArriveUntilUnregistered()
        {
            var points = new List<string>();
            var wrappers = new List<SmartGlassPointingPointWrapper>();
            // One delegate serves all three registrations; userData 1, 2 or 3 tells press, move
            // and release apart in each recorded line.
            ObjectResultCallback touched = (result, lresult, userData) =>
            {
                // The point is disposed when the block ends, and the list keeps the disposed
                // wrapper so the test can later check that it releases nothing more.
                using (var p = new SmartGlassPointingPointWrapper(lresult))
                {
                    Assert.NotEqual(0ul, p.Timestamp);
                    points.Add(string.Join(" ", userData, p.FrameId, p.IsInContact, p.PointerId, p.posX, p.posY, p.rawPosX, p.rawPosY));
                    wrappers.Add(p);
                }
            };
            long pressed = SmartGlassHtmlSurfaceCallbacksPlugin.SmartGlassHtmlSurfaceCallbacks_RegisterForPointerPressedCallback(touched, new IntPtr(1));
            long moved = SmartGlassHtmlSurfaceCallbacksPlugin.SmartGlassHtmlSurfaceCallbacks_RegisterForPointerMovedCallback(touched, new IntPtr(2));
            long released = SmartGlassHtmlSurfaceCallbacksPlugin.SmartGlassHtmlSurfaceCallbacks_RegisterForPointerReleasedCallback(touched, new IntPtr(3));

            // With the tablet's dpi of 160 by 150, the press at raw 320, 300 is expected at 192,
            // 192, which matches raw × 96 ÷ dpi (320 × 96 ÷ 160 and 300 × 96 ÷ 150); the move to
            // 480, 150 likewise gives 288, 96.
            Companion.Touch("tablet-1", CompanionTouch.Press, 5, 320, 300);
            Companion.Touch("tablet-1", CompanionTouch.Move, 5, 480, 150);
            Companion.Touch("tablet-1", CompanionTouch.Release, 5, 480, 150);
            Assert.True(SmartGlassHtmlSurfaceCallbacksPlugin.SmartGlassHtmlSurfaceCallbacks_UnRegisterForPointerPressedCallback(pressed));
            Assert.True(SmartGlassHtmlSurfaceCallbacksPlugin.SmartGlassHtmlSurfaceCallbacks_UnRegisterForPointerMovedCallback(moved));
            Assert.True(SmartGlassHtmlSurfaceCallbacksPlugin.SmartGlassHtmlSurfaceCallbacks_UnRegisterForPointerReleasedCallback(released));
            Companion.Touch("tablet-1", CompanionTouch.Press, 5, 1, 1);

            // Fields are userData, frame id, contact, pointer id, scaled x and y, then raw x and
            // y; frame ids count 1 to 3, and only the release is out of contact. The press sent
            // after unregistering adds no line.
            Assert.Equal(new[]
            {
                "1 1 True 5 192 192 320 300",
                "2 2 True 5 288 96 480 150",
                "3 3 False 5 288 96 480 150",
            }, points);
            AssertDisposeReleasesOnce(wrappers.ToArray());
            GC.KeepAlive(touched);
        }

        [Fact]
        public void TextEntryCrossesBothWays()
        {
            SmartGlassTextEntrySurface text = DeviceTests.Open("tablet-1").TextEntrySurface;
            var events = new List<string>();
            GenericBoolCallback changed = (result, value, userData) => events.Add("changed " + value);
            GenericBoolCallback finished = (result, value, userData) => events.Add("finished " + value);
            long changedToken = SmartGlassTextEntrySurfaceCallbacksPlugin.SmartGlassTextEntrySurfaceCallbacks_RegisterForSmartGlassTextEntryTextChangedCallback(changed, IntPtr.Zero);
            long finishedToken = SmartGlassTextEntrySurfaceCallbacksPlugin.SmartGlassTextEntrySurfaceCallbacks_RegisterForSmartGlassTextEntryTextEntryFinishedCallback(finished, IntPtr.Zero);

            // Each string and number set here is read back from the companion's side below,
            // showing that it crossed to native code.
            text.Prompt = "Your name?";
            text.InputScope = "PersonalFullName";
            text.Language = "en-GB";
            text.FlowDirection = "LeftToRight";
            text.MaxLength = 5;
            // AcceptsReturn (1) combined with IsPassword (2) crosses as the uint 3, the second
            // number checked below.
            text.Options = TextEntryOptions.AcceptsReturn | TextEntryOptions.IsPassword;
            text.SetSelection(1, 2);
            Assert.Equal("Your name?", Companion.TextEntryString("tablet-1", CompanionText.Prompt));
            Assert.Equal("PersonalFullName", Companion.TextEntryString("tablet-1", CompanionText.InputScope));
            Assert.Equal("en-GB", Companion.TextEntryString("tablet-1", CompanionText.Language));
            Assert.Equal("LeftToRight", Companion.TextEntryString("tablet-1", CompanionText.FlowDirection));
            // The expected order follows the CompanionNumber array: max length 5, options 3, then
            // selection start 1 and length 2 from SetSelection(1, 2).
            Assert.Equal(new uint[] { 5, 3, 1, 2 }, new[] { CompanionNumber.MaxLength, CompanionNumber.Options, CompanionNumber.SelectionStart, CompanionNumber.SelectionLength }.Select(n => Companion.TextEntryNumber("tablet-1", n)));
            Assert.Equal(5u, text.MaxLength);
            Assert.Equal(TextEntryOptions.AcceptsReturn | TextEntryOptions.IsPassword, text.Options);

            // The companion types nine characters, but MaxLength is 5, so the text the console
            // reads is cut to the first five, Alexa.
            Companion.Type("tablet-1", "Alexandra");
            Assert.Equal("Alexa", text.Text);
            // Only one changed event is expected in all, although both the companion's typing and
            // this set change the text.
            text.Text = "Bob";
            Assert.Equal("Bob", Companion.TextEntryString("tablet-1", CompanionText.Text));
            // Submitted ends the entry; Result reads it back, and the finished callback gets true.
            Companion.FinishTextEntry("tablet-1", (uint)TextEntryResult.Submitted);
            Assert.Equal(TextEntryResult.Submitted, text.Result);

            Assert.True(SmartGlassTextEntrySurfaceCallbacksPlugin.SmartGlassTextEntrySurfaceCallbacks_UnRegisterForSmartGlassTextEntryTextChangedCallback(changedToken));
            // Unlike the changed-event unregister, this one takes the surface's native pointer as
            // well as the token.
            Assert.True(SmartGlassTextEntrySurfaceCallbacksPlugin.SmartGlassTextEntrySurfaceCallbacks_UnRegisterForSmartGlassTextEntryTextEntryFinishedCallback(text.GetNativePtr(), finishedToken));
            Companion.Type("tablet-1", "Eve");
            Companion.FinishTextEntry("tablet-1", (uint)TextEntryResult.Cancelled);
            Assert.Equal(new[] { "changed True", "finished True" }, events);
            AssertDisposeReleasesOnce(text);
            GC.KeepAlive(changed);
            GC.KeepAlive(finished);
        }

        [Fact]
        public void StreamCarriesBytesBothWays()
        {
            SmartGlassAuxiliaryStream stream = DeviceTests.Open("tablet-1").AuxiliaryStream;
            IntPtr buffer = Marshal.AllocHGlobal(4);
            var bytes = new byte[4];
            stream.Open();

            Marshal.Copy(new byte[] { 1, 2, 3 }, 0, buffer, 3);
            Assert.True(stream.Write(buffer, 3));
            // The companion offers room for 4 but gets 3, the count written, so the fourth array
            // byte keeps its initial 0.
            Assert.Equal(3, Companion.StreamReceive("tablet-1", bytes, 4));
            Assert.Equal(new byte[] { 1, 2, 3, 0 }, bytes);

            Companion.StreamSend("tablet-1", new byte[] { 9, 8, 7 }, 3);
            // Two reads of 2 and 1 bytes take the companion's 3 in order, the second landing at
            // offset 2, so the buffer holds 9, 8, 7.
            Assert.True(stream.Read(buffer, 2));
            Assert.True(stream.Read(buffer + 2, 1));
            Marshal.Copy(buffer, bytes, 0, 3);
            Assert.Equal(new byte[] { 9, 8, 7 }, bytes[..3]);
            stream.Close();
            AssertDisposeReleasesOnce(stream);
            Marshal.FreeHGlobal(buffer);
        }

        [Fact]
        public void StreamRefusesWritesWhileClosedAndShortReads()
        {
            SmartGlassAuxiliaryStream stream = DeviceTests.Open("tablet-1").AuxiliaryStream;
            IntPtr buffer = Marshal.AllocHGlobal(4);

            Assert.False(stream.Write(buffer, 1));
            stream.Open();
            Companion.StreamSend("tablet-1", new byte[] { 5, 6 }, 2);
            // Asking for 3 when only 2 are waiting fails rather than giving a short read, and the
            // 2 bytes stay waiting: the next read of exactly 2 succeeds with 6 at offset 1.
            Assert.False(stream.Read(buffer, 3));
            Assert.True(stream.Read(buffer, 2));
            Assert.Equal(6, Marshal.ReadByte(buffer, 1));
            stream.Close();
            // After Close, writes are refused again, and the companion finds no bytes waiting.
            Assert.False(stream.Write(buffer, 1));
            Assert.Equal(0, Companion.StreamReceive("tablet-1", new byte[4], 4));
            Marshal.FreeHGlobal(buffer);
        }
    }
}
