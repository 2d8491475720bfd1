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
			IntPtr retVal = AccelerometerPlugin.Accelerometer_GetCurrentReading(m_Self);
			if (retVal == IntPtr.Zero)
				return null;
			return new AccelerometerReading(retVal);
		}


		public static Accelerometer GetDefault()
		{
			IntPtr retVal = AccelerometerPlugin.Accelerometer_GetDefault();
			if (retVal == IntPtr.Zero)
				return null;
			return new Accelerometer(retVal);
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
