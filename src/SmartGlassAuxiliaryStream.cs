using System;
using UnityAOT;
using UnityPlugin;

namespace SmartGlass
{
	public class SmartGlassAuxiliaryStream : IWrappedObject, IDisposable
	{
		private IntPtr m_Self;


		public void Open()
		{
			SmartGlassAuxiliaryStreamPlugin.SmartGlassAuxiliaryStream_Open(m_Self);
		}


		public void Close()
		{
			SmartGlassAuxiliaryStreamPlugin.SmartGlassAuxiliaryStream_Close(m_Self);
		}


		public Boolean Read( IntPtr data, Int32 length )
		{
			return SmartGlassAuxiliaryStreamPlugin.SmartGlassAuxiliaryStream_Read(m_Self, data, length);
		}

		public Boolean Write( IntPtr data, Int32 length )
		{
			return SmartGlassAuxiliaryStreamPlugin.SmartGlassAuxiliaryStream_Write(m_Self, data, length);
		}

		public SmartGlassAuxiliaryStream( IntPtr self )
		{
			SetNativePtr( self );
		}
		public SmartGlassAuxiliaryStream( )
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

		~SmartGlassAuxiliaryStream( )
		{
			Dispose( );
		}

		public void Dispose( )
		{
			if (m_Self != IntPtr.Zero)
			{
				SmartGlassAuxiliaryStreamPlugin.SmartGlassAuxiliaryStream_Dispose(m_Self);
				m_Self = IntPtr.Zero;
				#if UNITY_EDITOR
				GC.SuppressFinalize(this);
				#endif
			}
		}
	}
}
