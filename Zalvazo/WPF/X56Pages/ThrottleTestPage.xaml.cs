/*
 * Shows the live state of a device's controls on a page that is read-only as far as the device
 * goes. When the template is applied, each control gets its label and, for axes, a range read once
 * from the data source's signed logical minimum and maximum. Each Poll then reads every button,
 * axis, switch, scroller, hat and mode input through the same data source and writes the converted
 * values into the matching control. Every read takes the usage and page stored on the control, so
 * changing which device input a control shows is done on the control, not here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zalvazo.CLR;

namespace Zalvazo.WPF.X56Pages
{
    /// <summary>
    /// Interaction logic for ThrottleTestPage.xaml
    /// </summary>
    public partial class ThrottleTestPage : Page
    {
        /// <summary>
        /// Data source shared by every Init and Update method. It is assigned in the constructor,
        /// before the template is applied, which matters because the Init methods read axis ranges
        /// from it.
        /// </summary>
        private CLR.DataSource m_ds;

        //Constructor
        public ThrottleTestPage(CLR.DataSource ds)
        {
            InitializeComponent();
            m_ds = ds;
        }

        /// <summary>
        /// The Init methods run once per template application, so axis ranges are not refreshed by
        /// Poll. If the device's logical limits change later, the page keeps the old ranges until
        /// the template is applied again.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            InitButtons();
            InitDimensionalAxises();
            InitHidAxises();
            InitToggles();
            InitScrollers();
            InitHatAxises();
            InitModeSelectors();
        }

        /// <summary>
        /// Turns calibration mode on for the length of one full read of every control and turns it
        /// off at the end. The calls are not wrapped in try/finally, so if any Update method
        /// throws, SetCalibrationMode(false) is not reached.
        /// </summary>
        public void Poll()
        {
            m_ds.SetCalibrationMode(true);

            UpdateButtons();
            UpdateDimentionalAxises();
            UpdateHidAxises();
            UpdateToggles();
            UpdateScrollers();
            UpdateHatAxises();
            UpdateModeSelectors();

            m_ds.SetCalibrationMode(false);
        }

        public void Activate(bool bActivate)
        {
        }

        public void Apply()
        {
        }

        public event System.EventHandler OnControlChanged
        {
            add { }
            remove { }
        }

        #region Buttons

        private void InitButtons()
        {
            w_hidButton_1.Name = "E";
            w_hidButton_2.Name = "F-Press";
            w_hidButton_3.Name = "G-Press";
            w_hidButton_4.Name = "I";
            w_hidButton_5.Name = "H";
            w_hidButton_6.Name = "Ministick";
            w_hidButton_7.Name = "Latch";
        }

        /// <summary>
        /// One boxed value is reused for all seven reads. Each GetBtnData call gets it by ref and
        /// may replace it, and the result is read before the next call. Convert.ToBoolean gives
        /// false for zero and true for any non-zero value, so a reading of 2 still shows as
        /// pressed.
        /// </summary>
        private void UpdateButtons()
        {
            // Boxed as uint 0, so a read that leaves the value unchanged converts to false.
            ValueType data = 0U;

            m_ds.GetBtnData(w_hidButton_1.UsagePage.Usage, w_hidButton_1.UsagePage.Page, ref data);
            w_hidButton_1.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_2.UsagePage.Usage, w_hidButton_2.UsagePage.Page, ref data);
            w_hidButton_2.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_3.UsagePage.Usage, w_hidButton_3.UsagePage.Page, ref data);
            w_hidButton_3.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_4.UsagePage.Usage, w_hidButton_4.UsagePage.Page, ref data);
            w_hidButton_4.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_5.UsagePage.Usage, w_hidButton_5.UsagePage.Page, ref data);
            w_hidButton_5.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_6.UsagePage.Usage, w_hidButton_6.UsagePage.Page, ref data);
            w_hidButton_6.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_7.UsagePage.Usage, w_hidButton_7.UsagePage.Page, ref data);
            w_hidButton_7.IsPressed = Convert.ToBoolean(data);

        }
        #endregion

        #region Dimentional Axis

        private void InitDimensionalAxises()
        {
            // Axis pair one gets the X and Y labels and axis pair two gets the mouse labels. Each
            // axis's range comes from its own usage and page, so X and Y may have different
            // limits.
            w_dimAxis_1.xLable = "X Axis:";
            w_dimAxis_1.yLable = "Y Axis:";
            // SetRangeX and SetRangeY take the maximum first and the minimum second. Keep that
            // order if the arguments are changed.
            w_dimAxis_1.SetRangeX(
                            m_ds.GetSignedLogicalMax(w_dimAxis_1.xUsagePage.Usage, w_dimAxis_1.xUsagePage.Page),
                            m_ds.GetSignedLogicalMin(w_dimAxis_1.xUsagePage.Usage, w_dimAxis_1.xUsagePage.Page)
                            );
            w_dimAxis_1.SetRangeY(
                            m_ds.GetSignedLogicalMax(w_dimAxis_1.yUsagePage.Usage, w_dimAxis_1.yUsagePage.Page),
                            m_ds.GetSignedLogicalMin(w_dimAxis_1.yUsagePage.Usage, w_dimAxis_1.yUsagePage.Page)
                            );

            w_dimAxis_2.xLable = "Mouse X:";
            w_dimAxis_2.yLable = "Mouse Y:";
            w_dimAxis_2.SetRangeX(
                            m_ds.GetSignedLogicalMax(w_dimAxis_2.xUsagePage.Usage, w_dimAxis_2.xUsagePage.Page),
                            m_ds.GetSignedLogicalMin(w_dimAxis_2.xUsagePage.Usage, w_dimAxis_2.xUsagePage.Page)
                            );
            w_dimAxis_2.SetRangeY(
                            m_ds.GetSignedLogicalMax(w_dimAxis_2.yUsagePage.Usage, w_dimAxis_2.yUsagePage.Page),
                            m_ds.GetSignedLogicalMin(w_dimAxis_2.yUsagePage.Usage, w_dimAxis_2.yUsagePage.Page)
                            );

        }

        private void UpdateDimentionalAxises()
        {
            // Both values start as boxed uint 0 and are reused for the second axis pair. The first
            // pair's values are passed to UpdateValue before the second pair's reads overwrite
            // them.
            ValueType valueX = 0U;
            ValueType valueY = 0U;

            m_ds.GetAxisData(w_dimAxis_1.xUsagePage.Usage, w_dimAxis_1.xUsagePage.Page, ref valueX);
            m_ds.GetAxisData(w_dimAxis_1.yUsagePage.Usage, w_dimAxis_1.yUsagePage.Page, ref valueY);
            w_dimAxis_1.UpdateValue(Convert.ToDouble(valueX), Convert.ToDouble(valueY));

            m_ds.GetAxisData(w_dimAxis_2.xUsagePage.Usage, w_dimAxis_2.xUsagePage.Page, ref valueX);
            m_ds.GetAxisData(w_dimAxis_2.yUsagePage.Usage, w_dimAxis_2.yUsagePage.Page, ref valueY);
            w_dimAxis_2.UpdateValue(Convert.ToDouble(valueX), Convert.ToDouble(valueY));

        }

        #endregion

        #region HidAxis

        /// <summary>
        /// Labels and ranges for four single axes, each range queried with that axis's own usage
        /// and page.
        /// </summary>
        private void InitHidAxises()
        {
            w_hidAxis_1.Label = "RTY F";
            w_hidAxis_2.Label = "RTY G";
            w_hidAxis_3.Label = "RTY 3";
            w_hidAxis_4.Label = "RTY 4";
            w_hidAxis_1.SetRange(
                            m_ds.GetSignedLogicalMax(w_hidAxis_1.UsagePage.Usage, w_hidAxis_1.UsagePage.Page),
                            m_ds.GetSignedLogicalMin(w_hidAxis_1.UsagePage.Usage, w_hidAxis_1.UsagePage.Page)
                            );
            w_hidAxis_2.SetRange(
                            m_ds.GetSignedLogicalMax(w_hidAxis_2.UsagePage.Usage, w_hidAxis_2.UsagePage.Page),
                            m_ds.GetSignedLogicalMin(w_hidAxis_2.UsagePage.Usage, w_hidAxis_2.UsagePage.Page)
                            );
            w_hidAxis_3.SetRange(
                            m_ds.GetSignedLogicalMax(w_hidAxis_3.UsagePage.Usage, w_hidAxis_3.UsagePage.Page),
                            m_ds.GetSignedLogicalMin(w_hidAxis_3.UsagePage.Usage, w_hidAxis_3.UsagePage.Page)
                            );
            w_hidAxis_4.SetRange(
                            m_ds.GetSignedLogicalMax(w_hidAxis_4.UsagePage.Usage, w_hidAxis_4.UsagePage.Page),
                            m_ds.GetSignedLogicalMin(w_hidAxis_4.UsagePage.Usage, w_hidAxis_4.UsagePage.Page)
                            );

        }

        private void UpdateHidAxises()
        {
            ValueType data = 0U;
            m_ds.GetAxisData(w_hidAxis_1.UsagePage.Usage, w_hidAxis_1.UsagePage.Page, ref data);
            // Convert.ToInt32 throws OverflowException when the value does not fit in an int. For
            // example, a boxed uint above 2147483647 throws here, while the double conversion used
            // for the two-dimensional axes would not.
            w_hidAxis_1.Value = Convert.ToInt32(data);
            m_ds.GetAxisData(w_hidAxis_2.UsagePage.Usage, w_hidAxis_2.UsagePage.Page, ref data);
            w_hidAxis_2.Value = Convert.ToInt32(data);
            m_ds.GetAxisData(w_hidAxis_3.UsagePage.Usage, w_hidAxis_3.UsagePage.Page, ref data);
            w_hidAxis_3.Value = Convert.ToInt32(data);
            m_ds.GetAxisData(w_hidAxis_4.UsagePage.Usage, w_hidAxis_4.UsagePage.Page, ref data);
            w_hidAxis_4.Value = Convert.ToInt32(data);

        }

        #endregion

        #region Toggles

        /// <summary>
        /// The six switches are button controls named directly. K1 and the four TGL toggles are
        /// labelled through separate Label controls, because each of them is shown as an Up and a
        /// Down button that carry no name of their own.
        /// </summary>
        private void InitToggles()
        {
            w_hidButton_SW1.Name = "SW 1";
            w_hidButton_SW2.Name = "SW 2";
            w_hidButton_SW3.Name = "SW 3";
            w_hidButton_SW4.Name = "SW 4";
            w_hidButton_SW5.Name = "SW 5";
            w_hidButton_SW6.Name = "SW 6";
            w_label_K1.Content = "K1";
            w_label_Tgl1.Content = "TGL 1";
            w_label_Tgl2.Content = "TGL 2";
            w_label_Tgl3.Content = "TGL 3";
            w_label_Tgl4.Content = "TGL 4";

        }

        /// <summary>
        /// Each switch is read as a single button. Each K1 or TGL position is read as two
        /// independent buttons, Up and Down, so both, one or neither can show as pressed, depending
        /// only on what the data source reports.
        /// </summary>
        private void UpdateToggles()
        {
            ValueType data = 0U;
            m_ds.GetBtnData(w_hidButton_SW1.UsagePage.Usage, w_hidButton_SW1.UsagePage.Page, ref data);
            w_hidButton_SW1.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_SW2.UsagePage.Usage, w_hidButton_SW2.UsagePage.Page, ref data);
            w_hidButton_SW2.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_SW3.UsagePage.Usage, w_hidButton_SW3.UsagePage.Page, ref data);
            w_hidButton_SW3.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_SW4.UsagePage.Usage, w_hidButton_SW4.UsagePage.Page, ref data);
            w_hidButton_SW4.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_SW5.UsagePage.Usage, w_hidButton_SW5.UsagePage.Page, ref data);
            w_hidButton_SW5.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_SW6.UsagePage.Usage, w_hidButton_SW6.UsagePage.Page, ref data);
            w_hidButton_SW6.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_K1Up.UsagePage.Usage, w_hidButton_K1Up.UsagePage.Page, ref data);
            w_hidButton_K1Up.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_K1Down.UsagePage.Usage, w_hidButton_K1Down.UsagePage.Page, ref data);
            w_hidButton_K1Down.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_TGL1Up.UsagePage.Usage, w_hidButton_TGL1Up.UsagePage.Page, ref data);
            w_hidButton_TGL1Up.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_TGL1Down.UsagePage.Usage, w_hidButton_TGL1Down.UsagePage.Page, ref data);
            w_hidButton_TGL1Down.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_TGL2Up.UsagePage.Usage, w_hidButton_TGL2Up.UsagePage.Page, ref data);
            w_hidButton_TGL2Up.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_TGL2Down.UsagePage.Usage, w_hidButton_TGL2Down.UsagePage.Page, ref data);
            w_hidButton_TGL2Down.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_TGL3Up.UsagePage.Usage, w_hidButton_TGL3Up.UsagePage.Page, ref data);
            w_hidButton_TGL3Up.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_TGL3Down.UsagePage.Usage, w_hidButton_TGL3Down.UsagePage.Page, ref data);
            w_hidButton_TGL3Down.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_TGL4Up.UsagePage.Usage, w_hidButton_TGL4Up.UsagePage.Page, ref data);
            w_hidButton_TGL4Up.IsPressed = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_hidButton_TGL4Down.UsagePage.Usage, w_hidButton_TGL4Down.UsagePage.Page, ref data);
            w_hidButton_TGL4Down.IsPressed = Convert.ToBoolean(data);
        }

        #endregion

        #region Scroller

        public void InitScrollers()
        {
            w_scroller.Label = "Scroller";
        }

        /// <summary>
        /// The scroller's two directions are two separate button usages. Forward and Backward are
        /// set independently, and nothing here stops both from being true at once.
        /// </summary>
        public void UpdateScrollers()
        {
            ValueType data = 0U;
            m_ds.GetBtnData(w_scroller.UsagePageForward.Usage, w_scroller.UsagePageForward.Page, ref data);
            w_scroller.Forward = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_scroller.UsagePageBackward.Usage, w_scroller.UsagePageBackward.Page, ref data);
            w_scroller.Backward = Convert.ToBoolean(data);
        }

        #endregion

        #region Hat Axis

        public void InitHatAxises()
        {
            w_hatAxis_1.Label = "H3";
            w_hatAxis_2.Label = "H4";
        }

        /// <summary>
        /// A hat is read as four direction buttons rather than as one angle value. A diagonal shows
        /// as two non-zero directions, for example North and East both 1.
        /// </summary>
        public void UpdateHatAxises()
        {
            // These start as boxed int 0, not uint, which the Convert.ToInt32 calls below handle
            // either way. The four values are reused for the second hat after the first hat's
            // UpdateUi has used them.
            ValueType NorthData = 0;
            ValueType EastData = 0;
            ValueType SouthData = 0;
            ValueType WestData = 0;

            m_ds.GetBtnData(w_hatAxis_1.NorthUsagePage.Usage, w_hatAxis_1.NorthUsagePage.Page, ref NorthData);
            m_ds.GetBtnData(w_hatAxis_1.EastUsagePage.Usage, w_hatAxis_1.EastUsagePage.Page, ref EastData);
            m_ds.GetBtnData(w_hatAxis_1.SouthUsagePage.Usage, w_hatAxis_1.SouthUsagePage.Page, ref SouthData);
            m_ds.GetBtnData(w_hatAxis_1.WestUsagePage.Usage, w_hatAxis_1.WestUsagePage.Page, ref WestData);

            // UpdateUi gets all four directions in a single call, so the hat's display is updated
            // once from a consistent set of readings.
            w_hatAxis_1.UpdateUi(Convert.ToInt32(NorthData), Convert.ToInt32(EastData), Convert.ToInt32(SouthData), Convert.ToInt32(WestData));

            m_ds.GetBtnData(w_hatAxis_2.NorthUsagePage.Usage, w_hatAxis_2.NorthUsagePage.Page, ref NorthData);
            m_ds.GetBtnData(w_hatAxis_2.EastUsagePage.Usage, w_hatAxis_2.EastUsagePage.Page, ref EastData);
            m_ds.GetBtnData(w_hatAxis_2.SouthUsagePage.Usage, w_hatAxis_2.SouthUsagePage.Page, ref SouthData);
            m_ds.GetBtnData(w_hatAxis_2.WestUsagePage.Usage, w_hatAxis_2.WestUsagePage.Page, ref WestData);

            w_hatAxis_2.UpdateUi(Convert.ToInt32(NorthData), Convert.ToInt32(EastData), Convert.ToInt32(SouthData), Convert.ToInt32(WestData));

        }

        #endregion

        #region Mode Selectors

        /// <summary>
        /// The three position labels. The third is labelled S1 even though it uses the Mode3
        /// properties.
        /// </summary>
        public void InitModeSelectors()
        {
            w_modeSelector.LableMode1 = "M1";
            w_modeSelector.LableMode2 = "M2";
            w_modeSelector.LableMode3 = "S1";
        }

        /// <summary>
        /// The three mode positions are read as separate buttons and converted independently. Which
        /// one is shown as selected follows only from the data source, because nothing here forces
        /// exactly one of them to be true.
        /// </summary>
        public void UpdateModeSelectors()
        {
            ValueType data = 0U;
            m_ds.GetBtnData(w_modeSelector.Mode1UsagePage.Usage, w_modeSelector.Mode1UsagePage.Page, ref data);
            w_modeSelector.IsMode1Selected = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_modeSelector.Mode2UsagePage.Usage, w_modeSelector.Mode2UsagePage.Page, ref data);
            w_modeSelector.IsMode2Selected = Convert.ToBoolean(data);
            m_ds.GetBtnData(w_modeSelector.Mode3UsagePage.Usage, w_modeSelector.Mode3UsagePage.Page, ref data);
            w_modeSelector.IsMode3Selected = Convert.ToBoolean(data);
        }

        #endregion

    }
}
