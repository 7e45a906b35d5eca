/*
 * Builds a WPF window over two native device objects, one for the stick and one for the throttle,
 * and each is shared by its test page and its deadzone page. Switching tabs deactivates the page
 * being left and activates the page being shown. A timer polls only the shown page. A change on
 * any page enables Apply, which applies the shown page and then disables itself. Closing the
 * window stops polling before both data sources are disposed.
 */
namespace X56Host
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;
    using Zalvazo.CLR;
    using Zalvazo.WPF.X56Pages;

    /// <summary>
    /// The host's part, and no more: creates the four pages over the device's stand-in, polls the
    /// page shown, activates a page as it is shown or left, and applies it when the user asks.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Creates a device in the stand-in (stubs/x56device.cpp), which owns it.
        /// </summary>
        [DllImport("x56device")]
        private static extern IntPtr x56_create();

        [STAThread]
        public static void Main()
        {
            DataSource stick = new DataSource(x56_create());
            DataSource throttle = new DataSource(x56_create());
            StickTestPage stickTest = new StickTestPage(stick);
            StickDeadzonePage stickDeadzone = new StickDeadzonePage(stick);
            ThrottleTestPage throttleTest = new ThrottleTestPage(throttle);
            ThrottleDeadzonePage throttleDeadzone = new ThrottleDeadzonePage(throttle);

            // The pages share no interface, so each tab holds its page's own Poll, Activate and Apply.
            var tabs = new (string Header, Page Page, Action Poll, Action<bool> Activate, Action Apply)[]
            {
                ("Stick test", stickTest, stickTest.Poll, stickTest.Activate, stickTest.Apply),
                ("Stick deadzone", stickDeadzone, stickDeadzone.Poll, stickDeadzone.Activate, stickDeadzone.Apply),
                ("Throttle test", throttleTest, throttleTest.Poll, throttleTest.Activate, throttleTest.Apply),
                ("Throttle deadzone", throttleDeadzone, throttleDeadzone.Poll, throttleDeadzone.Activate, throttleDeadzone.Apply),
            };

            Button apply = new Button { Content = "Apply", IsEnabled = false };
            // One handler serves all four pages, so a change on a page that is not shown also
            // enables Apply.
            EventHandler changed = (sender, e) => apply.IsEnabled = true;
            stickTest.OnControlChanged += changed;
            stickDeadzone.OnControlChanged += changed;
            throttleTest.OnControlChanged += changed;
            throttleDeadzone.OnControlChanged += changed;

            TabControl tabControl = new TabControl();
            foreach (var tab in tabs)
            {
                tabControl.Items.Add(new TabItem { Header = tab.Header, Content = new Frame { Content = tab.Page } });
            }

            // shown stays -1 until the first selection, so earlier timer ticks poll nothing and
            // the first switch has no page to deactivate.
            int shown = -1;
            tabControl.SelectionChanged += (sender, e) =>
            {
                if (shown >= 0)
                {
                    // The page being left is deactivated before the new one is activated, so the
                    // two are never active together.
                    tabs[shown].Activate(false);
                }

                shown = tabControl.SelectedIndex;
                tabs[shown].Activate(true);
            };
            apply.Click += (sender, e) =>
            {
                tabs[shown].Apply();
                apply.IsEnabled = false;
            };

            // A DispatcherTimer ticks on the UI thread, so Poll can update controls directly; a 50
            // ms interval gives about 20 polls a second.
            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(50) };
            timer.Tick += (sender, e) =>
            {
                if (shown >= 0)
                {
                    tabs[shown].Poll();
                }
            };

            DockPanel panel = new DockPanel();
            DockPanel.SetDock(apply, Dock.Bottom);
            panel.Children.Add(apply);
            panel.Children.Add(tabControl);
            Window window = new Window { Title = "X56", Width = 900, Height = 600, Content = panel };
            window.Closed += (sender, e) =>
            {
                // The timer stops first so that no tick polls a page after its data source has
                // been disposed.
                timer.Stop();
                stick.Dispose();
                throttle.Dispose();
            };

            timer.Start();
            // Ticks are only dispatched once Run starts the message loop, even though the timer
            // was started before it.
            new Application().Run(window);
        }
    }
}
