/*
 * Templated control whose default style is keyed to its own type, so its theme style is found by
 * type.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zalvazo.WPF.X56Pages
{
    public class TestPages : Control
    {
        static TestPages()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TestPages), new FrameworkPropertyMetadata(typeof(TestPages)));
        }
    }
}
