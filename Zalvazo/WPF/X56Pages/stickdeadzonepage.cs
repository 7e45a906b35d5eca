using System;
using System.Windows.Controls;
using Zalvazo.CLR;

namespace Zalvazo
{
    namespace WPF
    {
        namespace X56Pages
        {
            /// <summary>
            /// Interaction logic for StickDeadzonePage.xaml
            /// </summary>
            public partial class StickDeadzonePage : Page
            {
                /// <summary>
                /// Shared device access owned by the caller; every read, mode switch and save on
                /// this page goes through it.
                /// </summary>
                DataSource m_ds;

                /// <summary>
                /// The data source is stored after InitializeComponent, so nothing that runs during
                /// component setup can reach it.
                /// </summary>
                public StickDeadzonePage(DataSource ds)
                    : base()
                {
                    this.InitializeComponent();
                    this.m_ds = ds;
                }

                /// <summary>
                /// The slider bounds and saved deadzones are loaded here rather than in the
                /// constructor, and InitRangeSlider needs m_ds to be set already.
                /// </summary>
                public override void OnApplyTemplate()
                {
                    base.OnApplyTemplate();

                    // Initial range slider
                    this.InitRangeSlider();
                }

                /// <summary>
                /// Handle poll from DataSource
                /// </summary>
                public void Poll()
                {
                    // Enter calibration mode
                    this.m_ds.SetCalibrationMode(true);

                    // Calibrate Range Slider
                    this.UpdateRangSlider();

                    // Leave calibration mode
                    this.m_ds.SetCalibrationMode(false);
                }

                /// <summary>
                /// Handle Activate from Control Selector.
                /// </summary>
                /// <param name="bActivate">Whether page is active or not</param>
                public void Activate(bool bActivate)
                {
                    // Turn on zone editing
                    this.m_ds.SetDeadzoneMode(bActivate);
                }

                /// <summary>
                /// Handle Apply from Control Selector.
                /// </summary>
                public void Apply()
                {
                    // Slider values are doubles and the casts truncate them toward zero, so a
                    // lower value of 4.9 is stored as 4.
                    this.m_ds.SetDeadzoneValue(this.w_xRangeSlider.UsagePage.Usage, this.w_xRangeSlider.UsagePage.Page, (int)this.w_xRangeSlider.LowerValue, (int)this.w_xRangeSlider.UpperValue);
                    this.m_ds.SetDeadzoneValue(this.w_yRangeSlider.UsagePage.Usage, this.w_yRangeSlider.UsagePage.Page, (int)this.w_yRangeSlider.LowerValue, (int)this.w_yRangeSlider.UpperValue);

                    // Save the new calibration
                    this.m_ds.SaveProfile();
                }

                /// <summary>
                /// Hooked to RangeSlider values changed
                /// </summary>
                /// <param name="sender">Object originating message</param>
                /// <param name="e">Data for the event</param>
                private void OnValueChanged(object sender, EventArgs e)
                {
                    // Lower Value for X
                    if ((int)this.w_xRangeSlider.LowerValue == 0)
                    {
                        // A whole-number lower bound of 0 is moved to 1, and since the cast
                        // truncates, any value from 0 up to just under 1 becomes 1. Setting it
                        // here can raise ValueChanged again, which this handler then sees with a
                        // nonzero value.
                        this.w_xRangeSlider.LowerValue = 1;
                    }
                    // The labels are refreshed after the clamp so that they show the value that
                    // Apply will store.
                    this.w_xLower.Content = (int)this.w_xRangeSlider.LowerValue;
                    this.w_xUpper.Content = (int)this.w_xRangeSlider.UpperValue;

                    // Lower Value for Y
                    if ((int)this.w_yRangeSlider.LowerValue == 0)
                    {
                        // Same clamp as X: a lower value of 0.7 truncates to 0 and is raised to 1.
                        this.w_yRangeSlider.LowerValue = 1;
                    }
                    // Both axes are refreshed on every event because either slider may be the
                    // sender.
                    this.w_yLower.Content = (int)this.w_yRangeSlider.LowerValue;
                    this.w_yUpper.Content = (int)this.w_yRangeSlider.UpperValue;

                    // Provide better update to editor to actually reflect in range slider, rather than waiting for user to release
                    if (OnControlChanged != null)
                        OnControlChanged(sender, e);
                }

