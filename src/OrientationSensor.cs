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
			IntPtr retVal = OrientationSensorPlugin.OrientationSensor_GetCurrentReading(m_Self);
			if (retVal == IntPtr.Zero)
				return null;
			return new OrientationSensorReading(retVal);
		}


		public static OrientationSensor GetDefault()
		{
			IntPtr retVal = OrientationSensorPlugin.OrientationSensor_GetDefault();
			if (retVal == IntPtr.Zero)
				return null;
			return new OrientationSensor(retVal);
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
