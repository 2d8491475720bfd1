/*
 * Wraps a native pointing-point handle so managed code can read one pointer sample through the
 * plugin's exported functions. Every property getter passes the stored pointer to a matching
 * plugin call and returns the value as it is, with no caching, so each read goes back to native
 * code. The pointer is given through the constructor or SetNativePtr and can be read back with
 * GetNativePtr. Dispose and the finalizer release it once through the plugin's dispose call.
 */
using System;
using UnityAOT;
using UnityPlugin;
using UnityEngine;

namespace SmartGlass
{
    public class SmartGlassPointingPointWrapper : IWrappedObject, IDisposable
    {
        #region Properties

        /// <summary>
        /// Native handle shared by every getter and by Dispose; it is zero when no handle is set or
        /// after Dispose.
        /// </summary>
        private IntPtr m_Self;

        public uint FrameId
        {
            get
            {
                return SmartGlassPointingPointWrapperPlugin.SmartGlassPointingPointWrapper_FrameId(m_Self);
            }
        }

        public bool IsInContact
        {
            get
            {
                // Only a native value of exactly 1 maps to true; 0, 2 or any other value gives
                // false.
                return SmartGlassPointingPointWrapperPlugin.SmartGlassPointingPointWrapper_IsInContact(m_Self) == 1;
            }
        }

        public uint PointerId
        {
            get
            {
                return SmartGlassPointingPointWrapperPlugin.SmartGlassPointingPointWrapper_PointerId(m_Self);
            }
        }

        public float posX
        {
            get
            {
                return SmartGlassPointingPointWrapperPlugin.SmartGlassPointingPointWrapper_posX(m_Self);
            }
        }

        public float posY
        {
            get
            {
                return SmartGlassPointingPointWrapperPlugin.SmartGlassPointingPointWrapper_posY(m_Self);
            }
        }

        public float rawPosX
        {
            get
            {
                return SmartGlassPointingPointWrapperPlugin.SmartGlassPointingPointWrapper_rawPosX(m_Self);
            }
        }

        public float rawPosY
        {
            get
            {
                return SmartGlassPointingPointWrapperPlugin.SmartGlassPointingPointWrapper_rawPosY(m_Self);
            }
        }

        public ulong Timestamp
        {
            get
            {
                return SmartGlassPointingPointWrapperPlugin.SmartGlassPointingPointWrapper_Timestamp(m_Self);
            }
        }

        #endregion Properties

        public SmartGlassPointingPointWrapper(IntPtr self)
        {
            SetNativePtr(self);
        }

        /// <summary>
        /// Leaves the wrapper empty; SetNativePtr must be called before the getters reach a real
        /// native object.
        /// </summary>
        public SmartGlassPointingPointWrapper()
        {
            m_Self = IntPtr.Zero;
        }

        /// <summary>
        /// Replaces the stored handle as it is; whatever handle was held before is not disposed
        /// here.
        /// </summary>
        public void SetNativePtr(IntPtr self)
        {
            m_Self = self;
        }

        public IntPtr GetNativePtr()
        {
            return m_Self;
        }

        #region IDisposable implementation

        /// <summary>
        /// Runs Dispose so a handle is still released if the owner never calls Dispose itself.
        /// </summary>
        ~SmartGlassPointingPointWrapper()
        {
            Dispose();
        }

        public void Dispose()
        {
            // The zero check and the reset below make a second call, from the owner and then the
            // finalizer, a no-op.
            if (m_Self != IntPtr.Zero)
            {
                SmartGlassPointingPointWrapperPlugin.SmartGlassPointingPointWrapper_Dispose(m_Self);
                m_Self = IntPtr.Zero;
            }
        }

        #endregion IDisposable implementation
    }
}
