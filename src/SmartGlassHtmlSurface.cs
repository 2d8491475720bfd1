/*
 * Wraps a native HTML surface handle, exposing its id, sensors and visibility through
 * SmartGlassHtmlSurfacePlugin and sending messages to it asynchronously. Sensors is created on the
 * first non-zero native pointer and then reused. Dispose, also called by the finalizer, releases
 * the handle once.
 */
using System;
using SmartGlass;

namespace SmartGlass
{
public class SmartGlassHtmlSurface : UnityAOT.IWrappedObject, System.IDisposable
{

    private IntPtr m_Self;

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
                return SmartGlassHtmlSurfacePlugin.SmartGlassHtmlSurface_Id(m_Self);
            }
        );
}
    }

    private SmartGlass.SmartGlassSensors m_Sensors;
    public SmartGlass.SmartGlassSensors Sensors
    {
        get
        {
            if(m_Sensors == null)
            {
                IntPtr retVal = SmartGlassHtmlSurfacePlugin.SmartGlassHtmlSurface_Sensors(m_Self);
                if(retVal != IntPtr.Zero)
                {
                    m_Sensors = new SmartGlass.SmartGlassSensors(retVal);
                }
            }

            return m_Sensors;
        }
    }

    public bool Visible
    {
        get
        {
            // Native code reports visibility as a number, and only exactly 1 counts as visible, so
            // 0 or any other value, such as 2, yields false.
            return SmartGlassHtmlSurfacePlugin.SmartGlassHtmlSurface_Visible(m_Self) == 1;
        }
    }

    /// <summary>
    /// Static, so the target surface is passed explicitly; a null surface reaches native code as
    /// IntPtr.Zero. The op carries the callback plus a logger for exceptions thrown by that
    /// callback, and the shared GenericActionThunk receives the op's handle as userData.
    /// </summary>
    public static UnityAOT.ActionAsyncOp SubmitMessageAsync(SmartGlass.SmartGlassHtmlSurface surface, string message, UnityAOT.ActionAsyncOp.ActionAsyncCallback callback)
    {
        UnityAOT.ActionAsyncOp op = new UnityAOT.ActionAsyncOp(callback, UnityPlugin.SmartGlassLog.LogCallbackException);
        return op.Validate(SmartGlassHtmlSurfacePlugin.SmartGlassHtmlSurface_SubmitMessageAsync((surface != null) ? surface.GetNativePtr() : System.IntPtr.Zero, message, UnityAOT.ActionAsyncOp.GenericActionThunk, op.GetHandle()));
    }

    public SmartGlassHtmlSurface(IntPtr self)
    {
        SetNativePtr(self);
    }

    public SmartGlassHtmlSurface()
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

    ~SmartGlassHtmlSurface()
    {
        Dispose();
    }

    public void Dispose()
    {
        if(m_Self != System.IntPtr.Zero)
        {
                SmartGlassHtmlSurfacePlugin.SmartGlassHtmlSurface_Dispose(m_Self);
                m_Self = System.IntPtr.Zero;
        }
    }
};
}
