/*
 * Wraps a native sensor-set handle and hands out managed wrappers for five kinds of sensor. Each
 * sensor property makes its native call only while its cache field is null, wraps a non-zero
 * pointer in the matching sensor class, stores it, and returns the same instance on later reads.
 * The set's own handle is supplied through the constructor or SetNativePtr. Dispose, which the
 * finalizer also runs, releases that handle once and then clears it.
 */
using System;
using UnityAOT;
using UnityPlugin;
using UnityEngine;

namespace SmartGlass
{
    public class SmartGlassSensors : IWrappedObject, IDisposable
    {
        #region Properties

        private IntPtr m_Self;
        /// <summary>
        /// Lazily filled caches, one per sensor; each stays null until its native lookup returns a
        /// non-zero pointer.
        /// </summary>
        private Accelerometer m_Accelerometer;
        private Compass m_Compass;
        private Gyrometer m_Gyrometer;
        private Inclinometer m_Inclinometer;
        private OrientationSensor m_OrientationSensor;

        public Accelerometer Accelerometer
        {
            get
            {
                // The native lookup runs only on the first successful access; later reads return
                // the cached wrapper without calling native code.
                if (m_Accelerometer == null)
                {
                    IntPtr returnValue = SmartGlassSensorsPlugin.SmartGlassSensors_Accelerometer(m_Self);
                    // A zero pointer leaves the field null, so the property returns null and the
                    // next access asks native code again.
                    if (returnValue != IntPtr.Zero)
                    {
                        m_Accelerometer = new Accelerometer(returnValue);
                    }
                }
                return m_Accelerometer;
            }
        }

        public Compass Compass
        {
            get
            {
                if (m_Compass == null)
                {
                    IntPtr returnValue = SmartGlassSensorsPlugin.SmartGlassSensors_Compass(m_Self);
                    if (returnValue != IntPtr.Zero)
                    {
                        m_Compass = new Compass(returnValue);
                    }
                }
                return m_Compass;
            }
        }

        public Gyrometer Gyrometer
        {
            get
            {
                if (m_Gyrometer == null)
                {
                    IntPtr returnValue = SmartGlassSensorsPlugin.SmartGlassSensors_Gyrometer(m_Self);
                    if (returnValue != IntPtr.Zero)
                    {
                        m_Gyrometer = new Gyrometer(returnValue);
                    }
                }
                return m_Gyrometer;
            }
        }

        public Inclinometer Inclinometer
        {
            get
            {
                if (m_Inclinometer == null)
                {
                    IntPtr returnValue = SmartGlassSensorsPlugin.SmartGlassSensors_Inclinometer(m_Self);
                    if (returnValue != IntPtr.Zero)
                    {
                        m_Inclinometer = new Inclinometer(returnValue);
                    }
                }
                return m_Inclinometer;
            }
        }

        public OrientationSensor OrientationSensor
        {
            get
            {
                if (m_OrientationSensor == null)
                {
                    IntPtr returnValue = SmartGlassSensorsPlugin.SmartGlassSensors_OrientationSensor(m_Self);
                    if (returnValue != IntPtr.Zero)
                    {
                        m_OrientationSensor = new OrientationSensor(returnValue);
                    }
                }
                return m_OrientationSensor;
            }
        }

        #endregion Properties

        public SmartGlassSensors(IntPtr self)
        {
            SetNativePtr(self);
        }

        /// <summary>
        /// Creates an empty wrapper; a sensor property read before SetNativePtr passes a zero
        /// handle to the native lookup.
        /// </summary>
        public SmartGlassSensors()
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

        ~SmartGlassSensors()
        {
            Dispose();
        }

        public void Dispose()
        {
            // Only this object's handle is passed to the plugin's dispose call here; the cached
            // sensor objects are not touched.
            if (m_Self != IntPtr.Zero)
            {
                SmartGlassSensorsPlugin.SmartGlassSensors_Dispose(m_Self);
                // Clearing the handle keeps a later finalizer run from disposing the same native
                // object twice.
                m_Self = IntPtr.Zero;
            }
        }

        #endregion IDisposable implementation
    }
}
