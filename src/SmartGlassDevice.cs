/*
 * Wraps a native SmartGlass device handle held in m_Self and forwards each property and method to
 * a SmartGlassDevicePlugin call on that handle. The surface and stream properties create their
 * wrapper on the first non-zero native result and reuse it afterward. The two static async
 * factories pair a GetObjectAsyncOp with a static thunk: the op's handle goes to native code as
 * userData and comes back to the thunk, which completes the op and frees the handle. Dispose, also
 * run by the finalizer, releases the native handle once.
 */
using System;
using System.ComponentModel;
using SmartGlass;

namespace SmartGlass
{
public class SmartGlassDevice : UnityAOT.IWrappedObject, System.IDisposable
{

    /// <summary>
    /// Native handle for this device; IntPtr.Zero means none is held, either after the
    /// parameterless constructor or after Dispose.
    /// </summary>
    private IntPtr m_Self;
    private SmartGlassAuxiliaryStream m_AuxiliaryStream;
    public SmartGlassAuxiliaryStream AuxiliaryStream
    {
        get
        {
            // The wrapper is stored only once native code returns a non-zero pointer; a zero
            // result leaves the field null, so the getter returns null and asks native code again
            // on the next read.
            if(m_AuxiliaryStream == null)
            {
                IntPtr retVal = SmartGlassDevicePlugin.SmartGlassDevice_AuxiliaryStream(m_Self);
                if(retVal != IntPtr.Zero)
                {
                    m_AuxiliaryStream = new SmartGlassAuxiliaryStream(retVal);
                }
            }

            return m_AuxiliaryStream;
        }
    }

    private string m_DisplayName;
    public string DisplayName
    {
        get
{
        // The backing field is passed by ref together with the native read, unlike UserXuid, which
        // passes no field at all.
        return UnityPlugin.Utils.MarshalCachedString
        (
            ref m_DisplayName,
            () =>
            {
                return SmartGlassDevicePlugin.SmartGlassDevice_DisplayName(m_Self);
            }
        );
}
    }

    private SmartGlassHtmlSurface m_HtmlSurface;
    public SmartGlassHtmlSurface HtmlSurface
    {
        get
        {
            if(m_HtmlSurface == null)
            {
                IntPtr retVal = SmartGlassDevicePlugin.SmartGlassDevice_HtmlSurface(m_Self);
                if(retVal != IntPtr.Zero)
                {
                    m_HtmlSurface = new SmartGlassHtmlSurface(retVal);
                }
            }

            return m_HtmlSurface;
        }
    }

    private string m_Id;
    public string Id
    {
        get
{
        return UnityPlugin.Utils.MarshalCachedString
        (
            ref m_Id,
            () =>
            {
                return SmartGlassDevicePlugin.SmartGlassDevice_Id(m_Self);
            }
        );
}
    }

    private SmartGlassTextEntrySurface m_TextEntrySurface;
    public SmartGlassTextEntrySurface TextEntrySurface
    {
        get
        {
            if(m_TextEntrySurface == null)
            {
                IntPtr retVal = SmartGlassDevicePlugin.SmartGlassDevice_TextEntrySurface(m_Self);
                if(retVal != IntPtr.Zero)
                {
                    m_TextEntrySurface = new SmartGlassTextEntrySurface(retVal);
                }
            }

            return m_TextEntrySurface;
        }
    }

    public int UserId()
    {
        return (SmartGlassDevicePlugin.SmartGlassDevice_UserId(m_Self));
    }

    public string UserXuid()
    {
        // No backing field is passed here, so nothing on this instance holds the result between
        // calls.
        return UnityPlugin.Utils.MarshalString
        (
            () =>
            {
                return SmartGlassDevicePlugin.SmartGlassDevice_UserXuid(m_Self);
            }
        );
    }

    public uint GetDpiX()
    {
        return (SmartGlassDevicePlugin.SmartGlassDevice_GetDpiX(m_Self));
    }

    public uint GetDpiY()
    {
        return (SmartGlassDevicePlugin.SmartGlassDevice_GetDpiY(m_Self));
    }

