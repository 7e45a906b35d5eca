/*
 * Shows the live state of a stick's buttons, axes and hats on a page backed by a DataSource. When
 * the template is applied, it labels each widget and sets each axis range from the signed logical
 * limits the data source reports for that axis. Poll then reads every control into its widget,
 * between SetCalibrationMode(true) and SetCalibrationMode(false) calls. Each widget carries the
 * usage/page pair that identifies its control. Each read passes a boxed value by ref for the data
 * source to fill.
 */
namespace Zalvazo.WPF.X56Pages
{
    using Zalvazo.CLR;
    using Zalvazo.WPF.UserControls;
    using System;
    using System.Windows.Controls;

    public partial class StickTestPage : Page
    {
        /// <summary>
        /// InitializeComponent runs first so the named w_ widgets exist; the stored data source is
        /// what every Init and Update method queries.
        /// </summary>
        public StickTestPage(DataSource ds)
        {
            this.InitializeComponent();
            this.m_ds = ds;
        }

        public void Activate(bool bActivate)
        {
        }

        public void Apply()
        {
        }

        /// <summary>
        /// Gives the six button widgets their names; nothing is read from the data source here.
        /// </summary>
        private void InitButtons()
        {
            this.w_hidButton_1.Name = "Trigger";
            this.w_hidButton_2.Name = "A";
            this.w_hidButton_3.Name = "B";
            this.w_hidButton_4.Name = "Ministick";
            this.w_hidButton_5.Name = "D";
            this.w_hidButton_6.Name = "Pinkey";
        }

        /// <summary>
        /// Labels both two-dimensional widgets and sets each axis range from the signed logical
        /// limits for that axis's usage and page. Every SetRange call passes the maximum as its
        /// first argument and the minimum as its second.
        /// </summary>
        private void InitDimensionalAxises()
        {
            this.w_dimAxis_1.xLable = "X Axis:";
            this.w_dimAxis_1.yLable = "Y Axis:";
            this.w_dimAxis_1.SetRangeX(this.m_ds.GetSignedLogicalMax(this.w_dimAxis_1.xUsagePage.Usage, this.w_dimAxis_1.xUsagePage.Page), this.m_ds.GetSignedLogicalMin(this.w_dimAxis_1.xUsagePage.Usage, this.w_dimAxis_1.xUsagePage.Page));
            this.w_dimAxis_1.SetRangeY(this.m_ds.GetSignedLogicalMax(this.w_dimAxis_1.yUsagePage.Usage, this.w_dimAxis_1.yUsagePage.Page), this.m_ds.GetSignedLogicalMin(this.w_dimAxis_1.yUsagePage.Usage, this.w_dimAxis_1.yUsagePage.Page));
            this.w_dimAxis_2.xLable = "Mouse X:";
            this.w_dimAxis_2.yLable = "Mouse Y:";
            this.w_dimAxis_2.SetRangeX(this.m_ds.GetSignedLogicalMax(this.w_dimAxis_2.xUsagePage.Usage, this.w_dimAxis_2.xUsagePage.Page), this.m_ds.GetSignedLogicalMin(this.w_dimAxis_2.xUsagePage.Usage, this.w_dimAxis_2.xUsagePage.Page));
            this.w_dimAxis_2.SetRangeY(this.m_ds.GetSignedLogicalMax(this.w_dimAxis_2.yUsagePage.Usage, this.w_dimAxis_2.yUsagePage.Page), this.m_ds.GetSignedLogicalMin(this.w_dimAxis_2.yUsagePage.Usage, this.w_dimAxis_2.yUsagePage.Page));
        }

        private void InitHatAxises()
        {
            this.w_hatAxis_1.Label = "POV";
            this.w_hatAxis_2.Label = "H1";
            this.w_hatAxis_3.Label = "H2";
        }

        /// <summary>
        /// Same range setup for the single Z-Axis widget, again passing the maximum first.
        /// </summary>
        private void InitHidAxises()
        {
            this.w_hidAxis.Label = "Z-Axis";
            this.w_hidAxis.SetRange(this.m_ds.GetSignedLogicalMax(this.w_hidAxis.UsagePage.Usage, this.w_hidAxis.UsagePage.Page), this.m_ds.GetSignedLogicalMin(this.w_hidAxis.UsagePage.Usage, this.w_hidAxis.UsagePage.Page));
        }

        /// <summary>
        /// Reads buttons, the two-dimensional axes, the Z axis and the hats in one pass, so every
        /// read in between sees calibration mode set to true.
        /// </summary>
        public void Poll()
        {
            this.m_ds.SetCalibrationMode(true);
            this.UpdateButtons();
            this.UpdateDimentionalAxises();
            this.UpdateHidAxises();
            this.UpdateHatAxises();
            this.m_ds.SetCalibrationMode(false);
        }

        /// <summary>
        /// The Init methods run only after base template processing, and they query m_ds, so the
        /// constructor must already have stored it.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.InitButtons();
            this.InitDimensionalAxises();
            this.InitHidAxises();
            this.InitHatAxises();
        }