                /// <summary>
                /// Initialize the range slider
                /// </summary>
                private void InitRangeSlider()
                {
                    // Chart label
                    this.w_xLabel.Content = "Mouse X";
                    // Both pages label their axes the same way.
                    this.w_yLabel.Content = "Mouse Y";

                    // Set Minimum Max Values
                    this.w_xRangeSlider.Minimum = this.m_ds.GetSignedLogicalMin(this.w_xRangeSlider.UsagePage.Usage, this.w_xRangeSlider.UsagePage.Page);
                    // The range comes from the device's signed logical limits for this usage and
                    // page, so the sliders can only select positions the axis can report.
                    this.w_xRangeSlider.Maximum = this.m_ds.GetSignedLogicalMax(this.w_xRangeSlider.UsagePage.Usage, this.w_xRangeSlider.UsagePage.Page);

                    // The bounds are set before the saved values are assigned, so those values are
                    // checked against the device range and not the slider's default range.
                    this.w_yRangeSlider.Minimum = this.m_ds.GetSignedLogicalMin(this.w_yRangeSlider.UsagePage.Usage, this.w_yRangeSlider.UsagePage.Page);
                    this.w_yRangeSlider.Maximum = this.m_ds.GetSignedLogicalMax(this.w_yRangeSlider.UsagePage.Usage, this.w_yRangeSlider.UsagePage.Page);

                    // Set existing values if they exist
                    ValueType lowerValue = 0;
                    // Both are reset to 0 before each query, so nothing from an earlier axis is
                    // carried over.
                    ValueType upperValue = 0;
                    // When no deadzone is stored, the slider keeps its default values and the
                    // labels stay empty until the first change.
                    if (this.m_ds.GetDeadzoneValue(this.w_xRangeSlider.UsagePage.Usage, this.w_xRangeSlider.UsagePage.Page, ref lowerValue, ref upperValue))
                    {
                        this.w_xRangeSlider.LowerValue = Convert.ToInt32(lowerValue);
                        this.w_xRangeSlider.UpperValue = Convert.ToInt32(upperValue);

                        // The labels are set directly because the change handler is not attached
                        // yet and would not fill them.
                        this.w_xLower.Content = Convert.ToInt32(lowerValue);
                        this.w_xUpper.Content = Convert.ToInt32(upperValue);
                    }

                    lowerValue = 0;
                    upperValue = 0;
                    if (this.m_ds.GetDeadzoneValue(this.w_yRangeSlider.UsagePage.Usage, this.w_yRangeSlider.UsagePage.Page, ref lowerValue, ref upperValue))
                    {
                        this.w_yRangeSlider.LowerValue = Convert.ToInt32(lowerValue);
                        this.w_yRangeSlider.UpperValue = Convert.ToInt32(upperValue);

                        this.w_yLower.Content = Convert.ToInt32(lowerValue);
                        this.w_yUpper.Content = Convert.ToInt32(upperValue);
                    }

                    // Handler for when values change
                    this.w_xRangeSlider.ValueChanged += new EventHandler(OnValueChanged);
                    // The handlers are attached last, so loading the saved values does not run the
                    // clamp or raise OnControlChanged.
                    this.w_yRangeSlider.ValueChanged += new EventHandler(OnValueChanged);
                }

                /// <summary>
                /// Get the latest values for usage/pages
                /// </summary>
                private void UpdateRangSlider()
                {
                    // Each starts as a boxed UInt32 zero, and if GetAxisData leaves it unchanged,
                    // the axis shows 0.
                    ValueType xvalue = 0u;
                    ValueType yvalue = 0u;
                    m_ds.GetAxisData(this.w_xRangeSlider.UsagePage.Usage, this.w_xRangeSlider.UsagePage.Page, ref xvalue);
                    m_ds.GetAxisData(this.w_yRangeSlider.UsagePage.Usage, this.w_yRangeSlider.UsagePage.Page, ref yvalue);

                    // Convert.ToInt32 throws OverflowException for a UInt32 above Int32.MaxValue.
                    this.w_xRangeSlider.AxisValue = Convert.ToInt32(xvalue);
                    this.w_yRangeSlider.AxisValue = Convert.ToInt32(yvalue);

                }

                /// <summary>
                /// Raised on each value change while dragging, after the labels are refreshed.
                /// </summary>
                public event EventHandler OnControlChanged;
            }
        }
    }
}
