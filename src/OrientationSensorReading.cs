using System;
using UnityAOT;
using UnityPlugin;

namespace SmartGlass
{
	public class OrientationSensorReading : IWrappedObject, IDisposable
	{
		private IntPtr m_Self;
		private DateTime m_Timestamp;


		public DateTime Timestamp
		{
			get { return Utils.MarshalCachedDateTime(ref m_Timestamp, delegate() { return OrientationSensorReadingPlugin.OrientationSensorReading_Timestamp(m_Self); }); }
		}


		public OrientationSensorReading( IntPtr self )
		{
			SetNativePtr( self );
		}
		public OrientationSensorReading( )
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

		~OrientationSensorReading( )
		{
			Dispose( );
		}

		public void Dispose( )
		{
			if (m_Self != IntPtr.Zero)
			{
				OrientationSensorReadingPlugin.OrientationSensorReading_Dispose(m_Self);
				m_Self = IntPtr.Zero;
				#if UNITY_EDITOR
				GC.SuppressFinalize(this);
				#endif
			}
		}
	}
}
