/*
 * Wraps a native text-entry surface handle and exposes its settings, text and state to managed
 * code. String properties are read through Utils.MarshalCachedString, which gets a per-property
 * cache field by reference and a delegate that fetches the native value. String setters write that
 * cache field first and then push the same value to native code. Numeric, enum and boolean
 * properties are not cached and call native code on every read or write. The handle is set through
 * a constructor or SetNativePtr, and Dispose, also run by the finalizer, releases it once.
 */
using System;
using UnityAOT;
using UnityPlugin;
using UnityEngine;

namespace SmartGlass
{
    public class SmartGlassTextEntrySurface : IWrappedObject, IDisposable
    {
        #region Properties

        private IntPtr m_Self;
        /// <summary>
        /// Per-property string caches, each passed by reference to MarshalCachedString and
        /// overwritten by its setter.
        /// </summary>
        private string m_FlowDirection;
        private string m_Id;
        private string m_InputScope;
        private string m_Language;
        private string m_Prompt;
        private string m_Text;

        public string FlowDirection
        {
            get
            {
                // The anonymous delegate captures this instance, so it reads whatever m_Self holds
                // at the moment the helper invokes it.
                return Utils.MarshalCachedString(ref m_FlowDirection, delegate() {return SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_FlowDirection(m_Self);});
            }
            set
            {
                // Writing the cache before the native call means a later get hands
                // MarshalCachedString a field that already holds the value just set.
                m_FlowDirection = value;
                SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_SetFlowDirection(m_Self, m_FlowDirection);
            }
        }

        public string Id
        {
            get
            {
                // Id has no setter, so its cache field is only ever filled through
                // MarshalCachedString.
                return Utils.MarshalCachedString(ref m_Id, delegate() {return SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_Id(m_Self);});
            }
        }

        public string InputScope
        {
            get
            {
                return Utils.MarshalCachedString(ref m_InputScope, delegate() {return SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_InputScope(m_Self);});
            }
            set
            {
                m_InputScope = value;
                SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_SetInputScope(m_Self, m_InputScope);
            }
        }

        public string Language
        {
            get
            {
                return Utils.MarshalCachedString(ref m_Language, delegate() {return SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_Language(m_Self);});
            }
            set
            {
                m_Language = value;
                SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_SetLanguage(m_Self, m_Language);
            }
        }

        public uint MaxLength
        {
            get
            {
                // Not cached: each read asks native code, so it reflects any change made on the
                // native side.
                return SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_MaxLength(m_Self);
            }
            set
            {
                SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_SetMaxLength(m_Self, value);
            }
        }

        public TextEntryOptions Options
        {
            get
            {
                // The native uint is cast straight to the enum; the setter casts the enum back to
                // uint, so both sides use the same numeric values.
                return (TextEntryOptions)SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_Options(m_Self);
            }
            set
            {
                SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_SetOptions(m_Self, (uint)value);
            }
        }

        public string Prompt
        {
            get
            {
                return Utils.MarshalCachedString(ref m_Prompt, delegate() {return SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_Prompt(m_Self);});
            }
            set
            {
                m_Prompt = value;
                SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_SetPrompt(m_Self, m_Prompt);
            }
        }

        public TextEntryResult Result
        {
            get
            {
                // Read-only and uncached; the raw native number is cast to TextEntryResult without
                // a range check.
                return (TextEntryResult)SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_Result(m_Self);
            }
        }

        public string Text
        {
            get
            {
                return Utils.MarshalCachedString(ref m_Text, delegate() {return SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_Text(m_Self);});
            }
            set
            {
                m_Text = value;
                SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_SetText(m_Self, m_Text);
            }
        }

        public bool Visible
        {
            get
            {
                // Only a native value of exactly 1 counts as visible; any other value yields
                // false.
                return SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_Visible(m_Self) == 1;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Start and length go to native code unchanged; no check against the current text length
        /// is made here.
        /// </summary>
        public void SetSelection(uint start, uint length)
        {
            SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_SetSelection(m_Self, start, length);
        }

        #endregion Methods

        public SmartGlassTextEntrySurface(IntPtr self)
        {
            SetNativePtr(self);
        }

        /// <summary>
        /// Empty wrapper; every property and SetSelection pass a zero handle until SetNativePtr is
        /// called.
        /// </summary>
        public SmartGlassTextEntrySurface()
        {
            m_Self = IntPtr.Zero;
        }

        public void SetNativePtr(IntPtr self)
        {
            m_Self = self;
        }

        public IntPtr GetNativePtr()
        {
            return m_Self;
        }

        #region IDisposable implementation

        ~SmartGlassTextEntrySurface()
        {
            Dispose();
        }

        public void Dispose()
        {
            // Guarding on zero and clearing afterwards make repeated calls, including from the
            // finalizer, release the handle only once.
            if (m_Self != IntPtr.Zero)
            {
                SmartGlassTextEntrySurfacePlugin.SmartGlassTextEntrySurface_Dispose(m_Self);
                m_Self = IntPtr.Zero;
            }
        }

        #endregion IDisposable implementation
    }
}
