namespace Zalvazo.WPF.UserControls
{
    using System.Windows.Controls;

    /// <summary>
    /// One HID button, shown checked while pressed.
    /// </summary>
    public partial class HidButton : UserControl
    {
        public HidButton()
        {
            this.InitializeComponent();
        }

        public UsagePage UsagePage { get; set; }

        public bool IsPressed
        {
            get { return this.w_state.IsChecked == true; }
            set { this.w_state.IsChecked = value; }
        }

        /// <summary>
        /// The display text. It hides FrameworkElement.Name, which rejects texts such as "F-Press"
        /// and "SW 1".
        /// </summary>
        public new string Name
        {
            get { return (string)this.w_state.Content; }
            set { this.w_state.Content = value; }
        }
    }
}
