/*
 * Tests the async-op and marshalling helpers directly, without the native library. Completion
 * thunks are called by hand with chosen result codes and pointers, and the string and time getters
 * are plain delegates that count their calls. Each op enters its handle in the static table of its
 * kind when it is constructed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SmartGlass;
using UnityAOT;
using UnityPlugin;
using Xunit;

// The native stand-in keeps one state for the whole process, and a test may read standard error.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmartGlass.Tests
{
    /// <summary>
    /// The runtime under the wrappers, with made-up handles and no native code.
    /// </summary>
    public class RuntimeTests
    {
        [Fact]
        public void DeviceThunkCompletesOpOnceAndFailureWrapsNothing()
        {
            var seen = new List<SmartGlassDevice>();
            var op = new GetObjectAsyncOp<SmartGlassDevice>((device, o) => seen.Add(device));

            // The second call uses the same handle after the op has completed, and it is expected
            // to have no effect: one callback, and the op keeps 0x1234.
            SmartGlassDevice.ObjectCreateFromIdAsyncThunk(0, new IntPtr(0x1234), op.GetHandle());
            SmartGlassDevice.ObjectCreateFromIdAsyncThunk(0, new IntPtr(0x5678), op.GetHandle());

            Assert.True(op.IsComplete);
            Assert.True(op.Success);
            Assert.Single(seen);
            Assert.Same(op.Result, seen[0]);
            Assert.Equal(new IntPtr(0x1234), op.Result.GetNativePtr());
            // Clearing the pointer leaves the wrapper nothing to release later.
            op.Result.SetNativePtr(IntPtr.Zero);

            var failed = new GetObjectAsyncOp<SmartGlassDevice>(null);
            // 0x80070490 read as signed is negative, so the op fails, and Complete wraps no object
            // even though a pointer came with it.
            SmartGlassDevice.ObjectCreateFromIdAsyncThunk(0x80070490, new IntPtr(0x1234), failed.GetHandle());
            Assert.True(failed.IsComplete);
            Assert.False(failed.Success);
            Assert.Equal(0x80070490, failed.ResultCode);
            Assert.Null(failed.Result);
        }

        [Fact]
        public void ValidateFalseEndsOpUnsuccessfully()
        {
            var seen = new List<ActionAsyncOp>();
            var op = new ActionAsyncOp(o => seen.Add(o), message => { });

            // Validate(false) frees the handle and completes at once, so the callback has already
            // run once and the handle no longer resolves.
            Assert.Same(op, op.Validate(false));
            Assert.True(op.IsComplete);
            Assert.False(op.Success);
            Assert.Single(seen);
            Assert.Null(ActionAsyncOp.GetMyObject(op.GetHandle()));

            var started = new GetObjectAsyncOp<SmartGlassDevice>(null);
            started.Validate(true);
            Assert.False(started.IsComplete);
        }

        [Fact]
        public void ActionCallbackExceptionGoesToLog()
        {
            var logged = new List<string>();
            var op = new ActionAsyncOp(o => { throw new InvalidOperationException("from the callback"); }, logged.Add);

            // Result 0 counts as success. The callback's exception is caught in Complete and
            // passed, formatted by ToString, to the log delegate, so the logged text contains the
            // message.
            ActionAsyncOp.GenericActionThunk(0, op.GetHandle());

            Assert.True(op.Success);
            Assert.Contains("from the callback", Assert.Single(logged));
        }

        [Fact]
        public void CachedStringAndDateTimeReadNativeOnce()
        {
            int reads = 0;
            IntPtr native = Marshal.StringToHGlobalUni("Living room");
            string field = null;
            Utils.NativeStringGetter getter = () => { reads++; return native; };
            Assert.Equal("Living room", Utils.MarshalCachedString(ref field, getter));
            Assert.Equal("Living room", Utils.MarshalCachedString(ref field, getter));
            // The second call found the field set and did not call the getter.
            Assert.Equal(1, reads);
            Marshal.FreeHGlobal(native);
            Assert.Null(Utils.MarshalString(() => IntPtr.Zero));

            var utc = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc);
            DateTime time = default(DateTime);
            Utils.NativeDateTimeGetter timeGetter = () => { reads++; return (ulong)utc.ToFileTimeUtc(); };
            // FromFileTime gives local time, so the UTC value is compared after ToLocalTime; the
            // second call is served from the cached field, which leaves reads at 2.
            Assert.Equal(utc.ToLocalTime(), Utils.MarshalCachedDateTime(ref time, timeGetter));
            Assert.Equal(DateTimeKind.Local, Utils.MarshalCachedDateTime(ref time, timeGetter).Kind);
            Assert.Equal(2, reads);
        }
    }
}
