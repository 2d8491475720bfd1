using System;
using UnityAOT;
using UnityPlugin;

namespace SmartGlass
{
	public class OrientationSensor : IWrappedObject, IDisposable
	{
		private IntPtr m_Self;


		public uint MinimumReportInterval
		{
			get { return OrientationSensorPlugin.OrientationSensor_MinimumReportInterval(m_Self); }
		}


		public uint ReportInterval
		{
			get { return OrientationSensorPlugin.OrientationSensor_ReportInterval(m_Self); }
			set { OrientationSensorPlugin.OrientationSensor_SetReportInterval(m_Self, value); }
		}


		public OrientationSensorReading GetCurrentReading()
		{
			IntPtr __ret = OrientationSensorPlugin.OrientationSensor_GetCurrentReading(m_Self);
			if (__ret == IntPtr.Zero)
				return null;
			return new OrientationSensorReading(__ret);
		}


		public static OrientationSensor GetDefault()
		{
			IntPtr __ret = OrientationSensorPlugin.OrientationSensor_GetDefault();
			if (__ret == IntPtr.Zero)
				return null;
			return new OrientationSensor(__ret);
		}


		public OrientationSensor( IntPtr self )
		{
			SetNativePtr( self );
		}
		public OrientationSensor( )
		{
			m_Self = IntPtr.Zero;
		}

		public void SetNativePtr( IntPtr self )
		{
			m_Self = self;
		}

		public IntPtr GetNativePtr( )
		{
			return m_Self;
		}

		~OrientationSensor( )
		{
			Dispose( );
		}

		public void Dispose( )
		{
			if (m_Self != IntPtr.Zero)
			{
				OrientationSensorPlugin.OrientationSensor_Dispose(m_Self);
				m_Self = IntPtr.Zero;
				#if UNITY_EDITOR
				GC.SuppressFinalize(this);
				#endif
			}
		}
	}
}
