using System;
using UnityAOT;
using UnityPlugin;

namespace SmartGlass
{
	public class Gyrometer : IWrappedObject, IDisposable
	{
		private IntPtr m_Self;


		public uint MinimumReportInterval
		{
			get { return GyrometerPlugin.Gyrometer_MinimumReportInterval(m_Self); }
		}


		public uint ReportInterval
		{
			get { return GyrometerPlugin.Gyrometer_ReportInterval(m_Self); }
			set { GyrometerPlugin.Gyrometer_SetReportInterval(m_Self, value); }
		}


		public GyrometerReading GetCurrentReading()
		{
			IntPtr retVal = GyrometerPlugin.Gyrometer_GetCurrentReading(m_Self);
			if (retVal == IntPtr.Zero)
				return null;
			return new GyrometerReading(retVal);
		}


		public static Gyrometer GetDefault()
		{
			IntPtr retVal = GyrometerPlugin.Gyrometer_GetDefault();
			if (retVal == IntPtr.Zero)
				return null;
			return new Gyrometer(retVal);
		}


		public Gyrometer( IntPtr self )
		{
			SetNativePtr( self );
		}
		public Gyrometer( )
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

		~Gyrometer( )
		{
			Dispose( );
		}

		public void Dispose( )
		{
			if (m_Self != IntPtr.Zero)
			{
				GyrometerPlugin.Gyrometer_Dispose(m_Self);
				m_Self = IntPtr.Zero;
				#if UNITY_EDITOR
				GC.SuppressFinalize(this);
				#endif
			}
		}
	}
}
