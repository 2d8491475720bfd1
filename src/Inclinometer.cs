using System;
using UnityAOT;
using UnityPlugin;

namespace SmartGlass
{
	public class Inclinometer : IWrappedObject, IDisposable
	{
		private IntPtr m_Self;


		public uint MinimumReportInterval
		{
			get { return InclinometerPlugin.Inclinometer_MinimumReportInterval(m_Self); }
		}


		public uint ReportInterval
		{
			get { return InclinometerPlugin.Inclinometer_ReportInterval(m_Self); }
			set { InclinometerPlugin.Inclinometer_SetReportInterval(m_Self, value); }
		}


		public InclinometerReading GetCurrentReading()
		{
			IntPtr retVal = InclinometerPlugin.Inclinometer_GetCurrentReading(m_Self);
			if (retVal == IntPtr.Zero)
				return null;
			return new InclinometerReading(retVal);
		}


		public static Inclinometer GetDefault()
		{
			IntPtr retVal = InclinometerPlugin.Inclinometer_GetDefault();
			if (retVal == IntPtr.Zero)
				return null;
			return new Inclinometer(retVal);
		}


		public Inclinometer( IntPtr self )
		{
			SetNativePtr( self );
		}
		public Inclinometer( )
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

		~Inclinometer( )
		{
			Dispose( );
		}

		public void Dispose( )
		{
			if (m_Self != IntPtr.Zero)
			{
				InclinometerPlugin.Inclinometer_Dispose(m_Self);
				m_Self = IntPtr.Zero;
				#if UNITY_EDITOR
				GC.SuppressFinalize(this);
				#endif
			}
		}
	}
}
