/*
 * Wraps a native message-received event argument handle, reading its message text through
 * SmartGlassMessageReceivedEventArgsPlugin with the backing field m_Message passed to the
 * marshalling helper.
 */
using System;
using SmartGlass;

namespace SmartGlass
{
public class SmartGlassMessageReceivedEventArgs : UnityAOT.IWrappedObject, System.IDisposable
{

    private IntPtr m_Self;

    private string m_Message;
    public string Message
    {
        get
{
        return UnityPlugin.Utils.MarshalCachedString
        (
            ref m_Message,
            () =>
            {
                return SmartGlassMessageReceivedEventArgsPlugin.SmartGlassMessageReceivedEventArgs_Message(m_Self);
            }
        );
}
    }

    public SmartGlassMessageReceivedEventArgs(IntPtr self)
    {
        SetNativePtr(self);
    }

    public SmartGlassMessageReceivedEventArgs()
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

    ~SmartGlassMessageReceivedEventArgs()
    {
        Dispose();
    }

    /// <summary>
    /// Zeroing m_Self after the native dispose makes a second Dispose, or the finalizer's call
    /// after an explicit one, do nothing.
    /// </summary>
    public void Dispose()
    {
        if(m_Self != System.IntPtr.Zero)
        {
                SmartGlassMessageReceivedEventArgsPlugin.SmartGlassMessageReceivedEventArgs_Dispose(m_Self);
                m_Self = System.IntPtr.Zero;
        }
    }
};
}
