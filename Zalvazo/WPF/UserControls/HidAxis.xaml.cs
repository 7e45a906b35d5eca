namespace Zalvazo.WPF.UserControls
{
    using System.Windows.Controls;

    /// <summary>
    /// One HID axis, shown as a bar within its range and as its value.
    /// </summary>
    public partial class HidAxis : UserControl
    {
        public HidAxis()
        {
            this.InitializeComponent();
        }

        public UsagePage UsagePage { get; set; }

        public string Label
        {
            get { return this.w_label.Text; }
            set { this.w_label.Text = value; }
        }

        public int Value
        {
            get { return (int)this.w_bar.Value; }
            set
            {
                this.w_bar.Value = value;
                this.w_value.Text = value.ToString();
            }
        }

        /// <summary>
        /// Sets the range, maximum first.
        /// </summary>
        public void SetRange(int max, int min)
        {
            this.w_bar.Maximum = max;
            this.w_bar.Minimum = min;
        }
    }
}
