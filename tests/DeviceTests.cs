/*
 * Checks devices, their surfaces and messages through the library's public calls, while the
 * Companion class connects two devices and acts for them. The constructor calls ConnectTwoDevices,
 * which resets the companion side and reconnects the same tablet and phone before each test;
 * CompanionInputTests reuses both helpers. Open reads the result of CreateFromIdAsync at once, so
 * it depends on the op having completed inside that call. Delegates handed to native code are kept
 * alive to the end of each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SmartGlass.Stubs;
using UnityAOT;
using Xunit;

namespace SmartGlass.Tests
{
    /// <summary>
    /// Devices, their surfaces and messages through the library's public calls, with the
    /// stand-in's companion side playing two connected devices.
    /// </summary>
    public class DeviceTests
    {
        public DeviceTests()
        {
            ConnectTwoDevices();
        }

        internal static void ConnectTwoDevices()
        {
            Companion.Reset();
            // The tablet's dpi differ, 160 by 150, so swapped X and Y values show up both in
            // DeviceDetails and in the scaled touch positions.
            Companion.Connect("tablet-1", "Living room tablet", 7, "2533274790395904", 160, 150);
            Companion.Connect("phone-2", "Phone", 8, "2533274790395905", 320, 320);
        }

        internal static SmartGlassDevice Open(string id)
        {
            // Gives null for a device that is not connected, since a failed op holds no Result.
            return SmartGlassDevice.CreateFromIdAsync(id).Result;
        }

        [Fact]
        public void FindAllGivesConnectedDevices()
        {
            SmartGlassDeviceCollection handed = null;
            var op = SmartGlassDevice.FindAllAsync((devices, o) => handed = devices);

            Assert.True(op.Success);
            Assert.Same(op.Result, handed);
            // Devices come in connection order; GetAt past the end, index 2 of 2, is expected to
            // give null rather than throw.
            Assert.Equal(2u, handed.Size);
            Assert.Equal("tablet-1", handed.GetAt(0).Id);
            Assert.Equal("Phone", handed.GetAt(1).DisplayName);
            Assert.Null(handed.GetAt(2));
        }

        [Fact]
        public void CreateFromIdOpensOnlyAConnectedDevice()
        {
            Assert.Equal("phone-2", Open("phone-2").Id);

            // An unknown id and an empty one both complete before the call returns,
            // unsuccessfully, instead of leaving the op pending.
            var unknown = SmartGlassDevice.CreateFromIdAsync("watch-3");
            Assert.True(unknown.IsComplete);
            Assert.False(unknown.Success);
            Assert.Null(unknown.Result);

            var empty = SmartGlassDevice.CreateFromIdAsync("");
            Assert.True(empty.IsComplete);
            Assert.False(empty.Success);
        }

        [Fact]
        public void DeviceDetails()
        {
            SmartGlassDevice device = Open("tablet-1");

            Assert.Equal("Living room tablet", device.DisplayName);
            Assert.Equal("tablet-1", device.Id);
            Assert.Equal(7, device.UserId());
            Assert.Equal("2533274790395904", device.UserXuid());
            Assert.Equal(160u, device.GetDpiX());
            Assert.Equal(150u, device.GetDpiY());
        }

        [Fact]
        public void SetActiveSurfaceShowsThatSurface()
        {
            SmartGlassDevice device = Open("tablet-1");
            SmartGlassHtmlSurface html = device.HtmlSurface;
            SmartGlassTextEntrySurface text = device.TextEntrySurface;
            var results = new List<uint>();
            // A successful change reports result 0, so the list records just the userData: 40,
            // then 2.
            GenericActionCallback done = (result, userData) => results.Add(result + (uint)userData);

            Assert.True(device.SetActiveSurfaceAsync(device, html.GetNativePtr(), done, new IntPtr(40)));
            Assert.True(html.Visible);
            Assert.False(text.Visible);
            Assert.True(device.SetActiveSurfaceAsync(device, text.GetNativePtr(), done, new IntPtr(2)));
            Assert.False(html.Visible);
            Assert.True(text.Visible);
            Assert.Equal(CompanionSurface.TextEntry, Companion.ShownSurface("tablet-1"));
            Assert.Equal(new uint[] { 40, 2 }, results);
            // A surface that belongs to the phone cannot be made the tablet's active surface.
            Assert.False(device.SetActiveSurfaceAsync(device, Open("phone-2").HtmlSurface.GetNativePtr(), done, IntPtr.Zero));
            Assert.Equal("tablet-1/html", html.Id);
            Assert.Equal("tablet-1/text-entry", text.Id);
            GC.KeepAlive(done);
        }

        [Fact]
        public void SubmitMessageReachesCompanion()
        {
            SmartGlassHtmlSurface html = Open("phone-2").HtmlSurface;
            ActionAsyncOp handed = null;

            var op = SmartGlassHtmlSurface.SubmitMessageAsync(html, "score:42", o => handed = o);
            Assert.True(op.Success);
            Assert.Same(op, handed);
            Assert.Equal("score:42", Companion.LastMessage("phone-2"));

            // A null surface starts nothing, so the op comes back unsuccessful.
            Assert.False(SmartGlassHtmlSurface.SubmitMessageAsync(null, "lost", null).Success);

            // Standard error is swapped for a StringWriter, and restored in finally even if the
            // call throws, to show that the callback's exception is logged there instead of
            // escaping the call.
            TextWriter error = Console.Error;
            var log = new StringWriter();
            Console.SetError(log);
            try
            {
                SmartGlassHtmlSurface.SubmitMessageAsync(html, "again", o => { throw new InvalidOperationException("game bug"); });
            }
            finally
            {
                Console.SetError(error);
            }
            Assert.Contains("game bug", log.ToString());
        }

        [Fact]
        public void MessagesFromCompanionArriveInOrderUntilUnregistered()
        {
            var messages = new List<string>();
            ObjectResultCallback received = (result, lresult, userData) =>
            {
                using (var args = new SmartGlassMessageReceivedEventArgs(lresult))
                {
                    messages.Add(args.Message);
                }
            };
            long token = SmartGlassHtmlSurfaceCallbacksPlugin.SmartGlassHtmlSurfaceCallbacks_RegisterForSmartGlassMessageReceivedCallback(received, IntPtr.Zero);

            Companion.SendMessage("tablet-1", "jump");
            Companion.SendMessage("tablet-1", "duck");
            // Messages sent after unregistering are not delivered, so late is absent below.
            Assert.True(SmartGlassHtmlSurfaceCallbacksPlugin.SmartGlassHtmlSurfaceCallbacks_UnRegisterForSmartGlassMessageReceivedCallback(token));
            Companion.SendMessage("tablet-1", "late");

            Assert.Equal(new[] { "jump", "duck" }, messages);
            GC.KeepAlive(received);
        }
    }
}
