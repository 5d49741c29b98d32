// Stand-in for the WPF controls (PresentationFramework), which Mono lacks: only the classes and members
// the cash desk's shopping basket (TorvoZo.ShoppingBasketControl) uses, in their WPF hierarchy, holding
// their values and children. Nothing is drawn and no input arrives, so no event is ever raised.
using System.Collections.Generic;

namespace System.Windows
{
    public class FrameworkElement : UIElement
    {
        public Controls.ContextMenu ContextMenu { get; set; }
    }
}

namespace System.Windows.Controls
{
    public enum Orientation
    {
        Horizontal,
        Vertical
    }

    public class Control : FrameworkElement
    {
        public event Input.MouseButtonEventHandler MouseDoubleClick;
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class UserControl : ContentControl
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class ItemCollection : List<object>
    {
        public new int Add(object item)
        {
            base.Add(item);
            return Count - 1;
        }
    }

    public class ItemsControl : Control
    {
        public ItemCollection Items { get; } = new ItemCollection();
    }

    public class HeaderedItemsControl : ItemsControl
    {
        public object Header { get; set; }
    }

    public class MenuItem : HeaderedItemsControl
    {
        public event RoutedEventHandler Click;
    }

    public class ContextMenu : ItemsControl
    {
    }

    public class ListBox : Primitives.Selector
    {
    }

    public class Button : Primitives.ButtonBase
    {
    }

    public class UIElementCollection : List<UIElement>
    {
        public new int Add(UIElement element)
        {
            base.Add(element);
            return Count - 1;
        }
    }

    public class Panel : FrameworkElement
    {
        public UIElementCollection Children { get; } = new UIElementCollection();
    }

    public class StackPanel : Panel
    {
        public Orientation Orientation { get; set; }
    }
}

namespace System.Windows.Controls.Primitives
{
    public class Selector : ItemsControl
    {
        public object SelectedItem { get; set; }
    }

    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;
    }
}
