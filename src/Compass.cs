using System;
using UnityAOT;
using UnityPlugin;

namespace SmartGlass
{
	public class Compass : IWrappedObject, IDisposable
	{
		private IntPtr m_Self;


		public uint MinimumReportInterval
		{
			get { return CompassPlugin.Compass_MinimumReportInterval(m_Self); }
		}


		public uint ReportInterval
		{
			get { return CompassPlugin.Compass_ReportInterval(m_Self); }
			set { CompassPlugin.Compass_SetReportInterval(m_Self, value); }
		}


		public CompassReading GetCurrentReading()
		{
			IntPtr __ret = CompassPlugin.Compass_GetCurrentReading(m_Self);
			if (__ret == IntPtr.Zero)
				return null;
			return new CompassReading(__ret);
		}


		public static Compass GetDefault()
		{
			IntPtr __ret = CompassPlugin.Compass_GetDefault();
			if (__ret == IntPtr.Zero)
				return null;
			return new Compass(__ret);
		}


		public Compass( IntPtr self )
		{
			SetNativePtr( self );
		}
		public Compass( )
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

		~Compass( )
		{
			Dispose( );
		}

		public void Dispose( )
		{
			if (m_Self != IntPtr.Zero)
			{
				CompassPlugin.Compass_Dispose(m_Self);
				m_Self = IntPtr.Zero;
				#if UNITY_EDITOR
				GC.SuppressFinalize(this);
				#endif
			}
		}
	}
}
