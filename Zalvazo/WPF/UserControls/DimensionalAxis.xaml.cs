namespace Zalvazo.WPF.UserControls
{
    using System;
    using System.Windows.Controls;

    /// <summary>
    /// Two HID axes, shown as a point within their ranges and as both values.
    /// </summary>
    public partial class DimensionalAxis : UserControl
    {
        public DimensionalAxis()
        {
            this.InitializeComponent();
        }

        public UsagePage xUsagePage { get; set; }

        public UsagePage yUsagePage { get; set; }

        public string xLable
        {
            get { return this.w_xLabel.Text; }
            set { this.w_xLabel.Text = value; }
        }

        public string yLable
        {
            get { return this.w_yLabel.Text; }
            set { this.w_yLabel.Text = value; }
        }

        /// <summary>
        /// Sets the x range, maximum first.
        /// </summary>
        public void SetRangeX(int max, int min)
        {
            this.m_maxX = max;
            this.m_minX = min;
        }

        /// <summary>
        /// Sets the y range, maximum first.
        /// </summary>
        public void SetRangeY(int max, int min)
        {
            this.m_maxY = max;
            this.m_minY = min;
        }

        public void UpdateValue(double x, double y)
        {
            double room = 100 - this.w_point.Width;
            Canvas.SetLeft(this.w_point, Fraction(x, this.m_minX, this.m_maxX) * room);
            Canvas.SetTop(this.w_point, Fraction(y, this.m_minY, this.m_maxY) * room);
            this.w_xValue.Text = x.ToString();
            this.w_yValue.Text = y.ToString();
        }

        /// <summary>
        /// Where value lies between min and max, from 0 to 1; 0 when the range is empty.
        /// </summary>
        private static double Fraction(double value, int min, int max)
        {
            return max > min ? Math.Clamp((value - min) / (max - min), 0, 1) : 0;
        }

        private int m_minX;
        private int m_maxX;
        private int m_minY;
        private int m_maxY;
    }
}
