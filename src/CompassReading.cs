using System;
using UnityAOT;
using UnityPlugin;

namespace SmartGlass
{
	public class CompassReading : IWrappedObject, IDisposable
	{
		private IntPtr m_Self;
		private DateTime m_Timestamp;


		public double HeadingMagneticNorth
		{
			get { return CompassReadingPlugin.CompassReading_HeadingMagneticNorth(m_Self); }
		}


		public DateTime Timestamp
		{
			get { return Utils.MarshalCachedDateTime(ref m_Timestamp, delegate() { return CompassReadingPlugin.CompassReading_Timestamp(m_Self); }); }
		}


		public CompassReading( IntPtr self )
		{
			SetNativePtr( self );
		}
		public CompassReading( )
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

		~CompassReading( )
		{
			Dispose( );
		}

		public void Dispose( )
		{
			if (m_Self != IntPtr.Zero)
			{
				CompassReadingPlugin.CompassReading_Dispose(m_Self);
				m_Self = IntPtr.Zero;
				#if UNITY_EDITOR
				GC.SuppressFinalize(this);
				#endif
			}
		}
	}
}
