// Stand-in for the device's native data source: the stick and throttle are not rebuilt here.
// It keeps what a caller sets for each control and reports only that; the extern "C" functions
// below play the device's side. Built by the test project into libx56device.so.
#include <cstdint>
#include <map>
#include <utility>

// The native interface, in the slot order written at the top of Zalvazo/CLR/IDataSource.cs.
class IDataSource
{
public:
	virtual int32_t GetSignedLogicalMin(uint16_t usage, uint16_t page) = 0;
	virtual int32_t GetSignedLogicalMax(uint16_t usage, uint16_t page) = 0;
	virtual bool GetAxisData(uint16_t usage, uint16_t page, uint32_t* value) = 0;
	virtual bool GetBtnData(uint16_t usage, uint16_t page, uint32_t* value) = 0;
	virtual bool GetDeadzoneValue(uint16_t usage, uint16_t page, int32_t* lower, int32_t* upper) = 0;
	virtual void SetDeadzoneValue(uint16_t usage, uint16_t page, int32_t lower, int32_t upper) = 0;
	virtual void SetCalibrationMode(bool enable) = 0;
	virtual void SetDeadzoneMode(bool enable) = 0;
	virtual void SaveProfile() = 0;
};

typedef std::pair<uint16_t, uint16_t> Control;
typedef std::pair<int32_t, int32_t> Zone;

class Device final : public IDataSource
{
public:
	std::map<Control, Zone> ranges;
	std::map<Control, uint32_t> values;
	std::map<Control, Zone> deadzones;
	std::map<Control, Zone> saved;
	bool calibrationMode = false;
	bool deadzoneMode = false;

	int32_t GetSignedLogicalMin(uint16_t usage, uint16_t page) override { return ranges[Control(usage, page)].first; }
	int32_t GetSignedLogicalMax(uint16_t usage, uint16_t page) override { return ranges[Control(usage, page)].second; }
	bool GetAxisData(uint16_t usage, uint16_t page, uint32_t* value) override { return Find(values, Control(usage, page), value); }
	bool GetBtnData(uint16_t usage, uint16_t page, uint32_t* value) override { return Find(values, Control(usage, page), value); }

	bool GetDeadzoneValue(uint16_t usage, uint16_t page, int32_t* lower, int32_t* upper) override { return FindZone(deadzones, Control(usage, page), lower, upper); }

	void SetDeadzoneValue(uint16_t usage, uint16_t page, int32_t lower, int32_t upper) override { deadzones[Control(usage, page)] = Zone(lower, upper); }
	void SetCalibrationMode(bool enable) override { calibrationMode = enable; }
	void SetDeadzoneMode(bool enable) override { deadzoneMode = enable; }
	void SaveProfile() override { saved = deadzones; }

	template <typename T> static bool Find(const std::map<Control, T>& map, Control control, T* out)
	{
		typename std::map<Control, T>::const_iterator it = map.find(control);
		if (it == map.end())
			return false;
		*out = it->second;
		return true;
	}

	static bool FindZone(const std::map<Control, Zone>& map, Control control, int32_t* lower, int32_t* upper)
	{
		Zone zone;
		if (!Find(map, control, &zone))
			return false;
		*lower = zone.first;
		*upper = zone.second;
		return true;
	}
};

extern "C"
{
	Device* x56_create() { return new Device(); }
	void x56_destroy(Device* device) { delete device; }
	void x56_set_range(Device* device, uint16_t usage, uint16_t page, int32_t min, int32_t max) { device->ranges[Control(usage, page)] = Zone(min, max); }
	void x56_set_value(Device* device, uint16_t usage, uint16_t page, uint32_t value) { device->values[Control(usage, page)] = value; }
	bool x56_calibration_mode(Device* device) { return device->calibrationMode; }
	bool x56_deadzone_mode(Device* device) { return device->deadzoneMode; }
	bool x56_saved_deadzone(Device* device, uint16_t usage, uint16_t page, int32_t* lower, int32_t* upper)
	{
		return Device::FindZone(device->saved, Control(usage, page), lower, upper);
	}
}
