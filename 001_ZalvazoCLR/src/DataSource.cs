using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Zalvazo.CLR
{
	public class DataSource: IDisposable
	{
		unsafe private IDataSource* m_pDataSource;

		/// <summary>Initializes a new instance of the <see cref="DataSource" /> class.</summary>
		/// <param name="pDataSource">The DataSource. This must be a native IDataSource or derived class.</param>
		unsafe public DataSource(IntPtr pDataSource)
		{
			// The address is stored as given, unchecked; IntPtr.Zero leaves a null pointer.
			m_pDataSource = (IDataSource *)pDataSource.ToPointer();
		}

		private void ReleaseManaged()
		{
		}

		private void ReleaseUnmanaged()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			// Passing true marks an explicit call, not finalization.
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
