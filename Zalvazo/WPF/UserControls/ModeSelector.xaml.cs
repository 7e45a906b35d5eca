/*
 * Shows three mode positions as three toggle controls whose labels and checked states a caller
 * sets directly. Each position has a UsagePage that only records which HID usage and page it
 * mirrors. The three flags are independent, so any number of positions, including none, may show
 * as selected.
 */
namespace Zalvazo.WPF.UserControls
{
    using System.Windows.Controls;

    /// <summary>
    /// Three mode positions, each shown as the device reports it; nothing forces exactly one.
    /// </summary>
    public partial class ModeSelector : UserControl
    {
        public ModeSelector()
        {
            this.InitializeComponent();
        }

        public UsagePage Mode1UsagePage { get; set; }

        public UsagePage Mode2UsagePage { get; set; }

        public UsagePage Mode3UsagePage { get; set; }

        /// <summary>
        /// The label is stored as the toggle's Content and cast back to string, so reading it
        /// throws if Content was set to some other type elsewhere.
        /// </summary>
        public string LableMode1
        {
            get { return (string)this.w_mode1.Content; }
            set { this.w_mode1.Content = value; }
        }

        public string LableMode2
        {
            get { return (string)this.w_mode2.Content; }
            set { this.w_mode2.Content = value; }
        }

        public string LableMode3
        {
            get { return (string)this.w_mode3.Content; }
            set { this.w_mode3.Content = value; }
        }

        public bool IsMode1Selected
        {
            // IsChecked is nullable, so an indeterminate null reads as not selected.
            get { return this.w_mode1.IsChecked == true; }
            set { this.w_mode1.IsChecked = value; }
        }

        public bool IsMode2Selected
        {
            get { return this.w_mode2.IsChecked == true; }
            set { this.w_mode2.IsChecked = value; }
        }

        public bool IsMode3Selected
        {
            get { return this.w_mode3.IsChecked == true; }
            set { this.w_mode3.IsChecked = value; }
        }
    }
}
