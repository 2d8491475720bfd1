using System;
using UnityAOT;
using UnityPlugin;

namespace SmartGlass
{
	public class LightSensorReading : IWrappedObject, IDisposable
	{
		private IntPtr m_Self;
		private DateTime m_Timestamp;


		public float IlluminanceInLux
		{
			get { return LightSensorReadingPlugin.LightSensorReading_IlluminanceInLux(m_Self); }
		}


		public DateTime Timestamp
		{
			get { return Utils.MarshalCachedDateTime(ref m_Timestamp, delegate() { return LightSensorReadingPlugin.LightSensorReading_Timestamp(m_Self); }); }
		}


		public LightSensorReading( IntPtr self )
		{
			SetNativePtr( self );
		}
		public LightSensorReading( )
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

		~LightSensorReading( )
		{
			Dispose( );
		}

		public void Dispose( )
		{
			if (m_Self != IntPtr.Zero)
			{
				LightSensorReadingPlugin.LightSensorReading_Dispose(m_Self);
				m_Self = IntPtr.Zero;
				#if UNITY_EDITOR
				GC.SuppressFinalize(this);
				#endif
			}
		}
	}
}
