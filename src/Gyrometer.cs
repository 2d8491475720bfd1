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
			IntPtr __ret = GyrometerPlugin.Gyrometer_GetCurrentReading(m_Self);
			if (__ret == IntPtr.Zero)
				return null;
			return new GyrometerReading(__ret);
		}


		public static Gyrometer GetDefault()
		{
			IntPtr __ret = GyrometerPlugin.Gyrometer_GetDefault();
			if (__ret == IntPtr.Zero)
				return null;
			return new Gyrometer(__ret);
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
