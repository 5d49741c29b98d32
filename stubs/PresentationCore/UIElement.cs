// Stand-in for the WPF element base and its routed events (PresentationCore), which Mono lacks: only
// the members the cash desk's shopping basket (TorvoZo.ShoppingBasketControl) uses, holding their
// values. Nothing is drawn and no input arrives, so no event is ever raised.
namespace System.Windows
{
    public enum Visibility
    {
        Visible,
        Hidden,
        Collapsed
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class UIElement
    {
        public bool IsEnabled { get; set; } = true;

        public Visibility Visibility { get; set; }

        /// <summary>Nothing is shown, so nothing takes the keyboard focus.</summary>
        public bool Focus()
        {
            return false;
        }
    }
}

namespace System.Windows.Input
{
    public class MouseButtonEventArgs : RoutedEventArgs
    {
    }

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}
