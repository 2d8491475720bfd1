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
			IntPtr retVal = CompassPlugin.Compass_GetCurrentReading(m_Self);
			if (retVal == IntPtr.Zero)
				return null;
			return new CompassReading(retVal);
		}


		public static Compass GetDefault()
		{
			IntPtr retVal = CompassPlugin.Compass_GetDefault();
			if (retVal == IntPtr.Zero)
				return null;
			return new Compass(retVal);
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
