/*
 * Wraps a native collection of devices, reading its count and items through
 * SmartGlassDeviceCollectionPlugin and releasing the handle in Dispose or the finalizer.
 */
using System;
using SmartGlass;

namespace SmartGlass
{
public class SmartGlassDeviceCollection : UnityAOT.IWrappedObject, System.IDisposable
{

    private IntPtr m_Self;

    public UInt32 Size
    {
        get
        {
            return SmartGlassDeviceCollectionPlugin.SmartGlassDeviceCollection_Size(m_Self);
        }
    }

    /// <summary>
    /// Returns null when native code gives a zero pointer; otherwise each call builds a new
    /// SmartGlassDevice wrapper, which disposes that pointer in its own Dispose or finalizer.
    /// </summary>
    public SmartGlass.SmartGlassDevice GetAt(System.UInt32 idx)
    {
        IntPtr retVal = SmartGlassDeviceCollectionPlugin.SmartGlassDeviceCollection_GetAt(m_Self, idx);
        if(retVal == IntPtr.Zero)
        {
            return null;
        }

        return new SmartGlass.SmartGlassDevice(retVal);
    }

    public SmartGlassDeviceCollection(IntPtr self)
    {
        SetNativePtr(self);
    }

    public SmartGlassDeviceCollection()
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

    ~SmartGlassDeviceCollection()
    {
        Dispose();
    }

    public void Dispose()
    {
        if(m_Self != System.IntPtr.Zero)
        {
                SmartGlassDeviceCollectionPlugin.SmartGlassDeviceCollection_Dispose(m_Self);
                m_Self = System.IntPtr.Zero;
        }
    }
};
}
