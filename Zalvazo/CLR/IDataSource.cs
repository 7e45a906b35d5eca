namespace Zalvazo.CLR
{
	// The native IDataSource is a C++ abstract class; its vtable slots, in this order:
	//  0 int32_t GetSignedLogicalMin(uint16_t usage, uint16_t page)
	//  1 int32_t GetSignedLogicalMax(uint16_t usage, uint16_t page)
	//  2 bool    GetAxisData(uint16_t usage, uint16_t page, uint32_t* value)
	//  3 bool    GetBtnData(uint16_t usage, uint16_t page, uint32_t* value)
	//  4 bool    GetDeadzoneValue(uint16_t usage, uint16_t page, int32_t* lower, int32_t* upper)
	//  5 void    SetDeadzoneValue(uint16_t usage, uint16_t page, int32_t lower, int32_t upper)
	//  6 void    SetCalibrationMode(bool enable)
	//  7 void    SetDeadzoneMode(bool enable)
	//  8 void    SaveProfile()
	// Each is called with the object as its first argument; a C++ bool crosses as one byte.

	/// <summary>The native IDataSource object: its one field is the vtable pointer.</summary>
	unsafe internal struct IDataSource
	{
		public void** Vtbl;
	}
}
