/*
 * Tests DataSource against a native device object that the tests drive and inspect through the
 * x56_ functions. Each test sets up ranges, values or modes on the device, calls DataSource, and
 * checks the result on one side or the other. xUnit creates a new instance, and so a new device,
 * for every test, and Dispose frees the wrapper before the device.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;
using Zalvazo.CLR;

namespace Zalvazo.CLR.Tests
{
	/// <summary>DataSource over the device's stand-in (stubs/x56device.cpp), which plays the device's side.</summary>
	public class DataSourceTests : IDisposable
	{
		const string Device = "x56device";
		[DllImport(Device)] static extern IntPtr x56_create();
		[DllImport(Device)] static extern void x56_destroy(IntPtr device);
		[DllImport(Device)] static extern void x56_set_range(IntPtr device, ushort usage, ushort page, int min, int max);
		[DllImport(Device)] static extern void x56_set_value(IntPtr device, ushort usage, ushort page, uint value);
		[DllImport(Device)] [return: MarshalAs(UnmanagedType.U1)] static extern bool x56_calibration_mode(IntPtr device);
		[DllImport(Device)] [return: MarshalAs(UnmanagedType.U1)] static extern bool x56_deadzone_mode(IntPtr device);
		[DllImport(Device)] [return: MarshalAs(UnmanagedType.U1)] static extern bool x56_saved_deadzone(IntPtr device, ushort usage, ushort page, out int lower, out int upper);

		/// <summary>
		/// Field initializers run before the constructor, so the device already exists when
		/// DataSource wraps it.
		/// </summary>
		readonly IntPtr m_device = x56_create();
		readonly DataSource m_ds;

		public DataSourceTests()
		{
			m_ds = new DataSource(m_device);
		}

		public void Dispose()
		{
			m_ds.Dispose();
			x56_destroy(m_device);
		}

		[Fact]
		public void ReportsWhatTheControlReports()
		{
			x56_set_range(m_device, 48, 1, -32768, 32767);
			// 3000000000 is beyond int's range, so the boxed axis value must come back as a uint
			// and not as an int.
			x56_set_value(m_device, 48, 1, 3000000000u);
			x56_set_value(m_device, 1, 9, 1);

			Assert.Equal(-32768, m_ds.GetSignedLogicalMin(48, 1));
			Assert.Equal(32767, m_ds.GetSignedLogicalMax(48, 1));
			ValueType axis = 0;
			ValueType button = 0;
			m_ds.GetAxisData(48, 1, ref axis);
			m_ds.GetBtnData(1, 9, ref button);
			Assert.Equal((object)3000000000u, axis);
			Assert.Equal((object)1u, button);
		}

		[Fact]
		public void UnknownControlLeavesValueAsItWas()
		{
			// Nonzero seeds show that a failed read leaves the boxed values as they were instead
			// of zeroing them.
			ValueType axis = 7;
			ValueType button = 7;
			m_ds.GetAxisData(49, 1, ref axis);
			m_ds.GetBtnData(2, 9, ref button);
			Assert.Equal((object)7, axis);
			Assert.Equal((object)7, button);
		}

		[Fact]
		public void DeadzoneIsReadBackAndSaved()
		{
			ValueType lower = 0;
			ValueType upper = 0;
			Assert.False(m_ds.GetDeadzoneValue(51, 1, ref lower, ref upper));
			Assert.Equal((object)0, lower);
			Assert.Equal((object)0, upper);

			m_ds.SetDeadzoneValue(51, 1, -120, 340);
			// Setting a deadzone does not save it; only SaveProfile stores it.
			Assert.False(x56_saved_deadzone(m_device, 51, 1, out _, out _));
			Assert.True(m_ds.GetDeadzoneValue(51, 1, ref lower, ref upper));
			Assert.Equal((object)-120, lower);
			Assert.Equal((object)340, upper);

			m_ds.SaveProfile();
			Assert.True(x56_saved_deadzone(m_device, 51, 1, out int savedLower, out int savedUpper));
			Assert.Equal((-120, 340), (savedLower, savedUpper));
		}

		[Fact]
		public void ModesReachTheDevice()
		{
			m_ds.SetCalibrationMode(true);
			m_ds.SetDeadzoneMode(true);
			Assert.True(x56_calibration_mode(m_device));
			Assert.True(x56_deadzone_mode(m_device));

			m_ds.SetCalibrationMode(false);
			Assert.False(x56_calibration_mode(m_device));
			// Turning calibration mode off leaves deadzone mode on, so each mode is switched
			// separately.
			Assert.True(x56_deadzone_mode(m_device));
		}

		[Fact]
		public void CallAfterDisposeDoesNotReachTheDevice()
		{
			m_ds.Dispose();
			// The class's Dispose runs again after this test, so the test also relies on a second
			// Dispose not throwing.
			Assert.Throws<NullReferenceException>(() => m_ds.SetCalibrationMode(true));
			Assert.False(x56_calibration_mode(m_device));
		}
	}
}