    /// <summary>
    /// The op holding the optional callback is created first so that its handle can go to native
    /// code as userData; Validate receives the return value of the native start call.
    /// </summary>
    public static UnityAOT.GetObjectAsyncOp<SmartGlass.SmartGlassDeviceCollection> FindAllAsync(UnityAOT.GetObjectAsyncOp<SmartGlass.SmartGlassDeviceCollection>.GetObjectAsyncCallback callback = null)
    {
        UnityAOT.GetObjectAsyncOp<SmartGlass.SmartGlassDeviceCollection> op = new UnityAOT.GetObjectAsyncOp<SmartGlass.SmartGlassDeviceCollection>(callback);
        return op.Validate(SmartGlassDevicePlugin.SmartGlassDevice_FindAllAsync(gObjectFindAllAsyncThunk, op.GetHandle()));
    }
    public static UnityAOT.GetObjectAsyncOp<SmartGlass.SmartGlassDevice> CreateFromIdAsync(string id, UnityAOT.GetObjectAsyncOp<SmartGlass.SmartGlassDevice>.GetObjectAsyncCallback callback = null)
    {
        UnityAOT.GetObjectAsyncOp<SmartGlass.SmartGlassDevice> op = new UnityAOT.GetObjectAsyncOp<SmartGlass.SmartGlassDevice>(callback);
        return op.Validate(SmartGlassDevicePlugin.SmartGlassDevice_CreateFromIdAsync(id, gObjectCreateFromIdAsyncThunk, op.GetHandle()));
    }
    /// <summary>
    /// Uses the device argument rather than this instance's handle; a null device reaches native
    /// code as IntPtr.Zero, and the native boolean result is returned unchanged.
    /// </summary>
    public bool SetActiveSurfaceAsync(SmartGlass.SmartGlassDevice device, IntPtr surface, UnityAOT.GenericActionCallback callback, IntPtr userData)
    {
        return (SmartGlassDevicePlugin.SmartGlassDevice_SetActiveSurfaceAsync((device != null) ? device.GetNativePtr() : System.IntPtr.Zero, surface, callback, userData));
    }

    public SmartGlassDevice(IntPtr self)
    {
        SetNativePtr(self);
    }

    public SmartGlassDevice()
    {
        m_Self = System.IntPtr.Zero;
    }

    public void SetNativePtr(IntPtr self)
    {
            m_Self = self;
    }

    public IntPtr GetNativePtr()
    {
            return m_Self;
    }

    ~SmartGlassDevice()
    {
        Dispose();
    }

    /// <summary>
    /// Setting m_Self back to zero after the native dispose makes later calls, including the one
    /// from the finalizer, skip the native release.
    /// </summary>
    public void Dispose()
    {
        if(m_Self != System.IntPtr.Zero)
        {
                SmartGlassDevicePlugin.SmartGlassDevice_Dispose(m_Self);
                m_Self = System.IntPtr.Zero;
        }
    }

    /// <summary>
    /// Called from native code when FindAllAsync finishes: userData is the handle from op.GetHandle
    /// and is used to look the op up again; the op then gets the result code and result pointer and
    /// releases its handle. A null op means nothing is done.
    /// </summary>
    [UnityAOT.MonoPInvokeCallback(typeof(UnityAOT.ObjectResultCallback))]
    public static void ObjectFindAllAsyncThunk(System.UInt32 result, System.IntPtr lresult, System.IntPtr userData)
    {
        try
        {
            UnityAOT.GetObjectAsyncOp<SmartGlass.SmartGlassDeviceCollection> op = UnityAOT.AsyncOp<UnityAOT.GetObjectAsyncOp<SmartGlass.SmartGlassDeviceCollection>>.GetMyObject(userData);
            if (op != null)
            {
                op.Complete(result, lresult);
                op.FreeHandle();
            }
        }
        catch (Exception e)
        {
            // Exceptions are caught and logged here so that none propagates out of a callback
            // invoked from native code.
            UnityPlugin.SmartGlassLog.LogCallbackException(UnityPlugin.Utils.FormatException(e));
        }
    }
    [UnityAOT.MonoPInvokeCallback(typeof(UnityAOT.ObjectResultCallback))]
    public static void ObjectCreateFromIdAsyncThunk(System.UInt32 result, System.IntPtr lresult, System.IntPtr userData)
    {
        try
        {
            UnityAOT.GetObjectAsyncOp<SmartGlass.SmartGlassDevice> op = UnityAOT.AsyncOp<UnityAOT.GetObjectAsyncOp<SmartGlass.SmartGlassDevice>>.GetMyObject(userData);
            if (op != null)
            {
                op.Complete(result, lresult);
                op.FreeHandle();
            }
        }
        catch (Exception e)
        {
            UnityPlugin.SmartGlassLog.LogCallbackException(UnityPlugin.Utils.FormatException(e));
        }
    }

    /// <summary>
    /// Delegates handed to native code are held in static fields so they stay reachable for as long
    /// as native code may call them.
    /// </summary>
    private static UnityAOT.ObjectResultCallback gObjectFindAllAsyncThunk = new UnityAOT.ObjectResultCallback(ObjectFindAllAsyncThunk);
    private static UnityAOT.ObjectResultCallback gObjectCreateFromIdAsyncThunk = new UnityAOT.ObjectResultCallback(ObjectCreateFromIdAsyncThunk);
};
}
