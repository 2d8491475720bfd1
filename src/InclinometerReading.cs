using System;
using UnityAOT;
using UnityPlugin;

namespace SmartGlass
{
	public class InclinometerReading : IWrappedObject, IDisposable
	{
		private IntPtr m_Self;
		private DateTime m_Timestamp;


		public float PitchDegrees
		{
			get { return InclinometerReadingPlugin.InclinometerReading_PitchDegrees(m_Self); }
		}


		public float RollDegrees
		{
			get { return InclinometerReadingPlugin.InclinometerReading_RollDegrees(m_Self); }
		}


		public DateTime Timestamp
		{
			get { return Utils.MarshalCachedDateTime(ref m_Timestamp, delegate() { return InclinometerReadingPlugin.InclinometerReading_Timestamp(m_Self); }); }
		}


		public float YawDegrees
		{
			get { return InclinometerReadingPlugin.InclinometerReading_YawDegrees(m_Self); }
		}


		public InclinometerReading( IntPtr self )
		{
			SetNativePtr( self );
		}
		public InclinometerReading( )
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

		~InclinometerReading( )
		{
			Dispose( );
		}

		public void Dispose( )
		{
			if (m_Self != IntPtr.Zero)
			{
				InclinometerReadingPlugin.InclinometerReading_Dispose(m_Self);
				m_Self = IntPtr.Zero;
				#if UNITY_EDITOR
				GC.SuppressFinalize(this);
				#endif
			}
		}
	}
}
