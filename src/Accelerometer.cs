using System;
using UnityAOT;
using UnityPlugin;

namespace SmartGlass
{
	public class Accelerometer : IWrappedObject, IDisposable
	{
		private IntPtr m_Self;


		public uint MinimumReportInterval
		{
			get { return AccelerometerPlugin.Accelerometer_MinimumReportInterval(m_Self); }
		}


		public uint ReportInterval
		{
			get { return AccelerometerPlugin.Accelerometer_ReportInterval(m_Self); }
			set { AccelerometerPlugin.Accelerometer_SetReportInterval(m_Self, value); }
		}


		public AccelerometerReading GetCurrentReading()
		{
			IntPtr __ret = AccelerometerPlugin.Accelerometer_GetCurrentReading(m_Self);
			if (__ret == IntPtr.Zero)
				return null;
			return new AccelerometerReading(__ret);
		}


		public static Accelerometer GetDefault()
		{
			IntPtr __ret = AccelerometerPlugin.Accelerometer_GetDefault();
			if (__ret == IntPtr.Zero)
				return null;
			return new Accelerometer(__ret);
		}


		public Accelerometer( IntPtr self )
		{
			SetNativePtr( self );
		}
		public Accelerometer( )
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

		~Accelerometer( )
		{
			Dispose( );
		}

		public void Dispose( )
		{
			if (m_Self != IntPtr.Zero)
			{
				AccelerometerPlugin.Accelerometer_Dispose(m_Self);
				m_Self = IntPtr.Zero;
				#if UNITY_EDITOR
				GC.SuppressFinalize(this);
				#endif
			}
		}
	}
}
