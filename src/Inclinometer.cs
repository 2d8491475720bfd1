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
			IntPtr __ret = InclinometerPlugin.Inclinometer_GetCurrentReading(m_Self);
			if (__ret == IntPtr.Zero)
				return null;
			return new InclinometerReading(__ret);
		}


		public static Inclinometer GetDefault()
		{
			IntPtr __ret = InclinometerPlugin.Inclinometer_GetDefault();
			if (__ret == IntPtr.Zero)
				return null;
			return new Inclinometer(__ret);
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
