namespace Zalvazo.WPF.UserControls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// A deadzone: a lower and an upper value that the user drags, over the live axis on the same
    /// scale.
    /// </summary>
    public partial class RangeSlider : UserControl
    {
        public RangeSlider()
        {
            this.InitializeComponent();
        }

        public UsagePage UsagePage { get; set; }

        public double Minimum
        {
            get { return this.w_lower.Minimum; }
            set
            {
                this.w_lower.Minimum = value;
                this.w_upper.Minimum = value;
                this.w_axis.Minimum = value;
            }
        }

        public double Maximum
        {
            get { return this.w_lower.Maximum; }
            set
            {
                this.w_lower.Maximum = value;
                this.w_upper.Maximum = value;
                this.w_axis.Maximum = value;
            }
        }

        public double LowerValue
        {
            get { return this.w_lower.Value; }
            set { this.w_lower.Value = value; }
        }

        public double UpperValue
        {
            get { return this.w_upper.Value; }
            set { this.w_upper.Value = value; }
        }

        public int AxisValue
        {
            get { return (int)this.w_axis.Value; }
            set { this.w_axis.Value = value; }
        }

        /// <summary>
        /// Raised whenever LowerValue or UpperValue changes, by the user or in code.
        /// </summary>
        public event EventHandler ValueChanged;

        private void OnSliderValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            this.ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
