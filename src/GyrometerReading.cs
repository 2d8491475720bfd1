using System;
using UnityAOT;
using UnityPlugin;

namespace SmartGlass
{
	public class GyrometerReading : IWrappedObject, IDisposable
	{
		private IntPtr m_Self;
		private DateTime m_Timestamp;


		public double AngularVelocityX
		{
			get { return GyrometerReadingPlugin.GyrometerReading_AngularVelocityX(m_Self); }
		}


		public double AngularVelocityY
		{
			get { return GyrometerReadingPlugin.GyrometerReading_AngularVelocityY(m_Self); }
		}


		public double AngularVelocityZ
		{
			get { return GyrometerReadingPlugin.GyrometerReading_AngularVelocityZ(m_Self); }
		}


		public DateTime Timestamp
		{
			get { return Utils.MarshalCachedDateTime(ref m_Timestamp, delegate() { return GyrometerReadingPlugin.GyrometerReading_Timestamp(m_Self); }); }
		}


		public GyrometerReading( IntPtr self )
		{
			SetNativePtr( self );
		}
		public GyrometerReading( )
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

		~GyrometerReading( )
		{
			Dispose( );
		}

		public void Dispose( )
		{
			if (m_Self != IntPtr.Zero)
			{
				GyrometerReadingPlugin.GyrometerReading_Dispose(m_Self);
				m_Self = IntPtr.Zero;
				#if UNITY_EDITOR
				GC.SuppressFinalize(this);
				#endif
			}
		}
	}
}
