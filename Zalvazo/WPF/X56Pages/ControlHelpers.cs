/*
 * Copies device data between a DataSource and WPF input controls, each control holding Usage/Page
 * pairs that pick which value to read or write. InitControl sets ranges and deadzones from the
 * source's signed logical limits, UpdateControl copies current axis and button readings into the
 * controls, and ApplyControl writes a slider's edited deadzone back. Every read boxes a zero into
 * a ValueType, passes it by ref and converts the result to the control's type. If the source
 * leaves that reference unchanged, the control shows zero or false.
 */
using Zalvazo.CLR;
using Zalvazo.WPF.UserControls;
using System;

namespace Zalvazo.WPF.X56Pages
{
    internal class ControlHelpers
    {
        #region Initalize Controls
        /// <summary>
        /// For each axis the logical maximum is passed before the minimum, so keep that argument
        /// order if these calls are changed.
        /// </summary>
        public static void InitControl(DataSource dataSource, DimensionalAxis axis)
        {
            // Value Range
            axis.SetRangeX(dataSource.GetSignedLogicalMax(axis.xUsagePage.Usage, axis.xUsagePage.Page), dataSource.GetSignedLogicalMin(axis.xUsagePage.Usage, axis.xUsagePage.Page));
            axis.SetRangeY(dataSource.GetSignedLogicalMax(axis.yUsagePage.Usage, axis.yUsagePage.Page), dataSource.GetSignedLogicalMin(axis.yUsagePage.Usage, axis.yUsagePage.Page));
        }

        public static void InitControl(DataSource dataSource, HidAxis axis)
        {
            axis.SetRange(dataSource.GetSignedLogicalMax(axis.UsagePage.Usage, axis.UsagePage.Page), dataSource.GetSignedLogicalMin(axis.UsagePage.Usage, axis.UsagePage.Page));
        }

        public static void InitControl(DataSource dataSource, RangeSlider slider)
        {
            // IsPushEnabled is set true before the Minimum, Maximum and deadzone assignments and
            // false after them, so those writes must stay between the two lines.
            slider.IsPushEnabled = true;

            // Min + Max
            slider.Minimum = dataSource.GetSignedLogicalMin(slider.UsagePage.Usage, slider.UsagePage.Page);
            slider.Maximum = dataSource.GetSignedLogicalMax(slider.UsagePage.Usage, slider.UsagePage.Page);

            // Ranges
            ValueType innerLower = 0, innerUpper = 0, outerLower = 0, outerUpper = 0;
            // The four deadzone bounds are set only when GetDeadzoneValue returns true; otherwise
            // the slider keeps its earlier bounds. Convert.ToInt32 throws OverflowException on
            // values outside the int range, such as a uint above 2147483647.
            if (dataSource.GetDeadzoneValue(slider.UsagePage.Usage, slider.UsagePage.Page, ref innerLower, ref innerUpper, ref outerLower, ref outerUpper))
            {
                slider.InnerLowerValue = Convert.ToInt32(innerLower);
                slider.InnerUpperValue = Convert.ToInt32(innerUpper);

                slider.OuterLowerValue = Convert.ToInt32(outerLower);
                slider.OuterUpperValue = Convert.ToInt32(outerUpper);
            }

            slider.IsPushEnabled = false;
        }
        #endregion

