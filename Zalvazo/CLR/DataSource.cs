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

		/// <summary>Gets the signed logical minimum of a control.</summary>
		unsafe public int GetSignedLogicalMin(ushort usage, ushort page)
		{
			return ((delegate* unmanaged[Thiscall]<IDataSource*, ushort, ushort, int>)m_pDataSource->Vtbl[0])(m_pDataSource, usage, page);
		}

		/// <summary>Gets the signed logical maximum of a control.</summary>
		unsafe public int GetSignedLogicalMax(ushort usage, ushort page)
		{
			return ((delegate* unmanaged[Thiscall]<IDataSource*, ushort, ushort, int>)m_pDataSource->Vtbl[1])(m_pDataSource, usage, page);
		}

		/// <summary>Gets an axis value, boxed as UInt32; value is left as given when the device has none.</summary>
		unsafe public void GetAxisData(ushort usage, ushort page, ref ValueType value)
		{
			uint data;
			if (((delegate* unmanaged[Thiscall]<IDataSource*, ushort, ushort, uint*, byte>)m_pDataSource->Vtbl[2])(m_pDataSource, usage, page, &data) != 0)
				value = data;
		}

		/// <summary>Gets a button value, boxed as UInt32; value is left as given when the device has none.</summary>
		unsafe public void GetBtnData(ushort usage, ushort page, ref ValueType value)
		{
			uint data;
			if (((delegate* unmanaged[Thiscall]<IDataSource*, ushort, ushort, uint*, byte>)m_pDataSource->Vtbl[3])(m_pDataSource, usage, page, &data) != 0)
				value = data;
		}

		/// <summary>Gets the stored deadzone of a control; false, with lower and upper untouched, when none is stored.</summary>
		unsafe public bool GetDeadzoneValue(ushort usage, ushort page, ref ValueType lower, ref ValueType upper)
		{
			int lowerData, upperData;
			if (((delegate* unmanaged[Thiscall]<IDataSource*, ushort, ushort, int*, int*, byte>)m_pDataSource->Vtbl[4])(m_pDataSource, usage, page, &lowerData, &upperData) == 0)
				return false;
			lower = lowerData;
			upper = upperData;
			return true;
		}

		/// <summary>Sets the deadzone of a control.</summary>
		unsafe public void SetDeadzoneValue(ushort usage, ushort page, int lower, int upper)
		{
			((delegate* unmanaged[Thiscall]<IDataSource*, ushort, ushort, int, int, void>)m_pDataSource->Vtbl[5])(m_pDataSource, usage, page, lower, upper);
		}

		/// <summary>Switches the device's calibration mode.</summary>
		unsafe public void SetCalibrationMode(bool enable)
		{
			((delegate* unmanaged[Thiscall]<IDataSource*, byte, void>)m_pDataSource->Vtbl[6])(m_pDataSource, enable ? (byte)1 : (byte)0);
		}

		/// <summary>Switches the device's deadzone mode.</summary>
		unsafe public void SetDeadzoneMode(bool enable)
		{
			((delegate* unmanaged[Thiscall]<IDataSource*, byte, void>)m_pDataSource->Vtbl[7])(m_pDataSource, enable ? (byte)1 : (byte)0);
		}

		/// <summary>Saves the current deadzones to the device's profile.</summary>
		unsafe public void SaveProfile()
		{
			((delegate* unmanaged[Thiscall]<IDataSource*, void>)m_pDataSource->Vtbl[8])(m_pDataSource);
		}

		private void ReleaseManaged()
		{
		}

		unsafe private void ReleaseUnmanaged()
		{
			// The native object belongs to its creator, who frees it; only the pointer is dropped.
			m_pDataSource = null;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
				this.ReleaseManaged();
			this.ReleaseUnmanaged();
		}

		public void Dispose()
		{
			// Passing true marks an explicit call, not finalization.
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
