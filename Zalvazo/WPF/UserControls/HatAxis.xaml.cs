namespace Zalvazo.WPF.UserControls
{
    using System.Windows.Controls;

    /// <summary>
    /// A hat switch, read as one axis value or as four direction buttons, shown as its direction.
    /// </summary>
    public partial class HatAxis : UserControl
    {
        private static readonly string[] Directions = { "N", "NE", "E", "SE", "S", "SW", "W", "NW" };

        public HatAxis()
        {
            this.InitializeComponent();
        }

        public string Label
        {
            get { return this.w_label.Text; }
            set { this.w_label.Text = value; }
        }

        public UsagePage AxisUsagePage { get; set; }

        public UsagePage NorthUsagePage { get; set; }

        public UsagePage EastUsagePage { get; set; }

        public UsagePage SouthUsagePage { get; set; }

        public UsagePage WestUsagePage { get; set; }

        /// <summary>
        /// Shows a hat switch value: 0 to 7 are N to NW clockwise, any other value is centred.
        /// </summary>
        public void UpdateUi(int value)
        {
            this.w_direction.Text = value >= 0 && value < Directions.Length ? Directions[value] : "Centre";
        }

        /// <summary>
        /// Shows four direction buttons, nonzero pressed; two together show a diagonal.
        /// </summary>
        public void UpdateUi(int north, int east, int south, int west)
        {
            string direction = (north != 0 ? "N" : south != 0 ? "S" : "") + (east != 0 ? "E" : west != 0 ? "W" : "");
            this.w_direction.Text = direction.Length > 0 ? direction : "Centre";
        }
    }
}
