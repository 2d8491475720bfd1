using System;
using UnityAOT;
using UnityPlugin;

namespace SmartGlass
{
	public class LightSensor : IWrappedObject, IDisposable
	{
		private IntPtr m_Self;


		public uint MinimumReportInterval
		{
			get { return LightSensorPlugin.LightSensor_MinimumReportInterval(m_Self); }
		}


		public uint ReportInterval
		{
			get { return LightSensorPlugin.LightSensor_ReportInterval(m_Self); }
			set { LightSensorPlugin.LightSensor_SetReportInterval(m_Self, value); }
		}


		public LightSensorReading GetCurrentReading()
		{
			IntPtr retVal = LightSensorPlugin.LightSensor_GetCurrentReading(m_Self);
			if (retVal == IntPtr.Zero)
				return null;
			return new LightSensorReading(retVal);
		}


		public static LightSensor GetDefault()
		{
			IntPtr retVal = LightSensorPlugin.LightSensor_GetDefault();
			if (retVal == IntPtr.Zero)
				return null;
			return new LightSensor(retVal);
		}


		public LightSensor( IntPtr self )
		{
			SetNativePtr( self );
		}
		public LightSensor( )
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

		~LightSensor( )
		{
			Dispose( );
		}

		public void Dispose( )
		{
			if (m_Self != IntPtr.Zero)
			{
				LightSensorPlugin.LightSensor_Dispose(m_Self);
				m_Self = IntPtr.Zero;
				#if UNITY_EDITOR
				GC.SuppressFinalize(this);
				#endif
			}
		}
	}
}
