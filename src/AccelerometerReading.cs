using System;
using UnityAOT;
using UnityPlugin;

namespace SmartGlass
{
	public class AccelerometerReading : IWrappedObject, IDisposable
	{
		private IntPtr m_Self;
		private DateTime m_Timestamp;


		public double AccelerationX
		{
			get { return AccelerometerReadingPlugin.AccelerometerReading_AccelerationX(m_Self); }
		}


		public double AccelerationY
		{
			get { return AccelerometerReadingPlugin.AccelerometerReading_AccelerationY(m_Self); }
		}


		public double AccelerationZ
		{
			get { return AccelerometerReadingPlugin.AccelerometerReading_AccelerationZ(m_Self); }
		}


		public DateTime Timestamp
		{
			get { return Utils.MarshalCachedDateTime(ref m_Timestamp, delegate() { return AccelerometerReadingPlugin.AccelerometerReading_Timestamp(m_Self); }); }
		}


		public AccelerometerReading( IntPtr self )
		{
			SetNativePtr( self );
		}
		public AccelerometerReading( )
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

		~AccelerometerReading( )
		{
			Dispose( );
		}

		public void Dispose( )
		{
			if (m_Self != IntPtr.Zero)
			{
				AccelerometerReadingPlugin.AccelerometerReading_Dispose(m_Self);
				m_Self = IntPtr.Zero;
				#if UNITY_EDITOR
				GC.SuppressFinalize(this);
				#endif
			}
		}
	}
}