        private void UpdateDimentionalAxises()
        {
            ValueType xValue = 0u;
            ValueType yValue = 0u;
            this.m_ds.GetAxisData(this.w_dimAxis_1.xUsagePage.Usage, this.w_dimAxis_1.xUsagePage.Page, ref xValue);
            this.m_ds.GetAxisData(this.w_dimAxis_1.yUsagePage.Usage, this.w_dimAxis_1.yUsagePage.Page, ref yValue);
            this.w_dimAxis_1.UpdateValue(Convert.ToDouble(xValue), Convert.ToDouble(yValue));
            this.m_ds.GetAxisData(this.w_dimAxis_2.xUsagePage.Usage, this.w_dimAxis_2.xUsagePage.Page, ref xValue);
            this.m_ds.GetAxisData(this.w_dimAxis_2.yUsagePage.Usage, this.w_dimAxis_2.yUsagePage.Page, ref yValue);
            this.w_dimAxis_2.UpdateValue(Convert.ToDouble(xValue), Convert.ToDouble(yValue));
        }

        /// <summary>
        /// The POV widget takes one axis reading as an int. The other two hat widgets are each
        /// built from four directional button reads, and the north, east, south and west boxes are
        /// shared between them.
        /// </summary>
        private void UpdateHatAxises()
        {
            ValueType value = 0;
            this.m_ds.GetAxisData(this.w_hatAxis_1.AxisUsagePage.Usage, this.w_hatAxis_1.AxisUsagePage.Page, ref value);
            this.w_hatAxis_1.UpdateUi(Convert.ToInt32(value));
            ValueType north = 0;
            ValueType east = 0;
            ValueType south = 0;
            ValueType west = 0;
            this.m_ds.GetBtnData(this.w_hatAxis_2.NorthUsagePage.Usage, this.w_hatAxis_2.NorthUsagePage.Page, ref north);
            this.m_ds.GetBtnData(this.w_hatAxis_2.EastUsagePage.Usage, this.w_hatAxis_2.EastUsagePage.Page, ref east);
            this.m_ds.GetBtnData(this.w_hatAxis_2.SouthUsagePage.Usage, this.w_hatAxis_2.SouthUsagePage.Page, ref south);
            this.m_ds.GetBtnData(this.w_hatAxis_2.WestUsagePage.Usage, this.w_hatAxis_2.WestUsagePage.Page, ref west);
            this.w_hatAxis_2.UpdateUi(Convert.ToInt32(north), Convert.ToInt32(east), Convert.ToInt32(south), Convert.ToInt32(west));
            this.m_ds.GetBtnData(this.w_hatAxis_3.NorthUsagePage.Usage, this.w_hatAxis_3.NorthUsagePage.Page, ref north);
            this.m_ds.GetBtnData(this.w_hatAxis_3.EastUsagePage.Usage, this.w_hatAxis_3.EastUsagePage.Page, ref east);
            this.m_ds.GetBtnData(this.w_hatAxis_3.SouthUsagePage.Usage, this.w_hatAxis_3.SouthUsagePage.Page, ref south);
            this.m_ds.GetBtnData(this.w_hatAxis_3.WestUsagePage.Usage, this.w_hatAxis_3.WestUsagePage.Page, ref west);
            this.w_hatAxis_3.UpdateUi(Convert.ToInt32(north), Convert.ToInt32(east), Convert.ToInt32(south), Convert.ToInt32(west));
        }

        private void UpdateHidAxises()
        {
            ValueType value = 0u;
            this.m_ds.GetAxisData(this.w_hidAxis.UsagePage.Usage, this.w_hidAxis.UsagePage.Page, ref value);
            // Convert.ToInt32 throws OverflowException if the returned value is an unsigned number
            // above Int32.MaxValue.
            this.w_hidAxis.Value = Convert.ToInt32(value);
        }

        private void UpdateButtons()
        {
            // One box is reused for all six reads. Convert.ToBoolean makes any nonzero number
            // true, so a reading of 1 marks the widget pressed and 0 clears it.
            ValueType value = 0u;
            this.m_ds.GetBtnData(this.w_hidButton_1.UsagePage.Usage, this.w_hidButton_1.UsagePage.Page, ref value);
            this.w_hidButton_1.IsPressed = Convert.ToBoolean(value);
            this.m_ds.GetBtnData(this.w_hidButton_2.UsagePage.Usage, this.w_hidButton_2.UsagePage.Page, ref value);
            this.w_hidButton_2.IsPressed = Convert.ToBoolean(value);
            this.m_ds.GetBtnData(this.w_hidButton_3.UsagePage.Usage, this.w_hidButton_3.UsagePage.Page, ref value);
            this.w_hidButton_3.IsPressed = Convert.ToBoolean(value);
            this.m_ds.GetBtnData(this.w_hidButton_4.UsagePage.Usage, this.w_hidButton_4.UsagePage.Page, ref value);
            this.w_hidButton_4.IsPressed = Convert.ToBoolean(value);
            this.m_ds.GetBtnData(this.w_hidButton_5.UsagePage.Usage, this.w_hidButton_5.UsagePage.Page, ref value);
            this.w_hidButton_5.IsPressed = Convert.ToBoolean(value);
            this.m_ds.GetBtnData(this.w_hidButton_6.UsagePage.Usage, this.w_hidButton_6.UsagePage.Page, ref value);
            this.w_hidButton_6.IsPressed = Convert.ToBoolean(value);
        }

        public event EventHandler OnControlChanged
        {
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// Set once in the constructor and used by every range and value query.
        /// </summary>
        private DataSource m_ds;
    }
}