        #region Update UI Controls
        public static void UpdateControl(DataSource dataSource, DimensionalAxis axis)
        {
            ValueType x = 0u, y = 0u;
            dataSource.GetAxisData(axis.xUsagePage.Usage, axis.xUsagePage.Page, ref x);
            dataSource.GetAxisData(axis.yUsagePage.Usage, axis.yUsagePage.Page, ref y);
            axis.UpdateValue(Convert.ToDouble(x), Convert.ToDouble(y));
        }
        public static void UpdateControl(DataSource dataSource, HidAxis axis)
        {
            ValueType value = 0u;
            dataSource.GetAxisData(axis.UsagePage.Usage, axis.UsagePage.Page, ref value);
            axis.Value = Convert.ToInt32(value);
        }
        public static void UpdateControl(DataSource dataSource, HidButton button)
        {
            ValueType value = 0u;
            dataSource.GetBtnData(button.UsagePage.Usage, button.UsagePage.Page, ref value);
            // Convert.ToBoolean treats any nonzero reading as pressed, so 1 and 255 both give true
            // and only 0 gives false.
            button.IsPressed = Convert.ToBoolean(value);
        }
        public static void UpdateControl(DataSource dataSource, LabelledScroller scroller)
        {
            ValueType value = 0u;
            dataSource.GetBtnData(scroller.UsagePageForward.Usage, scroller.UsagePageForward.Page, ref value);
            scroller.Forward = Convert.ToBoolean(value);
            // value is not reset after the forward read, so it still holds that result when the
            // backward call runs.
            dataSource.GetBtnData(scroller.UsagePageBackward.Usage, scroller.UsagePageBackward.Page, ref value);
            scroller.Backward = Convert.ToBoolean(value);
        }
        public static void UpdateControl(DataSource dataSource, HatAxis axis)
        {
            // A NorthId of 0 selects single-axis mode, where one hat reading goes to UpdateUi. Any
            // other NorthId reads four separate direction buttons and passes each one as an int.
            if (axis.NorthId == 0)
            {
                ValueType value = 0;
                dataSource.GetAxisData(axis.AxisUsagePage.Usage, axis.AxisUsagePage.Page, ref value);
                axis.UpdateUi(Convert.ToInt32(value));
            }
            else
            {
                ValueType northBtn = 0;
                ValueType eastBtn = 0;
                ValueType southBtn = 0;
                ValueType westBtn = 0;
                dataSource.GetBtnData(axis.NorthUsagePage.Usage, axis.NorthUsagePage.Page, ref northBtn);
                dataSource.GetBtnData(axis.EastUsagePage.Usage, axis.EastUsagePage.Page, ref eastBtn);
                dataSource.GetBtnData(axis.SouthUsagePage.Usage, axis.SouthUsagePage.Page, ref southBtn);
                dataSource.GetBtnData(axis.WestUsagePage.Usage, axis.WestUsagePage.Page, ref westBtn);
                axis.UpdateUi(Convert.ToInt32(northBtn), Convert.ToInt32(eastBtn), Convert.ToInt32(southBtn), Convert.ToInt32(westBtn));
            }
        }
        public static void UpdateControl(DataSource dataSource, ModeSelector mode)
        {
            ValueType value = 0u;
            // Each mode flag is read and set on its own, so more than one flag can be true if the
            // source reports several of these buttons set.
            dataSource.GetBtnData(mode.Mode1UsagePage.Usage, mode.Mode1UsagePage.Page, ref value);
            mode.IsMode1Selected = Convert.ToBoolean(value);
            dataSource.GetBtnData(mode.Mode2UsagePage.Usage, mode.Mode2UsagePage.Page, ref value);
            mode.IsMode2Selected = Convert.ToBoolean(value);
            dataSource.GetBtnData(mode.Mode3UsagePage.Usage, mode.Mode3UsagePage.Page, ref value);
            mode.IsMode3Selected = Convert.ToBoolean(value);
        }
        public static void UpdateControl(DataSource source, RangeSlider slider)
        {
            ValueType value = 0u;
            source.GetAxisData(slider.UsagePage.Usage, slider.UsagePage.Page, ref value);
            slider.AxisValue = Convert.ToInt32(value);
        }
        #endregion

        #region Apply Control
        public static void ApplyControl(DataSource dataSource, RangeSlider slider)
        {
            // Math.Round uses banker's rounding by default, so a bound of 2.5 is sent as 2 and 3.5
            // as 4. The bounds go in inner-lower, inner-upper, outer-lower, outer-upper order, the
            // same order InitControl reads them in.
            dataSource.SetDeadzoneValue(slider.UsagePage.Usage, slider.UsagePage.Page, ((int)Math.Round(slider.InnerLowerValue)), ((int)Math.Round(slider.InnerUpperValue)), ((int)Math.Round(slider.OuterLowerValue)), ((int)Math.Round(slider.OuterUpperValue)));
        }
        #endregion
    }
}
