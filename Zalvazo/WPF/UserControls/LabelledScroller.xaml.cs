/*
 * Mirrors a scroll wheel onto two check boxes, forward and backward, which are set and read
 * independently, so both, either or neither may show as checked. The two UsagePage properties only
 * record which HID usage and page each direction is read from.
 */
namespace Zalvazo.WPF.UserControls
{
    using System.Windows.Controls;

    /// <summary>
    /// A scroll wheel read as two buttons, forward and backward.
    /// </summary>
    public partial class LabelledScroller : UserControl
    {
        public LabelledScroller()
        {
            this.InitializeComponent();
        }

        public UsagePage UsagePageForward { get; set; }

        public UsagePage UsagePageBackward { get; set; }

        public string Label
        {
            get { return this.w_label.Text; }
            set { this.w_label.Text = value; }
        }

        public bool Forward
        {
            // IsChecked is nullable, so both null and false read as not pressed.
            get { return this.w_forward.IsChecked == true; }
            set { this.w_forward.IsChecked = value; }
        }

        public bool Backward
        {
            get { return this.w_backward.IsChecked == true; }
            set { this.w_backward.IsChecked = value; }
        }
    }
}
